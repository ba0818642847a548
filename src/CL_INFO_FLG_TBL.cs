using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// One flag byte. Only bit 0x04 is reached through a property; the other bits are carried
    /// unchanged through a serialize and deserialize round trip.
    /// </summary>
    [Serializable]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    internal class CL_INFO_FLG_TBL 
    {
        byte data;
        public byte CloneNG
        {
            // The value is masked, not shifted: pass 0x04 to set the flag, because passing 1
            // clears it.
            set { data = (byte)((data & ~(byte)0x04) | (byte)(value & 0x04)); }
            // Returns 0x04 when the flag is set, not 1.
            get { return (byte)(data & (byte)0x04); }
        }

        public CL_INFO_FLG_TBL()
        {
            CloneNG = 0;
        }

        // Refleshing system_reg information before a read action from actual file.
        public byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(data);

                // Creates bytes arrayfrom its internal memory stream.
                return stream.ToArray();
            }
        }

        // Returns reflected system_reg information after a read action.
        public CL_INFO_FLG_TBL Deserialize(byte[] data)
        {
            // Returns a new instance and leaves this one unchanged. Callers must use the return
            // value.
            CL_INFO_FLG_TBL outRegs = new CL_INFO_FLG_TBL();

            using (MemoryStream stream = new MemoryStream(data))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                // Throws EndOfStreamException if the array is empty.
                outRegs.data = reader.ReadByte();
            }

            return outRegs;
        }

        // Returns byte size for serialize as class.
        public int GetClassSize()
        {
            // Always 1. The size comes from serializing, so it tracks the fields written.
            byte[] t_Data = this.Serialize();
            int result = t_Data.Count();
            return result;
        }
    }
}
