using ZennoRix.Tools;

namespace ZennoRix.Devices
{
    public partial class DiscoveryUART
    {
        // binary bootloader frame: header(2) length(1) command(1) [param(1) [value(2)]] CRC-ITT(2, big-endian);
        // the length counts the bytes after the header, the CRC covers length..payload
        static DiscoveryUART()
        {
            engineBootDevTypes = new byte[] { (byte)DevTypes.PLCME4, (byte)DevTypes.PLCME5, (byte)DevTypes.PLCME7, (byte)DevTypes.PX2 };
            frameHeader = new byte[] { 0x5A, 0xA5 };
            crc = new CRCTool();
            crc.Init(CRCTool.CRCCode.CRC_CCITT);
            headerSize = 2;
            lengthSize = 1;
            commandSize = 1;
            paramSize = 1;
            valueSize = 2;
            crcSize = 2;
            headerOffset = 0;
            lengthOffset = 2;
            commandOffset = 3;
            paramOffset = 4;
            valueOffset = 5;
        }
    }
}
