using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    // In the robot collection: the form looks for a robot when it starts, and no stand-in may answer then.
    [Collection("Robot")]
    public class SceListDialogTests
    {
        // The form's ToDo list, as CHttpClient fills it from the robot's list reply, is shown by the form's
        // DrawSceList; the user picks the second ToDo and presses 開く; the form keeps its id and title.
        [Fact]
        public void ChosenToDoIsWhatTheFormOpens()
        {
            Environment.SetEnvironmentVariable("PALRO_BROADCAST_ADDR", "127.0.0.1");
            int nSelSceId = -1;
            string strSelSceTitle = null;
            frmTinyCommand.SHOW_TODO showTodo = frmTinyCommand.SHOW_TODO.SHOW_TODO_NONE;
            int nRows = -1;

            Thread ui = new Thread(delegate()
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // No robot to connect to at start: the finder is cancelled.
                    foreach (PalroSelector.SelectorForm sel in Application.OpenForms.OfType<PalroSelector.SelectorForm>())
                    {
                        sel.DialogResult = DialogResult.Cancel;
                    }
                    dlgSceList dlg = Application.OpenForms.OfType<dlgSceList>().FirstOrDefault();
                    if (dlg != null)
                    {
                        timer.Stop();
                        DataGridView grid = (DataGridView)dlg.Controls["dgvSceList"];
                        nRows = grid.Rows.Count;
                        grid.Rows[1].Selected = true;
                        ((Button)dlg.Controls["btnOpen"]).PerformClick();
                    }
                };
                timer.Start();

                using (frmTinyCommand frm = new frmTinyCommand())
                {
                    frm.m_sce_info_list.Clear();
                    frm.m_sce_info_list.Add(3, new frmTinyCommand.stDataInfo { nDataType = 2, strTitle = "おはよう", strFile = "3.plr", strUpdate = "2024/04/01 09:00", strDescription = "" });
                    frm.m_sce_info_list.Add(8, new frmTinyCommand.stDataInfo { nDataType = 2, strTitle = "おやすみ", strFile = "8.plr", strUpdate = "2024/04/02 21:00", strDescription = "" });

                    frm.DrawSceList(ref showTodo);
                    nSelSceId = frm.m_nSelSceId;
                    strSelSceTitle = frm.m_strSelSceTitle;
                }
                timer.Stop();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ui.Join(60000));

            Assert.Equal(2, nRows);
            Assert.Equal(frmTinyCommand.SHOW_TODO.SHOW_TODO, showTodo);
            Assert.Equal(8, nSelSceId);
            Assert.Equal("おやすみ", strSelSceTitle);
        }
    }
}
