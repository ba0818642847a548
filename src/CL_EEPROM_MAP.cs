/*
 * Models a memory image as a fixed sequence of sub-tables and filler byte arrays, and converts it
 * to and from one flat byte array. Serialize writes the parts in a fixed order. Deserialize reads
 * them back in that same order into a new instance. GetClassSize measures the image by serializing
 * it. Any change to the field order or element counts must be made in all three places, or the
 * byte offsets of later parts shift.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CS_A220_ADJ
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    class CL_EEPROM_MAP
    {
        public CL_MSRAM_TBL CachedArea = new CL_MSRAM_TBL();
        public CL_NOR_SAVE_TBL[] NormalMem_array = new CL_NOR_SAVE_TBL[20];
        /* (72Byte) */
        public Byte[] Emp08_array = new Byte[72];
        public CL_TAG_SAVE_TBL GpsMemTagName = new CL_TAG_SAVE_TBL();
        public CL_GPS_SAVE_TBL[] GpsMem_array = new CL_GPS_SAVE_TBL[10];
        /* (80Byte) */
        public Byte[] Emp09_array = new Byte[80];
        public  CL_GROUP_SAVE_TBL[] GroupMem_array = new CL_GROUP_SAVE_TBL[5];

        /// <summary>
        /// Fills every array slot with a default table. Serialize calls Serialize on each element,
        /// and Deserialize uses each default element's GetClassSize to learn how many bytes to
        /// read.
        /// </summary>
        public CL_EEPROM_MAP()
        {
            for (int i = 0; i < 5; i++)
            {
                GroupMem_array[i] = new CL_GROUP_SAVE_TBL();
            }
            for (int i = 0; i < 10; i++)
            {
                GpsMem_array[i] = new CL_GPS_SAVE_TBL();
            }
            for (int i = 0; i < 20; i++)
            {
                NormalMem_array[i] = new CL_NOR_SAVE_TBL();
            }
        }

        public byte[] Serialize()
        {
            int i;
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(m))
                {
                    writer.Write(this.CachedArea.Serialize());

                    for (i = 0; i < 20; i++)
                    {
                        writer.Write(this.NormalMem_array[i].Serialize());
                    }

                    writer.Write(this.Emp08_array);

                    writer.Write(this.GpsMemTagName.Serialize());

                    for (i = 0; i < 10; i++)
                    {
                        writer.Write(this.GpsMem_array[i].Serialize());
                    }

                    writer.Write(this.Emp09_array);

                    for (i = 0; i < 5; i++)
                    {
                        writer.Write(this.GroupMem_array[i].Serialize());
                    }
                }

                return m.ToArray();
            }
        }

        /// <summary>
        /// Ignores the current instance and returns a new one. Each part consumes exactly its own
        /// GetClassSize bytes, so the read order here must mirror Serialize. If data is too short,
        /// ReadBytes returns fewer bytes than requested for the later parts.
        /// </summary>
        public CL_EEPROM_MAP Deserialize(byte[] data)
        {
            int i;
            CL_EEPROM_MAP deserlzed = new CL_EEPROM_MAP();
            using (MemoryStream m = new MemoryStream(data))
            using (BinaryReader reader = new BinaryReader(m))
            {
                deserlzed.CachedArea = deserlzed.CachedArea.Deserialize(reader.ReadBytes(deserlzed.CachedArea.GetClassSize()));

                for (i = 0; i < 20; i++)
                {
                    deserlzed.NormalMem_array[i] = deserlzed.NormalMem_array[i].Deserialize(reader.ReadBytes(deserlzed.NormalMem_array[i].GetClassSize()));
                }

                // Filler blocks are copied raw with fixed lengths, matching the 72-byte and
                // 80-byte arrays written by Serialize.
                deserlzed.Emp08_array = reader.ReadBytes(72);

                deserlzed.GpsMemTagName = deserlzed.GpsMemTagName.Deserialize(reader.ReadBytes(deserlzed.GpsMemTagName.GetClassSize()));

                for (i = 0; i < 10; i++)
                {
                    deserlzed.GpsMem_array[i] = deserlzed.GpsMem_array[i].Deserialize(reader.ReadBytes(deserlzed.GpsMem_array[i].GetClassSize()));
                }

                deserlzed.Emp09_array = reader.ReadBytes(80);

                for (i = 0; i < 5; i++)
                {
                    deserlzed.GroupMem_array[i] = deserlzed.GroupMem_array[i].Deserialize(reader.ReadBytes(deserlzed.GroupMem_array[i].GetClassSize()));
                }
            }
            return deserlzed;
        }

        /// <summary>
        /// Builds the full serialized image on every call, so the size reflects the current parts
        /// rather than a stored constant.
        /// </summary>
        public int GetClassSize()
        {
            byte[] ee = this.Serialize();
            return ee.Count();

        }

    }


} // namespace CS_A220_ADJ
