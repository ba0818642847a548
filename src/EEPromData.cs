/*
 * Groups the memory counts, name and text lengths, and timeout limits as byte constants. Being
 * const, they are copied into calling code at build time, so a change needs every user rebuilt.
 */
namespace CS_A220_ADJ
{
    internal class EEPromData
    {
        public const byte C_SIZE_OF_BCD_FREQ = 4;
        public const byte C_MEMORY_NAME_LENGTH_MAX = 8;
        public const byte C_MEMORY_NAME_ALLOC_SIZE = C_MEMORY_NAME_LENGTH_MAX; // Change to size such as 8, 12 in termination.
        public const byte C_NUM_OF_NORMAL_MEMORY = 20;   // 通常メモリー数
        public const byte C_NUM_OF_AUTO_STACK_MEMORY = 20;   // オートメモリー数
        public const byte C_NUM_OF_WTH_MEMORY = 10;   // WTHメモリー数
        public const byte C_NUM_OF_GPS_MEMORY = 10;   // GPSメモリー数
        public const byte C_NUM_OF_GROUP_MEMORY = 5;   // グループメモリー数 
        public const byte C_NUM_OF_CHANNEL_IN_GROUP = 10;
        public const byte C_CHAR_LEN_OF_ASSGIN_ID = 6;   // アサインIDの最大文字数。
        public const byte C_CHAR_LEN_OF_GROUP_NAME = 6;   // グループ名文字数。
        public const byte C_CHAR_LEN_OF_USER_NAME = 3;      // ユーザー名文字数。
        public const byte C_SIZE_OF_FACTORY_DATA = 8;
        public const byte C_CHAR_OF_AIR_PORT_IDENT = 4;

        /// <summary>
        /// The off value 255 is above each maximum below it, so it cannot be mistaken for a valid
        /// timeout setting.
        /// </summary>
        public const byte C_TX_TIMEOUT_OFF = 255;// 7E TX Timeout Off
        public const byte C_TX_TIMEOUT_MAX = 240;// 05-0A        4min-
        public const byte C_TX_TIMEOUT_AUS_MAX = 180;// 05-12        3min-
        public const byte C_TX_TIMEOUT_TSO_MAX = 35;// 03-23        35sec-

        public const byte C_CHAR_CODE_NODATA = 0x9E;
    }
}
