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
    }
}
