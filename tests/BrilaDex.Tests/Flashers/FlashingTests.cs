using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Flashers;

namespace BrilaDex.Tests.Flashers
{
    [Collection("Boards")]
    public class FlashingTests
    {
        private readonly byte[] image = Boards.Image();
        private string error;

        [Theory]
        [InlineData("2.0.1")]   // FlasherProtocol over UdpConnection
        [InlineData("3.0.1")]   // FlashProtocol over BroadcastChannel
        public void FlashesOverLan(string version)
        {
            using (var board = Boards.Start(DevTypes.PLCME5, version))
            {
                board.ServeUdp();
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryUDP.Search().Single());
                Assert.True(Boards.Flash(flasher, image, out error), error);
                Assert.Equal(image, board.Image);
            }
        }

        [Theory]
        [InlineData("2.0.1")]   // FlasherProtocol over UsbCommTransport
        [InlineData("3.0.1")]   // FlashProtocol over UsbDeviceTransport
        public void FlashesOverUsb(string version)
        {
            using (var board = Boards.Start(DevTypes.PLCME5, version))
            {
                board.ServeUsb(0x1209, 0x0B1D);
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryUSB.Search(0x1209, 0x0B1D, DevFamily.PLCM).Single());
                Assert.True(Boards.Flash(flasher, image, out error), error);
                Assert.Equal(image, board.Image);
            }
        }

        [Fact]
        public void FlashesOverSerial()
        {
            using (var board = Boards.Start(DevTypes.PLCME5, "3.0.1"))
            {
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryUART.Search(DevFamily.Any, board.ServeSerial()));
                Assert.True(Boards.Flash(flasher, image, out error), error);
                Assert.Equal(image, board.Image);
            }
        }

        [Fact]
        public void FlashesOverFtdi()
        {
            using (var board = Boards.Start(DevTypes.dsPIC, "2.0.0"))
            {
                board.ServeFtdi("PLCM4A01");
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryFTDI.Search(new CommFTDI().GetPorts(), 0).Single());
                Assert.True(Boards.Flash(flasher, image, out error), error);
                Assert.Equal(image, board.Image);
            }
        }

        [Fact]
        public void ProgressFormFollowsMockFlashingAndClosesWhenDone()
        {
            var mock = (FlasherMock)new FlasherFactoryMock().CreateFlasher(new DevDescr("PLCM,PLCME5,USB,3.0.1,0A123456"));
            mock.milliseconds = 200;
            mock.progress_count = 4;
            mock.success = true;
            var left = new List<int>();
            bool? ok = null;
            mock.OnProgress += (total, l) => left.Add(l);
            mock.OnCompeleted += (d, success, e) => ok = success;
            var form = new FlashProgressForm();
            form.Shown += delegate { form.Reprogram(mock, image); };
            Application.Run(form);
            Assert.True(ok);
            Assert.Equal(new[] { 7500, 5000, 2500, 0 }, left);
        }

        [Fact]
        public void RejectedWritesAreResent()
        {
            using (var board = Boards.Start(DevTypes.PLCME5, "3.0.1"))
            {
                board.ServeUdp();
                board.RejectWrites = 2;     // answered "resend" (s0110): the packet goes again
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryUDP.Search().Single());
                Assert.True(Boards.Flash(flasher, image, out error), error);
                Assert.Equal(image, board.Image);
            }
            using (var board = Boards.Start(DevTypes.dsPIC, "2.0.0"))
            {
                board.ServeFtdi("PLCM4A01");
                board.RejectWrites = 2;     // answered RESEND: the block goes again
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryFTDI.Search(new CommFTDI().GetPorts(), 0).Single());
                Assert.True(Boards.Flash(flasher, image, out error), error);
                Assert.Equal(image, board.Image);
            }
        }

        [Fact]
        public void WriteRejectedThreeTimesFailsTheFlashing()
        {
            using (var board = Boards.Start(DevTypes.PLCME5, "3.0.1"))
            {
                board.ServeUdp();
                board.RejectWrites = 3;
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryUDP.Search().Single());
                Assert.False(Boards.Flash(flasher, image, out error));
                Assert.NotEmpty(error);
            }
            using (var board = Boards.Start(DevTypes.dsPIC, "2.0.0"))
            {
                board.ServeFtdi("PLCM4A01");
                board.RejectWrites = 3;
                IFlasher flasher = new FlasherFactory().CreateFlasher(DiscoveryFTDI.Search(new CommFTDI().GetPorts(), 0).Single());
                Assert.False(Boards.Flash(flasher, image, out error));
            }
        }

        [Fact]
        public void BoardThatStaysInItsApplicationIsNotFlashed()
        {
            using (var board = Boards.Start(DevTypes.PLCME5, "3.0.1", bootloader: false))
            {
                board.ServeUdp();
                DevDescr app = DiscoveryUDP.Search().Single();
                Assert.Throws<FlasherException>(() => new FlasherFactory().CreateFlasher(app));   // after the 20 s wait
            }
        }
    }
}
