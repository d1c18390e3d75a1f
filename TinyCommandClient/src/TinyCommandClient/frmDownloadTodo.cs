using System;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// ToDoダウンロード画面
    /// 公開されているToDoの一覧から選んで、PALROに覚えさせる
    /// </summary>
    public partial class frmDownloadTodo : Form
    {
        public frmDownloadTodo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切断などで強制的に閉じられた
        /// </summary>
        public bool ForcedClose { get; set; }

        /// <summary>
        /// ダウンロードしたToDoの名前
        /// </summary>
        public string DownloadTodoTitle { get; private set; }

        /// <summary>
        /// Works only while shown with an frmTinyCommand as Owner; another owner type throws
        /// InvalidCastException.
        /// </summary>
        private frmTinyCommand MainForm
        {
            get { return (frmTinyCommand)this.Owner; }
        }

        private void frmDownloadTodo_Load(object sender, EventArgs e)
        {
            foreach (frmTinyCommand.stTodoReleaseInfo info in MainForm.m_todo_download_list)
            {
                // 公開情報のないフォルダは出さない
                if (info.todoInfo == null)
                {
                    continue;
                }
                int nIndex = grdTodo.Rows.Add(info.todoInfo.Title, info.todoInfo.Description);
                // btnDownload_Click casts this Tag back to CTodoRelaseInfo, so every row added
                // here must get one.
                grdTodo.Rows[nIndex].Tag = info.todoInfo;
            }
            // Entries without release info add no rows, so a list holding only those leaves the
            // button disabled.
            btnDownload.Enabled = (0 < grdTodo.Rows.Count);
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (grdTodo.SelectedRows.Count == 0)
            {
                return;
            }
            CTodoRelaseInfo info = (CTodoRelaseInfo)grdTodo.SelectedRows[0].Tag;
            // 結果のメッセージはメイン画面が表示する
            if (MainForm.DownloadTodo(info.ReleaseId) && !ForcedClose)
            {
                // Set only when the download succeeded and the form was not force-closed;
                // otherwise DownloadTodoTitle stays null. Setting DialogResult closes a modal
                // dialog.
                DownloadTodoTitle = info.Title;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
