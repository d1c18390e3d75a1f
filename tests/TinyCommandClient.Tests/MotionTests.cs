using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    [Collection("Robot")]
    public class MotionTests
    {
        // Runs one of the form's own event handlers, as the user's click on its control does.
        private static void Click(frmTinyCommand f, string handler, object sender, EventArgs e)
        {
            // Handlers are private, so they are called by reflection. An exception thrown inside
            // one arrives wrapped in TargetInvocationException.
            typeof(frmTinyCommand).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { sender, e });
        }

        private static CDataGridViewRow MotionRow(frmTinyCommand f, string title)
        {
            // Returns null when no row has the title; the delete test relies on this.
            return ProgramHarness.Find<DataGridView>(f, "grdMotion").Rows.Cast<CDataGridViewRow>().FirstOrDefault(r => r.DataTitle == title);
        }

        // The grid's column click (grdMotion_CellContentClick) on the motion's row.
        private static void ClickMotionCell(frmTinyCommand f, string title, string column)
        {
            DataGridView grd = ProgramHarness.Find<DataGridView>(f, "grdMotion");
            // The row must exist; a missing title makes MotionRow null and this throws.
            Click(f, "grdMotion_CellContentClick", grd, new DataGridViewCellEventArgs(grd.Columns[column].Index, MotionRow(f, title).Index));
        }

        [Fact]
        public void UploadedActFileIsListedAndDeleted()
        {
            string act = Path.Combine(Path.GetTempPath(), "testwave.act");
            File.WriteAllText(act, "_DTPOSE:0:1000\n_DTPOSE_AGL:1:10\n");
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                h.AnswerFileDialog(act);
                h.Ui(f => Click(f, "btnMotionUpload_Click", null, EventArgs.Empty));
                Assert.Equal("testwave.act", h.Ui(f => MotionRow(f, "testwave")?.DataFile));

                string strAsk = null;
                // The confirmation is modal, so its answer must be registered before the click.
                h.AnswerMessageBox(DialogResult.Yes, text => strAsk = text);
                h.Ui(f => ClickMotionCell(f, "testwave", "colDelete"));
                // The question names the title without the .act extension.
                Assert.Equal("「testwave」を削除しますか？", strAsk);
                Assert.Null(h.Ui(f => MotionRow(f, "testwave")));
                Assert.DoesNotContain(h.Ui(f => f.m_motion_info_list.Values.ToList()), m => m.strTitle == "testwave");
            }
        }

        // A pose learned in the editor and saved becomes an editable motion on the robot, which opens
        // again in the editor (the grid's edit column) with its times.
        [Fact]
        public void PoseEditorSaveMakesTheMotionOnTheRobot()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                // The clicks are posted: the harness answers the message box of the save on its timer,
                // which does not tick again while an answer runs.
                h.Answer<dlgMotionEditor>(d =>
                {
                    ProgramHarness.Find<TextBox>(d, "txtTitle").Text = "testpose";
                    ProgramHarness.Find<NumericUpDown>(d, "numStartTime").Value = 500;
                    ProgramHarness.Find<NumericUpDown>(d, "numExecTime").Value = 1500;
                    d.BeginInvoke(new Action(delegate
                    {
                        // The pose is learned before the save, so the save has a pose to store.
                        ProgramHarness.Find<Button>(d, "btnLearnPose").PerformClick();
                        ProgramHarness.Find<Button>(d, "btnSave").PerformClick();
                    }));
                });
                string strSaved = null;
                h.AnswerMessageBox(DialogResult.OK, text => strSaved = text);
                h.Ui(f => Click(f, "lblCreateMotion_Click", null, EventArgs.Empty));
                Assert.Equal("「testpose」を覚えました。", strSaved);
                Assert.Equal(3, h.Ui(f => MotionRow(f, "testpose").DataType));

                string[] reopened = null;
                h.Answer<dlgMotionEditor>(d =>
                {
                    // The reopened editor gives the times back as strings.
                    reopened = new string[] { d.MotionTitle, d.StartTime, d.ExecTime, d.Text };
                    d.DialogResult = DialogResult.Cancel;
                });
                h.Ui(f => ClickMotionCell(f, "testpose", "colEdit"));
                // The caption shows the dialog was opened for editing.
                Assert.Equal(new string[] { "testpose", "500", "1500", "動作の編集" }, reopened);
            }
        }

        [Fact]
        public void RecordingTheRobotRefusesIsReported()
        {
            string data = Path.Combine(Path.GetTempPath(), "record-ng.txt");
            // This data makes the robot refuse the recording.
            File.WriteAllText(data, "RECORD_TIME\t1\nRECORD_NG\t1\n");
            using (ProgramHarness h = ProgramHarness.Start(new string[] { "palro-standin", "PALRO", "0000000001", "5.2.0", data }))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                h.Answer<frmCreateMotion>(d =>
                {
                    // Posted so that ShowDialog is already running. Setting DialogResult after the
                    // record click then closes the dialog.
                    d.BeginInvoke(new Action(delegate
                    {
                        ProgramHarness.Find<Button>(d, "btnRecord").PerformClick();
                        d.DialogResult = DialogResult.Cancel;
                    }));
                });
                string strMsg = null;
                h.AnswerMessageBox(DialogResult.OK, text => strMsg = text);

                h.Ui(f => Click(f, "lblNewMotion_Click", null, EventArgs.Empty));
                Assert.Equal("動きを記録できませんでした。", strMsg);
            }
        }

        // Called off the UI thread (here the test's), the clear runs on the UI thread and its caller gets the robot's answer.
        [Fact]
        public void RecordingClearedFromAnotherThreadGivesTheAnswer()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                // Called directly on the test thread, not through Ui, so the call crosses to the
                // UI thread.
                Assert.Equal(RET_REC_MOT.RET_REC_MOT_OK, h.Form.RecordMotionClear(0, true));
            }
        }
    }
}
