namespace TinyCommandClient
{
    partial class frmTinyCommand
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tmConCheck = new System.Windows.Forms.Timer(this.components);
            this.tmExec = new System.Windows.Forms.Timer(this.components);
            this.tmDebug = new System.Timers.Timer();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上書き保存SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.画像を保存IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.音声を保存WToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.元に戻すUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.やり直しRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.空行挿入IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.削除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.上へ移動ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下へ移動ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.接続CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pALROと接続するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pALROと切断するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.設定SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tsBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnInsert = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsBtnPaste = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnUp = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnUndo = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnSetting = new System.Windows.Forms.ToolStripButton();
            this.txtSceTitle = new Watermark.WatermarkTextBox();
            this.lblActionBtn = new System.Windows.Forms.Label();
            this.lblAction = new System.Windows.Forms.Label();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.clmNoStr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCmdStr = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clmPrmStr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrgList = new System.Windows.Forms.DataGridView();
            this.rtbReference = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtQuestion = new Watermark.WatermarkRichTextBox();
            this.btnQuestionEnd = new System.Windows.Forms.Button();
            this.lblQuestionEnd = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtYes = new Watermark.WatermarkTextBox();
            this.txtYesJump = new Watermark.WatermarkTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNo = new Watermark.WatermarkTextBox();
            this.txtNoJump = new Watermark.WatermarkTextBox();
            this.pnlQuestion = new TinyCommandClient.CCustomPanel();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUpdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreview = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.colEdit = new System.Windows.Forms.DataGridViewImageColumn();
            this.grdMotion = new System.Windows.Forms.DataGridView();
            this.btnMotionUpload = new System.Windows.Forms.Button();
            this.lblCreateMotion = new System.Windows.Forms.Label();
            this.lblNewMotion = new System.Windows.Forms.Label();
            this.lblDownloadMotion = new System.Windows.Forms.Label();
            this.lblMotionDownload = new System.Windows.Forms.Label();
            this.pnlMotion = new TinyCommandClient.CCustomPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.colLedTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedUpdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLedEdit = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLedDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.grdLed = new System.Windows.Forms.DataGridView();
            this.label_createLED = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.btnLedUpload = new System.Windows.Forms.Button();
            this.lblNewLed = new System.Windows.Forms.Label();
            this.lblOpenLed = new System.Windows.Forms.Label();
            this.pnlLed = new TinyCommandClient.CCustomPanel();
            this.pbPhoto = new System.Windows.Forms.PictureBox();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.pnlPhoto = new TinyCommandClient.CCustomPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.cmbWalk = new System.Windows.Forms.ComboBox();
            this.pnlWalk = new TinyCommandClient.CCustomPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbTurn = new System.Windows.Forms.ComboBox();
            this.cmbTurnDegree = new System.Windows.Forms.ComboBox();
            this.pnlTurnOld = new System.Windows.Forms.Panel();
            this.optRight = new System.Windows.Forms.RadioButton();
            this.optLeft = new System.Windows.Forms.RadioButton();
            this.pnlTurnNew = new System.Windows.Forms.Panel();
            this.pnlTurn = new TinyCommandClient.CCustomPanel();
            this.cmbPause = new System.Windows.Forms.ComboBox();
            this.pnlPause = new TinyCommandClient.CCustomPanel();
            this.cmbVolume = new System.Windows.Forms.ComboBox();
            this.pnlVolume = new TinyCommandClient.CCustomPanel();
            this.txtTalk = new Watermark.WatermarkTextBox();
            this.lblLineTalk = new System.Windows.Forms.Label();
            this.pnlTalk = new TinyCommandClient.CCustomPanel();
            this.txtGoto = new Watermark.WatermarkTextBox();
            this.pnlGoto = new TinyCommandClient.CCustomPanel();
            this.cmbNeckPos = new System.Windows.Forms.ComboBox();
            this.lblUpDown = new System.Windows.Forms.Label();
            this.cmbUpDown = new System.Windows.Forms.ComboBox();
            this.lblRightLeft = new System.Windows.Forms.Label();
            this.cmbRightLeft = new System.Windows.Forms.ComboBox();
            this.cmbNeckMove = new System.Windows.Forms.ComboBox();
            this.pnlNeck = new TinyCommandClient.CCustomPanel();
            this.txtListen = new Watermark.WatermarkTextBox();
            this.cmbListenWait = new System.Windows.Forms.ComboBox();
            this.pnlListen = new TinyCommandClient.CCustomPanel();
            this.colSoundTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSoundUpdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSoundDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.grdSound = new System.Windows.Forms.DataGridView();
            this.lblSoundUpload = new System.Windows.Forms.Label();
            this.pnlSound = new TinyCommandClient.CCustomPanel();
            this.colExecAppTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdExecApp = new System.Windows.Forms.DataGridView();
            this.pnlExecApp = new TinyCommandClient.CCustomPanel();
            this.pnlMenu = new TinyCommandClient.CCustomPanel();
            this.lblBack = new System.Windows.Forms.Label();
            this.picConState = new System.Windows.Forms.PictureBox();
            this.lblNewFile = new System.Windows.Forms.Label();
            this.lblTitleNew = new System.Windows.Forms.Label();
            this.lblOpenFile = new System.Windows.Forms.Label();
            this.lblTitleOpen = new System.Windows.Forms.Label();
            this.lblSaveFile = new System.Windows.Forms.Label();
            this.lblTitleSave = new System.Windows.Forms.Label();
            this.lblInsert = new System.Windows.Forms.Label();
            this.lblTitleInsert = new System.Windows.Forms.Label();
            this.lblDelete = new System.Windows.Forms.Label();
            this.lblTitleDelete = new System.Windows.Forms.Label();
            this.lblSetting = new System.Windows.Forms.Label();
            this.lblTitleSetting = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lblStop = new System.Windows.Forms.Label();
            this.lblTitlePreview = new System.Windows.Forms.Label();
            this.lblExit = new System.Windows.Forms.Label();
            this.lblTitleClose = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.picBack2 = new System.Windows.Forms.PictureBox();
            this.picBack3 = new System.Windows.Forms.PictureBox();
            this.picBack4 = new System.Windows.Forms.PictureBox();
            this.picGradation = new System.Windows.Forms.PictureBox();
            this.btnClmUp = new System.Windows.Forms.Button();
            this.btnClmDown = new System.Windows.Forms.Button();
            this.btnClmPaste = new System.Windows.Forms.Button();
            this.lblOldFileOpen = new System.Windows.Forms.Label();
            this.chkTest = new System.Windows.Forms.CheckBox();
            this.btnTest1 = new System.Windows.Forms.Button();
            this.btnTest2 = new System.Windows.Forms.Button();
            this.btnTest3 = new System.Windows.Forms.Button();
            this.btnTest4 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlQuestion.SuspendLayout();
            this.pnlMotion.SuspendLayout();
            this.pnlLed.SuspendLayout();
            this.pnlPhoto.SuspendLayout();
            this.pnlWalk.SuspendLayout();
            this.pnlTurnOld.SuspendLayout();
            this.pnlTurnNew.SuspendLayout();
            this.pnlTurn.SuspendLayout();
            this.pnlPause.SuspendLayout();
            this.pnlVolume.SuspendLayout();
            this.pnlTalk.SuspendLayout();
            this.pnlGoto.SuspendLayout();
            this.pnlNeck.SuspendLayout();
            this.pnlListen.SuspendLayout();
            this.pnlSound.SuspendLayout();
            this.pnlExecApp.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrgList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMotion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdExecApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGradation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tmDebug)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tmConCheck
            // 
            this.tmConCheck.Interval = 1000;
            this.tmConCheck.Tick += new System.EventHandler(this.tmConCheck_Tick);
            // 
            // tmExec
            // 
            this.tmExec.Interval = 500;
            this.tmExec.Tick += new System.EventHandler(this.tmExec_Tick);
            // 
            // tmDebug
            // 
            this.tmDebug.Interval = 5000D;
            this.tmDebug.SynchronizingObject = this;
            this.tmDebug.Elapsed += new System.Timers.ElapsedEventHandler(this.tmDebug_Elapsed);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // saveFileDialog1
            // 
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.編集EToolStripMenuItem,
            this.接続CToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規ToolStripMenuItem,
            this.開くOToolStripMenuItem,
            this.上書き保存SToolStripMenuItem,
            this.名前を付けて保存AToolStripMenuItem,
            this.toolStripSeparator1,
            this.画像を保存IToolStripMenuItem,
            this.音声を保存WToolStripMenuItem,
            this.toolStripSeparator2,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            this.ファイルFToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ファイルFToolStripMenuItem_DropDownOpening);
            // 
            // 新規ToolStripMenuItem
            // 
            this.新規ToolStripMenuItem.Name = "新規ToolStripMenuItem";
            this.新規ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.新規ToolStripMenuItem.Text = "新規";
            this.新規ToolStripMenuItem.Click += new System.EventHandler(this.新規ToolStripMenuItem_Click);
            // 
            // 開くOToolStripMenuItem
            // 
            this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
            this.開くOToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.開くOToolStripMenuItem.Text = "開く(&O)";
            this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
            // 
            // 上書き保存SToolStripMenuItem
            // 
            this.上書き保存SToolStripMenuItem.Name = "上書き保存SToolStripMenuItem";
            this.上書き保存SToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.上書き保存SToolStripMenuItem.Text = "上書き保存(&S)";
            this.上書き保存SToolStripMenuItem.Click += new System.EventHandler(this.上書き保存SToolStripMenuItem_Click);
            // 
            // 名前を付けて保存AToolStripMenuItem
            // 
            this.名前を付けて保存AToolStripMenuItem.Name = "名前を付けて保存AToolStripMenuItem";
            this.名前を付けて保存AToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.名前を付けて保存AToolStripMenuItem.Text = "名前を付けて保存(&A)";
            this.名前を付けて保存AToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存AToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // 画像を保存IToolStripMenuItem
            // 
            this.画像を保存IToolStripMenuItem.Name = "画像を保存IToolStripMenuItem";
            this.画像を保存IToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.画像を保存IToolStripMenuItem.Text = "画像を保存(&I)";
            this.画像を保存IToolStripMenuItem.Click += new System.EventHandler(this.画像を保存IToolStripMenuItem_Click);
            // 
            // 音声を保存WToolStripMenuItem
            // 
            this.音声を保存WToolStripMenuItem.Name = "音声を保存WToolStripMenuItem";
            this.音声を保存WToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.音声を保存WToolStripMenuItem.Text = "音声を保存(&W)";
            this.音声を保存WToolStripMenuItem.Click += new System.EventHandler(this.音声を保存WToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.元に戻すUToolStripMenuItem,
            this.やり直しRToolStripMenuItem,
            this.toolStripSeparator3,
            this.空行挿入IToolStripMenuItem,
            this.コピーCToolStripMenuItem,
            this.貼り付けPToolStripMenuItem,
            this.削除DToolStripMenuItem,
            this.toolStripSeparator4,
            this.上へ移動ToolStripMenuItem,
            this.下へ移動ToolStripMenuItem});
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.編集EToolStripMenuItem.Text = "編集(&E)";
            this.編集EToolStripMenuItem.DropDownOpening += new System.EventHandler(this.編集EToolStripMenuItem_DropDownOpening);
            // 
            // 元に戻すUToolStripMenuItem
            // 
            this.元に戻すUToolStripMenuItem.Name = "元に戻すUToolStripMenuItem";
            this.元に戻すUToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.元に戻すUToolStripMenuItem.Text = "元に戻す(&U)";
            this.元に戻すUToolStripMenuItem.Click += new System.EventHandler(this.元に戻すUToolStripMenuItem_Click);
            // 
            // やり直しRToolStripMenuItem
            // 
            this.やり直しRToolStripMenuItem.Name = "やり直しRToolStripMenuItem";
            this.やり直しRToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.やり直しRToolStripMenuItem.Text = "やり直し(&R)";
            this.やり直しRToolStripMenuItem.Click += new System.EventHandler(this.やり直しRToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // 空行挿入IToolStripMenuItem
            // 
            this.空行挿入IToolStripMenuItem.Name = "空行挿入IToolStripMenuItem";
            this.空行挿入IToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.空行挿入IToolStripMenuItem.Text = "空行挿入(&I)";
            this.空行挿入IToolStripMenuItem.Click += new System.EventHandler(this.空行挿入IToolStripMenuItem_Click);
            // 
            // コピーCToolStripMenuItem
            // 
            this.コピーCToolStripMenuItem.Name = "コピーCToolStripMenuItem";
            this.コピーCToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.コピーCToolStripMenuItem.Text = "コピー(&C)";
            this.コピーCToolStripMenuItem.Click += new System.EventHandler(this.コピーCToolStripMenuItem_Click);
            // 
            // 貼り付けPToolStripMenuItem
            // 
            this.貼り付けPToolStripMenuItem.Name = "貼り付けPToolStripMenuItem";
            this.貼り付けPToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.貼り付けPToolStripMenuItem.Text = "貼り付け(&P)";
            this.貼り付けPToolStripMenuItem.Click += new System.EventHandler(this.貼り付けPToolStripMenuItem_Click);
            // 
            // 削除DToolStripMenuItem
            // 
            this.削除DToolStripMenuItem.Name = "削除DToolStripMenuItem";
            this.削除DToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.削除DToolStripMenuItem.Text = "削除(&D)";
            this.削除DToolStripMenuItem.Click += new System.EventHandler(this.削除DToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // 上へ移動ToolStripMenuItem
            // 
            this.上へ移動ToolStripMenuItem.Name = "上へ移動ToolStripMenuItem";
            this.上へ移動ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.上へ移動ToolStripMenuItem.Text = "上へ移動";
            this.上へ移動ToolStripMenuItem.Click += new System.EventHandler(this.上へ移動ToolStripMenuItem_Click);
            // 
            // 下へ移動ToolStripMenuItem
            // 
            this.下へ移動ToolStripMenuItem.Name = "下へ移動ToolStripMenuItem";
            this.下へ移動ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.下へ移動ToolStripMenuItem.Text = "下へ移動";
            this.下へ移動ToolStripMenuItem.Click += new System.EventHandler(this.下へ移動ToolStripMenuItem_Click);
            // 
            // 接続CToolStripMenuItem
            // 
            this.接続CToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pALROと接続するToolStripMenuItem,
            this.pALROと切断するToolStripMenuItem,
            this.toolStripSeparator5,
            this.設定SToolStripMenuItem});
            this.接続CToolStripMenuItem.Name = "接続CToolStripMenuItem";
            this.接続CToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.接続CToolStripMenuItem.Text = "接続(&C)";
            // 
            // pALROと接続するToolStripMenuItem
            // 
            this.pALROと接続するToolStripMenuItem.Name = "pALROと接続するToolStripMenuItem";
            this.pALROと接続するToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pALROと接続するToolStripMenuItem.Text = "PALROと接続する";
            this.pALROと接続するToolStripMenuItem.Click += new System.EventHandler(this.pALROと接続するToolStripMenuItem_Click);
            // 
            // pALROと切断するToolStripMenuItem
            // 
            this.pALROと切断するToolStripMenuItem.Name = "pALROと切断するToolStripMenuItem";
            this.pALROと切断するToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pALROと切断するToolStripMenuItem.Text = "PALROと切断する";
            this.pALROと切断するToolStripMenuItem.Click += new System.EventHandler(this.pALROと切断するToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
            // 
            // 設定SToolStripMenuItem
            // 
            this.設定SToolStripMenuItem.Name = "設定SToolStripMenuItem";
            this.設定SToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.設定SToolStripMenuItem.Text = "PALROと接続設定(&S)";
            this.設定SToolStripMenuItem.Click += new System.EventHandler(this.設定SToolStripMenuItem_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.バージョン情報AToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "操作説明書(&M)";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // バージョン情報AToolStripMenuItem
            // 
            this.バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
            this.バージョン情報AToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)";
            this.バージョン情報AToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報AToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnNew,
            this.tsBtnOpen,
            this.tsBtnSave,
            this.toolStripSeparator6,
            this.tsBtnInsert,
            this.tsBtnCopy,
            this.tsBtnPaste,
            this.tsBtnDelete,
            this.toolStripSeparator7,
            this.tsBtnUp,
            this.tsBtnDown,
            this.toolStripSeparator8,
            this.tsBtnUndo,
            this.tsBtnRedo,
            this.toolStripSeparator9,
            this.tsBtnSetting});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1008, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsBtnNew
            // 
            this.tsBtnNew.Image = global::TinyCommandClient.Properties.Resources.新規;
            this.tsBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnNew.Name = "tsBtnNew";
            this.tsBtnNew.Size = new System.Drawing.Size(60, 22);
            this.tsBtnNew.Text = "新規";
            this.tsBtnNew.Click += new System.EventHandler(this.tsBtnNew_Click);
            // 
            // tsBtnOpen
            // 
            this.tsBtnOpen.Image = global::TinyCommandClient.Properties.Resources.開く;
            this.tsBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnOpen.Name = "tsBtnOpen";
            this.tsBtnOpen.Size = new System.Drawing.Size(60, 22);
            this.tsBtnOpen.Text = "開く";
            this.tsBtnOpen.Click += new System.EventHandler(this.tsBtnOpen_Click);
            // 
            // tsBtnSave
            // 
            this.tsBtnSave.Image = global::TinyCommandClient.Properties.Resources.Save;
            this.tsBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSave.Name = "tsBtnSave";
            this.tsBtnSave.Size = new System.Drawing.Size(60, 22);
            this.tsBtnSave.Text = "保存";
            this.tsBtnSave.Click += new System.EventHandler(this.tsBtnSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnInsert
            // 
            this.tsBtnInsert.Image = global::TinyCommandClient.Properties.Resources.挿入;
            this.tsBtnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnInsert.Name = "tsBtnInsert";
            this.tsBtnInsert.Size = new System.Drawing.Size(60, 22);
            this.tsBtnInsert.Text = "挿入";
            this.tsBtnInsert.Click += new System.EventHandler(this.tsBtnInsert_Click);
            // 
            // tsBtnCopy
            // 
            this.tsBtnCopy.Image = global::TinyCommandClient.Properties.Resources.コピー;
            this.tsBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnCopy.Name = "tsBtnCopy";
            this.tsBtnCopy.Size = new System.Drawing.Size(60, 22);
            this.tsBtnCopy.Text = "コピー";
            this.tsBtnCopy.Click += new System.EventHandler(this.tsBtnCopy_Click);
            // 
            // tsBtnPaste
            // 
            this.tsBtnPaste.Image = global::TinyCommandClient.Properties.Resources.ペースト;
            this.tsBtnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnPaste.Name = "tsBtnPaste";
            this.tsBtnPaste.Size = new System.Drawing.Size(60, 22);
            this.tsBtnPaste.Text = "貼り付け";
            this.tsBtnPaste.Click += new System.EventHandler(this.tsBtnPaste_Click);
            // 
            // tsBtnDelete
            // 
            this.tsBtnDelete.Image = global::TinyCommandClient.Properties.Resources.削除;
            this.tsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDelete.Name = "tsBtnDelete";
            this.tsBtnDelete.Size = new System.Drawing.Size(60, 22);
            this.tsBtnDelete.Text = "削除";
            this.tsBtnDelete.Click += new System.EventHandler(this.tsBtnDelete_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnUp
            // 
            this.tsBtnUp.Image = global::TinyCommandClient.Properties.Resources.上へ;
            this.tsBtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnUp.Name = "tsBtnUp";
            this.tsBtnUp.Size = new System.Drawing.Size(60, 22);
            this.tsBtnUp.Text = "上へ";
            this.tsBtnUp.Click += new System.EventHandler(this.tsBtnUp_Click);
            // 
            // tsBtnDown
            // 
            this.tsBtnDown.Image = global::TinyCommandClient.Properties.Resources.下へ;
            this.tsBtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnDown.Name = "tsBtnDown";
            this.tsBtnDown.Size = new System.Drawing.Size(60, 22);
            this.tsBtnDown.Text = "下へ";
            this.tsBtnDown.Click += new System.EventHandler(this.tsBtnDown_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnUndo
            // 
            this.tsBtnUndo.Image = global::TinyCommandClient.Properties.Resources.戻す;
            this.tsBtnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnUndo.Name = "tsBtnUndo";
            this.tsBtnUndo.Size = new System.Drawing.Size(60, 22);
            this.tsBtnUndo.Text = "元に戻す";
            this.tsBtnUndo.Click += new System.EventHandler(this.tsBtnUndo_Click);
            // 
            // tsBtnRedo
            // 
            this.tsBtnRedo.Image = global::TinyCommandClient.Properties.Resources.やり直し;
            this.tsBtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRedo.Name = "tsBtnRedo";
            this.tsBtnRedo.Size = new System.Drawing.Size(60, 22);
            this.tsBtnRedo.Text = "やり直し";
            this.tsBtnRedo.Click += new System.EventHandler(this.tsBtnRedo_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // tsBtnSetting
            // 
            this.tsBtnSetting.Image = global::TinyCommandClient.Properties.Resources.設定;
            this.tsBtnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSetting.Name = "tsBtnSetting";
            this.tsBtnSetting.Size = new System.Drawing.Size(60, 22);
            this.tsBtnSetting.Text = "設定";
            this.tsBtnSetting.Click += new System.EventHandler(this.tsBtnSetting_Click);
            // 
            // txtSceTitle
            // 
            this.txtSceTitle.Location = new System.Drawing.Point(8, 58);
            this.txtSceTitle.Name = "txtSceTitle";
            this.txtSceTitle.Size = new System.Drawing.Size(456, 23);
            this.txtSceTitle.TabIndex = 2;
            this.txtSceTitle.WatermarkText = "タイトルを入力してください";
            this.txtSceTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSceTitle_KeyPress);
            this.txtSceTitle.TextChanged += new System.EventHandler(this.txtSceTitle_TextChanged);
            // 
            // lblActionBtn
            // 
            this.lblActionBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblActionBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblActionBtn.Location = new System.Drawing.Point(8, 88);
            this.lblActionBtn.Name = "lblActionBtn";
            this.lblActionBtn.Size = new System.Drawing.Size(100, 20);
            this.lblActionBtn.TabIndex = 3;
            this.lblActionBtn.Text = "きっかけを設定";
            this.lblActionBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblActionBtn.Click += new System.EventHandler(this.lblActionBtn_Click);
            // 
            // lblAction
            // 
            this.lblAction.Location = new System.Drawing.Point(112, 88);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(352, 20);
            this.lblAction.TabIndex = 4;
            this.lblAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLine1
            // 
            this.lblLine1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLine1.Location = new System.Drawing.Point(8, 114);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(456, 2);
            this.lblLine1.TabIndex = 5;
            // 
            // clmNoStr
            // 
            this.clmNoStr.CellTemplate = new TinyCommandClient.CDataGridViewTextBoxCell();
            this.clmNoStr.HeaderText = "行番号";
            this.clmNoStr.Name = "clmNoStr";
            this.clmNoStr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmNoStr.Width = 60;
            // 
            // clmCmdStr
            // 
            this.clmCmdStr.CellTemplate = new TinyCommandClient.CDataGridViewComboBoxCell();
            this.clmCmdStr.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.clmCmdStr.HeaderText = "動き";
            this.clmCmdStr.Name = "clmCmdStr";
            this.clmCmdStr.Width = 140;
            // 
            // clmPrmStr
            // 
            this.clmPrmStr.CellTemplate = new TinyCommandClient.CDataGridViewTextBoxCell();
            this.clmPrmStr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmPrmStr.HeaderText = "内容";
            this.clmPrmStr.Name = "clmPrmStr";
            this.clmPrmStr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvPrgList
            // 
            this.dgvPrgList.AllowUserToDeleteRows = false;
            this.dgvPrgList.AllowUserToResizeRows = false;
            this.dgvPrgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrgList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNoStr,
            this.clmCmdStr,
            this.clmPrmStr});
            this.dgvPrgList.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvPrgList.Location = new System.Drawing.Point(8, 122);
            this.dgvPrgList.Name = "dgvPrgList";
            this.dgvPrgList.RowHeadersVisible = false;
            this.dgvPrgList.RowTemplate.Height = 21;
            this.dgvPrgList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrgList.Size = new System.Drawing.Size(456, 440);
            this.dgvPrgList.TabIndex = 6;
            this.dgvPrgList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrgList_CellClick);
            this.dgvPrgList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrgList_CellDoubleClick);
            this.dgvPrgList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrgList_CellEndEdit);
            this.dgvPrgList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrgList_CellEnter);
            this.dgvPrgList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPrgList_CellMouseClick);
            this.dgvPrgList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrgList_CellValueChanged);
            this.dgvPrgList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvPrgList_CurrentCellDirtyStateChanged);
            this.dgvPrgList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvPrgList_EditingControlShowing);
            this.dgvPrgList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrgList_RowEnter);
            this.dgvPrgList.SelectionChanged += new System.EventHandler(this.dgvPrgList_SelectionChanged);
            this.dgvPrgList.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvPrgList_UserAddedRow);
            this.dgvPrgList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvPrgList_KeyUp);
            // 
            // rtbReference
            // 
            this.rtbReference.Location = new System.Drawing.Point(8, 568);
            this.rtbReference.Name = "rtbReference";
            this.rtbReference.ReadOnly = true;
            this.rtbReference.Size = new System.Drawing.Size(456, 80);
            this.rtbReference.TabIndex = 7;
            this.rtbReference.TabStop = false;
            this.rtbReference.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(300, 20);
            this.label7.TabIndex = 8;
            this.label7.Text = "質問";
            // 
            // txtQuestion
            // 
            this.txtQuestion.Location = new System.Drawing.Point(8, 32);
            this.txtQuestion.Name = "txtQuestion";
            this.txtQuestion.Size = new System.Drawing.Size(424, 120);
            this.txtQuestion.TabIndex = 9;
            this.txtQuestion.Text = "";
            this.txtQuestion.WatermarkText = "ここに質問を入力してください。";
            this.txtQuestion.TextChanged += new System.EventHandler(this.txtQuestion_TextChanged);
            this.txtQuestion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuestion_KeyDown);
            this.txtQuestion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQuestion_KeyPress);
            this.txtQuestion.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtQuestion_KeyUp);
            this.txtQuestion.Leave += new System.EventHandler(this.txtQuestion_Leave);
            this.txtQuestion.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtQuestion_MouseClick);
            // 
            // btnQuestionEnd
            // 
            this.btnQuestionEnd.Image = global::TinyCommandClient.Properties.Resources.question_end;
            this.btnQuestionEnd.Location = new System.Drawing.Point(8, 158);
            this.btnQuestionEnd.Name = "btnQuestionEnd";
            this.btnQuestionEnd.Size = new System.Drawing.Size(32, 32);
            this.btnQuestionEnd.TabIndex = 10;
            this.btnQuestionEnd.UseVisualStyleBackColor = true;
            this.btnQuestionEnd.Click += new System.EventHandler(this.btnQuestionEnd_Click);
            // 
            // lblQuestionEnd
            // 
            this.lblQuestionEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblQuestionEnd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblQuestionEnd.Location = new System.Drawing.Point(44, 164);
            this.lblQuestionEnd.Name = "lblQuestionEnd";
            this.lblQuestionEnd.Size = new System.Drawing.Size(200, 20);
            this.lblQuestionEnd.TabIndex = 11;
            this.lblQuestionEnd.Text = "推奨語尾を選ぶ";
            this.lblQuestionEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblQuestionEnd.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblQuestionEnd_MouseClick);
            this.lblQuestionEnd.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblQuestionEnd_MouseDoubleClick);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 204);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(300, 20);
            this.label8.TabIndex = 12;
            this.label8.Text = "「はい」と答えたとき";
            // 
            // txtYes
            // 
            this.txtYes.Location = new System.Drawing.Point(8, 228);
            this.txtYes.Name = "txtYes";
            this.txtYes.Size = new System.Drawing.Size(424, 23);
            this.txtYes.TabIndex = 13;
            this.txtYes.TextChanged += new System.EventHandler(this.txtYes_TextChanged);
            this.txtYes.Enter += new System.EventHandler(this.txtYes_Enter);
            this.txtYes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtYes_KeyPress);
            this.txtYes.Leave += new System.EventHandler(this.txtYes_Leave);
            // 
            // txtYesJump
            // 
            this.txtYesJump.Location = new System.Drawing.Point(8, 256);
            this.txtYesJump.Name = "txtYesJump";
            this.txtYesJump.Size = new System.Drawing.Size(120, 23);
            this.txtYesJump.TabIndex = 14;
            this.txtYesJump.WatermarkText = "行番号";
            this.txtYesJump.TextChanged += new System.EventHandler(this.txtYesJump_TextChanged);
            this.txtYesJump.Enter += new System.EventHandler(this.txtYesJump_Enter);
            this.txtYesJump.Leave += new System.EventHandler(this.txtYesJump_Leave);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 296);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(300, 20);
            this.label9.TabIndex = 15;
            this.label9.Text = "「いいえ」と答えたとき";
            // 
            // txtNo
            // 
            this.txtNo.Location = new System.Drawing.Point(8, 320);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(424, 23);
            this.txtNo.TabIndex = 16;
            this.txtNo.TextChanged += new System.EventHandler(this.txtNo_TextChanged);
            this.txtNo.Enter += new System.EventHandler(this.txtNo_Enter);
            this.txtNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNo_KeyPress);
            this.txtNo.Leave += new System.EventHandler(this.txtNo_Leave);
            // 
            // txtNoJump
            // 
            this.txtNoJump.Location = new System.Drawing.Point(8, 348);
            this.txtNoJump.Name = "txtNoJump";
            this.txtNoJump.Size = new System.Drawing.Size(120, 23);
            this.txtNoJump.TabIndex = 17;
            this.txtNoJump.WatermarkText = "行番号";
            this.txtNoJump.TextChanged += new System.EventHandler(this.txtNoJump_TextChanged);
            this.txtNoJump.Enter += new System.EventHandler(this.txtNoJump_Enter);
            this.txtNoJump.Leave += new System.EventHandler(this.txtNoJump_Leave);
            // 
            // pnlQuestion
            // 
            this.pnlQuestion.Controls.Add(this.label7);
            this.pnlQuestion.Controls.Add(this.txtQuestion);
            this.pnlQuestion.Controls.Add(this.btnQuestionEnd);
            this.pnlQuestion.Controls.Add(this.lblQuestionEnd);
            this.pnlQuestion.Controls.Add(this.label8);
            this.pnlQuestion.Controls.Add(this.txtYes);
            this.pnlQuestion.Controls.Add(this.txtYesJump);
            this.pnlQuestion.Controls.Add(this.label9);
            this.pnlQuestion.Controls.Add(this.txtNo);
            this.pnlQuestion.Controls.Add(this.txtNoJump);
            this.pnlQuestion.Location = new System.Drawing.Point(476, 56);
            this.pnlQuestion.Name = "pnlQuestion";
            this.pnlQuestion.Size = new System.Drawing.Size(440, 594);
            this.pnlQuestion.TabIndex = 18;
            this.pnlQuestion.Visible = false;
            // 
            // colTitle
            // 
            this.colTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTitle.HeaderText = "タイトル";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            this.colTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colUpdate
            // 
            this.colUpdate.HeaderText = "更新日";
            this.colUpdate.Name = "colUpdate";
            this.colUpdate.ReadOnly = true;
            this.colUpdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUpdate.Width = 140;
            // 
            // colPreview
            // 
            this.colPreview.HeaderText = "プレビュー";
            this.colPreview.Name = "colPreview";
            this.colPreview.ReadOnly = true;
            this.colPreview.Width = 40;
            // 
            // colDelete
            // 
            this.colDelete.HeaderText = "削除";
            this.colDelete.Name = "colDelete";
            this.colDelete.ReadOnly = true;
            this.colDelete.Width = 40;
            // 
            // colEdit
            // 
            this.colEdit.HeaderText = "編集";
            this.colEdit.DefaultCellStyle.NullValue = global::TinyCommandClient.Properties.Resources.calender_edit;
            this.colEdit.Name = "colEdit";
            this.colEdit.ReadOnly = true;
            this.colEdit.Width = 40;
            // 
            // grdMotion
            // 
            this.grdMotion.AllowUserToAddRows = false;
            this.grdMotion.AllowUserToDeleteRows = false;
            this.grdMotion.AllowUserToResizeRows = false;
            this.grdMotion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMotion.BackgroundColor = System.Drawing.Color.White;
            this.grdMotion.ColumnHeadersVisible = false;
            this.grdMotion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTitle,
            this.colUpdate,
            this.colPreview,
            this.colDelete,
            this.colEdit});
            this.grdMotion.Location = new System.Drawing.Point(8, 8);
            this.grdMotion.MultiSelect = false;
            this.grdMotion.Name = "grdMotion";
            this.grdMotion.ReadOnly = true;
            this.grdMotion.RowHeadersVisible = false;
            this.grdMotion.RowTemplate.Height = 32;
            this.grdMotion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdMotion.Size = new System.Drawing.Size(424, 456);
            this.grdMotion.TabIndex = 19;
            this.grdMotion.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMotion_CellContentClick);
            this.grdMotion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMotion_CellDoubleClick);
            this.grdMotion.SelectionChanged += new System.EventHandler(this.grdMotion_SelectionChanged);
            // 
            // btnMotionUpload
            // 
            this.btnMotionUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMotionUpload.Location = new System.Drawing.Point(8, 472);
            this.btnMotionUpload.Name = "btnMotionUpload";
            this.btnMotionUpload.Size = new System.Drawing.Size(200, 26);
            this.btnMotionUpload.TabIndex = 20;
            this.btnMotionUpload.Text = "モーションファイルを追加";
            this.btnMotionUpload.UseVisualStyleBackColor = true;
            this.btnMotionUpload.Click += new System.EventHandler(this.btnMotionUpload_Click);
            // 
            // lblCreateMotion
            // 
            this.lblCreateMotion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCreateMotion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCreateMotion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblCreateMotion.Location = new System.Drawing.Point(8, 506);
            this.lblCreateMotion.Name = "lblCreateMotion";
            this.lblCreateMotion.Size = new System.Drawing.Size(300, 20);
            this.lblCreateMotion.TabIndex = 21;
            this.lblCreateMotion.Text = "ポーズを組み合わせて作る";
            this.lblCreateMotion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCreateMotion.Click += new System.EventHandler(this.lblCreateMotion_Click);
            // 
            // lblNewMotion
            // 
            this.lblNewMotion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNewMotion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewMotion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblNewMotion.Location = new System.Drawing.Point(8, 530);
            this.lblNewMotion.Name = "lblNewMotion";
            this.lblNewMotion.Size = new System.Drawing.Size(300, 20);
            this.lblNewMotion.TabIndex = 22;
            this.lblNewMotion.Text = "動きを覚えさせて作る";
            this.lblNewMotion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNewMotion.Click += new System.EventHandler(this.lblNewMotion_Click);
            // 
            // lblDownloadMotion
            // 
            this.lblDownloadMotion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDownloadMotion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDownloadMotion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblDownloadMotion.Location = new System.Drawing.Point(8, 554);
            this.lblDownloadMotion.Name = "lblDownloadMotion";
            this.lblDownloadMotion.Size = new System.Drawing.Size(300, 20);
            this.lblDownloadMotion.TabIndex = 23;
            this.lblDownloadMotion.Text = "モーションをダウンロードする";
            this.lblDownloadMotion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownloadMotion.Click += new System.EventHandler(this.lblDownloadMotion_Click);
            // 
            // lblMotionDownload
            // 
            this.lblMotionDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMotionDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMotionDownload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblMotionDownload.Location = new System.Drawing.Point(8, 554);
            this.lblMotionDownload.Name = "lblMotionDownload";
            this.lblMotionDownload.Size = new System.Drawing.Size(300, 20);
            this.lblMotionDownload.TabIndex = 24;
            this.lblMotionDownload.Text = "モーションをダウンロードする";
            this.lblMotionDownload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMotionDownload.Visible = false;
            this.lblMotionDownload.Click += new System.EventHandler(this.lblMotionDownload_Click);
            // 
            // pnlMotion
            // 
            this.pnlMotion.Controls.Add(this.grdMotion);
            this.pnlMotion.Controls.Add(this.btnMotionUpload);
            this.pnlMotion.Controls.Add(this.lblCreateMotion);
            this.pnlMotion.Controls.Add(this.lblNewMotion);
            this.pnlMotion.Controls.Add(this.lblDownloadMotion);
            this.pnlMotion.Controls.Add(this.lblMotionDownload);
            this.pnlMotion.Location = new System.Drawing.Point(476, 56);
            this.pnlMotion.Name = "pnlMotion";
            this.pnlMotion.Size = new System.Drawing.Size(440, 594);
            this.pnlMotion.TabIndex = 25;
            this.pnlMotion.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(424, 20);
            this.label3.TabIndex = 26;
            this.label3.Text = "どのLEDを点けますか？";
            // 
            // colLedTitle
            // 
            this.colLedTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colLedTitle.HeaderText = "タイトル";
            this.colLedTitle.Name = "colLedTitle";
            this.colLedTitle.ReadOnly = true;
            this.colLedTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLedUpdate
            // 
            this.colLedUpdate.HeaderText = "更新日";
            this.colLedUpdate.Name = "colLedUpdate";
            this.colLedUpdate.ReadOnly = true;
            this.colLedUpdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLedUpdate.Width = 140;
            // 
            // colLedEdit
            // 
            this.colLedEdit.HeaderText = "編集";
            this.colLedEdit.Name = "colLedEdit";
            this.colLedEdit.ReadOnly = true;
            this.colLedEdit.Width = 40;
            // 
            // colLedDelete
            // 
            this.colLedDelete.HeaderText = "削除";
            this.colLedDelete.Name = "colLedDelete";
            this.colLedDelete.ReadOnly = true;
            this.colLedDelete.Width = 40;
            // 
            // grdLed
            // 
            this.grdLed.AllowUserToAddRows = false;
            this.grdLed.AllowUserToDeleteRows = false;
            this.grdLed.AllowUserToResizeRows = false;
            this.grdLed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdLed.BackgroundColor = System.Drawing.Color.White;
            this.grdLed.ColumnHeadersVisible = false;
            this.grdLed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLedTitle,
            this.colLedUpdate,
            this.colLedEdit,
            this.colLedDelete});
            this.grdLed.Location = new System.Drawing.Point(8, 32);
            this.grdLed.MultiSelect = false;
            this.grdLed.Name = "grdLed";
            this.grdLed.ReadOnly = true;
            this.grdLed.RowHeadersVisible = false;
            this.grdLed.RowTemplate.Height = 32;
            this.grdLed.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdLed.Size = new System.Drawing.Size(424, 456);
            this.grdLed.TabIndex = 27;
            this.grdLed.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdLed_CellContentClick);
            this.grdLed.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdLed_CellDoubleClick);
            this.grdLed.SelectionChanged += new System.EventHandler(this.grdLed_SelectionChanged);
            // 
            // label_createLED
            // 
            this.label_createLED.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_createLED.Image = global::TinyCommandClient.Properties.Resources.LEDsakusei_08;
            this.label_createLED.Location = new System.Drawing.Point(8, 496);
            this.label_createLED.Name = "label_createLED";
            this.label_createLED.Size = new System.Drawing.Size(32, 32);
            this.label_createLED.TabIndex = 28;
            this.label_createLED.Click += new System.EventHandler(this.label_createLED_Click);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(44, 502);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(300, 20);
            this.label29.TabIndex = 29;
            this.label29.Text = "LEDをふやす";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLedUpload
            // 
            this.btnLedUpload.Location = new System.Drawing.Point(8, 540);
            this.btnLedUpload.Name = "btnLedUpload";
            this.btnLedUpload.Size = new System.Drawing.Size(200, 26);
            this.btnLedUpload.TabIndex = 30;
            this.btnLedUpload.Text = "LEDファイルを追加";
            this.btnLedUpload.UseVisualStyleBackColor = true;
            this.btnLedUpload.Click += new System.EventHandler(this.btnLedUpload_Click);
            // 
            // lblNewLed
            // 
            this.lblNewLed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewLed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblNewLed.Location = new System.Drawing.Point(220, 540);
            this.lblNewLed.Name = "lblNewLed";
            this.lblNewLed.Size = new System.Drawing.Size(100, 20);
            this.lblNewLed.TabIndex = 31;
            this.lblNewLed.Text = "LEDを作る";
            this.lblNewLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNewLed.Visible = false;
            this.lblNewLed.Click += new System.EventHandler(this.lblNewLed_Click);
            // 
            // lblOpenLed
            // 
            this.lblOpenLed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOpenLed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblOpenLed.Location = new System.Drawing.Point(324, 540);
            this.lblOpenLed.Name = "lblOpenLed";
            this.lblOpenLed.Size = new System.Drawing.Size(100, 20);
            this.lblOpenLed.TabIndex = 32;
            this.lblOpenLed.Text = "LEDファイルを開く";
            this.lblOpenLed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOpenLed.Visible = false;
            this.lblOpenLed.Click += new System.EventHandler(this.lblOpenLed_Click);
            // 
            // pnlLed
            // 
            this.pnlLed.Controls.Add(this.label3);
            this.pnlLed.Controls.Add(this.grdLed);
            this.pnlLed.Controls.Add(this.label_createLED);
            this.pnlLed.Controls.Add(this.label29);
            this.pnlLed.Controls.Add(this.btnLedUpload);
            this.pnlLed.Controls.Add(this.lblNewLed);
            this.pnlLed.Controls.Add(this.lblOpenLed);
            this.pnlLed.Location = new System.Drawing.Point(476, 56);
            this.pnlLed.Name = "pnlLed";
            this.pnlLed.Size = new System.Drawing.Size(440, 594);
            this.pnlLed.TabIndex = 33;
            this.pnlLed.Visible = false;
            this.pnlLed.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLed_Paint);
            // 
            // pbPhoto
            // 
            this.pbPhoto.Image = global::TinyCommandClient.Properties.Resources.InitialImage;
            this.pbPhoto.Location = new System.Drawing.Point(8, 8);
            this.pbPhoto.Name = "pbPhoto";
            this.pbPhoto.Size = new System.Drawing.Size(424, 318);
            this.pbPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPhoto.TabIndex = 34;
            this.pbPhoto.TabStop = false;
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(8, 334);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(100, 28);
            this.btnPlay.TabIndex = 35;
            this.btnPlay.Text = "再生";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(116, 334);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 28);
            this.btnStop.TabIndex = 36;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // pnlPhoto
            // 
            this.pnlPhoto.Controls.Add(this.pbPhoto);
            this.pnlPhoto.Controls.Add(this.btnPlay);
            this.pnlPhoto.Controls.Add(this.btnStop);
            this.pnlPhoto.Location = new System.Drawing.Point(476, 56);
            this.pnlPhoto.Name = "pnlPhoto";
            this.pnlPhoto.Size = new System.Drawing.Size(440, 594);
            this.pnlPhoto.TabIndex = 37;
            this.pnlPhoto.Visible = false;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 8);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(424, 60);
            this.label25.TabIndex = 38;
            // 
            // cmbWalk
            // 
            this.cmbWalk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWalk.FormattingEnabled = true;
            this.cmbWalk.Location = new System.Drawing.Point(8, 76);
            this.cmbWalk.Name = "cmbWalk";
            this.cmbWalk.Size = new System.Drawing.Size(200, 20);
            this.cmbWalk.TabIndex = 39;
            this.cmbWalk.SelectedIndexChanged += new System.EventHandler(this.cmbWalk_SelectedIndexChanged);
            // 
            // pnlWalk
            // 
            this.pnlWalk.Controls.Add(this.label25);
            this.pnlWalk.Controls.Add(this.cmbWalk);
            this.pnlWalk.Location = new System.Drawing.Point(476, 56);
            this.pnlWalk.Name = "pnlWalk";
            this.pnlWalk.Size = new System.Drawing.Size(440, 594);
            this.pnlWalk.TabIndex = 40;
            this.pnlWalk.Visible = false;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 8);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(424, 60);
            this.label22.TabIndex = 41;
            // 
            // cmbTurn
            // 
            this.cmbTurn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTurn.FormattingEnabled = true;
            this.cmbTurn.Location = new System.Drawing.Point(0, 8);
            this.cmbTurn.Name = "cmbTurn";
            this.cmbTurn.Size = new System.Drawing.Size(120, 20);
            this.cmbTurn.TabIndex = 42;
            this.cmbTurn.SelectedIndexChanged += new System.EventHandler(this.cmbTurn_SelectedIndexChanged);
            // 
            // cmbTurnDegree
            // 
            this.cmbTurnDegree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTurnDegree.FormattingEnabled = true;
            this.cmbTurnDegree.Location = new System.Drawing.Point(128, 8);
            this.cmbTurnDegree.Name = "cmbTurnDegree";
            this.cmbTurnDegree.Size = new System.Drawing.Size(120, 20);
            this.cmbTurnDegree.TabIndex = 43;
            this.cmbTurnDegree.SelectedIndexChanged += new System.EventHandler(this.cmbTurnDegree_SelectedIndexChanged);
            // 
            // pnlTurnOld
            // 
            this.pnlTurnOld.Controls.Add(this.cmbTurn);
            this.pnlTurnOld.Controls.Add(this.cmbTurnDegree);
            this.pnlTurnOld.Location = new System.Drawing.Point(8, 68);
            this.pnlTurnOld.Name = "pnlTurnOld";
            this.pnlTurnOld.Size = new System.Drawing.Size(424, 40);
            this.pnlTurnOld.TabIndex = 44;
            this.pnlTurnOld.Visible = false;
            // 
            // optRight
            // 
            this.optRight.AutoSize = true;
            this.optRight.Checked = true;
            this.optRight.Location = new System.Drawing.Point(0, 8);
            this.optRight.Name = "optRight";
            this.optRight.Size = new System.Drawing.Size(35, 16);
            this.optRight.TabIndex = 45;
            this.optRight.TabStop = true;
            this.optRight.Text = "右";
            this.optRight.UseVisualStyleBackColor = true;
            this.optRight.CheckedChanged += new System.EventHandler(this.optRight_CheckedChanged);
            // 
            // optLeft
            // 
            this.optLeft.AutoSize = true;
            this.optLeft.Location = new System.Drawing.Point(88, 8);
            this.optLeft.Name = "optLeft";
            this.optLeft.Size = new System.Drawing.Size(35, 16);
            this.optLeft.TabIndex = 46;
            this.optLeft.Text = "左";
            this.optLeft.UseVisualStyleBackColor = true;
            this.optLeft.CheckedChanged += new System.EventHandler(this.optLeft_CheckedChanged);
            // 
            // pnlTurnNew
            // 
            this.pnlTurnNew.Controls.Add(this.optRight);
            this.pnlTurnNew.Controls.Add(this.optLeft);
            this.pnlTurnNew.Location = new System.Drawing.Point(8, 68);
            this.pnlTurnNew.Name = "pnlTurnNew";
            this.pnlTurnNew.Size = new System.Drawing.Size(424, 40);
            this.pnlTurnNew.TabIndex = 47;
            this.pnlTurnNew.Visible = false;
            // 
            // pnlTurn
            // 
            this.pnlTurn.Controls.Add(this.label22);
            this.pnlTurn.Controls.Add(this.pnlTurnOld);
            this.pnlTurn.Controls.Add(this.pnlTurnNew);
            this.pnlTurn.Location = new System.Drawing.Point(476, 56);
            this.pnlTurn.Name = "pnlTurn";
            this.pnlTurn.Size = new System.Drawing.Size(440, 594);
            this.pnlTurn.TabIndex = 48;
            this.pnlTurn.Visible = false;
            // 
            // cmbPause
            // 
            this.cmbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPause.FormattingEnabled = true;
            this.cmbPause.Location = new System.Drawing.Point(8, 8);
            this.cmbPause.Name = "cmbPause";
            this.cmbPause.Size = new System.Drawing.Size(200, 20);
            this.cmbPause.TabIndex = 49;
            this.cmbPause.SelectedIndexChanged += new System.EventHandler(this.cmbPause_SelectedIndexChanged);
            // 
            // pnlPause
            // 
            this.pnlPause.Controls.Add(this.cmbPause);
            this.pnlPause.Location = new System.Drawing.Point(476, 56);
            this.pnlPause.Name = "pnlPause";
            this.pnlPause.Size = new System.Drawing.Size(440, 594);
            this.pnlPause.TabIndex = 50;
            this.pnlPause.Visible = false;
            // 
            // cmbVolume
            // 
            this.cmbVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVolume.FormattingEnabled = true;
            this.cmbVolume.Location = new System.Drawing.Point(8, 8);
            this.cmbVolume.Name = "cmbVolume";
            this.cmbVolume.Size = new System.Drawing.Size(200, 20);
            this.cmbVolume.TabIndex = 51;
            this.cmbVolume.SelectedIndexChanged += new System.EventHandler(this.cmbVolume_SelectedIndexChanged);
            // 
            // pnlVolume
            // 
            this.pnlVolume.Controls.Add(this.cmbVolume);
            this.pnlVolume.Location = new System.Drawing.Point(476, 56);
            this.pnlVolume.Name = "pnlVolume";
            this.pnlVolume.Size = new System.Drawing.Size(440, 594);
            this.pnlVolume.TabIndex = 52;
            this.pnlVolume.Visible = false;
            // 
            // txtTalk
            // 
            this.txtTalk.Location = new System.Drawing.Point(8, 8);
            this.txtTalk.Multiline = true;
            this.txtTalk.Name = "txtTalk";
            this.txtTalk.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTalk.Size = new System.Drawing.Size(424, 576);
            this.txtTalk.TabIndex = 53;
            this.txtTalk.WatermarkText = "ここにしゃべる言葉を入力してください。";
            this.txtTalk.TextChanged += new System.EventHandler(this.txtTalk_TextChanged);
            this.txtTalk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTalk_KeyDown);
            this.txtTalk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTalk_KeyPress);
            // 
            // lblLineTalk
            // 
            this.lblLineTalk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLineTalk.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLineTalk.Location = new System.Drawing.Point(8, 586);
            this.lblLineTalk.Name = "lblLineTalk";
            this.lblLineTalk.Size = new System.Drawing.Size(424, 2);
            this.lblLineTalk.TabIndex = 54;
            this.lblLineTalk.Visible = false;
            // 
            // pnlTalk
            // 
            this.pnlTalk.Controls.Add(this.txtTalk);
            this.pnlTalk.Controls.Add(this.lblLineTalk);
            this.pnlTalk.Location = new System.Drawing.Point(476, 56);
            this.pnlTalk.Name = "pnlTalk";
            this.pnlTalk.Size = new System.Drawing.Size(440, 594);
            this.pnlTalk.TabIndex = 55;
            this.pnlTalk.Visible = false;
            // 
            // txtGoto
            // 
            this.txtGoto.Location = new System.Drawing.Point(8, 8);
            this.txtGoto.Name = "txtGoto";
            this.txtGoto.Size = new System.Drawing.Size(120, 23);
            this.txtGoto.TabIndex = 56;
            this.txtGoto.WatermarkText = "行番号";
            this.txtGoto.TextChanged += new System.EventHandler(this.txtGoto_TextChanged);
            // 
            // pnlGoto
            // 
            this.pnlGoto.Controls.Add(this.txtGoto);
            this.pnlGoto.Location = new System.Drawing.Point(476, 56);
            this.pnlGoto.Name = "pnlGoto";
            this.pnlGoto.Size = new System.Drawing.Size(440, 594);
            this.pnlGoto.TabIndex = 57;
            this.pnlGoto.Visible = false;
            // 
            // cmbNeckPos
            // 
            this.cmbNeckPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNeckPos.FormattingEnabled = true;
            this.cmbNeckPos.Location = new System.Drawing.Point(8, 8);
            this.cmbNeckPos.Name = "cmbNeckPos";
            this.cmbNeckPos.Size = new System.Drawing.Size(200, 20);
            this.cmbNeckPos.TabIndex = 58;
            this.cmbNeckPos.SelectedIndexChanged += new System.EventHandler(this.cmbNeckPos_SelectedIndexChanged);
            // 
            // lblUpDown
            // 
            this.lblUpDown.Location = new System.Drawing.Point(8, 44);
            this.lblUpDown.Name = "lblUpDown";
            this.lblUpDown.Size = new System.Drawing.Size(300, 20);
            this.lblUpDown.TabIndex = 59;
            this.lblUpDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbUpDown
            // 
            this.cmbUpDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpDown.FormattingEnabled = true;
            this.cmbUpDown.Location = new System.Drawing.Point(8, 66);
            this.cmbUpDown.Name = "cmbUpDown";
            this.cmbUpDown.Size = new System.Drawing.Size(120, 20);
            this.cmbUpDown.TabIndex = 60;
            this.cmbUpDown.SelectedIndexChanged += new System.EventHandler(this.cmbUpDown_SelectedIndexChanged);
            // 
            // lblRightLeft
            // 
            this.lblRightLeft.Location = new System.Drawing.Point(8, 100);
            this.lblRightLeft.Name = "lblRightLeft";
            this.lblRightLeft.Size = new System.Drawing.Size(300, 20);
            this.lblRightLeft.TabIndex = 61;
            this.lblRightLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbRightLeft
            // 
            this.cmbRightLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRightLeft.FormattingEnabled = true;
            this.cmbRightLeft.Location = new System.Drawing.Point(8, 122);
            this.cmbRightLeft.Name = "cmbRightLeft";
            this.cmbRightLeft.Size = new System.Drawing.Size(120, 20);
            this.cmbRightLeft.TabIndex = 62;
            this.cmbRightLeft.SelectedIndexChanged += new System.EventHandler(this.cmbRightLeft_SelectedIndexChanged);
            // 
            // cmbNeckMove
            // 
            this.cmbNeckMove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNeckMove.FormattingEnabled = true;
            this.cmbNeckMove.Location = new System.Drawing.Point(8, 158);
            this.cmbNeckMove.Name = "cmbNeckMove";
            this.cmbNeckMove.Size = new System.Drawing.Size(120, 20);
            this.cmbNeckMove.TabIndex = 63;
            this.cmbNeckMove.SelectedIndexChanged += new System.EventHandler(this.cmbNeckMove_SelectedIndexChanged);
            // 
            // pnlNeck
            // 
            this.pnlNeck.Controls.Add(this.cmbNeckPos);
            this.pnlNeck.Controls.Add(this.lblUpDown);
            this.pnlNeck.Controls.Add(this.cmbUpDown);
            this.pnlNeck.Controls.Add(this.lblRightLeft);
            this.pnlNeck.Controls.Add(this.cmbRightLeft);
            this.pnlNeck.Controls.Add(this.cmbNeckMove);
            this.pnlNeck.Location = new System.Drawing.Point(476, 56);
            this.pnlNeck.Name = "pnlNeck";
            this.pnlNeck.Size = new System.Drawing.Size(440, 594);
            this.pnlNeck.TabIndex = 64;
            this.pnlNeck.Visible = false;
            // 
            // txtListen
            // 
            this.txtListen.Location = new System.Drawing.Point(8, 8);
            this.txtListen.Name = "txtListen";
            this.txtListen.Size = new System.Drawing.Size(424, 23);
            this.txtListen.TabIndex = 65;
            this.txtListen.WatermarkText = "カタカナで入力してください";
            this.txtListen.TextChanged += new System.EventHandler(this.txtListen_TextChanged);
            this.txtListen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtListen_KeyPress);
            this.txtListen.TextChanging += new System.EventHandler<Watermark.TextChangingEventArgs>(this.txtListen_TextChanging);
            // 
            // cmbListenWait
            // 
            this.cmbListenWait.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbListenWait.FormattingEnabled = true;
            this.cmbListenWait.Location = new System.Drawing.Point(8, 40);
            this.cmbListenWait.Name = "cmbListenWait";
            this.cmbListenWait.Size = new System.Drawing.Size(200, 20);
            this.cmbListenWait.TabIndex = 66;
            this.cmbListenWait.SelectedIndexChanged += new System.EventHandler(this.cmbListenWait_SelectedIndexChanged);
            // 
            // pnlListen
            // 
            this.pnlListen.Controls.Add(this.txtListen);
            this.pnlListen.Controls.Add(this.cmbListenWait);
            this.pnlListen.Location = new System.Drawing.Point(476, 56);
            this.pnlListen.Name = "pnlListen";
            this.pnlListen.Size = new System.Drawing.Size(440, 594);
            this.pnlListen.TabIndex = 67;
            this.pnlListen.Visible = false;
            // 
            // colSoundTitle
            // 
            this.colSoundTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSoundTitle.HeaderText = "タイトル";
            this.colSoundTitle.Name = "colSoundTitle";
            this.colSoundTitle.ReadOnly = true;
            this.colSoundTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSoundUpdate
            // 
            this.colSoundUpdate.HeaderText = "更新日";
            this.colSoundUpdate.Name = "colSoundUpdate";
            this.colSoundUpdate.ReadOnly = true;
            this.colSoundUpdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSoundUpdate.Width = 140;
            // 
            // colSoundDelete
            // 
            this.colSoundDelete.HeaderText = "削除";
            this.colSoundDelete.Name = "colSoundDelete";
            this.colSoundDelete.ReadOnly = true;
            this.colSoundDelete.Width = 40;
            // 
            // grdSound
            // 
            this.grdSound.AllowUserToAddRows = false;
            this.grdSound.AllowUserToDeleteRows = false;
            this.grdSound.AllowUserToResizeRows = false;
            this.grdSound.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSound.BackgroundColor = System.Drawing.Color.White;
            this.grdSound.ColumnHeadersVisible = false;
            this.grdSound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSoundTitle,
            this.colSoundUpdate,
            this.colSoundDelete});
            this.grdSound.Location = new System.Drawing.Point(8, 8);
            this.grdSound.MultiSelect = false;
            this.grdSound.Name = "grdSound";
            this.grdSound.ReadOnly = true;
            this.grdSound.RowHeadersVisible = false;
            this.grdSound.RowTemplate.Height = 32;
            this.grdSound.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdSound.Size = new System.Drawing.Size(424, 540);
            this.grdSound.TabIndex = 68;
            this.grdSound.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdSound_CellContentClick);
            this.grdSound.SelectionChanged += new System.EventHandler(this.grdSound_SelectionChanged);
            // 
            // lblSoundUpload
            // 
            this.lblSoundUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSoundUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSoundUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblSoundUpload.Location = new System.Drawing.Point(8, 556);
            this.lblSoundUpload.Name = "lblSoundUpload";
            this.lblSoundUpload.Size = new System.Drawing.Size(300, 20);
            this.lblSoundUpload.TabIndex = 69;
            this.lblSoundUpload.Text = "音楽ファイルを追加する";
            this.lblSoundUpload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSoundUpload.Click += new System.EventHandler(this.lblSoundUpload_Click);
            // 
            // pnlSound
            // 
            this.pnlSound.Controls.Add(this.grdSound);
            this.pnlSound.Controls.Add(this.lblSoundUpload);
            this.pnlSound.Location = new System.Drawing.Point(476, 56);
            this.pnlSound.Name = "pnlSound";
            this.pnlSound.Size = new System.Drawing.Size(440, 594);
            this.pnlSound.TabIndex = 70;
            this.pnlSound.Visible = false;
            // 
            // colExecAppTitle
            // 
            this.colExecAppTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colExecAppTitle.HeaderText = "タイトル";
            this.colExecAppTitle.Name = "colExecAppTitle";
            this.colExecAppTitle.ReadOnly = true;
            this.colExecAppTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // grdExecApp
            // 
            this.grdExecApp.AllowUserToAddRows = false;
            this.grdExecApp.AllowUserToDeleteRows = false;
            this.grdExecApp.AllowUserToResizeRows = false;
            this.grdExecApp.BackgroundColor = System.Drawing.Color.White;
            this.grdExecApp.ColumnHeadersVisible = false;
            this.grdExecApp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colExecAppTitle});
            this.grdExecApp.Location = new System.Drawing.Point(7, 8);
            this.grdExecApp.MultiSelect = false;
            this.grdExecApp.Name = "grdExecApp";
            this.grdExecApp.ReadOnly = true;
            this.grdExecApp.RowHeadersVisible = false;
            this.grdExecApp.RowTemplate.Height = 32;
            this.grdExecApp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdExecApp.Size = new System.Drawing.Size(426, 380);
            this.grdExecApp.TabIndex = 71;
            this.grdExecApp.SelectionChanged += new System.EventHandler(this.grdExecApp_SelectionChanged);
            // 
            // pnlExecApp
            // 
            this.pnlExecApp.Controls.Add(this.grdExecApp);
            this.pnlExecApp.Location = new System.Drawing.Point(476, 56);
            this.pnlExecApp.Name = "pnlExecApp";
            this.pnlExecApp.Size = new System.Drawing.Size(440, 594);
            this.pnlExecApp.TabIndex = 72;
            this.pnlExecApp.Visible = false;
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(251)))), ((int)(((byte)(240)))));
            this.pnlMenu.Location = new System.Drawing.Point(476, 56);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(440, 594);
            this.pnlMenu.TabIndex = 73;
            // 
            // lblBack
            // 
            this.lblBack.Location = new System.Drawing.Point(472, 52);
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new System.Drawing.Size(448, 602);
            this.lblBack.TabIndex = 74;
            // 
            // picConState
            // 
            this.picConState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picConState.Image = global::TinyCommandClient.Properties.Resources.tenten2;
            this.picConState.Location = new System.Drawing.Point(932, 56);
            this.picConState.Name = "picConState";
            this.picConState.Size = new System.Drawing.Size(64, 24);
            this.picConState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picConState.TabIndex = 75;
            this.picConState.TabStop = false;
            this.picConState.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbConState_MouseUp);
            // 
            // lblNewFile
            // 
            this.lblNewFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewFile.Image = global::TinyCommandClient.Properties.Resources.new_file;
            this.lblNewFile.Location = new System.Drawing.Point(932, 88);
            this.lblNewFile.Name = "lblNewFile";
            this.lblNewFile.Size = new System.Drawing.Size(64, 44);
            this.lblNewFile.TabIndex = 76;
            this.lblNewFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblNewFile_MouseClick);
            // 
            // lblTitleNew
            // 
            this.lblTitleNew.Location = new System.Drawing.Point(928, 134);
            this.lblTitleNew.Name = "lblTitleNew";
            this.lblTitleNew.Size = new System.Drawing.Size(72, 16);
            this.lblTitleNew.TabIndex = 77;
            this.lblTitleNew.Text = "新規";
            this.lblTitleNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOpenFile
            // 
            this.lblOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOpenFile.Image = global::TinyCommandClient.Properties.Resources.open_file;
            this.lblOpenFile.Location = new System.Drawing.Point(932, 156);
            this.lblOpenFile.Name = "lblOpenFile";
            this.lblOpenFile.Size = new System.Drawing.Size(64, 44);
            this.lblOpenFile.TabIndex = 78;
            this.lblOpenFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblOpenFile_MouseClick);
            // 
            // lblTitleOpen
            // 
            this.lblTitleOpen.Location = new System.Drawing.Point(928, 202);
            this.lblTitleOpen.Name = "lblTitleOpen";
            this.lblTitleOpen.Size = new System.Drawing.Size(72, 16);
            this.lblTitleOpen.TabIndex = 79;
            this.lblTitleOpen.Text = "開く";
            this.lblTitleOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaveFile
            // 
            this.lblSaveFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSaveFile.Image = global::TinyCommandClient.Properties.Resources.save_file;
            this.lblSaveFile.Location = new System.Drawing.Point(932, 224);
            this.lblSaveFile.Name = "lblSaveFile";
            this.lblSaveFile.Size = new System.Drawing.Size(64, 44);
            this.lblSaveFile.TabIndex = 80;
            this.lblSaveFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSaveFile_MouseClick);
            // 
            // lblTitleSave
            // 
            this.lblTitleSave.Location = new System.Drawing.Point(928, 270);
            this.lblTitleSave.Name = "lblTitleSave";
            this.lblTitleSave.Size = new System.Drawing.Size(72, 16);
            this.lblTitleSave.TabIndex = 81;
            this.lblTitleSave.Text = "保存";
            this.lblTitleSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInsert
            // 
            this.lblInsert.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblInsert.Image = global::TinyCommandClient.Properties.Resources.ins_line;
            this.lblInsert.Location = new System.Drawing.Point(932, 292);
            this.lblInsert.Name = "lblInsert";
            this.lblInsert.Size = new System.Drawing.Size(64, 44);
            this.lblInsert.TabIndex = 82;
            this.lblInsert.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblInsert_MouseClick);
            // 
            // lblTitleInsert
            // 
            this.lblTitleInsert.Location = new System.Drawing.Point(928, 338);
            this.lblTitleInsert.Name = "lblTitleInsert";
            this.lblTitleInsert.Size = new System.Drawing.Size(72, 16);
            this.lblTitleInsert.TabIndex = 83;
            this.lblTitleInsert.Text = "挿入";
            this.lblTitleInsert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDelete
            // 
            this.lblDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDelete.Image = global::TinyCommandClient.Properties.Resources.del_line;
            this.lblDelete.Location = new System.Drawing.Point(932, 360);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(64, 44);
            this.lblDelete.TabIndex = 84;
            this.lblDelete.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblDelete_MouseClick);
            // 
            // lblTitleDelete
            // 
            this.lblTitleDelete.Location = new System.Drawing.Point(928, 406);
            this.lblTitleDelete.Name = "lblTitleDelete";
            this.lblTitleDelete.Size = new System.Drawing.Size(72, 16);
            this.lblTitleDelete.TabIndex = 85;
            this.lblTitleDelete.Text = "削除";
            this.lblTitleDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSetting
            // 
            this.lblSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSetting.Image = global::TinyCommandClient.Properties.Resources.setting;
            this.lblSetting.Location = new System.Drawing.Point(932, 428);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(64, 44);
            this.lblSetting.TabIndex = 86;
            this.lblSetting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblSetting_MouseClick);
            // 
            // lblTitleSetting
            // 
            this.lblTitleSetting.Location = new System.Drawing.Point(928, 474);
            this.lblTitleSetting.Name = "lblTitleSetting";
            this.lblTitleSetting.Size = new System.Drawing.Size(72, 16);
            this.lblTitleSetting.TabIndex = 87;
            this.lblTitleSetting.Text = "設定";
            this.lblTitleSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPreview
            // 
            this.btnPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Image = global::TinyCommandClient.Properties.Resources.preview;
            this.btnPreview.Location = new System.Drawing.Point(932, 496);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(64, 44);
            this.btnPreview.TabIndex = 88;
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnPreview_MouseClick);
            this.btnPreview.MouseLeave += new System.EventHandler(this.btnPreview_MouseLeave);
            // 
            // lblStop
            // 
            this.lblStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStop.Image = global::TinyCommandClient.Properties.Resources.item_stop;
            this.lblStop.Location = new System.Drawing.Point(932, 496);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(64, 44);
            this.lblStop.TabIndex = 89;
            this.lblStop.Visible = false;
            this.lblStop.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblStop_MouseClick);
            this.lblStop.MouseEnter += new System.EventHandler(this.lblStop_MouseEnter);
            this.lblStop.MouseHover += new System.EventHandler(this.lblStop_MouseHover);
            this.lblStop.MouseLeave += new System.EventHandler(this.lblStop_MouseLeave);
            // 
            // lblTitlePreview
            // 
            this.lblTitlePreview.Location = new System.Drawing.Point(928, 542);
            this.lblTitlePreview.Name = "lblTitlePreview";
            this.lblTitlePreview.Size = new System.Drawing.Size(72, 16);
            this.lblTitlePreview.TabIndex = 90;
            this.lblTitlePreview.Text = "プレビュー";
            this.lblTitlePreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExit
            // 
            this.lblExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExit.Image = global::TinyCommandClient.Properties.Resources.exit;
            this.lblExit.Location = new System.Drawing.Point(932, 564);
            this.lblExit.Name = "lblExit";
            this.lblExit.Size = new System.Drawing.Size(64, 44);
            this.lblExit.TabIndex = 91;
            this.lblExit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblExit_MouseClick);
            // 
            // lblTitleClose
            // 
            this.lblTitleClose.Location = new System.Drawing.Point(928, 610);
            this.lblTitleClose.Name = "lblTitleClose";
            this.lblTitleClose.Size = new System.Drawing.Size(72, 16);
            this.lblTitleClose.TabIndex = 92;
            this.lblTitleClose.Text = "終了";
            this.lblTitleClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(928, 650);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(72, 16);
            this.lblVersion.TabIndex = 93;
            this.lblVersion.Text = "Ver.";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picBack2
            // 
            this.picBack2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.picBack2.Location = new System.Drawing.Point(0, 0);
            this.picBack2.Name = "picBack2";
            this.picBack2.Size = new System.Drawing.Size(1008, 49);
            this.picBack2.TabIndex = 94;
            this.picBack2.TabStop = false;
            this.picBack2.Visible = false;
            // 
            // picBack3
            // 
            this.picBack3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.picBack3.Location = new System.Drawing.Point(928, 84);
            this.picBack3.Name = "picBack3";
            this.picBack3.Size = new System.Drawing.Size(72, 408);
            this.picBack3.TabIndex = 95;
            this.picBack3.TabStop = false;
            this.picBack3.Visible = false;
            // 
            // picBack4
            // 
            this.picBack4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.picBack4.Location = new System.Drawing.Point(0, 52);
            this.picBack4.Name = "picBack4";
            this.picBack4.Size = new System.Drawing.Size(468, 602);
            this.picBack4.TabIndex = 96;
            this.picBack4.TabStop = false;
            this.picBack4.Visible = false;
            // 
            // picGradation
            // 
            this.picGradation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.picGradation.Location = new System.Drawing.Point(0, 0);
            this.picGradation.Name = "picGradation";
            this.picGradation.Size = new System.Drawing.Size(1008, 681);
            this.picGradation.TabIndex = 97;
            this.picGradation.TabStop = false;
            this.picGradation.Visible = false;
            // 
            // btnClmUp
            // 
            this.btnClmUp.Location = new System.Drawing.Point(8, 654);
            this.btnClmUp.Name = "btnClmUp";
            this.btnClmUp.Size = new System.Drawing.Size(40, 23);
            this.btnClmUp.TabIndex = 98;
            this.btnClmUp.Text = "上へ";
            this.btnClmUp.UseVisualStyleBackColor = true;
            this.btnClmUp.Visible = false;
            this.btnClmUp.Click += new System.EventHandler(this.btnClmUp_Click);
            // 
            // btnClmDown
            // 
            this.btnClmDown.Location = new System.Drawing.Point(52, 654);
            this.btnClmDown.Name = "btnClmDown";
            this.btnClmDown.Size = new System.Drawing.Size(40, 23);
            this.btnClmDown.TabIndex = 99;
            this.btnClmDown.Text = "下へ";
            this.btnClmDown.UseVisualStyleBackColor = true;
            this.btnClmDown.Visible = false;
            this.btnClmDown.Click += new System.EventHandler(this.btnClmDown_Click);
            // 
            // btnClmPaste
            // 
            this.btnClmPaste.Location = new System.Drawing.Point(96, 654);
            this.btnClmPaste.Name = "btnClmPaste";
            this.btnClmPaste.Size = new System.Drawing.Size(40, 23);
            this.btnClmPaste.TabIndex = 100;
            this.btnClmPaste.Text = "貼付";
            this.btnClmPaste.UseVisualStyleBackColor = true;
            this.btnClmPaste.Visible = false;
            this.btnClmPaste.Click += new System.EventHandler(this.btnClmPaste_Click);
            // 
            // lblOldFileOpen
            // 
            this.lblOldFileOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOldFileOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(198)))));
            this.lblOldFileOpen.Location = new System.Drawing.Point(140, 656);
            this.lblOldFileOpen.Name = "lblOldFileOpen";
            this.lblOldFileOpen.Size = new System.Drawing.Size(60, 20);
            this.lblOldFileOpen.TabIndex = 101;
            this.lblOldFileOpen.Text = "開く";
            this.lblOldFileOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOldFileOpen.Visible = false;
            this.lblOldFileOpen.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblOldFileOpen_MouseClick);
            // 
            // chkTest
            // 
            this.chkTest.AutoSize = true;
            this.chkTest.Location = new System.Drawing.Point(8, 8);
            this.chkTest.Name = "chkTest";
            this.chkTest.Size = new System.Drawing.Size(48, 16);
            this.chkTest.TabIndex = 102;
            this.chkTest.Text = "test";
            this.chkTest.UseVisualStyleBackColor = true;
            // 
            // btnTest1
            // 
            this.btnTest1.Location = new System.Drawing.Point(60, 4);
            this.btnTest1.Name = "btnTest1";
            this.btnTest1.Size = new System.Drawing.Size(40, 23);
            this.btnTest1.TabIndex = 103;
            this.btnTest1.Text = "1";
            this.btnTest1.UseVisualStyleBackColor = true;
            this.btnTest1.Click += new System.EventHandler(this.btnTest1_Click);
            // 
            // btnTest2
            // 
            this.btnTest2.Location = new System.Drawing.Point(104, 4);
            this.btnTest2.Name = "btnTest2";
            this.btnTest2.Size = new System.Drawing.Size(40, 23);
            this.btnTest2.TabIndex = 104;
            this.btnTest2.Text = "2";
            this.btnTest2.UseVisualStyleBackColor = true;
            this.btnTest2.Click += new System.EventHandler(this.btnTest2_Click);
            // 
            // btnTest3
            // 
            this.btnTest3.Location = new System.Drawing.Point(148, 4);
            this.btnTest3.Name = "btnTest3";
            this.btnTest3.Size = new System.Drawing.Size(40, 23);
            this.btnTest3.TabIndex = 105;
            this.btnTest3.Text = "3";
            this.btnTest3.UseVisualStyleBackColor = true;
            this.btnTest3.Click += new System.EventHandler(this.btnTest3_Click);
            // 
            // btnTest4
            // 
            this.btnTest4.Location = new System.Drawing.Point(192, 4);
            this.btnTest4.Name = "btnTest4";
            this.btnTest4.Size = new System.Drawing.Size(40, 23);
            this.btnTest4.TabIndex = 106;
            this.btnTest4.Text = "4";
            this.btnTest4.UseVisualStyleBackColor = true;
            this.btnTest4.Click += new System.EventHandler(this.btnTest4_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(236, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 23);
            this.button1.TabIndex = 107;
            this.button1.Text = "line";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(280, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 23);
            this.button2.TabIndex = 108;
            this.button2.Text = "img";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(324, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 16);
            this.label10.TabIndex = 109;
            this.label10.Text = "debug";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkTest);
            this.panel1.Controls.Add(this.btnTest1);
            this.panel1.Controls.Add(this.btnTest2);
            this.panel1.Controls.Add(this.btnTest3);
            this.panel1.Controls.Add(this.btnTest4);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Location = new System.Drawing.Point(204, 650);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(370, 30);
            this.panel1.TabIndex = 110;
            this.panel1.Visible = false;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // frmTinyCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 681);
            this.Controls.Add(this.picGradation);
            this.Controls.Add(this.picBack2);
            this.Controls.Add(this.picBack3);
            this.Controls.Add(this.picBack4);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.lblNewFile);
            this.Controls.Add(this.lblOpenFile);
            this.Controls.Add(this.lblSaveFile);
            this.Controls.Add(this.lblInsert);
            this.Controls.Add(this.lblDelete);
            this.Controls.Add(this.lblSetting);
            this.Controls.Add(this.lblExit);
            this.Controls.Add(this.lblTitleNew);
            this.Controls.Add(this.lblTitleOpen);
            this.Controls.Add(this.lblTitleSave);
            this.Controls.Add(this.lblTitleInsert);
            this.Controls.Add(this.lblTitleDelete);
            this.Controls.Add(this.lblTitleSetting);
            this.Controls.Add(this.lblTitlePreview);
            this.Controls.Add(this.lblTitleClose);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.picConState);
            this.Controls.Add(this.pnlQuestion);
            this.Controls.Add(this.pnlMotion);
            this.Controls.Add(this.pnlLed);
            this.Controls.Add(this.pnlPhoto);
            this.Controls.Add(this.pnlWalk);
            this.Controls.Add(this.pnlTurn);
            this.Controls.Add(this.pnlPause);
            this.Controls.Add(this.pnlVolume);
            this.Controls.Add(this.pnlTalk);
            this.Controls.Add(this.pnlGoto);
            this.Controls.Add(this.pnlNeck);
            this.Controls.Add(this.pnlListen);
            this.Controls.Add(this.pnlSound);
            this.Controls.Add(this.pnlExecApp);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.lblBack);
            this.Controls.Add(this.txtSceTitle);
            this.Controls.Add(this.lblActionBtn);
            this.Controls.Add(this.lblAction);
            this.Controls.Add(this.lblLine1);
            this.Controls.Add(this.dgvPrgList);
            this.Controls.Add(this.rtbReference);
            this.Controls.Add(this.btnClmUp);
            this.Controls.Add(this.btnClmDown);
            this.Controls.Add(this.btnClmPaste);
            this.Controls.Add(this.lblOldFileOpen);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::TinyCommandClient.Properties.Resources.pcc;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmTinyCommand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmTinyCommand";
            this.Activated += new System.EventHandler(this.frmTinyCommand_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTinyCommand_FormClosing);
            this.Load += new System.EventHandler(this.frmTinyCommand_Load);
            this.Shown += new System.EventHandler(this.frmTinyCommand_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmTinyCommand_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.tmDebug)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrgList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdExecApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGradation)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlQuestion.ResumeLayout(false);
            this.pnlQuestion.PerformLayout();
            this.pnlMotion.ResumeLayout(false);
            this.pnlLed.ResumeLayout(false);
            this.pnlPhoto.ResumeLayout(false);
            this.pnlWalk.ResumeLayout(false);
            this.pnlTurnOld.ResumeLayout(false);
            this.pnlTurnNew.ResumeLayout(false);
            this.pnlTurnNew.PerformLayout();
            this.pnlTurn.ResumeLayout(false);
            this.pnlPause.ResumeLayout(false);
            this.pnlVolume.ResumeLayout(false);
            this.pnlTalk.ResumeLayout(false);
            this.pnlTalk.PerformLayout();
            this.pnlGoto.ResumeLayout(false);
            this.pnlGoto.PerformLayout();
            this.pnlNeck.ResumeLayout(false);
            this.pnlListen.ResumeLayout(false);
            this.pnlListen.PerformLayout();
            this.pnlSound.ResumeLayout(false);
            this.pnlExecApp.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer tmConCheck;
        private System.Windows.Forms.Timer tmExec;
        private System.Timers.Timer tmDebug;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 開くOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存AToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 画像を保存IToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 音声を保存WToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 編集EToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 元に戻すUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem やり直しRToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 空行挿入IToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コピーCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 削除DToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 上へ移動ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下へ移動ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 接続CToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pALROと接続するToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pALROと切断するToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 設定SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報AToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsBtnNew;
        private System.Windows.Forms.ToolStripButton tsBtnOpen;
        private System.Windows.Forms.ToolStripButton tsBtnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsBtnInsert;
        private System.Windows.Forms.ToolStripButton tsBtnCopy;
        private System.Windows.Forms.ToolStripButton tsBtnPaste;
        private System.Windows.Forms.ToolStripButton tsBtnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsBtnUp;
        private System.Windows.Forms.ToolStripButton tsBtnDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsBtnUndo;
        private System.Windows.Forms.ToolStripButton tsBtnRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tsBtnSetting;
        private Watermark.WatermarkTextBox txtSceTitle;
        private System.Windows.Forms.Label lblActionBtn;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblLine1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNoStr;
        private System.Windows.Forms.DataGridViewComboBoxColumn clmCmdStr;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPrmStr;
        private System.Windows.Forms.DataGridView dgvPrgList;
        private System.Windows.Forms.RichTextBox rtbReference;
        private System.Windows.Forms.Label label7;
        private Watermark.WatermarkRichTextBox txtQuestion;
        private System.Windows.Forms.Button btnQuestionEnd;
        private System.Windows.Forms.Label lblQuestionEnd;
        private System.Windows.Forms.Label label8;
        private Watermark.WatermarkTextBox txtYes;
        private Watermark.WatermarkTextBox txtYesJump;
        private System.Windows.Forms.Label label9;
        private Watermark.WatermarkTextBox txtNo;
        private Watermark.WatermarkTextBox txtNoJump;
        private TinyCommandClient.CCustomPanel pnlQuestion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUpdate;
        private System.Windows.Forms.DataGridViewImageColumn colPreview;
        private System.Windows.Forms.DataGridViewImageColumn colDelete;
        private System.Windows.Forms.DataGridViewImageColumn colEdit;
        private System.Windows.Forms.DataGridView grdMotion;
        private System.Windows.Forms.Button btnMotionUpload;
        private System.Windows.Forms.Label lblCreateMotion;
        private System.Windows.Forms.Label lblNewMotion;
        private System.Windows.Forms.Label lblDownloadMotion;
        private System.Windows.Forms.Label lblMotionDownload;
        private TinyCommandClient.CCustomPanel pnlMotion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLedUpdate;
        private System.Windows.Forms.DataGridViewImageColumn colLedEdit;
        private System.Windows.Forms.DataGridViewImageColumn colLedDelete;
        private System.Windows.Forms.DataGridView grdLed;
        private System.Windows.Forms.Label label_createLED;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btnLedUpload;
        private System.Windows.Forms.Label lblNewLed;
        private System.Windows.Forms.Label lblOpenLed;
        private TinyCommandClient.CCustomPanel pnlLed;
        private System.Windows.Forms.PictureBox pbPhoto;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStop;
        private TinyCommandClient.CCustomPanel pnlPhoto;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbWalk;
        private TinyCommandClient.CCustomPanel pnlWalk;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox cmbTurn;
        private System.Windows.Forms.ComboBox cmbTurnDegree;
        private System.Windows.Forms.Panel pnlTurnOld;
        private System.Windows.Forms.RadioButton optRight;
        private System.Windows.Forms.RadioButton optLeft;
        private System.Windows.Forms.Panel pnlTurnNew;
        private TinyCommandClient.CCustomPanel pnlTurn;
        private System.Windows.Forms.ComboBox cmbPause;
        private TinyCommandClient.CCustomPanel pnlPause;
        private System.Windows.Forms.ComboBox cmbVolume;
        private TinyCommandClient.CCustomPanel pnlVolume;
        private Watermark.WatermarkTextBox txtTalk;
        private System.Windows.Forms.Label lblLineTalk;
        private TinyCommandClient.CCustomPanel pnlTalk;
        private Watermark.WatermarkTextBox txtGoto;
        private TinyCommandClient.CCustomPanel pnlGoto;
        private System.Windows.Forms.ComboBox cmbNeckPos;
        private System.Windows.Forms.Label lblUpDown;
        private System.Windows.Forms.ComboBox cmbUpDown;
        private System.Windows.Forms.Label lblRightLeft;
        private System.Windows.Forms.ComboBox cmbRightLeft;
        private System.Windows.Forms.ComboBox cmbNeckMove;
        private TinyCommandClient.CCustomPanel pnlNeck;
        private Watermark.WatermarkTextBox txtListen;
        private System.Windows.Forms.ComboBox cmbListenWait;
        private TinyCommandClient.CCustomPanel pnlListen;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSoundTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSoundUpdate;
        private System.Windows.Forms.DataGridViewImageColumn colSoundDelete;
        private System.Windows.Forms.DataGridView grdSound;
        private System.Windows.Forms.Label lblSoundUpload;
        private TinyCommandClient.CCustomPanel pnlSound;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExecAppTitle;
        private System.Windows.Forms.DataGridView grdExecApp;
        private TinyCommandClient.CCustomPanel pnlExecApp;
        private TinyCommandClient.CCustomPanel pnlMenu;
        private System.Windows.Forms.Label lblBack;
        private System.Windows.Forms.PictureBox picConState;
        private System.Windows.Forms.Label lblNewFile;
        private System.Windows.Forms.Label lblTitleNew;
        private System.Windows.Forms.Label lblOpenFile;
        private System.Windows.Forms.Label lblTitleOpen;
        private System.Windows.Forms.Label lblSaveFile;
        private System.Windows.Forms.Label lblTitleSave;
        private System.Windows.Forms.Label lblInsert;
        private System.Windows.Forms.Label lblTitleInsert;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.Label lblTitleDelete;
        private System.Windows.Forms.Label lblSetting;
        private System.Windows.Forms.Label lblTitleSetting;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.Label lblTitlePreview;
        private System.Windows.Forms.Label lblExit;
        private System.Windows.Forms.Label lblTitleClose;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.PictureBox picBack2;
        private System.Windows.Forms.PictureBox picBack3;
        private System.Windows.Forms.PictureBox picBack4;
        private System.Windows.Forms.PictureBox picGradation;
        private System.Windows.Forms.Button btnClmUp;
        private System.Windows.Forms.Button btnClmDown;
        private System.Windows.Forms.Button btnClmPaste;
        private System.Windows.Forms.Label lblOldFileOpen;
        private System.Windows.Forms.CheckBox chkTest;
        private System.Windows.Forms.Button btnTest1;
        private System.Windows.Forms.Button btnTest2;
        private System.Windows.Forms.Button btnTest3;
        private System.Windows.Forms.Button btnTest4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel1;
    }
}
