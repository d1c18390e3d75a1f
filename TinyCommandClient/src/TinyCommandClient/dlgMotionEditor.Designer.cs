namespace TinyCommandClient
{
    partial class dlgMotionEditor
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lvServo = new System.Windows.Forms.ListView();
            this.colServoId = new System.Windows.Forms.ColumnHeader();
            this.colAngle = new System.Windows.Forms.ColumnHeader();
            this.btnLearnPose = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.numStartTime = new System.Windows.Forms.NumericUpDown();
            this.lblExecTime = new System.Windows.Forms.Label();
            this.numExecTime = new System.Windows.Forms.NumericUpDown();
            this.chkInitMotion = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExecTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(29, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "名前";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(60, 12);
            this.txtTitle.MaxLength = 50;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(288, 19);
            this.txtTitle.TabIndex = 1;
            // 
            // lvServo
            // 
            this.lvServo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colServoId,
            this.colAngle});
            this.lvServo.FullRowSelect = true;
            this.lvServo.Location = new System.Drawing.Point(12, 42);
            this.lvServo.Name = "lvServo";
            this.lvServo.Size = new System.Drawing.Size(200, 234);
            this.lvServo.TabIndex = 2;
            this.lvServo.UseCompatibleStateImageBehavior = false;
            this.lvServo.View = System.Windows.Forms.View.Details;
            // 
            // colServoId
            // 
            this.colServoId.Text = "サーボ";
            this.colServoId.Width = 80;
            // 
            // colAngle
            // 
            this.colAngle.Text = "角度";
            this.colAngle.Width = 96;
            // 
            // btnLearnPose
            // 
            this.btnLearnPose.Location = new System.Drawing.Point(224, 42);
            this.btnLearnPose.Name = "btnLearnPose";
            this.btnLearnPose.Size = new System.Drawing.Size(124, 30);
            this.btnLearnPose.TabIndex = 3;
            this.btnLearnPose.Text = "ポーズを覚える";
            this.btnLearnPose.UseVisualStyleBackColor = true;
            this.btnLearnPose.Click += new System.EventHandler(this.btnLearnPose_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(224, 78);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(124, 30);
            this.btnPreview.TabIndex = 4;
            this.btnPreview.Text = "動かしてみる";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(224, 114);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(124, 30);
            this.btnStop.TabIndex = 5;
            this.btnStop.Text = "止める";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(224, 156);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(89, 12);
            this.lblStartTime.TabIndex = 6;
            this.lblStartTime.Text = "開始時間(ミリ秒)";
            // 
            // numStartTime
            // 
            this.numStartTime.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numStartTime.Location = new System.Drawing.Point(224, 172);
            this.numStartTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numStartTime.Name = "numStartTime";
            this.numStartTime.Size = new System.Drawing.Size(124, 19);
            this.numStartTime.TabIndex = 7;
            // 
            // lblExecTime
            // 
            this.lblExecTime.AutoSize = true;
            this.lblExecTime.Location = new System.Drawing.Point(224, 200);
            this.lblExecTime.Name = "lblExecTime";
            this.lblExecTime.Size = new System.Drawing.Size(89, 12);
            this.lblExecTime.TabIndex = 8;
            this.lblExecTime.Text = "実行時間(ミリ秒)";
            // 
            // numExecTime
            // 
            this.numExecTime.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numExecTime.Location = new System.Drawing.Point(224, 216);
            this.numExecTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numExecTime.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numExecTime.Name = "numExecTime";
            this.numExecTime.Size = new System.Drawing.Size(124, 19);
            this.numExecTime.TabIndex = 9;
            this.numExecTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // chkInitMotion
            // 
            this.chkInitMotion.AutoSize = true;
            this.chkInitMotion.Location = new System.Drawing.Point(224, 250);
            this.chkInitMotion.Name = "chkInitMotion";
            this.chkInitMotion.Size = new System.Drawing.Size(120, 16);
            this.chkInitMotion.TabIndex = 10;
            this.chkInitMotion.Text = "直前の姿勢から動く";
            this.chkInitMotion.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(182, 288);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 30);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(268, 288);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 30);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // dlgMotionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(360, 330);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkInitMotion);
            this.Controls.Add(this.numExecTime);
            this.Controls.Add(this.lblExecTime);
            this.Controls.Add(this.numStartTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnLearnPose);
            this.Controls.Add(this.lvServo);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgMotionEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "動作の編集";
            this.Load += new System.EventHandler(this.dlgMotionEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numExecTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.ListView lvServo;
        private System.Windows.Forms.ColumnHeader colServoId;
        private System.Windows.Forms.ColumnHeader colAngle;
        private System.Windows.Forms.Button btnLearnPose;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.NumericUpDown numStartTime;
        private System.Windows.Forms.Label lblExecTime;
        private System.Windows.Forms.NumericUpDown numExecTime;
        private System.Windows.Forms.CheckBox chkInitMotion;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
