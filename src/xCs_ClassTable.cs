/*
 * Builds fixed-layout byte images of MS-RAM tables and converts them to and from byte arrays. Each
 * class writes its fields in declaration order through a BinaryWriter, nesting child tables by
 * calling their Serialize. Each class reads the fields back in the same order, cutting the input
 * into slices sized by each child's GetClassSize. GetClassSize serializes the instance and counts
 * the bytes, and no length prefixes or separators are written. CL_MSRAM_TBL combines the other
 * tables, including CL_EMER_SAVE_TBL, into the [00H] image, so read and write order must stay
 * matched or every later field shifts.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace CS_A220_ADJ
{
    // MS-RAMテーブル
    #region [30H] Group_save _tbl
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal class CL_GROUP_SAVE_TBL
    {
        /// <summary>
        /// Written first, so its serialized length decides where the channel entries start when
        /// reading.
        /// </summary>
        public CL_TAG_SAVE_TBL TagName = new CL_TAG_SAVE_TBL();	//	9 Byte

        /// <summary>
        /// Fixed at ten entries, and Serialize and Deserialize both loop exactly ten times, so
        /// changing this size means changing both loops.
        /// </summary>
        public CL_GROUP_CHANNEL_TBL[] Channel_array = new CL_GROUP_CHANNEL_TBL[10];
        /// <summary>
        /// The constructor fills this with 0xFF instead of leaving it at zero.
        /// </summary>
        public byte[] Reserved_array = new byte[8]	;

        /// <summary>
        /// メソッド
        /// </summary>
        public CL_GROUP_SAVE_TBL()
        {
            //Channel_array の生成
            for (int i = 0; i < 10; i++)
            {
                // Every slot must be created here, because Serialize and Deserialize call methods
                // on each element and would throw on a null slot.
                this.Channel_array[i] = new CL_GROUP_CHANNEL_TBL();
            }
            for (int i = 0; i < 8; i++)
            {
                this.Reserved_array[i] = 0xFF;
            }
        }

        /// <summary>
        /// The output is the TagName bytes, then the ten channel images back to back, then the
        /// reserved bytes, with nothing between them.
        /// </summary>
        public byte[] Serialize()
        {
            using (MemoryStream dest = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(dest))
                {
                    wr.Write(this.TagName.Serialize());

                    for (int i = 0; i < 10; i++)
                    {
                        wr.Write(this.Channel_array[i].Serialize());
                    }

                    // Write(byte[]) writes the raw bytes with no length prefix, so the current
                    // array length decides how many bytes go out.
                    wr.Write(this.Reserved_array);                    
                }

                return dest.ToArray();
            }
        }

        /// <summary>
        /// Returns a new object and leaves this instance unchanged.
        /// </summary>
        public CL_GROUP_SAVE_TBL Deserialize(byte[] data)
        {
            // A fresh default instance provides child objects whose GetClassSize gives each slice
            // width before the input data replaces them.
            CL_GROUP_SAVE_TBL obj = new CL_GROUP_SAVE_TBL();

            using (MemoryStream src = new MemoryStream(data))
            {
                using (BinaryReader rd = new BinaryReader(src))
                {
                    // When the stream runs short, ReadBytes returns fewer bytes instead of
                    // throwing, so truncated input passes a short slice to the child's
                    // Deserialize.
                    obj.TagName = obj.TagName.Deserialize(rd.ReadBytes(obj.TagName.GetClassSize()));

                    for (int i = 0; i < 10; i++)
                    {
                        obj.Channel_array[i] = obj.Channel_array[i].Deserialize(rd.ReadBytes(obj.Channel_array[i].GetClassSize()));
                    }

                    // Any bytes after these eight are ignored. If fewer than eight remain, this
                    // array ends up shorter, and a later Serialize writes fewer bytes, which
                    // changes GetClassSize.
                    obj.Reserved_array = rd.ReadBytes(8);
                }
            }

            return obj;
        }

        /// <summary>
        /// Runs a full Serialize on every call instead of using a stored constant.
        /// </summary>
        public int GetClassSize()
        {
            var buf = Serialize();
            return buf.Count();
        }
    }
    #endregion

    #region [50H] Emergency CH 保存テーブル
    /// <summary>
    /// [50H] Emergency CH 保存テーブル
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal class CL_EMER_SAVE_TBL
    {
        /// <summary>
        /// Written as one UInt32 in four little-endian bytes, so a value of 1 is stored as 01 00 00
        /// 00.
        /// </summary>
        public UInt32 Freq_array;   //	4

        /// <summary>
        /// メソッド
        /// </summary>
        public CL_EMER_SAVE_TBL()
        {
            // Default for every newly built table, including the one Deserialize creates before
            // the stored value overwrites it.
            this.Freq_array = 18960384;
        }

        public byte[] Serialize()
        {
            using (MemoryStream dest = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(dest))
                {
                    wr.Write(this.Freq_array);
                }

                return dest.ToArray();
            }
        }

        public CL_EMER_SAVE_TBL Deserialize(byte[] data)
        {
            CL_EMER_SAVE_TBL obj = new CL_EMER_SAVE_TBL();

            using (MemoryStream src = new MemoryStream(data))
            {
                using (BinaryReader rd = new BinaryReader(src))
                {
                    // Unlike ReadBytes, ReadUInt32 throws EndOfStreamException when fewer than
                    // four bytes are left.
                    obj.Freq_array = rd.ReadUInt32();
                }
            }

            return obj;
        }

        public int GetClassSize()
        {
            var buf = Serialize();
            return buf.Count();
        }
    }
    #endregion

    #region [00H] MSRAMテーブル
    /// <summary>
    /// [00H] MSRAMテーブル
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal class CL_MSRAM_TBL
    {
        public CL_INFO_FLG_TBL InfoFlag = new CL_INFO_FLG_TBL();					//	2
        public CL_STATUS_TBL Status = new CL_STATUS_TBL();							//	1

        public CL_SYS_REG_TBL SysReg = new CL_SYS_REG_TBL();					    //	1
        public CL_SETTING_AREA_TBL Setting = new CL_SETTING_AREA_TBL();				//	44
        public CL_VER_AREA_TBL Version = new CL_VER_AREA_TBL();						//	6
        public CL_MENU_AREA_TBL Menu = new CL_MENU_AREA_TBL();						//	2
        /// <summary>
        /// Padding that stays zero by default, written as exactly its array length.
        /// </summary>
        public byte[] Emp06_array = new byte[4];                                    //	4

        public CL_MEM_CNT_AREA_TBL MemCtrl = new CL_MEM_CNT_AREA_TBL();				//	6
        public CL_EMER_SAVE_TBL Emergency = new CL_EMER_SAVE_TBL();					//	4
        public byte[] Emp07_array = new byte[8];                                    //	8

        /// <summary>
        /// Twenty entries, matching the twenty-step loops in Serialize and Deserialize. In the byte
        /// image these come before the WthMem entries.
        /// </summary>
        public CL_AUTO_STACK_SAVE_TBL[] AutoStackMem_array = new CL_AUTO_STACK_SAVE_TBL[20];    //	20

        public CL_WTH_SAVE_TBL[] WthMem_array = new CL_WTH_SAVE_TBL[10];			//	40

        /// <summary>
        /// メソッド
        /// </summary>
        public CL_MSRAM_TBL()
        {
            //WthMem_array の生成
            for (int i = 0; i < 10; i++)
            {
                // The slots must exist before the preset frequencies below are assigned into them.
                this.WthMem_array[i] = new CL_WTH_SAVE_TBL();
            }

            for (int i = 0; i < 20; i++)
            {
                this.AutoStackMem_array[i] = new CL_AUTO_STACK_SAVE_TBL();
            }

            // Preset values for all ten entries. Deserialize starts from these and then overwrites
            // each one from the input.
            this.WthMem_array[0].Freq_array = 23221504;
            this.WthMem_array[1].Freq_array = 23216128;
            this.WthMem_array[2].Freq_array = 23218000;
            this.WthMem_array[3].Freq_array = 23216720;
            this.WthMem_array[4].Freq_array = 23217408;
            this.WthMem_array[5].Freq_array = 23220224;
            this.WthMem_array[6].Freq_array = 23220816;
            this.WthMem_array[7].Freq_array = 23160064;
            this.WthMem_array[8].Freq_array = 23164752;
            this.WthMem_array[9].Freq_array = 23275344;

        }


        /// <summary>
        /// The order of the writes sets the byte layout: flags, status, system register, setting,
        /// version, menu, four padding bytes, memory control, emergency, eight padding bytes, then
        /// 20 auto-stack images and 10 WthMem images.
        /// </summary>
        public byte[] Serialize()
        {
            using (MemoryStream dest = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(dest))
                {
                    wr.Write(this.InfoFlag.Serialize());
                    wr.Write(this.Status.Serialize());

                    wr.Write(this.SysReg.Serialize());
                    wr.Write(this.Setting.Serialize());
                    wr.Write(this.Version.Serialize());
                    wr.Write(this.Menu.Serialize());
                    wr.Write(this.Emp06_array);

                    wr.Write(this.MemCtrl.Serialize());
                    wr.Write(this.Emergency.Serialize());
                    wr.Write(this.Emp07_array);

                    for (int i = 0; i < 20; i++)
                    {
                        wr.Write(this.AutoStackMem_array[i].Serialize());
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        wr.Write(this.WthMem_array[i].Serialize());
                    }                   
                }

                return dest.ToArray();
            }
        }

        /// <summary>
        /// Follows Serialize step by step. A field added or moved there must be read at the same
        /// point here, or every later slice shifts.
        /// </summary>
        public CL_MSRAM_TBL Deserialize(byte[] data)
        {
            CL_MSRAM_TBL obj = new CL_MSRAM_TBL();

            using (MemoryStream src = new MemoryStream(data))
            {
                using (BinaryReader rd = new BinaryReader(src))
                {
                    obj.InfoFlag = obj.InfoFlag.Deserialize(rd.ReadBytes(obj.InfoFlag.GetClassSize()));
                    obj.Status = obj.Status.Deserialize(rd.ReadBytes(obj.Status.GetClassSize()));

                    obj.SysReg = obj.SysReg.Deserialize(rd.ReadBytes(obj.SysReg.GetClassSize()));
                    obj.Setting = obj.Setting.Deserialize(rd.ReadBytes(obj.Setting.GetClassSize()));
                    obj.Version = obj.Version.Deserialize(rd.ReadBytes(obj.Version.GetClassSize()));
                    obj.Menu = obj.Menu.Deserialize(rd.ReadBytes(obj.Menu.GetClassSize()));
                    // Always reads four bytes, however long Emp06_array was before.
                    obj.Emp06_array = rd.ReadBytes(4);

                    obj.MemCtrl = obj.MemCtrl.Deserialize(rd.ReadBytes(obj.MemCtrl.GetClassSize()));
                    obj.Emergency = obj.Emergency.Deserialize(rd.ReadBytes(obj.Emergency.GetClassSize()));
                    obj.Emp07_array = rd.ReadBytes(8);

                    for (int i = 0; i < 20; i++)
                    {
                        // Each entry's slice width comes from the default entry in that slot,
                        // which is measured before being replaced.
                        obj.AutoStackMem_array[i] = obj.AutoStackMem_array[i].Deserialize(rd.ReadBytes(obj.AutoStackMem_array[i].GetClassSize()));
                    }

                    for (int i = 0; i < 10; i++)
                    {
                        obj.WthMem_array[i] = obj.WthMem_array[i].Deserialize(rd.ReadBytes(obj.WthMem_array[i].GetClassSize()));
                    }                    
                }
            }

            return obj;
        }

        /// <summary>
        /// The total is the sum of all child lengths plus the two padding arrays (twelve bytes as
        /// built), so it changes whenever a child's size changes.
        /// </summary>
        public int GetClassSize()
        {
            var buf = Serialize();
            return buf.Count();
        }
    }
    #endregion
}
