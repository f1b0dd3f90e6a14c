/*
 * Stores a growing sequence of structs in a list of fixed-size arrays, so no single large array is
 * ever allocated. Appends write at position totalSize, which is split into a fragment index and an
 * offset by dividing by fragmentSize. A new fragment is added only when an append reaches past the
 * last one. Reads use the same split, and GetArray joins a range that runs into the next fragment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VisualizationControl.Visualization.Deserialization.Structures;

namespace VisualizationControl
{
    internal class FragmentedBuffer<T> where T : struct
    {
        /// <summary>
        /// Starts with one empty fragment, so the first append needs no allocation.
        /// </summary>
        protected List<T[]> fragments = new List<T[]> { new T[fragmentSize] };

        /// <summary>
        /// Each fragment holds 64 KiB worth of T, which is 65536 elements for byte. The value is
        /// static, so it is shared by every buffer of the same T.
        /// </summary>
        protected static int fragmentSize = (65536 / Marshal.SizeOf(default(T)));

        /// <summary>
        /// Counts elements written, not bytes, and is also the position of the next append.
        /// </summary>
        protected int totalSize = 0;

        public void AddData(T[] additionalData)
        {
            var additionalSize = additionalData.Length;
            int processed = 0;
            while (processed < additionalSize)
            {
                var fragmentIndex = (int)(totalSize / fragmentSize);
                var offset = (int)totalSize % fragmentSize;
                int availableData = fragmentSize - offset;
                int toProcess = additionalSize - processed;
                // Copies in chunks that never cross a fragment end. Example: with fragmentSize
                // 65536 and totalSize 65530, adding 10 elements copies 6 into fragment 0.
                // totalSize then becomes 65536, which gives index 1, so a new fragment is added
                // and the remaining 4 go to its offset 0.
                var bytesToCopy = Math.Min(availableData, toProcess);

                if (fragmentIndex > fragments.Count - 1)
                {
                    fragments.Add(new T[fragmentSize]);
                }

                Array.Copy((Array)additionalData, processed, (Array)fragments[fragmentIndex], offset, bytesToCopy);

                this.totalSize += bytesToCopy;
                processed += bytesToCopy;
            }
        }

        public void AddElement(T element)
        {
            var index = (int)(totalSize / fragmentSize);
            var offset = (int)totalSize % fragmentSize;

            if (index > fragments.Count - 1)
            {
                fragments.Add(new T[fragmentSize]);
            }

            fragments[index][offset] = element;
            totalSize++;
        }

        public void AddElements(T elem1, T elem2, T elem3)
        {
            // Tests which fragment the third element would land in. If that fragment is not
            // allocated yet, the per-element path adds it. Example: with totalSize 65534 and one
            // fragment, 65536 / 65536 = 1 > 0.
            if ((totalSize + 2) / fragmentSize > fragments.Count - 1)
            {
                AddElement(elem1);
                AddElement(elem2);
                AddElement(elem3);
                return;
            }
            var index = (int)(totalSize / fragmentSize);
            var offset = (int)totalSize % fragmentSize;
            fragments[index][offset] = elem1;
            fragments[index][offset + 1] = elem2;
            fragments[index][offset + 2] = elem3;
            totalSize += 3;
        }

        public T GetElement(int offset)
        {
            int index = offset / fragmentSize;
            int innerOffset = offset % fragmentSize;

            return fragments[index][innerOffset];
        }

        public T[] GetArray(int offset, int size)
        {
            int index = offset / fragmentSize;
            int innerOffset = offset % fragmentSize;

            // Covers at most two adjacent fragments, so size must not exceed fragmentSize.
            var numberOfBytesInFirstArray = Math.Min(fragmentSize - innerOffset, size);
            var numberOfBytesInSecondArray = size - numberOfBytesInFirstArray;

            var destinationArray = new T[size];

            Array.Copy(this.fragments[index], innerOffset, destinationArray, 0, numberOfBytesInFirstArray);

            if (numberOfBytesInSecondArray > 0)
            {
                Array.Copy(this.fragments[index + 1], 0, destinationArray, numberOfBytesInFirstArray, numberOfBytesInSecondArray);
            }

            return destinationArray;
        }

        public int GetLength()
        {
            return this.totalSize;
        }
        
        /// <summary>
        /// Returns the live list rather than a copy, so caller changes alter the buffer.
        /// </summary>
        public List<T[]> GetFragments()
        {
            return fragments;
        }
    }
}
