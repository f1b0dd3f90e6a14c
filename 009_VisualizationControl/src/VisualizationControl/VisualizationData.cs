/*
 * Accumulates raw trajectory bytes and tracks where each complete item starts. AddData appends a
 * chunk to the fragmented buffer and then runs ParseIncomingData. That method walks forward from
 * the last complete item, stores each next item's byte offset in offsetsCmdTraj and counts the
 * item in itemsLoaded once all its bytes have arrived.
 */
using System;

using VisualizationControl.Visualization.Deserialization.Structures;
using VisualizationControl.Visualization.Deserialization;
using NLog;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Controls;
using VisualizationControl;
using System.Windows.Controls.Primitives;

namespace VisualizationControl
{
    class VisualizationData
    {
        public FragmentedBufferByte dataArray = new FragmentedBufferByte();

        /// <summary>
        /// 2,097,152 entries, i.e. 8 MiB of ints.
        /// </summary>
        const int offsetsInitialSize = 2*1024*1024;
        const int offsetsStepSize = 5*1024*1024;//expand 20 mb

        public int[] offsetsCmdTraj = new int[offsetsInitialSize];

        public void AddData(byte[] buf)
        {
            dataArray.AddData(buf);
            consumedSize += buf.Length;

            ParseIncomingData();
        }
        private void ExpandOffsetsArray()
        {
            int newArrayLen = offsetsCmdTraj.Length + offsetsStepSize;
            Array.Resize(ref offsetsCmdTraj, newArrayLen);
        }

        /// <summary>
        /// Volatile so readers on other threads see the latest count; it is raised only after that
        /// item's offset has been stored.
        /// </summary>
        public volatile int itemsLoaded = 0;
        int consumedSize = 0;

        void ParseIncomingData()
        {
            // Starts at the last complete item (num -1 when there is none), whose offset and Size
            // give where the next item begins.
            CmdTrajectory newTraj = new CmdTrajectory(itemsLoaded - 1);
            while ( true )
            {
                int curOffset;

                if (newTraj.num == -1)
                {
                    curOffset = 0;
                }
                else
                {
                    curOffset = offsetsCmdTraj[newTraj.num] + newTraj.Size;
                }
                // Moves to the item being tested only after its start was computed from the
                // previous item's Size.
                newTraj.num++;

                if (itemsLoaded + 1 > offsetsCmdTraj.Length)
                {
                    ExpandOffsetsArray();
                }

                // The offset is written even when the item is still incomplete; the next call
                // recomputes and rewrites it.
                offsetsCmdTraj[itemsLoaded] = curOffset;

                // Bytes available from this item's start; for example, 100 bytes consumed with the
                // item at offset 70 leaves 30.
                int finalByteIndex = consumedSize - curOffset;
                if (!newTraj.IsCompleted(finalByteIndex))
                {
                    break;
                }
                else
                {
                    itemsLoaded++;
                    continue;
                }
            }
        }
    }
}
