/*
 * Exposes Count trajectory commands as a sequence without storing them. Each enumeration step
 * builds a CmdTrajectory from its index.
 */
namespace VisualizationControl
{
    using System.Collections;
    using System.Collections.Generic;
    using VisualizationControl.Visualization.Deserialization.Structures;

    internal class OptimizedList : IEnumerable<CmdTrajectory>
    {
        /// <summary>
        /// Volatile, so a running loop rereads Count on each step and sees changes made by other
        /// threads.
        /// </summary>
        public volatile int Count;

        public OptimizedList(int count)
        {
            Count = count;
        }

        public IEnumerator<CmdTrajectory> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return new CmdTrajectory(i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
