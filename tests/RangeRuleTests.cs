/*
 * Checks the range rules of the radio data classes with xUnit: factory setters accept their top
 * value, refuse the next one up and keep the old value, and the group count check takes 1 to 5.
 */
using CS_A220_ADJ;
using Xunit;

namespace Tests
{
    public class RangeRuleTests
    {
        [Fact]
        public void FactoryValuesOutOfRangeAreRefusedAndOldValueStays()
        {
            RadioFactoryData rfd = new RadioFactoryData();
            Assert.True(rfd.SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW, 1023));
            // 1024 is one past the accepted 1023, which pins the upper bound exactly.
            Assert.False(rfd.SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW, 1024));
            // Reading back 1023 shows the refused set left the stored value unchanged.
            Assert.Equal(1023, rfd.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MODSET_LOW));

            Assert.True(rfd.SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN2, 80));
            Assert.False(rfd.SetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN2, 81));
            Assert.Equal(80, rfd.GetRFDIValue(_EN_FACTORY_DATA_TYPE.EN_FD_MIC_GAIN2));
        }

        [Fact]
        public void GroupCountTakesOneToFive()
        {
            RadioSoftwareData rsd = new RadioSoftwareData();
            Assert.True(rsd.CheckRangeRSDI(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT, 1));
            Assert.True(rsd.CheckRangeRSDI(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT, 5));
            // 0 and 6 sit just outside each bound.
            Assert.False(rsd.CheckRangeRSDI(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT, 0));
            Assert.False(rsd.CheckRangeRSDI(_EN_SOFTWARE_DATA_TYPE.EN_SD_GROUP_COUNT, 6));
        }
    }
}
