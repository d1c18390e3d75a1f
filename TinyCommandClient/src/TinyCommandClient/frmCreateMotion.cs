using System;
using System.Windows.Forms;

namespace TinyCommandClient
{
    /// <summary>
    /// 動作モーション記憶画面
    /// PALROの体を動かした動きを記録し、再生・保存する
    /// </summary>
    public partial class frmCreateMotion : Form
    {
        // 保存したモーションのID (同じ名前で保存し直すと上書き)
        private int m_nSaveId;
        // 記録・再生を始めてからの秒数
        private int m_nElapsed;

        public frmCreateMotion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切断などで強制的に閉じられた
        /// </summary>
        public bool ForcedClose { get; set; }

        /// <summary>
        /// 記録できる時間(秒)
        /// </summary>
        public int RecordMotionTime { get; set; }

        /// <summary>
        /// 記録できる時間の分・秒
        /// </summary>
        public int RecordMotionTimeMin { get; set; }
        public int RecordMotionTimeSec { get; set; }

        private frmTinyCommand MainForm
        {
            // This needs an owning frmTinyCommand. Any other owner makes the cast throw.
            get { return (frmTinyCommand)this.Owner; }
        }

        // 記憶パーツ 0:全身 1:上半身
        private int Parts
        {
            get { return rdoWholeBody.Checked ? 0 : 1; }
        }

        /// <summary>
        /// 時間表示を開始する(予備動作が終わったところで呼ばれる)
        /// </summary>
        public void StartTimer()
        {
            m_nElapsed = 0;
            DrawTimer();
            tmRecord.Start();
        }

        /// <summary>
        /// 時間表示を止める(動作終了の待機スレッドから呼ばれる)
        /// </summary>
        public void StopTimer()
        {
            if (this.InvokeRequired)
            {
                // A Forms timer must be stopped on the UI thread. Calls from the waiting thread
                // are marshalled here and block until the stop is done.
                this.Invoke(new MethodInvoker(StopTimer));
                return;
            }
            tmRecord.Stop();
        }

        private void DrawTimer()
        {
            // Shows the time left, never below zero. With 90 seconds allowed and 15 elapsed, it
            // shows "1:15".
            int nRest = Math.Max(0, RecordMotionTime - m_nElapsed);
            lblTimer.Text = string.Format("{0}:{1:00}", nRest / 60, nRest % 60);
        }

        private void EnableRecorded(bool bEnabled)
        {
            btnPlay.Enabled = btnSave.Enabled = btnClear.Enabled = bEnabled;
        }

        private void frmCreateMotion_Load(object sender, EventArgs e)
        {
            lblTime.Text = string.Format("{0}分{1}秒まで記録できます。", RecordMotionTimeMin, RecordMotionTimeSec);
            DrawTimer();
        }

        private void frmCreateMotion_Shown(object sender, EventArgs e)
        {
            // 前に記録した動きがPALROに残っていれば、再生・保存できる
            EnableRecorded(MainForm.RecordMotionExists(Parts));
        }

        private void rdoWholeBody_CheckedChanged(object sender, EventArgs e)
        {
            // 立ち上がりは全身の動きだけ
            chkStandup.Enabled = rdoWholeBody.Checked;
            // Before the form is shown, Shown does the first check, so the owner is not queried
            // too early.
            if (this.Visible)
            {
                EnableRecorded(MainForm.RecordMotionExists(Parts));
            }
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            RET_REC_MOT ret = MainForm.RecordMotion(Parts);
            // The main form may close this form during the call, so no control is touched
            // afterwards.
            if (ForcedClose)
            {
                return;
            }
            // Recording can end before the countdown does, so the timer is stopped here.
            tmRecord.Stop();
            if (RET_REC_MOT.RET_REC_MOT_OK == ret)
            {
                EnableRecorded(true);
            }
            else if (RET_REC_MOT.RET_REC_MOT_NONE != ret)
            {
                MessageBox.Show("動きを記録できませんでした。", MainForm.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            RET_REC_MOT ret = MainForm.RecordMotionPlay(Parts, chkStandup.Checked, 0);
            if (ForcedClose)
            {
                return;
            }
            tmRecord.Stop();
            if (RET_REC_MOT.RET_REC_MOT_OK != ret && RET_REC_MOT.RET_REC_MOT_NONE != ret)
            {
                MessageBox.Show("動きを再生できませんでした。", MainForm.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A name that is blank or only spaces is refused, but the untrimmed text is what gets
            // saved.
            if (txtTitle.Text.Trim().Length == 0)
            {
                MessageBox.Show("動作の名前を入力してください。", MainForm.strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // 結果のメッセージはメイン画面が表示する
            MainForm.RecordMotionSave(m_nSaveId, txtTitle.Text, chkStandup.Checked, 0, ref m_nSaveId);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // ForcedClose is read after the call, because the call itself can close the form.
            if (RET_REC_MOT.RET_REC_MOT_OK == MainForm.RecordMotionClear(Parts, true) && !ForcedClose)
            {
                EnableRecorded(false);
            }
        }

        private void tmRecord_Tick(object sender, EventArgs e)
        {
            m_nElapsed++;
            DrawTimer();
            // Using <= also stops the timer if the count has already passed the limit.
            if (RecordMotionTime <= m_nElapsed)
            {
                tmRecord.Stop();
            }
        }
    }
}
