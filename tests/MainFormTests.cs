/*
 * Drives frmMain: a start with no saved port, a port chosen through frmComPort, a read-all from
 * the radio over the pty, and an in-range edit of a factory cell.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CS_A220_ADJ;
using Xunit;

namespace Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartShowsDefaultIcfAndPortChosenInDialogIsSavedAndUsed()
        {
            AdjConfiguration settings = new AdjConfiguration();
            // With an empty saved port the constructor skips ChangeRadioComPort, so the grid first
            // shows the values RadioClass starts with.
            settings.rcfg.ComPort = "";
            settings.SaveConfigSettings();
            using (PtyLink.StandIn(RadioLinkTests.Memory))
            using (frmMain form = new frmMain())
            {
                DataGridView grid = (DataGridView)form.Controls["dgvFactory"];
                // CSA220USA.ics holds 1 for this item.
                Assert.Equal((ushort)1, grid[1, (int)_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_MID].Value);

                using (frmComPort dlg = new frmComPort())
                {
                    // The port is typed into the dialog's combo instead of showing the dialog,
                    // then read back through GetSelectedComPort.
                    dlg.Controls["cbCPSelect"].Text = PtyLink.Port;
                    form.myRadio.ChangeRadioComPort(dlg.GetSelectedComPort());
                }
                Assert.Equal(PtyLink.Port, new AdjConfiguration().rcfg.ComPort);

                form.myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
                PtyLink.WaitFor(form.myRadio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE, 15);
                // 100 is the first factory number in RadioLinkTests.Memory, so it came from the
                // radio and not from the file.
                Assert.Equal((ushort)100, grid[1, (int)_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX].Value);
            }
        }

        [Fact]
        public void InRangeFactoryEditSetsItemAndQueuesChange()
        {
            using (frmMain form = new frmMain())
            {
                // Shown so that the grid can start an edit and raise CellEndEdit on EndEdit.
                form.Show();
                DataGridView grid = (DataGridView)form.Controls["dgvFactory"];
                grid.CurrentCell = grid[1, (int)_EN_FACTORY_DATA_TYPE.EN_FD_AM_SQL];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "123";
                grid.EndEdit();

                Assert.Equal(123, form.myRadio.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AM_SQL));
                RadioMessageOut msg = form.myRadio.msgOutArray.Last();
                // AA 93, the item's index 02 and the value 7B (123) as hex digits, FD.
                Assert.Equal("\u00AA\u0093027B\u00FD", Encoding.GetEncoding(28591).GetString(msg.msg, 9, msg.msgLength - 9));
                // The frame is not for a radio: later tests pump this form's timers too.
                form.myRadio.msgOutArray.Clear();
            }
        }
    }
}
