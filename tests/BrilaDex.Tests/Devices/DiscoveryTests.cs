using System.Net;
using BrilaDex.Tests.Flashers;
using Xunit;
using ZennoRix.Devices;

namespace BrilaDex.Tests.Devices
{
    [Collection("Boards")]
    public class DiscoveryTests
    {
        [Fact]
        public void LanDiscoveryFindsTheBoardOfTheFamily()
        {
            using (var board = Boards.Start(DevTypes.PLCME5, "3.0.1"))
            {
                board.ServeUdp();
                var d = Assert.IsType<IPDevDescr>(Assert.Single(DiscoveryUDP.Search(DevFamily.PLCM)));
                Assert.Equal(IPAddress.Loopback, d.Address);
                Assert.Equal(IPAddress.Parse("255.0.0.0"), d.DevSubnetMask);
                Assert.False(d.DHCP);
                Assert.Equal(DevTypes.PLCME5, d.Type);
                Assert.Equal(DevMediaType.UDP, d.MediaType);
                Assert.Equal(board.Serial, d.Serial);
                Assert.Equal("3.0.1", d.VerStr);
                Assert.True(d.BLMode);
                Assert.Empty(DiscoveryUDP.Search(DevFamily.PLD));
            }
        }

        [Fact]
        public void SerialDiscoveryReadsAsciiThenEngineBootAfterTheBootCommand()
        {
            using (var board = Boards.Start(DevTypes.PLCME5, "3.0.1", bootloader: false))
            {
                string port = board.ServeSerial();
                UARTDevDescr app = DiscoveryUART.Search(DevFamily.PLCM, port);
                Assert.Equal(DevTypes.PLCME5, app.Type);
                Assert.Equal(board.Serial, app.Serial);
                Assert.Equal("3.0.1", app.VerStr);
                Assert.False(app.BLMode);
                Assert.Equal(port, app.PortName);

                DiscoveryUART.SendAsciiBootloaderCommand(port);
                UARTDevDescr boot = DiscoveryUART.Search(DevFamily.PLCM, port);
                Assert.True(boot.BLMode);
                Assert.Equal(board.Serial, boot.Serial);
                Assert.Equal("3.0.1", boot.VerStr);
                Assert.Null(DiscoveryUART.Search(DevFamily.PLD, port));
            }
        }

        [Fact]
        public void BinaryBootloaderIsFoundAndCommandedIntoEngineBoot()
        {
            using (var board = Boards.Start(DevTypes.PLCME7, "2.4.9", bootloader: false))
            {
                string port = board.ServeSerial();
                UARTDevDescr d = DiscoveryUART.SearchBinary(DevFamily.Any, port);
                Assert.True(d.IsBinaryProto);
                Assert.Equal(DevTypes.PLCME7, d.Type);
                Assert.Equal(board.Serial, d.Serial);
                Assert.Equal("2.4.9", d.VerStr);

                DiscoveryUART.SendBinaryBootloaderCommand(port);
                Assert.True(board.Bootloader);
            }
        }

        [Fact]
        public void PlcProbeReadsTheBTLoadLines()
        {
            using (var board = Boards.Start(DevTypes.PLC002, "1.7.0"))
            {
                UARTDevDescr d = DiscoveryPLC.Search(DevFamily.Any, board.ServeSerial());
                Assert.Equal(DevTypes.PLC002, d.Type);
                Assert.Equal(board.Serial, d.Serial);
                Assert.Equal("1.7.0", d.VerStr);
            }
        }
    }
}
