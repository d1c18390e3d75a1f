using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// モーションダウンロード画面
    /// ダウンロードできるモーションの一覧から選んで、PALROに覚えさせる
    /// </summary>
    public partial class frmDownloadMotion : Form
    {
        public frmDownloadMotion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切断などで強制的に閉じられた
        /// </summary>
        public bool ForcedClose { get; set; }

        /// <summary>
        /// Works only while the form is shown with an frmTinyCommand as Owner: another owner type
        /// throws InvalidCastException, and no owner gives null here.
        /// </summary>
        private frmTinyCommand MainForm
        {
            get { return (frmTinyCommand)this.Owner; }
        }

        private void frmDownloadMotion_Load(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, frmTinyCommand.stDataInfo> info in MainForm.m_download_motion_list)
            {
                // Each row carries the id, file and type, which DownloadMotion reads back from the
                // selected row.
                CDataGridViewRow row = new CDataGridViewRow();
                row.DataId = info.Key;
                row.DataTitle = info.Value.strTitle;
                row.DataFile = info.Value.strFile;
                row.DataType = info.Value.nDataType;
                row.Description = info.Value.strDescription;
                row.CreateCells(grdDownload, info.Value.strTitle, info.Value.strDescription);
                grdDownload.Rows.Add(row);
            }
            // With nothing to offer, the download button stays disabled.
            btnDownload.Enabled = (0 < grdDownload.Rows.Count);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Nothing selected: return rather than index SelectedRows[0].
            if (grdDownload.SelectedRows.Count == 0)
            {
                return;
            }
            // 結果のメッセージはメイン画面が表示する
            MainForm.DownloadMotion((CDataGridViewRow)grdDownload.SelectedRows[0]);
        }

        private void frmDownloadMotion_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ダウンロードしたモーションをメイン画面の一覧に出す(切断時は読み直せない)
            if (!ForcedClose && MainForm.m_bDownloadMotion)
            {
                MainForm.ReloadMotionList();
            }
        }
    }
}
