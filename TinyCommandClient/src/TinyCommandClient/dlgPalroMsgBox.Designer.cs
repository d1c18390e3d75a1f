namespace TinyCommandClient
{
    partial class dlgPalroMsgBox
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
            this.picPalro = new System.Windows.Forms.PictureBox();
            this.lblMessage1 = new System.Windows.Forms.Label();
            this.lblMessage2 = new System.Windows.Forms.Label();
            this.lblMessage3 = new System.Windows.Forms.Label();
            this.tmAnimation = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picPalro)).BeginInit();
            this.SuspendLayout();
            // 
            // picPalro
            // 
            this.picPalro.Image = global::TinyCommandClient.Properties.Resources.palro_msg;
            this.picPalro.Location = new System.Drawing.Point(12, 12);
            this.picPalro.Name = "picPalro";
            this.picPalro.Size = new System.Drawing.Size(64, 64);
            this.picPalro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPalro.TabIndex = 0;
            this.picPalro.TabStop = false;
            // 
            // lblMessage1
            // 
            this.lblMessage1.Location = new System.Drawing.Point(88, 14);
            this.lblMessage1.Name = "lblMessage1";
            this.lblMessage1.Size = new System.Drawing.Size(260, 22);
            this.lblMessage1.TabIndex = 1;
            // 
            // lblMessage2
            // 
            this.lblMessage2.Location = new System.Drawing.Point(88, 40);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(260, 22);
            this.lblMessage2.TabIndex = 2;
            // 
            // lblMessage3
            // 
            this.lblMessage3.Location = new System.Drawing.Point(88, 66);
            this.lblMessage3.Name = "lblMessage3";
            this.lblMessage3.Size = new System.Drawing.Size(260, 22);
            this.lblMessage3.TabIndex = 3;
            // 
            // tmAnimation
            // 
            this.tmAnimation.Interval = 300;
            this.tmAnimation.Tick += new System.EventHandler(this.tmAnimation_Tick);
            // 
            // dlgPalroMsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(360, 100);
            this.ControlBox = false;
            this.Controls.Add(this.picPalro);
            this.Controls.Add(this.lblMessage1);
            this.Controls.Add(this.lblMessage2);
            this.Controls.Add(this.lblMessage3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgPalroMsgBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.picPalro)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picPalro;
        private System.Windows.Forms.Label lblMessage1;
        private System.Windows.Forms.Label lblMessage2;
        private System.Windows.Forms.Label lblMessage3;
        private System.Windows.Forms.Timer tmAnimation;
    }
}
