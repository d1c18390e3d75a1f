/*
 * Hosts the editor dialog in which the user names an LED pattern, toggles cells on the edit panel,
 * picks a display mode and stores the result through the owning frmTinyCommand. Every change made
 * after startup rebuilds the pattern text through GetLEDConfig and MakeLEDPattern, writes it to
 * one temp file and asks the owner to preview it. When an existing pattern is opened, Load reads
 * that same file back. bInitIndex is set at the end of Load and cleared on closing, so setup steps
 * trigger no previews, and bUserEdit records whether anything was regenerated afterwards. Saving
 * checks the connection and the name, then runs ThreadSave on a worker thread while a progress
 * dialog is shown and the form is disabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Text;
using TinyCommandClient;

namespace LEDEditor
{
    /// <summary>
    /// LED編集ウインドウのクラス
    /// </summary>
    public partial class frmLEDEditor : Form
    {

        /// <summary>
        /// 表示輝度
        /// </summary>
        public enum BRIGHT_PATTERN
        {
            /// <summary>
            /// Only FULL makes PlayLocal set m_bBright; HALF and NORMAL both leave it false.
            /// </summary>
            NORMAL = -1,
            HALF = 0,
            FULL = 1
        };

        /// <summary>
        /// Display texts for the brightness values; GetLEDConfig does not read them and always
        /// reports the high brightness.
        /// </summary>
        private const string BRIGHT_PATTERN_NORMAL = "輝度を変更しない";
        private const string BRIGHT_PATTERN_HALF = "半輝度";
        private const string BRIGHT_PATTERN_FULL = "全輝度";

        /// <summary>
        /// LED発光時の表示パターン
        /// </summary>
        public enum LED_PATTERN
        {
            /// <summary>
            /// These numbers are the mode values GetLEDConfig emits. 3 is not used, so from
            /// R_SCROLL on a combo index differs from its mode value: index 3 gives 4.
            /// </summary>
            NORMAL = 0,
            REVERSE = 1,
            BLINK = 2,
            R_SCROLL = 4,
            L_SCROLL = 5,
            D_SCROLL = 6,
            U_SCROLL = 7
        };

        /// <summary>
        /// These texts are both the combo box items and the keys GetLEDConfig compares against, so
        /// a change here changes both sides. They are added in this order, giving indexes 0 to 6.
        /// </summary>
        private const string LED_PATTERN_NORMAL = "そのまま点灯する";
        private const string LED_PATTERN_REVERSE = "反転して点灯する";
        private const string LED_PATTERN_BLINK = "そのまま点滅する";
        private const string LED_PATTERN_R_SCROLL = "右にスクロールする";
        private const string LED_PATTERN_L_SCROLL = "左にスクロールする";
        private const string LED_PATTERN_D_SCROLL = "下にスクロールする";
        private const string LED_PATTERN_U_SCROLL = "上にスクロールする";

        /// <summary>
        /// LED情報構造体
        /// </summary>
        public struct LEDInfo
        {
            public int nCmbBright;	// 0 : Half, 1 : Full
            public int nCmbMode;	// 0 : Normal, 1 : Reverse…
            public List<string> liPattern;
        }

        /// <summary>コンボボックスの値</summary>
        struct ConfigInfo
        {
            /// <summary>コンボボックスの値</summary>
            public int nVlaue;

            /// <summary>コンボボックスの値に対するConst値</summary>
            public string sConst;
        }

        /// <summary>
        /// LED情報リスト
        /// </summary>
        private List<LEDInfo> m_liLEDInfo;

        /// <summary>
        /// プレビューモード
        /// Palro本体(0) / PC単体(1)
        /// </summary>
        private int m_nPreviewMode;

        /// <summary>
        /// 選択時の輝度
        /// 半輝度　LOW(0) / 全輝度　HIGH(1)
        /// </summary>
        private bool m_bBright;

        /// <summary>
        /// Hold選択Indexを表す
        /// </summary>
        private int m_nSelectHoldRow;

        /// <summary>
        /// 一時テンポラリ発光インスタンス
        /// </summary>
        private ucLEDPanel m_ucTmpPanel;

        /// <summary>
        /// Mainインスタンス
        /// </summary>
        private frmTinyCommand m_frmTinyCommand;

        /// <summary>
        /// Name the pattern had when the editor opened, set through LedName before Load. Load
        /// copies it into the title box, and btnSave_Click and btnBack_Click compare the title with
        /// it to tell whether the pattern was renamed.
        /// </summary>
        private string m_strLedName = string.Empty;

        

        // 起動処理が完了したかどうか
        private bool bInitIndex;
        /// <summary>
        /// Set by MakeLEDFile only once bInitIndex is true, that is after a regeneration caused by
        /// the user. btnBack_Click closes without asking while it is false and the name is
        /// unchanged.
        /// </summary>
        private bool bUserEdit;
        /// <summary>
        /// Progress dialog shown while ThreadSave runs. ThreadSave closes it and sets the field to
        /// null, and the null check in its finally block relies on that.
        /// </summary>
        private dlgPalroMsgBox m_dlgPalroMsgBox;
        /// <summary>
        /// Worker started by btnSave_Click or btnBack_Click; ThreadSave clears this field in every
        /// outcome.
        /// </summary>
        private Thread m_thSave;
        /// <summary>
        /// Caption for every message box this form shows.
        /// </summary>
        public string strAplname = string.Empty;
        /// <summary>
        /// When false, Load reads the pattern to edit from the temp file. When true, Load writes
        /// the cleared panel to that file instead, and Shown leaves no control focused.
        /// </summary>
        public bool bOpenNewLedFile = true;		//src,dstのファイル名が同じで、新規ファイルだった場合にはtrueにする


        /// <summary>
        /// Primary screen size, taken once when the form is constructed; Shown uses it to shrink a
        /// form taller than the screen.
        /// </summary>
        int screenHeight = Screen.PrimaryScreen.Bounds.Height;
        int screenWidth = Screen.PrimaryScreen.Bounds.Width;

        /// <summary>
        /// Write-only, and it must be set before the form loads, because Load copies the value into
        /// the title box.
        /// </summary>
        public string LedName
        {
            set
            {
                m_strLedName = value;
            }
        }

        // 接続状態のアイコン設定
        public Bitmap ConnectState
        {
            // Replaces the connection icon and repaints it at once; the picture box starts hidden.
            set
            {
                picConState.Image = value;
                picConState.Refresh();
            }
        }

        /// <summary>
        /// 指定されたイメージのサムネールを作成する
        /// </summary>
        /// <param name="image">元となるイメージオブジェクト</param>
        /// <param name="w">サムネールの横幅。px</param>
        /// <param name="h">サムネールの高さ。px</param>
        /// <returns>作成されたサムネールのイメージオブジェクト</returns>
        private Image CreateThumbnail(Image image, int w, int h)
        {
            // The canvas is returned to the caller, who owns it; only the Graphics object is
            // disposed here.
            Bitmap canvas = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(canvas);
            //背景を白で塗りつぶし
            g.FillRectangle(new SolidBrush(Color.White), 0, 0, w, h);
            //imgを指定したサイズの中央に配置するための座標を計算
            float fw = (float)w / (float)image.Width;
            float fh = (float)h / (float)image.Height;
            //画像がはみ出さないように縮小率は小さい方に合わせる
            float scale;
            // The smaller ratio keeps the whole image inside the canvas. Example: a 200x100 image
            // into a 100x100 canvas gives fw 0.5 and fh 1.0, so scale is 0.5. The image is drawn
            // 100x50 at (0, 25), with white bands above and below.
            if (fw < fh)
            {
                scale = fw;
            }
            else
            {
                scale = fh;
            }
            fw = image.Width * scale;
            fh = image.Height * scale;
            //画像が中央に表示されるように座標を計算し、描画処理
            g.DrawImage(image, (w - fw) / 2, (h - fh) / 2, fw, fh);
            //リソース開放
            g.Dispose();
            return canvas;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="in_frmTinyCommand"></param>
        public frmLEDEditor(frmTinyCommand in_frmTinyCommand)
        {
            // InitializeComponent must run first, because every later line uses the controls it
            // creates.
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;

            m_frmTinyCommand = in_frmTinyCommand;
            m_liLEDInfo = new List<LEDInfo>();
            // A second LED panel, kept hidden and sized 217x136, linked back to this form and to
            // the main form. It is not added to this form's Controls here.
            m_ucTmpPanel = new ucLEDPanel();
            m_ucTmpPanel.Visible = false;
            m_ucTmpPanel.Size = new Size(217, 136);
            m_ucTmpPanel.m_frmLEDEditor = this;       // フォーム自身のインスタンスを渡す

            // Hooks clicks on the edit panel's cells; Load later subscribes LEDPreview to the
            // panel's LEDClicked event.
            ucEditPanel.AddClickEvent();

            // 表示パターン指定コンボボックスの初期化
            cmbMode.Items.Add(LED_PATTERN_NORMAL);
            cmbMode.Items.Add(LED_PATTERN_REVERSE);
            cmbMode.Items.Add(LED_PATTERN_BLINK);
            cmbMode.Items.Add(LED_PATTERN_R_SCROLL);
            cmbMode.Items.Add(LED_PATTERN_L_SCROLL);
            cmbMode.Items.Add(LED_PATTERN_D_SCROLL);
            cmbMode.Items.Add(LED_PATTERN_U_SCROLL);
            // Setting the index raises cmbMode_SelectedIndexChanged, but bInitIndex is still
            // false, so no file is written and no preview is sent.
            cmbMode.SelectedIndex = 0;

            m_nPreviewMode = 0;          // Palro本体
            m_bBright = false;
            m_nSelectHoldRow = 0;
            m_ucTmpPanel.setMainForm(m_frmTinyCommand);

            // The three sample LEDs next to the instructions are fixed: the inline sample is dark,
            // the all-on sample is lit and the all-off sample is dark.
            lblLED1.LEDValue = false;
            lblLED1.RefleshLED();
            lblLEDON.LEDValue = true;
            lblLEDON.RefleshLED();
            lblLEDOFF.LEDValue = false;
            lblLEDOFF.RefleshLED();


        }

        #region 汎用メソッド

        /// <summary>
        /// プレビュー用LEDファイルのパス
        /// </summary>
        /// <returns></returns>
        private string GetLedFilePath()
        {
            // The same file is written by MakeLEDFile, btnSave_Click and btnBack_Click and read by
            // convertLed in Load, so both a new and an opened pattern pass through it.
            return System.IO.Path.GetTempPath() + "\\tmp.led";
        }


        /// <summary>
        /// タイマーの有効・無効を切り替える
        /// </summary>
        /// <param name="value"></param>
        private void SetEnableTimer(bool value)
        {
            // Enabling first resets the interval to 300 ms and then starts the timer; disabling
            // stops it. The Enabled assignment then matches the flag either way.
            if (value)
            {
                timer1.Interval = 300;
                // タイマ始動
                timer1.Start();
            }
            else
            {
                timer1.Stop();
            }
            timer1.Enabled = value;
        }

        #region LED輝度値情報
        /// <summary>
        /// 表示パターンリストにパターンを追加
        /// </summary>
        private void AddLEDPattern()
        {
        }

        /// <summary>
        /// 表示パターンリストの内容を変更
        /// </summary>
        private void UpdateLEDPattern()
        {
        }


        /// <summary>
        /// 表示パターンリストのパターンを削除
        /// </summary>
        private void DeleteLEDPattern(int index)
        {
        }


        /// <summary>
        /// コンボボックスのインデックス設定
        /// </summary>
        /// <param name="index"></param>
        private void SetFocusItem(int index)
        {
        }

        /// <summary>
        /// listviewの選択行番号
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public static int GetSelectedRowListView(ListView lv)
        {
            // Returns the first entry of the selected indices, or -1 when nothing is selected.
            int selectedRow = -1;
            if (lv.SelectedIndices.Count > 0)
                selectedRow = lv.SelectedIndices[0];
            return selectedRow;
        }

        #endregion

        #endregion

        #region Event
        /// <summary>
        /// this.Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmLEDEditor_Load(object sender, EventArgs e)
        {
            // 新規ボタン押下の場合
            CreateNewData();

            // Order matters here. CreateNewData first clears the panel and resets the mode. An
            // opened pattern is then loaded over that from the temp file, while a new one writes
            // the cleared panel to that file.
            txtLedTitle.Text = m_strLedName;

            // From here on each cell click calls LEDPreview, which rewrites the temp file and asks
            // the owner to preview it.
            ucEditPanel.LEDClicked += LEDPreview;

            if (bOpenNewLedFile == false)
            {	//新規ファイルでない場合
                // convertLed returns up to seven row strings; SetLEDData and RefleshLED then show
                // them on the panel.
                List<string> ledRows = convertLed(this.GetLedFilePath());
                ucEditPanel.SetLEDData(ledRows);
                ucEditPanel.RefleshLED();
            }
            else
            {
                MakeLEDFile(this.GetLedFilePath());
            }

            // Owner must be a frmTinyCommand, set before the form is shown. Another owner type
            // makes this cast throw, and no owner leaves ftc null for the next call.
            frmTinyCommand ftc = (frmTinyCommand)Owner;
            ftc.LEDPreview(sender, e);
            // Set last, so the setup steps above never count as user edits or send extra previews.
            bInitIndex = true;
        }

        #endregion
        
        /// <summary>
        /// タイトル選択操作
        /// </summary>
        private void frmLEDEditor_Shown(object sender, EventArgs e)
        {
            // When the form is taller than the primary screen, it is resized to the full screen
            // size and scroll bars take over.
            if (screenHeight < this.Size.Height)
            {
                this.Height = screenHeight;
                this.Width = screenWidth;
                this.AutoScroll = true;
            }

            if (bOpenNewLedFile == true)
            {			//新規ファイルだった場合
                // A new pattern starts with no focused control, while an opened one puts focus in
                // the title box.
                this.ActiveControl = null;
            }
            else
            {	//新規ファイルでない場合
                txtLedTitle.Focus();
            }
        }

        /// <summary>
        /// フォームClosing時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmLEDEditor_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // 起動完了フラグを解除する
            bInitIndex = false;
        }

        #region ツールボタン

        /// <summary>
        /// 新規保持データボタン 押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmNewData_Click(object sender, EventArgs e)
        {
            CreateNewData();
        }

        /// <summary>
        /// 置換保持データボタン 押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmReplace_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 追加保持データボタン 押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmHold_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 解除保持データボタン 押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDelete_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region フォームボタン
        /// <summary>
        /// フォーム終了処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFormClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region パターン操作

        /// <summary>
        /// 全て覚える押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLightOn_Click(object sender, EventArgs e)
        {
            SetLightOn(sender, e);
        }

        /// <summary>
        /// Shared by the all-on sample LED, its label and the button handler. It lights every cell
        /// and, once loading is done, rewrites the temp file and previews it on the owner.
        /// </summary>
        private void SetLightOn(object sender, EventArgs e)
        {
            ucEditPanel.SetAllValue(true);

            // Before Load finishes, the panel changes only on screen, with no file write or
            // preview.
            if (bInitIndex == true)
            {
                MakeLEDFile(GetLedFilePath());
                frmTinyCommand ftc = (frmTinyCommand)Owner;
                ftc.LEDPreview(sender, e);
            }
        }

        /// <summary>
        /// 全て忘れる押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLightOff_Click(object sender, EventArgs e)
        {
            SetLightOff(sender, e);
        }

        /// <summary>
        /// Mirror of SetLightOn with every cell turned off; the inline sample LED is also wired
        /// here through its click handler.
        /// </summary>
        private void SetLightOff(object sender, EventArgs e)
        {
            ucEditPanel.SetAllValue(false);
            if (bInitIndex == true)
            {
                MakeLEDFile(GetLedFilePath());
                frmTinyCommand ftc = (frmTinyCommand)Owner;
                ftc.LEDPreview(sender, e);
            }
        }


        /// <summary>
        /// 再生ボタン 押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            PlayLed();
        }

        /// <summary>
        /// LEDを再生する
        /// </summary>
        public void PlayLed()
        {
            int interval = 0;
            ConfigInfo bright = new ConfigInfo();
            ConfigInfo mode = new ConfigInfo();
            var paramLED = new List<string>();
            GetLEDConfig(ref bright, ref interval, ref mode, ref paramLED);
        }

        /// <summary>
        /// 停止ボタン 押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            StopLed();
        }

        /// <summary>
        /// LED停止
        /// </summary>
        public void StopLed()
        {
        }
        #endregion

        #region ツールストリップメニュー 実装

        /// <summary>
        /// 新規データ処理
        /// </summary>
        private void CreateNewData()
        {
            // Clears every cell, shows the panel's LED labels and resets the mode to index 0, the
            // plain display.
            ucEditPanel.SetAllValue(false);
            ucEditPanel.SetLEDLabelVisible(true);
            cmbMode.SelectedIndex = 0;
            AddLEDPattern();
        }

        #endregion

        #region プロジェクト

        /// <summary>
        /// コンボボックス、インデックス、コンフィグを取得します
        /// </summary>
        /// <param name="bright"> 輝度情報 </param>
        /// <param name="paramLED"></param>
        /// <param name="interval"></param>
        /// <param name="mode"></param>
        private void GetLEDConfig(ref ConfigInfo bright, ref int interval, ref ConfigInfo mode, ref List<string> paramLED)
        {
            // interval always comes back as 0, and brightness always as value 1 with the high
            // constant, whatever the caller passed in.
            interval = 0;
            bright.nVlaue = -1;
            bright.sConst = string.Empty;

            bright.nVlaue = 1;
            bright.sConst = "Sapie::BRIGHT_HIGH";

            mode.nVlaue = -1;
            mode.sConst = string.Empty;
            // The mode is chosen by comparing the selected item's text with the LED_PATTERN_*
            // texts, not by index. Example: index 3 holds the right-scroll text and yields value
            // 4. If no text matches, mode stays -1 with an empty constant. SelectedIndex must be
            // valid, since -1 makes the Items lookup throw.
            if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_NORMAL) == 0)
            {
                mode.nVlaue = 0;
                mode.sConst = "Sapie::FACE_LED_MODE_NORMAL";
            }
            else if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_REVERSE) == 0)
            {
                mode.nVlaue = 1;
                mode.sConst = "Sapie::FACE_LED_MODE_INVERT";
            }
            else if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_BLINK) == 0)
            {
                mode.nVlaue = 2;
                mode.sConst = "Sapie::FACE_LED_MODE_BLINK";
            }
            else if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_R_SCROLL) == 0)
            {
                mode.nVlaue = 4;
                mode.sConst = "Sapie::FACE_LED_MODE_SCROLL_RIGHT";
            }
            else if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_L_SCROLL) == 0)
            {
                mode.nVlaue = 5;
                mode.sConst = "Sapie::FACE_LED_MODE_SCROLL_LEFT";
            }
            else if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_D_SCROLL) == 0)
            {
                mode.nVlaue = 6;
                mode.sConst = "Sapie::FACE_LED_MODE_SCROLL_DOWN";
            }
            else if (cmbMode.Items[cmbMode.SelectedIndex].ToString().CompareTo(LED_PATTERN_U_SCROLL) == 0)
            {
                mode.nVlaue = 7;
                mode.sConst = "Sapie::FACE_LED_MODE_SCROLL_UP";
            }

            // A null list is replaced and an existing one cleared, so rows never pile up between
            // calls. The panel then fills the list through the ref parameter.
            if (paramLED == null)
            {
                paramLED = new List<string>();
            }
            else
            {
                paramLED.Clear();
            }

            ucEditPanel.GetLEDData(ref paramLED);
        }

        /// <summary>
        /// Palroプレビュー操作
        /// </summary>
        /// <param name="bright">輝度</param>
        /// <param name="interval">間隔(ms)</param>
        /// <param name="mode">表示モード</param>
        /// <param name="paramLED">ＬＥＤ配列</param>
        private void PlayPalro(int bright, int interval, int mode, List<string> paramLED)
        {
            CXmlFormatterLEDAPI.CreateLEDOnXml(bright, interval, mode, paramLED);
        }

        /// <summary>
        /// PC単体プレビュー操作
        /// </summary>
        /// <param name="bright"></param>
        /// <returns></returns>
        private void PlayLocal(int bright)
        {
            // Only BRIGHT_PATTERN.FULL (1) sets m_bBright; 0, -1 or any other value clears it.
            if (bright == (int)BRIGHT_PATTERN.FULL)
                m_bBright = true;
            else
                m_bBright = false;
        }

        /// <summary>
        /// タイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        #endregion

        private void lvHoldData_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        private void PrevTest_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region ソース表示
        private void btnSourceShow_Click(object sender, EventArgs e)
        {
            MakeLEDPattern(true);
        }

        /// <summary>
        /// ソース表示ラベル押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkLblSourceShow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MakeLEDPattern(true);
        }

        /// <summary>
        /// LEDパターンのソースを作成する
        /// </summary>
        /// <returns></returns>
        private string MakeLEDPattern(bool fShowDialog)
        {
            // Builds the pattern text. GetLEDConfig reads the current settings and rows, and a
            // frmSourceShow formats the brightness constant, interval, mode constant and rows.
            // MakeLEDFile, btnSave_Click and btnBack_Click all save exactly the text returned
            // here.
            ConfigInfo bright = new ConfigInfo();
            int interval = 0;
            ConfigInfo mode = new ConfigInfo();
            List<string> ledRows = new List<string>();
            GetLEDConfig(ref bright, ref interval, ref mode, ref ledRows);
            frmSourceShow fss = new frmSourceShow();
            fss.ShowLEDParamerter(bright.sConst, interval, mode.sConst, ledRows);

            return fss.GetSoucrce();
        }

        #endregion

        private void button_SaveAs_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            button_SaveAs_Click(sender, e);
        }

        /// <summary>
        /// LEDプレビューをごっそり上部から実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LEDPreview(object sender, EventArgs e)
        {
            // Handler for the edit panel's LEDClicked event, subscribed in Load. It writes the
            // current pattern and asks the owner to preview it, without checking bInitIndex.
            MakeLEDFile(this.GetLedFilePath());
            frmTinyCommand ftc = (frmTinyCommand)Owner;
            ftc.LEDPreview(sender, e);
        }

        private void lblSaveFile_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// LEDファイルを作成する。
        /// </summary>
        /// <param name="sFilePath"></param>
        public void MakeLEDFile(string sFilePath)
        {
            // Any failure while building or writing the text is swallowed, so the file keeps its
            // previous contents.
            try
            {
                // UTF-8 is used for every write here and for the read in convertLed, so the
                // encodings agree.
                Encoding enc = Encoding.GetEncoding("utf-8");
                string strBuf = MakeLEDPattern(false);

                File.WriteAllText(sFilePath, strBuf, enc);
            }
            catch (Exception)
            {
            }

            // 起動処理が完了していた場合
            if (bInitIndex == true)
            {
                // bUserEdit is set even when the write failed. During Load it stays false, because
                // bInitIndex is not yet true.
                bUserEdit = true;
            }
        }


        // コンボボックスが変更された場合
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 起動処理が完了していた場合
            if (bInitIndex == true)
            {
                // After loading, each mode change is written and previewed at once.
                MakeLEDFile(this.GetLedFilePath());
                frmTinyCommand ftc = (frmTinyCommand)Owner;
                ftc.LEDPreview(sender, e);
            }
        }

        private void lblOpenFile_Click(object sender, EventArgs e)
        {
        }


        // 「覚える」ボタン押下時の処理
        private void lblNewLEDSave_Click(object sender, EventArgs e)
        {
        }

        #region btnSave_Click
        // 「覚える」ボタン押下時の処理

        /// <summary>
        /// LED覚える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Starts true and is passed by ref; the save goes on only if IsCheckConnecting leaves
            // it true, and this handler then shows no message of its own.
            bool bCheckConnect = true;

            //ＰＣ－ＰＡＬＲＯ接続状態チェック
            ((frmTinyCommand)Owner).IsCheckConnecting(ref bCheckConnect);
            if (!bCheckConnect)
                return;

            //名前が何も入力されていなかったら
            if (txtLedTitle.Text.Trim() == string.Empty)
            {
                // A name of only spaces counts as empty; the untrimmed text is what gets stored.
                MessageBox.Show("名前を入力してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtLedTitle.Focus();
                return;
            }

            // The temp file is rewritten right before the save, so it matches the panel at the
            // moment of saving.
            Encoding enc = Encoding.GetEncoding("utf-8");
            string strBuf = MakeLEDPattern(false);

            File.WriteAllText(GetLedFilePath(), strBuf, enc);


            // The flag is "1" when the title differs from the name the editor opened with and "0"
            // when it is the same. Example: opened as smile and saved as smile2 gives "1". A new
            // pattern starts with an empty name, so any non-empty title gives "1".
            string strNewFlg = "1";
            if (txtLedTitle.Text == m_strLedName)
            {   //新規格納でない場合
                strNewFlg = "0";
            }

            // Element 0 carries the title and element 1 the flag; ThreadSave reads only those two.
            object[] arrobj = new object[3];
            arrobj[0] = txtLedTitle.Text;
            arrobj[1] = strNewFlg;

            this.m_dlgPalroMsgBox = new dlgPalroMsgBox();
            this.m_dlgPalroMsgBox.StartPosition = FormStartPosition.CenterScreen;

            this.m_dlgPalroMsgBox.SetMessageNum = 3;
            this.m_dlgPalroMsgBox.Show(this);
            // Disabling the form keeps a second save from starting while the worker runs.
            // ThreadSave enables it again only when the save does not succeed.
            this.Enabled = false;

            m_thSave = new Thread(ThreadSave);
            m_thSave.Start(arrobj);
        }

        /// <summary>
        /// LEDを覚えさせるスレッド処理
        /// </summary>
        /// <param name="args"></param>
        private void ThreadSave(object args)
        {
            // Runs on the worker thread; args is the object array built by the caller.
            try
            {
                object[] parray = (object[])args;
                // The messages are paced by sleeps on the worker thread: 5 seconds before the
                // owner call and 5 more after a success.
                this.m_dlgPalroMsgBox.SetMessage_1("", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_AFTER_CHAR);
                Thread.Sleep(1000);
                this.m_dlgPalroMsgBox.SetMessage_1("ＬＥＤを", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_AFTER_CHAR);
                Thread.Sleep(2000);
                this.m_dlgPalroMsgBox.SetMessage_1("ＬＥＤを覚えていますので...", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NEXT_LINE);
                Thread.Sleep(2000);
                this.m_dlgPalroMsgBox.SetMessage_2("ちょっとお待ちください。", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NEXT_LINE);

                // UpdateNewLed gets the title and the flag. Only a true result refreshes the
                // owner's list, shows the final message and sets DialogResult to OK. On false
                // nothing more happens here, and the finally block restores the form.
                if (((frmTinyCommand)Owner).UpdateNewLed((string)parray[0], (string)parray[1]))
                {


                    ((frmTinyCommand)Owner).ModifyLedList();

                    Thread.Sleep(3000);
                    this.m_dlgPalroMsgBox.SetMessage_3("覚えました。", dlgPalroMsgBox.PALRO_MSG_TYPE.ANI_NONE);
                    Thread.Sleep(2000);
                    this.m_dlgPalroMsgBox.DoClose();
                    // Nulling the field makes the finally block skip its close and enable step
                    // after a success.
                    this.m_dlgPalroMsgBox = null;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;

                }

            }
            catch (Exception ex)
            {
                // Invoke runs the message box on the UI thread, with this form as its owner.
                this.Invoke(new MethodInvoker(delegate { MessageBox.Show(this, "ＬＥＤを覚えられませんでした。\r\n" + ex.Message, strAplname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));
            }
            finally
            {
                // On failure or an exception, the dialog is still closed here, DialogResult
                // stays unset and the form is enabled again, so the user can save once more or leave.
                if (this.m_dlgPalroMsgBox != null)
                {
                    this.m_dlgPalroMsgBox.DoClose();
                    this.m_dlgPalroMsgBox = null;
                    this.Invoke(new MethodInvoker(delegate { this.Enabled = true; }));
                }
                this.m_thSave = null;
            }

        }
        #endregion



        /// <summary>
        /// Cancel button. It decides whether the edited pattern must be offered for saving before
        /// the editor is left.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            //戻る
            bool bCheck = false;

            // With no regeneration since loading and the same name, the form closes with OK at
            // once and nothing is saved.
            if (bUserEdit == false && txtLedTitle.Text == m_strLedName)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            //メッセージ表示
            DialogResult retResult = MessageBox.Show("作成中のLEDを覚えますか？", strAplname,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            //「はい」ボタンがクリックされた時は、上書き重複チェックに移る
            if (retResult == System.Windows.Forms.DialogResult.Yes)
            {
                // Yes goes through the same checks as btnSave_Click; a failed connection check or
                // an empty name leaves the editor open.
                bool bCheckConnect = true;

                //ＰＣ－ＰＡＬＲＯ接続状態チェック
                ((frmTinyCommand)Owner).IsCheckConnecting(ref bCheckConnect);
                if (!bCheckConnect)
                    return;

                //名前がなにも入力されていなかったら
                if (txtLedTitle.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("名前を入力してください。", strAplname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    bCheck = false;
                }
                else
                {
                    bCheck = true;
                }
            }
            //「いいえ」ボタンがクリックされた時は、何もしない
            else if (retResult == System.Windows.Forms.DialogResult.No)
            {
                // No closes with OK without writing or storing anything.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
            else
            {
                // Cancel, or closing the box, keeps the editor open.
                bCheck = false;
                return;
            }

            // 上書き確認ダイアログを実行
            if (bCheck)
            {
                try
                {
                    // Same save steps as btnSave_Click, but any exception while writing the file
                    // or starting the worker is ignored here.
                    Encoding enc = Encoding.GetEncoding("utf-8");
                    string strBuf = MakeLEDPattern(false);
                    File.WriteAllText(GetLedFilePath(), strBuf, enc);

                    string strNewFlg = "1";
                    if (txtLedTitle.Text == m_strLedName)
                    {   //新規格納でない場合
                        strNewFlg = "0";
                    }

                    object[] arrobj = new object[3];
                    arrobj[0] = txtLedTitle.Text;
                    arrobj[1] = strNewFlg;

                    this.m_dlgPalroMsgBox = new dlgPalroMsgBox();
                    this.m_dlgPalroMsgBox.StartPosition = FormStartPosition.CenterScreen;

                    this.m_dlgPalroMsgBox.SetMessageNum = 3;
                    this.m_dlgPalroMsgBox.Show(this);
                    this.Enabled = false;

                    m_thSave = new Thread(ThreadSave);
                    m_thSave.Start(arrobj);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 指定したLEDファイルを読み込み、LEDデータのリストに変換する。
        /// </summary>
        /// <param name="sFile">LEDファイル</param>
        /// <returns>LEDデータのリスト</returns>
        private List<string> convertLed(string sFile)
        {

            // The rows read so far are returned, so on any error, a missing file included, the
            // list may be empty or partial.
            List<string> returnValue = new List<string>();
            try
            {
                // Expects a header line followed by at least seven data lines. With a shorter file
                // ReadLine returns null, the Split call throws and the catch returns the rows
                // gathered until then.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(sFile, Encoding.GetEncoding("utf-8")))
                {
                    // １行目は飛ばす
                    sr.ReadLine();

                    // スペース、コンマ、タブをカットする
                    char[] charSplit = new char[] { ' ', ',', '\t', '\r', '\n', '{', '}' };

                    // ７行分取り出す
                    for (int loop = 0; loop < 7; loop++)
                    {
                        // file1行目とリスト0行をスペース区切りで取得する。
                        string[] arrLED1 = sr.ReadLine().Split(charSplit);

                        // はじめは空文字をいれておく
                        string rowText = string.Empty;

                        // スペース、コンマ、タブをカットする
                        foreach (string piece in arrLED1)
                        {
                            // Splitting on the separators and joining the pieces drops them.
                            // Example: the line "{0, 1, 1, 0}," becomes "0110".
                            rowText += piece;
                        }

                        returnValue.Add(rowText);
                    }

                    sr.Close();
                }
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void picConState_MouseUp(object sender, MouseEventArgs e)
        {
            // Mouse-up on the connection icon is passed unchanged to the owner's handler.
            frmTinyCommand ftc = (frmTinyCommand)Owner;
            ftc.pbConState_MouseUp(sender, e);
        }

        private void lblLEDON_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button acts; clicks with any other button are ignored, here and in the
            // three handlers below.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                SetLightOn(sender, e);
            }
        }

        private void lblLEDOFF_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                SetLightOff(sender, e);
            }
        }

        /// <summary>
        /// The text labels beside the sample LEDs act like the samples themselves.
        /// </summary>
        private void lblLightOn_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                SetLightOn(sender, e);
            }
        }

        private void lblLightOff_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                SetLightOff(sender, e);
            }
        }

    }
}
