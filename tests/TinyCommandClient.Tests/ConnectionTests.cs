using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    [Collection("Robot")]
    public class ConnectionTests
    {
        // The form connects as it starts (Connect → ShowSelector → ConnectServerOnce → LoadDataList): CHttpClient
        // asks the stand-in for its lists, sets the result code, fills the motion list, and grdMotion shows it.
        [Fact]
        public void ConnectsAndShowsTheRobotsMotions()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                Assert.Equal("200", h.Ui(f => f.m_strHttpRescodeError));
                string[] titles = h.Ui(f => ProgramHarness.Find<DataGridView>(f, "grdMotion").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
                Array.Sort(titles, StringComparer.Ordinal);
                // The stand-in's built-in motions (robot-data.txt).
                Assert.Equal(new[] { "おじぎ", "ばんざい", "手をふる" }, titles);
            }
        }

        // The robot goes away: m_tmHealthCheck's health check fails and the form asks whether to connect again (answered No).
        [Fact]
        public void LostLinkIsReportedWhenTheRobotStops()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                bool bAsked = false;
                h.Answer<dlgDisconnectMsgBox>(d => { bAsked = true; d.DialogResult = DialogResult.No; });
                h.Robot.Stop();
                Assert.True(h.WaitFor(f => bAsked && !f.m_bConnect, 20));
            }
        }

        // A new address in the connection settings while connected: the settings disconnect on purpose, so the
        // health check stops and no lost-link prompt comes, even after two of its 3 s intervals.
        [Fact]
        public void NewAddressInTheSettingsDisconnectsWithoutALostLinkPrompt()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                bool bAsked = false;
                h.Answer<dlgDisconnectMsgBox>(d => { bAsked = true; d.DialogResult = DialogResult.No; });
                h.Answer<frmSettingDlg>(delegate(frmSettingDlg d)
                {
                    ProgramHarness.Find<TextBox>(d, "txtHost").Text = "localhost";
                    ProgramHarness.Find<Button>(d, "btnOK").PerformClick();
                });
                h.Ui(f => EditingTests.Click(f, "設定SToolStripMenuItem"));
                Thread.Sleep(7000);
                Assert.False(bAsked);
                Assert.False(h.Ui(f => f.m_bConnect || f.m_tmHealthCheck.Enabled));
            }
        }
    }
}
