/*
 * Builds request packets for a device flashing protocol and parses the device's replies. Each
 * request starts with the device serial, a type byte, a 16-bit length and a command byte, and ends
 * with two bytes of a checksum from the CRC tool set up in the constructor. Start, version-read
 * and end requests are bare 10-byte headers, while write requests also carry an offset, a
 * last-chunk flag and firmware bytes. Each reply is matched against the device and command, then
 * yields an error code, a result object, null or an exception.
 */
using System;

using ZennoRix.Devices;
using ZennoRix.Flashers;
using ZennoRix.Tools;
using FlasherImpl;
using Errors;

namespace DeviceFlashing3
{
    partial class FlashProtocol : DeviceTransport
    {
        CRCTool crc_e ;
        public FlashProtocol()
        {
            crc_e = new CRCTool();
            crc_e.Init(CRCTool.CRCCode.CRC_8);
        }

        /// <summary>
        /// The serial is written as four bytes first and the type byte then overwrites byte 3, so
        /// only three serial bytes remain. Doing these in the other order would lose the type.
        /// </summary>
        private byte[] MakePacketHeader(FirmwareFormat wr, DevDescr dev)
        {
            byte[] hdr;
            ulong crc;
            hdr = new byte[10];
            hdr[6] = (byte)wr;

            Convertor.UInt32ToArray(dev.Serial, hdr, 0);
            hdr[3] = (byte)dev.Type;
            Convertor.UInt16ToArray(8, hdr, 4);  // Len
            // The checksum is taken last, over bytes 0 to 7 (byte 7 stays zero). Its low byte goes
            // to 8 and the next byte to 9.
            crc = crc_e.crctablefast(hdr, hdr.Length - 2);
            hdr[8] = (byte)(crc);
            hdr[9] = (byte)(crc >> 8);

            return hdr;
        }

        public override byte[] BuildPacketKind1(DevDescr dev)
        {
            return MakePacketHeader(FirmwareFormat.start, dev);
        }

        public override byte[] ReadVersion(DevDescr dev)
        {
            return MakePacketHeader(FirmwareFormat.read, dev);
        }

        public override byte[] BuildPacketKind3(DevDescr dev)
        {
            return MakePacketHeader(FirmwareFormat.end, dev);
        }

        public override byte[] BuildDataPacket(DevDescr dev, byte[] firmUnit, uint firmOffs, int fmSize, bool is_end)
        {
            byte[] trans;
            UInt16 lenwr;
            ulong crc;

            // The length counts 12 header bytes plus the data but not the 2 checksum bytes. For
            // example, fmSize 256 gives lenwr 268, a 270-byte buffer and the checksum at 268 and
            // 269.
            lenwr = (UInt16)(fmSize + 12);

            trans = new byte[lenwr + 2];
            Convertor.UInt32ToArray(dev.Serial, trans, 0);
            trans[3] = (byte)dev.Type;
            Convertor.UInt16ToArray(lenwr, trans, 4);                               // Len
            trans[6] = (byte)FirmwareFormat.write;                 // Write
            Convertor.UInt32ToArray(firmOffs, trans, 8);                            // OFFSET
            // This overwrites the top byte of the offset just written, so only three offset bytes
            // are sent.
            trans[11] = 0;                             // FLAG
            if (is_end) trans[11] |= 1;
            // firmOffs indexes the source array as well as the packet field, so firmUnit must hold
            // the whole image.
            Array.Copy(firmUnit, firmOffs, trans, 12, fmSize);

            crc = crc_e.crctablefast(trans, lenwr);
            trans[lenwr] = (byte)crc;
            trans[lenwr + 1] = (byte)(crc >> 8);
            return trans;
        }

        public override object ExecuteCommand(DevDescr dev, FirmwareFormat curr, byte[] data)
        {
            UInt32 serial;

            if (data.Length < 8)
                throw new FlasherException("Response too short");

            // Masked to 24 bits because byte 3 carries the type, as in requests.
            serial = Convertor.ToUInt32(data, 0) & 0xFFFFFF;
            DevTypes module = (DevTypes)data[3];
            byte unk_1 = data[4];
            FirmwareFormat per = (FirmwareFormat)data[5];
            ResponseStatus lFlag = (ResponseStatus)data[6];
            UInt32 LAddr = data[7];

            // Mismatches are returned as ErrorCode values instead of being thrown, so callers must
            // check the type of the result.
            if (serial != (dev.Serial & 0xFFFFFF))
                return ErrorCode.InvalidDevice;

            if (module != dev.Type)
                return ErrorCode.InvalidDevice;

            if (per != curr)
                return ErrorCode.InvalidAnswer;

            switch (lFlag)
            {
                case ResponseStatus.s0000:
                    if (per == FirmwareFormat.write)
                        return new ResultWrite
                        {
                            next_offset = Convertor.ToUInt32(data, 8),
                        };

                    if (per == FirmwareFormat.read)
                        return new ResultVersion
                        {
                            version = new FlashVer(Convertor.ToUInt32(data, 8)),
                        };

                    if (per == FirmwareFormat.start)
                        return null;

                    if (per == FirmwareFormat.end)
                        return null;
                    break;

                case ResponseStatus.s0110:
                    throw new FlasherFailure();
                default:
                    throw new FlasherException(per.ToString() + " LocFlag=" + lFlag.ToString() + ", LAddr=" + LAddr.ToString());
            }

            // This is reached when the status is success but the echoed command is none of the
            // four handled.
            throw new FlasherException("Internal error");
        }
    }
}
