using System;
using System.Drawing;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// 確認ダイアログ(はい: Yes / いいえ: No)
    /// </summary>
    public partial class dlgMsgBox : Form
    {
        public dlgMsgBox(string strMessage)
        {
            InitializeComponent();

            Text = Properties.Resources.strApplicationName;
            lblMessage.Text = strMessage;
        }

        /// <summary>
        /// Runs after the auto-sized label has measured the text set in the constructor; a label
        /// ending at x 300 gives width 324.
        /// </summary>
        private void dlgMsgBox_Load(object sender, EventArgs e)
        {
            // メッセージに合わせた大きさ
            ClientSize = new Size(Math.Max(280, lblMessage.Right + 24), Math.Max(picPalro.Bottom, lblMessage.Bottom) + 52);
        }
    }
}
