namespace CS_A220_ADJ
{
    /// <summary>
    /// Factory adjustment items. The values index fdiDescription in RadioFactoryData.cs and give
    /// the order in which the radio sends them in its adjustment dump.
    /// </summary>
    enum _EN_FACTORY_DATA_TYPE
    {
        EN_FD_TCXO_TX,
        EN_FD_RSSI_OFFSET,
        EN_FD_AM_SQL,
        EN_FD_FM_SQL,

        EN_FD_TXPOLOW,
        EN_FD_TXPOMID,
        EN_FD_TXPOHIGH,

        EN_FD_MODSET_LOW,
        EN_FD_MIC_GAIN1,
        EN_FD_MIC_GAIN2,

        EN_FD_VDD_RX,
        EN_FD_VDD_TXLOW,
        EN_FD_VDD_TXMID,
        EN_FD_VDD_TXHIGH,

        EN_FD_AMBPF_LOW,
        EN_FD_AMBPF_MID,
        EN_FD_AMBPF_HIGH,

        EN_FD_FMBPF_LOW,
        EN_FD_FMBPF_HIGH,

        EN_FD_DESTINATION,

        EN_FD_MODSET_MID,
        EN_FD_MODSET_HIGH,
        EN_FD_ID_OFFSET,
        EN_FD_TCXO_RX,

        EN_FD_FACTORY,
        EN_FD_LVD_TXPWR,
        EN_FD_UNUSED1,
        EN_FD_UNUSED2,
        EN_FD_UNUSED3,
        EN_FD_UNUSED4,
        EN_FD_UNUSED5,
        EN_FD_UNUSED6,

        EN_FDI_MAX
    }

    /// <summary>
    /// Software settings, in the order of sdiDescription and of the fields of CL_SETTING_AREA_TBL.
    /// </summary>
    enum _EN_SOFTWARE_DATA_TYPE
    {
        EN_SD_BACKUP_TIME,
        EN_SD_PUSH_KEY_TIME,
        EN_SD_NOR_MEM_COUNT,
        EN_SD_GROUP_COUNT,
        EN_SD_PLL_TIMING1,
        EN_SD_PLL_TIMING2,
        EN_SD_MENU_SETTING,
        EN_SD_PANIC_KEY_COUNT,
        EN_SD_PANIC_DIAL_COUNT,
        EN_SD_MUTE_TIME1,
        EN_SD_MUTE_TIME2,
        EN_SD_MUTE_TIME3,
        EN_SD_TXTORX_TIME1,
        EN_SD_TXTORX_TIME2,
        EN_SD_HPLVL_SQLCLOSE,
        EN_SD_RXTOTX_TIME1,
        EN_SD_RXTOTX_TIME2,
        EN_SD_SPLVL_SQLCLOSE,
        EN_SD_SQL_HYSTERESIS,
        EN_SD_SQL_JUDGECOUNT,
        EN_SD_SQL_JUDGEINTV,
        EN_SD_SQL_SCAN1,
        EN_SD_SQL_SCAN2,
        EN_SD_DUAL_RESP,
        EN_SD_VOXOFF_DELAYTIME,
        EN_SD_WTH_MEMORY,
        EN_SD_WTH_SCAN,
        EN_SD_VFO_SCAN,
        EN_SD_AMFIL,
        EN_SD_FMFIL,
        EN_SD_MEMSKIP,
        EN_SD_GRPMEMSKIP,
        EN_SD_KEY_VOL_PUSH_INTV,
        EN_SD_REMOTEON_TIME,
        EN_SD_DIMMER_STEPHIGH,
        EN_SD_DIMMER_STEPLOW,
        EN_SD_DIMMER_INTV_STANDARD,
        EN_SD_DIMMER_INTV_FAST,
        EN_SD_MAX_AD,
        EN_SD_ENGMODE,
        EN_SD_UNUSED1,
        EN_SD_UNUSED2,
        EN_SD_UNUSED3,
        EN_SD_UNUSED4,
        EN_SD_UNUSED5,
        EN_SD_UNUSED6,
        EN_SD_UNUSED7,
        EN_SD_UNUSED8,

        EN_FDI_MAX
    }

    /// <summary>
    /// A/D inputs, then D/A outputs, in the order of ioDescription in RadioIOData.cs.
    /// </summary>
    enum _EN_IO_DATA_TYPE
    {
        EN_IO_IN_EXTDIMMER,
        EN_IO_IN_ILLUMINANCE,
        EN_IO_IN_MIC1,
        EN_IO_IN_MIC2,
        EN_IO_IN_NOISE,
        EN_IO_IN_RSSI,
        EN_IO_IN_AF,
        EN_IO_IN_TXTEMP,

        EN_IO_OUT_TXPWR,
        EN_IO_OUT_TUNEBPF,
        EN_IO_OUT_SPCONTROL,
        EN_IO_OUT_VDD,
        EN_IO_OUT_TCXO,
        EN_IO_OUT_TXAMP,

        EN_IO_MAX,
        EN_SYS_DATA_MAX = EN_IO_MAX
    }

    /// <summary>
    /// Each value is the byte sent to the radio: the ADJ sub-command, or the CI-V command byte.
    /// </summary>
    enum _EN_ADJ_MESSAGE_ID : byte
    {
        EN_ADJ_MSGID_TO_ADJ_MODE = 0x90,
        EN_ADJ_MSGID_TO_NOR_MODE = 0x91,
        EN_ADJ_MSGID_REQ_WRITE_ALL_ADJ = 0x92,
        EN_ADJ_MSGID_CHG_ADJ_VALUE = 0x93,
        EN_ADJ_MSGID_CHG_PROG_SELECTION = 0x94,
        EN_ADJ_MSGID_REQ_AD = 0x95,
        EN_ADJ_MSGID_REQ_ALL_ADJ = 0x97,
        EN_ADJ_MSGID_RSP_ALL_ADJ = 0x98,
        EN_ADJ_MSGID_EEPROM_INIT = 0x9A,
        EN_ADJ_MSGID_EL_DISP_CHK = 0x9B,
        EN_ADJ_MSGID_REQ_DA = 0x9D,

        EN_ADJ_CIV_CHANGE_FREQ = 0x05
    }

    public enum _EN_ADJ_COM_PORT_STATUS
    {
        EN_ADJ_COM_PORT_IDLE,
        EN_ADJ_COM_PORT_COM_ACTIVE,
        EN_ADJ_COM_PORT_COM_OK,
        EN_ADJ_COM_PORT_COM_OK_VALUES_UPDATE,
        EN_ADJ_COM_PORT_COM_OK_IO_AD_UPDATE,
        EN_ADJ_COM_PORT_COM_OK_IO_DA_UPDATE,
        EN_ADJ_COM_PORT_COM_OK_WRITE_DONE,
        EN_ADJ_COM_PORT_COM_TIMEOUT,
        EN_ADJ_COM_PORT_ERROR
    }

    /// <summary>
    /// Receive states, in the order in which the bytes of a reply arrive.
    /// </summary>
    enum _EN_ADJ_RCV_STATE
    {
        EN_ADJ_RCV_IDLE,
        EN_ADJ_RCV_WAIT_MSG_BEGIN,
        EN_ADJ_RCV_WAIT_MSG_FE2,
        EN_ADJ_RCV_WAIT_FROM,
        EN_ADJ_RCV_WAIT_TO,
        EN_ADJ_RCV_WAIT_CMD,
        EN_ADJ_RCV_WAIT_MODEL_AUX,
        EN_ADJ_RCV_WAIT_ADJ_MSG,
        EN_ADJ_RCV_WAIT_MSG_END
    }

    enum _EN_RADIO_DATA_STATUS
    {
        EN_RADIO_DATA_NONE,
        EN_RADIO_DATA_READ_VALID
    }

    /// <summary>
    /// One value per preset channel of RadioFactoryData.ChNoFreq.
    /// </summary>
    enum _EN_RadioCHNumber
    {
        EN_CHNO_AMLOW,
        EN_CHNO_AMMID,
        EN_CHNO_AMHIGH,
        EN_CHNO_FMLOW,
        EN_CHNO_FMHIGH
    }
}
