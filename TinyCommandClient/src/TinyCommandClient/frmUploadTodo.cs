using System;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// ToDo投稿画面
    /// 選んだToDoをアップロードし、公開・非公開を切り替える
    /// </summary>
    public partial class frmUploadTodo : Form
    {
        public frmUploadTodo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切断などで強制的に閉じられた
        /// </summary>
        public bool ForcedClose { get; set; }

        /// <summary>
        /// アップロードするToDoのID
        /// </summary>
        public int SelSceId { get; set; }

        private frmTinyCommand MainForm
        {
            // Owner must be the frmTinyCommand that opened this form; with no owner every MainForm
            // access throws NullReferenceException.
            get { return (frmTinyCommand)this.Owner; }
        }

        // 投稿済みToDoの情報(メイン画面が開く前に取得している)
        private CTodoRelaseInfo TodoInfo
        {
            get
            {
                frmTinyCommand.stTodoReleaseInfo hist = MainForm.m_todo_update_hist;
                return hist.todoInfo;
            }
        }

        private void DrawRelease()
        {
            // 投稿済み(公開IDがある)なら公開・非公開を切り替えられる
            bool bReleased = (TodoInfo != null && !string.IsNullOrEmpty(TodoInfo.ReleaseId));
            // PublicFlg 0 means private, so only the opposite switch is enabled; both stay
            // disabled until a ReleaseId exists.
            btnPublic.Enabled = bReleased && (0 == TodoInfo.PublicFlg);
            btnPrivate.Enabled = bReleased && (0 != TodoInfo.PublicFlg);
        }

        private void frmUploadTodo_Load(object sender, EventArgs e)
        {
            frmTinyCommand.stDataInfo info;
            if (MainForm.m_sce_info_list.TryGetValue(SelSceId, out info))
            {
                txtTitle.Text = info.strTitle;
                txtDescription.Text = info.strDescription;
            }
            if (TodoInfo != null && !string.IsNullOrEmpty(TodoInfo.Title))
            {
                txtTitle.Text = TodoInfo.Title;
                txtDescription.Text = TodoInfo.Description;
            }
            DrawRelease();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Whitespace-only names are rejected, but the untrimmed text is what gets uploaded.
            if (txtTitle.Text.Trim().Length == 0)
            {
                MessageBox.Show("ToDoの名前を入力してください。", MainForm.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // 結果のメッセージはメイン画面が表示する
            MainForm.UploadTodo(SelSceId, txtTitle.Text, txtDescription.Text);
            // After a forced close the controls are not redrawn.
            if (ForcedClose)
            {
                return;
            }
            DrawRelease();
        }

        private void btnPublic_Click(object sender, EventArgs e)
        {
            // 1 makes it public, matching the nonzero PublicFlg test in DrawRelease.
            MainForm.ReleaseTodo(TodoInfo.ReleaseId, 1);
            if (!ForcedClose)
            {
                DrawRelease();
            }
        }

        private void btnPrivate_Click(object sender, EventArgs e)
        {
            MainForm.ReleaseTodo(TodoInfo.ReleaseId, 0);
            if (!ForcedClose)
            {
                DrawRelease();
            }
        }
    }
}
