/*
 * Converts a group tag name to and from its raw byte form; Deserialize returns a new object and
 * GetClassSize serializes to count.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// Tag name of a memory group: 9 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_TAG_SAVE_TBL
    {
        public byte[] Name_array = new byte[9];

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // No length prefix, so a 9-byte name gives a 9-byte record.
                bw.Write(this.Name_array);
                return ms.ToArray();
            }
        }

        public CL_TAG_SAVE_TBL Deserialize(byte[] data)
        {
            var result = new CL_TAG_SAVE_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // Bytes past the ninth are ignored; fewer than 9 give a shorter array with no
                // error.
                result.Name_array = br.ReadBytes(9);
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
