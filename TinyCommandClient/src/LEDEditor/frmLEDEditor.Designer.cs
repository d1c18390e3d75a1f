namespace LEDEditor
{
    partial class frmLEDEditor
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLEDEditor));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ilHoldImage = new System.Windows.Forms.ImageList(this.components);
            this.picConState = new System.Windows.Forms.PictureBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLightOn = new System.Windows.Forms.Label();
            this.lblLightOff = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblLEDON = new LEDEditor.lblLED();
            this.lblLEDOFF = new LEDEditor.lblLED();
            this.ucEditPanel = new LEDEditor.ucLEDPanel();
            this.txtLedTitle = new Watermark.WatermarkTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblLED1 = new LEDEditor.lblLED();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picConState)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ilHoldImage
            // 
            this.ilHoldImage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilHoldImage.ImageSize = new System.Drawing.Size(16, 16);
            this.ilHoldImage.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // picConState
            // 
            this.picConState.BackColor = System.Drawing.Color.Transparent;
            this.picConState.Image = global::TinyCommandClient.Properties.Resources.tenten_01;
            this.picConState.Location = new System.Drawing.Point(454, 13);
            this.picConState.Name = "picConState";
            this.picConState.Size = new System.Drawing.Size(100, 30);
            this.picConState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picConState.TabIndex = 118;
            this.picConState.TabStop = false;
            this.picConState.Visible = false;
            this.picConState.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picConState_MouseUp);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Gainsboro;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBack.Location = new System.Drawing.Point(168, 613);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(134, 31);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "キャンセル";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // label38
            // 
            this.label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label38.Location = new System.Drawing.Point(5, 476);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(581, 1);
            this.label38.TabIndex = 125;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(5, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(261, 20);
            this.label1.TabIndex = 127;
            this.label1.Text = "2. 点灯させるＬＥＤを指定してください。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbMode
            // 
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbMode.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Location = new System.Drawing.Point(16, 525);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.Size = new System.Drawing.Size(173, 26);
            this.cmbMode.TabIndex = 3;
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(5, 564);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(581, 1);
            this.label2.TabIndex = 162;
            // 
            // lblLightOn
            // 
            this.lblLightOn.AutoSize = true;
            this.lblLightOn.BackColor = System.Drawing.Color.Transparent;
            this.lblLightOn.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLightOn.ForeColor = System.Drawing.Color.Navy;
            this.lblLightOn.Location = new System.Drawing.Point(454, 416);
            this.lblLightOn.Name = "lblLightOn";
            this.lblLightOn.Size = new System.Drawing.Size(116, 18);
            this.lblLightOn.TabIndex = 163;
            this.lblLightOn.Text = "ＬＥＤを全て点ける";
            this.lblLightOn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblLightOn_MouseClick);
            // 
            // lblLightOff
            // 
            this.lblLightOff.AutoSize = true;
            this.lblLightOff.BackColor = System.Drawing.Color.Transparent;
            this.lblLightOff.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLightOff.ForeColor = System.Drawing.Color.Navy;
            this.lblLightOff.Location = new System.Drawing.Point(454, 446);
            this.lblLightOff.Name = "lblLightOff";
            this.lblLightOff.Size = new System.Drawing.Size(104, 18);
            this.lblLightOff.TabIndex = 164;
            this.lblLightOff.Text = "ＬＥＤを全て消す";
            this.lblLightOff.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblLightOff_MouseClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Gainsboro;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSave.Location = new System.Drawing.Point(16, 613);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(134, 31);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "覚える";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblLEDON
            // 
            this.lblLEDON.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLEDON.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLEDON.BrightValue = false;
            this.lblLEDON.LEDValue = false;
            this.lblLEDON.Location = new System.Drawing.Point(437, 418);
            this.lblLEDON.Margin = new System.Windows.Forms.Padding(2);
            this.lblLEDON.Name = "lblLEDON";
            this.lblLEDON.Size = new System.Drawing.Size(12, 12);
            this.lblLEDON.TabIndex = 161;
            this.lblLEDON.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblLEDON_MouseClick);
            // 
            // lblLEDOFF
            // 
            this.lblLEDOFF.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLEDOFF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLEDOFF.BrightValue = false;
            this.lblLEDOFF.LEDValue = false;
            this.lblLEDOFF.Location = new System.Drawing.Point(437, 448);
            this.lblLEDOFF.Margin = new System.Windows.Forms.Padding(2);
            this.lblLEDOFF.Name = "lblLEDOFF";
            this.lblLEDOFF.Size = new System.Drawing.Size(12, 12);
            this.lblLEDOFF.TabIndex = 160;
            this.lblLEDOFF.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblLEDOFF_MouseClick);
            // 
            // ucEditPanel
            // 
            this.ucEditPanel.BackColor = System.Drawing.Color.Transparent;
            this.ucEditPanel.Location = new System.Drawing.Point(41, 182);
            this.ucEditPanel.Name = "ucEditPanel";
            this.ucEditPanel.Size = new System.Drawing.Size(453, 258);
            this.ucEditPanel.TabIndex = 1;
            // 
            // txtLedTitle
            // 
            this.txtLedTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLedTitle.Font = new System.Drawing.Font("メイリオ", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtLedTitle.ForeColor = System.Drawing.Color.DarkGray;
            this.txtLedTitle.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtLedTitle.Location = new System.Drawing.Point(15, 44);
            this.txtLedTitle.MaxLength = 20;
            this.txtLedTitle.Name = "txtLedTitle";
            this.txtLedTitle.Size = new System.Drawing.Size(386, 29);
            this.txtLedTitle.TabIndex = 0;
            this.txtLedTitle.WatermarkText = "ここに名前を入力してください";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(5, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(287, 20);
            this.label10.TabIndex = 165;
            this.label10.Text = "1. 作成するＬＥＤの名前を入力してください。";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(5, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(581, 1);
            this.label3.TabIndex = 125;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(5, 492);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(261, 20);
            this.label4.TabIndex = 127;
            this.label4.Text = "3. ＬＥＤの表示方法を指定してください。";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(5, 580);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(209, 20);
            this.label5.TabIndex = 127;
            this.label5.Text = "4. 作成したＬＥＤを覚えますか？";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label37.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label37.Location = new System.Drawing.Point(87, 138);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(248, 18);
            this.label37.TabIndex = 166;
            this.label37.Text = "をクリックしてＬＥＤを点灯させましょう。";
            // 
            // lblLED1
            // 
            this.lblLED1.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED1.BrightValue = false;
            this.lblLED1.LEDValue = false;
            this.lblLED1.Location = new System.Drawing.Point(72, 141);
            this.lblLED1.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED1.Name = "lblLED1";
            this.lblLED1.Size = new System.Drawing.Size(12, 12);
            this.lblLED1.TabIndex = 160;
            this.lblLED1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblLEDOFF_MouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label6.Location = new System.Drawing.Point(14, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 18);
            this.label6.TabIndex = 167;
            this.label6.Text = "絵の中の";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.label7.Location = new System.Drawing.Point(14, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(299, 18);
            this.label7.TabIndex = 166;
            this.label7.Text = "作成中のＬＥＤは、接続したPALROで確認できます。";
            // 
            // frmLEDEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(594, 664);
            this.ControlBox = false;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblLightOff);
            this.Controls.Add(this.lblLightOn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblLEDON);
            this.Controls.Add(this.lblLED1);
            this.Controls.Add(this.lblLEDOFF);
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.ucEditPanel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.picConState);
            this.Controls.Add(this.txtLedTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLEDEditor";
            this.ShowInTaskbar = false;
            this.Text = "ＬＥＤの作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLEDEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmLEDEditor_Load);
            this.Shown += new System.EventHandler(this.frmLEDEditor_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.picConState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList ilHoldImage;
        private Watermark.WatermarkTextBox txtLedTitle;
        private System.Windows.Forms.PictureBox picConState;
        private System.Windows.Forms.Button btnBack;
        private ucLEDPanel ucEditPanel;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbMode;
        protected lblLED lblLEDOFF;
        protected lblLED lblLEDON;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblLightOn;
        private System.Windows.Forms.Label lblLightOff;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label37;
        protected lblLED lblLED1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
