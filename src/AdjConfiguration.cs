using System;
using System.IO;
using System.Xml.Serialization;

namespace CS_A220_ADJ
{
    /// <summary>
    /// The settings that outlive the program: the COM port and the three most recent ICF paths.
    /// </summary>
    public class AdjConfigSettings
    {
        public string ComPort = "";
        public string RecentPath1 = "";
        public string RecentPath2 = "";
        public string RecentPath3 = "";
    }

    /// <summary>
    /// Loads the settings from an XML file beside the .exe; with no file the settings are empty.
    /// </summary>
    class AdjConfiguration
    {
        public AdjConfigSettings rcfg = new AdjConfigSettings();

        string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdjConfiguration.xml");

        public AdjConfiguration()
        {
            if (File.Exists(configFile))
            {
                using (Stream ioStream = File.OpenRead(configFile))
                {
                    rcfg = (AdjConfigSettings)new XmlSerializer(typeof(AdjConfigSettings)).Deserialize(ioStream);
                }
            }
        }

        public void SaveConfigSettings()
        {
            using (Stream ioStream = File.Create(configFile))
            {
                new XmlSerializer(typeof(AdjConfigSettings)).Serialize(ioStream, rcfg);
            }
        }
    }
}
