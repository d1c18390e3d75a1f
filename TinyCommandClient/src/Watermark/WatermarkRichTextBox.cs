/*
 * A RichTextBox that shows a placeholder string in its own color while it holds no real text. The
 * private empty flag records whether the displayed text is the placeholder, and the Text getter
 * reports an empty string in that state. Focus entry clears the placeholder, and focus loss
 * restores it when the box was left empty. These swaps go through SetBaseText, which keeps
 * Modified as it was and suppresses the ModifiedChanged notification for that restore. ForeColor
 * is split into two remembered colors, one for typed text and one for the placeholder, and the
 * setter picks which to update from the empty flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Watermark
{
    /// <summary>
    /// テキストが空の場合に指定した文字列を表示するRichTextBoxコントロールです。
    /// </summary>
    public class WatermarkRichTextBox : RichTextBox
    {

        /// <summary>
        /// 現在のテキストが空白かどうかを示す値を取得または設定します。
        /// </summary>
        private bool empty;
        /// <summary>
        /// SetBaseText()でModifiedを変更していることを知らせるフラグ。
        /// </summary>
        private bool modifiedChanging;
        /// <summary>
        /// テキスト入力中の前景色を保存するフィールド。
        /// </summary>
        private Color _ForegroundColor;
        /// <summary>
        /// ウォーターマークのテキストを保存するフィールド。
        /// </summary>
        private string _WatermarkText;
        /// <summary>
        /// ウォーターマークの表示色を保存するフィールド。
        /// </summary>
        private Color _WatermarkColor;
        /// <summary>
        /// TextChanged イベントの処理中であることを示すフラグ。
        /// </summary>
        private bool inTextChanged;

        /// <summary>
        /// WatermarkRichTextBox クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WatermarkRichTextBox()
        {
            // Starts in placeholder state, so Text reads as empty and the first focus entry clears
            // the base text and switches to the typing color.
            empty = true;

            _WatermarkText = string.Empty;
            _WatermarkColor = Color.DarkGray;

            // Captures the inherited foreground color as the typing color; the placeholder color
            // stays DarkGray until changed.
            _ForegroundColor = this.ForeColor;

        }


        /// <summary>
        /// テキストの値を変更しますが、Modified プロパティには影響を与えないようにします。
        /// </summary>
        /// <param name="text">設定する値を表す文字列。</param>
        private void SetBaseText(string text)
        {
            // Read before assigning base.Text, so the earlier value can be put back whatever the
            // assignment does to Modified.
            bool bModified = this.Modified;
            base.Text = text;
            // The flag covers only the restore; a ModifiedChanged raised by the base.Text
            // assignment itself still reaches handlers.
            modifiedChanging = true;
            this.Modified = bModified;
            modifiedChanging = false;
        }

        /// <summary>
        /// Modified プロパティの値が変更されたときに発生するイベントを発生させます。
        /// </summary>
        /// <param name="e">空の EventArgs。</param>
        protected override void OnModifiedChanged(EventArgs e)
        {
            // SetBaseText()によるModifiedの復元では通知しない。
            if (modifiedChanging == true)
            {
                return;
            }

            base.OnModifiedChanged(e);
        }

        /// <summary>
        /// TextChanged イベントを発生させます。イベント処理中にテキストを書き換えても再度は発生させません。
        /// </summary>
        /// <param name="e">空の EventArgs。</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // The form's handler rewrites the text it reads; on Windows that does not come back
            // into the handler, on Mono every rewrite would.
            if (inTextChanged)
            {
                // A TextChanged raised while a handler is still running is dropped, so each outer
                // change is reported once.
                return;
            }
            inTextChanged = true;
            // finally clears the flag even if a handler throws; otherwise every later TextChanged
            // would be swallowed.
            try
            {
                base.OnTextChanged(e);
            }
            finally
            {
                inTextChanged = false;
            }
        }

        /// <summary>
        /// Windows Forms コントロールにフォーカスが入ったときに発生するイベントを発生させます。
        /// </summary>
        /// <param name="e">空の EventArgs。</param>
        protected override void OnEnter(EventArgs e)
        {
            if (this.empty)
            {
                // テキストが空の場合はウォーターマーク表示中であり、
                // ユーザの入力フェーズへ移行する。
                
                // フィールドを先に初期化しないと再入してしまう。
                this.empty = false;
                // ForeColor代入は、SetBaseTextより前にやらないと、色変更の通知が行く。
                this.ForeColor = ForegroundColor;
                // Clears the placeholder string without marking the text as changed by the user.
                this.SetBaseText(string.Empty);

            }

            // Enter handlers run after the placeholder is gone, so they see Text as empty and the
            // typing color.
            base.OnEnter(e);
        }

        /// <summary>
        /// Windows Forms コントロールからフォーカスが離れたときに発生するイベントを発生させます。
        /// </summary>
        /// <param name="e">空の EventArgs。</param>
        protected override void OnLeave(EventArgs e)
        {
            // Leave handlers run before the placeholder is restored, so they still read the real
            // text.
            base.OnLeave(e);

            // base.Text is tested directly. With no watermark text, the box stays empty and keeps
            // the typing color.
            if (base.Text == string.Empty && this.WatermarkText != string.Empty)
            {
                // 入力状態からフォーカスを失い、かつウォーターマークが有効な場合。
                this.empty = true;
                // Setting base.ForeColor bypasses the override, so the remembered typing color is
                // untouched and OnEnter can restore it.
                base.ForeColor = this.WatermarkColor;
                this.SetBaseText(this.WatermarkText);

            }
            else
            {
                this.empty = false;
            }

        }



        #region RichTextBoxのプロパティを上書き

        /// <summary>
        /// Repaint tells the designer's property grid to redraw after this property changes.
        /// </summary>
        [RefreshProperties( RefreshProperties.Repaint )]
        /// <summary>
        /// コントロールのテキストを取得または設定します。
        /// ウォーターマークを表示している場合は空の文字列を返します。
        /// </summary>
        public override string Text
        {
            get
            {
                // While the placeholder is shown, callers never see its string; with WatermarkText
                // "Search" displayed, Text returns an empty string.
                if (this.empty)
                {
                    // ウォーターマークが表示されている場合は空の文字列を返す
                    return string.Empty;
                }

                return base.Text;
            }
            // Example: setting an empty string while unfocused with WatermarkText "Search" shows
            // Search in WatermarkColor and reads back as empty. The same assignment while focused
            // stores an empty string in the typing color.
            set
            {
                // With an empty watermark, or while the user is typing here, an empty string is
                // stored as ordinary text.
                if (value == string.Empty && WatermarkText != string.Empty && !this.Focused)
                {
                    // ウォーターマークとして表示する。
                    this.empty = true;
                    base.ForeColor = this.WatermarkColor;
                    base.Text = WatermarkText;
                }
                else
                {
                    // 入力状態とする。
                    this.empty = false;

                    // Switches back from the placeholder color only when needed. Because empty is
                    // now false, the override rewrites the typing color with the same value.
                    if( base.ForeColor != _ForegroundColor)
                    {
                        ForeColor = _ForegroundColor;
                    }

                    base.Text = value;
                }

                
            }
        }

        /// <summary>
        /// コントロールの表示色を取得または設定します。
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // The color goes to whichever role is on screen. While the placeholder shows,
                // setting ForeColor changes WatermarkColor, not the typing color.
                if (empty)
                {
                    // ウォーターマーク表示中。
                    _WatermarkColor = value;
                }
                else
                {
                    // 入力テキスト中。
                    _ForegroundColor = value;

                }
                base.ForeColor = value;
            }
        }

        #endregion


        /// <summary>
        /// 選択範囲のフォントを取得または設定します。設定したフォントは複製して使うため、呼び出し元で破棄できます。
        /// </summary>
        public new Font SelectionFont
        {
            get
            {
                return base.SelectionFont;
            }
            // The property is hidden with new rather than overridden, so the clone happens only
            // when it is set through a WatermarkRichTextBox reference. Assigning through a
            // RichTextBox reference reaches the base setter directly.
            set
            {
                // Windows copies the font into the control; Mono keeps the object itself, which the
                // form disposes right after setting it.
                base.SelectionFont = (value == null) ? null : (Font)value.Clone();
            }
        }

        #region WatermarkRichTextBox独自のプロパティ

        /// <summary>
        /// ForeColor プロパティに設定したコントロールの前景色を取得または設定します。
        /// </summary>
        [Category("表示")]
        [DefaultValue( typeof( Color ), "WindowText" )]
        [Description("ForeColor プロパティに設定したコントロールの前景色を取得または設定します。")]
        public Color ForegroundColor
        {
            get
            {
                return this._ForegroundColor;
            }
            set
            {
                _ForegroundColor = value;
                // While the placeholder shows, the new color is only remembered and is applied on
                // the next focus entry.
                if (empty == false)
                {
                    if( base.ForeColor != _ForegroundColor)
                    {
                        // Goes through the ForeColor override, which, with empty false, stores the
                        // same value again and updates the display.
                        ForeColor = value;
                    }
                }
            }
        }

        /// <summary>
        /// テキストが空の場合に表示する文字列を設定または取得します。
        /// </summary>
        [Category("表示")]
        [DefaultValue("")]
        [RefreshProperties( RefreshProperties.Repaint )]
        [Description("テキストが空の場合に表示する文字列を設定または取得します。")]
        public string WatermarkText
        {
            get
            {
                return _WatermarkText;
            }
            set
            {
                _WatermarkText = value;

                // this.Text reads as empty whenever the placeholder is shown. A displayed
                // placeholder is therefore replaced by the new string, and a truly empty box
                // starts showing it; non-empty user text only stores the new value.
                if (this.Text == string.Empty && value != string.Empty)
                {
                    // ウォーターマーク表示状態に移行する。
                    this.empty = true;

                    base.ForeColor = this.WatermarkColor;
                    SetBaseText(value);
                }
                else if (this.Text == string.Empty && value == string.Empty)
                {
                    // テキストもウォーターマークも空なので、空の文字列を設定し直す。
                    this.Text = string.Empty;
                }



            }
        }


 
        /// <summary>
        /// テキストが空の場合に表示する文字列の色を設定または取得します。
        /// </summary>
        /// <value>WatermarkColor プロパティに設定した色。
        /// 既定値は System.Drawing.Color.DarkGray です。</value>
        [Category("表示")]
        [DefaultValue(typeof(Color), "DarkGray")]
        [Description("テキストが空の場合に表示する文字列の色を設定または取得します。")]
        public Color WatermarkColor
        {
            get
            {
                return _WatermarkColor;
            }
            set
            {
                _WatermarkColor = value;

                // Applied through ForeColor, whose setter, with empty true, stores the value in
                // _WatermarkColor again and repaints. Otherwise the color waits until the
                // placeholder is next shown.
                if (empty)
                {
                    // ウォーターマーク表示中であれば、変更を反映
                    this.ForeColor = value;
                }
            }
        }


        #endregion

    }
}
