using System;
using System.IO;
using System.Net;
using System.Threading;
using BoardStandIn;
using Xunit;
using ZennoRix.Devices;
using ZennoRix.Flashers;

namespace BrilaDex.Tests.Flashers
{
    // the board stand-in listens on fixed ports (5001, 5002): its tests run one at a time
    [CollectionDefinition("Boards")]
    public class BoardsCollection
    {
    }

    public static class Boards
    {
        static Boards()
        {
            string dir = Path.Combine(Path.GetTempPath(), "brila-boards-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN_DIR", Path.Combine(dir, "ftdi"));
            Environment.SetEnvironmentVariable("LIBUSB_STANDIN_DIR", Path.Combine(dir, "usb"));
            DiscoveryUDP.BroadcastAddress = IPAddress.Loopback;
        }

        public static Board Start(DevTypes type, string version, bool bootloader = true)
        {
            return new Board(type, 0x123456, version) { Bootloader = bootloader };
        }

        public static byte[] Image()
        {
            var image = new byte[2504];
            new Random(7).NextBytes(image);
            return image;
        }

        public static bool Flash(IFlasher flasher, byte[] image, out string error)
        {
            var done = new ManualResetEvent(false);
            bool ok = false;
            string err = null;
            flasher.OnCompeleted += (d, success, e) => { ok = success; err = e; done.Set(); };
            flasher.Program(image);
            Assert.True(done.WaitOne(60000), "flashing did not complete");
            error = err;
            return ok;
        }
    }
}
