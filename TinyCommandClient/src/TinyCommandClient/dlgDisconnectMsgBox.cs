using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// PALROとの接続が切れたときのダイアログ
    /// 接続する: Yes / 接続しない: No
    /// </summary>
    public partial class dlgDisconnectMsgBox : Form
    {
        public dlgDisconnectMsgBox(string strCaption)
        {
            InitializeComponent();

            Text = strCaption;
        }
    }
}
