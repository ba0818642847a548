/*
 * Converts a status record to and from a fixed 15-byte little-endian image: two 32-bit
 * frequencies, four mode bytes, one flag byte and two reserved bytes. Serialize and Deserialize
 * must keep the same field order, since the image carries no tags; GetClassSize serializes the
 * current object just to count its bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    [Serializable]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    internal class CL_STATUS_TBL 
    {
        // ステータス情報
        public uint MainFreq_array;       // A　Band周波数
        public uint StandbyFreq_array;       // B Band周波数
        public byte Mode; // 本体動作モード
        public byte ModeSub;        // サブ動作モード
        public byte MemoryModeSub;// 通常メモリーモードでのサブ動作モード。
        public byte DestinationOld;     // クローン UK/EU
        /// <summary>
        /// This nested flag table is written in place right after DestinationOld, so any change to
        /// its size shifts the position of Unused.
        /// </summary>
        public CL_STATUS_FLAG_TBL Flag = new CL_STATUS_FLAG_TBL();     // ステータスフラグ
        /// <summary>
        /// This array is written whole, so giving it another length changes the image size, while
        /// Deserialize still reads exactly 2 bytes back.
        /// </summary>
        public byte[] Unused = new byte[2];// Work1~2

        public CL_STATUS_TBL()
        {
            MainFreq_array = 0x01180000;
            StandbyFreq_array = 0x01180000;
            DestinationOld = 1;
            Mode = 0;
            ModeSub = 0;
            MemoryModeSub = 5;
        }

        // Refleshing system_reg information before a read action from actual file.
        public byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(MainFreq_array);
                writer.Write(StandbyFreq_array);
                writer.Write(Mode);
                writer.Write(ModeSub);
                writer.Write(MemoryModeSub);
                writer.Write(DestinationOld);
                writer.Write(Flag.Serialize());
                writer.Write(Unused);

                // Creates bytes arrayfrom its internal memory stream.
                return stream.ToArray();
            }
        }

        // Returns reflected system_reg information after a read action.
        public CL_STATUS_TBL Deserialize(byte[] data)
        {
            // Decodes into a fresh instance and leaves this object unchanged, so callers must keep
            // the returned value.
            CL_STATUS_TBL outRegs = new CL_STATUS_TBL();

            using (MemoryStream stream = new MemoryStream(data))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                outRegs.MainFreq_array = reader.ReadUInt32();
                outRegs.StandbyFreq_array = reader.ReadUInt32();
                outRegs.Mode = reader.ReadByte();
                outRegs.ModeSub = reader.ReadByte();
                outRegs.MemoryModeSub = reader.ReadByte();
                outRegs.DestinationOld = reader.ReadByte();
                // The flag length comes from GetClassSize, which is 1 byte; if no byte remains,
                // the nested reader throws EndOfStreamException.
                outRegs.Flag = outRegs.Flag.Deserialize(reader.ReadBytes(outRegs.Flag.GetClassSize()));
                // ReadBytes returns a shorter array instead of throwing when the input ends early.
                outRegs.Unused = reader.ReadBytes(2);
            }

            return outRegs;
        }

        public int GetClassSize()
        {
            byte[] t_Data = this.Serialize();
            int result = t_Data.Count();
            return result;
        }
    }
}
