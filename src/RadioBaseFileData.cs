/*
 * Holds constants for the model code, extra code, map revision and default file name.
 */
using Microsoft.Win32;
using System;

namespace CS_A220_ADJ
{
    public class RadioBaseFileData
    {
        public const UInt16 ModelCodeICF = 10612;
        public const UInt16 ExtraCodeICF = 1;      // 本種別を区別するValue 

        public const byte MapRevICF = 5;       // MapRev for ICF  
        public const string USADefaultFileName = "CSA220USA.ics";


    }
}
