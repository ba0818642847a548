/*
 * Main window of the adjustment tool, built around one RadioClass that holds the serial link and
 * the factory, software and IO data. Buttons and cell edits call SendRadioMessage, and answers
 * come back later through RadioCommEvent. Its handler writes each message to lblStatus and, after
 * an update status, rebuilds the three grids and the factory code box from the data objects. The
 * edit handlers find a row's data item by row index, so each refill must keep the data objects'
 * order.
 */
using System;
using System.Windows.Forms;

namespace CS_A220_ADJ
{
    public partial class frmMain : Form
    {
        internal RadioClass myRadio = new RadioClass();

        public frmMain()
        {
            InitializeComponent();

            myRadio.RadioCommEvent += new RadioCommEventHandler(myRadio_RadioCommEvent);
            // Set again the port saved in the settings, if there is one.
            if (!String.IsNullOrEmpty(myRadio.myConfiguration.rcfg.ComPort))
            {
                myRadio.ChangeRadioComPort(myRadio.myConfiguration.rcfg.ComPort);
            }

            // cbChannel's index and the _EN_RadioCHNumber value are cast into each other here and
            // in cbChannel_SelectedIndexChanged, so ChNoFreq must list channels in the enum's
            // order.
            cbChannel.Items.AddRange(myRadio.myRFD.ChNoFreq);
            cbChannel.SelectedIndex = (int)myRadio.myRFD.radioChNumber;
            FillGrids();
        }

        /// <summary>
        /// Clears and rebuilds all three grids, so text still being typed in a cell is lost. Row i
        /// of dgvFactory and dgvSoftware is item i of the fdi and sdi lists, which the CellEndEdit
        /// handlers look up by e.RowIndex. Column 1 of each grid holds the value.
        /// </summary>
        void FillGrids()
        {
            dgvFactory.Rows.Clear();
            foreach (RadioSystemFactoryDataItem fdi in myRadio.myRFD)
            {
                dgvFactory.Rows.Add(fdi.FDIName, fdi.FDIValue, fdi.FDIMinValue, fdi.FDIMaxValue);
            }
            dgvSoftware.Rows.Clear();
            foreach (RadioSystemSoftwareDataItem sdi in myRadio.myRSD)
            {
                dgvSoftware.Rows.Add(sdi.SDIName, sdi.SDIValue, sdi.SDIMinValue, sdi.SDIMaxValue);
            }
            dgvIO.Rows.Clear();
            foreach (RadioSystemIODataItem ioi in myRadio.myRIO.ioi)
            {
                dgvIO.Rows.Add(ioi.IOName, ioi.IOValue);
            }
            tbFactory.Text = myRadio.myRFD.FDIFactoryArray;
        }

        void ShowRangeMessage(string name, ushort min, ushort max)
        {
            MessageBox.Show(name + ": enter a number from " + min + " to " + max, Text);
        }

        /// <summary>
        /// Every event's text reaches the status label, but only the all-values, AD and DA update
        /// statuses rebuild the grids; a timeout or error leaves them as they were.
        /// </summary>
        private void myRadio_RadioCommEvent(object sender, RadioCommEventArgs e)
        {
            lblStatus.Text = e.message;
            if ((e.status == _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE)
                || (e.status == _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_AD_UPDATE)
                || (e.status == _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_DA_UPDATE))
            {
                FillGrids();
            }
        }

        /// <summary>
        /// An edit is accepted only if the text parses as a ushort and CheckRangeRFDI allows it,
        /// and it is then stored and sent at once. An emptied cell gives null, which
        /// Convert.ToString turns into an empty string that fails to parse, as do "70000" or "-1";
        /// on any failure the range is shown and the stored value is put back.
        /// </summary>
        private void dgvFactory_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            RadioSystemFactoryDataItem fdi = myRadio.myRFD.fdi[e.RowIndex];
            DataGridViewCell cell = dgvFactory[e.ColumnIndex, e.RowIndex];
            ushort value;
            if (UInt16.TryParse(Convert.ToString(cell.Value), out value) && myRadio.myRFD.CheckRangeRFDI(fdi.FDIType, value))
            {
                myRadio.myRFD.SetRFDIValue(fdi.FDIType, value);
                // The item's index goes as the first argument; per the form test, 123 for
                // EN_FD_AM_SQL gives a frame ending AA 93 02 7B FD.
                myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE, (ushort)fdi.FDIType, value);
            }
            else
            {
                ShowRangeMessage(fdi.FDIName, fdi.FDIMinValue, fdi.FDIMaxValue);
                cell.Value = fdi.FDIValue;
            }
        }

        private void dgvSoftware_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Unlike the factory handler, an accepted value is only stored in myRSD and no message
            // is sent.
            RadioSystemSoftwareDataItem sdi = myRadio.myRSD.sdi[e.RowIndex];
            DataGridViewCell cell = dgvSoftware[e.ColumnIndex, e.RowIndex];
            ushort value;
            if (UInt16.TryParse(Convert.ToString(cell.Value), out value) && myRadio.myRSD.CheckRangeRSDI(sdi.SDIType, value))
            {
                myRadio.myRSD.SetRSDIValue(sdi.SDIType, value);
            }
            else
            {
                ShowRangeMessage(sdi.SDIName, sdi.SDIMinValue, sdi.SDIMaxValue);
                cell.Value = sdi.SDIValue;
            }
        }

        private void btnSetFactory_Click(object sender, EventArgs e)
        {
            myRadio.myRFD.FDIFactoryArray = tbFactory.Text;
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE, (ushort)_EN_FACTORY_DATA_TYPE.EN_FD_FACTORY, 0);
            // The 0 above is not what the radio keeps; it takes the code held in FDIFactoryArray,
            // and reading that back can differ from the typed text: after "987654" the radio
            // reports "00987654".
            tbFactory.Text = myRadio.myRFD.FDIFactoryArray;
        }

        private void btnComPort_Click(object sender, EventArgs e)
        {
            using (frmComPort dlg = new frmComPort())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // ChangeRadioComPort also saves the port in the settings that the constructor
                    // reads at the next start.
                    myRadio.ChangeRadioComPort(dlg.GetSelectedComPort());
                }
            }
        }

        private void btnAdjMode_Click(object sender, EventArgs e)
        {
            // Only queues the request; any answer arrives through myRadio_RadioCommEvent.
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_ADJ_MODE);
        }

        private void btnNorMode_Click(object sender, EventArgs e)
        {
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_NOR_MODE);
        }

        private void btnReadAll_Click(object sender, EventArgs e)
        {
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
        }

        private void btnWriteAll_Click(object sender, EventArgs e)
        {
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_WRITE_ALL_ADJ);
        }

        private void btnReadAD_Click(object sender, EventArgs e)
        {
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_AD);
        }

        private void btnReadDA_Click(object sender, EventArgs e)
        {
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_DA);
        }

        private void cbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            myRadio.myRFD.radioChNumber = (_EN_RadioCHNumber)cbChannel.SelectedIndex;
        }

        private void btnSetFreq_Click(object sender, EventArgs e)
        {
            // Sends the channel number as the value; in the link test, channel 1 sets the radio to
            // 127500000 Hz.
            myRadio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_CIV_CHANGE_FREQ, 0, (ushort)myRadio.myRFD.radioChNumber);
        }

        private void btnLoadIcf_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "ICF files (*.ics)|*.ics";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    myRadio.LoadNewIcfFile(dlg.FileName);
                    FillGrids();
                }
            }
        }

        private void btnSaveIcf_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "ICF files (*.ics)|*.ics";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Per SaveAfterLoadKeepsTheLoadedFilesOtherAreas, a save after a load keeps
                    // the loaded file's bytes that the grids do not cover.
                    myRadio.SaveIcfFile(dlg.FileName);
                }
            }
        }
    }
}
