/*
 * Shows a marquee progress dialog while disconnecting: the constructor takes the HTTP client from
 * the active manager, and the first Shown event sends the disconnect query, starts the connect
 * check, waits for its thread, finalizes the connection, waits for that thread, then closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace TinyCommandClient
{
    public partial class frmRepeatBarDisconnDlg : Form
    {
        private CActiveManager m_clsActiveManager;
        private CHttpClient m_clsHttpClient;
        private bool m_bIsFormShown;

        public frmRepeatBarDisconnDlg(CActiveManager clsActiveManager)
        {
            InitializeComponent();

            this.progressBarDisconn.Style = ProgressBarStyle.Marquee;
            this.m_clsActiveManager = clsActiveManager;
            this.m_clsHttpClient = this.m_clsActiveManager.HttpClient;
            // With the main frame as owner, CenterParent places the dialog over it.
            this.Owner = clsActiveManager.MainFrame;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void frmRepeatBarDisconnDlg_Shown(object sender, EventArgs e)
        {
            // Hooked to Shown: Mono raises Activated only when a window manager reports the active
            // window. The flag runs the disconnect sequence once.
            if (!m_bIsFormShown)
            {
                m_bIsFormShown = true;

                m_clsHttpClient.SetStopHealthCheck(false);

                m_clsActiveManager.SetQuery(false, "ReqMode_Disconn", "");

                m_clsHttpClient.SetExecHealthCheck(false);

                m_clsHttpClient.StartConnectCheck();

                {
                    while (m_clsHttpClient.WaitConnectThread())
                    {
                        // Pumping messages keeps the marquee animating and the window responsive
                        // while the UI thread polls the worker.
                        Application.DoEvents();
                    }
                }

                m_clsHttpClient.FinalizeConnect();

                {
                    while (m_clsHttpClient.WaitFinThread())
                    {
                        Application.DoEvents();
                    }
                }

                // Reached only after the finishing thread reports done.
                this.Close();
            }
        }
    }
}
