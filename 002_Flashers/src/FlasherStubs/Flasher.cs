/*
 * NullFlasherProtocol stands in for a device transport. Every packet builder returns null, and
 * ExecuteCommand returns null for any reply, so callers must handle null where a real protocol
 * would give packets or results.
 */
using ZennoRix.Communication;
using ZennoRix.Devices;
using ZennoRix.Tools;

namespace FlasherStubs
{
    class NullFlasherProtocol : DeviceTransport
    {
        public override byte[] BuildPacketKind1(DevDescr dev)
        {
            return null;
        }

        public override byte[] ReadVersion(DevDescr dev)
        {
            return null;
        }

        public override byte[] BuildPacketKind3(DevDescr dev)
        {
            return null;
        }

        public override byte[] BuildDataPacket(DevDescr dev, byte[] data, uint addr, int len, bool flash)
        {
            return null;
        }

        public override object ExecuteCommand(DevDescr dev, FirmwareFormat mode, byte[] packet)
        {
            return null;
        }
    }
}
