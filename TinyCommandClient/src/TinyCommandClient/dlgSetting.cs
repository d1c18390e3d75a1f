using System;
using System.Windows.Forms;
using TinyCommandClient.Properties;

namespace TinyCommandClient
{
    /// <summary>
    /// 設定ダイアログ(推奨語尾・プレビュー)
    /// </summary>
    public partial class dlgSetting : Form
    {
        public dlgSetting()
        {
            InitializeComponent();

            // The checkboxes start from the saved values, so Cancel leaves the settings unchanged.
            chkOtherQuestionEnd.Checked = Settings.Default.OtherQuestionEnd;
            chkPreviewStatus.Checked = Settings.Default.PreviewStatus;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.OtherQuestionEnd = chkOtherQuestionEnd.Checked;
            Settings.Default.PreviewStatus = chkPreviewStatus.Checked;
            // Without Save, the new values last only until the application exits.
            Settings.Default.Save();

            DialogResult = DialogResult.OK;
        }
    }
}
