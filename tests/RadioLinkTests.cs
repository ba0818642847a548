/*
 * Runs RadioClass over the pty at PtyLink.Port. Each linked test starts the radio with the Memory
 * text, connects, sends requests and pumps WinForms messages through PtyLink.WaitFor until the
 * expected status arrives or time runs out. Results are read from the data objects or from the
 * memory file, which the radio rewrites on a write-all. The last three tests use a missing port or
 * a Silent pty to get the open error, the timeout and the bad-bytes error.
 */
using System.IO;
using System.Linq;
using System.Text;
using CS_A220_ADJ;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The radio jobs through RadioClass over a pty, against the stand-in radio of stubs/.
    /// </summary>
    public class RadioLinkTests
    {
        /// <summary>
        /// Factory numbers go by item index: TCXO_TX is 100, AM_SQL the third, FM_SQL the fourth
        /// and MODSET_LOW the eighth, 1000. Software gives BACKUP_TIME 9 and GROUP_COUNT 3, and the
        /// eight ad then six da numbers are the fourteen IO values.
        /// </summary>
        internal const string Memory = "factory 100 2 3 4 5 6 7 1000\ncode AB123456\nsoftware 9 8 7 3\n"
            + "ad 1 2 3 4 5 6 7 8\nda 11 12 13 14 15 16\n";

        static RadioClass Connect()
        {
            RadioClass radio = new RadioClass();
            // Also saves the port in the settings that frmMain's constructor reads; a missing
            // device does not fail here but on the first send.
            radio.ChangeRadioComPort(PtyLink.Port);
            return radio;
        }

        /// <summary>
        /// The message check also fails the test when the 15 s ran out on some other last event.
        /// </summary>
        static void ReadAll(RadioClass radio)
        {
            radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
            var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE, 15);
            Assert.Equal("Adjust Values read", events.Last().message);
        }

        [Fact]
        public void ReadAllFillsFactoryAndSoftwareData()
        {
            using (PtyLink.StandIn(Memory))
            {
                RadioClass radio = Connect();
                ReadAll(radio);
                Assert.Equal(100, radio.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX));
                // 1000 is 0x03E8, so it only comes back right if both bytes of the word are read,
                // low byte first.
                Assert.Equal(1000, radio.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW));
                Assert.Equal("AB123456", radio.myRFD.FDIFactoryArray);
                Assert.Equal(9, radio.myRSD.GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_BACKUP_TIME));
                Assert.Equal(3, radio.myRSD.GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT));
            }
        }

        [Fact]
        public void ChangedByteWordAndFactoryCodeComeBack()
        {
            using (PtyLink.StandIn(Memory))
            {
                RadioClass radio = Connect();
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE, (ushort)_EN_FACTORY_DATA_TYPE.EN_FD_AM_SQL, 77);
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE, (ushort)_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH, 700);
                // Only the second code is set when the change is sent, and the local 00000000 set
                // after it must be overwritten by the read-all: 987654 comes back as 00987654.
                radio.myRFD.FDIFactoryArray = "ZX987654";
                radio.myRFD.FDIFactoryArray = "987654";
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE, (ushort)_EN_FACTORY_DATA_TYPE.EN_FD_FACTORY, 0);
                radio.myRFD.FDIFactoryArray = "00000000";

                ReadAll(radio);
                Assert.Equal(77, radio.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AM_SQL));
                Assert.Equal(700, radio.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH));
                Assert.Equal("00987654", radio.myRFD.FDIFactoryArray);
            }
        }

        [Fact]
        public void WriteAllStoresTheChangedValue()
        {
            using (PtyLink link = PtyLink.StandIn(Memory))
            {
                RadioClass radio = Connect();
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE, (ushort)_EN_FACTORY_DATA_TYPE.EN_FD_FM_SQL, 55);
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_WRITE_ALL_ADJ);
                var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_WRITE_DONE, 10);
                Assert.Equal("Write Completed", events.Last().message);
                // FM_SQL is the fourth factory number, so the file written on write-all must show
                // 55 in that place.
                Assert.StartsWith("factory 100 2 3 55 ", File.ReadAllLines(link.MemoryFile)[0]);
            }
        }

        [Fact]
        public void AdAndDaReadingsFillIOData()
        {
            using (PtyLink.StandIn(Memory))
            {
                RadioClass radio = Connect();
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_AD);
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_DA);
                PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_DA_UPDATE, 10);
                Assert.Equal(new ushort[] { 1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 13, 14, 15, 16 },
                    radio.myRIO.ioi.Select(item => item.IOValue).ToArray());
            }
        }

        [Fact]
        public void ChannelTunesTheRadio()
        {
            using (PtyLink link = PtyLink.StandIn(Memory))
            {
                RadioClass radio = Connect();
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_CIV_CHANGE_FREQ, 0, 1);
                var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK, 10);
                Assert.Equal("Status OK", events.Last().message);

                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_WRITE_ALL_ADJ);
                PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_WRITE_DONE, 10);
                // Channel 1 is stored as 127500000 Hz, which only shows in the file after the
                // write-all rewrites it.
                Assert.Contains("frequency 127500000", File.ReadAllLines(link.MemoryFile));
            }
        }

        [Fact]
        public void AdjModeThenReadAllRaisesNoError()
        {
            using (PtyLink.StandIn(Memory))
            {
                RadioClass radio = Connect();
                // TO_ADJ_MODE gets no answer from this radio; the read-all after it must still
                // finish without any ERROR event.
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_ADJ_MODE);
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
                var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE, 15);
                Assert.DoesNotContain(events, e => e.status == _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR);
                Assert.Equal(100, radio.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX));
            }
        }

        [Fact]
        public void MissingPortCannotBeOpened()
        {
            RadioClass radio = new RadioClass();
            // No link exists at this path, so opening fails once the request is sent.
            radio.ChangeRadioComPort("/dev/ttyUSB29");
            radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
            var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, 5);
            Assert.Equal("Could Not Open Serial Port", events.Last().message);
        }

        [Fact]
        public void SilentPortTimesOut()
        {
            using (PtyLink.Silent())
            {
                RadioClass radio = Connect();
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
                // Nothing answers on the Silent pty, so RadioClass must report a timeout within 15
                // s.
                var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_TIMEOUT, 15);
                Assert.Equal("Timeout", events.Last().message);
            }
        }

        [Fact]
        public void ReplyOutOfOrderIsAnError()
        {
            using (PtyLink.Silent())
            {
                RadioClass radio = Connect();
                radio.SendRadioMessage(_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ);
                // COM_ACTIVE marks the request as sent, so the bytes below arrive as its answer.
                PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_ACTIVE, 5);
                using (FileStream peer = new FileStream(PtyLink.PeerFile, FileMode.Open, FileAccess.Write))
                {
                    // Replies from the radio begin FE FE EF; EE in third place is out of order.
                    byte[] reply = { 0xFE, 0xFE, 0xEE };
                    peer.Write(reply, 0, reply.Length);
                }
                var events = PtyLink.WaitFor(radio, _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, 5);
                Assert.Equal("Error on bytes received", events.Last().message);
            }
        }
    }
}
