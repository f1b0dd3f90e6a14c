using System.Net;

namespace ZennoRix.Tools
{
    // little-endian packing of the devices' packet fields
    public static class Convertor
    {
        public static uint ToUInt32(byte[] buf, int offset)
        {
            return (uint)(buf[offset] | buf[offset + 1] << 8 | buf[offset + 2] << 16 | buf[offset + 3] << 24);
        }

        public static void UInt32ToArray(uint value, byte[] buf, int offset)
        {
            for (int i = 0; i < 4; i++)
                buf[offset + i] = (byte)(value >> (8 * i));
        }

        public static void UInt16ToArray(ushort value, byte[] buf, int offset)
        {
            buf[offset] = (byte)value;
            buf[offset + 1] = (byte)(value >> 8);
        }

        // networkOrder: the value was read little-endian from bytes in network order (a.b.c.d)
        public static IPAddress LongToIPAddr(uint addr, bool networkOrder)
        {
            if (!networkOrder)
                addr = addr >> 24 | (addr >> 8 & 0xFF00) | (addr << 8 & 0xFF0000) | addr << 24;
            return new IPAddress(addr);
        }
    }
}
