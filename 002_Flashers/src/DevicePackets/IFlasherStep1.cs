/*
 * Checks and builds packets for a flashing protocol. DevicePacketChecker passes outgoing packets
 * through unchanged and drops any reply that is under 8 bytes, whose low 24 bits of the first word
 * differ from the device serial, or whose byte 3 differs from the device type. FlasherProtocol
 * builds 4-byte command packets and 12-byte-header data packets. Its ExecuteCommand decodes either
 * a version text reply or a 16-byte status reply.
 */
using System;
using System.Text;
using ZennoRix.Communication;
using ZennoRix.Tools;
using ZennoRix.Devices;
using ZennoRix.Flashers;

namespace DevicePackets
{
    class DevicePacketChecker : IPacketChecker
    {
        private DevDescr devDescr;

        public DevicePacketChecker(DevDescr dev)
        {
            devDescr = dev;
        }

        public byte[] prepare(byte[] packet)
        {
            return packet;
        }

        public byte[] parse(byte[] packet)
        {
            if (packet.Length < 8)
                return null;
            // Only the low 24 bits are compared, so serial 0x12ABCDEF accepts a first word of
            // 0x05ABCDEF.
            if ((Convertor.ToUInt32(packet, 0) & 0x00FFFFFF) != (devDescr.Serial & 0x00FFFFFF))
                return null;
            DevTypes t = (DevTypes)packet[3];
            if (t != devDescr.Type)
                return null;
            return packet;
        }
    }
}

namespace FlasherProtocols
{
    class FlasherProtocol : DeviceTransport
    {
        private CRCTool crc;

        public FlasherProtocol()
        {
            crc = new CRCTool();
            crc.Init(CRCTool.CRCCode.CRC32);
        }

        private byte[] getCmdReferer(FirmwareFormat code)
        {
            // The format code goes in the first byte and the other three bytes are zero.
            return new byte[] { (byte)code, 0x00, 0x00, 0x00 };
        }

        public override byte[] BuildPacketKind1(DevDescr dev)
        {
            return getCmdReferer(FirmwareFormat.system_boot);
        }

        public override byte[] ReadVersion(DevDescr dev)
        {
            return getCmdReferer(FirmwareFormat.devmode);
        }

        public override byte[] BuildPacketKind3(DevDescr dev)
        {
            return getCmdReferer(FirmwareFormat.bootmode);
        }

        public override byte[] BuildDataPacket(DevDescr dev, byte[] data, uint addr, int len, bool flash)
        {
            const int hdr = 12;
            // Header layout is the value 2 at offset 0, the address at 4 and the checksum at 8,
            // with the payload after it; len 256 gives 268 bytes.
            byte[] ret = new byte[hdr + len];
            
            Convertor.UInt32ToArray(2, ret, 0);

            Convertor.UInt32ToArray(addr, ret, 4);

            // addr is both the source offset in data and the address field, so data must hold at
            // least addr + len bytes.
            Array.Copy(data, addr, ret, hdr, len);

            // The CRC32 table comes from the constructor; the checksum is computed from ret with
            // start hdr and length len.
            uint cs_calc = (uint)crc.crctablefast(ret, hdr, len);

            if (flash)
                cs_calc |= 0x80000000;

            Convertor.UInt32ToArray(cs_calc, ret, 8);

            return ret;
        }

        public override object ExecuteCommand(DevDescr dev, FirmwareFormat mode, byte[] packet)
        {
            // A reply that is not exactly 16 bytes is taken as ASCII version text, and VerInt 0
            // means no version was found.
            if (packet.Length != 16)
            {
                string text = Encoding.ASCII.GetString(packet, 0, packet.Length);
                var result = new ResultVersion();
                result.version = FlashVer.Find(text);

                if (result.version.VerInt == 0)
                    throw new FlasherException("Invalid flash version: " + text + " returned.");

                return result;
            }

            FirmwareFormat devType = (FirmwareFormat)Convertor.ToUInt32(packet, 0);
            ErrorCode mvc = (ErrorCode)Convertor.ToUInt32(packet, 4);
            uint bl_cs = Convertor.ToUInt32(packet, 8);

            // A reply for a different format returns an error value instead of throwing.
            if (devType != mode)
                return ErrorCode.UnexpectedResponse;

            if (mvc != 0)
                throw new FlasherException("Invalid ID packet: devid=" + devType.ToString() + ", mvc=" + mvc.ToString() + ", cs=" + bl_cs.ToString());

            switch (devType)
            {
                case FirmwareFormat.devmode:
                    return null;
                case FirmwareFormat.write:
                    // Only write replies carry a next offset, in bytes 12 to 15.
                    return new ResultWrite() { next_offset = Convertor.ToUInt32(packet, 12) };
                case FirmwareFormat.system_boot:
                    return null;
                case FirmwareFormat.bootmode:
                    return null;
            }

            // Any other format code is rejected.
            throw new FlasherException("Bad packet received.");
        }
    }
}
