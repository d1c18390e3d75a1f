using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace LEDEditor
{
    /// <summary>
    /// LEDパターンのソース表示ウインドウ
    /// The source is the text of a .led file: the first line holds the brightness, the interval
    /// and the display mode; the next seven lines hold one row of the pattern each, as
    /// "{ 0, 1, ... }" with one 0/1 per LED (frmLEDEditor.convertLed reads it back).
    /// </summary>
    public partial class frmSourceShow : Form
    {
        public frmSourceShow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LEDパターンのソースを作成して表示する
        /// </summary>
        /// <param name="bright">輝度</param>
        /// <param name="interval">間隔(ms)</param>
        /// <param name="info">表示モード</param>
        /// <param name="pattern">点灯状態の配列(1行を表す文字列は12文字)</param>
        public void ShowLEDParamerter(string bright, int interval, string info, List<string> pattern)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}, {1}, {2},\r\n", bright, interval, info);
            for (int i = 0; i < pattern.Count; i++)
            {
                sb.AppendFormat("{{ {0} }}{1}\r\n", string.Join(", ", pattern[i].ToCharArray()), (i < pattern.Count - 1) ? "," : string.Empty);
            }
            txtSource.Text = sb.ToString();
        }

        /// <summary>
        /// 表示中のソースを取得する
        /// </summary>
        public string GetSoucrce()
        {
            return txtSource.Text;
        }
    }
}
