/*
 * Converts the menu area to and from its raw bytes; Deserialize returns a new object and
 * GetClassSize serializes to count.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// Menu area: 2 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_MENU_AREA_TBL
    {
        public byte[] Menu_array = new byte[2];

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // No length prefix is written, so the output is exactly Menu_array's bytes.
                bw.Write(this.Menu_array);
                return ms.ToArray();
            }
        }

        public CL_MENU_AREA_TBL Deserialize(byte[] data)
        {
            var result = new CL_MENU_AREA_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // Only the first 2 bytes are taken; a shorter data array yields a shorter
                // Menu_array.
                result.Menu_array = br.ReadBytes(2);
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
