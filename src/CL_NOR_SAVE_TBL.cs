/*
 * Converts one normal memory record to and from bytes: a 4-byte little-endian frequency, then the
 * raw name; Deserialize returns a new object and GetClassSize serializes to count.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// One normal memory: a 4-byte BCD frequency and its name.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_NOR_SAVE_TBL
    {
        public UInt32 Freq_array;
        public byte[] Name_array = new byte[EEPromData.C_MEMORY_NAME_ALLOC_SIZE];

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(this.Freq_array);
                // Written without a length, so GetClassSize reports 4 plus Name_array's current
                // length.
                bw.Write(this.Name_array);
                return ms.ToArray();
            }
        }

        public CL_NOR_SAVE_TBL Deserialize(byte[] data)
        {
            var result = new CL_NOR_SAVE_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // Throws EndOfStreamException if data holds fewer than 4 bytes; a short name
                // instead comes back as a shorter array.
                result.Freq_array = br.ReadUInt32();
                result.Name_array = br.ReadBytes(EEPromData.C_MEMORY_NAME_ALLOC_SIZE);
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
