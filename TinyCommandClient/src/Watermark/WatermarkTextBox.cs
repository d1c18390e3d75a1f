using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Watermark
{
    /// <summary>
    /// テキストが空の場合に指定した文字列を表示するTextBoxコントロールです。
    /// The watermark is drawn as WatermarkRichTextBox draws it: while the box is empty and has no
    /// focus, WatermarkText is its text in WatermarkColor, and Text reads empty.
    /// Before a typed or pasted change, TextChanging is raised with the text the change would
    /// give; a handler that sets Cancel drops the change.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;
        private const int WM_PASTE = 0x0302;

        /// <summary>
        /// ウォーターマーク表示中かどうか。
        /// </summary>
        private bool empty;
        private Color _ForegroundColor;
        private string _WatermarkText;
        private Color _WatermarkColor;

        /// <summary>
        /// テキストが変更される前に発生します。
        /// </summary>
        public event EventHandler<TextChangingEventArgs> TextChanging;

        public WatermarkTextBox()
        {
            empty = true;
            _WatermarkText = string.Empty;
            _WatermarkColor = Color.DarkGray;
            _ForegroundColor = this.ForeColor;
        }

        protected override void WndProc(ref Message m)
        {
            char ch = (m.Msg == WM_CHAR) ? (char)m.WParam.ToInt32() : '\0';
            Keys key = (m.Msg == WM_KEYDOWN) ? (Keys)m.WParam.ToInt32() | Control.ModifierKeys : Keys.None;
            if (m.Msg == WM_PASTE || key == (Keys.Control | Keys.V) || key == (Keys.Shift | Keys.Insert))
            {
                // Windows pastes through WM_PASTE, Mono on the key itself. The paste is done here
                // with the clipboard read once: under Mono a second read right after gives nothing.
                string strPaste = Clipboard.GetText();
                if (strPaste != string.Empty && !IsChangeCanceled(strPaste, false))
                {
                    this.SelectedText = strPaste;
                }
                return;
            }
            // Ctrl+V's character (0x16) is dropped, as its key has pasted already. Other control
            // characters than backspace change no text.
            if (ch == '\x16' || ((ch == '\b' || ch >= ' ') && IsChangeCanceled((ch == '\b') ? string.Empty : ch.ToString(), ch == '\b')))
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Raises TextChanging with the text the input would give: the selection replaced by it,
        /// or for a backspace with no selection, the character before the caret removed.
        /// Returns true when a handler cancels the change.
        /// </summary>
        private bool IsChangeCanceled(string strInput, bool bBackspace)
        {
            int nStart = this.SelectionStart;
            int nLength = this.SelectionLength;
            if (bBackspace && nLength == 0 && 0 < nStart)
            {
                nStart--;
                nLength = 1;
            }
            TextChangingEventArgs e = new TextChangingEventArgs(this.Text.Remove(nStart, nLength).Insert(nStart, strInput));
            if (TextChanging != null)
            {
                TextChanging(this, e);
            }
            return e.Cancel;
        }

        protected override void OnEnter(EventArgs e)
        {
            if (this.empty)
            {
                // ウォーターマーク表示中なら、入力状態へ移行する。
                this.empty = false;
                base.ForeColor = _ForegroundColor;
                base.Text = string.Empty;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Leave handlers still read the user's text, not the watermark.
            base.OnLeave(e);
            if (base.Text == string.Empty && _WatermarkText != string.Empty)
            {
                ShowWatermark();
            }
        }

        /// <summary>
        /// ウォーターマークを表示する。
        /// </summary>
        private void ShowWatermark()
        {
            this.empty = true;
            base.ForeColor = _WatermarkColor;
            base.Text = _WatermarkText;
        }

        /// <summary>
        /// コントロールのテキストを取得または設定します。
        /// ウォーターマークを表示している場合は空の文字列を返します。
        /// </summary>
        public override string Text
        {
            get
            {
                return this.empty ? string.Empty : base.Text;
            }
            set
            {
                if (value == string.Empty && _WatermarkText != string.Empty && !this.Focused)
                {
                    ShowWatermark();
                }
                else
                {
                    // 入力状態とする。
                    this.empty = false;
                    base.ForeColor = _ForegroundColor;
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// A colour set while the watermark shows becomes the watermark colour, otherwise the
        /// colour of the input text (as in WatermarkRichTextBox).
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (empty)
                {
                    _WatermarkColor = value;
                }
                else
                {
                    _ForegroundColor = value;
                }
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// テキストが空の場合に表示する文字列を設定または取得します。
        /// </summary>
        [Category("表示")]
        [DefaultValue("")]
        public string WatermarkText
        {
            get
            {
                return _WatermarkText;
            }
            set
            {
                _WatermarkText = value;
                if (this.Text == string.Empty)
                {
                    // 表示中のウォーターマークを差し替える。
                    this.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// テキストが空の場合に表示する文字列の色を設定または取得します。
        /// </summary>
        [Category("表示")]
        [DefaultValue(typeof(Color), "DarkGray")]
        public Color WatermarkColor
        {
            get
            {
                return _WatermarkColor;
            }
            set
            {
                _WatermarkColor = value;
                if (empty)
                {
                    base.ForeColor = value;
                }
            }
        }
    }
}
