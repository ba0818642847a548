/*
 * Keeps a table of named, range-limited 16-bit settings, one per value of _EN_SOFTWARE_DATA_TYPE,
 * and moves them to and from a CL_SETTING_AREA_TBL. RadioSoftwareData builds every item up front,
 * each RadioSystemSoftwareDataItem taking its display name and default limits from its type.
 * Callers then read or write values by type through linear lookups that stop at the first match.
 * InitSoftwareDataIcf loads the table from a settings area and FillEEPromSoftwareData writes it
 * back, narrowing each value to a byte.
 */
using System;
using System.Collections.Generic;

namespace CS_A220_ADJ
{
    /// <summary>
    /// One setting: its type, its display name, its current value and the inclusive bounds used by
    /// CheckRangeRSDI. The bounds are not enforced when the value is set.
    /// </summary>
    class RadioSystemSoftwareDataItem
    {
        private string sdiName;
        private UInt16 sdiValue;
        private _EN_SOFTWARE_DATA_TYPE sdiType;
        private UInt16 sdiMinValue;
        private UInt16 sdiMaxValue;
        /// <summary>
        /// Display names indexed by the integer value of _EN_SOFTWARE_DATA_TYPE, so entry order
        /// must follow the enum numbering exactly; inserting or reordering an entry shifts the name
        /// of every later type.
        /// </summary>
        private string[] sdiDescription = { "BACKUP TIME",
                                     "PUSH KEY TIME",
                                     "NORMAL MEM COUNT",
                                     "GROUP COUNT",
                                     "PLL1",
                                     "PLL2",
                                     "MENU MODE",
                                     "PANIC RELEASE KEY",
                                     "PANIC RELEASE ROTARY",
                                     "MUTE MOVE TIMING 1",
                                     "MUTE MOVE TIMING 2",
                                     "MUTE MOVE TIMING 3",
                                     "TX TO RX TIMING 1",
                                     "TX TO RX TIMING 2",
                                     "HP LVL SQL CLOSED",
                                     "RX TO TX TIMING 1",
                                     "RX TO TX TIMING 2",
                                     "SPK LVL SQL CLOSED",
                                     "SQUELCH HYSTERESIS",
                                     "SQUELCH JUDGEMENT COUNT",
                                     "SQUELCH JUDGEMENT INTERVAL",
                                     "SQUELCH SCAN LEVEL 1",
                                     "SQUELCH SCAN LEVEL 2",
                                     "DUAL RESUMPTION TIME",
                                     "VOX OFF DELAY TIME",
                                     "WEATHER MEMORY",
                                     "WEATHER SCAN",
                                     "VFO SCAN",
                                     "AM FILTER",
                                     "FM FILTER",
                                     "MEM SKIP",
                                     "GROUP MEM SKIP",
                                     "KEY PUSH DET. TIME (VOL Key only)",
                                     "REMOTE DET. TIME",
                                     "DIMMER STEP HIGH",
                                     "DIMMER STEP LOW",
                                     "DIMMER UPDATE INTERVAL (STANDARD)",
                                     "DIMMER UPDATE INTERVAL (FAST)",
                                     "DIMMER A/D MAX VALUE",
                                     "ENGINEER MODE",
                                     "UNUSED",
                                     "UNUSED",
                                     "UNUSED",
                                     "UNUSED",
                                     "UNUSED",
                                     "UNUSED",
                                     "UNUSED",
                                     "UNUSED",
                                     };

        /// <summary>
        /// Sets the type, takes the name from sdiDescription, then applies the default range 0 to
        /// 255 and the default value 0. The switch then narrows the minimum, and for some types
        /// also the maximum, for particular types.
        /// </summary>
        public RadioSystemSoftwareDataItem(_EN_SOFTWARE_DATA_TYPE type)
        {
            SDIName = string.Empty;
            SDIValue = 0;
            SDIType = type;
            // The cast uses the enum's numeric value as an array index, so a type whose value is
            // 48 or more has no entry and the lookup throws.
            SDIName = sdiDescription[(int)this.SDIType];
            SDIMinValue = 0;
            // 255 is the default upper bound because FillEEPromSoftwareData stores each value as a
            // byte, even though the field is 16 bits wide.
            SDIMaxValue = Byte.MaxValue;
            switch (type)
            {              
                // Range 1 to 20. The value starts at 1 so that a freshly built item already passes
                // CheckRangeRSDI.
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_NOR_MEM_COUNT:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    SDIMaxValue = 20;
                    break;
                // Range 1 to 5, with the same starting value of 1 for the same reason.
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    SDIMaxValue = 5;
                    break;
                // This case and each one after it down to the fast dimmer interval raise only the
                // minimum to 1 and start the value at 1. Their maximum stays at 255.
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_BACKUP_TIME:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_PUSH_KEY_TIME:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_PANIC_DIAL_COUNT:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_PANIC_KEY_COUNT:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_JUDGEINTV:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_JUDGECOUNT:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_DUAL_RESP:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_REMOTEON_TIME:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_STEPLOW:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_STEPHIGH:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_INTV_STANDARD:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_INTV_FAST:
                    SDIMinValue = 1;
                    SDIValue = 1;
                    break;

                // These types, and any type without its own case, keep the constructor defaults:
                // value 0 within 0 to 255.
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_PLL_TIMING1:
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_PLL_TIMING2:
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_MENU_SETTING:
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_SCAN1:
                case _EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_SCAN2:
                default:
                    break;
            }
        }

        /// <summary>
        /// A plain store that applies no bounds check; callers that care must call CheckRangeRSDI
        /// first.
        /// </summary>
        public UInt16 SDIValue
        {
            get { return sdiValue; }
            set { sdiValue = value; }
        }

        /// <summary>
        /// The setter can change the type after construction without updating SDIName or the
        /// limits, which were derived from the original type.
        /// </summary>
        public _EN_SOFTWARE_DATA_TYPE SDIType
        {
            get { return sdiType; }
            set { sdiType = value; }
        }

        public string SDIName
        {
            get { return sdiName; }
            set { sdiName = value; }
        }

        /// <summary>
        /// Inclusive lower bound compared in CheckRangeRSDI; 0 unless the constructor's switch
        /// raised it to 1.
        /// </summary>
        public UInt16 SDIMinValue
        {
            get { return sdiMinValue; }
            set { sdiMinValue = value; }
        }

        /// <summary>
        /// Inclusive upper bound compared in CheckRangeRSDI; 255 unless the constructor set it
        /// lower, for example 20 or 5.
        /// </summary>
        public UInt16 SDIMaxValue
        {
            get { return sdiMaxValue; }
            set { sdiMaxValue = value; }
        }

    }

    /// <summary>
    /// The full set of settings. Each accessor finds an item by scanning for its type and returns a
    /// neutral value when no item matches. The set can be enumerated in creation order.
    /// </summary>
    class RadioSoftwareData : IEnumerable<RadioSystemSoftwareDataItem>
    {
        /// <summary>
        /// Public list filled in enum order by the constructor; code that adds or removes entries
        /// directly changes what the lookups find.
        /// </summary>
        public List<RadioSystemSoftwareDataItem> sdi;
        public RadioSoftwareData()
        {
            sdi = new List<RadioSystemSoftwareDataItem>();

            // Items are created for values 0 up to, but not including, EN_FDI_MAX, so that value
            // acts as the count and gets no item of its own.
            int maxCount = (int)_EN_SOFTWARE_DATA_TYPE.EN_FDI_MAX;
            for (int sd = 0; sd < maxCount; sd++)
            {
                sdi.Add(new RadioSystemSoftwareDataItem((_EN_SOFTWARE_DATA_TYPE)sd));
            }
        }

        /// <summary>
        /// Returns the name of the first item whose type matches, or an empty string if none
        /// matches.
        /// </summary>
        public string GetRSDIName(_EN_SOFTWARE_DATA_TYPE sdiType)
        {
            string sdiName = string.Empty;
            foreach (var sdil in sdi)
            {
                if (sdil.SDIType.Equals(sdiType))
                {
                    sdiName = sdil.SDIName;
                    break;
                }
            }
            return sdiName;
        }

        /// <summary>
        /// Overwrites the value of the first matching item without checking its range. If no item
        /// has this type, nothing changes and no error is raised.
        /// </summary>
        public void SetRSDIValue(_EN_SOFTWARE_DATA_TYPE sdiType, UInt16 value)
        {
            foreach (var sdil in sdi)
            {
                if (sdil.SDIType.Equals(sdiType))
                {
                    sdil.SDIValue = value;
                    break;
                }
            }

        }

        /// <summary>
        /// Returns 0 when no item matches. That is also a legal stored value for many types, so 0
        /// alone does not show that the type was missing.
        /// </summary>
        public UInt16 GetRSDIValue(_EN_SOFTWARE_DATA_TYPE sdiType)
        {
            UInt16 value = 0;
            foreach (var sdil in sdi)
            {
                if (sdil.SDIType.Equals(sdiType))
                {
                    value = sdil.SDIValue;
                    break;
                }
            }
            return value;
        }


        /// <summary>
        /// Returns 0 for an unknown type, the same as the getters above.
        /// </summary>
        public UInt16 GetRSDIMaxValue(_EN_SOFTWARE_DATA_TYPE sdiType)
        {
            UInt16 value = 0;
            foreach (var sdil in sdi)
            {
                if (sdil.SDIType.Equals(sdiType))
                {
                    value = sdil.SDIMaxValue;
                    break;
                }
            }
            return value;
        }


        /// <summary>
        /// Returns 0 for an unknown type, which is indistinguishable from the default minimum.
        /// </summary>
        public UInt16 GetRSDIMinValue(_EN_SOFTWARE_DATA_TYPE sdiType)
        {
            UInt16 value = 0;
            foreach (var sdil in sdi)
            {
                if (sdil.SDIType.Equals(sdiType))
                {
                    value = sdil.SDIMinValue;
                    break;
                }
            }
            return value;
        }



        /// <summary>
        /// True only if an item of this type exists and the value lies within its inclusive bounds.
        /// For the group count (1 to 5): 0 fails because 0 is below 1, 6 fails because 6 is above
        /// 5, and 3 passes. An unknown type returns false.
        /// </summary>
        public bool CheckRangeRSDI(_EN_SOFTWARE_DATA_TYPE sdiType, UInt16 value)
        {
            bool result = false;
            foreach (var sdil in sdi)
            {
                if (sdil.SDIType.Equals(sdiType))
                {
                    // Leaving the loop here keeps result false, and the break stops the scan at
                    // the first matching item.
                    if (value < sdil.SDIMinValue || value > sdil.SDIMaxValue)
                    {
                        break;
                    }
                    result = true;
                    break;
                }
            }
            return result;
        }

        #region IEnumerable<RadioSystemSoftwareDataItem> Members

        /// <summary>
        /// Hands out the list's own enumerator, so callers see the live items in creation order and
        /// can change their values in place.
        /// </summary>
        public IEnumerator<RadioSystemSoftwareDataItem> GetEnumerator()
        {
            return sdi.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic form required by IEnumerable just forwards to the generic enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Copies each field of the settings area into the matching item through SetRSDIValue, with
        /// no range check. result is never changed, so the method returns true whatever the input.
        /// A type that has no field here keeps its constructor default.
        /// </summary>
        public bool InitSoftwareDataIcf(CL_SETTING_AREA_TBL saTbl)
        {
            bool result = true;
            // Each field is passed where a UInt16 is expected. Values outside the item's limits
            // are stored as given and show up only when CheckRangeRSDI is called.
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_BACKUP_TIME, saTbl.BackupTime);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PUSH_KEY_TIME, saTbl.LongPushKeyTime);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_NOR_MEM_COUNT, saTbl.NormalMemCount);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT, saTbl.GroupCount);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PLL_TIMING1, saTbl.PllTiming1);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PLL_TIMING2, saTbl.PllTiming2);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MENU_SETTING, saTbl.MenuSetting);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PANIC_KEY_COUNT, saTbl.PanicKeyCount);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PANIC_DIAL_COUNT, saTbl.PanicDialCount);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MUTE_TIME1, saTbl.MuteTime1);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MUTE_TIME2, saTbl.MuteTime2);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MUTE_TIME3, saTbl.MuteTime3);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_TXTORX_TIME1, saTbl.TxToRxTime1);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_TXTORX_TIME2, saTbl.TxToRxTime2);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_HPLVL_SQLCLOSE, saTbl.HpLvSqlClose);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_RXTOTX_TIME1, saTbl.RxToTxTime1);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_RXTOTX_TIME2, saTbl.RxToTxTime2);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SPLVL_SQLCLOSE, saTbl.SpLvSqlClose);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_HYSTERESIS, saTbl.SqlHysteresis);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_JUDGECOUNT, saTbl.SqlJudgeCount);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_JUDGEINTV, saTbl.SqlJudgeInterval);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_SCAN1, saTbl.SqlScan1);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_SCAN2, saTbl.SqlScan2);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DUAL_RESP, saTbl.DualResp);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_VOXOFF_DELAYTIME, saTbl.VoxOffDelayTime);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_WTH_MEMORY, saTbl.WthMemory);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_WTH_SCAN, saTbl.WthScan);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_AMFIL, saTbl.AmFil);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_FMFIL, saTbl.FmFil);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MEMSKIP, saTbl.MemSkip);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GRPMEMSKIP, saTbl.GrpMemSkip);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_KEY_VOL_PUSH_INTV, saTbl.KeyShortJudgeTime);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_REMOTEON_TIME, saTbl.RemoteOnTime);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_STEPHIGH, saTbl.DimmerStepHigh);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_STEPLOW, saTbl.DimmerStepLow);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_INTV_STANDARD, saTbl.DimmerIntervalStandard);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_INTV_FAST, saTbl.DimmerIntervalFast);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MAX_AD, saTbl.DimmerMaxAd);
            SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_ENGMODE, saTbl.EngMode);
            return result;
        }

        /// <summary>
        /// The reverse of InitSoftwareDataIcf: writes each item's value back into the matching
        /// field of the settings area, over the same list of types.
        /// </summary>
        public void FillEEPromSoftwareData(ref CL_SETTING_AREA_TBL saTbl)
        {
            // The byte cast keeps only the low 8 bits in the default unchecked context, so a
            // stored value of 300 would be written as 44. Keeping values within their 0 to 255
            // limits avoids this.
            saTbl.BackupTime = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_BACKUP_TIME);
            saTbl.LongPushKeyTime = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PUSH_KEY_TIME);
            saTbl.NormalMemCount = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_NOR_MEM_COUNT);
            saTbl.GroupCount = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT);
            saTbl.PllTiming1 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PLL_TIMING1);
            saTbl.PllTiming2 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PLL_TIMING2);
            saTbl.MenuSetting = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MENU_SETTING);
            saTbl.PanicKeyCount = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PANIC_KEY_COUNT);
            saTbl.PanicDialCount = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_PANIC_DIAL_COUNT);
            saTbl.MuteTime1 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MUTE_TIME1);
            saTbl.MuteTime2 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MUTE_TIME2);
            saTbl.MuteTime3 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MUTE_TIME3);
            saTbl.TxToRxTime1 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_TXTORX_TIME1);
            saTbl.TxToRxTime2 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_TXTORX_TIME2);
            saTbl.HpLvSqlClose = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_HPLVL_SQLCLOSE);
            saTbl.RxToTxTime1 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_RXTOTX_TIME1);
            saTbl.RxToTxTime2 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_RXTOTX_TIME2);
            saTbl.SpLvSqlClose = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SPLVL_SQLCLOSE);
            saTbl.SqlHysteresis = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_HYSTERESIS);
            saTbl.SqlJudgeCount = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_JUDGECOUNT);
            saTbl.SqlJudgeInterval = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_JUDGEINTV);
            saTbl.SqlScan1 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_SCAN1);
            saTbl.SqlScan2 = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_SQL_SCAN2);
            saTbl.DualResp = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DUAL_RESP);
            saTbl.VoxOffDelayTime = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_VOXOFF_DELAYTIME);
            saTbl.WthMemory = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_WTH_MEMORY);
            saTbl.WthScan = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_WTH_SCAN);
            saTbl.AmFil = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_AMFIL);
            saTbl.FmFil = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_FMFIL);
            saTbl.MemSkip = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MEMSKIP);
            saTbl.GrpMemSkip = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GRPMEMSKIP);
            saTbl.KeyShortJudgeTime = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_KEY_VOL_PUSH_INTV);
            saTbl.RemoteOnTime = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_REMOTEON_TIME);
            saTbl.DimmerStepHigh = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_STEPHIGH);
            saTbl.DimmerStepLow = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_STEPLOW);
            saTbl.DimmerIntervalStandard = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_INTV_STANDARD);
            saTbl.DimmerIntervalFast = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_DIMMER_INTV_FAST);
            saTbl.DimmerMaxAd = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_MAX_AD);
            // This is the last field written; the "UNUSED" types are not copied in either
            // direction.
            saTbl.EngMode = (byte)GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_ENGMODE);
        }
    }
}
