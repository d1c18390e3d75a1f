using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TinyCommandClient.Tests
{
    [Collection("Robot")]
    public class MainWindowTests
    {
        // The program starts as Program.Main starts it: the finder, then the main window with its step grid,
        // whose first row is the start step, the command column's only item at first.
        [Fact]
        public void OpensWithTheStepGridAndItsStartRow()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect));
                string first = h.Ui(f => (string)ProgramHarness.Find<DataGridView>(f, "dgvPrgList").Rows[0].Cells[1].Value);
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_INIT, first);
                Assert.Equal(frmTinyCommand.EXEC_CMD_NAME_INIT, h.Ui(f => ((DataGridViewComboBoxColumn)ProgramHarness.Find<DataGridView>(f, "dgvPrgList").Columns["clmCmdStr"]).Items[0]));
            }
        }

        // A pause step's parameter text chooses its item in the pause panel's combo (CComboBoxList.SelectIndexPause),
        // and the combo's handler writes the item's text back to the step (SelectValuePause).
        [Fact]
        public void PauseStepShowsItsItemAndKeepsItsText()
        {
            using (ProgramHarness h = ProgramHarness.Start(new string[0]))
            {
                Assert.True(h.WaitFor(f => f.m_bConnect && !f.m_bInConnect));
                h.Ui(f =>
                {
                    ProgramHarness.Find<DataGridView>(f, "dgvPrgList").Rows[0].Cells[0].Value = "10";
                    f.m_line_info_list[0] = new frmTinyCommand.stLineInfo { nExecNo = 10, strCmd = frmTinyCommand.EXEC_CMD_NAME_PAUSE, strParam = "30", strDispText = string.Empty };
                    // The step's panel is shown as when its row or command is chosen.
                    typeof(frmTinyCommand).GetMethod("UpdateReference", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null).Invoke(f, new object[] { frmTinyCommand.EXEC_CMD_NAME_PAUSE });
                });
                Assert.Equal("30秒", h.Ui(f => ProgramHarness.Find<ComboBox>(f, "cmbPause").Text));
                Assert.Equal("30", h.Ui(f => f.m_line_info_list[0].strParam));
            }
        }
    }
}
