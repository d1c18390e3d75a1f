/*
 * Builds the program editor window and runs the first steps of its editing commands. The
 * constructor creates every per-session collection and fixed message string, styles the program
 * grid, moves the command panels into one menu panel, and fills the option combo boxes. On Load,
 * the grid gets its start row and two optional CSV files are read into row lists. A version check
 * can then end Load early; otherwise the timers are created and Connect is called. Insert and
 * Delete act on the selected grid rows, record an undo entry, and shift or remove the matching
 * per-row info. Copy fills liRowsBuf, which the paste button uses.
 */
using PalroSelector;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TinyCommandClient
{
    public partial class frmTinyCommand : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fields are created before InitializeComponent, and styling comes after it, because the
        /// styling reads designer-made controls such as clmNoStr, pnlMenu and the combo boxes.
        /// </summary>
        public frmTinyCommand()
        {
            this.lviBuf = new ListViewItem(new String[] { "", "", "", "" });
            listHitoryML = new List<stHistoryML>();
            strWorkFileName = "";
            strAplname = TinyCommandClient.Properties.Resources.strApplicationName;
            Rectangle scW;
            // Bounds is the full primary screen, taskbar area included, not the working area.
            scW = Screen.PrimaryScreen.Bounds;
            screenHeight = scW.Height;
            scW = Screen.PrimaryScreen.Bounds;
            screenWidth = scW.Width;

            this.m_command_info_list = new Dictionary<string, string>();

            // Starts as an empty array, not null, so later code can read its length before any
            // commands are known.
            this.arstrCommand = new String[] {};

            // liParamHelperStr1 and liParamHelperStr2 are parallel lists of 20 entries each, and
            // every entry has the same element count in both. A label in this list pairs with the
            // string at the same two positions in the other: for entry 5, the label at position 1
            // goes with "-45,0,1".
            this.liParamHelperStr1 = new List<String[]>{
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{"少し前に", "前進"},
                new String[]{"右の方を向く", "左の方を向く"},
                new String[]{"正面", "上", "下", "右", "左"},
                new String[]{"気持ち程度", "少しだけ", "長めに"},
                new String[]{"通常", "最小", "最大"},
                new String[]{"sample.actの再生"},
                new String[]{"自己紹介", "朝の挨拶", "帰りの挨拶"},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{"sample.wavの再生"},
                new String[]{},
                new String[]{}
            };

            // Values that go with the labels above. Entries 8 and 17 are built from the
            // application base directory at construction time, so they point beside the
            // executable.
            this.liParamHelperStr2 = new List<String[]>{
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{"3", "10"},
                new String[]{"r,60", "l,60"},
                new String[] {"0,0,1", "-45,0,1", "17,0,1", "0,-60,1", "0,60,1"},
                new String[]{"1", "2", "5"},
                new String[]{"8", "1", "15"},
                new String[]{System.AppDomain.CurrentDomain.BaseDirectory + "\\sample.act"},
                new String[]{"パルロでーす！", "おはようございます。", "さようなら。"},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{},
                new String[]{System.AppDomain.CurrentDomain.BaseDirectory + "\\sample.wav"},
                new String[]{},
                new String[]{}
            };

            // GetTempPath ends with a separator, so these paths name files in a subfolder of the
            // temp directory named after the application.
            this.m_strImgFile = System.IO.Path.GetTempPath() + TinyCommandClient.Properties.Resources.strApplicationName + "\\PHOTO.jpg";
            this.m_strSndFile = System.IO.Path.GetTempPath() + TinyCommandClient.Properties.Resources.strApplicationName + "\\SOUND.wav";
            this.m_strPostdata = "";
            // Replaced later in the constructor by a fresh GUID; the empty value only lasts until
            // then.
            this.m_strGuid = ""; // プロセス識別用GUID
            this.m_dgvEditExecNoBuf = ""; // DGVプログラムリスト「実行番号」セル編集用
            this.m_dgvEditCmdBuf = ""; // DGVプログラムリスト「コマンド名」セル編集用
            this.m_dgvEditPrmBuf = ""; // DGVプログラムリスト「パラメータ」セル編集用
            this.liRowsBuf = new List<stPrgLine>();
            this.m_caiwa_info_list = new Dictionary<int, stCaiwaInfo>();
            this.m_line_info_list = new SortedDictionary<int, stLineInfo>();
            this.m_sce_info_list = new SortedDictionary<int, stDataInfo>();
            this.m_motion_info_list = new Dictionary<int, stDataInfo>();
            this.m_led_info_list = new Dictionary<int, stDataInfo>();
            this.m_sound_info_list = new Dictionary<int, stDataInfo>();
            this.m_user_info_list = new SortedDictionary<int, string>();
            this.m_download_motion_list = new Dictionary<int, stDataInfo>();
            this.m_exec_app_list = new Dictionary<int, stDataInfo>();
            this.m_aylstQuestionEnd = new System.Collections.ArrayList();
            this.m_aryRow = new ArrayList();
            this.m_aryOtherRow = new ArrayList();
            this.m_strMotionTitle = string.Empty;
            this.m_strLedTitle = string.Empty;
            this.m_strSoundTitle = string.Empty;
            this.m_preview_line_list = new SortedDictionary<int, int>();
            this.m_image_info_list = new SortedDictionary<int, PictureBox>();
            this.m_strSerialNo = string.Empty;
            this.m_strHttpRescodeError = string.Empty;
            this.m_strHttpRescodeWarning = string.Empty;
            // These four characters are kept as one array so any text can be checked against all
            // of them in a single call.
            this.m_arstrInvalidKey = new Char[] { '>', '<', '"', '\'' };
            this.ACTION_MSG_FMT_NONE = "";
            this.ACTION_MSG_FMT_HUMAN = "{0}を見たら";
            // {1:D2} pads the minute to two digits: hour 9 and minute 5 give "9:05 になったら".
            this.ACTION_MSG_FMT_TIME = "{0}:{1:D2} になったら";
            // Four placeholders: start hour and minute, then end hour and minute, each minute
            // padded to two digits as above.
            this.ACTION_MSG_FMT_TIME_FROMTO = "{0}:{1:D2} から {2}:{3:D2} の間に、";
            this.ACTION_MSG_FMT_TIME_REPEAT = "{0}:{1:D2} から {2}:{3:D2} の間だったら";
            this.ACTION_MSG_FMT_STANDUP = "立ったら";
            this.ACTION_MSG_FMT_FALLDOWN = "転んだら";
            this.ACTION_MSG_FMT_PUSH_TOE = "つま先を押したら";
            this.NECK_MSG_FMT_UPDOWN = "{0}(上)～{1}(下)";
            this.NECK_MSG_FMT_RIGHTLEFT = "{0}(右)～{1}(左)";
            // The log object is created here so it already exists before InitializeComponent and
            // any event it raises.
            this.m_clsTraceLog = new CTraceLog();
            this.m_servo_info_list = new ArrayList();
            this.m_todo_download_list = new List<stTodoReleaseInfo>();
            // One media player instance is made per form and kept for the form's lifetime.
            this.mediaplayer = new WMPLib.WindowsMediaPlayer();

            InitializeComponent();

            //ちらつき防止（描き直し頻度のコントロール）
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            // The HTTP client is given the form itself and must exist before the active manager
            // below is wired to it.
            this.m_clsHttpClient = new CHttpClient(this);

            // iHistPosML is the index of the last applied history entry, so -1 means nothing to
            // undo. Insert and Delete add new entries at iHistPosML + 1.
            listHitoryML.Clear();
            iHistPosML = -1;
            iSavePosML = -1;
            {
                System.Guid guid = System.Guid.NewGuid();
                // Format "N" gives 32 hex digits with no hyphens. A new value is made for each
                // form instance.
                this.m_strGuid = guid.ToString("N");
            }

            this.m_clsActiveManager = new CActiveManager();
            this.m_clsActiveManager.MainFrame = this;
            // The manager shares the same HTTP client as the form rather than getting its own.
            this.m_clsActiveManager.HttpClient = m_clsHttpClient;

            this.bIsCmdExec = false;

            this.pnlQuestion.Visible = false;

            // One warm background colour is used for the reference box, the question fields, the
            // grid cells and the grid background, so they all read as one editing area.
            Color baseColor = Color.FromArgb(255, 251, 240);
            this.rtbReference.BackColor = baseColor;
            this.txtSceTitle.BackColor = baseColor;
            this.txtQuestion.BackColor = baseColor;
            this.txtYes.BackColor = baseColor;
            this.txtNo.BackColor = baseColor;
            this.txtYesJump.BackColor = baseColor;
            this.txtNoJump.BackColor = baseColor;
            this.lblBack.BackColor = baseColor;
            this.txtYesJump.BackColor = baseColor;
            this.txtGoto.BackColor = baseColor;
            this.txtTalk.BackColor = Color.White;

            // The column style is changed and assigned back. Selection colours equal to the
            // background keep selected number and parameter cells from being highlighted.
            DataGridViewCellStyle selectCellStyle = this.clmNoStr.DefaultCellStyle;
            selectCellStyle.SelectionBackColor = baseColor;
            selectCellStyle.SelectionForeColor = Color.Black;
            this.clmNoStr.DefaultCellStyle = selectCellStyle;

            DataGridViewCellStyle commandCellStyle = this.clmCmdStr.DefaultCellStyle;
            commandCellStyle.ForeColor = Color.Black;
            // Only the command column shows a visible selection: white text on the default
            // selection background.
            commandCellStyle.SelectionForeColor = Color.White;
            this.clmCmdStr.DefaultCellStyle = commandCellStyle;

            DataGridViewCellStyle paramCellStyle = this.clmPrmStr.DefaultCellStyle;
            paramCellStyle.SelectionBackColor = baseColor;
            paramCellStyle.SelectionForeColor = Color.Black;
            this.clmPrmStr.DefaultCellStyle = paramCellStyle;

            // These style references are kept so rows can be set back to the column look after a
            // different style has been applied.
            this.noCellStyle = this.clmNoStr.DefaultCellStyle;
            this.cmdCellStyle = this.clmCmdStr.DefaultCellStyle;
            this.prmCellStyle = this.clmPrmStr.DefaultCellStyle;
            this.dgvPrgList.DefaultCellStyle.BackColor = baseColor;
            this.dgvPrgList.BackgroundColor = baseColor;

            Color btnColor = Color.FromArgb(0, 160, 198);
            this.label7.ForeColor = btnColor;
            this.label8.ForeColor = btnColor;
            this.label9.ForeColor = btnColor;

            // The command column starts with only the start entry. SetExecCmdComboBox checks for
            // exactly one item to know that the full list has not been loaded yet.
            clmCmdStr.Items.Clear();
            clmCmdStr.Items.AddRange(
              new object[] {
          EXEC_CMD_NAME_INIT,
          });

            // The selection font and colour are captured before the text is cleared and greyed, so
            // the normal look can be restored when real text is typed.
            m_baseFont = this.txtQuestion.SelectionFont;
            m_baseColor = this.txtQuestion.SelectionColor;
            this.txtQuestion.Text = string.Empty;
            this.txtQuestion.ForeColor = Color.DarkGray;
            this.txtQuestion.WatermarkColor = Color.DarkGray;
            this.txtQuestion.LanguageOption = RichTextBoxLanguageOptions.UIFonts;

            // pnlMenu takes pnlQuestion's location before pnlQuestion is reparented. After
            // reparenting, pnlQuestion's Location would be relative to pnlMenu.
            this.pnlMenu.Location = this.pnlQuestion.Location;
            this.pnlQuestion.Parent = this.pnlMenu;
            this.pnlMotion.Parent = this.pnlMenu;
            this.pnlLed.Parent = this.pnlMenu;
            this.pnlPhoto.Parent = this.pnlMenu;
            this.pnlWalk.Parent = this.pnlMenu;
            this.pnlTurn.Parent = this.pnlMenu;
            this.pnlPause.Parent = this.pnlMenu;
            this.pnlVolume.Parent = this.pnlMenu;
            this.pnlTalk.Parent = this.pnlMenu;
            this.pnlGoto.Parent = this.pnlMenu;
            this.pnlNeck.Parent = this.pnlMenu;
            this.pnlListen.Parent = this.pnlMenu;
            this.pnlSound.Parent = this.pnlMenu;
            this.pnlExecApp.Parent = this.pnlMenu;

            // With every panel a child of pnlMenu at (0,0), all the panels share one spot. Which
            // panel shows depends on its Visible state.
            this.pnlQuestion.Location = new System.Drawing.Point(0, 0);
            this.pnlWalk.Location = new System.Drawing.Point(0, 0);
            this.pnlTurn.Location = new System.Drawing.Point(0, 0);
            this.pnlPause.Location = new System.Drawing.Point(0, 0);
            this.pnlVolume.Location = new System.Drawing.Point(0, 0);
            this.pnlTalk.Location = new System.Drawing.Point(0, 0);
            this.pnlGoto.Location = new System.Drawing.Point(0, 0);
            this.pnlNeck.Location = new System.Drawing.Point(0, 0);
            this.pnlListen.Location = new System.Drawing.Point(0, 0);
            this.pnlSound.Location = new System.Drawing.Point(0, 0);
            this.pnlMotion.Location = new System.Drawing.Point(0, 0);
            this.pnlLed.Location = new System.Drawing.Point(0, 0);
            this.pnlPhoto.Location = new System.Drawing.Point(0, 0);
            this.pnlExecApp.Location = new System.Drawing.Point(0, 0);


            // CComboBoxList supplies both the items and the starting index for each option box.
            // The turn and neck-position boxes always start at index 0 instead.
            this.m_combobox_list = new CComboBoxList();

            this.cmbTurn.Items.Clear();
            cmbTurn.Items.AddRange(this.m_combobox_list.GetTurnInfo());
            this.cmbTurn.SelectedIndex = 0;

            this.cmbTurnDegree.Items.Clear();
            cmbTurnDegree.Items.AddRange(this.m_combobox_list.GetTurnDegreeInfo());
            this.cmbTurnDegree.SelectedIndex = this.m_combobox_list.GetTurnDegreeInitIndex();

            this.cmbUpDown.Items.Clear();
            cmbUpDown.Items.AddRange(this.m_combobox_list.GetNeckUpDownInfo());
            this.cmbUpDown.SelectedIndex = this.m_combobox_list.GetNeckUpDownInitIndex();

            this.cmbRightLeft.Items.Clear();
            cmbRightLeft.Items.AddRange(this.m_combobox_list.GetNeckRightLeftInfo());
            this.cmbRightLeft.SelectedIndex = this.m_combobox_list.GetNeckRightLeftInitIndex();

            this.cmbNeckMove.Items.Clear();
            cmbNeckMove.Items.AddRange(this.m_combobox_list.GetNeckMoveTimeInfo());
            this.cmbNeckMove.SelectedIndex = this.m_combobox_list.GetNeckMoveTimeInitIndex();

            this.cmbNeckPos.Items.Clear();
            cmbNeckPos.Items.AddRange(this.m_combobox_list.GetNeckOptionInfo());
            this.cmbNeckPos.SelectedIndex = 0;

            this.cmbPause.Items.Clear();
            cmbPause.Items.AddRange(this.m_combobox_list.GetPauseInfo());
            this.cmbPause.SelectedIndex = this.m_combobox_list.GetPauseInitIndex();

            this.cmbVolume.Items.Clear();
            cmbVolume.Items.AddRange(this.m_combobox_list.GetVolumeInfo());
            this.cmbVolume.SelectedIndex = this.m_combobox_list.GetVolumeInitIndex();

            this.cmbListenWait.Items.Clear();
            cmbListenWait.Items.AddRange(this.m_combobox_list.GetListenWaitInfo());
            this.cmbListenWait.SelectedIndex = this.m_combobox_list.GetListenWaitInitIndex();

            this.pbPhoto.Visible = false;

            this.lblStop.Visible = false;
            // The stop label sits exactly over the preview button so the two can swap in place.
            lblStop.Location = this.btnPreview.Location;

            this.txtSceTitle.Capture = true;

            InitActionInfo();
            // The ids and intervals are set to -1 after InitActionInfo, so InitActionInfo alone
            // leaves them at their default values.
            this.m_action_info.nId = -1;
            this.m_action_info.nToDoInterval = -1;
            this.m_action_info.nRepeatInterval = -1;
            m_org_action_info = m_action_info;

            this.picGradation.Dock = DockStyle.Fill;

            String[] arstr = AssemblyVersion.Split('.');
            lblVersion.Text = string.Format("Ver.{0}.{1}.{2}", arstr[0], arstr[1], arstr[2]);
            longarrVersion = new long[3];
            longarrVersion[0] = Int64.Parse(arstr[0]);
            longarrVersion[1] = Int64.Parse(arstr[1]);
            longarrVersion[2] = Int64.Parse(arstr[2]);

            this.m_selected_file_motion = string.Empty;
            this.m_selected_file_led = string.Empty;
            this.m_selected_file_sound = string.Empty;
            this.m_strSelSceTitle = string.Empty;
        }
        
        /// <summary>
        /// Reads the version of the running assembly each time it is called; the value is not
        /// cached.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {

                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        // Palro-RをVer.4.8以降に更新した場合のみ使用できるコマンドを使用できるようにコマンド選択肢を追加する関数
        private bool SetExecCmdComboBox()
        {
            // The list holds one item only while it still has the start entry from the
            // constructor. So the full list is loaded once, and later calls change nothing but
            // still return true.
            if (clmCmdStr.Items.Count == 1)
            {
                // Row 0's command cell is blanked before the items are replaced, so the cell is
                // not left holding a value the new list lacks.
                dgvPrgList.Rows[0].Cells[1].Value = "";
                clmCmdStr.Items.Clear();
                if (m_bSapieVerFourEight)
                {
                    // The two lists differ only by EXEC_CMD_NAME_EXEC_APP, which is offered only
                    // when m_bSapieVerFourEight is set. m_bOldVersion picks which LED command
                    // names appear. Both lists start with an empty choice.
                    clmCmdStr.Items.AddRange(new object[] {
                "",
                EXEC_CMD_NAME_TALK,
                EXEC_CMD_NAME_TALK_MOTION,
                EXEC_CMD_NAME_QUESTION,
                EXEC_CMD_NAME_VOLUME,
                EXEC_CMD_NAME_LISTEN,
                EXEC_CMD_NAME_PAUSE,
                EXEC_CMD_NAME_NECKSP,
                EXEC_CMD_NAME_STANDUP,
                EXEC_CMD_NAME_SITDOWN,
                EXEC_CMD_NAME_MOTION,
                EXEC_CMD_NAME_WALK,
                EXEC_CMD_NAME_TURN,
                m_bOldVersion ? EXEC_CMD_NAME_STARTLED_OLD : EXEC_CMD_NAME_STARTLED,
                m_bOldVersion ? EXEC_CMD_NAME_STOPLED_OLD : EXEC_CMD_NAME_STOPLED,
                EXEC_CMD_NAME_PHOTO,
                EXEC_CMD_NAME_RECORD,
                EXEC_CMD_NAME_PLAYBACK,
                EXEC_CMD_NAME_SOUND,
                EXEC_CMD_NAME_EXEC_APP,
                EXEC_CMD_NAME_GOTO,
                EXEC_CMD_NAME_END});
                }
                else
                {
                    clmCmdStr.Items.AddRange(new object[] {
                "",
                EXEC_CMD_NAME_TALK,
                EXEC_CMD_NAME_TALK_MOTION,
                EXEC_CMD_NAME_QUESTION,
                EXEC_CMD_NAME_VOLUME,
                EXEC_CMD_NAME_LISTEN,
                EXEC_CMD_NAME_PAUSE,
                EXEC_CMD_NAME_NECKSP,
                EXEC_CMD_NAME_STANDUP,
                EXEC_CMD_NAME_SITDOWN,
                EXEC_CMD_NAME_MOTION,
                EXEC_CMD_NAME_WALK,
                EXEC_CMD_NAME_TURN,
                m_bOldVersion ? EXEC_CMD_NAME_STARTLED_OLD : EXEC_CMD_NAME_STARTLED,
                m_bOldVersion ? EXEC_CMD_NAME_STOPLED_OLD : EXEC_CMD_NAME_STOPLED,
                EXEC_CMD_NAME_PHOTO,
                EXEC_CMD_NAME_RECORD,
                EXEC_CMD_NAME_PLAYBACK,
                EXEC_CMD_NAME_SOUND,
                EXEC_CMD_NAME_GOTO,
                EXEC_CMD_NAME_END});
                }
            }
            // Always true, whether or not the list was replaced.
            return true;
        }

        private void frmTinyCommand_Load(object sender, EventArgs e)
        {
            // Play, stop and paste stay off until there is something to run or paste.
            this.btnPlay.Enabled = false;
            this.btnStop.Enabled = false;
            this.tsBtnPaste.Enabled = false;
            // Falls back to an empty title if the resource string is null.
            this.Text = strAplname ?? "";

            Font font = this.txtQuestion.Font;
            this.VisibleControls(false);

            this.defaultCellStyle = this.dgvPrgList.DefaultCellStyle;
            this.previewCellStyle = new DataGridViewCellStyle();
            this.previewCellStyle.Font = this.dgvPrgList.Font;
            // The preview style marks the running step with a yellow selection on the same warm
            // background used elsewhere.
            this.previewCellStyle.SelectionBackColor = Color.FromArgb(255, 232, 166);
            this.previewCellStyle.SelectionForeColor = Color.Black;
            this.previewCellStyle.ForeColor = Color.Black;
            this.previewCellStyle.BackColor = Color.FromArgb(255, 251, 240);
            this.dgvPrgList.BackgroundColor = this.previewCellStyle.BackColor;

            txtYes.Font = font;
            this.txtNo.Font = font;
            this.txtYesJump.Font = font;
            this.txtNoJump.Font = font;
            dgvPrgList.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvPrgList.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvPrgList.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The start row is a row of its own: Mono shows no value in the new-row placeholder.
            dgvPrgList.Rows.Add();
            // The start row is selected and given the start command, which is the only entry the
            // command column holds at this point.
            dgvPrgList.Rows[0].Selected = true;
            dgvPrgList.Rows[0].Cells[1].Value = EXEC_CMD_NAME_INIT;
            this.liRowsBuf.Clear();

            this.m_bmpConnect = TinyCommandClient.Properties.Resources.tenten_01;
            this.m_bmpDisconn = TinyCommandClient.Properties.Resources.tenten2;

            // The window opens showing the disconnected image until Connect changes the state.
            this.picConState.Image = this.m_bmpDisconn;

            // アプリケーションの基準ディレクトリを取得する
            string strBaseDir = string.Empty;
            string strFilePath = string.Empty;
            strBaseDir = System.AppDomain.CurrentDomain.BaseDirectory;

            // YesNo01.csv の読み込み
            strFilePath = System.IO.Path.Combine(strBaseDir, "YesNo01.csv");
            // TextFieldParserを作る
            if (System.IO.File.Exists(strFilePath))
            {
                // Read as UTF-8. If the file is missing, m_aryRow simply stays empty.
                Microsoft.VisualBasic.FileIO.TextFieldParser tfp = new Microsoft.VisualBasic.FileIO.TextFieldParser(strFilePath, System.Text.Encoding.GetEncoding("utf-8"));

                //CSVファイルの formatを指定
                tfp.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;

                //区切り文字
                tfp.SetDelimiters(",");

                //カンマ区切りで1行ずつ読み込む
                while (!tfp.EndOfData)
                {
                    string[] row = tfp.ReadFields();

                    // 先頭がコメント行の場合は読み飛ばす
                    if (0 >= row.Count<string>() || 0 > row[0].IndexOf("//"))
                    {
                        m_aryRow.Add(row);
                    }

                }

                // TextFieldParserを閉じる
                tfp.Close();
            }

            // YesNo02.csv の読み込み
            strFilePath = System.IO.Path.Combine(strBaseDir, "YesNo02.csv");
            // TextFieldParserを作る
            if (System.IO.File.Exists(strFilePath))
            {
                // Same parsing as YesNo01.csv, but into m_aryOtherRow. A missing file leaves that
                // list empty.
                Microsoft.VisualBasic.FileIO.TextFieldParser tfp = new Microsoft.VisualBasic.FileIO.TextFieldParser(strFilePath, System.Text.Encoding.GetEncoding("utf-8"));

                //CSVファイルの format を指定
                tfp.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;

                //区切り文字
                tfp.SetDelimiters(",");

                //カンマ区切りで1行ずつ読み込む
                while (!tfp.EndOfData)
                {
                    string[] row = tfp.ReadFields();

                    // 先頭がコメント行の場合は読み飛ばす
                    if (0 >= row.Count<string>() || 0 > row[0].IndexOf("//"))
                    {
                        m_aryOtherRow.Add(row);
                    }

                }

                // TextFieldParserを閉じる
                tfp.Close();
            }

            // バージョンチェック
            if (callback_CheckVersion())
            {
                // When the check returns true, Load stops here: no timers are created and Connect
                // is not called.
                return;
            }

            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. The
            // timer is only created here and stays stopped until started elsewhere.
            this.m_tmHealthCheck = new System.Timers.Timer(3000);
            this.m_tmHealthCheck.Elapsed += new System.Timers.ElapsedEventHandler(this.tmHealthCheck_Elapsed);
            this.m_tmHealthCheck.AutoReset = true;

            // A 500 ms repeating timer. Like the other timers, it is not started by Load.
            this.m_tmExec = new System.Timers.Timer(500);
            this.m_tmExec.Elapsed += new System.Timers.ElapsedEventHandler(this.tmExec_Elapsed);
            this.m_tmExec.AutoReset = true;

            this.m_tmPhoto = new System.Timers.Timer(500);
            this.m_tmPhoto.Elapsed += new System.Timers.ElapsedEventHandler(this.tmPhoto_Elapsed);
            this.m_tmPhoto.AutoReset = true;

            // 120000 ms is two minutes. Only the interval is set here; the timer is not started.
            this.timer1.Interval = 120000;
            // Connect runs only after the timers exist, so anything it starts can use them.
            this.Connect();
            // Focus goes to the grid so keyboard editing works right after the window opens.
            this.dgvPrgList.Focus();
        }
        /// <summary>
        /// Sets every string field to empty rather than null, and sets nDOW, so later code can read
        /// them without null checks.
        /// </summary>
        private void InitActionInfo()
        {
            m_action_info = new stActionInfo();

            m_action_info.strCondition = string.Empty;
            m_action_info.strCondition2 = string.Empty;
            m_action_info.strHour = string.Empty;
            m_action_info.strMinute = string.Empty;
            m_action_info.strUserName = string.Empty;
            m_action_info.strEndHour = string.Empty;
            m_action_info.strEndMinute = string.Empty;
            m_action_info.nDOW = 127;
        }

        #region 挿入・削除・コピー
        /// <summary>
        /// Inserts one blank row for each selected row, all at the topmost selected index, and
        /// records an undo entry and the shifted per-row info. When nothing is selected, only
        /// UpdateTitle runs.
        /// </summary>
        private void Insert()
        {
            if (0 != this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                SortedList sortedList = new SortedList();

                if (this.dgvPrgList.EditingControl != null)
                {
                    // A pending cell edit is committed first so it lands in its own row before
                    // rows shift.
                    this.dgvPrgList.EndEdit();
                }

                // 挿入可能か確認
                if (IsSetCommand() == false)
                {
                    // Returns before any history entry or row change, and also skips UpdateTitle.
                    MessageBox.Show("ここに「動き」を挿入することはできません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (DataGridViewRow dgvSelRow in this.dgvPrgList.SelectedRows)
                {
                    // A SortedList keyed by row index orders the selection from top to bottom,
                    // whatever order SelectedRows gives.
                    sortedList.Add(dgvSelRow.Index, dgvSelRow);
                }

                stHistoryML hst;
                hst.ope = eOperation.add;
                hst.iPreIndex = -1;
                // The undo entry records the topmost selected index, which is where the blank rows
                // start.
                hst.iAftIndex = (int)sortedList.GetKey(0);
                hst.liPrePrgLine = null;
                hst.liAftPrgLine = new List<stPrgLine>();
                hst.bAddrow = false;

                // 最新作業目の設定
                stPrgLine li = new stPrgLine();
                // One empty line per inserted row, so the undo entry holds exactly as many lines
                // as rows were added.
                for (int i = 0; i < sortedList.Count; i++)
                {
                    sortedList.GetByIndex(i);
                    li.strExecNo = "";
                    li.strCmd = "";
                    li.strPrm = "";
                    hst.liAftPrgLine.Add(li);
                }
                // 作業履歴を設定
                listHitoryML.RemoveRange(iHistPosML + 1, listHitoryML.Count - (iHistPosML + 1));
                listHitoryML.Add(hst);
                iHistPosML++;

                // The flag is true only while the rows below are being inserted and false again
                // before Insert returns.
                m_bAddNewRow = true;

                string exec_no = "";
                string cmd = "";
                string prm = "";
                DataGridViewRow dgvrow = (DataGridViewRow)sortedList.GetByIndex(0);
                int iInsertIndex = dgvrow.Index;
                for (int i = 0; i < sortedList.Count; i++)
                {
                    // Every blank row goes in at the same index and pushes the previous one down.
                    // With rows 4, 5 and 7 selected, blanks land at 4, 5 and 6, and the old rows
                    // move to 7, 8 and 10.
                    this.dgvPrgList.Rows.Insert(dgvrow.Index, exec_no, cmd, prm);
                }

                // Per-row info is shifted from the topmost selected index, the position where the
                // new rows start, one slot a new row.
                InsertRowInfo(iInsertIndex, sortedList.Count);

                // 挿入した行を選択する
                this.dgvPrgList.ClearSelection();

                // The current cell moves to the first new row but keeps the column that was
                // current before.
                this.dgvPrgList.CurrentCell = this.dgvPrgList.Rows[iInsertIndex].Cells[this.dgvPrgList.CurrentCell.ColumnIndex];

                for (
                    int i = 0;
                    i < sortedList.Count;
                    i++
                    )
                {
                    // All the new rows are selected, so a following Delete or Copy acts on exactly
                    // what was inserted.
                    this.dgvPrgList.Rows[iInsertIndex + i].Selected = true;
                }

                //スクロール
                if (dgvPrgList.Rows.Count > dgvrow.Index)
                {
                    // Scrolls so the first new row is at the top, if that index is still inside
                    // the grid.
                    this.dgvPrgList.FirstDisplayedScrollingRowIndex = dgvrow.Index;
                }

                m_bAddNewRow = false;

            }
            UpdateTitle();
        }

        /// <summary>
        /// Removes the selected rows except the new-row placeholder. Before removing, it records
        /// their cell text and row info in an undo entry so they can be restored.
        /// </summary>
        private void Delete()
        {
            if (0 != this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                int ind;
                stHistoryML hst = new stHistoryML();
                SortedList sortedList = new SortedList();

                if (this.dgvPrgList.EditingControl != null)
                {
                    this.dgvPrgList.EndEdit();
                }

                // 「新規入力欄」でない選択行をすべて取得
                foreach (DataGridViewRow dgvrow in this.dgvPrgList.SelectedRows)
                {
                    // The placeholder row cannot be removed, so it is unselected and left out of
                    // the work list.
                    if (dgvrow.IsNewRow)
                    {
                        dgvrow.Selected = false;
                        continue;
                    }
                    sortedList.Add(dgvrow.Index, dgvrow);
                }

                if (0 == sortedList.Count)
                {
                    // When only the placeholder was selected, nothing is recorded. Row 0 is
                    // reselected only if it is the placeholder, meaning the grid is otherwise
                    // empty.
                    if (this.dgvPrgList.Rows[0].IsNewRow)
                    {
                        this.dgvPrgList.Rows[0].Selected = true;
                    }
                    return;
                }

                // 作業履歴を記録する
                hst.ope = eOperation.del;

                // 最新作業目の設定
                DataGridViewRow dgvTopRow = (DataGridViewRow)sortedList.GetByIndex(0);
                // Undo needs the topmost deleted index to know where to put the saved lines back.
                hst.iPreIndex = dgvTopRow.Index;
                hst.iAftIndex = -1;
                hst.liPrePrgLine = new List<stPrgLine>();

                // 過去視点目の設定
                stPrgLine li = new stPrgLine();
                for (int i = 0; i < sortedList.Count; i++)
                {
                    DataGridViewRow dgvrowDel = (DataGridViewRow)sortedList.GetByIndex(i);
                    li.strExecNo = (string)dgvrowDel.Cells[0].Value;
                    li.strCmd = (string)dgvrowDel.Cells[1].Value;
                    li.strPrm = (string)dgvrowDel.Cells[2].Value;
                    // Row info is read while the row still exists, so the undo entry holds the
                    // step's parameters along with its cell text.
                    GetRowInfo(dgvrowDel.Index, ref li);
                    hst.liPrePrgLine.Add(li);
                }
                hst.liAftPrgLine = null;
                hst.bAddrow = false;

                // 作業履歴を設定
                listHitoryML.RemoveRange(iHistPosML + 1, listHitoryML.Count - (iHistPosML + 1));
                listHitoryML.Add(hst);
                iHistPosML++;

                // 次のスクロールで、選択していた行に移動するための行番号
                ind = ((DataGridViewRow)sortedList.GetByIndex(0)).Index;

                // As in Up and Down: the selection follows the removed rows before the row data is
                // removed, and its handler would write the panel into the wrong step's data.
                this.dgvPrgList.SelectionChanged -= dgvPrgList_SelectionChanged;
                // Per-row info of each deleted row is removed, the lowest row first, while indexes
                // still refer to the old layout.
                for (int i = sortedList.Count - 1; i >= 0; i--)
                {
                    // Keys are taken from the bottom up. With rows 2 and 5 deleted, info for 5
                    // goes first and then 2, so 5 still names the same row; the other order would
                    // have made it 4.
                    DeleteRowInfo((int)sortedList.GetKey(i), 1);
                }

                // 該当行の削除
                foreach (DataGridViewRow dgvrow in this.dgvPrgList.SelectedRows)
                {
                    if (dgvrow.IsNewRow)
                    {
                        continue;
                    }
                    this.dgvPrgList.Rows.Remove(dgvrow);
                }
                // The handler is attached again only after every row is gone, so it never sees the
                // rows mid-removal.
                this.dgvPrgList.SelectionChanged += dgvPrgList_SelectionChanged;
                // The panel shows the step now selected.
                DrawSelectedCommandController();

                //スクロール
                if (dgvPrgList.Rows.Count > ind)
                {
                    this.dgvPrgList.FirstDisplayedScrollingRowIndex = ind;
                }
            }
            UpdateTitle();
        }

        /// <summary>
        /// Fills liRowsBuf with the selected rows from top to bottom, replacing any earlier copy.
        /// Each copied row has an empty execution number and keeps its command, parameter text and
        /// row info.
        /// </summary>
        private void Copy()
        {
            if (0 != this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                // リスト初期化
                this.liRowsBuf.Clear();

                SortedList sortedList = new SortedList();
                foreach (DataGridViewRow dgvrow in this.dgvPrgList.SelectedRows)
                {
                    sortedList.Add(dgvrow.Index, dgvrow);
                }

                DataGridViewRow dgvRow;
                for (int i = 0; i < sortedList.Count; i++)
                {
                    dgvRow = (DataGridViewRow)sortedList.GetByIndex(i);
                    stPrgLine stRow = new stPrgLine();
                    // The execution number is left empty so a pasted row does not carry over the
                    // source row's number.
                    stRow.strExecNo = string.Empty;
                    stRow.strCmd = (string)dgvRow.Cells[1].Value;
                    stRow.strPrm = (string)dgvRow.Cells[2].Value;
                    // The step's parameters are in its row data, which the paste gives to the pasted row.
                    GetRowInfo(dgvRow.Index, ref stRow);
                    this.liRowsBuf.Add(stRow);
                }
            }
            UpdateTitle();
            // The paste button is enabled even when no row was selected; in that case the buffer
            // keeps its earlier contents.
            tsBtnPaste.Enabled = true;
        }

        /// <summary>
        /// Pasting is ignored while a command run is in progress, and it needs a selected row to
        /// paste at.
        /// </summary>
        private void btnClmPaste_Click(object sender, EventArgs e)
        {
            if (bIsCmdExec)
            {
                return;
            }

            if (0 != this.dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                Paste();
            }
            else
            {
                MessageBox.Show("選択されていません。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
