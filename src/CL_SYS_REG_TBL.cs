using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;

namespace CS_A220_ADJ
{
    /// <summary>
    /// Adjustment record of 26 little-endian UInt16 values, then 8 factory bytes, 1 UInt16 and 6
    /// reserve bytes: 52 + 8 + 2 + 6 = 68 bytes. Serialize and Deserialize must keep the same
    /// order.
    /// </summary>
    [Serializable]
    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public class CL_SYS_REG_TBL
    {
        public System.UInt16 TcxoTx;   // TX TCXO Adj
        public System.UInt16 RssiOffset;  // RSSI Level offset
        public System.UInt16 AmSql;   // AM_Sql Table
        public System.UInt16 FmSql;   // FM_Sql Table
        public System.UInt16 TxPoLow; // TX Power Low
        public System.UInt16 TxPoMid; // TX Power Mid
        public System.UInt16 TxPoHigh;    // TX Power High
        public System.UInt16 ModSetLow;   // TX Mod. Low
        public System.UInt16 Mic1Gain;    // Mic 1 LV Low
        public System.UInt16 Mic2Gain;    // Mic 2 LV Low



        public System.UInt16 VddRx;   // VDD
        public System.UInt16 VddTxLow;    // VDD
        public System.UInt16 VddTxMid;    // VDD
        public System.UInt16 VddTxHigh;   // VDD
        public System.UInt16 TuneBpfAmLow;    // Tune BPF Low
        public System.UInt16 TuneBpfAmMid;    // Tune BPF Mid
        public System.UInt16 TuneBpfAmHigh;   // Tune BPF High
        public System.UInt16 TuneBpfFmLow;    // Tune BPF Low
        public System.UInt16 TuneBpfFmHigh;   // Tune BPF High
        public System.UInt16 Destination; // Destination
        public System.UInt16 ModSetMid;   // TX Mod. Mid
        public System.UInt16 ModSetHigh;  // TX Mod. High
        public System.UInt16 IdleTXAmp;  // TX Power IDLE
        public System.UInt16 TcxoRx;   // RX TCXO Adj

        /// <summary>
        /// Factory data
        /// </summary>
        public byte[] FactoryData_array = new byte[8]; // Factory Data
        public System.UInt16 TxPwrLvd;  // TxPwrLVD


        /// <summary>
        /// Reserve area. It is read and written back so that the bytes stored there are preserved.
        /// </summary>
        public byte[] sp1 = new byte[6];		// adjust area reserve

        public CL_SYS_REG_TBL()
        {
            // The tune BPF fields default to 0, 1, 2 and 0, 1. Every other UInt16 defaults to 0.
            TuneBpfAmLow = 0; // Automatic calculation.
            TuneBpfAmMid = 1;  // Automatic calculation.
            TuneBpfAmHigh = 2; // Automatic calculation.
            TuneBpfFmLow = 0; // Automatic calculation.
            TuneBpfFmHigh = 1; // Automatic calculation.
        }

        // Refleshing system_reg information before a read action from actual file.
        public byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(TcxoTx);
                writer.Write(RssiOffset);
                writer.Write(AmSql);
                writer.Write(FmSql);
                writer.Write(TxPoLow);
                writer.Write(TxPoMid);
                writer.Write(TxPoHigh);
                writer.Write(ModSetLow);
                writer.Write(Mic1Gain);
                writer.Write(Mic2Gain);

                writer.Write(VddRx);
                writer.Write(VddTxLow);
                writer.Write(VddTxMid);
                writer.Write(VddTxHigh);
                writer.Write(TuneBpfAmLow);
                writer.Write(TuneBpfAmMid);
                writer.Write(TuneBpfAmHigh);
                writer.Write(TuneBpfFmLow);
                writer.Write(TuneBpfFmHigh);
                writer.Write(Destination);
                writer.Write(ModSetMid);
                writer.Write(ModSetHigh);
                writer.Write(IdleTXAmp);
                writer.Write(TcxoRx);
                // Writes the array as it is, with no padding or truncation to 8 bytes.
                writer.Write(FactoryData_array);
                writer.Write(TxPwrLvd);
                writer.Write(sp1);

                // Creates bytes arrayfrom its internal memory stream.
                return stream.ToArray();
            }
        }

        // Returns reflected system_reg information after a read action.
        public CL_SYS_REG_TBL Deserialize(byte[] data)
        {
            // The defaults set by the constructor are overwritten, because every field is read
            // from data.
            CL_SYS_REG_TBL outRegs = new CL_SYS_REG_TBL();

            // A truncated array throws EndOfStreamException on a UInt16 read, but ReadBytes only
            // returns fewer bytes. A short tail may therefore pass without any error.
            using (MemoryStream stream = new MemoryStream(data))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                outRegs.TcxoTx = reader.ReadUInt16();
                outRegs.RssiOffset = reader.ReadUInt16();
                outRegs.AmSql = reader.ReadUInt16();
                outRegs.FmSql = reader.ReadUInt16();
                outRegs.TxPoLow = reader.ReadUInt16();
                outRegs.TxPoMid = reader.ReadUInt16();
                outRegs.TxPoHigh = reader.ReadUInt16();
                outRegs.ModSetLow = reader.ReadUInt16();
                outRegs.Mic1Gain = reader.ReadUInt16();
                outRegs.Mic2Gain = reader.ReadUInt16();

                outRegs.VddRx = reader.ReadUInt16();
                outRegs.VddTxLow = reader.ReadUInt16();
                outRegs.VddTxMid = reader.ReadUInt16();
                outRegs.VddTxHigh = reader.ReadUInt16();
                outRegs.TuneBpfAmLow = reader.ReadUInt16();
                outRegs.TuneBpfAmMid = reader.ReadUInt16();
                outRegs.TuneBpfAmHigh = reader.ReadUInt16();
                outRegs.TuneBpfFmLow = reader.ReadUInt16();
                outRegs.TuneBpfFmHigh = reader.ReadUInt16();
                outRegs.Destination = reader.ReadUInt16();
                outRegs.ModSetMid = reader.ReadUInt16();
                outRegs.ModSetHigh = reader.ReadUInt16();
                outRegs.IdleTXAmp = reader.ReadUInt16();
                outRegs.TcxoRx = reader.ReadUInt16();
                // The factory bytes are read as a fixed 8, matching C_SIZE_OF_FACTORY_DATA.
                outRegs.FactoryData_array = reader.ReadBytes(8);
                outRegs.TxPwrLvd = reader.ReadUInt16();
                outRegs.sp1 = reader.ReadBytes(6);
            }

            return outRegs;
        }

        public int GetClassSize()
        {
            // The size depends on the current lengths of FactoryData_array and sp1. It is 68 only
            // when they hold 8 and 6 bytes.
            byte[] t_Data = this.Serialize();
            int result = t_Data.Count();
            return result;
        }
    }
}
