/*
 * Holds a version record of two 16-bit numbers and four bytes, and converts it to and from an
 * 8-byte array, with Deserialize reading the fields in exactly the order Serialize writes them.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary> CL_PANEL::CL_VER_AREA_TBL</summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_VER_AREA_TBL
    {
        public UInt16 Model;
        public UInt16 AuxNo;
        public byte Revision;
        public byte Version;
        public byte SubVersion;
        public  byte UnUsed;

        public CL_VER_AREA_TBL()
        {

        }

        /// <summary>
        /// BinaryWriter writes each UInt16 little-endian, so a Model of 0x1234 becomes bytes 0x34
        /// and 0x12 at offsets 0 and 1, and AuxNo fills offsets 2 and 3.
        /// </summary>
        public byte[] Serialize()
        {

            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(this.Model);
                bw.Write(this.AuxNo);
                bw.Write(this.Revision);
                bw.Write(this.Version);
                bw.Write(this.SubVersion);
                bw.Write(this.UnUsed);                
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns a new instance and leaves this one unchanged; fewer than 8 input bytes make a
        /// read throw EndOfStreamException, and extra bytes are ignored.
        /// </summary>
        public CL_VER_AREA_TBL Deserialize(byte[] data)
        {
            var result = new CL_VER_AREA_TBL();

            using (var ms = new MemoryStream(data))
            using (var br = new BinaryReader(ms))
            {
                result.Model = br.ReadUInt16();
                result.AuxNo = br.ReadUInt16();
                result.Revision = br.ReadByte();
                result.Version = br.ReadByte();
                result.SubVersion = br.ReadByte();
                result.UnUsed = br.ReadByte();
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
