/*
 * Adds typed reads over a byte buffer. Each getter splits the byte offset into a fragment index
 * and an inner offset. When the whole value lies in one fragment, it decodes in place. Otherwise
 * it copies the two parts into a small temporary array and decodes that. BitConverter reads with
 * the machine's byte order.
 */
using System;
using VisualizationControl.Visualization.Deserialization.Structures;

namespace VisualizationControl
{
    internal class FragmentedBufferByte : FragmentedBuffer<byte>
    {
        public float GetFloat(int offset)
        {
            var index = offset / fragmentSize;
            var innerOffset = offset % fragmentSize;
            var numberOfBytesInFirstArray = Math.Min(fragmentSize - innerOffset, 4);
            var numberOfBytesInSecondArray = 4 - numberOfBytesInFirstArray;

            // Example: offset 65534 leaves 2 bytes in fragment 0, so the other 2 come from the
            // start of fragment 1.
            if (numberOfBytesInSecondArray == 0)
            {
                return BitConverter.ToSingle(fragments[index], innerOffset);
            }

            var value = new byte[4];
            Array.Copy(this.fragments[index], innerOffset, value, 0, numberOfBytesInFirstArray);
            Array.Copy(this.fragments[index + 1], 0, value, numberOfBytesInFirstArray, numberOfBytesInSecondArray);
            return BitConverter.ToSingle(value, 0);
        }

        /// <summary>
        /// Reads four bytes as an unsigned 32-bit integer, handling a fragment boundary the same
        /// way GetFloat does.
        /// </summary>
        public uint GetUInt32(int offset)
        {
            var index = offset / fragmentSize;
            var innerOffset = offset % fragmentSize;
            var numberOfBytesInFirstArray = Math.Min(fragmentSize - innerOffset, 4);
            var numberOfBytesInSecondArray = 4 - numberOfBytesInFirstArray;

            if (numberOfBytesInSecondArray == 0)
            {
                return BitConverter.ToUInt32(fragments[index], innerOffset);
            }

            var value = new byte[4];
            Array.Copy(this.fragments[index], innerOffset, value, 0, numberOfBytesInFirstArray);
            Array.Copy(this.fragments[index + 1], 0, value, numberOfBytesInFirstArray, numberOfBytesInSecondArray);
            return BitConverter.ToUInt32(value, 0);
        }

        public Vector3 GetVector3(int offset)
        {
            int index = offset / fragmentSize;
            int innerOffset = offset % fragmentSize;

            // A Vector3 takes 12 bytes here. Its constructor gets either the fragment and offset
            // or the assembled 12-byte copy.
            var numberOfBytesInFirstArray = Math.Min(fragmentSize - innerOffset, 12);
            var numberOfBytesInSecondArray = 12 - numberOfBytesInFirstArray;

            if (numberOfBytesInSecondArray == 0)
            {
                return new Vector3(fragments[index], innerOffset);
            }

            var destinationArray = new byte[12];

            Array.Copy(this.fragments[index], innerOffset, destinationArray, 0, numberOfBytesInFirstArray);
            Array.Copy(this.fragments[index + 1], 0, destinationArray, numberOfBytesInFirstArray, numberOfBytesInSecondArray);

            return new Vector3(destinationArray);
        }
    }
}
