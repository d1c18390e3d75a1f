using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RobotStandIn;
using Xunit;

namespace TinyCommandClient.Tests
{
    // The robot stand-in holds fixed ports: tests that start it share this collection so they never run at once.
    [Collection("Robot")]
    public class FinderTests
    {
        // Opens the selector dialog through PalroSelector.ShowSelector on a UI thread of its own; once
        // ready(dialog) holds, act(dialog) is run on the dialog's thread. Returns what ShowSelector returned.
        private static string ShowSelector(PalroSelector.PalroSelector sel, Func<Form, bool> ready, Action<Form> act)
        {
            string result = null;
            Thread ui = new Thread(delegate()
            {
                bool done = false;
                DateTime end = DateTime.Now.AddSeconds(90);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    Form dlg = Application.OpenForms.OfType<PalroSelector.SelectorForm>().FirstOrDefault();
                    if (dlg == null || done)
                    {
                        return;
                    }
                    if (ready(dlg))
                    {
                        done = true;
                        act(dlg);
                    }
                    else if (DateTime.Now > end)
                    {
                        done = true;
                        dlg.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                result = sel.ShowSelector(null, "REQ LAUNCH NEW_TINYCMD WIN 1.0.0");
                timer.Stop();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            return result;
        }

        private static PalroSelector.PalroSelector NewSelector()
        {
            // Discovery goes to this machine only.
            Environment.SetEnvironmentVariable("PALRO_BROADCAST_ADDR", "127.0.0.1");
            PalroSelector.PalroSelector sel = new PalroSelector.PalroSelector();
            sel.SetApplicationPort(50072);
            sel.SetReadyMsg("準備しています。");
            return sel;
        }

        [Fact]
        public void FindsTheRobotLaunchesItAndWaitsForReady()
        {
            Robot robot = Robot.Start(new[] { "standin-host", "TestPalro", "SN0001", "5.2.0" });
            try
            {
                PalroSelector.PalroSelector sel = NewSelector();
                string ip = ShowSelector(sel,
                    dlg => sel.palroList.Count > 0 && ((Button)dlg.AcceptButton).Enabled,
                    dlg => dlg.AcceptButton.PerformClick());

                // The dialog closes with the robot only after ACK LAUNCH and the REQ/ACK READY exchange.
                Assert.Equal("127.0.0.1", ip);
                Assert.Equal("TestPalro", sel.GetPalroName());
                Assert.Equal("SN0001", sel.GetSerialNum());
                Assert.Equal("standin-host", sel.GetHostName());
                Assert.Equal("127.0.0.1", sel.GetIpAddress());
                Assert.Equal("5.2.0", sel.GetSapieVersion());
            }
            finally
            {
                robot.Stop();
            }
        }

        [Fact]
        public void RobotNotForThisAppIsNotListed()
        {
            Robot robot = Robot.Start(new[] { "standin-host", "OtherPalro", "SN0002", "5.2.0", "--purpose=NG" });
            try
            {
                PalroSelector.PalroSelector sel = NewSelector();
                int rows = -1;
                string firstRow = null;
                string ip = ShowSelector(sel,
                    dlg => dlg.Controls.Find("btnReSearch", true)[0].Enabled,
                    dlg =>
                    {
                        ListView list = (ListView)dlg.Controls.Find("lvPalro", true)[0];
                        rows = list.Items.Count;
                        firstRow = list.Items[0].Text;
                        dlg.CancelButton.PerformClick();
                    });

                // The search ended with only the "other" row: the robot answered the purpose-of-use check with NG.
                Assert.Empty(sel.palroList);
                Assert.Equal(1, rows);
                Assert.Equal("その他...", firstRow);
                Assert.Equal("", ip);
            }
            finally
            {
                robot.Stop();
            }
        }
    }
}
