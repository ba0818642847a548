/*
 * Holds a radio's factory calibration settings as a list of typed items, each with a display name
 * and an allowed range, plus an eight-character ASCII factory field. RadioFactoryData creates one
 * item per factory data type in enum order, and every lookup scans that list for the first item of
 * the requested type. InitFactoryDataIcf copies values in from a CL_SYS_REG_TBL register table and
 * FillEEPromFactoryData writes them back out. In between, callers edit values through
 * SetRFDIValue, which checks ranges. Values outside an item's range are rejected rather than
 * clamped.
 */
namespace CS_A220_ADJ
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// One calibration setting: its type, a display name taken from the description table, the
    /// current value and the inclusive min..max range that any new value must fall within.
    /// </summary>
    internal class RadioSystemFactoryDataItem
    {
        private ushort fdiValue;
        private _EN_FACTORY_DATA_TYPE fdiType;
        private string fdiName;
        private ushort fdiMinValue;
        private ushort fdiMaxValue;

        /// <summary>
        /// Indexed by the numeric value of the item's type, so the order of these strings must
        /// follow the order of _EN_FACTORY_DATA_TYPE; the trailing comments tie each text to its
        /// enum member.
        /// </summary>
        private string[] fdiDescription = 
        {
            "TCXO TX",      //EN_FD_TCXO_TX
            "RSSI OFFSET",  //EN_FD_RSSI_OFFSET
            "AM SQL",       //EN_FD_AM_SQL
            "FM SQL",       //EN_FD_FM_SQL

            "TX PO LOW",    //EN_FD_TXPOLOW
            "TX PO MID",    //EN_FD_TXPOMID
            "TX PO HIGH",   //EN_FD_TXPOHIGH

            "MOD LOW",      //EN_FD_MODSET_LOW,
            "MIC GAIN1",    //EN_FD_MIC_GAIN1
            "MIC GAIN2",    //EN_FD_MIC_GAIN2

            "VDD RX",       //EN_FD_VDD_RX
            "VDD TX LOW",   //EN_FD_VDD_TXLOW
            "VDD TX MID",   //EN_FD_VDD_TXMID
            "VDD TX HIGH",  //EN_FD_VDD_TXHIGH

            "TUNE AM BPF LOW BAND",  //EN_FD_AMBPF_LOW
            "TUNE AM BPF MID BAND",  //EN_FD_AMBPF_MID
            "TUNE AM BPF HIGH BAND", //EN_FD_AMBPF_HIGH

            "TUNE FM BPF LOW BAND",  //EN_FD_FMBPF_LOW
            "TUNE FM BPF HIGH BAND", //EN_FD_FMBPF_HIGH

            "DESTINATION",  //EN_FD_DESTINATION

            "MOD MID",      //EN_FD_MODSET_MID,
            "MOD HIGH",     //EN_FD_MODSET_HIGH,
            "IDL OFFSET",   //EN_FD_ID_OFFSET
            "TCXO RX",      //EN_FD_TCXO_RX

            "FACTORY DATA",
            "TX PO LOW VOLTAGE",//EN_FD_LVD_TXPWR
            "UNUSED",
            "UNUSED",
            "UNUSED",
            "UNUSED",
            "UNUSED",
            "UNUSED"
        };

        public RadioSystemFactoryDataItem(_EN_FACTORY_DATA_TYPE type)
        {
            this.fdiName = string.Empty;
            this.fdiValue = 0;
            this.fdiType = type;
            // The name is read from the table entry whose position equals the enum value, so
            // reordering either the enum or this table changes which text an item shows.
            this.fdiName = fdiDescription[(int)fdiType];

            // This default range of 0..255 applies to every type that the switch below does not
            // handle.
            this.fdiMinValue = 0;
            this.fdiMaxValue = 255;

            // Only the three modulation settings (0..1023), destination (0..9) and the two mic
            // gains (0..80) override the default maximum; every minimum stays 0.
            switch (type)
            {
                case _EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW:
                case _EN_FACTORY_DATA_TYPE.EN_FD_MODSET_MID:
                case _EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH:
                    this.fdiMaxValue = 1023;
                    break;
                     
                case _EN_FACTORY_DATA_TYPE.EN_FD_DESTINATION:
                    this.fdiMaxValue = 0x09;
                    break;
                    
                case _EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN1:
                case _EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN2:
                    this.fdiMaxValue = 80;
                    break;
            }
        }

        public ushort FDIValue
        {
            get { return this.fdiValue; }
            // Out-of-range writes are dropped silently, with no exception, and the previous value
            // stays; for a MIC GAIN item, assigning 81 leaves the old value in place.
            set { if ((value <= this.fdiMaxValue) && (value >= this.fdiMinValue)) { this.fdiValue = value; } }
        }

        public _EN_FACTORY_DATA_TYPE FDIType
        {
            get { return this.fdiType; }
            set { this.fdiType = value; }
        }

        public string FDIName
        {
            get { return this.fdiName; }
            set { this.fdiName = value; }
        }

        /// <summary>
        /// Changing either bound does not recheck the value already stored, so a value can end up
        /// outside a narrowed range.
        /// </summary>
        public ushort FDIMinValue
        {
            get { return this.fdiMinValue; }
            set { this.fdiMinValue = value; }
        }

        public ushort FDIMaxValue
        {
            get { return this.fdiMaxValue; }
            set { this.fdiMaxValue = value; }
        }
    }

    internal class RadioFactoryData : IEnumerable<RadioSystemFactoryDataItem>
    {
        public RadioFactoryData()
        {
            // EN_FDI_MAX bounds the loop, so one item is created for each enum value below it and
            // an item's list index equals its type's numeric value.
            for (int i = 0; i < (int)_EN_FACTORY_DATA_TYPE.EN_FDI_MAX; i++)
            {
                this.fdi.Add(new RadioSystemFactoryDataItem((_EN_FACTORY_DATA_TYPE)i));
            }
            // Starts on EN_CHNO_AMLOW; nothing else in this class reads or changes radioChNumber.
            this.radioChNumber = _EN_RadioCHNumber.EN_CHNO_AMLOW;
        }

        public string FDIFactoryArray
        {
            get 
            { 
                // After construction this string is eight characters long, because the array
                // starts with eight bytes and the setter always rebuilds it at that size.
                return Encoding.ASCII.GetString(this.fdiFactoryArray); 
            }
            // Writes the string right-aligned into the fixed 8-byte array. For example, "123"
            // fills indices 5..7, and the bytes before it are reset to '0' first, so the result
            // reads "00000123". A string longer than 8 characters is ignored and leaves the array
            // unchanged.
            set 
            {
                if (value.Length <= this.fdiFactoryArray.Length)
                {
                    this.fdiFactoryArray = Encoding.ASCII.GetBytes(new string('0', this.fdiFactoryArray.Length));
                    byte[] tmpArray = Encoding.ASCII.GetBytes(value);
                    for (int tmpIndex = 0, index = this.fdiFactoryArray.Length - Encoding.ASCII.GetByteCount(value); index < this.fdiFactoryArray.Length; index++)
                    {
                        this.fdiFactoryArray[index] = tmpArray[tmpIndex++];
                    }
                }
            }
        }

        public string GetRFDIName(_EN_FACTORY_DATA_TYPE fdiType)
        {
            string result = string.Empty;
            // The first match wins; an empty string comes back when no item has the requested
            // type.
            foreach (RadioSystemFactoryDataItem tmpFDI in this.fdi) 
            { 
                if (tmpFDI.FDIType == fdiType) 
                { 
                    result = tmpFDI.FDIName; 
                    break; 
                } 
            }
            return result;
        }

        /// <summary>
        /// Checks the range itself before assigning, so it can report failure. It returns true only
        /// when an item of that type exists and the value lies within its min..max. For example,
        /// EN_FD_DESTINATION with 10 returns false and keeps the old value.
        /// </summary>
        public bool SetRFDIValue(_EN_FACTORY_DATA_TYPE fdiType, ushort value)
        {
            bool result = false;
            foreach (RadioSystemFactoryDataItem tmpFDI in this.fdi)
            {
                if (tmpFDI.FDIType == fdiType)
                {
                    if ((value <= tmpFDI.FDIMaxValue) && (value >= tmpFDI.FDIMinValue))
                    {
                        tmpFDI.FDIValue = value;
                        result = true;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when no item matches, which a caller cannot tell apart from a stored value of
        /// 0.
        /// </summary>
        public ushort GetRFDIValue(_EN_FACTORY_DATA_TYPE fdiType)
        {
            ushort result = 0;
            foreach (RadioSystemFactoryDataItem tmpFDI in this.fdi) 
            { 
                if (tmpFDI.FDIType == fdiType) 
                { 
                    result = tmpFDI.FDIValue; 
                    break; 
                } 
            }
            return result;
        }

        /// <summary>
        /// Same linear search; 0 is returned for an unknown type.
        /// </summary>
        public ushort GetRFDIMaxValue(_EN_FACTORY_DATA_TYPE fdiType)
        {
            ushort result = 0;
            foreach (RadioSystemFactoryDataItem tmpFDI in this.fdi)
            {
                if (tmpFDI.FDIType == fdiType)
                {
                    result = tmpFDI.FDIMaxValue; break;
                }
            }
            return result;
        }

        /// <summary>
        /// Every item is built with a minimum of 0, so this returns 0 unless FDIMinValue was
        /// changed afterwards.
        /// </summary>
        public ushort GetRFDIMinValue(_EN_FACTORY_DATA_TYPE fdiType)
        {
            ushort result = 0;
            foreach (RadioSystemFactoryDataItem tmpFDI in this.fdi) 
            { 
                if (tmpFDI.FDIType == fdiType) 
                { 
                    result = tmpFDI.FDIMinValue; 
                    break; 
                } 
            }
            return result;
        }

        /// <summary>
        /// Applies the same test as SetRFDIValue without writing anything, so input can be
        /// validated first; an unknown type gives false.
        /// </summary>
        public bool CheckRangeRFDI(_EN_FACTORY_DATA_TYPE fdiType, ushort value)
        {
            bool result = false;
            foreach (RadioSystemFactoryDataItem tmpFDI in this.fdi) 
            { 
                if (tmpFDI.FDIType == fdiType) 
                {
                    if ((value >= tmpFDI.FDIMinValue) && (value <= tmpFDI.FDIMaxValue))
                    {
                        result = true;
                    }
                    break;
                }
            }
            return result;
        }
        #region IEnumerable<RadioSystemFactoryDataItem> 成员

        /// <summary>
        /// Returns the list's own enumerator, so adding or removing items in fdi during a foreach
        /// makes List throw InvalidOperationException.
        /// </summary>
        public IEnumerator<RadioSystemFactoryDataItem> GetEnumerator()
        {
            return this.fdi.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员
        /// <summary>
        /// The non-generic interface forwards to the generic enumerator, so both yield the same
        /// items in the same order.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region REGISTER TABLE
        /// <summary>
        /// Loads each item from its register field. The result of each SetRFDIValue call is ignored
        /// and result stays true, so a field outside its range leaves that item at its prior value
        /// without any signal. EN_FD_ID_OFFSET is filled from IdleTXAmp.
        /// </summary>
        public bool InitFactoryDataIcf(CL_SYS_REG_TBL sysRegTbl)
        {
            bool result = true;
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX, sysRegTbl.TcxoTx);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_RSSI_OFFSET, sysRegTbl.RssiOffset);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AM_SQL, sysRegTbl.AmSql);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_FM_SQL, sysRegTbl.FmSql);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TXPOLOW, sysRegTbl.TxPoLow);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TXPOMID, sysRegTbl.TxPoMid);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TXPOHIGH, sysRegTbl.TxPoHigh);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW, sysRegTbl.ModSetLow);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN1, sysRegTbl.Mic1Gain);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN2, sysRegTbl.Mic2Gain);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_RX, sysRegTbl.VddRx);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_TXLOW, sysRegTbl.VddTxLow);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_TXMID, sysRegTbl.VddTxMid);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_TXHIGH, sysRegTbl.VddTxHigh);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_LOW, sysRegTbl.TuneBpfAmLow);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_MID, sysRegTbl.TuneBpfAmMid);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_HIGH, sysRegTbl.TuneBpfAmHigh);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_FMBPF_LOW, sysRegTbl.TuneBpfFmLow);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_FMBPF_HIGH, sysRegTbl.TuneBpfFmHigh);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_DESTINATION, sysRegTbl.Destination);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_MID, sysRegTbl.ModSetMid);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH, sysRegTbl.ModSetHigh);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_ID_OFFSET, sysRegTbl.IdleTXAmp);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_RX, sysRegTbl.TcxoRx);
            SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_LVD_TXPWR, sysRegTbl.TxPwrLvd);
            // The bytes are decoded as ASCII and passed through the property setter instead of
            // being copied directly, so the stored field keeps its eight-byte layout.
            this.FDIFactoryArray = Encoding.ASCII.GetString(sysRegTbl.FactoryData_array);
            return result;
        }

        /// <summary>
        /// The reverse of InitFactoryDataIcf: it copies every item's current value into the
        /// matching register field, using the same pairing of types to fields, so EN_FD_ID_OFFSET
        /// goes to IdleTXAmp.
        /// </summary>
        public void FillEEPromFactoryData(ref CL_SYS_REG_TBL sysRegTbl)
        {
            sysRegTbl.TcxoTx        = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX);
            sysRegTbl.RssiOffset    = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_RSSI_OFFSET);
            sysRegTbl.AmSql         = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AM_SQL);
            sysRegTbl.FmSql         = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_FM_SQL);

            sysRegTbl.TxPoLow       = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TXPOLOW);
            sysRegTbl.TxPoMid       = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TXPOMID);
            sysRegTbl.TxPoHigh      = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TXPOHIGH);

            sysRegTbl.ModSetLow     = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW);
            sysRegTbl.Mic1Gain      = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN1);
            sysRegTbl.Mic2Gain      = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN2);

            sysRegTbl.VddRx         = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_RX);
            sysRegTbl.VddTxLow      = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_TXLOW);
            sysRegTbl.VddTxMid      = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_TXMID);
            sysRegTbl.VddTxHigh     = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_VDD_TXHIGH);

            sysRegTbl.TuneBpfAmLow  = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_LOW);
            sysRegTbl.TuneBpfAmMid  = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_MID);
            sysRegTbl.TuneBpfAmHigh = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_AMBPF_HIGH);

            sysRegTbl.TuneBpfFmLow  = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_FMBPF_LOW);
            sysRegTbl.TuneBpfFmHigh = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_FMBPF_HIGH);

            sysRegTbl.Destination   = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_DESTINATION);

            sysRegTbl.ModSetMid     = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_MID);
            sysRegTbl.ModSetHigh    = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH);
            sysRegTbl.IdleTXAmp     = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_ID_OFFSET);
            sysRegTbl.TcxoRx        = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_RX);

            sysRegTbl.TxPwrLvd      = GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_LVD_TXPWR);
            // Replaces the table's array with a new array encoded from the factory field, eight
            // bytes long after construction.
            sysRegTbl.FactoryData_array = Encoding.ASCII.GetBytes(this.FDIFactoryArray);
        }
        #endregion

        #region DataArea
        private const string ChNo_AMLowBand = "1275000";
        public _EN_RadioCHNumber radioChNumber;

        /// <summary>
        /// 48 is the ASCII code for '0', so the field starts as eight '0' characters, matching the
        /// padding that the setter writes.
        /// </summary>
        private byte[] fdiFactoryArray = new byte[8] { 48, 48, 48, 48, 48, 48, 48, 48 };

        /// <summary>
        /// The list is public, so callers can change it directly; all lookups use only the first
        /// item of a type, so a duplicate type would hide the later item.
        /// </summary>
        public List<RadioSystemFactoryDataItem> fdi = new List<RadioSystemFactoryDataItem>();

        public string[] ChNoFreq = 
        {
            "0118000000",
            "0127500000",
            "0136975000",
            "0161650000",
            "0163275000"
        };
        #endregion
    }
}
