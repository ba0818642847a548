/*
 * Reads and writes a memory map as a text file of hex lines. Loading checks a header of model
 * codes, a comment line and the map revision. It then decodes each following line into an address,
 * a byte count and data bytes, places them into a zeroed buffer sized to the map image, and
 * deserializes that buffer into the map. Saving serializes the map and writes the same header
 * followed by lines of up to 16 bytes in uppercase hex.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace CS_A220_ADJ
{
    /// <summary>
    /// Holds the header values used for both reading and writing. The model code, extra code and
    /// revision come from RadioBaseFileData, and BytesinLine defaults to 16 bytes per written line.
    /// </summary>
    class IcfFileFormat
    {
        public UInt16 ModelName;
        public UInt16 Aux;
        public UInt16 Address;
        public String Comments = "#Comment=";
        public String MapRev = "#MapRev=";
        public UInt16 BytesinLine = 16;
        public byte[] ba = new byte[32];

        public IcfFileFormat()
        {
            ModelName = RadioBaseFileData.ModelCodeICF;
            Aux = RadioBaseFileData.ExtraCodeICF;
            MapRev += RadioBaseFileData.MapRevICF;

        }
    }

    class IcfData
    {
        public int mapcount;
        public CL_EEPROM_MAP myIcfMap = new CL_EEPROM_MAP();

        /// <summary>
        /// Loads myIcfMap at construction from the default file in the current working directory.
        /// If that file is missing, a message box is shown and the map keeps its default contents.
        /// </summary>
        public IcfData()
        {

            String filename = Path.Combine(Directory.GetCurrentDirectory(), RadioBaseFileData.USADefaultFileName);
            LoadIcfConfigurationFile(filename, ref myIcfMap);
        }

        private void CreateICSFormat()
        {
            String filename = Path.Combine(Directory.GetCurrentDirectory(), RadioBaseFileData.USADefaultFileName);

            SaveIcfConfigurationFile(myIcfMap, filename);


        }

        /// <summary>
        /// Returns false if the file is missing or a data line would write past the end of the
        /// image. When the header checks fail, it returns true and leaves eeMap as it was. Bytes
        /// not covered by any line stay zero in the buffer passed to Deserialize.
        /// </summary>
        public Boolean LoadIcfConfigurationFile(String filename, ref CL_EEPROM_MAP eeMap)
        {
            //Read From File

            string fileLine;
            Boolean ret = true;
            IcfFileFormat icfconfig = new IcfFileFormat();

            byte[] binLine;

            byte[] eebytes = new byte[eeMap.GetClassSize()];
            Boolean success = true;

            if (File.Exists(filename))
            {
                using (Stream ioStream = File.OpenRead(filename))
                using (StreamReader reader = new StreamReader(ioStream))
                {


                    // Read the IC file model number
                    fileLine = reader.ReadLine();

                    //Verify this is a valid format of the configuration file                   
                    if (fileLine != null)
                    {
                        // The first line must contain the model and extra codes as four uppercase
                        // hex digits each, as written by SaveIcfConfigurationFile.
                        if ((fileLine.Contains(icfconfig.ModelName.ToString("X4")))
                           && (fileLine.Contains(icfconfig.Aux.ToString("X4"))))
                        {
                            // The second (comment) line is skipped unchecked, and the third must
                            // contain the map revision text.
                            fileLine = reader.ReadLine();
                            fileLine = reader.ReadLine();
                            if ((fileLine != null) && (fileLine.Contains(icfconfig.MapRev)))
                            {

                                while ((fileLine = reader.ReadLine()) != null)
                                {

                                    int j = 0;
                                    //continue reading MAP addresses and convert to binary to be downloaded

                                    binLine = Encoding.ASCII.GetBytes(fileLine);

                                    // Decodes ASCII pairs in place. Because i advances twice per
                                    // pass (once inside the call), characters i and i+1 form byte
                                    // j, which never overtakes i. A pair outside 0-9 and uppercase
                                    // A-F leaves binLine[j] with its previous value.
                                    for (int i = 0; i < fileLine.Length; i++, j++)
                                    {

                                        ConvertAsciiToHex(binLine[i++], binLine[i], ref binLine[j]);
                                    }
                                    //Read address
                                    icfconfig.Address = (UInt16)((binLine[0] << 8) | (binLine[1]));
                                    //Read number of bytes
                                    icfconfig.BytesinLine = binLine[2];

                                    // A decoded line is address high byte, address low byte,
                                    // count, then data. For example, "0010" "08" followed by 16
                                    // hex digits copies 8 bytes to offsets 0x10 through 0x17. A
                                    // line whose address plus count exceeds the image size stops
                                    // the whole load, and no deserialization happens.
                                    if ((icfconfig.Address + icfconfig.BytesinLine) <= eebytes.Count())
                                    {
                                        Array.Copy(binLine, 3, eebytes, icfconfig.Address, icfconfig.BytesinLine);
                                    }
                                    else
                                    {
                                        success = false;
                                        ret = false;
                                        break;
                                    }
                                }
                                if (success == true)
                                {
                                    eeMap = eeMap.Deserialize(eebytes);
                                }
                            }
                        }
                    }

                }
            }
            else
            {
                MessageBox.Show("File does not exist", Application.ProductName);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns true in every case. Errors while creating or writing the file are shown in a
        /// message box rather than thrown.
        /// </summary>
        public Boolean SaveIcfConfigurationFile(CL_EEPROM_MAP eeMap, String filename)
        {

            //Write to File

            string modelLine;
            Boolean ret = true;
            IcfFileFormat icfconfig = new IcfFileFormat();
            int filelength = 0;
            int numOfEntries = 0;
            Byte[] binLine;
            int j;
          
            char[] asciiLine;
            int numOfBytes;
            binLine = new Byte[2];
            filelength = eeMap.GetClassSize();
            //Convert EePromMap class to byte[]
            byte[] eebytes = eeMap.Serialize();
            try
            {                                
                using (Stream ioStream = File.Create(filename))
                using (StreamWriter writer = new StreamWriter(ioStream))
                {
                    //Write model data
                    modelLine = icfconfig.ModelName.ToString("X4") + icfconfig.Aux.ToString("X4");
                    writer.WriteLine(modelLine);
                    // Write Comments section
                    writer.WriteLine(icfconfig.Comments);
                    //Write Map revision
                    writer.WriteLine(icfconfig.MapRev);

                    // Rounds up to whole lines: a 40-byte image gives 40/16 = 2, plus 1 for the
                    // remainder, so 3 lines.
                    numOfEntries = filelength / 16;
                    if ((filelength % 16) != 0)
                    {
                        numOfEntries++;
                    }

                    j = 0;
                    numOfBytes = icfconfig.BytesinLine;

                    for (int i = 0; i < numOfEntries; i++)
                    {
                        // The address field is the running byte offset j, written as four hex
                        // digits. The cast to UInt16 wraps offsets above 0xFFFF.
                        icfconfig.Address = (UInt16)j;
                        writer.Write(icfconfig.Address.ToString("X4"));
                        writer.Write(numOfBytes.ToString("X2"));
                        for (int k = 0; k < numOfBytes; k++)
                        {
                            ConvertHexToAscii(eebytes[j++], ref binLine);
                            asciiLine = Encoding.ASCII.GetChars(binLine, 0, 2);
                            writer.Write(asciiLine);
                        }

                        writer.WriteLine();
                        //Set the number of bytes for each line except the last one
                        if ((j + numOfBytes) > filelength)
                        {
                            // Shortens only the final line. In the 40-byte example, after two
                            // lines j is 32 and 32 + 16 > 40, so the third line carries 08 bytes
                            // starting at 0020.
                            numOfBytes = filelength - j;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName);
            }
            return ret;

        }

        /// <summary>
        /// Writes the high nibble's character into adjConvert[0] and the low nibble's into
        /// adjConvert[1]. The caller supplies the two-byte array.
        /// </summary>
        private void ConvertHexToAscii(byte hexvalue, ref byte[] adjConvert)
        {
            adjConvert[0] = ConvertDigToAscii(hexvalue >> 4);
            adjConvert[1] = ConvertDigToAscii(hexvalue);

        }
        /// <summary>
        /// Convert the two ascii characters (hex value) into a one byte binary
        /// The MS nibble is the ASCII array is sent first
        /// The first byte, data1,  is shifted by four to the left and then the second byte, data2, 
        /// is ORed with this shifted value to obtain the full byte.
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <param name="dataout"></param>
        private Boolean ConvertAsciiToHex(byte data1, byte data2, ref byte dataout)
        {
            byte convdata1;
            byte convdata2;
            convdata1 = ConvertAsciiToDig(data1);
            
            if(convdata1 == 0xff)
            {
                return false;
            } 

            // For example, "3" and "C" give 0x30 | 0x0C = 0x3C. On either failure, dataout is left
            // untouched.
            convdata1 = (byte)((convdata1 << 4) & 0xF0);
            convdata2 = ConvertAsciiToDig(data2);

            if (convdata2 == 0xff)
            {
                return false;
            }

            convdata2 = (byte)(convdata2 & 0x0F);
            dataout = (byte)(convdata1 | convdata2);
            return true;
        }

        /// <summary>
        /// Maps 0..15 to '0'..'9' and 'A'..'F', after masking off the higher bits. Values above 9
        /// land past '9' after adding '0', and the extra 7 moves them into the letters: 11 gives
        /// 59, then 66, which is 'B'.
        /// </summary>
        private byte ConvertDigToAscii(int data)
        {
            data &= 0x0F;
            data += '0';
            if (data > '9')
            {
                data += 7;
            }
            return (byte)data;
        }

        /// <summary>
        /// Accepts only '0'..'9' and uppercase 'A'..'F'. Anything else, including lowercase
        /// letters, returns 0xff as a failure marker.
        /// </summary>
        private byte ConvertAsciiToDig(byte asciiData)
        {
            byte ret;
            if ((asciiData >= 0x30) && (asciiData <= 0x39))
            {
                ret = (byte)(asciiData - 0x30);
            }
            else if ((asciiData >= 0x41) && (asciiData <= 0x46)) // A..F
            {
                ret = (byte)(asciiData - 0x41 + 10);
            }
            else
            {
                ret = 0xff;
            }
            return ret;
        }
    }
} // namespace CS_A220_ADJ                
