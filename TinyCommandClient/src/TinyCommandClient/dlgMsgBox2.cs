using System;
using System.Drawing;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// お知らせダイアログ(OKのみ)
    /// </summary>
    public partial class dlgMsgBox2 : Form
    {
        public dlgMsgBox2(string strCaption, string strMessage)
        {
            InitializeComponent();

            Text = strCaption;
            lblMessage.Text = strMessage;
        }

        /// <summary>
        /// Same sizing as dlgMsgBox: width at least 280, with 52 pixels below the image or label
        /// for the OK button.
        /// </summary>
        private void dlgMsgBox2_Load(object sender, EventArgs e)
        {
            // メッセージに合わせた大きさ
            ClientSize = new Size(Math.Max(280, lblMessage.Right + 24), Math.Max(picPalro.Bottom, lblMessage.Bottom) + 52);
        }
    }
}
