using System.Windows.Forms;



namespace TinyCommandClient
{
    /// <summary>
    /// Links the main window and the HTTP client so callers can report status and send queries
    /// without holding either directly.
    /// </summary>
    public class CActiveManager
    {
        private frmTinyCommand m_frmMain = null;

        private CHttpClient m_clsHttpClient = null;
               
        public frmTinyCommand MainFrame
        {
            get
            {
                return m_frmMain;
            }

            set
            {
                m_frmMain = value;
            }
        }

        public CHttpClient HttpClient
        {
            get
            {
                return m_clsHttpClient;
            }

            set
            {
                m_clsHttpClient = value;
            }
        }


        /// <summary>
        /// Status is dropped silently while no main window is set.
        /// </summary>
        public void SendConnStatus(bool bStatus, string strMsg)
        {
            if (m_frmMain != null)
            {
                m_frmMain.SetConnStatus(bStatus, strMsg);
            }
        }

        public void SetQuery(bool bCommandMode, string strCommand, string strValue)
        {
            // Command and value are concatenated unescaped, so "on" and "1" give
            // "?cmd=on&value=1".
            string strQuery = "?cmd=" + strCommand + "&value=" + strValue;

            // Requires HttpClient to be set first; command mode uses SetQuery, otherwise
            // SetConnQuery.
            if (bCommandMode)
            {
                m_clsHttpClient.SetQuery(strQuery);
            }
            else
            {
                m_clsHttpClient.SetConnQuery(strQuery);
            }
        }
    }
}
