using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    /// <summary>
    /// Each flag is one bit of a single status byte. Bits 0x01, 0x02, 0x40 and 0x80 have no
    /// property but survive a round trip.
    /// </summary>
    [Serializable]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    internal class CL_STATUS_FLAG_TBL 
    {
        /// <summary>
        /// ステータスフラグ
        /// </summary>
        byte data;
        public byte IncomRemSW   // インカム機側スイッチON状態　0:OFF      1:ON
        {
            // Setters mask without shifting: pass the bit value, such as 0x04, to set it. Passing
            // 1 clears the flag, contrary to the 0/1 note above.
            set { data = (byte)((data & ~(byte)0x04) | (byte)(value & 0x04)); }
            // Getters return the bit value, such as 0x04 or 0x20, so test for nonzero rather than
            // for 1.
            get { return (byte)(data & (byte)0x04); }
        }
        public byte Incom   // インカム動作状態　　      0:通常動作    1:インカム
        {
            set { data = (byte)((data & ~(byte)0x08) | (byte)(value & 0x08)); }
            get { return (byte)(data & (byte)0x08); }
        }
        public byte KeyLock // キーロック              0:通常動作    1:ロック
        {
            set { data = (byte)((data & ~(byte)0x10) | (byte)(value & 0x10)); }
            get { return (byte)(data & (byte)0x10); }
        }
        public byte DualWatch   // デュアルWT         0:OFF         1:ON
        {
            set { data = (byte)((data & ~(byte)0x20) | (byte)(value & 0x20)); }
            get { return (byte)(data & (byte)0x20); }
        }

        public CL_STATUS_FLAG_TBL()
        {
            IncomRemSW = 0;
            Incom = 0;
            KeyLock = 0;
            DualWatch = 0;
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
        public CL_STATUS_FLAG_TBL Deserialize(byte[] data)
        {
            // Returns a new object; this instance is not updated.
            CL_STATUS_FLAG_TBL outRegs = new CL_STATUS_FLAG_TBL();

            using (MemoryStream stream = new MemoryStream(data))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                // Only the first byte is read, and an empty array throws EndOfStreamException.
                outRegs.data = reader.ReadByte();
            }

            return outRegs;
        }

        // Returns byte size for serialize as class.
        public int GetClassSize()
        {
            byte[] t_Data = this.Serialize();
            int result = t_Data.Count();
            return result;
        }
    }
}
