/*
 * Talks to a radio over a serial port. Requests are built as byte frames and queued in
 * msgOutArray, then a 10 ms Windows Forms poll timer writes them one at a time. In that same tick,
 * replies are rebuilt byte by byte by a state machine, and ParseRadioMsg stores their values in
 * the factory, software and I/O data objects. Every outcome is reported through RadioCommEvent as
 * a status code with text. Both timers tick on the UI thread, so the queue, the receive buffers
 * with their two indices and rcvdState are shared without locking. The port is opened on demand
 * when a frame goes out and closed by ResetRadioComState after each exchange, error or timeout,
 * while ChangeRadioComPort only sets its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Resources;

namespace CS_A220_ADJ
{
    class RadioClass
    {
        /// <summary>
        /// Opened only while an exchange is in progress; the constructor sets 9600 baud 8N1 with no
        /// handshake, and ChangeRadioComPort sets its name.
        /// </summary>
        SerialPort radioSP;
        /// <summary>
        /// Reply timeout: started with a 10 s interval after a frame that expects an answer,
        /// stopped when the postamble arrives or on any reset; if it ticks, the whole queue is
        /// dropped.
        /// </summary>
        Timer radioComTimer;
        /// <summary>
        /// Drives everything: each tick sends the queue head when it can, advances the receive
        /// state machine by one byte and reads new bytes from the port.
        /// </summary>
        Timer radioPollDataTimer;

        /// <summary>
        /// Model and auxiliary codes go into every adjustment header as big-endian byte pairs, so
        /// 0x2974 is sent as 0x29 then 0x74.
        /// </summary>
        short radioModelCode = 0x2974;
        short radioAuxCode = 0x0001;
        /// <summary>
        /// Frame delimiters: every frame starts with two preamble bytes and ends with the
        /// postamble, and the receive state machine checks both.
        /// </summary>
        byte radioPreamble = 0xFE;
        byte radioPostamble = 0xFD;
        /// <summary>
        /// Outgoing adjustment frames carry the ADJ id then radioID; replies carry radioID then
        /// either the ADJ id, for a full adjustment reply, or the CI-V id, for a short reply.
        /// </summary>
        byte radioADJSWId = 0xEE;
        byte radioCIVSWId = 0x01;
        byte radioID = 0xEF;
        /// <summary>
        /// radioAdjSWCmd opens the adjustment body in both directions, and radioAdjMsg follows the
        /// addresses in adjustment frames.
        /// </summary>
        byte radioAdjSWCmd = 0xAA;
        byte radioAdjMsg = 0xE8;

        /// <summary>
        /// Raw bytes from the port: the read loop appends at rcvdMsgInCount and the state machine
        /// consumes at rcvdMsgOutCount. Both indices return to 0 only on a reset, never by
        /// wrapping.
        /// </summary>
        byte[] rcvdMsg;
        /// <summary>
        /// Payload of the reply being assembled, beginning with its command byte; radioInMsgCount
        /// is its fill level, and ParseRadioMsg reads it to check that the reply is long enough.
        /// </summary>
        byte[] radioInMsg;
        int rcvdMsgInCount = 0;
        int rcvdMsgOutCount = 0;
        int radioInMsgCount = 0;
        
        /// <summary>
        /// Last reported status; ParseRadioMsg and the timeout handler set it, and the owner can
        /// read it alongside the events.
        /// </summary>
        public _EN_ADJ_COM_PORT_STATUS radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_IDLE;
        /// <summary>
        /// Becomes READ_VALID after any complete reply is parsed; only the constructor sets it to
        /// NONE.
        /// </summary>
        public _EN_RADIO_DATA_STATUS radioDataStatus = _EN_RADIO_DATA_STATUS.EN_RADIO_DATA_NONE;
        
        /// <summary>
        /// Receive state of the link as a whole, separate from the rcvdState each queued message
        /// carries. IDLE means no reply is expected, and it makes the end of each poll tick close
        /// the port and discard buffered bytes.
        /// </summary>
        _EN_ADJ_RCV_STATE rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_BEGIN;

        /// <summary>
        /// Outgoing queue. Index 0 is the frame being sent or awaiting its reply. It is removed
        /// when its reply ends or, for frames that expect none, right after writing.
        /// </summary>
        public List<RadioMessageOut> msgOutArray = new List<RadioMessageOut>();

        public RadioFactoryData myRFD = new RadioFactoryData();
        public RadioSoftwareData myRSD = new RadioSoftwareData();
        public RadioIOData myRIO = new RadioIOData();
        public AdjConfiguration myConfiguration = new AdjConfiguration();
        public IcfData myIcfData = new IcfData();

        // Create a public event 
        public event RadioCommEventHandler RadioCommEvent;

        /// <summary>
        /// Loads factory and software values from the cached ICF map and sets the port parameters
        /// without opening the port. Polling starts at once and runs for the lifetime of the
        /// object.
        /// </summary>
        public RadioClass()
        {
            myRFD.InitFactoryDataIcf(myIcfData.myIcfMap.CachedArea.SysReg);
            myRSD.InitSoftwareDataIcf(myIcfData.myIcfMap.CachedArea.Setting);

            radioDataStatus = _EN_RADIO_DATA_STATUS.EN_RADIO_DATA_NONE;

            radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_IDLE;
            pf_SendRadioCommEvent(radioUpdateStatus, "Initializing COM Port Status");

            // 500 bytes each; the read loop and the payload collector reset the link with an error
            // rather than run past this size.
            rcvdMsg = new byte[500];
            radioInMsg = new byte[500];

            rcvdMsgInCount = 0;
            rcvdMsgOutCount = 0;

            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_BEGIN;

            radioSP = new SerialPort();
            radioSP.BaudRate = 9600;
            radioSP.Handshake = Handshake.None;
            radioSP.Parity = Parity.None;
            radioSP.StopBits = StopBits.One;
            radioSP.DataBits = 8;
            radioSP.Encoding = Encoding.UTF8;
            // ReadByte is only called while BytesToRead is positive, so this 3 ms timeout seldom
            // applies; a TimeoutException from the read loop is swallowed.
            radioSP.ReadTimeout = 3;

            radioComTimer = new Timer();
            // Left stopped here; the poll tick starts it after writing a frame that expects an
            // answer.
            radioComTimer.Enabled = false;
            radioComTimer.Tick += new EventHandler(radioComTimer_Tick);

            radioPollDataTimer = new Timer();
            radioPollDataTimer.Interval = 10;
            radioPollDataTimer.Tick += new EventHandler(radioPollDataTimer_Tick);
            radioPollDataTimer.Enabled = true;
        }

        /// <summary>
        /// Each tick works in three steps. First it sends or ages the queue head, then it consumes
        /// at most one buffered byte through the receive state machine, then it reads up to 20 new
        /// bytes. A byte read in this tick is therefore parsed no sooner than the next tick.
        /// </summary>
        private void radioPollDataTimer_Tick(object sender, EventArgs e)
        {
            //Check if the message array has anything
            if (msgOutArray.Count != 0)
            {
                RadioMessageOut headMsg = msgOutArray[0];
                // A head that is no longer IDLE has already been written and is waiting for its
                // reply, so it is only aged by count until the reply or the timeout removes it.
                if (headMsg.rcvdState != _EN_ADJ_RCV_STATE.EN_ADJ_RCV_IDLE)
                {
                    headMsg.count++;
                }
                else
                {
                    // The port is opened only when there is something to send.
                    if (OpenSerialPort() == true)
                    {
                        try
                        {
                            radioSP.Write(headMsg.msg, 0, headMsg.msgLength);

                            // A frame with no reply is finished once written: the head is dropped,
                            // the port closed, and the next queued frame goes out on a later tick.
                            if (headMsg.waitforResponse == false)
                            {
                                msgOutArray.Remove(headMsg);
                                rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_IDLE;
                                radioSP.Close();
                            }
                            else
                            {
                                // Marking the head as sent stops the next tick from writing it
                                // again. Copying the state into rcvdState arms the state machine
                                // to expect the FE FE start of the reply.
                                headMsg.rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_BEGIN;
                                pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_ACTIVE, "Communicating");
                                rcvdState = headMsg.rcvdState;
                                // 10000 ms: if the postamble has not arrived by then,
                                // radioComTimer_Tick drops the queue and reports a timeout.
                                radioComTimer.Interval = 10000; // Save the maxtime value
                                radioComTimer.Start();
                            }

                        }
                        catch (SystemException ex)
                        {
                            // A failed write abandons every queued frame, not just the head.
                            msgOutArray.Clear();
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, ex.Message);
                        }
                    }
                    else
                    {
                        ResetRadioComState(true);
                        pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Could Not Open Serial Port");
                    }
                }
            }
            else
            {
                // Releases the list's spare capacity while the queue is empty.
                msgOutArray.Clear();
                msgOutArray.TrimExcess();
            }

            // Equal indices mean every received byte has been consumed. Otherwise one byte is
            // handled per tick, or in WAIT_MODEL_AUX one state step that consumes none.
            if (rcvdMsgInCount != rcvdMsgOutCount)
            {
                byte tempchar;
                switch (rcvdState)
                {

                    // Each state below accepts one expected byte and moves on; any unexpected byte
                    // resets the link, drops the whole queue and reports an error.
                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_BEGIN:
                    {
                        if (rcvdMsg[rcvdMsgOutCount] == radioPreamble)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_FE2;
                            rcvdMsgOutCount++;
                        }
                        else
                        {
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                        }
                        break;
                    }
                    
                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_FE2:
                    {
                        if (rcvdMsg[rcvdMsgOutCount] == radioPreamble)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_FROM;
                            rcvdMsgOutCount++;
                        }
                        else
                        {
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                        }
                        break;
                    }
                    
                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_FROM:
                    {
                        // Replies come from radioID, the reverse of the address order used in
                        // outgoing headers.
                        if (rcvdMsg[rcvdMsgOutCount] == radioID)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_TO;
                            rcvdMsgOutCount++;
                        }
                        else
                        {
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                        }
                        break;
                    }

                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_TO:
                    {
                        // An ADJ-addressed reply continues through the full adjustment header,
                        // while a CI-V-addressed reply skips straight to collecting bytes up to
                        // the postamble.
                        if (rcvdMsg[rcvdMsgOutCount] == radioADJSWId)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_CMD;
                            rcvdMsgOutCount++;
                        }
                        else if (rcvdMsg[rcvdMsgOutCount] == radioCIVSWId)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_END;
                            rcvdMsgOutCount++;
                        }
                        else
                        {
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                        }
                        break;
                    }

                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_CMD:
                    {
                        if (rcvdMsg[rcvdMsgOutCount] == radioAdjMsg)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MODEL_AUX;
                            rcvdMsgOutCount++;
                            // radioInMsgCount is reused here to count the four model and auxiliary
                            // code bytes.
                            radioInMsgCount = 0;
                        }
                        else
                        {
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                        }
                        break;
                    }

                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MODEL_AUX:
                    {
                        // Copies the four code bytes into radioInMsg[0..3]. On the next visit it
                        // switches state without consuming a byte and resets the count, so the
                        // payload later overwrites those four bytes and inMsg[0] ends up as the
                        // reply's command byte. That visit only happens once a further byte is
                        // pending.
                        if (radioInMsgCount < 4)
                        {
                            radioInMsg[radioInMsgCount++] = rcvdMsg[rcvdMsgOutCount++];
                        }
                        else
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_ADJ_MSG;
                            radioInMsgCount = 0;
                        }
                        break;
                    }

                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_ADJ_MSG:
                    {
                        // After the code bytes, the body must start with radioAdjSWCmd; that byte
                        // is consumed but not stored.
                        if (rcvdMsg[rcvdMsgOutCount] == radioAdjSWCmd)
                        {
                            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_END;
                            rcvdMsgOutCount++;
                        }
                        else
                        {
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                        }
                        break;
                    }

                    case _EN_ADJ_RCV_STATE.EN_ADJ_RCV_WAIT_MSG_END:
                    {
                        // Bytes other than the postamble are stored as payload in order. A reply
                        // body AA 99 FD leaves radioInMsg[0] = 0x99 and radioInMsgCount = 1.
                        tempchar = rcvdMsg[rcvdMsgOutCount++];
                        if (tempchar == radioPostamble)
                        {
                            // The whole reply has arrived, so the timeout is cancelled before
                            // parsing.
                            radioComTimer.Stop();

                            if(msgOutArray.Count != 0)
                            {
                                RadioMessageOut headMsg = msgOutArray[0];
                                // Only a head that was actually sent (no longer IDLE) is removed,
                                // so a reply arriving without a request leaves an unsent head
                                // queued.
                                if(headMsg.rcvdState != _EN_ADJ_RCV_STATE.EN_ADJ_RCV_IDLE)
                                   msgOutArray.Remove(headMsg);
                            }

                            // Parsing runs before the reset because ParseRadioMsg reads
                            // radioInMsgCount and the payload, and the reset clears both.
                            ParseRadioMsg(radioInMsg);

                            // false keeps the rest of the queue; the reset closes the port and
                            // sets rcvdState to IDLE, so the next frame is sent on a following
                            // tick.
                            ResetRadioComState(false);

                            radioDataStatus = _EN_RADIO_DATA_STATUS.EN_RADIO_DATA_READ_VALID;
                        }
                        else
                        {
                            // Caps the payload at the 500-byte buffer; a longer reply is treated
                            // as an error.
                            if (radioInMsgCount < 500)
                            {
                                radioInMsg[radioInMsgCount++] = tempchar;
                            }
                            else
                            {
                                ResetRadioComState(true);
                                pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                            }
                        }
                        break;
                    }

                } // End switch
                
            }

            // Check for Rcvd data
            try
            {
                // Bytes are read only while the port is open, which is from the sending of a frame
                // to the end of its exchange.
                if (radioSP.IsOpen == true)
                {
                    int readCount = 0;
                    // At most 20 bytes per tick, so one tick cannot stall on a long reply; the
                    // rest stay in the port's buffer for later ticks.
                    while ((radioSP.BytesToRead > 0) && (readCount < 20))
                    {
                        readCount++;
                        rcvdMsg[rcvdMsgInCount++] = (byte)radioSP.ReadByte();
                        // Once 499 bytes have been stored without a reset, the link is reset with
                        // an error instead of wrapping to the start.
                        if (rcvdMsgInCount >= (rcvdMsg.Length - 1))
                        {
                            rcvdMsgInCount = 0;
                            ResetRadioComState(true);
                            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_ERROR, "Error on bytes received");
                            break;
                        }
                    }
                }
            }
            catch (TimeoutException)
            {

            }

            // Check if the Receive State is idle - close port
            if (rcvdState == _EN_ADJ_RCV_STATE.EN_ADJ_RCV_IDLE)
            {
                // With no reply expected, this closes the port and clears anything read this tick,
                // so bytes arriving between exchanges are discarded.
                ResetRadioComState(false);
            }
           
            // Restart the timer
            radioPollDataTimer.Start();
        }

        /// <summary>
        /// Puts the receiver back to idle, stops the reply timer and closes the port. Pass true to
        /// also drop all pending outgoing frames.
        /// </summary>
        private void ResetRadioComState(bool rstMsgArray)
        {
            radioComTimer.Stop();
            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_IDLE;
            radioInMsgCount = 0;
            rcvdMsgOutCount = 0;
            rcvdMsgInCount = 0;
            Array.Clear(rcvdMsg, 0, rcvdMsg.Length);
            Array.Clear(radioInMsg, 0, radioInMsg.Length);
            if (radioSP.IsOpen == true)
            {
                radioSP.Close();
            }
            if (rstMsgArray == true)
            {
                msgOutArray.Clear();
            }
        }

        /// <summary>
        /// Runs only when a reply did not finish within the interval set by the poll tick. It
        /// clears the queue and all receive state, so anything still wanted has to be queued again.
        /// </summary>
        private void radioComTimer_Tick(object sender, EventArgs e)
        {
            if (radioSP.IsOpen == true)
            {
                radioSP.Close();
            }
            ResetRadioComState(true);
            radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_TIMEOUT;
            pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_TIMEOUT, "Timeout");
        }

        // Function to execute on Exit
        ~RadioClass()
        {
            // Close the port, if it is open
            if (radioSP.IsOpen == true)
            {
                radioSP.Close();
            }
        }

        /// <summary>
        /// The port must be closed before its name can change. The name is saved to the
        /// configuration only when it differs from the stored one. Returns false for a null name or
        /// when SerialPort rejects the name with ArgumentException. Either way the port stays
        /// closed until the next send opens it.
        /// </summary>
        public bool ChangeRadioComPort(string radioComPortName)
        {
            bool retStatus = false;
            
            // Close any existing port
            if (radioSP.IsOpen == true)
            {
                radioSP.Close();
            }

            if (radioComPortName != null)
            {
                try
                {
                    radioSP.PortName = radioComPortName;
                    if (radioComPortName != myConfiguration.rcfg.ComPort)
                    {
                        myConfiguration.rcfg.ComPort = radioComPortName;
                        myConfiguration.SaveConfigSettings();
                    }

                    retStatus = true;
                }
                catch (ArgumentException)
                {
                    retStatus = false;
                }
            }

            return retStatus;
        }

        /// <summary>
        /// Shorthand for messages that need no item or value; both extra arguments are 0.
        /// </summary>
        public bool SendRadioMessage(_EN_ADJ_MESSAGE_ID msgType)
        {
            return SendRadioMessage(msgType, 0, 0);
        }

        /// <summary>
        /// Builds one frame for msgType into a new RadioMessageOut, sets whether a reply is
        /// expected, and appends it for the poll tick to send. fdiType and fdiValue are cut to
        /// their low bytes for the one-byte formats, while the word format gets the full fdiValue.
        /// Returns true in every case, including when no frame was built.
        /// </summary>
        public bool SendRadioMessage(_EN_ADJ_MESSAGE_ID msgType, ushort fdiType, ushort fdiValue)
        {
            RadioMessageOut radioMsg = new RadioMessageOut();
            RadioMessageOut radioMsg2;
            byte fdi_type = (byte)fdiType;
            byte fdi_value = (byte)fdiValue;
            int msgPos;

            switch (msgType)
            {
                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_ADJ_MODE:
                {
                    radioMsg.msgLength = FormatRadioToAdjMode(ref radioMsg.msg);
                    radioMsg.waitforResponse = false;
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_NOR_MODE:
                {
                    radioMsg.msgLength = FormatRadioToNormalMode(ref radioMsg.msg);
                    radioMsg.waitforResponse = false;
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ:
                {
                    radioMsg.msgLength = FormatRadioRequestAllAdj(ref radioMsg.msg);
                    radioMsg.waitforResponse = true;
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE:
                {
                    // The factory item is sent as its whole text from myRFD.FDIFactoryArray, and
                    // fdiValue is not used. Other items use the two-byte value frame when their
                    // maximum exceeds 255, otherwise the one-byte frame carrying fdiValue's low
                    // byte.
                    if (fdiType == (ushort)_EN_FACTORY_DATA_TYPE.EN_FD_FACTORY)
                    {
                        radioMsg.msgLength = FormatRadioRequestFactoryArrayAdj(ref radioMsg.msg, fdi_type, myRFD.FDIFactoryArray);
                        radioMsg.waitforResponse = true;
                    }
                    else if (myRFD.GetRFDIMaxValue((_EN_FACTORY_DATA_TYPE)fdiType) > 255)
                    {
                        radioMsg.msgLength = FormatRadioRequestAdjValueWord(ref radioMsg.msg, fdi_type, fdiValue);
                        radioMsg.waitforResponse = true;
                    }
                    else
                    {
                        radioMsg.msgLength = FormatRadioRequestAdjValue(ref radioMsg.msg, fdi_type, fdi_value);
                        radioMsg.waitforResponse = true;
                    }
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_WRITE_ALL_ADJ:
                {
                    // Write-all and the A/D and D/A requests share one three-byte body whose
                    // command byte is the message id itself.
                    radioMsg.msgLength = FormatRadioWriteAllCmd(ref radioMsg.msg, msgType);
                    radioMsg.waitforResponse = true;
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_AD:
                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_DA:
                {
                    radioMsg.msgLength = FormatRadioWriteAllCmd(ref radioMsg.msg, msgType);
                    radioMsg.waitforResponse = true;
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_CIV_CHANGE_FREQ:
                {
                    // The channel frequency text is looked up by the low byte of fdiValue, and the
                    // message id goes out as the CI-V command byte.
                    radioMsg.msgLength = FormatRadioCIVChangeFreq(ref radioMsg.msg, (byte)msgType, myRFD.ChNoFreq[fdi_value]);
                    radioMsg.waitforResponse = true;
                    break;
                }

                // These ids build no frame here, so the length check below decides whether
                // anything is queued.
                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_PROG_SELECTION:
                {
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_EEPROM_INIT:
                {
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_EL_DISP_CHK:
                {
                    break;
                }

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_RSP_ALL_ADJ:
                {
                    break;
                }
            }

            // Check if the messge is valid
            if(radioMsg.msgLength != 0)
            {
                // Check if this message is already on the Que
                msgPos = msgOutArray.Count;
                // With three or more frames queued, a new frame matching the last one in length
                // and in bytes 10 to 12 replaces it, so repeated changes to one item keep only the
                // latest. In a one-byte value frame, byte 10 is 0x93 and bytes 11-12 are the item
                // number's hex digits, so two changes to item 0x05 collapse into one. The first
                // two queued frames are never replaced.
                if(msgPos > 2)
                {
                    radioMsg2 = msgOutArray[msgPos - 1];
                    if ((radioMsg2.msgLength == radioMsg.msgLength) && (radioMsg2.msg[10] == radioMsg.msg[10])
                            && (radioMsg2.msg[11] == radioMsg.msg[11]) && (radioMsg2.msg[12] == radioMsg.msg[12]))
                    {
                       msgOutArray.Remove(radioMsg2);
                    }
                }
                // Queue up for sending
                msgOutArray.Add(radioMsg);
            }

            return true;
        }

        /// <summary>
        /// Returns true if the port is already open or opens now; any SystemException from Open
        /// yields false instead of propagating.
        /// </summary>
        bool OpenSerialPort()
        {
            bool rstat = false;
            if (radioSP.IsOpen == true)
            {
                rstat = true;
            }
            else
            {
                try
                {
                    radioSP.Open();
                    rstat = true;
                }
                catch (System.UnauthorizedAccessException)
                {
                    rstat = false;
                }
                catch (System.IO.IOException)
                {
                    rstat = false;
                }
                catch (System.ArgumentException)
                {
                    rstat = false;
                }
                catch (SystemException)
                {
                    rstat = false;
                }
            }

            return rstat;
        }


        /// <summary>
        /// Writes the nine-byte adjustment header at the start of msgToSend and returns 9, and
        /// callers append their body right after it. The order is FE FE, ADJ id, radioID,
        /// radioAdjMsg, then the model and aux codes, each high byte first.
        /// </summary>
        int FormatRadioMsgHeader(ref byte[] msgToSend)
        {
            int msgLength = 0;

            // GetBytes follows the host's byte order, so the reversal makes both pairs big-endian
            // on little-endian machines.
            byte[] buffer1 = BitConverter.GetBytes(radioModelCode);
            byte[] buffer2 = BitConverter.GetBytes(radioAuxCode);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(buffer1);
                Array.Reverse(buffer2);
            }

            byte[] commHdr = {
                                radioPreamble, 
                                radioPreamble, 
                                radioADJSWId, 
                                radioID, 
                                radioAdjMsg,
                                buffer1[0],
                                buffer1[1],
                                buffer2[0],
                                buffer2[1]
                            };

            msgLength = commHdr.Length;
            commHdr.CopyTo(msgToSend, 0);

            return msgLength;
        }

        /// <summary>
        /// Body AA 90 FD after the header gives a 12-byte frame; only the returned length is
        /// written to the port, whatever the size of msgToSend.
        /// </summary>
        int FormatRadioToAdjMode(ref byte[] msgToSend)
        {
            int msgLength = 0;
            byte radioToAdjModeSWCmd = 0x90;
              
            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = { 
                                 radioAdjSWCmd,
                                 radioToAdjModeSWCmd,
                                 radioPostamble
                             };

            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }

        /// <summary>
        /// Same 12-byte shape with command 0x91; it is queued without waiting for a reply.
        /// </summary>
        int FormatRadioToNormalMode(ref byte[] msgToSend)
        {
            int msgLength = 0;
            byte radioExitAdjModeSWCmd = 0x91;

            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = { 
                                 radioAdjSWCmd,
                                 radioExitAdjModeSWCmd,
                                 radioPostamble
                             };

            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }

        /// <summary>
        /// Same 12-byte shape with command 0x97; the poll tick waits for its reply.
        /// </summary>
        int FormatRadioRequestAllAdj(ref byte[] msgToSend)
        {
            int msgLength = 0;
            byte radioPanelAdjSWCmd = 0x97;

            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = { 
                                 radioAdjSWCmd,
                                 radioPanelAdjSWCmd,
                                 radioPostamble
                             };

            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }

        /// <summary>
        /// Sends a 16-bit value as hex text: AA 93, two digits of the item number, two of the high
        /// byte, two of the low byte, then FD, for 18 bytes in all. Item 0x05 with value 0x01F4
        /// gives the digits '0','5','0','1','F','4'.
        /// </summary>
        int FormatRadioRequestAdjValueWord(ref byte[] msgToSend, byte adjNumber, ushort adjValue)
        {
            int msgLength = 0;
            byte radioSetAdjValuesSWCmd = 0x93;

            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = new byte[9];
            byte[] adjConvert = new byte[2];
            adjData[0] = radioAdjSWCmd;
            adjData[1] = radioSetAdjValuesSWCmd;
            ConvertHexToAscii(adjNumber, ref adjConvert);
            adjConvert.CopyTo(adjData, 2);
            ConvertHexToAscii((byte)(adjValue >> 8), ref adjConvert);
            adjConvert.CopyTo(adjData, 4);
            ConvertHexToAscii((byte)(adjValue & 0xFF), ref adjConvert);
            adjConvert.CopyTo(adjData, 6);
            adjData[8] = radioPostamble;
            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }

        /// <summary>
        /// One-byte form of the value frame: AA 93, item digits, value digits, FD, 16 bytes in all;
        /// a value of 200 (0xC8) is sent as 'C','8'.
        /// </summary>
        int FormatRadioRequestAdjValue(ref byte[] msgToSend, byte adjNumber, byte adjValue)
        {
            int msgLength = 0;
            byte radioSetAdjValuesSWCmd = 0x93;

            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = new byte[7];
            byte[] adjConvert = new byte[2];
            adjData[0] = radioAdjSWCmd;
            adjData[1] = radioSetAdjValuesSWCmd;
            ConvertHexToAscii(adjNumber, ref adjConvert);
            adjConvert.CopyTo(adjData, 2);
            ConvertHexToAscii(adjValue, ref adjConvert);
            adjConvert.CopyTo(adjData, 4);
            adjData[6] = radioPostamble;
            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }


        /// <summary>
        /// Sends a text value by spelling each character's ASCII code as two hex digits, so the
        /// body is 4 + 2 × length + 1 bytes; "AB" becomes '4','1','4','2' after the item digits.
        /// </summary>
        int FormatRadioRequestFactoryArrayAdj(ref byte[] msgToSend, byte adjNumber, string adjString)
        {
            int msgLength = 0;
            byte radioSetAdjValuesSWCmd = 0x93;

            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = new byte[(4 + (adjString.Length * 2) + 1)];
            byte[] adjConvert = new byte[2];
            adjData[0] = radioAdjSWCmd;
            adjData[1] = radioSetAdjValuesSWCmd;
            ConvertHexToAscii(adjNumber, ref adjConvert);
            adjConvert.CopyTo(adjData, 2);
            byte[] asciiArray = Encoding.ASCII.GetBytes(adjString);
            for (int i = 0; i < adjString.Length; i++)
            {
                ConvertHexToAscii(asciiArray[i], ref adjConvert);
                adjConvert.CopyTo(adjData, i * 2 + 4);
            }
            adjData[4 + (adjString.Length * 2)] = radioPostamble;
            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }


        /// <summary>
        /// Builds the 12-byte short form with the message id as the command byte.
        /// </summary>
        int FormatRadioWriteAllCmd(ref byte[] msgToSend, _EN_ADJ_MESSAGE_ID type)
        {
            int msgLength = 0;
            byte radioMsgIdSWCmd = (byte)type;
  
            // Format Adjustment Message Header
            msgLength = FormatRadioMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = { 
                                 radioAdjSWCmd,
                                 radioMsgIdSWCmd,
                                 radioPostamble
                             };

            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }

        /// <summary>
        /// Four-byte CI-V header: FE FE, the CI-V id, then radioID. Unlike the adjustment header,
        /// it has no model or aux code.
        /// </summary>
        int FormatRadioCIVMsgHeader(ref byte[] msgToSend)
        {
            int msgLength = 0;

            byte[] commHdr = {
                                radioPreamble, 
                                radioPreamble,
                                radioCIVSWId,                                
                                radioID                            
                            };

            msgLength = commHdr.Length;
            commHdr.CopyTo(msgToSend, 0);

            return msgLength;
        }

        /// <summary>
        /// Packs a string of digit pairs into bytes in reverse pair order after the command byte,
        /// then adds the postamble. For "123456" the body is adjNumber, 0x56, 0x34, 0x12, FD. k
        /// starts at 3 and counts down while i moves two characters per pass.
        /// </summary>
        int FormatRadioCIVChangeFreq(ref byte[] msgToSend, byte adjNumber, string adjString)
        {
            int msgLength = 0;
            byte convdata = 0;

            // Format CIV Message Header
            msgLength = FormatRadioCIVMsgHeader(ref msgToSend);

            // Now the Specific ADJ Command
            byte[] adjData = new byte[2 + (adjString.Length/2)];
            adjData[0] = adjNumber;
            byte[] asciiArray = Encoding.ASCII.GetBytes(adjString);
            int k = adjString.Length/2;
            for (int i = 0; i < adjString.Length; i++)
            {
                // The first argument's i++ runs before the second argument is read, so each call
                // gets one digit pair, and the loop's own increment then moves i past it.
                ConvertAsciiToHex(asciiArray[i++], asciiArray[i], ref convdata);
                adjData[k--] = convdata;
            }

            adjData[1 + (adjString.Length / 2)] = radioPostamble;
            adjData.CopyTo(msgToSend, msgLength);
            msgLength += adjData.Length;

            return msgLength;
        }
 
        /// <summary>
        /// Writes the two uppercase hex digits of a byte, high nibble first: 0x3C becomes '3' then
        /// 'C'.
        /// </summary>
        void ConvertHexToAscii(byte hexvalue, ref byte[] adjConvert)
        {
            adjConvert[0] = ConvertDigToAscii(hexvalue >> 4);
            adjConvert[1] = ConvertDigToAscii(hexvalue);
        }

        /// <summary>
        /// Combines two uppercase hex digit characters into one byte and returns true; if either is
        /// not 0-9 or A-F, it returns false and leaves dataout unchanged.
        /// </summary>
        bool ConvertAsciiToHex(byte data1, byte data2, ref byte dataout)
        {
            byte val1, val2;
            bool retval = false;

            val1 = ConvertAsciiToDig(data1);
            if (val1 != 0xFF)
            {
                val1 = (byte)((val1 << 4) & 0xF0);
                val2 = ConvertAsciiToDig(data2);
                if (val2 != 0xFF)
                {
                    val2 &= 0x0F;
                    dataout = (byte)(val1 | val2);
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Maps the low nibble to its ASCII hex digit. 0-9 become 0x30-0x39, and 10-15 skip the
        /// seven characters between '9' and 'A', so 12 gives 0x3C + 7 = 0x43, 'C'.
        /// </summary>
        byte ConvertDigToAscii(int data)
        {
            data &= 0x0F;
            data += 0x30;
            if(data > 0x39)
            {
                data += 7;
            }

            return (byte)data;
        }

        /// <summary>
        /// Inverse of ConvertDigToAscii for uppercase digits only; lowercase letters and anything
        /// else return 0xFF.
        /// </summary>
        byte ConvertAsciiToDig(byte asciiData)
        {
            byte convDigit;
            if ((asciiData >= 0x30) && (asciiData <= 0x39))
            {
                convDigit = (byte)(asciiData - 0x30);
            }
            else if ((asciiData >= 0x41) && (asciiData <= 0x46))
            {
                convDigit = (byte)((asciiData - 0x41) + 10);
            }
            else
            {
                convDigit = 0xFF;
            }

            return convDigit;
        }

        /// <summary>
        /// Picks a decoder by the first payload byte, which the receive state machine leaves as the
        /// command byte, stores the values in myRFD, myRSD or myRIO, and raises a status event. A
        /// reply shorter than its branch needs is ignored without an event. radioInMsgCount is read
        /// from the field, so this must run before the link is reset.
        /// </summary>
        void ParseRadioMsg(byte[] inMsg)
        {
            byte tempVal = 0;

            if (inMsg[0] == (byte)_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_RSP_ALL_ADJ) // Response to Request All Adjust message
            {
                // 222 payload bytes is the minimum accepted; decoding starts at index 7, and every
                // item takes at least one hex digit pair.
                if (radioInMsgCount >= 222)
                {
                    int cntr = 7;

                    for (_EN_FACTORY_DATA_TYPE fdiType = _EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX; fdiType < _EN_FACTORY_DATA_TYPE.EN_FDI_MAX; fdiType++)
                    {
                        if ((fdiType != _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED1) && (fdiType != _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED2) && (fdiType != _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED3)
                                && (fdiType != _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED4) && (fdiType != _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED5) && (fdiType != _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED6))
                        {
                            // The factory item is 16 hex digits that decode to eight bytes, read
                            // back as an ASCII string.
                            if (fdiType == _EN_FACTORY_DATA_TYPE.EN_FD_FACTORY)
                            {
                                byte[] radioFactoryString = new byte[8];
                                for (int radioLp1 = 0; radioLp1 < 8; radioLp1++)
                                {
                                    ConvertAsciiToHex(inMsg[cntr++], inMsg[cntr++], ref tempVal);
                                    radioFactoryString[radioLp1] = tempVal;
                                }
                                myRFD.FDIFactoryArray = Encoding.ASCII.GetString(radioFactoryString);
                            }
                            else
                            {
                                // Other used items take four digits. BitConverter uses host byte
                                // order, so on a little-endian machine the first pair is the low
                                // byte: '3','4','1','2' gives 0x1234.
                                byte[] dataStr = new byte[2];
                                for (int radioLp1 = 0; radioLp1 < 2; radioLp1++)
                                {
                                    ConvertAsciiToHex(inMsg[cntr++], inMsg[cntr++], ref tempVal);
                                    dataStr[radioLp1] = tempVal;
                                }
                                UInt16 tempUINT16 = BitConverter.ToUInt16(dataStr, 0);
                                myRFD.SetRFDIValue(fdiType, tempUINT16);
                            }
                        }
                        else
                        {
                            // Items in the unused slots take a single digit pair and store that
                            // one byte.
                            ConvertAsciiToHex(inMsg[cntr++], inMsg[cntr++], ref tempVal);
                            myRFD.SetRFDIValue(fdiType, tempVal);
                        }

                    } // End For Loop


                    // The software settings follow straight on from where cntr stopped, one digit
                    // pair per item.
                    for (_EN_SOFTWARE_DATA_TYPE sdiType = _EN_SOFTWARE_DATA_TYPE.EN_SD_BACKUP_TIME; sdiType < _EN_SOFTWARE_DATA_TYPE.EN_FDI_MAX; sdiType++)
                    {

                        ConvertAsciiToHex(inMsg[cntr++], inMsg[cntr++], ref tempVal);
                        myRSD.SetRSDIValue(sdiType, tempVal);
                    }

                    radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE;
                    pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE, "Adjust Values read");
                }
            }

            else if (inMsg[0] == 0x96) // Response to A/D Read message
            {
                // At least 14 payload bytes are needed; a shorter reply is ignored.
                if (radioInMsgCount >= 14)
                {
                    // I/O values start right after the command byte, two digits each.
                    int cntr = 1;

                    for (_EN_IO_DATA_TYPE ioType = _EN_IO_DATA_TYPE.EN_IO_IN_EXTDIMMER; ioType <= _EN_IO_DATA_TYPE.EN_IO_IN_TXTEMP; ioType++)
                    {
                        ConvertAsciiToHex(inMsg[cntr++], inMsg[cntr++], ref tempVal);
                        myRIO.SetRIOIValue(ioType, tempVal);
                    }

                    radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_AD_UPDATE;
                    pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_AD_UPDATE, "A/D Values read");
                }
            }

            else if (inMsg[0] == 0x9E) // Response to D/A Read message
            {
                // D/A values use the same two-digit layout from index 1 for the output items up to
                // EN_IO_MAX, and at least 13 payload bytes are required.
                if (radioInMsgCount >= 13)
                {
                    int cntr = 1;

                    for (_EN_IO_DATA_TYPE ioType = _EN_IO_DATA_TYPE.EN_IO_OUT_TXPWR; ioType < _EN_IO_DATA_TYPE.EN_IO_MAX; ioType++)
                    {
                        ConvertAsciiToHex(inMsg[cntr++], inMsg[cntr++], ref tempVal);
                        myRIO.SetRIOIValue(ioType, tempVal);
                    }

                    radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_DA_UPDATE;
                    pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_IO_DA_UPDATE, "D/A Values read");
                }
            }

            else if (inMsg[0] == 0x99) // Response to Write Message
            {
                // A write acknowledgement carries no data; only the status changes.
                radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_WRITE_DONE;
                pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK_WRITE_DONE, "Write Completed");
            }

            else
            {
                // Any other command byte is reported as a plain OK.
                radioUpdateStatus = _EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK;
                pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS.EN_ADJ_COM_PORT_COM_OK, "Status OK");
            }

            return;
        }
 
        /// <summary>
        /// Raises RadioCommEvent on the calling thread when at least one handler is attached; a
        /// derived class can override this to see every status.
        /// </summary>
        protected virtual void OnRadioCommEvent(RadioCommEventArgs e)
        {
            if (RadioCommEvent != null)
                RadioCommEvent(this, e);
        }

        /// <summary>
        /// Every status report in this class is wrapped into event args here.
        /// </summary>
        void pf_SendRadioCommEvent(_EN_ADJ_COM_PORT_STATUS status, string msg)
        {
            RadioCommEventArgs eventArgs = new RadioCommEventArgs();

            eventArgs.status = status;
            eventArgs.message = msg;
            OnRadioCommEvent(eventArgs);
        }

        public void LoadNewIcfFile(string filename)
        {
            // A successful load replaces tempVals with the map read from the file, which myIcfData
            // then keeps, so a later save writes the loaded file's other areas too.
            CL_EEPROM_MAP tempVals = myIcfData.myIcfMap;

            // A failed load leaves the current map and data objects as they were.
            if (myIcfData.LoadIcfConfigurationFile(filename, ref tempVals) == true)
            {
                myIcfData.myIcfMap = tempVals;
                myRFD.InitFactoryDataIcf(tempVals.CachedArea.SysReg);
                myRSD.InitSoftwareDataIcf(tempVals.CachedArea.Setting);
            }
        }

        /// <summary>
        /// Copies the current factory and software values into the map's SysReg and Setting areas,
        /// writes the map to filename and records the path in the recent list.
        /// </summary>
        public void SaveIcfFile(string filename)
        {
            CL_EEPROM_MAP tempVals = myIcfData.myIcfMap;
            myRFD.FillEEPromFactoryData(ref tempVals.CachedArea.SysReg);
            myRSD.FillEEPromSoftwareData(ref tempVals.CachedArea.Setting);
            myIcfData.SaveIcfConfigurationFile(tempVals, filename);
            pf_SaveIcfFilePath(filename);
        }

        /// <summary>
        /// Keeps three recent paths, newest first. The new path goes to slot 1, the old slots 1 and
        /// 2 move down, and the old slot 3 is dropped. Saving the same file twice fills slots 1 and
        /// 2 with it, and an empty name changes nothing.
        /// </summary>
        void pf_SaveIcfFilePath(string filename)
        {
            if (filename == "")
            {
                return;
            }

            myConfiguration.rcfg.RecentPath3 = myConfiguration.rcfg.RecentPath2;
            myConfiguration.rcfg.RecentPath2 = myConfiguration.rcfg.RecentPath1;
            myConfiguration.rcfg.RecentPath1 = filename;
            myConfiguration.SaveConfigSettings();
        }    
    }
}
