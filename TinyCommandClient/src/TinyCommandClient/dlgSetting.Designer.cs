namespace TinyCommandClient
{
    partial class dlgSetting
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
            this.chkOtherQuestionEnd = new System.Windows.Forms.CheckBox();
            this.chkPreviewStatus = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkOtherQuestionEnd
            // 
            this.chkOtherQuestionEnd.AutoSize = true;
            this.chkOtherQuestionEnd.Location = new System.Drawing.Point(16, 16);
            this.chkOtherQuestionEnd.Name = "chkOtherQuestionEnd";
            this.chkOtherQuestionEnd.Size = new System.Drawing.Size(196, 22);
            this.chkOtherQuestionEnd.TabIndex = 0;
            this.chkOtherQuestionEnd.Text = "その他の推奨語尾も使う";
            this.chkOtherQuestionEnd.UseVisualStyleBackColor = true;
            // 
            // chkPreviewStatus
            // 
            this.chkPreviewStatus.AutoSize = true;
            this.chkPreviewStatus.Location = new System.Drawing.Point(16, 46);
            this.chkPreviewStatus.Name = "chkPreviewStatus";
            this.chkPreviewStatus.Size = new System.Drawing.Size(268, 22);
            this.chkPreviewStatus.TabIndex = 1;
            this.chkPreviewStatus.Text = "プレビュー時にPALROの状態を反映する";
            this.chkPreviewStatus.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(128, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(211, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dlgSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 124);
            this.Controls.Add(this.chkOtherQuestionEnd);
            this.Controls.Add(this.chkPreviewStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSetting";
            this.ShowInTaskbar = false;
            this.Text = "設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkOtherQuestionEnd;
        private System.Windows.Forms.CheckBox chkPreviewStatus;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
