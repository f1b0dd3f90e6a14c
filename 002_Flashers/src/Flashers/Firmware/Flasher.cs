using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Tools;

namespace FlasherStubs
{
    class NullFlasherProtocol : DeviceTransport
    {
        public byte[] BuildSyncCommand(DevDescr dev)
        {
            return null;
        }

        public byte[] BuildReadCommand(DevDescr dev)
        {
            return null;
        }

        public byte[] cmd_goto_flashmode(DevDescr dev)
        {
            return null;
        }

        public byte[] BuildFramedPacket(DevDescr dev, byte[] data, uint addr, int len, bool flash)
        {
            return null;
        }

        public object parse_version(DevDescr dev, FirmwareFormat mode, byte[] packet)
        {
            return null;
        }
    }
}
