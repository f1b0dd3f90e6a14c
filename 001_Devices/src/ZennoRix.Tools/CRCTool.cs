namespace ZennoRix.Tools
{
    // table-driven CRCs of the device protocols
    public class CRCTool
    {
        public enum CRCCode { CRC_CCITT, CRC32, CRC_8 }

        private int width;
        private bool reflected;
        private ulong init, xorOut, mask;
        private readonly ulong[] table = new ulong[256];

        public void Init(CRCCode code)
        {
            switch (code)
            {
                case CRCCode.CRC32: Set(32, 0xEDB88320, true, 0xFFFFFFFF, 0xFFFFFFFF); break;
                case CRCCode.CRC_8: Set(8, 0x07, false, 0, 0); break;
                default: Set(16, 0x1021, false, 0xFFFF, 0); break;
            }
        }

        private void Set(int bits, ulong poly, bool reflect, ulong start, ulong xor)
        {
            width = bits;
            reflected = reflect;
            init = start;
            xorOut = xor;
            mask = (1UL << bits) - 1;
            for (ulong i = 0; i < 256; i++)
            {
                ulong c = reflect ? i : i << (bits - 8);
                for (int k = 0; k < 8; k++)
                    c = reflect ? ((c & 1) != 0 ? c >> 1 ^ poly : c >> 1)
                                : ((c & 1UL << (bits - 1)) != 0 ? c << 1 ^ poly : c << 1) & mask;
                table[i] = c;
            }
        }

        public ulong crctablefast(byte[] p, int len)
        {
            return crctablefast(p, 0, len);
        }

        public ulong crctablefast(byte[] p, int offset, int len)
        {
            ulong c = init;
            for (int i = offset; i < offset + len; i++)
                c = reflected ? table[(c ^ p[i]) & 0xFF] ^ c >> 8
                              : (table[(c >> (width - 8) ^ p[i]) & 0xFF] ^ c << 8) & mask;
            return c ^ xorOut;
        }

        // CRC-ITT (CCITT, 0x1021, start 0xFFFF); over data followed by its own CRC (big-endian) it gives 0
        public ushort CalcCRCITT(byte[] p, int offset, int len)
        {
            ushort c = 0xFFFF;
            for (int i = offset; i < offset + len; i++)
            {
                c ^= (ushort)(p[i] << 8);
                for (int k = 0; k < 8; k++)
                    c = (ushort)((c & 0x8000) != 0 ? c << 1 ^ 0x1021 : c << 1);
            }
            return c;
        }
    }
}
