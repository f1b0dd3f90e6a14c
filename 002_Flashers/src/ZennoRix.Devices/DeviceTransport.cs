namespace ZennoRix.Devices
{
    // command byte of the flashing packets
    public enum FirmwareFormat { Binary = 0, system_boot = 1, write = 2, devmode = 3, bootmode = 4, start = 5, read = 6, end = 7 }

    // builds a flashing protocol's packets and reads its replies
    public abstract class DeviceTransport
    {
        public abstract byte[] BuildPacketKind1(DevDescr dev);
        public abstract byte[] ReadVersion(DevDescr dev);
        public abstract byte[] BuildPacketKind3(DevDescr dev);
        public abstract byte[] BuildDataPacket(DevDescr dev, byte[] data, uint offset, int size, bool last);
        public abstract object ExecuteCommand(DevDescr dev, FirmwareFormat format, byte[] response);
    }
}

namespace Errors
{
    // the device did not answer in time, or answered with a packet that is not for us: the caller may retry
    public class FlasherFailure : ZennoRix.Flashers.FlasherException
    {
        public FlasherFailure() : base("No valid answer from the device") { }
    }
}

namespace FlasherImpl
{
    public enum ResponseStatus : byte { s0000 = 0, s0110 = 6 }
}

namespace Transport
{
}
