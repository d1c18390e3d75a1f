using System;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// 動作編集画面
    /// PALROの体を手で動かしてポーズを覚えさせ、そのポーズまで動く動作を作る
    /// </summary>
    public partial class dlgMotionEditor : Form
    {
        private frmTinyCommand m_frmMain;

        public dlgMotionEditor(frmTinyCommand frmMain)
        {
            InitializeComponent();

            m_frmMain = frmMain;
        }

        /// <summary>
        /// モーションID (0:新規)
        /// </summary>
        public int MotionId { get; set; }

        /// <summary>
        /// モーションタイトル
        /// </summary>
        public string MotionTitle
        {
            get { return txtTitle.Text; }
            set { txtTitle.Text = value; }
        }

        /// <summary>
        /// 開始時間(ms)
        /// </summary>
        public string StartTime
        {
            get { return numStartTime.Value.ToString(); }
            set { SetTime(numStartTime, value, 0); }
        }

        /// <summary>
        /// 実行時間(ms)
        /// </summary>
        public string ExecTime
        {
            get { return numExecTime.Value.ToString(); }
            set { SetTime(numExecTime, value, 1000); }
        }

        /// <summary>
        /// 前モーション "1":直前の姿勢から動く "0":動かない
        /// </summary>
        public string InitMotion
        {
            get { return chkInitMotion.Checked ? "1" : "0"; }
            set { chkInitMotion.Checked = ("1" == value); }
        }

        // 新規の動作は時間が空で渡されるため、数値でなければ既定値にする
        private static void SetTime(NumericUpDown num, string strTime, int nDefault)
        {
            int nTime;
            if (!int.TryParse(strTime, out nTime))
            {
                nTime = nDefault;
            }
            num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, nTime));
        }

        /// <summary>
        /// 覚えているポーズのサーボ角度を表示する
        /// </summary>
        private void DrawServoList()
        {
            lvServo.Items.Clear();
            foreach (frmTinyCommand.stServoInfo info in m_frmMain.m_servo_info_list)
            {
                lvServo.Items.Add(new ListViewItem(new string[] { info.nServoId.ToString(), info.strAngle }));
            }
            // Preview and save stay disabled until at least one servo angle has been recorded.
            btnPreview.Enabled = btnSave.Enabled = (0 < lvServo.Items.Count);
        }

        private void dlgMotionEditor_Load(object sender, EventArgs e)
        {
            // A MotionId of 0 or less is treated as a new motion.
            this.Text = (0 < MotionId) ? "動作の編集" : "新しい動作";
            DrawServoList();
        }

        private void btnLearnPose_Click(object sender, EventArgs e)
        {
            bool bResult = true;
            // The result flag is not checked; the list is redrawn either way.
            m_frmMain.LearnPose(ref bResult);
            DrawServoList();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            m_frmMain.PreviewMotion(StartTime, ExecTime, InitMotion);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            m_frmMain.StopPreviewMotion();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name of only spaces is rejected, but the title is saved untrimmed.
            if (MotionTitle.Trim().Length == 0)
            {
                MessageBox.Show("動作の名前を入力してください。", m_frmMain.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool bSave = false;
            m_frmMain.SaveMotion(MotionId, MotionTitle, StartTime, ExecTime, InitMotion, ref bSave);
            // If nothing was saved or the connection dropped, the dialog stays open with no
            // message.
            if (!bSave || !m_frmMain.m_bConnect)
            {
                return;
            }

            // Success depends only on the stored response code text being "200". On failure the
            // dialog stays open so the user can retry.
            if ("200" == m_frmMain.m_strHttpRescodeError)
            {
                MessageBox.Show(string.Format("「{0}」を覚えました。", MotionTitle), m_frmMain.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(string.Format("「{0}」を覚えられませんでした。", MotionTitle), m_frmMain.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
