namespace TinyCommandClient
{
    /// <summary>
    /// お知らせダイアログ(OKのみ)
    /// ダウンロードや動きの記録など、開いている子画面から出すので最前面に出す
    /// </summary>
    public partial class dlgMsgBox3 : dlgMsgBox2
    {
        public dlgMsgBox3(string strCaption, string strMessage)
            : base(strCaption, strMessage)
        {
            // Runs after the base constructor, adding TopMost to the finished dialog.
            InitializeComponent();
        }
    }
}
