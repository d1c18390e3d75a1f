namespace PalroSelector
{
	partial class SelectorForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblDescription1 = new System.Windows.Forms.Label();
			this.lblDescription2 = new System.Windows.Forms.Label();
			this.lblDescription3 = new System.Windows.Forms.Label();
			this.lvPalro = new System.Windows.Forms.ListView();
			this.clmName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.clmIP = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.clmSerial = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnReSearch = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(12, 12);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(64, 64);
			this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picIcon.TabIndex = 0;
			this.picIcon.TabStop = false;
			// 
			// lblDescription1
			// 
			this.lblDescription1.AutoSize = true;
			this.lblDescription1.Location = new System.Drawing.Point(90, 16);
			this.lblDescription1.Name = "lblDescription1";
			this.lblDescription1.Size = new System.Drawing.Size(0, 12);
			this.lblDescription1.TabIndex = 1;
			// 
			// lblDescription2
			// 
			this.lblDescription2.AutoSize = true;
			this.lblDescription2.Location = new System.Drawing.Point(90, 38);
			this.lblDescription2.Name = "lblDescription2";
			this.lblDescription2.Size = new System.Drawing.Size(0, 12);
			this.lblDescription2.TabIndex = 2;
			// 
			// lblDescription3
			// 
			this.lblDescription3.AutoSize = true;
			this.lblDescription3.Location = new System.Drawing.Point(90, 60);
			this.lblDescription3.Name = "lblDescription3";
			this.lblDescription3.Size = new System.Drawing.Size(0, 12);
			this.lblDescription3.TabIndex = 3;
			// 
			// lvPalro
			// 
			this.lvPalro.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clmName,
			this.clmIP,
			this.clmSerial});
			this.lvPalro.FullRowSelect = true;
			this.lvPalro.HideSelection = false;
			this.lvPalro.Location = new System.Drawing.Point(12, 90);
			this.lvPalro.MultiSelect = false;
			this.lvPalro.Name = "lvPalro";
			this.lvPalro.Size = new System.Drawing.Size(420, 200);
			this.lvPalro.SmallImageList = this.imageList1;
			this.lvPalro.TabIndex = 4;
			this.lvPalro.UseCompatibleStateImageBehavior = false;
			this.lvPalro.View = System.Windows.Forms.View.Details;
			// 
			// clmName
			// 
			this.clmName.Text = "PALRO";
			this.clmName.Width = 180;
			// 
			// clmIP
			// 
			this.clmIP.Text = "IPアドレス";
			this.clmIP.Width = 110;
			// 
			// clmSerial
			// 
			this.clmSerial.Text = "シリアル番号";
			this.clmSerial.Width = 110;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnReSearch
			// 
			this.btnReSearch.Enabled = false;
			this.btnReSearch.Location = new System.Drawing.Point(12, 305);
			this.btnReSearch.Name = "btnReSearch";
			this.btnReSearch.Size = new System.Drawing.Size(100, 28);
			this.btnReSearch.TabIndex = 5;
			this.btnReSearch.Text = "再検索";
			this.btnReSearch.UseVisualStyleBackColor = true;
			this.btnReSearch.Click += new System.EventHandler(this.btnReSearch_Click);
			// 
			// btnOK
			// 
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(226, 305);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 28);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(332, 305);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 28);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SelectorForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 365);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnReSearch);
			this.Controls.Add(this.lvPalro);
			this.Controls.Add(this.lblDescription3);
			this.Controls.Add(this.lblDescription2);
			this.Controls.Add(this.lblDescription1);
			this.Controls.Add(this.picIcon);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PALROの選択";
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblDescription1;
		private System.Windows.Forms.Label lblDescription2;
		private System.Windows.Forms.Label lblDescription3;
		private System.Windows.Forms.ListView lvPalro;
		private System.Windows.Forms.ColumnHeader clmName;
		private System.Windows.Forms.ColumnHeader clmIP;
		private System.Windows.Forms.ColumnHeader clmSerial;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnReSearch;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
