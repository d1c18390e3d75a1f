using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    // Writing a step program in the connected main window: the grid's editing tools, a question step
    // saved to a .plr and opened again from the ToDo list's local-file choice, and a parameter check.
    [Collection("Robot")]
    public class EditingTests
    {
        // A program as the form's Save writes it: talk, a question whose yes answer jumps to 30, walk, end.
        private const string PROGRAM =
            "10\tTALK\thello\n" +
            "20\tQUESTION\tsukidesuka,10000,10010\n" +
            "10000\tTALK\tgood\n" +
            "10001\tGOTO\t30\n" +
            "10010\tTALK\tsorry\n" +
            "10011\tGOTO\t40\n" +
            "30\tWALK\t5\n" +
            "40\tEND\t\n" +
            "\n";

        // Four steps with parameters, as the form saves them.
        private const string STEPS = "10\tTALK\thello robot\n20\tPAUSE\t1\n30\tNECKSP\t-45,-60,-1,0\n40\tVOLUME\t8\n\n";

        private static string WriteProgram(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text, new UTF8Encoding(false));
            return path;
        }

        // The tool strip's and menus' items, clicked as a user would.
        internal static void Click(frmTinyCommand f, string name)
        {
            ToolStripItem item = AllControls(f).OfType<ToolStrip>().SelectMany(strip => AllItems(strip.Items)).First(i => i.Name == name);
            item.PerformClick();
        }

        private static IEnumerable<ToolStripItem> AllItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                if (menu != null)
                {
                    foreach (ToolStripItem child in AllItems(menu.DropDownItems))
                    {
                        yield return child;
                    }
                }
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                {
                    yield return child;
                }
            }
        }

        // 開く on the tool strip, then the ToDo list's ファイル... and the file.
        private static void Open(ProgramHarness h, string path)
        {
            h.Answer<dlgSceList>(d => d.BeginInvoke(new Action(((Button)d.Controls.Find("btnFileOpen", true)[0]).PerformClick)));
            h.AnswerFileDialog(path);
            h.Ui(f => Click(f, "tsBtnOpen"));
        }

        private static DataGridView Grid(frmTinyCommand f)
        {
            return ProgramHarness.Find<DataGridView>(f, "dgvPrgList");
        }

        private static string[] Row(frmTinyCommand f, int i)
        {
            DataGridViewRow row = Grid(f).Rows[i];
            return new[] { (string)row.Cells[0].Value, (string)row.Cells[1].Value, (string)row.Cells[2].Value };
        }

        private static void Select(frmTinyCommand f, int i)
        {
            Grid(f).CurrentCell = Grid(f).Rows[i].Cells[1];
        }

        // The program as 上書き保存 saves it.
        private static string Saved(frmTinyCommand f)
        {
            f.strWorkFileName = Path.Combine(Path.GetTempPath(), "i17-saved.plr");
            Click(f, "上書き保存SToolStripMenuItem");
            return File.ReadAllText(f.strWorkFileName);
        }

        // Insert, delete, undo and redo from the tool strip and the Edit menu on an opened program.
        [Fact]
        public void InsertAndDeleteAreUndoneAndRedone()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i8-edit.plr", PROGRAM));
                string[] walk = h.Ui(f => Row(f, 2));
                Assert.Equal(new[] { "30", frmTinyCommand.EXEC_CMD_NAME_WALK, "5歩" }, walk);
                int count = h.Ui(f => Grid(f).Rows.Count);

                h.Ui(f => { Select(f, 2); Click(f, "tsBtnInsert"); });
                Assert.Equal(count + 1, h.Ui(f => Grid(f).Rows.Count));
                Assert.Equal(walk, h.Ui(f => Row(f, 3)));
                h.Ui(f => Click(f, "tsBtnUndo"));
                Assert.Equal(walk, h.Ui(f => Row(f, 2)));
                // the steps' data below follows the rows back
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_END, h.Ui(f => f.m_line_info_list[3].strCmd));
                h.Ui(f => Click(f, "やり直しRToolStripMenuItem"));
                Assert.Equal(walk, h.Ui(f => Row(f, 3)));
                h.Ui(f => Click(f, "元に戻すUToolStripMenuItem"));

                h.Ui(f => { Select(f, 2); Click(f, "tsBtnDelete"); });
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_END, h.Ui(f => Row(f, 2))[1]);
                h.Ui(f => Click(f, "tsBtnUndo"));
                Assert.Equal(walk, h.Ui(f => Row(f, 2)));
                Assert.Equal(count, h.Ui(f => Grid(f).Rows.Count));
                h.Ui(f => Click(f, "tsBtnRedo"));
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_END, h.Ui(f => Row(f, 2))[1]);
            }
        }

        // Two steps deleted together come back with one undo, their parameters too, and redo deletes them again.
        [Fact]
        public void DeletedStepsComeBackWithOneUndo()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i17-delete.plr", STEPS));
                string deleted = STEPS.Replace("10\tTALK\thello robot\n20\tPAUSE\t1\n", "");
                h.Ui(f => { Select(f, 0); Grid(f).Rows[1].Selected = true; Click(f, "tsBtnDelete"); });
                Assert.Equal(deleted, h.Ui(f => Saved(f)));
                h.Ui(f => Click(f, "tsBtnUndo"));
                Assert.Equal(STEPS, h.Ui(f => Saved(f)));
                h.Ui(f => Click(f, "tsBtnRedo"));
                Assert.Equal(deleted, h.Ui(f => Saved(f)));
            }
        }

        // A row typed into the grid's new row, moved up and deleted, leaves the step below it its settings.
        [Fact]
        public void DeletedRowWithoutStepLeavesTheStepsBelow()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i16-delete.plr", STEPS));
                h.Ui(delegate(frmTinyCommand f)
                {
                    DataGridView g = Grid(f);
                    g.CurrentCell = g.Rows[g.NewRowIndex].Cells[2];
                    g.BeginEdit(true);
                    g.EditingControl.Text = "note";
                    g.NotifyCurrentCellDirty(true);
                    g.EndEdit();
                    Select(f, 4);
                    Click(f, "tsBtnUp");
                    Click(f, "tsBtnDelete");
                });
                Assert.Equal(STEPS, h.Ui(f => Saved(f)));
            }
        }

        // Clearing a step's command leaves the photo of a later step with that step.
        [Fact]
        public void ClearedStepLeavesTheNextPhoto()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i37-photo.plr", "10\tTALK\thello\n20\tPHOTO\t\n30\tEND\t\n\n"));
                Assert.True(h.Ui(f => f.m_image_info_list.ContainsKey(1)));
                h.Ui(delegate(frmTinyCommand f)
                {
                    Select(f, 0);
                    Grid(f).BeginEdit(false);
                    ((ComboBox)Grid(f).EditingControl).SelectedIndex = 0;
                    Grid(f).EndEdit();
                });
                Assert.Equal("", h.Ui(f => Row(f, 0))[1]);
                Assert.True(h.Ui(f => f.m_image_info_list.ContainsKey(1)));
            }
        }

        // A neck angle chosen in the panel is recorded, and undo gives the step its angle back, also while
        // the flag of a step just made in the grid's new row is still set.
        [Fact]
        public void AngleChosenInThePanelIsUndone()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i20-neck.plr", STEPS));
                h.Ui(f => { Select(f, 2); f.m_bAddNewRow = true; ProgramHarness.Find<ComboBox>(f, "cmbUpDown").SelectedIndex = 5; });
                Assert.Equal(STEPS.Replace("-45,", "-40,"), h.Ui(f => Saved(f)));
                h.Ui(f => Click(f, "tsBtnUndo"));
                Assert.Equal(STEPS, h.Ui(f => Saved(f)));
            }
        }

        // A step's number changed twice in a row is undone one change at a time.
        [Fact]
        public void TwoEditsOfAStepAreUndoneOneByOne()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i24-edit.plr", STEPS));
                h.Ui(f => { Select(f, 3); Grid(f).Rows[3].Cells[0].Value = "45"; Grid(f).Rows[3].Cells[0].Value = "50"; Click(f, "tsBtnUndo"); });
                Assert.Equal("45", h.Ui(f => Row(f, 3))[0]);
            }
        }

        // Two steps copied and pasted above a third keep their parameters and are numbered in between;
        // one undo takes both away.
        [Fact]
        public void PastedStepsKeepTheirParametersAndGoWithOneUndo()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i17-paste.plr", STEPS));
                h.Ui(f => { Select(f, 0); Grid(f).Rows[1].Selected = true; Click(f, "tsBtnCopy"); Select(f, 2); Click(f, "tsBtnPaste"); });
                Assert.Equal(STEPS.Replace("30\t", "21\tTALK\thello robot\n22\tPAUSE\t1\n30\t"), h.Ui(f => Saved(f)));
                h.Ui(f => Click(f, "tsBtnUndo"));
                Assert.Equal(STEPS, h.Ui(f => Saved(f)));
            }
        }

        // A step moved up takes its settings along, and undo moves them back.
        [Fact]
        public void MovedStepKeepsItsSettings()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i8-move.plr", PROGRAM));
                h.Ui(f => { Select(f, 2); Click(f, "tsBtnUp"); });
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_WALK, h.Ui(f => f.m_line_info_list[1].strCmd));
                Assert.Equal("sukidesuka", h.Ui(f => f.m_caiwa_info_list[2].strQuestion));
                h.Ui(f => Click(f, "tsBtnUndo"));
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_WALK, h.Ui(f => f.m_line_info_list[2].strCmd));
                Assert.Equal("sukidesuka", h.Ui(f => f.m_caiwa_info_list[1].strQuestion));
            }
        }

        // Two separate steps, the lower one the last, do not move down, as a block at the bottom.
        [Fact]
        public void SeparateStepsAtTheBottomStay()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i33-down.plr", STEPS));
                h.Ui(f => { Select(f, 1); Grid(f).Rows[3].Selected = true; Click(f, "tsBtnDown"); });
                Assert.Equal(STEPS, h.Ui(f => Saved(f)));
            }
        }

        // A question step with its answers and jumps, its yes answer changed in the question panel,
        // is saved to a .plr, the program is cleared, and the file opened again shows the same steps.
        [Fact]
        public void QuestionStepSurvivesSaveAndOpen()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i8-question.plr", PROGRAM));
                string saved = Path.Combine(Path.GetTempPath(), "i8-saved.plr");
                File.Delete(saved);
                string[][] rows = h.Ui(delegate(frmTinyCommand f)
                {
                    Select(f, 1);
                    ProgramHarness.Find<TextBox>(f, "txtYes").Text = "great";
                    f.strWorkFileName = saved;
                    Click(f, "上書き保存SToolStripMenuItem");
                    return Enumerable.Range(0, Grid(f).Rows.Count - 1).Select(i => Row(f, i)).ToArray();
                });
                Assert.Contains("10000\tTALK\tgreat\n", File.ReadAllText(saved));

                h.Ui(f => Click(f, "tsBtnNew"));
                Assert.Equal(2, h.Ui(f => Grid(f).Rows.Count));
                Open(h, saved);

                Assert.Equal(rows, h.Ui(f => Enumerable.Range(0, Grid(f).Rows.Count - 1).Select(i => Row(f, i)).ToArray()));
                frmTinyCommand.stCaiwaInfo question = h.Ui(f => f.m_caiwa_info_list[1]);
                Assert.Equal("sukidesuka", question.strQuestion);
                Assert.Equal("great", question.strYes);
                Assert.Equal("sorry", question.strNo);
                Assert.Equal("30,40", question.strQuestionJump);
            }
        }

        // Writing a question leaves what the user has copied on the clipboard.
        [Fact]
        public void QuestionTextLeavesTheClipboard()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i8-question.plr", PROGRAM));
                string clip = h.Ui(delegate(frmTinyCommand f)
                {
                    Select(f, 1);
                    Clipboard.SetText("copied");
                    ProgramHarness.Find<RichTextBox>(f, "txtQuestion").Text = "すきですか？";
                    return Clipboard.GetText();
                });
                Assert.Equal("copied", clip);
            }
        }

        // A jump to a line that does not exist, typed in the jump panel, is refused when the ToDo is
        // to be remembered: the row turns red and the program says what is wrong.
        [Fact]
        public void JumpToMissingLineIsRefused()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                Open(h, WriteProgram("i8-jump.plr", "10\tTALK\thello\n20\tGOTO\t10\n30\tEND\t\n\n"));
                string strMsg = null;
                h.AnswerMessageBox(DialogResult.OK, t => strMsg = t);
                string text = h.Ui(delegate(frmTinyCommand f)
                {
                    Select(f, 1);
                    ProgramHarness.Find<TextBox>(f, "txtGoto").Text = "99";
                    typeof(frmTinyCommand).GetMethod("lblSaveFile_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    return (string)Grid(f).Rows[1].Cells[2].Value;
                });
                Assert.Contains("99", text);
                Assert.Equal(System.Drawing.Color.Red, h.Ui(f => Grid(f).Rows[1].DefaultCellStyle.ForeColor));
                Assert.Equal("設定内容に誤りがあります。\r\n赤文字で表示された設定内容を確認してください。", strMsg);
            }
        }
    }
}
