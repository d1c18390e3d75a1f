using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    [Collection("Robot")]
    public class ShareExitTests
    {
        private const string TITLE = "share-exit-test";

        // What the program's message boxes are answered (OK boxes ignore it); No when the test leaves.
        private DialogResult m_msgAnswer = DialogResult.Yes;

        // Loads a two-step program into the grid, as the form loads a ToDo's file, and names it.
        private static void LoadProgram(frmTinyCommand f)
        {
            string plr = Path.Combine(Path.GetTempPath(), TITLE + ".plr");
            File.WriteAllText(plr, "1\tTALK\tこんにちは\n2\tTALK\tよろしくね\n");
            f.OpenSceFile(plr, ProgramHarness.Find<DataGridView>(f, "dgvPrgList"), false, true, ref f.m_caiwa_info_list, ref f.m_line_info_list, ref f.m_image_info_list);
            ProgramHarness.Find<TextBox>(f, "txtSceTitle").Text = TITLE;
        }

        // Remembers the loaded program on the robot, as the form saves a ToDo; gives its id there.
        private static int SaveProgram(ProgramHarness h)
        {
            h.Ui(delegate(frmTinyCommand f)
            {
                LoadProgram(f);
                f.m_exec_cmd = frmTinyCommand.REQ_MODE_SCE_SAVE;
                f.SaveSceData();
                f.m_exec_cmd = string.Empty;
            });
            return h.Ui(f => f.m_sce_info_list.Single(kv => kv.Value.strTitle == TITLE).Key);
        }

        // Answers the program's message boxes and hands other dialogs to dialog, one at a time.
        private void AnswerDialogs(ProgramHarness h, Action<Form> dialog)
        {
            bool busy = false;
            h.Answer<Form>(delegate(Form f)
            {
                if (f == h.Form)
                {
                    return;
                }
                if (f.GetType().Name == "MessageBoxForm")
                {
                    f.DialogResult = m_msgAnswer;
                }
                else if (!busy)
                {
                    // Posted, so that this timer tick ends and can answer the message boxes the
                    // dialog's buttons bring up.
                    busy = true;
                    f.BeginInvoke(new Action(delegate
                    {
                        dialog(f);
                        busy = false;
                    }));
                }
            }, false);
        }

        private static void Press(Form f, string name)
        {
            ProgramHarness.Find<Button>(f, name).PerformClick();
        }

        // A ToDo kept on the robot is uploaded and published from the ToDo list, and after the lists are
        // loaded again it is downloaded from the shared ones as a new ToDo, which the form then opens.
        [Fact]
        public void SharedToDoIsDownloadedAsANewToDo()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                string step = "upload";
                AnswerDialogs(h, delegate(Form d)
                {
                    DataGridView grid = (DataGridView)d.Controls.Find(d is dlgSceList ? "dgvSceList" : "grdTodo", true).FirstOrDefault();
                    if (d is dlgSceList && step == "upload")
                    {
                        grid.Rows[0].Selected = true;
                        Press(d, "btnUpload");
                    }
                    else if (d is frmUploadTodo)
                    {
                        Press(d, "btnUpload");
                        Press(d, "btnPublic");
                        step = "published";
                        d.Close();
                    }
                    else if (d is dlgSceList && step == "published")
                    {
                        d.Close();
                    }
                    else if (d is dlgSceList && step == "download")
                    {
                        Press(d, "btnDownload");
                    }
                    else if (d is frmDownloadTodo)
                    {
                        grid.Rows.Cast<DataGridViewRow>().First(r => TITLE == (string)r.Cells[0].Value).Selected = true;
                        Press(d, "btnDownload");
                    }
                });

                int nSavedId = SaveProgram(h);

                h.Ui(f => f.OpenSceList());
                Assert.Equal("published", step);

                // The shared ToDos are read when the lists are loaded after connecting.
                h.Ui(f => f.LoadDataList());
                Assert.True(h.WaitFor(f => f.m_todo_download_list.ToList().Any(t => t.todoInfo != null && t.todoInfo.Title == TITLE)));

                step = "download";
                h.Ui(f => f.OpenSceList());

                Assert.Equal(2, h.Ui(f => f.m_sce_info_list.Count(kv => kv.Value.strTitle == TITLE)));
                Assert.NotEqual(nSavedId, h.Ui(f => f.m_nSelSceId));
                Assert.Equal("よろしくね", h.Ui(f => (string)ProgramHarness.Find<DataGridView>(f, "dgvPrgList").Rows[1].Cells[2].Value));
                m_msgAnswer = DialogResult.No;
            }
        }

        // A title and description with '&' and '=' in them, as typed in the upload dialog, are shared whole.
        [Fact]
        public void SharedToDoKeepsAmpersandsInItsTitleAndDescription()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                AnswerDialogs(h, d => { });
                int nSavedId = SaveProgram(h);

                Assert.True(h.Ui(f => f.UploadTodo(nSavedId, "Q&A", "x=1&y=2")));
                Assert.Equal("Q&A|x=1&y=2", h.Ui(f => f.m_todo_update_hist.todoInfo.Title + "|" + f.m_todo_update_hist.todoInfo.Description));
                m_msgAnswer = DialogResult.No;
            }
        }

        // Closing the window with unsaved changes asks whether to keep the ToDo; Yes saves it on the
        // robot, then the program disconnects and closes.
        [Fact]
        public void ClosePromptYesSavesTheToDo()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                AnswerDialogs(h, d => { });
                h.Ui(f => LoadProgram(f));

                h.Ui(f => f.Close());

                Assert.True(h.Form.IsDisposed);
                Assert.False(h.Form.m_bConnect);
                Assert.Contains(h.Form.m_sce_info_list.Values, v => v.strTitle == TITLE);
            }
        }
    }
}
