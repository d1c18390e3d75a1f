namespace TinyCommandClient
{
    partial class frmCreateMotion
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdoWholeBody = new System.Windows.Forms.RadioButton();
            this.rdoUpperBody = new System.Windows.Forms.RadioButton();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTimer = new System.Windows.Forms.Label();
            this.btnRecord = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkStandup = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tmRecord = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // rdoWholeBody
            // 
            this.rdoWholeBody.AutoSize = true;
            this.rdoWholeBody.Checked = true;
            this.rdoWholeBody.Location = new System.Drawing.Point(12, 12);
            this.rdoWholeBody.Name = "rdoWholeBody";
            this.rdoWholeBody.Size = new System.Drawing.Size(47, 16);
            this.rdoWholeBody.TabIndex = 0;
            this.rdoWholeBody.TabStop = true;
            this.rdoWholeBody.Text = "全身";
            this.rdoWholeBody.UseVisualStyleBackColor = true;
            this.rdoWholeBody.CheckedChanged += new System.EventHandler(this.rdoWholeBody_CheckedChanged);
            // 
            // rdoUpperBody
            // 
            this.rdoUpperBody.AutoSize = true;
            this.rdoUpperBody.Location = new System.Drawing.Point(80, 12);
            this.rdoUpperBody.Name = "rdoUpperBody";
            this.rdoUpperBody.Size = new System.Drawing.Size(59, 16);
            this.rdoUpperBody.TabIndex = 1;
            this.rdoUpperBody.Text = "上半身";
            this.rdoUpperBody.UseVisualStyleBackColor = true;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(12, 40);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(0, 12);
            this.lblTime.TabIndex = 2;
            // 
            // lblTimer
            // 
            this.lblTimer.Font = new System.Drawing.Font("メイリオ", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTimer.Location = new System.Drawing.Point(12, 56);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(120, 38);
            this.lblTimer.TabIndex = 3;
            this.lblTimer.Text = "0:00";
            // 
            // btnRecord
            // 
            this.btnRecord.Location = new System.Drawing.Point(12, 100);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(96, 30);
            this.btnRecord.TabIndex = 4;
            this.btnRecord.Text = "記録する";
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Enabled = false;
            this.btnPlay.Location = new System.Drawing.Point(114, 100);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(96, 30);
            this.btnPlay.TabIndex = 5;
            this.btnPlay.Text = "再生する";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnClear
            // 
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(216, 100);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(96, 30);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "消す";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkStandup
            // 
            this.chkStandup.AutoSize = true;
            this.chkStandup.Checked = true;
            this.chkStandup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStandup.Location = new System.Drawing.Point(12, 140);
            this.chkStandup.Name = "chkStandup";
            this.chkStandup.Size = new System.Drawing.Size(132, 16);
            this.chkStandup.TabIndex = 7;
            this.chkStandup.Text = "再生の前に立ち上がる";
            this.chkStandup.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 172);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(29, 12);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "名前";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(60, 169);
            this.txtTitle.MaxLength = 50;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(252, 19);
            this.txtTitle.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(130, 204);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 30);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(224, 204);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 30);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // tmRecord
            // 
            this.tmRecord.Interval = 1000;
            this.tmRecord.Tick += new System.EventHandler(this.tmRecord_Tick);
            // 
            // frmCreateMotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(324, 246);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.chkStandup);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnRecord);
            this.Controls.Add(this.lblTimer);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.rdoUpperBody);
            this.Controls.Add(this.rdoWholeBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateMotion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "動きを記録する";
            this.Load += new System.EventHandler(this.frmCreateMotion_Load);
            this.Shown += new System.EventHandler(this.frmCreateMotion_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoWholeBody;
        private System.Windows.Forms.RadioButton rdoUpperBody;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblTimer;
        private System.Windows.Forms.Button btnRecord;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkStandup;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer tmRecord;
    }
}
