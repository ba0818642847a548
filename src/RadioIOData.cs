/*
 * Keeps a list of named I/O readings, one per _EN_IO_DATA_TYPE value below EN_SYS_DATA_MAX. It
 * offers lookup by type to read a name or to read or write a value. Names come from a fixed table
 * indexed by the enum value.
 */
using System;
using System.Collections.Generic;

namespace CS_A220_ADJ
{
    class RadioSystemIODataItem
    {
        _EN_IO_DATA_TYPE iotype;
        String ioName;
        UInt16 ioValue;

        /// <summary>
        /// Indexed by the numeric value of the type, so the order must follow _EN_IO_DATA_TYPE. A
        /// type value of 14 or more throws IndexOutOfRangeException in the constructor.
        /// </summary>
        string[] ioDescription = {  "EXT Dimmer",
                                    "Illuminance",
                                    "Mic1 IN",
                                    "Mic2 IN",
                                    "Noise Level",
                                    "Rssi Level",
                                    "AF Level",
                                    "UL/Remote",
                                    "TX Pwr Control",
                                    "Tune BPF",
                                    "SP Control",
                                    "VDD",
                                    "TCXO",
                                    "TX Amp Control"};

        public RadioSystemIODataItem(_EN_IO_DATA_TYPE type)
        {
            IOName = String.Empty;
            IOValue = 0;
            IOType = type;

            IOName = ioDescription[(int)type];
        }
        public String IOName
        {
            get { return ioName; }
            set { ioName = value; }
        }

        public UInt16 IOValue
        {
            get { return ioValue; }
            set { ioValue = value; }
        }

        public _EN_IO_DATA_TYPE IOType
        {
            get { return iotype; }
            set { iotype = value; }
        }
    }

    class RadioIOData
    {
        public List<RadioSystemIODataItem> ioi = new List<RadioSystemIODataItem>();



        public RadioIOData()
        {

            // Creates items in enum order, so ioi[n] holds type n and each type appears exactly
            // once.
            int numItems = (int)_EN_IO_DATA_TYPE.EN_SYS_DATA_MAX;
            for (int ct = 0; ct < numItems; ct++)
            {
                ioi.Add(new RadioSystemIODataItem((_EN_IO_DATA_TYPE)ct));
            }
        }
        /// <summary>
        /// Scans linearly and returns String.Empty if no item has the given type.
        /// </summary>
        public String GetRIOIName(_EN_IO_DATA_TYPE ioType)
        {
            String ret = String.Empty;

            foreach (RadioSystemIODataItem item in ioi)
            {
                if (item.IOType == ioType)
                {
                    ret = item.IOName;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Updates the first matching item. It returns true even when no item has that type, and in
        /// that case nothing changes.
        /// </summary>
        public Boolean SetRIOIValue(_EN_IO_DATA_TYPE ioType, UInt16 value)
        {
            Boolean ret = true;

            foreach (RadioSystemIODataItem item in ioi)
            {
                if (item.IOType == ioType)
                {
                    item.IOValue = value;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns 0 when no item matches, which cannot be told apart from a stored zero.
        /// </summary>
        public UInt16 GetRIOIValue(_EN_IO_DATA_TYPE ioType)
        {
            UInt16 ret = 0;

            foreach (RadioSystemIODataItem item in ioi)
            {
                if (item.IOType == ioType)
                {
                    ret = item.IOValue;
                    break;
                }
            }
            return ret;
        }
    }

}
