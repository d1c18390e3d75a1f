/*
 * Event data for a cancelable text-change notification that carries the proposed new text, with
 * Cancel inherited from CancelEventArgs.
 */
using System.ComponentModel;

namespace Watermark
{
    /// <summary>
    /// WatermarkRichTextBox.TextChangingイベントのイベントデータを表します。
    /// </summary>
    public class TextChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Set only by the constructors and exposed without a setter, so handlers can read the text
        /// but not replace it.
        /// </summary>
        private string _ChangedText;
        /// <summary>
        /// Watermark.TextChangingEventArgsクラスの新しいインスタンスを初期化します。
        /// </summary>
        public TextChangingEventArgs()
        {
            // The parameterless form reports an empty string rather than null.
            _ChangedText = string.Empty;
        }
        /// <summary>
        /// 指定されたテキストを使用して、Watermark.TextChangingEventArgsクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="text">変更後のテキストを表す文字列。</param>
        public TextChangingEventArgs(string text)
        {
            // Stored as given, so a null argument leaves ChangedText null.
            _ChangedText = text;
        }

        /// <summary>
        /// 変更後のテキストを取得します。
        /// </summary>
        public string ChangedText
        {
            get { return _ChangedText; }
        }
    }
}
