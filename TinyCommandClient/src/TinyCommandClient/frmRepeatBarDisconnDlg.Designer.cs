namespace TinyCommandClient
{
    partial class frmRepeatBarDisconnDlg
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
            this.progressBarDisconn = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBarDisconn
            // 
            this.progressBarDisconn.Location = new System.Drawing.Point(-1, 0);
            this.progressBarDisconn.Name = "progressBarDisconn";
            this.progressBarDisconn.Size = new System.Drawing.Size(294, 23);
            this.progressBarDisconn.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarDisconn.TabIndex = 0;
            // 
            // frmRepeatBarDisconnDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 23);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarDisconn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmRepeatBarDisconnDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PALROと切断中...";
            this.Shown += new System.EventHandler(this.frmRepeatBarDisconnDlg_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBarDisconn;
    }
}
