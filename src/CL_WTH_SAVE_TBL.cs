/*
 * Converts one weather frequency to and from its 4-byte form; Deserialize returns a new object and
 * GetClassSize serializes to count, so it returns 4.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// One weather memory: a 4-byte frequency.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_WTH_SAVE_TBL
    {
        public UInt32 Freq_array;

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // BinaryWriter stores the UInt32 little-endian: 0x00012345 becomes 45 23 01 00.
                bw.Write(this.Freq_array);
                return ms.ToArray();
            }
        }

        public CL_WTH_SAVE_TBL Deserialize(byte[] data)
        {
            var result = new CL_WTH_SAVE_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // Fewer than 4 bytes in data throws EndOfStreamException.
                result.Freq_array = br.ReadUInt32();
                return result;
            }
        }

        public int GetClassSize()
        {
            var data = this.Serialize();
            return data.Count();
        }
    }
}
