using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    // ToDos on the robot stand-in: remember, open, the "too many ToDos" warning, and the preview.
    [Collection("Robot")]
    public class TodoTests
    {
        private const string PROGRAM = "1\tTALK\tこんにちは\n2\tPHOTO\t\n3\tTALK\tさようなら\n4\tEND\t\n";

        // A click on a label or button as the user gives it: the control's MouseClick event, as the designer wires it.
        private static void Click(frmTinyCommand f, string name)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ProgramHarness.Find<Control>(f, name), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        // Message boxes are answered OK (and Yes); their texts are kept (Mono's message box holds it in msgbox_text).
        private static List<string> AnswerMessages(ProgramHarness h)
        {
            List<string> texts = new List<string>();
            h.Answer<Form>(m =>
            {
                FieldInfo text = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    texts.Add((string)text.GetValue(m));
                    m.DialogResult = DialogResult.OK;
                }
            }, false);
            return texts;
        }

        private static string[] Steps(frmTinyCommand f)
        {
            return ProgramHarness.Find<DataGridView>(f, "dgvPrgList").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells[1].Value + "|" + r.Cells[2].Value).ToArray();
        }

        // A program of several steps in the grid, read as the form reads a program file, with a title and a trigger condition.
        private static void Write(frmTinyCommand f, string title)
        {
            string path = Path.Combine(Path.GetTempPath(), "todotest.plr");
            File.WriteAllText(path, PROGRAM, new UTF8Encoding(false));
            f.DrawSceData(ProgramHarness.Find<DataGridView>(f, "dgvPrgList"), false, true, ref f.m_caiwa_info_list, ref f.m_line_info_list, ref f.m_image_info_list, path);
            ProgramHarness.Find<TextBoxBase>(f, "txtSceTitle").Text = title;
            f.m_action_info.strCondition = "STANDUP";
            f.m_action_info.strCondition2 = "NONE";
            f.m_action_info.nToDoInterval = 30;
        }

        // Remember a ToDo on the robot, start a new one, open the remembered one from the list: the same steps and condition.
        [Fact]
        public void RememberedToDoOpensWithItsStepsAndCondition()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                h.Answer<dlgSceList>(d =>
                {
                    DataGridView list = ProgramHarness.Find<DataGridView>(d, "dgvSceList");
                    list.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "あいさつ").Selected = true;
                    ProgramHarness.Find<Button>(d, "btnOpen").PerformClick();
                });
                List<string> messages = AnswerMessages(h);
                string[] steps = h.Ui(f => { Write(f, "あいさつ"); return Steps(f); });
                h.Ui(f => Click(f, "lblSaveFile"));
                Assert.Contains("「あいさつ」を覚えました。", messages);

                h.Ui(f => Click(f, "lblNewFile"));
                Assert.Equal(new[] { frmTinyCommand.EXEC_CMD_NAME_INIT + "|" }, h.Ui(f => Steps(f)));
                Assert.Equal("", h.Ui(f => f.m_action_info.strCondition));

                h.Ui(f => Click(f, "lblOpenFile"));
                Assert.Equal(steps, h.Ui(f => Steps(f)));
                Assert.Equal("あいさつ", h.Ui(f => ProgramHarness.Find<TextBoxBase>(f, "txtSceTitle").Text));
                Assert.Equal("STANDUP 30", h.Ui(f => f.m_action_info.strCondition + " " + f.m_action_info.nToDoInterval));
            }
        }

        // A time trigger repeated every 30 minutes from 7:00 to 9:00, chosen in the trigger dialog, reads as that time
        // range, and so it does again when the remembered ToDo is opened.
        [Fact]
        public void RepeatedTimeTriggerReadsAsItsTimeRange()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                h.Answer<dlgAction>(d =>
                {
                    ProgramHarness.Find<ComboBox>(d, "cmbCondition").SelectedIndex = 2;
                    ProgramHarness.Find<ComboBox>(d, "cmbRepeat").SelectedIndex = 3;
                    ProgramHarness.Find<DateTimePicker>(d, "dtpStart").Value = DateTime.Today.AddHours(7);
                    ProgramHarness.Find<DateTimePicker>(d, "dtpEnd").Value = DateTime.Today.AddHours(9);
                    ProgramHarness.Find<Button>(d, "btnOK").PerformClick();
                });
                h.Answer<dlgSceList>(d =>
                {
                    DataGridView list = ProgramHarness.Find<DataGridView>(d, "dgvSceList");
                    list.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "まいあさ").Selected = true;
                    ProgramHarness.Find<Button>(d, "btnOpen").PerformClick();
                });
                AnswerMessages(h);
                h.Ui(delegate(frmTinyCommand f)
                {
                    Write(f, "まいあさ");
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(ProgramHarness.Find<Control>(f, "lblActionBtn"), new object[] { EventArgs.Empty });
                });
                Assert.Equal("毎日、7:00 から 9:00 の間だったら", h.Ui(f => ProgramHarness.Find<Label>(f, "lblAction").Text));

                h.Ui(f => { Click(f, "lblSaveFile"); Click(f, "lblNewFile"); Click(f, "lblOpenFile"); });
                Assert.Equal("毎日、7:00 から 9:00 の間だったら", h.Ui(f => ProgramHarness.Find<Label>(f, "lblAction").Text));
            }
        }

        // Asked for off the UI thread (here by the test's), the ToDo list opens there.
        [Fact]
        public void ToDoListOpensFromAnotherThread()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                bool bShown = false;
                h.Answer<dlgSceList>(d => { bShown = true; d.DialogResult = DialogResult.Cancel; });
                h.Form.OpenSceList();
                Assert.True(bShown);
            }
        }

        // With room for one ToDo on the robot, remembering a second one says there are too many, also when the
        // current cell is still on the grid's new row, as a user leaves it after adding steps.
        [Fact]
        public void TooManyToDosIsSaid()
        {
            string data = Path.Combine(Path.GetTempPath(), "todotest-data.txt");
            File.WriteAllText(data, "TODO_LIMIT\t1\n");
            using (ProgramHarness h = ProgramHarness.Start(new string[] { "palro-standin", "PALRO", "0000000001", "5.2.0", data }))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                List<string> messages = AnswerMessages(h);
                h.Ui(f => { Write(f, "おはよう"); Click(f, "lblSaveFile"); });
                h.Ui(delegate(frmTinyCommand f)
                {
                    Write(f, "おやすみ");
                    DataGridView grid = ProgramHarness.Find<DataGridView>(f, "dgvPrgList");
                    grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[1];
                    Click(f, "lblSaveFile");
                });

                Assert.Equal(2, messages.Count);
                Assert.Equal("「おはよう」を覚えました。", messages[0]);
                Assert.StartsWith("登録できるToDoの件数を超えています。", messages[1]);
                Assert.Equal(new[] { "おはよう" }, h.Ui(f => f.m_sce_info_list.Values.Select(v => v.strTitle).ToArray()));
            }
        }

        // While the robot runs the preview, the grid selects the running step, one after another to the end; the photo
        // that the photo step took is shown and kept to be saved.
        [Fact]
        public void PreviewShowsTheRunningLine()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                AnswerMessages(h);
                h.Ui(f => Write(f, "あいさつ"));
                h.Form.BeginInvoke(new Action(() => Click(h.Form, "btnPreview")));
                Assert.True(h.WaitFor(f => f.bIsCmdExec, 10));

                List<int> rows = new List<int>();
                while (h.Ui(f => f.bIsCmdExec))
                {
                    int row = h.Ui(f => f.m_bPreviewFlg ? ProgramHarness.Find<DataGridView>(f, "dgvPrgList").SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).FirstOrDefault() : -1);
                    if (0 <= row && (rows.Count == 0 || rows[rows.Count - 1] != row))
                    {
                        rows.Add(row);
                    }
                    Thread.Sleep(100);
                }
                Assert.Equal(new[] { 0, 1, 2, 3 }, rows);
                Assert.Equal(160, h.Ui(f => ProgramHarness.Find<PictureBox>(f, "pbPhoto").Image.Width));
                Assert.True(h.Ui(f => File.Exists(f.m_strImgFile)));
            }
        }

        // A preview started off the UI thread runs there; the response wait, asked from another thread meanwhile, says
        // the request still runs.
        [Fact]
        public void PreviewRunsFromAnotherThread()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                AnswerMessages(h);
                h.Ui(f => { Write(f, "あいさつ"); f.m_exec_cmd = frmTinyCommand.REQ_MODE_PREVIEW; });
                Task<bool> preview = Task.Run(() => h.Form.ExecNextLine());
                Assert.True(h.WaitFor(f => f.m_bPreviewFlg, 10));
                Assert.True(h.Form.WaitHttpResponseThread());
                Assert.True(preview.Result);
            }
        }
    }
}
