using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LEDEditor;
using Xunit;

namespace TinyCommandClient.Tests
{
    public class LedPanelTests
    {
        // Sets a pattern on the LED editor's panel, clicks two cells as the editor wires them
        // (AddClickEvent), and reads the pattern back with GetLEDData.
        [Fact]
        public void ClickedCellsChangeThePatternReadBack()
        {
            ucLEDPanel panel = new ucLEDPanel();
            int nClicked = 0;
            panel.LEDClicked += delegate { nClicked++; };
            panel.AddClickEvent();
            panel.SetLEDData(new List<string> { "000000000000", "000000000000", "000000000000", "000110000000", "000000000000", "000000000000", "000000000000" });

            // OnClick is protected on Control, so reflection raises Click the way a user's click
            // would, reaching the handlers AddClickEvent attached.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            onClick.Invoke(panel.Controls["lblLED0405"], new object[] { EventArgs.Empty });
            onClick.Invoke(panel.Controls["lblLED0708"], new object[] { EventArgs.Empty });

            List<string> pattern = new List<string>();
            panel.GetLEDData(ref pattern);
            // Label names read as one-based row then column. lblLED0405 is row 3, column 4 of the
            // zero-based strings; it was lit, so the click darkens it. lblLED0708 lights row 6,
            // column 7.
            Assert.Equal(new List<string> { "000000000000", "000000000000", "000000000000", "000100000000", "000000000000", "000000000000", "000000010000" }, pattern);
            Assert.Equal(2, nClicked);
        }
    }
}
