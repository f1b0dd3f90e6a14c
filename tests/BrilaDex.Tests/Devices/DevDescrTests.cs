using System.Collections.Generic;
using Xunit;
using ZennoRix.Devices;

namespace BrilaDex.Tests.Devices
{
    public class DevDescrTests
    {
        [Fact]
        public void DescriptionsParseAndPrintBack()
        {
            var d = new DevDescr("PLCM,PLCME5,LAN,3.0.1,0A123456");
            Assert.Equal(DevTypes.PLCME5, d.Type);
            Assert.Equal(DevFamily.PLCM, d.Family);
            Assert.Equal(DevMediaType.Ethernet, d.MediaType);
            Assert.Equal(0x0A123456u, d.Serial);
            Assert.Equal("3.0.1", d.VerStr);
            Assert.Equal("PLCME5, LAN, 3.0.1, 0A123456", d.ToString());
            Assert.Equal(d, new DevDescr(d.FullDescription));

            var csv = new DevDescr("THC_THC2 BL,1D000002,2.0.4");
            Assert.Equal(DevTypes.THC_THC2, csv.Type);
            Assert.Equal(DevFamily.THC, csv.Family);
            Assert.True(csv.BLMode);
            Assert.Equal(0x1D000002u, csv.Serial);

            var legacy = new DevDescr("PLD545 BL v1.2 (05000007)");
            Assert.Equal(DevTypes.PLD545_G4, legacy.Type);
            Assert.True(legacy.BLMode);
            Assert.Equal(0x05000007u, legacy.Serial);
            Assert.Equal("1.2.0", legacy.VerStr);

            // the L4 board's id holds the plain board's name
            Assert.Equal(DevTypes.PLDS880_L4, new DevDescr("PLDS880_L4 v1.2 (05000009)").Type);
            Assert.Equal(DevTypes.PLDS880, new DevDescr("PLDS880 v1.2 (05000008)").Type);
        }

        [Fact]
        public void EqualDescriptorsHashAlike()
        {
            // the same board seen with another firmware version and a serial text that differs in its top byte
            var a = new DevDescr("PLCM,PLCME5,LAN,3.0.1,0A123456");
            var b = new DevDescr("PLCM,PLCME5,LAN,3.0.2,00123456");
            Assert.True(a.Equals(b));
            Assert.Contains(b, new HashSet<DevDescr> { a });
        }

        [Fact]
        public void FtdiSerialNumbersNameTheBoardType()
        {
            var found = DiscoveryFTDI.Search(new[] { "PLCM4A01", "PLCMLPT7", "FT232R" }, 0x02010000);
            Assert.Equal(new[] { DevTypes.PLCM4x, DevTypes.PLCMLPT, DevTypes.Unknown }, found.ConvertAll(d => d.Type).ToArray());
            Assert.Equal(DevMediaType.FTDI, found[0].MediaType);
            Assert.Equal("PLCMLPT7", found[1].SerialStr);
            Assert.Equal("2.1.0", found[1].VerStr);
        }
    }
}
