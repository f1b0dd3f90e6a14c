namespace DeviceFlashing
{
    using System.Collections.Generic;

    internal partial class DeviceFlasher
    {
        private static readonly List<DeviceFlasher> instances = new List<DeviceFlasher>();

        private static void RegisterInstance(DeviceFlasher flasher)
        {
            lock (instances)
            {
                instances.Add(flasher);
            }
        }

        // one uuencoded line: a length character, then 4 characters for each 3 bytes
        private void SendBlock(byte[] data, uint offset, uint length)
        {
            byte[] line = new byte[1 + (length + 2) / 3 * 4];
            line[0] = EncodeSixBits(length);
            for (uint i = 0, k = 1; i < length; i += 3)
            {
                uint b0 = data[offset + i];
                uint b1 = i + 1 < length ? data[offset + i + 1] : 0u;
                uint b2 = i + 2 < length ? data[offset + i + 2] : 0u;
                line[k++] = EncodeSixBits(b0 >> 2);
                line[k++] = EncodeSixBits(b0 << 4 | b1 >> 4);
                line[k++] = EncodeSixBits(b1 << 2 | b2 >> 6);
                line[k++] = EncodeSixBits(b2);
            }
            device.WriteText(BytesToString(line) + LookupText(984));
        }
    }
}
