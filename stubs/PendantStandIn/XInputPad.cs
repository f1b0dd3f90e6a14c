// Stand-in for an Xbox gamepad (a device, not rebuilt): writes the pad's state where libxinput1_4.so (xinput.c, the
// stand-in of the XInput API) reads it, in slot Index of XINPUT_STANDIN_DIR (default /tmp/xinput-standin).
using System;
using System.IO;

namespace PendantStandIn
{
    public class XInputPad : IDisposable
    {
        public const ushort MicrosoftVendorID = 1118;
        public const ushort Xbox360ProductID = 654;

        private readonly string path;
        private uint packet;

        public int Index { get; }

        public XInputPad(int index, ushort vendorID = MicrosoftVendorID, ushort productID = Xbox360ProductID)
        {
            Index = index;
            VendorID = vendorID;
            ProductID = productID;
            var dir = Environment.GetEnvironmentVariable("XINPUT_STANDIN_DIR") ?? "/tmp/xinput-standin";
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, index.ToString());
            Set(0, 0, 0, 0, 0, 0, 0);
        }

        public ushort VendorID { get; }
        public ushort ProductID { get; }

        /// <summary>
        /// The pad's buttons (XINPUT_GAMEPAD bits), triggers (0..255) and sticks (-32768..32767); each call is a new packet.
        /// </summary>
        public void Set(ushort buttons, byte leftTrigger, byte rightTrigger, short leftX, short leftY, short rightX, short rightY)
        {
            packet++;
            var temp = path + ".tmp";
            File.WriteAllText(temp, string.Join(" ", packet, buttons, leftTrigger, rightTrigger, leftX, leftY, rightX, rightY, VendorID, ProductID) + "\n");
            File.Copy(temp, path, true);
            File.Delete(temp);
        }

        public void Dispose()
        {
            File.Delete(path);
        }
    }
}
