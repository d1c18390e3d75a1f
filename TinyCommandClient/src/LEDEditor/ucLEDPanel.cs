/*
 * Shows an editable 7-row by 12-column grid of lblLED cells over a PictureBox and manipulates
 * their on/off states. Every cell is found by its control name through Controls[name], so the
 * designer name pattern lblLEDrrcc is what ties a row and column to a cell. The constructor hides
 * the corner cells listed in DISABLE_LED. GetLEDData and SetLEDData turn the grid into and out of
 * one "0"/"1" string per row. Preview applies one animation step (blink toggle or a wrapping
 * one-cell scroll) and then redraws with a brightness flag. BlinkIni must run before Blink,
 * because Blink alternates between all-off and the snapshot that BlinkIni stores in m_bBlinkFlg
 * and m_bBlinkData.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace LEDEditor
{
    /// <summary>
    /// ucLEDDrawPanel に対する概要の説明です。
    /// </summary>
    public class ucLEDPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// LEDラベル名
        /// </summary>
        private const string LABEL_NAME = "lblLED{0:00}{1:00}";

        /// <summary>
        /// LEDラベル縦位置最大数
        /// </summary>
        private const int ROW_MAX = 7;

        /// <summary>
        /// LEDラベル横位置最大数
        /// </summary>
        private const int COL_MAX = 12;

        //
        // ブリンク用
        //
        private bool m_bBlinkFlg;                   // ブリンク用フラグ
        /// <summary>
        /// Snapshot taken by BlinkIni, indexed [row - 1, column - 1], so it has ROW_MAX by COL_MAX
        /// entries.
        /// </summary>
        private bool[,] m_bBlinkData;               // ブリンク用バッファ        

        /// <summary>
        /// LED最大数以外のラベル名
        /// </summary>
        private readonly string[] DISABLE_LED = { 
                                                "0101","0102","0103","0110","0111","0112", 
                                                "0201","0202","0211","0212",
                                                "0301","0312",
                                                "0501","0512",
                                                "0601","0602","0611","0612",
                                                "0701","0702","0703","0710","0711","0712",
                                                };
        
        /// <summary>
        /// 親フォーム
        /// </summary>
        public frmLEDEditor m_frmLEDEditor;

        /// <summary>
        /// Mainフォーム
        /// </summary>
        private TinyCommandClient.frmTinyCommand m_frmTinyCommand;

        /// <summary>
        /// LEDクリックで点灯状態が変わったときに発生します。
        /// </summary>
        public event EventHandler LEDClicked;

        /// <summary>
        /// Mainフォームを設定する
        /// </summary>
        public void setMainForm(TinyCommandClient.frmTinyCommand frm)
        {
            m_frmTinyCommand = frm;
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Each field name ends in a two-digit row and a two-digit column, for example lblLED0712
        /// is row 7, column 12. LABEL_NAME rebuilds these names, so renaming a cell breaks every
        /// lookup by position.
        /// </summary>
        protected lblLED lblLED0712;
        protected lblLED lblLED0711;
        protected lblLED lblLED0710;
        protected lblLED lblLED0709;
        protected lblLED lblLED0708;
        protected lblLED lblLED0707;
        protected lblLED lblLED0706;
        protected lblLED lblLED0705;
        protected lblLED lblLED0704;
        protected lblLED lblLED0703;
        protected lblLED lblLED0702;
        protected lblLED lblLED0701;
        protected lblLED lblLED0612;
        protected lblLED lblLED0611;
        protected lblLED lblLED0610;
        protected lblLED lblLED0609;
        protected lblLED lblLED0608;
        protected lblLED lblLED0607;
        protected lblLED lblLED0606;
        protected lblLED lblLED0605;
        protected lblLED lblLED0604;
        protected lblLED lblLED0603;
        protected lblLED lblLED0602;
        protected lblLED lblLED0601;
        protected lblLED lblLED0512;
        protected lblLED lblLED0511;
        protected lblLED lblLED0510;
        protected lblLED lblLED0509;
        protected lblLED lblLED0508;
        protected lblLED lblLED0507;
        protected lblLED lblLED0506;
        protected lblLED lblLED0505;
        protected lblLED lblLED0504;
        protected lblLED lblLED0503;
        protected lblLED lblLED0502;
        protected lblLED lblLED0501;
        protected lblLED lblLED0412;
        protected lblLED lblLED0411;
        protected lblLED lblLED0410;
        protected lblLED lblLED0409;
        protected lblLED lblLED0408;
        protected lblLED lblLED0407;
        protected lblLED lblLED0406;
        protected lblLED lblLED0405;
        protected lblLED lblLED0404;
        protected lblLED lblLED0403;
        protected lblLED lblLED0402;
        protected lblLED lblLED0401;
        protected lblLED lblLED0312;
        protected lblLED lblLED0311;
        protected lblLED lblLED0310;
        protected lblLED lblLED0309;
        protected lblLED lblLED0308;
        protected lblLED lblLED0307;
        protected lblLED lblLED0306;
        protected lblLED lblLED0305;
        protected lblLED lblLED0304;
        protected lblLED lblLED0303;
        protected lblLED lblLED0302;
        protected lblLED lblLED0301;
        protected lblLED lblLED0212;
        protected lblLED lblLED0211;
        protected lblLED lblLED0210;
        protected lblLED lblLED0209;
        protected lblLED lblLED0208;
        protected lblLED lblLED0207;
        protected lblLED lblLED0206;
        protected lblLED lblLED0205;
        protected lblLED lblLED0204;
        protected lblLED lblLED0203;
        protected lblLED lblLED0202;
        protected lblLED lblLED0201;
        protected lblLED lblLED0112;
        protected lblLED lblLED0111;
        protected lblLED lblLED0110;
        protected lblLED lblLED0109;
        protected lblLED lblLED0108;
        protected lblLED lblLED0107;
        protected lblLED lblLED0106;
        protected lblLED lblLED0105;
        protected lblLED lblLED0104;
        protected lblLED lblLED0103;
        protected lblLED lblLED0102;
        protected lblLED lblLED0101;
        /// <summary>
        /// Added to Controls after all the labels, so it sits below them in the z-order and the
        /// cells draw on top of the picture.
        /// </summary>
        private PictureBox picPalro;

        /// <summary>
        /// ucLEDDrawPanel クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ucLEDPanel()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // 初期化
            m_bBlinkFlg = false;
            // Sized from the same constants as the loops, so BlinkIni and Blink never index
            // outside it.
            m_bBlinkData = new bool[ROW_MAX, COL_MAX];

            // Only lblLED children are touched; the PictureBox is skipped by the type test below.
            foreach (Control t in Controls)
            {
                if (t is lblLED)          // lblLEDのみ
                {
                    var ledLabel = (lblLED)t;
                    // Border, empty text and fixed size are forced here, so the designer values
                    // for these properties are overridden at run time.
                    ledLabel.BorderStyle = BorderStyle.FixedSingle;
                    ledLabel.Text = string.Empty;
                    ledLabel.AutoSize = false;

                    // ラベル表示対象外のラベルを非表示にする
                    foreach (var s in DISABLE_LED)
                    {
                        // The digits after "lblLED" are exactly four characters, so a four-digit
                        // entry can only match at that position and acts as an exact row/column
                        // match. For example, "0103" hides lblLED0103 but no other cell.
                        if (ledLabel.Name.IndexOf(s) >= 0)
                        {
                            // 24 of the 84 cells are hidden this way: 6 in rows 1 and 7, 4 in rows
                            // 2 and 6, 2 in rows 3 and 5, and none in row 4, leaving 60 usable
                            // cells.
                            ledLabel.Visible = false;       // 非表示
                            break;
                        }
                    }
                }
            }

            // 初期化
            SetAllValue(false);     // 全消灯
        }

        /// <summary>
        /// ラベルクリックイベントを追加
        /// </summary>
        public void AddClickEvent()
        {
            // Every lblLED gets the handler, including hidden cells, which cannot be clicked while
            // hidden.
            foreach (Control t in Controls)
            {
                if (t is lblLED)          // lblLEDのみ
                {
                    t.Click += lblLED_Click;
                }
            }
        }

        /// <summary>
        /// LED表示切り替え
        /// </summary>
        /// <param name="visible">表示状態</param>
        public void SetLEDLabelVisible(bool visible)
        {
            // Shows or hides the grid as a whole while keeping the DISABLE_LED cells hidden
            // whatever visible is.
            foreach (Control t in Controls)
            {
                if (t is lblLED)          // lblLEDのみ
                {
                    var ledLabel = (lblLED) t;

                    // ラベル表示対象内のラベルのみ処理する
                    var isDisabled = false;
                    foreach (var s in DISABLE_LED)
                    {
                        if (ledLabel.Name.IndexOf(s) >= 0)
                        {
                            ledLabel.Visible = false;        // 非表示
                            isDisabled = true;
                            break;
                        }
                    }

                    // Only cells outside DISABLE_LED follow the requested state. Passing true
                    // therefore never reveals the cut-off corners.
                    if (isDisabled == false)
                    {
                        ledLabel.Visible = visible;
                    }
                }
            }
        }

        /// <summary>
        /// すべての点灯状態を設定する
        /// </summary>
        /// <param name="value">
        /// true:ON
        /// false:OFF
        /// </param>
        public void SetAllValue(bool value)
        {
            // Called from the constructor with false to start from all off, and from Blink to
            // switch the grid off.
            foreach (Control t in Controls)
            {
                if (t is lblLED)          // lblLEDのみ
                {
                    var ledLabel = (lblLED)t;
                    // Cells whose Visible reads false, such as the DISABLE_LED corners, keep their
                    // current value and are not redrawn.
                    if (ledLabel.Visible == false) continue;  // 非表示なら何もしない

                    ledLabel.LEDValue = value;      // 点灯状態を設定
                    // The value alone does not change what is drawn; each cell is redrawn right
                    // after it is set.
                    ledLabel.RefleshLED();          // 再描画
                }
            }
        }

        /// <summary>
        /// LEDの点灯状態を取得する
        /// </summary>
        /// <param name="ledArray">点灯状態の配列(1行を表す文字列は12文字)</param>
        public void GetLEDData(ref List<string> ledArray)
        {
            // The caller's list is emptied first, so it always ends with exactly ROW_MAX strings.
            ledArray.Clear();

            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                var sb = new StringBuilder();
                for (var intCol = 1; intCol <= COL_MAX; intCol++)
                {
                    // Hidden cells are read too, so each string always has COL_MAX characters. For
                    // example, a row with only columns 4 and 5 lit gives "000110000000".
                    sb.Append(((lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)]).LEDValue ? "1" : "0");
                }
                ledArray.Add(sb.ToString());
            }
        }

        /// <summary>
        /// LEDの点灯状態を設定する
        /// </summary>
        /// <param name="ledArray">点灯状態の配列(1行を表す文字列は12文字)</param>
        public void SetLEDData(List<string> ledArray)
        {
            // Row i of the list maps to row i + 1 of the grid and character j maps to column j +
            // 1. The list may hold at most 7 strings of at most 12 characters, since longer input
            // names a cell that does not exist. Shorter input leaves the remaining cells
            // unchanged.
            for (var intRow = 0; intRow < ledArray.Count; intRow++)
            {
                // Only the character "0" turns a cell off; any other character turns it on. No
                // redraw happens here.
                for (var intCol = 0; intCol < ledArray[intRow].Length; intCol++)
                {
                    ((lblLED)Controls[string.Format(LABEL_NAME, intRow + 1, intCol + 1)]).LEDValue = (ledArray[intRow].Substring(intCol, 1).CompareTo("0") == 0) ? false : true;
                }
            }
        }

        /// <summary>
        /// プレビューを行う
        /// </summary>
        /// <param name="type">プレビュータイプ</param>
        /// <param name="bBright"></param>
        public void Preview(int type, bool bBright)
        {
            // Types 0, 1, 3 and any unlisted value change no cell, so they only redraw with the
            // new brightness.
            switch (type)
            {
                case 0:             // 通常
                    break;
                case 2:             // ブリンク
                    Blink();
                    break;
                case 1:
                    break;
                case 4:             // スクロール右
                    ScrollRight();
                    break;
                case 5:             // スクロール左
                    ScrollLeft();
                    break;
                case 6:             // スクロール下
                    ScrollDown();
                    break;
                case 7:             // スクロール上
                    ScrollUp();
                    break;
                default:
                    break;
            }

            // 描画
            RefleshLED(bBright);
        }

        /// <summary>
        /// 反転
        /// </summary>
        public void Reverse()
        {
            // Flips every cell, hidden corners included, without redrawing.
            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                for (var intCol = 1; intCol <= COL_MAX; intCol++)
                {
                    var label = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)];
                    label.LEDValue = !label.LEDValue;
                }
            }
        }

        /// <summary>
        /// ブリンク
        /// </summary>
        public void BlinkIni()
        {
            // LEDブリンク用のデータを退避
            m_bBlinkFlg = true;
            // Setting the flag to true makes the next Blink call switch everything off, so the
            // pattern disappears first and comes back on the call after.
            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                for (var intCol = 1; intCol <= COL_MAX; intCol++)
                {
                    var label = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)];
                    m_bBlinkData[intRow - 1, intCol - 1] = label.LEDValue;
                }
            }
        }

        /// <summary>
        /// ブリンク
        /// </summary>
        public void Blink()
        {
            // The flag alternates on every call: true means the next step blanks the grid, false
            // means the next step restores the snapshot saved by BlinkIni.
            if (m_bBlinkFlg)
            {
                // 全消灯
                SetAllValue(false);
            }
            else
            {
                // 退避していたデータを元に戻す
                for (var intRow = 1; intRow <= ROW_MAX; intRow++)
                {
                    for (var intCol = 1; intCol <= COL_MAX; intCol++)
                    {
                        ((lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)]).LEDValue = m_bBlinkData[intRow - 1, intCol - 1];
                    }
                }
            }

            // The flag is toggled after acting, so successive Preview(2, ...) calls give off,
            // restore, off, restore.
            m_bBlinkFlg = !m_bBlinkFlg;
        }

        /// <summary>
        /// 左スクロール
        /// </summary>
        private void ScrollLeft()
        {
            // Column 1 of every row is saved first, because the shift below overwrites it before
            // it can wrap around.
            var arrValue = new List<bool>();
            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, intRow, 1)];
                arrValue.Add(label.LEDValue);
            }

            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                // The loop runs upward so each cell copies from its right-hand neighbour before
                // that neighbour is overwritten. For example, a row 1,0,0,...,0 becomes
                // 0,0,...,0,1 after the wrap.
                for (var intCol = 1; intCol < COL_MAX; intCol++)
                {
                    var label1 = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)];
                    var label2 = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol + 1)];
                    label1.LEDValue = label2.LEDValue;
                }
            }

            // The saved first column wraps into column 12, so no lit cell is lost.
            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, intRow, COL_MAX)];
                label.LEDValue = arrValue[intRow - 1];
            }
        }

        /// <summary>
        /// 右スクロール
        /// </summary>
        private void ScrollRight()
        {
            // Mirror of ScrollLeft: column 12 is saved first, because it is the column the shift
            // overwrites.
            var arrValue = new List<bool>();
            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, intRow, COL_MAX)];
                arrValue.Add(label.LEDValue);
            }

            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                // Runs downward so each cell copies from its left-hand neighbour while that
                // neighbour still holds its old value.
                for (var intCol = COL_MAX; intCol > 1; intCol--)
                {
                    var label1 = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)];
                    var label2 = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol - 1)];
                    label1.LEDValue = label2.LEDValue;
                }
            }

            // The saved last column wraps into column 1.
            for (var intRow = 1; intRow <= ROW_MAX; intRow++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, intRow, 1)];
                label.LEDValue = arrValue[intRow - 1];
            }
        }

        /// <summary>
        /// 上スクロール
        /// </summary>
        private void ScrollUp()
        {
            // Row 1 is saved because the upward shift overwrites it first.
            var arrValue = new List<bool>();
            for (var intCol = 1; intCol <= COL_MAX; intCol++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, 1, intCol)];
                arrValue.Add(label.LEDValue);
            }

            // Ascending rows so each row copies from the row below before that row changes.
            for (var intRow = 1; intRow < ROW_MAX; intRow++)
            {
                for (var intCol = 1; intCol <= COL_MAX; intCol++)
                {
                    var label1 = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)];
                    var label2 = (lblLED)Controls[string.Format(LABEL_NAME, intRow + 1, intCol)];
                    label1.LEDValue = label2.LEDValue;
                }
            }

            // The saved top row wraps into row 7.
            for (var intCol = 1; intCol <= COL_MAX; intCol++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, ROW_MAX, intCol)];
                label.LEDValue = arrValue[intCol - 1];
            }
        }

        /// <summary>
        /// 下スクロール
        /// </summary>
        private void ScrollDown()
        {
            // Row 7 is saved because the downward shift overwrites it first.
            var arrValue = new List<bool>();
            for (var intCol = 1; intCol <= COL_MAX; intCol++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, ROW_MAX, intCol)];
                arrValue.Add(label.LEDValue);
            }

            // Descending rows so each row copies from the row above while it is still unchanged.
            for (var intRow = ROW_MAX ; intRow > 1; intRow--)
            {
                for (var intCol = 1; intCol <= COL_MAX; intCol++)
                {
                    var label1 = (lblLED)Controls[string.Format(LABEL_NAME, intRow, intCol)];
                    var label2 = (lblLED)Controls[string.Format(LABEL_NAME, intRow - 1, intCol)];
                    label1.LEDValue = label2.LEDValue;
                }
            }

            // The saved bottom row wraps into row 1.
            for (var intCol = 1; intCol <= COL_MAX; intCol++)
            {
                var label = (lblLED)Controls[string.Format(LABEL_NAME, 1, intCol)];
                label.LEDValue = arrValue[intCol - 1];
            }
        }

        /// <summary>
        /// このコントロールの点灯状態をほかの描画コントロールへコピーする
        /// </summary>
        /// <param name="dest">コピー先のuc</param>
        public void Copy(ref ucLEDPanel dest)
        {
            // Cells are paired by control name, so dest must contain a lblLED with each of these
            // names. Values are copied without redrawing dest.
            foreach (Control ctrl in Controls)
            {
                if (ctrl is lblLED)          // lblLEDのみ
                {
                    var label = (lblLED)ctrl;
                    ((lblLED)dest.Controls[label.Name]).LEDValue = label.LEDValue;
                }
            }
        }

        /// <summary>
        /// LEDの点灯状態を更新する
        /// </summary>
        public void RefleshLED()
        {
            // Redraws every cell, hidden ones included, with its current brightness.
            foreach (Control t in Controls)
            {
                if (t is lblLED)          // lblLEDのみ
                {
                    var label = (lblLED)t;
                    label.RefleshLED();
                }
            }
        }

        /// <summary>
        /// LEDの点灯状態を更新する
        /// </summary>
        public void RefleshLED(bool bBright)
        {
            // Used by Preview after each animation step.
            foreach (Control t in Controls)
            {
                if (t is lblLED)          // lblLEDのみ
                {
                    var label = (lblLED)t;
                    // Brightness is applied to every cell, hidden corners included, before each
                    // redraw.
                    label.BrightValue = bBright;
                    label.RefleshLED();
                }
            }
        }

        /// <summary>
        /// Handles clicks on individual cells, wired by AddClickEvent and by the designer for
        /// lblLED0101.
        /// </summary>
        private void lblLED_Click(object sender, EventArgs e)
        {
            // The as-cast leaves the handler doing nothing if it is wired to some other kind of
            // control.
            var ledLabel = sender as lblLED;
            if (ledLabel != null)
            {
                // The cell updates its own state; this panel then only reports the change.
                ledLabel.ChangeLEDCell(); // LEDの状態変更
                // The event is raised only when someone has subscribed, so a panel without
                // listeners still toggles cells.
                if (LEDClicked != null)
                {
                    // The panel, not the clicked cell, is passed as the sender, so listeners learn
                    // that the grid changed but not which cell.
                    LEDClicked(this, e);
                }
            }
        }

        /// <summary>
        /// 使用されているリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class then disposes the child controls, including the labels and the
            // PictureBox.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.picPalro = new System.Windows.Forms.PictureBox();
            this.lblLED0712 = new LEDEditor.lblLED();
            this.lblLED0711 = new LEDEditor.lblLED();
            this.lblLED0710 = new LEDEditor.lblLED();
            this.lblLED0709 = new LEDEditor.lblLED();
            this.lblLED0708 = new LEDEditor.lblLED();
            this.lblLED0707 = new LEDEditor.lblLED();
            this.lblLED0706 = new LEDEditor.lblLED();
            this.lblLED0705 = new LEDEditor.lblLED();
            this.lblLED0704 = new LEDEditor.lblLED();
            this.lblLED0703 = new LEDEditor.lblLED();
            this.lblLED0702 = new LEDEditor.lblLED();
            this.lblLED0701 = new LEDEditor.lblLED();
            this.lblLED0612 = new LEDEditor.lblLED();
            this.lblLED0611 = new LEDEditor.lblLED();
            this.lblLED0610 = new LEDEditor.lblLED();
            this.lblLED0609 = new LEDEditor.lblLED();
            this.lblLED0608 = new LEDEditor.lblLED();
            this.lblLED0607 = new LEDEditor.lblLED();
            this.lblLED0606 = new LEDEditor.lblLED();
            this.lblLED0605 = new LEDEditor.lblLED();
            this.lblLED0604 = new LEDEditor.lblLED();
            this.lblLED0603 = new LEDEditor.lblLED();
            this.lblLED0602 = new LEDEditor.lblLED();
            this.lblLED0601 = new LEDEditor.lblLED();
            this.lblLED0512 = new LEDEditor.lblLED();
            this.lblLED0511 = new LEDEditor.lblLED();
            this.lblLED0510 = new LEDEditor.lblLED();
            this.lblLED0509 = new LEDEditor.lblLED();
            this.lblLED0508 = new LEDEditor.lblLED();
            this.lblLED0507 = new LEDEditor.lblLED();
            this.lblLED0506 = new LEDEditor.lblLED();
            this.lblLED0505 = new LEDEditor.lblLED();
            this.lblLED0504 = new LEDEditor.lblLED();
            this.lblLED0503 = new LEDEditor.lblLED();
            this.lblLED0502 = new LEDEditor.lblLED();
            this.lblLED0501 = new LEDEditor.lblLED();
            this.lblLED0412 = new LEDEditor.lblLED();
            this.lblLED0411 = new LEDEditor.lblLED();
            this.lblLED0410 = new LEDEditor.lblLED();
            this.lblLED0409 = new LEDEditor.lblLED();
            this.lblLED0408 = new LEDEditor.lblLED();
            this.lblLED0407 = new LEDEditor.lblLED();
            this.lblLED0406 = new LEDEditor.lblLED();
            this.lblLED0405 = new LEDEditor.lblLED();
            this.lblLED0404 = new LEDEditor.lblLED();
            this.lblLED0403 = new LEDEditor.lblLED();
            this.lblLED0402 = new LEDEditor.lblLED();
            this.lblLED0401 = new LEDEditor.lblLED();
            this.lblLED0312 = new LEDEditor.lblLED();
            this.lblLED0311 = new LEDEditor.lblLED();
            this.lblLED0310 = new LEDEditor.lblLED();
            this.lblLED0309 = new LEDEditor.lblLED();
            this.lblLED0308 = new LEDEditor.lblLED();
            this.lblLED0307 = new LEDEditor.lblLED();
            this.lblLED0306 = new LEDEditor.lblLED();
            this.lblLED0305 = new LEDEditor.lblLED();
            this.lblLED0304 = new LEDEditor.lblLED();
            this.lblLED0303 = new LEDEditor.lblLED();
            this.lblLED0302 = new LEDEditor.lblLED();
            this.lblLED0301 = new LEDEditor.lblLED();
            this.lblLED0212 = new LEDEditor.lblLED();
            this.lblLED0211 = new LEDEditor.lblLED();
            this.lblLED0210 = new LEDEditor.lblLED();
            this.lblLED0209 = new LEDEditor.lblLED();
            this.lblLED0208 = new LEDEditor.lblLED();
            this.lblLED0207 = new LEDEditor.lblLED();
            this.lblLED0206 = new LEDEditor.lblLED();
            this.lblLED0205 = new LEDEditor.lblLED();
            this.lblLED0204 = new LEDEditor.lblLED();
            this.lblLED0203 = new LEDEditor.lblLED();
            this.lblLED0202 = new LEDEditor.lblLED();
            this.lblLED0201 = new LEDEditor.lblLED();
            this.lblLED0112 = new LEDEditor.lblLED();
            this.lblLED0111 = new LEDEditor.lblLED();
            this.lblLED0110 = new LEDEditor.lblLED();
            this.lblLED0109 = new LEDEditor.lblLED();
            this.lblLED0108 = new LEDEditor.lblLED();
            this.lblLED0107 = new LEDEditor.lblLED();
            this.lblLED0106 = new LEDEditor.lblLED();
            this.lblLED0105 = new LEDEditor.lblLED();
            this.lblLED0104 = new LEDEditor.lblLED();
            this.lblLED0103 = new LEDEditor.lblLED();
            this.lblLED0102 = new LEDEditor.lblLED();
            this.lblLED0101 = new LEDEditor.lblLED();
            ((System.ComponentModel.ISupportInitialize)(this.picPalro)).BeginInit();
            this.SuspendLayout();
            // 
            // picPalro
            // 
            this.picPalro.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPalro.Location = new System.Drawing.Point(-12, -3);
            this.picPalro.Name = "picPalro";
            this.picPalro.Size = new System.Drawing.Size(550, 518);
            this.picPalro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPalro.TabIndex = 168;
            this.picPalro.TabStop = false;
            // 
            // lblLED0712
            // 
            this.lblLED0712.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0712.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0712.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0712.BrightValue = false;
            this.lblLED0712.LEDValue = false;
            this.lblLED0712.Location = new System.Drawing.Point(340, 271);
            this.lblLED0712.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0712.Name = "lblLED0712";
            this.lblLED0712.Size = new System.Drawing.Size(12, 12);
            this.lblLED0712.TabIndex = 167;
            // 
            // lblLED0711
            // 
            this.lblLED0711.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0711.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0711.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0711.BrightValue = false;
            this.lblLED0711.LEDValue = false;
            this.lblLED0711.Location = new System.Drawing.Point(324, 271);
            this.lblLED0711.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0711.Name = "lblLED0711";
            this.lblLED0711.Size = new System.Drawing.Size(12, 12);
            this.lblLED0711.TabIndex = 166;
            // 
            // lblLED0710
            // 
            this.lblLED0710.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0710.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0710.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0710.BrightValue = false;
            this.lblLED0710.LEDValue = false;
            this.lblLED0710.Location = new System.Drawing.Point(308, 271);
            this.lblLED0710.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0710.Name = "lblLED0710";
            this.lblLED0710.Size = new System.Drawing.Size(12, 12);
            this.lblLED0710.TabIndex = 165;
            // 
            // lblLED0709
            // 
            this.lblLED0709.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0709.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0709.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0709.BrightValue = false;
            this.lblLED0709.LEDValue = false;
            this.lblLED0709.Location = new System.Drawing.Point(292, 271);
            this.lblLED0709.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0709.Name = "lblLED0709";
            this.lblLED0709.Size = new System.Drawing.Size(12, 12);
            this.lblLED0709.TabIndex = 164;
            // 
            // lblLED0708
            // 
            this.lblLED0708.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0708.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0708.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0708.BrightValue = false;
            this.lblLED0708.LEDValue = false;
            this.lblLED0708.Location = new System.Drawing.Point(276, 271);
            this.lblLED0708.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0708.Name = "lblLED0708";
            this.lblLED0708.Size = new System.Drawing.Size(12, 12);
            this.lblLED0708.TabIndex = 163;
            // 
            // lblLED0707
            // 
            this.lblLED0707.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0707.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0707.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0707.BrightValue = false;
            this.lblLED0707.LEDValue = false;
            this.lblLED0707.Location = new System.Drawing.Point(260, 271);
            this.lblLED0707.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0707.Name = "lblLED0707";
            this.lblLED0707.Size = new System.Drawing.Size(12, 12);
            this.lblLED0707.TabIndex = 162;
            // 
            // lblLED0706
            // 
            this.lblLED0706.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0706.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0706.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0706.BrightValue = false;
            this.lblLED0706.LEDValue = false;
            this.lblLED0706.Location = new System.Drawing.Point(244, 271);
            this.lblLED0706.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0706.Name = "lblLED0706";
            this.lblLED0706.Size = new System.Drawing.Size(12, 12);
            this.lblLED0706.TabIndex = 161;
            // 
            // lblLED0705
            // 
            this.lblLED0705.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0705.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0705.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0705.BrightValue = false;
            this.lblLED0705.LEDValue = false;
            this.lblLED0705.Location = new System.Drawing.Point(228, 271);
            this.lblLED0705.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0705.Name = "lblLED0705";
            this.lblLED0705.Size = new System.Drawing.Size(12, 12);
            this.lblLED0705.TabIndex = 160;
            // 
            // lblLED0704
            // 
            this.lblLED0704.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0704.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0704.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0704.BrightValue = false;
            this.lblLED0704.LEDValue = false;
            this.lblLED0704.Location = new System.Drawing.Point(212, 271);
            this.lblLED0704.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0704.Name = "lblLED0704";
            this.lblLED0704.Size = new System.Drawing.Size(12, 12);
            this.lblLED0704.TabIndex = 159;
            // 
            // lblLED0703
            // 
            this.lblLED0703.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0703.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0703.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0703.BrightValue = false;
            this.lblLED0703.LEDValue = false;
            this.lblLED0703.Location = new System.Drawing.Point(196, 271);
            this.lblLED0703.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0703.Name = "lblLED0703";
            this.lblLED0703.Size = new System.Drawing.Size(12, 12);
            this.lblLED0703.TabIndex = 158;
            // 
            // lblLED0702
            // 
            this.lblLED0702.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0702.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0702.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0702.BrightValue = false;
            this.lblLED0702.LEDValue = false;
            this.lblLED0702.Location = new System.Drawing.Point(180, 271);
            this.lblLED0702.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0702.Name = "lblLED0702";
            this.lblLED0702.Size = new System.Drawing.Size(12, 12);
            this.lblLED0702.TabIndex = 157;
            // 
            // lblLED0701
            // 
            this.lblLED0701.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0701.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0701.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0701.BrightValue = false;
            this.lblLED0701.LEDValue = false;
            this.lblLED0701.Location = new System.Drawing.Point(164, 271);
            this.lblLED0701.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0701.Name = "lblLED0701";
            this.lblLED0701.Size = new System.Drawing.Size(12, 12);
            this.lblLED0701.TabIndex = 156;
            // 
            // lblLED0612
            // 
            this.lblLED0612.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0612.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0612.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0612.BrightValue = false;
            this.lblLED0612.LEDValue = false;
            this.lblLED0612.Location = new System.Drawing.Point(340, 255);
            this.lblLED0612.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0612.Name = "lblLED0612";
            this.lblLED0612.Size = new System.Drawing.Size(12, 12);
            this.lblLED0612.TabIndex = 155;
            // 
            // lblLED0611
            // 
            this.lblLED0611.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0611.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0611.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0611.BrightValue = false;
            this.lblLED0611.LEDValue = false;
            this.lblLED0611.Location = new System.Drawing.Point(324, 255);
            this.lblLED0611.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0611.Name = "lblLED0611";
            this.lblLED0611.Size = new System.Drawing.Size(12, 12);
            this.lblLED0611.TabIndex = 154;
            // 
            // lblLED0610
            // 
            this.lblLED0610.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0610.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0610.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0610.BrightValue = false;
            this.lblLED0610.LEDValue = false;
            this.lblLED0610.Location = new System.Drawing.Point(308, 255);
            this.lblLED0610.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0610.Name = "lblLED0610";
            this.lblLED0610.Size = new System.Drawing.Size(12, 12);
            this.lblLED0610.TabIndex = 153;
            // 
            // lblLED0609
            // 
            this.lblLED0609.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0609.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0609.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0609.BrightValue = false;
            this.lblLED0609.LEDValue = false;
            this.lblLED0609.Location = new System.Drawing.Point(292, 255);
            this.lblLED0609.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0609.Name = "lblLED0609";
            this.lblLED0609.Size = new System.Drawing.Size(12, 12);
            this.lblLED0609.TabIndex = 152;
            // 
            // lblLED0608
            // 
            this.lblLED0608.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0608.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0608.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0608.BrightValue = false;
            this.lblLED0608.LEDValue = false;
            this.lblLED0608.Location = new System.Drawing.Point(276, 255);
            this.lblLED0608.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0608.Name = "lblLED0608";
            this.lblLED0608.Size = new System.Drawing.Size(12, 12);
            this.lblLED0608.TabIndex = 151;
            // 
            // lblLED0607
            // 
            this.lblLED0607.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0607.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0607.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0607.BrightValue = false;
            this.lblLED0607.LEDValue = false;
            this.lblLED0607.Location = new System.Drawing.Point(260, 255);
            this.lblLED0607.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0607.Name = "lblLED0607";
            this.lblLED0607.Size = new System.Drawing.Size(12, 12);
            this.lblLED0607.TabIndex = 150;
            // 
            // lblLED0606
            // 
            this.lblLED0606.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0606.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0606.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0606.BrightValue = false;
            this.lblLED0606.LEDValue = false;
            this.lblLED0606.Location = new System.Drawing.Point(244, 255);
            this.lblLED0606.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0606.Name = "lblLED0606";
            this.lblLED0606.Size = new System.Drawing.Size(12, 12);
            this.lblLED0606.TabIndex = 149;
            // 
            // lblLED0605
            // 
            this.lblLED0605.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0605.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0605.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0605.BrightValue = false;
            this.lblLED0605.LEDValue = false;
            this.lblLED0605.Location = new System.Drawing.Point(228, 255);
            this.lblLED0605.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0605.Name = "lblLED0605";
            this.lblLED0605.Size = new System.Drawing.Size(12, 12);
            this.lblLED0605.TabIndex = 148;
            // 
            // lblLED0604
            // 
            this.lblLED0604.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0604.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0604.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0604.BrightValue = false;
            this.lblLED0604.LEDValue = false;
            this.lblLED0604.Location = new System.Drawing.Point(212, 255);
            this.lblLED0604.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0604.Name = "lblLED0604";
            this.lblLED0604.Size = new System.Drawing.Size(12, 12);
            this.lblLED0604.TabIndex = 147;
            // 
            // lblLED0603
            // 
            this.lblLED0603.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0603.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0603.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0603.BrightValue = false;
            this.lblLED0603.LEDValue = false;
            this.lblLED0603.Location = new System.Drawing.Point(196, 255);
            this.lblLED0603.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0603.Name = "lblLED0603";
            this.lblLED0603.Size = new System.Drawing.Size(12, 12);
            this.lblLED0603.TabIndex = 146;
            // 
            // lblLED0602
            // 
            this.lblLED0602.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0602.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0602.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0602.BrightValue = false;
            this.lblLED0602.LEDValue = false;
            this.lblLED0602.Location = new System.Drawing.Point(180, 255);
            this.lblLED0602.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0602.Name = "lblLED0602";
            this.lblLED0602.Size = new System.Drawing.Size(12, 12);
            this.lblLED0602.TabIndex = 145;
            // 
            // lblLED0601
            // 
            this.lblLED0601.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0601.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0601.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0601.BrightValue = false;
            this.lblLED0601.LEDValue = false;
            this.lblLED0601.Location = new System.Drawing.Point(164, 255);
            this.lblLED0601.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0601.Name = "lblLED0601";
            this.lblLED0601.Size = new System.Drawing.Size(12, 12);
            this.lblLED0601.TabIndex = 144;
            // 
            // lblLED0512
            // 
            this.lblLED0512.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0512.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0512.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0512.BrightValue = false;
            this.lblLED0512.LEDValue = false;
            this.lblLED0512.Location = new System.Drawing.Point(340, 239);
            this.lblLED0512.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0512.Name = "lblLED0512";
            this.lblLED0512.Size = new System.Drawing.Size(12, 12);
            this.lblLED0512.TabIndex = 143;
            // 
            // lblLED0511
            // 
            this.lblLED0511.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0511.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0511.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0511.BrightValue = false;
            this.lblLED0511.LEDValue = false;
            this.lblLED0511.Location = new System.Drawing.Point(324, 239);
            this.lblLED0511.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0511.Name = "lblLED0511";
            this.lblLED0511.Size = new System.Drawing.Size(12, 12);
            this.lblLED0511.TabIndex = 142;
            // 
            // lblLED0510
            // 
            this.lblLED0510.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0510.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0510.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0510.BrightValue = false;
            this.lblLED0510.LEDValue = false;
            this.lblLED0510.Location = new System.Drawing.Point(308, 239);
            this.lblLED0510.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0510.Name = "lblLED0510";
            this.lblLED0510.Size = new System.Drawing.Size(12, 12);
            this.lblLED0510.TabIndex = 141;
            // 
            // lblLED0509
            // 
            this.lblLED0509.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0509.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0509.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0509.BrightValue = false;
            this.lblLED0509.LEDValue = false;
            this.lblLED0509.Location = new System.Drawing.Point(292, 239);
            this.lblLED0509.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0509.Name = "lblLED0509";
            this.lblLED0509.Size = new System.Drawing.Size(12, 12);
            this.lblLED0509.TabIndex = 140;
            // 
            // lblLED0508
            // 
            this.lblLED0508.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0508.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0508.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0508.BrightValue = false;
            this.lblLED0508.LEDValue = false;
            this.lblLED0508.Location = new System.Drawing.Point(276, 239);
            this.lblLED0508.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0508.Name = "lblLED0508";
            this.lblLED0508.Size = new System.Drawing.Size(12, 12);
            this.lblLED0508.TabIndex = 139;
            // 
            // lblLED0507
            // 
            this.lblLED0507.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0507.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0507.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0507.BrightValue = false;
            this.lblLED0507.LEDValue = false;
            this.lblLED0507.Location = new System.Drawing.Point(260, 239);
            this.lblLED0507.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0507.Name = "lblLED0507";
            this.lblLED0507.Size = new System.Drawing.Size(12, 12);
            this.lblLED0507.TabIndex = 138;
            // 
            // lblLED0506
            // 
            this.lblLED0506.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0506.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0506.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0506.BrightValue = false;
            this.lblLED0506.LEDValue = false;
            this.lblLED0506.Location = new System.Drawing.Point(244, 239);
            this.lblLED0506.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0506.Name = "lblLED0506";
            this.lblLED0506.Size = new System.Drawing.Size(12, 12);
            this.lblLED0506.TabIndex = 137;
            // 
            // lblLED0505
            // 
            this.lblLED0505.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0505.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0505.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0505.BrightValue = false;
            this.lblLED0505.LEDValue = false;
            this.lblLED0505.Location = new System.Drawing.Point(228, 239);
            this.lblLED0505.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0505.Name = "lblLED0505";
            this.lblLED0505.Size = new System.Drawing.Size(12, 12);
            this.lblLED0505.TabIndex = 136;
            // 
            // lblLED0504
            // 
            this.lblLED0504.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0504.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0504.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0504.BrightValue = false;
            this.lblLED0504.LEDValue = false;
            this.lblLED0504.Location = new System.Drawing.Point(212, 239);
            this.lblLED0504.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0504.Name = "lblLED0504";
            this.lblLED0504.Size = new System.Drawing.Size(12, 12);
            this.lblLED0504.TabIndex = 135;
            // 
            // lblLED0503
            // 
            this.lblLED0503.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0503.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0503.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0503.BrightValue = false;
            this.lblLED0503.LEDValue = false;
            this.lblLED0503.Location = new System.Drawing.Point(196, 239);
            this.lblLED0503.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0503.Name = "lblLED0503";
            this.lblLED0503.Size = new System.Drawing.Size(12, 12);
            this.lblLED0503.TabIndex = 134;
            // 
            // lblLED0502
            // 
            this.lblLED0502.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0502.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0502.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0502.BrightValue = false;
            this.lblLED0502.LEDValue = false;
            this.lblLED0502.Location = new System.Drawing.Point(180, 239);
            this.lblLED0502.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0502.Name = "lblLED0502";
            this.lblLED0502.Size = new System.Drawing.Size(12, 12);
            this.lblLED0502.TabIndex = 133;
            // 
            // lblLED0501
            // 
            this.lblLED0501.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0501.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0501.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0501.BrightValue = false;
            this.lblLED0501.LEDValue = false;
            this.lblLED0501.Location = new System.Drawing.Point(164, 239);
            this.lblLED0501.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0501.Name = "lblLED0501";
            this.lblLED0501.Size = new System.Drawing.Size(12, 12);
            this.lblLED0501.TabIndex = 132;
            // 
            // lblLED0412
            // 
            this.lblLED0412.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0412.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0412.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0412.BrightValue = false;
            this.lblLED0412.LEDValue = false;
            this.lblLED0412.Location = new System.Drawing.Point(340, 223);
            this.lblLED0412.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0412.Name = "lblLED0412";
            this.lblLED0412.Size = new System.Drawing.Size(12, 12);
            this.lblLED0412.TabIndex = 131;
            // 
            // lblLED0411
            // 
            this.lblLED0411.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0411.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0411.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0411.BrightValue = false;
            this.lblLED0411.LEDValue = false;
            this.lblLED0411.Location = new System.Drawing.Point(324, 223);
            this.lblLED0411.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0411.Name = "lblLED0411";
            this.lblLED0411.Size = new System.Drawing.Size(12, 12);
            this.lblLED0411.TabIndex = 130;
            // 
            // lblLED0410
            // 
            this.lblLED0410.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0410.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0410.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0410.BrightValue = false;
            this.lblLED0410.LEDValue = false;
            this.lblLED0410.Location = new System.Drawing.Point(308, 223);
            this.lblLED0410.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0410.Name = "lblLED0410";
            this.lblLED0410.Size = new System.Drawing.Size(12, 12);
            this.lblLED0410.TabIndex = 129;
            // 
            // lblLED0409
            // 
            this.lblLED0409.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0409.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0409.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0409.BrightValue = false;
            this.lblLED0409.LEDValue = false;
            this.lblLED0409.Location = new System.Drawing.Point(292, 223);
            this.lblLED0409.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0409.Name = "lblLED0409";
            this.lblLED0409.Size = new System.Drawing.Size(12, 12);
            this.lblLED0409.TabIndex = 128;
            // 
            // lblLED0408
            // 
            this.lblLED0408.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0408.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0408.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0408.BrightValue = false;
            this.lblLED0408.LEDValue = false;
            this.lblLED0408.Location = new System.Drawing.Point(276, 223);
            this.lblLED0408.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0408.Name = "lblLED0408";
            this.lblLED0408.Size = new System.Drawing.Size(12, 12);
            this.lblLED0408.TabIndex = 127;
            // 
            // lblLED0407
            // 
            this.lblLED0407.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0407.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0407.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0407.BrightValue = false;
            this.lblLED0407.LEDValue = false;
            this.lblLED0407.Location = new System.Drawing.Point(260, 223);
            this.lblLED0407.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0407.Name = "lblLED0407";
            this.lblLED0407.Size = new System.Drawing.Size(12, 12);
            this.lblLED0407.TabIndex = 126;
            // 
            // lblLED0406
            // 
            this.lblLED0406.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0406.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0406.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0406.BrightValue = false;
            this.lblLED0406.LEDValue = false;
            this.lblLED0406.Location = new System.Drawing.Point(244, 223);
            this.lblLED0406.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0406.Name = "lblLED0406";
            this.lblLED0406.Size = new System.Drawing.Size(12, 12);
            this.lblLED0406.TabIndex = 125;
            // 
            // lblLED0405
            // 
            this.lblLED0405.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0405.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0405.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0405.BrightValue = false;
            this.lblLED0405.LEDValue = false;
            this.lblLED0405.Location = new System.Drawing.Point(228, 223);
            this.lblLED0405.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0405.Name = "lblLED0405";
            this.lblLED0405.Size = new System.Drawing.Size(12, 12);
            this.lblLED0405.TabIndex = 124;
            // 
            // lblLED0404
            // 
            this.lblLED0404.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0404.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0404.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0404.BrightValue = false;
            this.lblLED0404.LEDValue = false;
            this.lblLED0404.Location = new System.Drawing.Point(212, 223);
            this.lblLED0404.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0404.Name = "lblLED0404";
            this.lblLED0404.Size = new System.Drawing.Size(12, 12);
            this.lblLED0404.TabIndex = 123;
            // 
            // lblLED0403
            // 
            this.lblLED0403.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0403.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0403.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0403.BrightValue = false;
            this.lblLED0403.LEDValue = false;
            this.lblLED0403.Location = new System.Drawing.Point(196, 223);
            this.lblLED0403.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0403.Name = "lblLED0403";
            this.lblLED0403.Size = new System.Drawing.Size(12, 12);
            this.lblLED0403.TabIndex = 122;
            // 
            // lblLED0402
            // 
            this.lblLED0402.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0402.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0402.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0402.BrightValue = false;
            this.lblLED0402.LEDValue = false;
            this.lblLED0402.Location = new System.Drawing.Point(180, 223);
            this.lblLED0402.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0402.Name = "lblLED0402";
            this.lblLED0402.Size = new System.Drawing.Size(12, 12);
            this.lblLED0402.TabIndex = 121;
            // 
            // lblLED0401
            // 
            this.lblLED0401.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0401.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0401.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0401.BrightValue = false;
            this.lblLED0401.LEDValue = false;
            this.lblLED0401.Location = new System.Drawing.Point(164, 223);
            this.lblLED0401.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0401.Name = "lblLED0401";
            this.lblLED0401.Size = new System.Drawing.Size(12, 12);
            this.lblLED0401.TabIndex = 120;
            // 
            // lblLED0312
            // 
            this.lblLED0312.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0312.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0312.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0312.BrightValue = false;
            this.lblLED0312.LEDValue = false;
            this.lblLED0312.Location = new System.Drawing.Point(340, 207);
            this.lblLED0312.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0312.Name = "lblLED0312";
            this.lblLED0312.Size = new System.Drawing.Size(12, 12);
            this.lblLED0312.TabIndex = 119;
            // 
            // lblLED0311
            // 
            this.lblLED0311.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0311.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0311.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0311.BrightValue = false;
            this.lblLED0311.LEDValue = false;
            this.lblLED0311.Location = new System.Drawing.Point(324, 207);
            this.lblLED0311.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0311.Name = "lblLED0311";
            this.lblLED0311.Size = new System.Drawing.Size(12, 12);
            this.lblLED0311.TabIndex = 118;
            // 
            // lblLED0310
            // 
            this.lblLED0310.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0310.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0310.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0310.BrightValue = false;
            this.lblLED0310.LEDValue = false;
            this.lblLED0310.Location = new System.Drawing.Point(308, 207);
            this.lblLED0310.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0310.Name = "lblLED0310";
            this.lblLED0310.Size = new System.Drawing.Size(12, 12);
            this.lblLED0310.TabIndex = 117;
            // 
            // lblLED0309
            // 
            this.lblLED0309.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0309.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0309.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0309.BrightValue = false;
            this.lblLED0309.LEDValue = false;
            this.lblLED0309.Location = new System.Drawing.Point(292, 207);
            this.lblLED0309.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0309.Name = "lblLED0309";
            this.lblLED0309.Size = new System.Drawing.Size(12, 12);
            this.lblLED0309.TabIndex = 116;
            // 
            // lblLED0308
            // 
            this.lblLED0308.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0308.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0308.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0308.BrightValue = false;
            this.lblLED0308.LEDValue = false;
            this.lblLED0308.Location = new System.Drawing.Point(276, 207);
            this.lblLED0308.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0308.Name = "lblLED0308";
            this.lblLED0308.Size = new System.Drawing.Size(12, 12);
            this.lblLED0308.TabIndex = 115;
            // 
            // lblLED0307
            // 
            this.lblLED0307.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0307.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0307.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0307.BrightValue = false;
            this.lblLED0307.LEDValue = false;
            this.lblLED0307.Location = new System.Drawing.Point(260, 207);
            this.lblLED0307.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0307.Name = "lblLED0307";
            this.lblLED0307.Size = new System.Drawing.Size(12, 12);
            this.lblLED0307.TabIndex = 114;
            // 
            // lblLED0306
            // 
            this.lblLED0306.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0306.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0306.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0306.BrightValue = false;
            this.lblLED0306.LEDValue = false;
            this.lblLED0306.Location = new System.Drawing.Point(244, 207);
            this.lblLED0306.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0306.Name = "lblLED0306";
            this.lblLED0306.Size = new System.Drawing.Size(12, 12);
            this.lblLED0306.TabIndex = 113;
            // 
            // lblLED0305
            // 
            this.lblLED0305.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0305.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0305.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0305.BrightValue = false;
            this.lblLED0305.LEDValue = false;
            this.lblLED0305.Location = new System.Drawing.Point(228, 207);
            this.lblLED0305.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0305.Name = "lblLED0305";
            this.lblLED0305.Size = new System.Drawing.Size(12, 12);
            this.lblLED0305.TabIndex = 112;
            // 
            // lblLED0304
            // 
            this.lblLED0304.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0304.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0304.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0304.BrightValue = false;
            this.lblLED0304.LEDValue = false;
            this.lblLED0304.Location = new System.Drawing.Point(212, 207);
            this.lblLED0304.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0304.Name = "lblLED0304";
            this.lblLED0304.Size = new System.Drawing.Size(12, 12);
            this.lblLED0304.TabIndex = 111;
            // 
            // lblLED0303
            // 
            this.lblLED0303.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0303.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0303.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0303.BrightValue = false;
            this.lblLED0303.LEDValue = false;
            this.lblLED0303.Location = new System.Drawing.Point(196, 207);
            this.lblLED0303.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0303.Name = "lblLED0303";
            this.lblLED0303.Size = new System.Drawing.Size(12, 12);
            this.lblLED0303.TabIndex = 110;
            // 
            // lblLED0302
            // 
            this.lblLED0302.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0302.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0302.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0302.BrightValue = false;
            this.lblLED0302.LEDValue = false;
            this.lblLED0302.Location = new System.Drawing.Point(180, 207);
            this.lblLED0302.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0302.Name = "lblLED0302";
            this.lblLED0302.Size = new System.Drawing.Size(12, 12);
            this.lblLED0302.TabIndex = 109;
            // 
            // lblLED0301
            // 
            this.lblLED0301.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0301.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0301.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0301.BrightValue = false;
            this.lblLED0301.LEDValue = false;
            this.lblLED0301.Location = new System.Drawing.Point(164, 207);
            this.lblLED0301.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0301.Name = "lblLED0301";
            this.lblLED0301.Size = new System.Drawing.Size(12, 12);
            this.lblLED0301.TabIndex = 108;
            // 
            // lblLED0212
            // 
            this.lblLED0212.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0212.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0212.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0212.BrightValue = false;
            this.lblLED0212.LEDValue = false;
            this.lblLED0212.Location = new System.Drawing.Point(340, 191);
            this.lblLED0212.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0212.Name = "lblLED0212";
            this.lblLED0212.Size = new System.Drawing.Size(12, 12);
            this.lblLED0212.TabIndex = 107;
            // 
            // lblLED0211
            // 
            this.lblLED0211.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0211.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0211.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0211.BrightValue = false;
            this.lblLED0211.LEDValue = false;
            this.lblLED0211.Location = new System.Drawing.Point(324, 191);
            this.lblLED0211.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0211.Name = "lblLED0211";
            this.lblLED0211.Size = new System.Drawing.Size(12, 12);
            this.lblLED0211.TabIndex = 106;
            // 
            // lblLED0210
            // 
            this.lblLED0210.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0210.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0210.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0210.BrightValue = false;
            this.lblLED0210.LEDValue = false;
            this.lblLED0210.Location = new System.Drawing.Point(308, 191);
            this.lblLED0210.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0210.Name = "lblLED0210";
            this.lblLED0210.Size = new System.Drawing.Size(12, 12);
            this.lblLED0210.TabIndex = 105;
            // 
            // lblLED0209
            // 
            this.lblLED0209.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0209.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0209.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0209.BrightValue = false;
            this.lblLED0209.LEDValue = false;
            this.lblLED0209.Location = new System.Drawing.Point(292, 191);
            this.lblLED0209.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0209.Name = "lblLED0209";
            this.lblLED0209.Size = new System.Drawing.Size(12, 12);
            this.lblLED0209.TabIndex = 104;
            // 
            // lblLED0208
            // 
            this.lblLED0208.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0208.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0208.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0208.BrightValue = false;
            this.lblLED0208.LEDValue = false;
            this.lblLED0208.Location = new System.Drawing.Point(276, 191);
            this.lblLED0208.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0208.Name = "lblLED0208";
            this.lblLED0208.Size = new System.Drawing.Size(12, 12);
            this.lblLED0208.TabIndex = 103;
            // 
            // lblLED0207
            // 
            this.lblLED0207.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0207.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0207.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0207.BrightValue = false;
            this.lblLED0207.LEDValue = false;
            this.lblLED0207.Location = new System.Drawing.Point(260, 191);
            this.lblLED0207.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0207.Name = "lblLED0207";
            this.lblLED0207.Size = new System.Drawing.Size(12, 12);
            this.lblLED0207.TabIndex = 102;
            // 
            // lblLED0206
            // 
            this.lblLED0206.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0206.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0206.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0206.BrightValue = false;
            this.lblLED0206.LEDValue = false;
            this.lblLED0206.Location = new System.Drawing.Point(244, 191);
            this.lblLED0206.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0206.Name = "lblLED0206";
            this.lblLED0206.Size = new System.Drawing.Size(12, 12);
            this.lblLED0206.TabIndex = 101;
            // 
            // lblLED0205
            // 
            this.lblLED0205.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0205.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0205.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0205.BrightValue = false;
            this.lblLED0205.LEDValue = false;
            this.lblLED0205.Location = new System.Drawing.Point(228, 191);
            this.lblLED0205.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0205.Name = "lblLED0205";
            this.lblLED0205.Size = new System.Drawing.Size(12, 12);
            this.lblLED0205.TabIndex = 100;
            // 
            // lblLED0204
            // 
            this.lblLED0204.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0204.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0204.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0204.BrightValue = false;
            this.lblLED0204.LEDValue = false;
            this.lblLED0204.Location = new System.Drawing.Point(212, 191);
            this.lblLED0204.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0204.Name = "lblLED0204";
            this.lblLED0204.Size = new System.Drawing.Size(12, 12);
            this.lblLED0204.TabIndex = 99;
            // 
            // lblLED0203
            // 
            this.lblLED0203.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0203.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0203.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0203.BrightValue = false;
            this.lblLED0203.LEDValue = false;
            this.lblLED0203.Location = new System.Drawing.Point(196, 191);
            this.lblLED0203.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0203.Name = "lblLED0203";
            this.lblLED0203.Size = new System.Drawing.Size(12, 12);
            this.lblLED0203.TabIndex = 98;
            // 
            // lblLED0202
            // 
            this.lblLED0202.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0202.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0202.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0202.BrightValue = false;
            this.lblLED0202.LEDValue = false;
            this.lblLED0202.Location = new System.Drawing.Point(180, 191);
            this.lblLED0202.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0202.Name = "lblLED0202";
            this.lblLED0202.Size = new System.Drawing.Size(12, 12);
            this.lblLED0202.TabIndex = 97;
            // 
            // lblLED0201
            // 
            this.lblLED0201.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0201.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0201.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0201.BrightValue = false;
            this.lblLED0201.LEDValue = false;
            this.lblLED0201.Location = new System.Drawing.Point(164, 191);
            this.lblLED0201.Margin = new System.Windows.Forms.Padding(2);
            this.lblLED0201.Name = "lblLED0201";
            this.lblLED0201.Size = new System.Drawing.Size(12, 12);
            this.lblLED0201.TabIndex = 96;
            // 
            // lblLED0112
            // 
            this.lblLED0112.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0112.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0112.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0112.BrightValue = false;
            this.lblLED0112.LEDValue = false;
            this.lblLED0112.Location = new System.Drawing.Point(340, 175);
            this.lblLED0112.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0112.Name = "lblLED0112";
            this.lblLED0112.Size = new System.Drawing.Size(12, 12);
            this.lblLED0112.TabIndex = 95;
            // 
            // lblLED0111
            // 
            this.lblLED0111.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0111.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0111.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0111.BrightValue = false;
            this.lblLED0111.LEDValue = false;
            this.lblLED0111.Location = new System.Drawing.Point(324, 175);
            this.lblLED0111.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0111.Name = "lblLED0111";
            this.lblLED0111.Size = new System.Drawing.Size(12, 12);
            this.lblLED0111.TabIndex = 94;
            // 
            // lblLED0110
            // 
            this.lblLED0110.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0110.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0110.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0110.BrightValue = false;
            this.lblLED0110.LEDValue = false;
            this.lblLED0110.Location = new System.Drawing.Point(308, 175);
            this.lblLED0110.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0110.Name = "lblLED0110";
            this.lblLED0110.Size = new System.Drawing.Size(12, 12);
            this.lblLED0110.TabIndex = 93;
            // 
            // lblLED0109
            // 
            this.lblLED0109.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0109.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0109.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0109.BrightValue = false;
            this.lblLED0109.LEDValue = false;
            this.lblLED0109.Location = new System.Drawing.Point(292, 175);
            this.lblLED0109.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0109.Name = "lblLED0109";
            this.lblLED0109.Size = new System.Drawing.Size(12, 12);
            this.lblLED0109.TabIndex = 92;
            // 
            // lblLED0108
            // 
            this.lblLED0108.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0108.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0108.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0108.BrightValue = false;
            this.lblLED0108.LEDValue = false;
            this.lblLED0108.Location = new System.Drawing.Point(276, 175);
            this.lblLED0108.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0108.Name = "lblLED0108";
            this.lblLED0108.Size = new System.Drawing.Size(12, 12);
            this.lblLED0108.TabIndex = 91;
            // 
            // lblLED0107
            // 
            this.lblLED0107.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0107.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0107.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0107.BrightValue = false;
            this.lblLED0107.LEDValue = false;
            this.lblLED0107.Location = new System.Drawing.Point(260, 175);
            this.lblLED0107.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0107.Name = "lblLED0107";
            this.lblLED0107.Size = new System.Drawing.Size(12, 12);
            this.lblLED0107.TabIndex = 90;
            // 
            // lblLED0106
            // 
            this.lblLED0106.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0106.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0106.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0106.BrightValue = false;
            this.lblLED0106.LEDValue = false;
            this.lblLED0106.Location = new System.Drawing.Point(244, 175);
            this.lblLED0106.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0106.Name = "lblLED0106";
            this.lblLED0106.Size = new System.Drawing.Size(12, 12);
            this.lblLED0106.TabIndex = 89;
            // 
            // lblLED0105
            // 
            this.lblLED0105.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0105.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0105.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0105.BrightValue = false;
            this.lblLED0105.LEDValue = false;
            this.lblLED0105.Location = new System.Drawing.Point(228, 175);
            this.lblLED0105.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0105.Name = "lblLED0105";
            this.lblLED0105.Size = new System.Drawing.Size(12, 12);
            this.lblLED0105.TabIndex = 88;
            // 
            // lblLED0104
            // 
            this.lblLED0104.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0104.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0104.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0104.BrightValue = false;
            this.lblLED0104.LEDValue = false;
            this.lblLED0104.Location = new System.Drawing.Point(212, 175);
            this.lblLED0104.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0104.Name = "lblLED0104";
            this.lblLED0104.Size = new System.Drawing.Size(12, 12);
            this.lblLED0104.TabIndex = 87;
            // 
            // lblLED0103
            // 
            this.lblLED0103.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0103.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0103.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0103.BrightValue = false;
            this.lblLED0103.LEDValue = false;
            this.lblLED0103.Location = new System.Drawing.Point(196, 175);
            this.lblLED0103.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0103.Name = "lblLED0103";
            this.lblLED0103.Size = new System.Drawing.Size(12, 12);
            this.lblLED0103.TabIndex = 86;
            // 
            // lblLED0102
            // 
            this.lblLED0102.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0102.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0102.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0102.BrightValue = false;
            this.lblLED0102.LEDValue = false;
            this.lblLED0102.Location = new System.Drawing.Point(180, 175);
            this.lblLED0102.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0102.Name = "lblLED0102";
            this.lblLED0102.Size = new System.Drawing.Size(12, 12);
            this.lblLED0102.TabIndex = 85;
            // 
            // lblLED0101
            // 
            this.lblLED0101.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLED0101.BackColor = System.Drawing.Color.Fuchsia;
            this.lblLED0101.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLED0101.BrightValue = false;
            this.lblLED0101.LEDValue = false;
            this.lblLED0101.Location = new System.Drawing.Point(164, 175);
            this.lblLED0101.Margin = new System.Windows.Forms.Padding(2, 3, 2, 2);
            this.lblLED0101.Name = "lblLED0101";
            this.lblLED0101.Size = new System.Drawing.Size(12, 12);
            this.lblLED0101.TabIndex = 84;
            this.lblLED0101.Click += new System.EventHandler(this.lblLED_Click);
            // 
            // ucLEDDrawPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLED0712);
            this.Controls.Add(this.lblLED0711);
            this.Controls.Add(this.lblLED0710);
            this.Controls.Add(this.lblLED0709);
            this.Controls.Add(this.lblLED0708);
            this.Controls.Add(this.lblLED0707);
            this.Controls.Add(this.lblLED0706);
            this.Controls.Add(this.lblLED0705);
            this.Controls.Add(this.lblLED0704);
            this.Controls.Add(this.lblLED0703);
            this.Controls.Add(this.lblLED0702);
            this.Controls.Add(this.lblLED0701);
            this.Controls.Add(this.lblLED0612);
            this.Controls.Add(this.lblLED0611);
            this.Controls.Add(this.lblLED0610);
            this.Controls.Add(this.lblLED0609);
            this.Controls.Add(this.lblLED0608);
            this.Controls.Add(this.lblLED0607);
            this.Controls.Add(this.lblLED0606);
            this.Controls.Add(this.lblLED0605);
            this.Controls.Add(this.lblLED0604);
            this.Controls.Add(this.lblLED0603);
            this.Controls.Add(this.lblLED0602);
            this.Controls.Add(this.lblLED0601);
            this.Controls.Add(this.lblLED0512);
            this.Controls.Add(this.lblLED0511);
            this.Controls.Add(this.lblLED0510);
            this.Controls.Add(this.lblLED0509);
            this.Controls.Add(this.lblLED0508);
            this.Controls.Add(this.lblLED0507);
            this.Controls.Add(this.lblLED0506);
            this.Controls.Add(this.lblLED0505);
            this.Controls.Add(this.lblLED0504);
            this.Controls.Add(this.lblLED0503);
            this.Controls.Add(this.lblLED0502);
            this.Controls.Add(this.lblLED0501);
            this.Controls.Add(this.lblLED0412);
            this.Controls.Add(this.lblLED0411);
            this.Controls.Add(this.lblLED0410);
            this.Controls.Add(this.lblLED0409);
            this.Controls.Add(this.lblLED0408);
            this.Controls.Add(this.lblLED0407);
            this.Controls.Add(this.lblLED0406);
            this.Controls.Add(this.lblLED0405);
            this.Controls.Add(this.lblLED0404);
            this.Controls.Add(this.lblLED0403);
            this.Controls.Add(this.lblLED0402);
            this.Controls.Add(this.lblLED0401);
            this.Controls.Add(this.lblLED0312);
            this.Controls.Add(this.lblLED0311);
            this.Controls.Add(this.lblLED0310);
            this.Controls.Add(this.lblLED0309);
            this.Controls.Add(this.lblLED0308);
            this.Controls.Add(this.lblLED0307);
            this.Controls.Add(this.lblLED0306);
            this.Controls.Add(this.lblLED0305);
            this.Controls.Add(this.lblLED0304);
            this.Controls.Add(this.lblLED0303);
            this.Controls.Add(this.lblLED0302);
            this.Controls.Add(this.lblLED0301);
            this.Controls.Add(this.lblLED0212);
            this.Controls.Add(this.lblLED0211);
            this.Controls.Add(this.lblLED0210);
            this.Controls.Add(this.lblLED0209);
            this.Controls.Add(this.lblLED0208);
            this.Controls.Add(this.lblLED0207);
            this.Controls.Add(this.lblLED0206);
            this.Controls.Add(this.lblLED0205);
            this.Controls.Add(this.lblLED0204);
            this.Controls.Add(this.lblLED0203);
            this.Controls.Add(this.lblLED0202);
            this.Controls.Add(this.lblLED0201);
            this.Controls.Add(this.lblLED0112);
            this.Controls.Add(this.lblLED0111);
            this.Controls.Add(this.lblLED0110);
            this.Controls.Add(this.lblLED0109);
            this.Controls.Add(this.lblLED0108);
            this.Controls.Add(this.lblLED0107);
            this.Controls.Add(this.lblLED0106);
            this.Controls.Add(this.lblLED0105);
            this.Controls.Add(this.lblLED0104);
            this.Controls.Add(this.lblLED0103);
            this.Controls.Add(this.lblLED0102);
            this.Controls.Add(this.lblLED0101);
            this.Controls.Add(this.picPalro);
            this.Name = "ucLEDDrawPanel";
            this.Size = new System.Drawing.Size(553, 520);
            ((System.ComponentModel.ISupportInitialize)(this.picPalro)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }   
}
