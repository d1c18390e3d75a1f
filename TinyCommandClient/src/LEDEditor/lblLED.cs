using System.Drawing;
using System.Windows.Forms;

namespace LEDEditor
{
    /// <summary>
    /// One LED cell of the pattern. Its colour shows the state set by LEDValue once RefleshLED
    /// runs: unlit white, lit orange, and lit at full brightness (BrightValue) yellow.
    /// </summary>
    public class lblLED : Label
    {
        /// <summary>
        /// 点灯状態 (true:ON / false:OFF)
        /// </summary>
        public bool LEDValue { get; set; }

        /// <summary>
        /// 全輝度で表示するかどうか
        /// </summary>
        public bool BrightValue { get; set; }

        /// <summary>
        /// 点灯状態を表示に反映する
        /// </summary>
        public void RefleshLED()
        {
            this.BackColor = LEDValue ? (BrightValue ? Color.Yellow : Color.Orange) : Color.White;
        }

        /// <summary>
        /// 点灯状態を反転して表示する
        /// </summary>
        public void ChangeLEDCell()
        {
            LEDValue = !LEDValue;
            RefleshLED();
        }
    }
}
