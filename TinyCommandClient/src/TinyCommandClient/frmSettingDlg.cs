using System;
using System.Windows.Forms;
using TinyCommandClient.Properties;

namespace TinyCommandClient
{
    /// <summary>
    /// PALROと接続設定(ホスト名またはIPアドレス)
    /// </summary>
    public partial class frmSettingDlg : Form
    {
        /// <summary>
        /// True while nothing is connected yet at startup; OK then changes the host without the
        /// disconnect step.
        /// </summary>
        private bool m_bStartup;
        private CActiveManager m_clsActiveManager;
        private string m_strHost;

        /// <param name="bStartup">まだ接続していない起動時か(切断しない)</param>
        public frmSettingDlg(bool bStartup, CActiveManager clsActiveManager, string strHost)
        {
            InitializeComponent();

            m_bStartup = bStartup;
            m_clsActiveManager = clsActiveManager;
            m_strHost = strHost;
            txtHost.Text = strHost;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strHost = txtHost.Text.Trim();
            // The trimmed text is compared case-sensitively with the starting host; an unchanged
            // host leaves the connection and the saved setting alone.
            if (strHost != m_strHost)
            {
                // 接続中のPALROとは切断してから接続先を変える
                if (!m_bStartup && m_clsActiveManager.MainFrame.m_bConnect)
                {
                    using (frmRepeatBarDisconnDlg dlg = new frmRepeatBarDisconnDlg(m_clsActiveManager))
                    {
                        dlg.ShowDialog();
                    }
                    // The dialog ended the robot side: the main window only stops its timers and shows disconnected
                    m_clsActiveManager.MainFrame.m_bFirstConnected = false;
                    m_clsActiveManager.MainFrame.Disconnect();
                }
                // The new host goes to the HTTP client first, then into the saved user settings.
                m_clsActiveManager.HttpClient.SetHost(strHost);

                Settings.Default.strPalroIP = strHost;
                Settings.Default.Save();
            }
            // OK is returned even when the host did not change.
            DialogResult = DialogResult.OK;
        }
    }
}
