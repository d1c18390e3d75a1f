using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// PALROのToDo一覧ダイアログ
    /// OK: ToDoを開く(TodoUpload/TodoDownloadなら共有), Yes: ファイルを開く
    /// </summary>
    public partial class dlgSceList : Form
    {
        private frmTinyCommand m_frmMain;
        /// <summary>
        /// Ids deleted while this dialog is open, kept in order and read back through
        /// DeleteSceIdList after it closes. Duplicates are not filtered.
        /// </summary>
        private List<int> m_delete_sce_id_list = new List<int>();

        // 共有(投稿・ダウンロード)に対応したPALROか
        public bool m_bSapieVer;

        public bool OldVersion { get; set; }
        public bool TodoUpload { get; private set; }
        public bool TodoDownload { get; private set; }
        public int SceId { get; private set; }
        public string SceTitle { get; private set; }
        public string SelectedFileName { get; private set; }

        public IEnumerable<int> DeleteSceIdList
        {
            get { return m_delete_sce_id_list; }
        }

        public dlgSceList(frmTinyCommand frmMain)
        {
            InitializeComponent();

            m_frmMain = frmMain;
            SceTitle = string.Empty;
            SelectedFileName = string.Empty;
        }

        /// <summary>
        /// 削除されたToDoを一覧から除く(フォームのDeleteSceDataから呼ばれる)
        /// </summary>
        public void AddDeleteSceId(int nSceId)
        {
            // The id is recorded even when no row in the grid matches it.
            m_delete_sce_id_list.Add(nSceId);

            foreach (CDataGridViewRow row in dgvSceList.Rows)
            {
                if (row.DataId == nSceId)
                {
                    dgvSceList.Rows.Remove(row);
                    // The loop must end right after Remove, because changing Rows while the
                    // foreach walks it breaks the enumeration. Only the first matching row is
                    // removed.
                    break;
                }
            }
        }

        private void dlgSceList_Load(object sender, EventArgs e)
        {
            // m_bSapieVer is read only here, so it must be set before the dialog is shown.
            btnUpload.Visible = m_bSapieVer;
            btnDownload.Visible = m_bSapieVer;
            // 旧PALROは更新日を持たない
            colUpdate.Visible = !OldVersion;

            foreach (KeyValuePair<int, frmTinyCommand.stDataInfo> info in m_frmMain.m_sce_info_list)
            {
                CDataGridViewRow row = new CDataGridViewRow();
                row.DataId = info.Key;
                row.DataTitle = info.Value.strTitle;
                row.DataType = info.Value.nDataType;
                // Cells stay empty until CreateCells runs, so the assignments below depend on this
                // order. Column 0 is the title, 1 the update date and 2 the delete icon.
                row.CreateCells(dgvSceList);
                row.Cells[0].Value = info.Value.strTitle;
                row.Cells[1].Value = info.Value.strUpdate;
                // システム用は削除不可
                if ((int)frmTinyCommand.eDataType.PALRO != row.DataType)
                {
                    row.Cells[2].Value = Properties.Resources.papientry_delete;
                    row.Cells[2].ToolTipText = "削除";
                }
                else
                {
                    row.Cells[2].Value = Properties.Resources.default_backimage;
                }
                dgvSceList.Rows.Add(row);
            }
        }

        private bool SelectSce()
        {
            // With no row selected, DialogResult is left unset, so the dialog stays open.
            if (0 == dgvSceList.SelectedRows.Count)
            {
                return false;
            }
            CDataGridViewRow row = (CDataGridViewRow)dgvSceList.SelectedRows[0];
            SceId = row.DataId;
            SceTitle = row.DataTitle;
            return true;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (SelectSce())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void dgvSceList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 <= e.RowIndex && "colDelete" != dgvSceList.Columns[e.ColumnIndex].Name && SelectSce())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (SelectSce())
            {
                TodoUpload = true;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Unlike Upload, Download needs no selected row.
            TodoDownload = true;
            DialogResult = DialogResult.OK;
        }

        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == openFileDialog1.ShowDialog(this))
            {
                SelectedFileName = openFileDialog1.FileName;
                DialogResult = DialogResult.Yes;
            }
        }

        private void dgvSceList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (0 > e.RowIndex || "colDelete" != dgvSceList.Columns[e.ColumnIndex].Name)
            {
                return;
            }
            CDataGridViewRow row = (CDataGridViewRow)dgvSceList.Rows[e.RowIndex];
            if ((int)frmTinyCommand.eDataType.PALRO == row.DataType)
            {
                return;
            }
            string strMsg = string.Format("「{0}」を削除しますか？", row.DataTitle);
            if (DialogResult.Yes == MessageBox.Show(strMsg, "ToDoの削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                Cursor = Cursors.WaitCursor;
                // The row itself is removed when DeleteSceData calls back into AddDeleteSceId.
                m_frmMain.DeleteSceData(row.DataId);
                Cursor = Cursors.Default;
            }
        }
    }
}
