/*
 * Converts the memory control area to and from its raw byte form; Deserialize returns a new object
 * and GetClassSize serializes to count.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// Memory control area: 6 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_MEM_CNT_AREA_TBL
    {
        public byte[] MemCtrl_array = new byte[6];

        public byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // Written raw with no length prefix, so a 6-byte array gives a 6-byte record.
                bw.Write(this.MemCtrl_array);
                return ms.ToArray();
            }
        }

        public CL_MEM_CNT_AREA_TBL Deserialize(byte[] data)
        {
            var result = new CL_MEM_CNT_AREA_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                // A data array shorter than 6 bytes gives a shorter MemCtrl_array, with no error.
                result.MemCtrl_array = br.ReadBytes(6);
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
