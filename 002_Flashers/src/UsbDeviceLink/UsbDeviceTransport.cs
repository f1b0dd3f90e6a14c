/*
 * Carries the same USB transport behaviour, but builds it from a USB device descriptor. Vendor ID,
 * product ID and serial string are taken from the descriptor, and a packet checker is created from
 * it. Receive returns the raw CommUSB read. Timeouts and null reads become FlasherFailure, and
 * other communication errors become FlasherException.
 */
namespace UsbDeviceLink
{
    using ZennoRix.Flashers;
    using System.Runtime.CompilerServices;

    internal partial class UsbDeviceTransport : ocXKu2knliNBsGjp0T.DeviceBase
    {
        private ZennoRix.Communication.CommUSB usb;
        private ushort vendorId;
        private ushort productId;
        private string serial;
        private object packetChecker;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UsbDeviceTransport(ZennoRix.Devices.DevDescr descriptor)
        {
            InitializeBase(this);
            // The descriptor is read as a USBDevDescr, and its identifiers are copied into the
            // fields used by Open.
            ZennoRix.Devices.USBDevDescr descr = descriptor as ZennoRix.Devices.USBDevDescr;
            this.vendorId = descr.VID;
            this.productId = descr.PID;
            this.serial = descr.SerialStr;
            this.usb = new ZennoRix.Communication.CommUSB();
            this.packetChecker = new DevicePackets.DevicePacketChecker(descriptor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Open()
        {
            bool flag = this.usb.open(this.vendorId, this.productId, this.serial);
            // The 300 ms write timeout is applied after the open attempt, whatever its outcome.
            this.usb.write_timeout = 300;
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Close()
        {
            this.usb.close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Send(byte[] data)
        {
            // Unlike Receive, Send passes exceptions from CommUSB through without translating
            // them.
            this.usb.send(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] Receive(int timeout)
        {
            this.usb.read_timeout = timeout;
            try
            {
                byte[] buffer = (byte[]) this.usb.read();
                // A null read is treated the same as a timeout.
                if (buffer == null)
                {
                    throw new Errors.FlasherFailure();
                }
                return buffer;
            }
            catch (ZennoRix.Communication.CommTimeoutException)
            {
                throw new Errors.FlasherFailure();
            }
            catch (ZennoRix.Communication.CommException exception)
            {
                // The communication error's text is kept in the FlasherException message.
                throw new ZennoRix.Flashers.FlasherException(exception.ToString());
            }
        }
    }
}
