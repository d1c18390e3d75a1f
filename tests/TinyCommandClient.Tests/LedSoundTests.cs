using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LEDEditor;
using Xunit;

namespace TinyCommandClient.Tests
{
    [Collection("Robot")]
    public class LedSoundTests
    {
        // The user opens the LED editor from the main window ("create LED"), lights two cells, names the
        // pattern and saves it; the pattern the form then loads back from the robot (LoadLed) has those cells.
        [Fact]
        public void PatternSavedInTheEditorIsReadBackFromTheRobot()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                // UI actions wait until the connection is up and its attempt has ended, since they
                // talk to the robot.
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                // The answer is registered before the click because the click opens the editor
                // modally and does not return until the editor closes.
                h.Answer<frmLEDEditor>(delegate(frmLEDEditor ed)
                {
                    ucLEDPanel panel = ProgramHarness.Find<ucLEDPanel>(ed, "ucEditPanel");
                    // On a blank editor these light row 3, column 4 and row 6, column 7, as in the
                    // panel test.
                    Click(panel.Controls["lblLED0405"]);
                    Click(panel.Controls["lblLED0708"]);
                    ProgramHarness.Find<TextBox>(ed, "txtLedTitle").Text = "wink";
                    ProgramHarness.Find<Button>(ed, "btnSave").PerformClick();
                });
                // Returns when the editor has closed.
                h.Ui(f => Click(ProgramHarness.Find<Label>(f, "label_createLED")));

                int nId = h.Ui(f => f.m_led_info_list.Single(led => led.Value.strTitle == "wink").Key);
                string strLed = Path.Combine(Path.GetTempPath(), "tmp.led");
                // The file is deleted first so the lines read below can only come from this
                // LoadLed, not from an earlier run.
                File.Delete(strLed);
                Assert.True(h.Ui(f => f.LoadLed(nId, "wink.led")));
                string[] lines = File.ReadAllLines(strLed);
                // File line index is the row plus one: lines[4] is row 3 and lines[7] is row 6.
                // The last row has no trailing comma.
                Assert.Equal("{ 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 },", lines[4]);
                Assert.Equal("{ 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0 }", lines[7]);
                // Exactly two cells are lit, so the rows not checked above hold no stray 1.
                Assert.Equal(2, lines.Sum(line => line.Count(c => c == '1')));
            }
        }

        // A pattern named as one of the robot's own LEDs is not remembered: the program says so, and the editor
        // is usable again for another name.
        [Fact]
        public void EditorStaysUsableWhenTheSaveIsRefused()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                bool bUsable = false;
                h.Answer<frmLEDEditor>(delegate(frmLEDEditor ed)
                {
                    ProgramHarness.Find<TextBox>(ed, "txtLedTitle").Text = "にこにこ";
                    ProgramHarness.Find<Button>(ed, "btnSave").PerformClick();
                    // This inner answer is registered while the first one runs, for the editor
                    // shown again after the refused save. It cancels that editor only if it is
                    // enabled, and bUsable records that it was.
                    h.Answer<frmLEDEditor>(again => { if (again.Enabled) { bUsable = true; again.DialogResult = DialogResult.Cancel; } }, false);
                });
                string strMsg = null;
                h.AnswerMessageBox(DialogResult.OK, text => strMsg = text);
                // The click is posted rather than run through Ui, so the test thread is not held
                // while the editor reopens. The wait below bounds the whole exchange.
                h.Form.BeginInvoke(new Action(() => Click(ProgramHarness.Find<Label>(h.Form, "label_createLED"))));

                // Both parts are needed: the message was seen, and the form has let go of its
                // editor.
                Assert.True(h.WaitFor(f => strMsg != null && f.m_frmLedEditor == null, 60));
                Assert.StartsWith("「にこにこ」はシステムデータとして既に存在します。", strMsg);
                Assert.True(bUsable);
            }
        }

        // Deleting the user's LED from the list takes it out of the steps that light it.
        [Fact]
        public void DeletedLedIsTakenOutOfTheSteps()
        {
            string strLed = Path.Combine(Path.GetTempPath(), "blink.led");
            File.WriteAllText(strLed, "LED\n");
            string strPlr = Path.Combine(Path.GetTempPath(), "ledsteps.plr");
            // Two steps name the LED, so the deletion has to clear every step that uses it. Index
            // 1 is the second step.
            File.WriteAllText(strPlr, "10\tSTARTLED\tblink.led\n20\tSTARTLED\tblink.led\n30\tEND\t\n");
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                h.AnswerFileDialog(strLed);
                h.Ui(f => Click(ProgramHarness.Find<Button>(f, "btnLedUpload")));
                h.Ui(f => f.DrawSceData(ProgramHarness.Find<DataGridView>(f, "dgvPrgList"), false, true, ref f.m_caiwa_info_list, ref f.m_line_info_list, ref f.m_image_info_list, strPlr));
                Assert.Equal("blink.led", h.Ui(f => f.m_line_info_list[1].strParam));

                // Answers the delete confirmation, which is modal, before the handler runs.
                h.AnswerMessageBox(DialogResult.Yes, text => { });
                h.Ui(delegate(frmTinyCommand f)
                {
                    DataGridView grd = ProgramHarness.Find<DataGridView>(f, "grdLed");
                    int nRow = grd.Rows.Cast<CDataGridViewRow>().Single(r => r.DataTitle == "blink").Index;
                    typeof(frmTinyCommand).GetMethod("grdLed_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { grd, new DataGridViewCellEventArgs(grd.Columns["colLedDelete"].Index, nRow) });
                });
                Assert.True(h.WaitFor(f => !f.m_led_info_list.Values.Any(led => led.strTitle == "blink")));
                // The step stays in the list and only its parameter is emptied.
                Assert.Equal("", h.Ui(f => f.m_line_info_list[1].strParam));
            }
        }

        // A robot with room for no sound of the user's: the upload of an .mp3 is refused with a message,
        // and the robot's sound list stays as it was.
        [Fact]
        public void SoundUploadIsRefusedWhenTheRobotHasNoRoom()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "LedSoundTests");
            Directory.CreateDirectory(strDir);
            string strData = Path.Combine(strDir, "no-room.txt");
            // The data file, passed as the last start argument, lists one sound and a limit of 0.
            File.WriteAllText(strData, "SOUND\tチャイム\tchime.mp3\nSOUND_LIMIT\t0\n");
            string strMp3 = Path.Combine(strDir, "song.mp3");
            File.WriteAllBytes(strMp3, new byte[] { 0xFF, 0xFB, 0x90, 0x00 });
            string strMsg = null;

            using (ProgramHarness h = ProgramHarness.Start(new string[] { "palro-standin", "PALRO", "0000000001", "5.2.0", strData }))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                h.AnswerFileDialog(strMp3);
                h.AnswerMessageBox(DialogResult.OK, text => strMsg = text);
                h.Ui(f => Click(ProgramHarness.Find<Label>(f, "lblSoundUpload")));

                Assert.Contains("容量を超えています", strMsg);
                // The list is reloaded from the robot, so the check covers the robot's own list
                // and not only the form's copy.
                Assert.True(h.Ui(f => f.LoadList(frmTinyCommand.REQ_MODE_SOUND_LIST)));
                Assert.Equal(new[] { "チャイム" }, h.Ui(f => f.m_sound_info_list.Values.Select(snd => snd.strTitle).ToArray()));
            }
        }

        private static void Click(Control control)
        {
            // OnClick is protected, so it is reached by reflection.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
