/*
 * Sets up the main editing form and the edit operations on its program grid dgvPrgList. The
 * constructor builds the parameter helper tables, empty state collections, message formats, panel
 * layout and combo box choices around InitializeComponent. Load then reads two optional CSV helper
 * files and creates three repeating timers without starting them. Insert and Delete each record
 * one stHistoryML entry in listHitoryML at iHistPosML, and Copy fills liRowsBuf for the paste
 * button, which does nothing while bIsCmdExec is true. SetExecCmdComboBox swaps the command
 * column's single start entry for the full command list once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using Ionic.Zip;
using Microsoft.VisualBasic.FileIO;
using System.Linq;

namespace TinyCommandClient
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class frmTinyCommand : Form
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmTinyCommand()
        {
            // A reusable list view item made of four empty strings: the item text plus three
            // subitems.
            lviBuf = new ListViewItem(new String[] { "", "", "", "" });

            // テキストボックスオペレーションリストの作成
            listHitoryML = new List<stHistoryML>();

            // 保存用ファイル名の初期化
            strWorkFileName = String.Empty;

            // アプリ名の取得
            strAplname = Properties.Resources.strApplicationName;

            // プライマリスクリーンの高さ取得
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            // Screen size is read from the primary screen's full bounds in pixels, so the taskbar
            // area is included.
            screenHeight = rect.Height;
            rect = Screen.PrimaryScreen.Bounds;
            screenWidth = rect.Width;

            // 本体情報の初期化
            m_command_info_list = new Dictionary<string, string>();

            // コマンドリストの初期化
            arstrCommand = new String[] { };
            // liParamHelperStr1 and liParamHelperStr2 are parallel lists of 20 arrays each, and
            // entries at the same index line up element by element. For example, index 4 pairs
            // "右の方を向く" with "r,60" and "左の方を向く" with "l,60", and index 3 pairs "前進" with "10".
            // Adding, removing or reordering an entry in one list without the other breaks this
            // pairing.
            liParamHelperStr1 = new List<String[]>();
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { "少し前に", "前進" });  // うごき(仮)
            liParamHelperStr1.Add(new String[] { "右の方を向く", "左の方を向く" });  // 首上下左右(仮)
            liParamHelperStr1.Add(new String[] { "正面", "上", "下", "右", "左" });  // 首上下左右(仮)
            liParamHelperStr1.Add(new String[] { "気持ち程度", "少しだけ", "長めに" });  // 首右左動き(仮)
            liParamHelperStr1.Add(new String[] { "通常", "最小", "最大" });  // 首右左動き(仮)
            liParamHelperStr1.Add(new String[] { "sample.actの再生" });    // うごきポン(仮)
            liParamHelperStr1.Add(new String[] { "自己紹介", "朝の挨拶", "帰りの挨拶" });        // しゃべりながらモーション(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { "sample.wavの再生" });    // 音再生(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)
            liParamHelperStr1.Add(new String[] { });            // なし(仮)

            // Same order and lengths as liParamHelperStr1, index by index; an empty array here
            // matches an empty array there.
            liParamHelperStr2 = new List<String[]>();
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { "3", "10" });            // うごき(仮)
            liParamHelperStr2.Add(new String[] { "r,60", "l,60" });            // 首上下左右(仮)
            liParamHelperStr2.Add(new String[] { "0,0,1", "-45,0,1", "17,0,1", "0,-60,1", "0,60,1" });// 首上下左右(仮)
            liParamHelperStr2.Add(new String[] { "1", "2", "5" });            // 首右左動き(仮)
            liParamHelperStr2.Add(new String[] { "8", "1", "15" });            // 首右左動き(仮)
            // Built from AppDomain.CurrentDomain.BaseDirectory, as the helper CSVs are, so the path
            // does not depend on the folder the process starts in.
            liParamHelperStr2.Add(new String[] { AppDomain.CurrentDomain.BaseDirectory + "\\sample.act" });// うごきポン(仮)
            // Entry 9 holds the three talk texts that match the three labels at entry 9 of
            // liParamHelperStr1.
            liParamHelperStr2.Add(new String[] { "パルロでーす！", "おはようございます。", "さようなら。" });    // しゃべりながらモーション(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { AppDomain.CurrentDomain.BaseDirectory + "\\sample.wav" });// 音再生(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)
            liParamHelperStr2.Add(new String[] { });            // なし(仮)

            // Path.GetTempPath already ends with a directory separator, so plain concatenation
            // gives a path of the form Temp\AppName\PHOTO.jpg inside the user's temp folder.
            m_strImgFile = Path.GetTempPath() + Properties.Resources.strApplicationName + "\\PHOTO.jpg";
            m_strSndFile = Path.GetTempPath() + Properties.Resources.strApplicationName + "\\SOUND.wav";

            // POST情報の作成
            m_strPostdata = "";

            // GUIDの作成
            m_strGuid = "";

            // dgvPrgListの編集前データ用変数の初期化
            m_dgvEditExecNoBuf = "";
            // These three buffers start empty so a comparison against a cell's value before any
            // edit has begun sees an empty string rather than null.
            m_dgvEditCmdBuf = "";
            m_dgvEditPrmBuf = "";

            // 開始処理用変数の初期化
            liRowsBuf = new List<stPrgLine>();

            // 初回のアクティブ化実行フラグを有効にしておく
            m_bFirstActivate = true;

            // volatileCaiwaInfo用Dictionaryの初期化
            m_caiwa_info_list = new Dictionary<int, stCaiwaInfo>();

            // volatileLineInfo用Dictionaryの初期化
            m_line_info_list = new SortedDictionary<int, stLineInfo>();

            // scenario情報用Dictionaryの初期化
            m_sce_info_list = new SortedDictionary<int, stDataInfo>();

            // ダウンロード情報用Dictionaryの初期化
            m_motion_info_list = new Dictionary<int, stDataInfo>();
            // Motion, LED and sound data are each kept in their own dictionary keyed by int, all
            // starting empty.
            m_led_info_list = new Dictionary<int, stDataInfo>();
            m_sound_info_list = new Dictionary<int, stDataInfo>();

            // ユーザ情報用Dictionaryの初期化
            m_user_info_list = new SortedDictionary<int, String>();

            // ダウンロードモーションファイル用Dictionaryの初期化
            m_download_motion_list = new Dictionary<int, stDataInfo>();

            // 実行アプリケーション情報用Dictionaryの初期化
            m_exec_app_list = new Dictionary<int, stDataInfo>();

            // 質問終了時コマンド情報用Dictionaryの初期化
            m_aylstQuestionEnd = new ArrayList();

            // ヘルパー用listの初期化
            m_aryRow = new ArrayList();
            // m_aryRow and m_aryOtherRow receive the records read from YesNo01.csv and YesNo02.csv
            // in the Load handler; if a file is absent its list stays empty.
            m_aryOtherRow = new ArrayList();

            m_strMotionTitle = string.Empty;
            m_strLedTitle = string.Empty;
            m_strSoundTitle = string.Empty;

            // プレビュー表示用リストの初期化
            m_preview_line_list = new SortedDictionary<int, int>();

            // 画像情報用Dictionaryの初期化
            m_image_info_list = new SortedDictionary<int, PictureBox>();

            // Serial number and HTTP result texts start as empty strings rather than null.
            m_strSerialNo = string.Empty;
            m_strHttpRescodeError = string.Empty;
            m_strHttpRescodeWarning = string.Empty;

            // deleteボタン禁則処理用配列の初期化
            m_arstrInvalidKey = new char[] { '>', '<', '\"', '\'' };

            // 動作条件の文言フォーマット
            ACTION_MSG_FMT_NONE = "";
            // With string.Format, the {1:D2} and {3:D2} slots pad minutes to two digits, so the
            // values 7 and 5 give "7:05 になったら", and 9, 0, 17, 30 in the range format give "9:00 から
            // 17:30 の間に、".
            ACTION_MSG_FMT_HUMAN = "{0}を見たら";
            ACTION_MSG_FMT_TIME = "{0}:{1:D2} になったら";
            ACTION_MSG_FMT_TIME_FROMTO = "{0}:{1:D2} から {2}:{3:D2} の間に、";
            ACTION_MSG_FMT_TIME_REPEAT = "{0}:{1:D2} から {2}:{3:D2} の間だったら";
            ACTION_MSG_FMT_STANDUP = "立ったら";
            ACTION_MSG_FMT_FALLDOWN = "転んだら";
            ACTION_MSG_FMT_PUSH_TOE = "つま先を押したら";

            // 角度の文言フォーマット
            NECK_MSG_FMT_UPDOWN = "{0}(上)～{1}(下)";
            // Filled with two angle values by string.Format; for example 30 and -30 give
            // "30(右)～-30(左)".
            NECK_MSG_FMT_RIGHTLEFT = "{0}(右)～{1}(左)";

            // トレースログクラスのインスタンス化
            m_clsTraceLog = new CTraceLog();

            // サーボ情報用リストの初期化
            m_servo_info_list = new ArrayList();

            // Starts empty here; nothing in this file adds to it.
            m_todo_download_list = new List<stTodoReleaseInfo>();

            // メディアプレーヤーのインスタンス化
            mediaplayer = new WMPLib.WindowsMediaPlayer();

            // コンポーネントの初期化
            InitializeComponent();

            // ダブル・バッファリングを有効にしてちらつきを抑える
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // The HTTP client is given the form itself and is created only after
            // InitializeComponent, so the controls it may reach through the form already exist.
            m_clsHttpClient = new CHttpClient(this);

            // テキストボックスオペレーションリストの初期化
            listHitoryML.Clear();
            // -1 means "no history yet": Insert and Delete call RemoveRange(iHistPosML + 1, ...),
            // which with -1 becomes RemoveRange(0, Count) and clears the whole list before adding
            // the first entry at index 0.
            iHistPosML = -1;
            iSavePosML = -1;

            // GUIDの生成
            m_strGuid = Guid.NewGuid().ToString("N");

            // ガイダンスによる会話などを自動実行してもらうための管理クラスをインスタンス化する
            m_clsActiveManager = new CActiveManager();
            // The manager is given the form and the same CHttpClient instance, so both share one
            // client.
            m_clsActiveManager.MainFrame = this;
            m_clsActiveManager.HttpClient = m_clsHttpClient;

            // コマンド実行中フラグを無効にしておく（プログラム実行制御用）
            bIsCmdExec = false;

            // 設問制御パネルを非表示にしておく
            pnlQuestion.Visible = false;

            // 設問制御パネルの色を指定する
            rtbReference.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            // Most question-panel controls share one cream colour, RGB 255,251,240, which the grid
            // and the preview style in Load also use.
            txtSceTitle.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtQuestion.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtYes.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtNo.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtYesJump.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtNoJump.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            lblBack.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtYesJump.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtGoto.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            txtTalk.BackColor = System.Drawing.Color.White;

            // dgvPrgListの各セルのBackColorを設定する
            clmNoStr.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            // The three column styles are configured here and then kept in noCellStyle,
            // cmdCellStyle and prmCellStyle.
            clmNoStr.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            clmCmdStr.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            clmCmdStr.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            clmPrmStr.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            clmPrmStr.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            noCellStyle = clmNoStr.DefaultCellStyle;
            cmdCellStyle = clmCmdStr.DefaultCellStyle;
            prmCellStyle = clmPrmStr.DefaultCellStyle;
            dgvPrgList.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            dgvPrgList.BackgroundColor = System.Drawing.Color.FromArgb(255, 251, 240);

            // Three labels share one blue-green foreground colour, RGB 0,160,198.
            label7.ForeColor = System.Drawing.Color.FromArgb(0, 160, 198);
            label8.ForeColor = System.Drawing.Color.FromArgb(0, 160, 198);
            label9.ForeColor = System.Drawing.Color.FromArgb(0, 160, 198);

            // The command column starts with EXEC_CMD_NAME_INIT as its only item;
            // SetExecCmdComboBox detects this one-item state by its count and replaces it with the
            // full command list.
            clmCmdStr.Items.Clear();
            clmCmdStr.Items.AddRange(new object[] { EXEC_CMD_NAME_INIT });

            // 他の動作パネルに切り替わるときに、次に、表示されたパネルの文言の背景色が白いので、黒色に切り替えないと見えない
            m_baseFont = this.txtQuestion.SelectionFont;
            // The question box's selection font and colour are captured before its text and
            // colours are changed just below, so they reflect the designer settings.
            m_baseColor = this.txtQuestion.SelectionColor;
            txtQuestion.Text = String.Empty;
            txtQuestion.ForeColor = System.Drawing.Color.DarkGray;
            txtQuestion.WatermarkColor = Color.DarkGray;
            txtQuestion.LanguageOption = RichTextBoxLanguageOptions.UIFonts;

            // 設問制御パネルを最上段配置にする
            pnlMenu.Location = pnlQuestion.Location;

            // 各動作編集ペネルの親サイズを合わせる
            pnlQuestion.Parent = pnlMenu;
            // Each edit panel is parented to pnlMenu before its Location is set, so the (0,0)
            // positions below are relative to pnlMenu rather than to the form.
            pnlMotion.Parent = pnlMenu;
            pnlLed.Parent = pnlMenu;
            pnlPhoto.Parent = pnlMenu;
            pnlWalk.Parent = pnlMenu;
            pnlTurn.Parent = pnlMenu;
            pnlPause.Parent = pnlMenu;
            pnlVolume.Parent = pnlMenu;
            pnlTalk.Parent = pnlMenu;
            pnlGoto.Parent = pnlMenu;
            pnlNeck.Parent = pnlMenu;
            pnlListen.Parent = pnlMenu;
            pnlSound.Parent = pnlMenu;
            pnlTurnOld.Parent = pnlMenu;
            pnlExecApp.Parent = pnlMenu;

            // 各動作編集ペネルの位置を調整する
            pnlQuestion.Location = new Point(0, 0);
            // Every panel gets the same origin inside pnlMenu, so each one covers the others when
            // it is made visible.
            pnlWalk.Location = new Point(0, 0);
            pnlTurn.Location = new Point(0, 0);
            pnlPause.Location = new Point(0, 0);
            pnlVolume.Location = new Point(0, 0);
            pnlTalk.Location = new Point(0, 0);
            pnlGoto.Location = new Point(0, 0);
            pnlNeck.Location = new Point(0, 0);
            pnlListen.Location = new Point(0, 0);
            pnlSound.Location = new Point(0, 0);
            pnlMotion.Location = new Point(0, 0);
            pnlLed.Location = new Point(0, 0);
            pnlPhoto.Location = new Point(0, 0);
            pnlExecApp.Location = new Point(0, 0);

            // コンボボックスリスト取得情報クラスのインスタンス化
            m_combobox_list = new CComboBoxList();

            // ターン情報を取得してコンボボックスアイテムに登録する
            cmbTurn.Items.Clear();
            // Each combo box is cleared before its items are added, so running this setup again
            // would not duplicate entries. Turn and neck position start at index 0; the others use
            // the index that CComboBoxList reports as their initial choice.
            cmbTurn.Items.AddRange(m_combobox_list.GetTurnInfo());
            cmbTurn.SelectedIndex = 0;

            // 角度情報を取得してコンボボックスアイテムに登録する
            cmbTurnDegree.Items.Clear();
            cmbTurnDegree.Items.AddRange(m_combobox_list.GetTurnDegreeInfo());
            // The starting selection comes from GetTurnDegreeInitIndex rather than a fixed 0, so
            // the default degree is defined in CComboBoxList.
            cmbTurnDegree.SelectedIndex = m_combobox_list.GetTurnDegreeInitIndex();

            // 首上下情報を取得してコンボボックスアイテムに登録する
            cmbUpDown.Items.Clear();
            cmbUpDown.Items.AddRange(m_combobox_list.GetNeckUpDownInfo());
            cmbUpDown.SelectedIndex = m_combobox_list.GetNeckUpDownInitIndex();

            // 首右左情報を取得してコンボボックスアイテムに登録する
            cmbRightLeft.Items.Clear();
            cmbRightLeft.Items.AddRange(m_combobox_list.GetNeckRightLeftInfo());
            cmbRightLeft.SelectedIndex = m_combobox_list.GetNeckRightLeftInitIndex();

            // 首MoveTime情報を取得してコンボボックスアイテムに登録する
            cmbNeckMove.Items.Clear();
            cmbNeckMove.Items.AddRange(m_combobox_list.GetNeckMoveTimeInfo());
            cmbNeckMove.SelectedIndex = m_combobox_list.GetNeckMoveTimeInitIndex();

            // 首固定情報を取得してコンボボックスアイテムに登録する
            cmbNeckPos.Items.Clear();
            cmbNeckPos.Items.AddRange(m_combobox_list.GetNeckOptionInfo());
            cmbNeckPos.SelectedIndex = 0;

            // ポーズ時間情報を取得してコンボボックスアイテムに登録する
            cmbPause.Items.Clear();
            cmbPause.Items.AddRange(m_combobox_list.GetPauseInfo());
            cmbPause.SelectedIndex = m_combobox_list.GetPauseInitIndex();

            // 音量情報を取得してコンボボックスアイテムに登録する
            cmbVolume.Items.Clear();
            cmbVolume.Items.AddRange(m_combobox_list.GetVolumeInfo());
            cmbVolume.SelectedIndex = m_combobox_list.GetVolumeInitIndex();

            // 相手の応答時間情報を取得してコンボボックスアイテムに登録する
            cmbListenWait.Items.Clear();
            cmbListenWait.Items.AddRange(m_combobox_list.GetListenWaitInfo());
            cmbListenWait.SelectedIndex = m_combobox_list.GetListenWaitInitIndex();

            // Photo画面が残らないようにする
            pbPhoto.Visible = false;
            lblStop.Visible = false;
            // The hidden stop label takes the preview button's position, so when shown it sits
            // exactly where that button is.
            lblStop.Location = btnPreview.Location;

            // [txt_SceTitle]がフォーカスを持っていないと、dgvPrgListのキー入力ハンドラは呼ばれないので、アクティブ状態にしておく
            txtSceTitle.Capture = true;

            // InitActionInfo creates a fresh m_action_info with empty strings and nDOW 127; the
            // three integer fields are then set to -1 here.
            InitActionInfo();
            m_action_info.nId = -1;
            m_action_info.nToDoInterval = -1;
            m_action_info.nRepeatInterval = -1;

            // m_org_action_info is taken only after the -1 values are set, so it matches the
            // initial state of m_action_info.
            m_org_action_info = m_action_info;

            // 背景となるPictureBoxをフォーム全体に広げる。
            picGradation.Dock = System.Windows.Forms.DockStyle.Fill;

            // 実行中アセンブリのバージョン情報を取得し、各要素に分割する
            String[] strarrVersionItems = this.AssemblyVersion.Split(new Char[] { '.' });

            // クライアントのバージョン情報をラベルにセットする
            lblVersion.Text = string.Format("Ver.{0}.{1}.{2}", strarrVersionItems[0], strarrVersionItems[1], strarrVersionItems[2]);

            // 自身のバージョン情報を常時使用する変数に格納する
            longarrVersion = new long[3];
            // long.Parse throws if a part is not numeric, and the indexing throws if the version
            // string has fewer than three parts.
            longarrVersion[0] = long.Parse(strarrVersionItems[0]);
            longarrVersion[1] = long.Parse(strarrVersionItems[1]);
            longarrVersion[2] = long.Parse(strarrVersionItems[2]);

            m_selected_file_motion = string.Empty;
            m_selected_file_led = string.Empty;
            m_selected_file_sound = string.Empty;
            m_strSelSceTitle = string.Empty;
        }
        #endregion
        #region プロパティ・アクセサ
        /// <summary>
        /// AssemblyVersionプロパティ
        /// </summary>
        public string AssemblyVersion
        {
            // Reads the version of the assembly that contains this form, not of the process's
            // entry assembly.
            get
            {
                // 実行中アセンブリのバージョンを文字列で返す
                var info = System.Reflection.Assembly.GetExecutingAssembly().GetName();
                return (info.Version.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 実行制御コンボボックスの値を現在のバージョンに合わせて変更する
        /// </summary>
        private bool SetExecCmdComboBox()
        {
            // Runs only while the command column still holds its single initial item, so after the
            // first fill further calls change nothing. Row 0's command cell is emptied first so it
            // does not keep a value that is missing from the new item list. Always returns true.
            if (1 == this.clmCmdStr.Items.Count)
            {
                // dgvPrgList行情報をクリアしておく
                this.dgvPrgList.Rows[0].Cells[1].Value = "";

                // コマンドリストをクリアする
                this.clmCmdStr.Items.Clear();

                // Both lists start with an empty entry and are otherwise the same except that the
                // 4.8 list adds EXEC_CMD_NAME_EXEC_APP just before GOTO. In both, m_bOldVersion
                // decides which of the two LED start and stop names is used.
                if (m_bSapieVerFourEight)
                {
                    // 4.8以降
                    this.clmCmdStr.Items.AddRange(new object[] { "", EXEC_CMD_NAME_TALK, EXEC_CMD_NAME_TALK_MOTION,
                                                                 EXEC_CMD_NAME_QUESTION, EXEC_CMD_NAME_VOLUME,  EXEC_CMD_NAME_LISTEN, EXEC_CMD_NAME_PAUSE,
                                                                 EXEC_CMD_NAME_NECKSP, EXEC_CMD_NAME_STANDUP, EXEC_CMD_NAME_SITDOWN,
                                                                 EXEC_CMD_NAME_MOTION, EXEC_CMD_NAME_WALK, EXEC_CMD_NAME_TURN, m_bOldVersion ? EXEC_CMD_NAME_STARTLED_OLD : EXEC_CMD_NAME_STARTLED, 
                                                                 m_bOldVersion ? EXEC_CMD_NAME_STOPLED_OLD : EXEC_CMD_NAME_STOPLED,
                                                                 EXEC_CMD_NAME_PHOTO, EXEC_CMD_NAME_RECORD, EXEC_CMD_NAME_PLAYBACK, EXEC_CMD_NAME_SOUND, EXEC_CMD_NAME_EXEC_APP, EXEC_CMD_NAME_GOTO, EXEC_CMD_NAME_END });
                }
                else
                {
                    // 4.7以前
                    this.clmCmdStr.Items.AddRange(new object[] { "", EXEC_CMD_NAME_TALK, EXEC_CMD_NAME_TALK_MOTION,
                                                                 EXEC_CMD_NAME_QUESTION, EXEC_CMD_NAME_VOLUME,  EXEC_CMD_NAME_LISTEN, EXEC_CMD_NAME_PAUSE,
                                                                 EXEC_CMD_NAME_NECKSP, EXEC_CMD_NAME_STANDUP, EXEC_CMD_NAME_SITDOWN,
                                                                 EXEC_CMD_NAME_MOTION, EXEC_CMD_NAME_WALK, EXEC_CMD_NAME_TURN, m_bOldVersion ? EXEC_CMD_NAME_STARTLED_OLD : EXEC_CMD_NAME_STARTLED, 
                                                                 m_bOldVersion ? EXEC_CMD_NAME_STOPLED_OLD : EXEC_CMD_NAME_STOPLED,
                                                                 EXEC_CMD_NAME_PHOTO, EXEC_CMD_NAME_RECORD, EXEC_CMD_NAME_PLAYBACK, EXEC_CMD_NAME_SOUND, EXEC_CMD_NAME_GOTO, EXEC_CMD_NAME_END });
                }
            }
            return (true);
        }

        #region イベントハンドラ(アプリケーション開始処理)
        /// <summary>
        /// [frmTinyCommand_Load]フォームのLoadイベント処理
        /// </summary>
        private void frmTinyCommand_Load(object sender, EventArgs e)
        {
            // プレビューボタン・ストップボタン・ペーストボタンを無効にしておく。
            btnPlay.Enabled = false;
            btnStop.Enabled = false;
            tsBtnPaste.Enabled = false;

            // タイトルバーに該当するアプリ名を設定する
            this.Text = (strAplname == null) ? "" : strAplname;

            // 質問パネルのフォントを保持しておく
            Font tmpFont = txtQuestion.Font;

            // 各パネルを一旦不可視状態にする
            this.VisibleControls(false);

            // 各フォームの初期設定保存領域を確保する
            defaultCellStyle = dgvPrgList.DefaultCellStyle;
            previewCellStyle = new DataGridViewCellStyle();
            previewCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 232, 166);
            previewCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            previewCellStyle.ForeColor = System.Drawing.Color.Black;
            previewCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 251, 240);
            dgvPrgList.BackgroundColor = previewCellStyle.BackColor;

            // 質問赤、白のフォントを揃える
            txtYes.Font = tmpFont;
            txtNo.Font = tmpFont;
            txtYesJump.Font = tmpFont;
            txtNoJump.Font = tmpFont;

            // dgvPrgListの見出し列（row）12/02追加
            dgvPrgList.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvPrgList.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvPrgList.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // ステップ0行目のコードを初期化する  
            dgvPrgList.Rows[0].Selected = true;
            dgvPrgList.Rows[0].Cells[1].Value = EXEC_CMD_NAME_INIT;

            // 一時取っておく開始処理変数の初期化
            liRowsBuf.Clear();

            // 接続状態用の画像ファイルの取得
            m_bmpConnect = Properties.Resources.tenten_01;
            m_bmpDisconn = Properties.Resources.tenten2;

            // 本体との未接続状態のアイコンをセットしておく
            picConState.Image = m_bmpDisconn;

            // ヘルパーファイルを読み込むために現在のアプリケーションの格納フォルダを取得しておく
            string strWorkfolder = string.Empty;
            string strHelperfilename = string.Empty;
            // Helper files are looked up in the application's base directory, so the result does
            // not depend on the working directory.
            strWorkfolder = AppDomain.CurrentDomain.BaseDirectory;

            // 会話パネルのヘルパーファイルを読み込む
            strHelperfilename = Path.Combine(strWorkfolder, "YesNo01.csv");
            // A missing file is skipped silently and m_aryRow stays empty.
            if (File.Exists(strHelperfilename))
            {
                // Each line is split on commas as UTF-8 text by TextFieldParser, which also
                // honours quoted fields.
                TextFieldParser tfp = new TextFieldParser(strHelperfilename, System.Text.Encoding.GetEncoding("utf-8"));
                tfp.TextFieldType = FieldType.Delimited;
                tfp.SetDelimiters(",");
                while (!tfp.EndOfData)
                {
                    String[] arrData = tfp.ReadFields();
                    // A record is kept when it is empty or when its first field contains no "//"
                    // anywhere. The empty test comes first so arrData[0] is never read from an
                    // empty array. For example, "//note,x" and "a//b,x" are both dropped, while
                    // "a,b//c" is kept.
                    if (0 >= Enumerable.Count(arrData) || 0 > (arrData[0].IndexOf("//")))
                    {   // 先頭に[//]が含まれていないかArrayが空
                        // データの格納
                        m_aryRow.Add(arrData);
                    }
                }
                // The parser is closed only after the loop finishes; an exception thrown while
                // reading would leave it open.
                tfp.Close();
            }

            // 会話パネルのその他ヘルパーファイルを読み込む
            strHelperfilename = Path.Combine(strWorkfolder, "YesNo02.csv");
            // Same rules as YesNo01.csv, but the records go to m_aryOtherRow.
            if (File.Exists(strHelperfilename))
            {
                TextFieldParser tfp = new TextFieldParser(strHelperfilename, System.Text.Encoding.GetEncoding("utf-8"));
                tfp.TextFieldType = FieldType.Delimited;
                tfp.SetDelimiters(",");
                while (!tfp.EndOfData)
                {
                    String[] arrData = tfp.ReadFields();
                    if (0 >= Enumerable.Count(arrData) || 0 > (arrData[0].IndexOf("//")))
                    {   // 先頭に[//]が含まれていないかArrayが空
                        // データの格納
                        m_aryOtherRow.Add(arrData);
                    }
                }
                tfp.Close();
            }

            // タイマーA（接続要求用）インスタンス化
            m_tmHealthCheck = new System.Timers.Timer(3000);  // msec
            m_tmHealthCheck.Elapsed += new ElapsedEventHandler(tmHealthCheck_Elapsed);
            m_tmHealthCheck.AutoReset = true;

            // タイマーExec（応答要求用）インスタンス化
            m_tmExec = new System.Timers.Timer(500);           // msec
            m_tmExec.Elapsed += new ElapsedEventHandler(tmExec_Elapsed);
            m_tmExec.AutoReset = true;

            // タイマーPhoto（写真取得要求用）インスタンス化
            m_tmPhoto = new System.Timers.Timer(500);           // msec
            m_tmPhoto.Elapsed += new ElapsedEventHandler(tmPhoto_Elapsed);
            m_tmPhoto.AutoReset = true;

            // 前面遷移タイマーを120秒に設定する
            timer1.Interval = 120000;

            // フォーカスを作業画面に当てて文字入力しやすくしてやる
            dgvPrgList.Focus();
        }
        #endregion

        #region 行情報の追加処理
        /// <summary>
        /// Replaces m_action_info with a new instance whose string fields are empty rather than
        /// null.
        /// </summary>
        private void InitActionInfo()
        {
            // nDOW 127 has its seven lowest bits set, and the existing comment ties this value to
            // "every day".
            m_action_info = new stActionInfo();
            m_action_info.strCondition = String.Empty;
            m_action_info.strCondition2 = String.Empty;
            m_action_info.strHour = String.Empty;
            m_action_info.strMinute = String.Empty;
            m_action_info.strUserName = String.Empty;
            m_action_info.strEndHour = String.Empty;
            m_action_info.strEndMinute = String.Empty;
            // デフォルトは毎日
            m_action_info.nDOW = 127;
        }
        /// <summary>
        /// Inserts as many blank rows as there are selected rows, directly above the topmost
        /// selected row. It records one history entry, shifts the per-row info through
        /// InsertCaiwaInfo and InsertLineInfo, then selects the new blank rows. Without a selection
        /// only the title is updated.
        /// </summary>
        private void Insert()
        {
            // Committing an active cell edit first makes the refusal check and the grid contents
            // see the edited value.
            if (0 != dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                SortedList selectedList = new SortedList();

                // セルが編集中なら確定する
                if (null != dgvPrgList.EditingControl)
                {
                    dgvPrgList.EndEdit();
                }


                // If IsSetCommand refuses, a message is shown and the method returns before any
                // history entry or row is created.
                if (!IsSetCommand())
                {
                    MessageBox.Show("ここに「動き」を挿入することはできません。", strAplname,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A SortedList keyed by row index orders the selected rows from top to bottom,
                // whatever order the user selected them in, so GetByIndex(0) is always the topmost
                // row.
                foreach (DataGridViewRow selRow in dgvPrgList.SelectedRows)
                {
                    selectedList.Add(selRow.Index, selRow);
                }

                // 作業履歴の作成
                stHistoryML nowOpeML;
                // An add entry has no previous index or lines; iAftIndex is the topmost selected
                // index, and liAftPrgLine holds one empty line per inserted row.
                nowOpeML.ope = eOperation.add;
                nowOpeML.iPreIndex = -1;
                nowOpeML.iAftIndex = (int)selectedList.GetKey(0);
                nowOpeML.liPrePrgLine = null;
                nowOpeML.liAftPrgLine = new List<stPrgLine>();
                stPrgLine line;
                for (int i = 0; i < selectedList.Count; i++)
                {
                    selectedList.GetByIndex(i);
                    line.strExecNo = "";
                    line.strCmd = "";
                    line.strPrm = "";
                    nowOpeML.liAftPrgLine.Add(line);
                }
                nowOpeML.bAddrow = false;
                // ML用の作業履歴の確保
                this.listHitoryML.RemoveRange(this.iHistPosML + 1, this.listHitoryML.Count - (this.iHistPosML + 1));
                this.listHitoryML.Add(nowOpeML);
                this.iHistPosML++;

                // Set for the whole time rows are being inserted and cleared again at the end of
                // this block.
                m_bAddNewRow = true;

                string strEmptyExecNo = "";     //行番号列が空
                string strEmptyCmd = "";
                string strEmptyParam = "";

                DataGridViewRow insertRow = (DataGridViewRow)selectedList.GetByIndex(0);
                // The index is captured before inserting because insertRow.Index moves down as
                // blank rows go in above it.
                int insertRowIndex = insertRow.Index;
                for (int i = 0; i < selectedList.Count; i++)
                {
                    // Each insert goes at the current index of the original top row, directly
                    // above it. For example, with rows 4 and 7 selected, the first blank goes to 4
                    // and pushes the row to 5, the second goes to 5, leaving blanks at 4 and 5 and
                    // the original row at 6.
                    this.dgvPrgList.Rows.Insert(insertRow.Index, new object[] { strEmptyExecNo, strEmptyCmd, strEmptyParam } );
                }

                // Both helpers are called once, with the first inserted index, after the grid rows
                // exist.
                this.InsertCaiwaInfo(insertRowIndex);
                this.InsertLineInfo(insertRowIndex);

                dgvPrgList.ClearSelection();
                // The current cell moves to the first blank row and keeps the column that was
                // current before.
                dgvPrgList.CurrentCell = dgvPrgList.Rows[insertRowIndex].Cells[dgvPrgList.CurrentCell.ColumnIndex];

                // insert分の選択を有効にする
                for (int i = 0; i < selectedList.Count; i++)
                {
                    // The new blank rows are selected, insertRowIndex through insertRowIndex +
                    // count - 1.
                    dgvPrgList.Rows[insertRowIndex + i].Selected = true;
                }

                if (this.dgvPrgList.Rows.Count > insertRow.Index)
                {
                    // insertRow.Index is now the original row's new position, so the grid scrolls
                    // until that row is at the top.
                    this.dgvPrgList.FirstDisplayedScrollingRowIndex = insertRow.Index;
                }

                m_bAddNewRow = false;
            }

            // The title is updated whether or not any row was inserted.
            UpdateTitle();
        }
        #endregion

        #region 行情報の削除処理
        /// <summary>
        /// [Delete]処理
        /// </summary>
        private void Delete()
        {
            // Removes the selected rows except the grid's new-row placeholder. It records their
            // contents as one history entry, updates the per-row info for the topmost index first,
            // then removes the rows. Without a selection only the title is updated.
            if (0 != dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                SortedList deleteList = new SortedList();

                // セルが編集中なら確定する
                if (null != dgvPrgList.EditingControl)
                {
                    dgvPrgList.EndEdit();
                }

                // The placeholder new row can't be removed, so it is deselected and left out of
                // deleteList.
                foreach (DataGridViewRow delRow in dgvPrgList.SelectedRows)
                {
                    // 常に要素数1が保持されるようにする
                    if (delRow.IsNewRow)
                    {
                        delRow.Selected = false;
                    }
                    else
                    {
                        deleteList.Add(delRow.Index, delRow);
                    }
                }

                // 選択行の情報が0ならば最上位行だけを繰り返し削除していた状態に差がない
                if (0 == deleteList.Count)
                {
                    if (dgvPrgList.Rows[0].IsNewRow)
                    {
                        dgvPrgList.Rows[0].Selected = true;
                    }
                    return;
                }

                // 作業履歴の作成
                stHistoryML nowOpeML;
                nowOpeML.ope = eOperation.del;
                // iPreIndex is the topmost deleted index, and liPrePrgLine holds each deleted
                // row's three cell values from top to bottom, giving the data needed to restore
                // them.
                DataGridViewRow selRow = deleteList.GetByIndex(0) as DataGridViewRow;
                nowOpeML.iPreIndex = selRow.Index;
                nowOpeML.iAftIndex = -1;
                nowOpeML.liPrePrgLine = new List<stPrgLine>();
                stPrgLine prg_line = new stPrgLine();
                for (int i = 0; i < deleteList.Count; i++)
                {
                    DataGridViewRow row = deleteList.GetByIndex(i) as DataGridViewRow;
                    // The cell values are cast directly to string, so a cell with no value is
                    // recorded as null.
                    prg_line.strExecNo = (string)row.Cells[0].Value;
                    prg_line.strCmd = (string)row.Cells[1].Value;
                    prg_line.strPrm = (string)row.Cells[2].Value;
                    nowOpeML.liPrePrgLine.Add(prg_line);
                }
                nowOpeML.liAftPrgLine = null;
                nowOpeML.bAddrow = false;

                // dgvPrgList行の削除
                // ML用の作業履歴の確保
                this.listHitoryML.RemoveRange(this.iHistPosML + 1, this.listHitoryML.Count - (this.iHistPosML + 1));
                this.listHitoryML.Add(nowOpeML);
                this.iHistPosML++;

                // The per-row info helpers get the topmost index and are called while the rows are
                // still in the grid.
                int deleteIndex = (deleteList.GetByIndex(0) as DataGridViewRow).Index;
                this.DeleteCaiwaInfo(deleteIndex, false);
                this.DeleteLineInfo(deleteIndex);

                foreach (DataGridViewRow delRow in dgvPrgList.SelectedRows)
                {
                    if (!delRow.IsNewRow)
                    {
                        // The placeholder row is skipped here as well, since the grid can't remove
                        // it.
                        dgvPrgList.Rows.Remove(delRow);
                    }
                }

                // Scrolls so the row that now sits at the first deleted position is at the top, if
                // that index still exists.
                if (this.dgvPrgList.Rows.Count > deleteIndex)
                {
                    dgvPrgList.FirstDisplayedScrollingRowIndex = deleteIndex;
                }

            }

            UpdateTitle();
        }
        #endregion

        #region 行情報の コピー処理（コピー[Down]）
        /// <summary>
        /// [Copy(下方向)]処理
        /// </summary>
        private void Copy()
        {
            if (0 != dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                // 1行より多かったら一旦クリアしておく
                liRowsBuf.Clear();
                // Sorting by row index makes the buffer hold the lines in top-to-bottom order.
                SortedList selectedList = new SortedList();
                foreach (DataGridViewRow selRow in dgvPrgList.SelectedRows)
                {
                    selectedList.Add(selRow.Index, selRow);
                }

                for (int i = 0; i < selectedList.Count; i++)
                {
                    DataGridViewRow row = selectedList.GetByIndex(i) as DataGridViewRow;
                    stPrgLine prg_line;
                    // Only the command and parameter are copied; the execution number is left
                    // empty.
                    prg_line.strExecNo = string.Empty;
                    prg_line.strCmd = (string)row.Cells[1].Value;
                    prg_line.strPrm = (string)row.Cells[2].Value;
                    this.liRowsBuf.Add(prg_line);
                }
            }
            UpdateTitle();

            // ペーストボタンを有効化
            this.tsBtnPaste.Enabled = true;
        }
        #endregion

        #region 行情報の ペースト処理（ペースト[下二行]および[Ctrl+V]）
        /// <summary>
        /// [ペースト(選択行二行まで)]ボタンクリック
        /// </summary>
        private void btnClmPaste_Click(object sender, EventArgs e)
        {
            // プログラム実行中は、編集処理を禁止する
            if (bIsCmdExec)
            {
                // Returns without a message while a program is running.
                return;
            }
            // Paste runs only with at least one selected row; otherwise an information message is
            // shown.
            if (0 != dgvPrgList.Rows.GetRowCount(DataGridViewElementStates.Selected))
            {
                // 選択されている行がある時だけ実行
                Paste();
            }
            else
            {
                MessageBox.Show("選択されていません。", strAplname,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
        #endregion
    }
}
