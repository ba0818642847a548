// Stand-in part: a plain stand-in for the radio, not a rebuild of it. It reads the adjustment
// program's frames on standard input and answers on standard output (socat joins it to a pty), by
// the byte values of the program's own _EN_ADJ_MESSAGE_ID. Its memory lives in a plain text file
// named on the command line: read at start (no file: all zero), written on REQ_WRITE_ALL_ADJ.
// Each frame that it handles is logged on standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CS_A220_ADJ;

namespace RadioStandIn
{
    class Program
    {
        const byte Preamble = 0xFE;
        const byte Postamble = 0xFD;
        const byte RadioId = 0xEF;
        const byte AdjSWId = 0xEE;
        const byte CivSWId = 0x01;
        const byte AdjMsg = 0xE8;
        const byte AdjSWCmd = 0xAA;
        const byte CivOk = 0xFB;
        const byte CivNg = 0xFA;

        static int AdCount = _EN_IO_DATA_TYPE.EN_IO_IN_TXTEMP - _EN_IO_DATA_TYPE.EN_IO_IN_EXTDIMMER + 1;
        static int DaCount = _EN_IO_DATA_TYPE.EN_IO_MAX - _EN_IO_DATA_TYPE.EN_IO_OUT_TXPWR;

        static string memoryFile;
        static ushort[] factory = new ushort[(int)_EN_FACTORY_DATA_TYPE.EN_FDI_MAX];
        static string factoryCode = "00000000";
        static byte[] software = new byte[(int)_EN_SOFTWARE_DATA_TYPE.EN_FDI_MAX];
        static byte[] adInputs = new byte[AdCount];
        static byte[] daOutputs = new byte[DaCount];
        static long frequency;
        static Stream output;

        static void Main(string[] args)
        {
            memoryFile = (args.Length > 0) ? args[0] : "radio-memory.txt";
            LoadMemory();

            Stream input = Console.OpenStandardInput();
            output = Console.OpenStandardOutput();
            List<byte> frame = new List<byte>();
            int b;
            while ((b = input.ReadByte()) != -1)
            {
                // Bytes outside a frame are dropped until the next preamble.
                if ((frame.Count == 0) && (b != Preamble))
                {
                    continue;
                }
                frame.Add((byte)b);
                if (b == Postamble)
                {
                    HandleFrame(frame.ToArray());
                    frame.Clear();
                }
            }
        }

        static void HandleFrame(byte[] frame)
        {
            Console.Error.WriteLine("frame: " + BitConverter.ToString(frame));
            if ((frame.Length >= 12) && (frame[1] == Preamble) && (frame[2] == AdjSWId) && (frame[3] == RadioId)
                && (frame[4] == AdjMsg) && (frame[9] == AdjSWCmd))
            {
                string digits = Encoding.ASCII.GetString(frame, 11, frame.Length - 12);
                HandleAdj((_EN_ADJ_MESSAGE_ID)frame[10], digits);
            }
            else if ((frame.Length >= 6) && (frame[1] == Preamble) && (frame[2] == CivSWId) && (frame[3] == RadioId))
            {
                HandleCiv(frame[4], frame.Skip(5).Take(frame.Length - 6).ToArray());
            }
            else
            {
                Console.Error.WriteLine("not a frame for this radio");
            }
        }

        static void HandleAdj(_EN_ADJ_MESSAGE_ID msgId, string digits)
        {
            StringBuilder payload = new StringBuilder();
            byte reply;
            switch (msgId)
            {
                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_ADJ_MODE:
                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_TO_NOR_MODE:
                    Console.Error.WriteLine(msgId + ": no reply");
                    return;

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_ALL_ADJ:
                    reply = (byte)_EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_RSP_ALL_ADJ;
                    // Six bytes before the values: the model code and aux number as hex digits.
                    payload.Append("297401");
                    for (_EN_FACTORY_DATA_TYPE type = 0; type < _EN_FACTORY_DATA_TYPE.EN_FDI_MAX; type++)
                    {
                        if (type == _EN_FACTORY_DATA_TYPE.EN_FD_FACTORY)
                        {
                            foreach (byte c in Encoding.ASCII.GetBytes(factoryCode))
                            {
                                payload.Append(c.ToString("X2"));
                            }
                        }
                        else if (type >= _EN_FACTORY_DATA_TYPE.EN_FD_UNUSED1)
                        {
                            payload.Append(((byte)factory[(int)type]).ToString("X2"));
                        }
                        else
                        {
                            // Low byte first.
                            payload.Append((factory[(int)type] & 0xFF).ToString("X2"));
                            payload.Append((factory[(int)type] >> 8).ToString("X2"));
                        }
                    }
                    foreach (byte setting in software)
                    {
                        payload.Append(setting.ToString("X2"));
                    }
                    break;

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_CHG_ADJ_VALUE:
                    reply = CivOk;
                    int index = Convert.ToInt32(digits.Substring(0, 2), 16);
                    string value = digits.Substring(2);
                    if ((index >= factory.Length) || ((value.Length != 2) && (value.Length != 4) && (value.Length != 16)))
                    {
                        reply = CivNg;
                    }
                    else if (value.Length == 16)
                    {
                        byte[] code = new byte[8];
                        for (int i = 0; i < 8; i++)
                        {
                            code[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
                        }
                        factoryCode = Encoding.ASCII.GetString(code);
                    }
                    else
                    {
                        // The word form is sent high byte first.
                        factory[index] = Convert.ToUInt16(value, 16);
                    }
                    break;

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_WRITE_ALL_ADJ:
                    SaveMemory();
                    reply = 0x99;
                    break;

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_AD:
                    reply = 0x96;
                    payload.Append(string.Concat(adInputs.Select(v => v.ToString("X2"))));
                    break;

                case _EN_ADJ_MESSAGE_ID.EN_ADJ_MSGID_REQ_DA:
                    reply = 0x9E;
                    payload.Append(string.Concat(daOutputs.Select(v => v.ToString("X2"))));
                    break;

                default:
                    reply = CivNg;
                    break;
            }

            List<byte> frame = new List<byte> { Preamble, Preamble, RadioId, AdjSWId, AdjMsg, 0x29, 0x74, 0x00, 0x01, AdjSWCmd, reply };
            frame.AddRange(Encoding.ASCII.GetBytes(payload.ToString()));
            frame.Add(Postamble);
            Send(frame.ToArray());
        }

        static void HandleCiv(byte command, byte[] data)
        {
            byte reply = CivNg;
            if (command == (byte)_EN_ADJ_MESSAGE_ID.EN_ADJ_CIV_CHANGE_FREQ)
            {
                // BCD, least significant pair first.
                long freq = 0;
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    freq = (freq * 100) + ((data[i] >> 4) * 10) + (data[i] & 0x0F);
                }
                frequency = freq;
                Console.Error.WriteLine("frequency: " + frequency + " Hz");
                reply = CivOk;
            }
            Send(new byte[] { Preamble, Preamble, RadioId, CivSWId, reply, Postamble });
        }

        static void Send(byte[] frame)
        {
            Console.Error.WriteLine("reply: " + BitConverter.ToString(frame));
            output.Write(frame, 0, frame.Length);
            output.Flush();
        }

        static void LoadMemory()
        {
            if (!File.Exists(memoryFile))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(memoryFile))
            {
                string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2)
                {
                    continue;
                }
                string[] values = words.Skip(1).ToArray();
                switch (words[0])
                {
                    case "factory": ReadValues(values, factory, v => ushort.Parse(v)); break;
                    case "code": factoryCode = words[1]; break;
                    case "software": ReadValues(values, software, v => byte.Parse(v)); break;
                    case "ad": ReadValues(values, adInputs, v => byte.Parse(v)); break;
                    case "da": ReadValues(values, daOutputs, v => byte.Parse(v)); break;
                    case "frequency": frequency = long.Parse(words[1]); break;
                }
            }
        }

        static void ReadValues<T>(string[] values, T[] target, Func<string, T> parse)
        {
            for (int i = 0; (i < values.Length) && (i < target.Length); i++)
            {
                target[i] = parse(values[i]);
            }
        }

        static void SaveMemory()
        {
            File.WriteAllLines(memoryFile, new string[]
            {
                "factory " + string.Join(" ", factory),
                "code " + factoryCode,
                "software " + string.Join(" ", software),
                "ad " + string.Join(" ", adInputs),
                "da " + string.Join(" ", daOutputs),
                "frequency " + frequency
            });
        }
    }
}
