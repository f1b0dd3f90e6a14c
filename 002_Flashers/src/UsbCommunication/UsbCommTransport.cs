/*
 * Talks to a USB device through CommUSB, identified by vendor ID, product ID and serial string.
 * There is no packet checker, so Receive returns the raw read. Open sets a 300 ms write timeout
 * after the open attempt. Communication errors on send or receive become the flasher's own
 * exception types.
 */
namespace UsbCommunication
{
    using ZennoRix.Flashers;
    using System.Runtime.CompilerServices;

    internal partial class UsbCommTransport : ocXKu2knliNBsGjp0T.DeviceBase
    {
        private ZennoRix.Communication.CommUSB usb;
        /// <summary>
        /// The identifiers are kept so they can be passed to usb.open on each Open call.
        /// </summary>
        private ushort vendorId;
        private ushort productId;
        private string serial;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UsbCommTransport(ushort vendorId, ushort productId, string serial)
        {
            InitializeBase(this);
            this.vendorId = vendorId;
            this.productId = productId;
            this.serial = serial;
            this.usb = new ZennoRix.Communication.CommUSB();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Open()
        {
            bool flag = this.usb.open(this.vendorId, this.productId, this.serial);
            // The write timeout is set whether or not the open succeeded, and the open result is
            // returned unchanged.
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
            try
            {
                this.usb.send(data);
            }
            catch (ZennoRix.Communication.CommException)
            {
                // A send failure becomes a FlasherException with a resource message, not the
                // original exception text.
                throw new ZennoRix.Flashers.FlasherException((string) Resources.ResourceStrings.GetString(1846));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override byte[] Receive(int timeout)
        {
            // The caller's timeout is applied before each read.
            this.usb.read_timeout = timeout;
            try
            {
                byte[] buffer = (byte[]) this.usb.read();
                // A null read counts as no reply and is reported the same way as a timeout.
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
                // Other communication errors keep their text in the FlasherException so the cause
                // stays visible.
                throw new ZennoRix.Flashers.FlasherException(exception.ToString());
            }
        }
    }
}
