/*
 * Checks ICF handling through RadioClass and IcfData: a save then a load brings the values back,
 * and a save after a load keeps the loaded file's other bytes. LoadIcfConfigurationFile is also
 * fed altered copies of CSA220USA.ics, which must sit in the working directory. Parallel runs are
 * off because the tests share temp file names, the saved settings and one pty path.
 */
using System.IO;
using CS_A220_ADJ;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class IcfFileTests
    {
        static string TempFile(string name)
        {
            return Path.Combine(Path.GetTempPath(), name);
        }

        [Fact]
        public void SavedValuesComeBackAfterLoadAndPathIsRecorded()
        {
            string file = TempFile("adj_roundtrip.ics");
            RadioClass radio = new RadioClass();
            radio.myRFD.SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX, 200);
            radio.myRFD.SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH, 1000);
            radio.myRFD.FDIFactoryArray = "AB123456";
            radio.myRSD.SetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT, 4);
            radio.SaveIcfFile(file);

            RadioClass loaded = new RadioClass();
            loaded.LoadNewIcfFile(file);

            Assert.Equal(200, loaded.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_TCXO_TX));
            Assert.Equal(1000, loaded.myRFD.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_HIGH));
            Assert.Equal("AB123456", loaded.myRFD.FDIFactoryArray);
            Assert.Equal(4, loaded.myRSD.GetRSDIValue(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT));
            // A new AdjConfiguration reads the saved settings, so this checks that the file last
            // used was stored as RecentPath1.
            Assert.Equal(file, new AdjConfiguration().rcfg.RecentPath1);
        }

        [Fact]
        public void SaveAfterLoadKeepsTheLoadedFilesOtherAreas()
        {
            string[] lines = File.ReadAllLines("CSA220USA.ics");
            // The line at 0110 holds the first normal memory from 0118 on.
            int n = 3 + 0x11;
            // Keeps the six address and count digits and the bytes up to 0117, then sets 0118 to
            // 011F to 5A.
            lines[n] = lines[n].Substring(0, 22) + "5A5A5A5A5A5A5A5A";
            string loadedFile = TempFile("adj_loaded.ics");
            File.WriteAllLines(loadedFile, lines);

            RadioClass radio = new RadioClass();
            radio.LoadNewIcfFile(loadedFile);
            string savedFile = TempFile("adj_saved.ics");
            radio.SaveIcfFile(savedFile);

            Assert.Equal(lines[n], File.ReadAllLines(savedFile)[n]);
        }

        [Fact]
        public void OtherModelLeavesMapAndLinePastImageFails()
        {
            IcfData icf = new IcfData();
            CL_EEPROM_MAP map = icf.myIcfMap;
            string[] lines = File.ReadAllLines("CSA220USA.ics");

            string other = TempFile("adj_other.ics");
            lines[0] = "12340001";
            lines[3] = "00001001FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
            File.WriteAllLines(other, lines);
            // A file whose first line differs still loads, and the map passed by ref stays the
            // same object.
            Assert.True(icf.LoadIcfConfigurationFile(other, ref map));
            Assert.Same(icf.myIcfMap, map);

            string past = TempFile("adj_past.ics");
            lines = File.ReadAllLines("CSA220USA.ics");
            // The last line now starts at FFF0, past the image, so the load must fail and again
            // leave the map alone.
            lines[lines.Length - 1] = "FFF01000000000000000000000000000000000";
            File.WriteAllLines(past, lines);
            Assert.False(icf.LoadIcfConfigurationFile(past, ref map));
            Assert.Same(icf.myIcfMap, map);
        }
    }
}
