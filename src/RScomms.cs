/*
 * Declares the event arguments and handler type for reporting a serial port status with a message.
 * It also defines an outgoing message record that starts idle, with an empty 75-byte buffer, zero
 * length and count, and no response awaited.
 */
using System;
using System.IO.Ports;

namespace CS_A220_ADJ
{
    public class RadioCommEventArgs : EventArgs
    {
        public _EN_ADJ_COM_PORT_STATUS status;
        public string message;
    }

    public delegate void RadioCommEventHandler(object sender, RadioCommEventArgs e);

    class RadioMessageOut
    {
        public Boolean waitforResponse;
        public int count;
        public _EN_ADJ_RCV_STATE rcvdState;
        public int msgLength;
        public Byte[] msg;

        public RadioMessageOut()
        {
            waitforResponse = false;
            count = 0;
            msgLength = 0;
            rcvdState = _EN_ADJ_RCV_STATE.EN_ADJ_RCV_IDLE;
            msg = new byte[75];
        }
    }
} // Namespace
