using System;
using System.Drawing;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// PALROがお話ししている進捗ダイアログ(モードレス)
    /// 別スレッドから SetMessage_* / DoClose を呼んでよい
    /// </summary>
    public partial class dlgPalroMsgBox : Form
    {
        /// <summary>
        /// 「．．．」の出し方
        /// </summary>
        public enum PALRO_MSG_TYPE
        {
            ANI_AFTER_CHAR,     // 文字の後ろで動かす(まだ話している)
            ANI_NEXT_LINE,      // 次の行で動かす(次の行を待っている)
            ANI_NONE,           // 動かさない
        }

        private delegate void SetMessageDelegate(int nLine, string strMessage, PALRO_MSG_TYPE type);
        private delegate void DoCloseDelegate();

        private Label[] m_lblMessages;
        private int m_nAniLine = -1;
        private string m_strAniBase = string.Empty;
        private int m_nAniCount;

        public dlgPalroMsgBox()
        {
            InitializeComponent();

            m_lblMessages = new Label[] { lblMessage1, lblMessage2, lblMessage3 };
        }

        /// <summary>
        /// 使う行数(1～3)
        /// </summary>
        public int SetMessageNum
        {
            // Value must be 1 to 3, or the label index throws. One line gives height max(76,
            // 36)+12 = 88; three lines give 88+12 = 100.
            set
            {
                for (int i = 0; i < m_lblMessages.Length; i++)
                {
                    m_lblMessages[i].Visible = (i < value);
                }
                ClientSize = new Size(ClientSize.Width, Math.Max(picPalro.Bottom, m_lblMessages[value - 1].Bottom) + 12);
            }
        }

        public void SetMessage_1(string strMessage, PALRO_MSG_TYPE type)
        {
            SetMessage(0, strMessage, type);
        }

        public void SetMessage_2(string strMessage, PALRO_MSG_TYPE type)
        {
            SetMessage(1, strMessage, type);
        }

        public void SetMessage_3(string strMessage, PALRO_MSG_TYPE type)
        {
            SetMessage(2, strMessage, type);
        }

        public void DoClose()
        {
            // Invoke blocks the calling thread until the close has run on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new DoCloseDelegate(DoClose));
                return;
            }
            // The timer is stopped first so no tick writes to labels of a closed form.
            tmAnimation.Stop();
            Close();
        }

        private void SetMessage(int nLine, string strMessage, PALRO_MSG_TYPE type)
        {
            if (InvokeRequired)
            {
                Invoke(new SetMessageDelegate(SetMessage), new object[] { nLine, strMessage, type });
                return;
            }

            // 動いている「．．．」を消す
            tmAnimation.Stop();
            // The old dots line is restored before the new text is written, since both may be the
            // same line.
            if (0 <= m_nAniLine)
            {
                m_lblMessages[m_nAniLine].Text = m_strAniBase;
            }

            m_lblMessages[nLine].Text = strMessage;

            m_nAniLine = -1;
            // ANI_NEXT_LINE on the last line starts no animation.
            if (PALRO_MSG_TYPE.ANI_AFTER_CHAR == type)
            {
                m_nAniLine = nLine;
            }
            else if (PALRO_MSG_TYPE.ANI_NEXT_LINE == type && nLine + 1 < m_lblMessages.Length)
            {
                m_nAniLine = nLine + 1;
            }
            if (0 <= m_nAniLine)
            {
                // The base is read after the new text is set, so the dots follow it.
                m_strAniBase = m_lblMessages[m_nAniLine].Text;
                m_nAniCount = 0;
                tmAnimation.Start();
            }
        }

        private void tmAnimation_Tick(object sender, EventArgs e)
        {
            // Cycles 0 to 3 dots; at 300 ms one full cycle takes 1.2 s.
            m_nAniCount = (m_nAniCount + 1) % 4;
            m_lblMessages[m_nAniLine].Text = m_strAniBase + new string('．', m_nAniCount);
        }
    }
}
