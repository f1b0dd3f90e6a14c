/*
 * Indexes the loaded trajectory items by their ID so lookups need no scan of all items.
 * PrecalcThresholds must run first: it sorts item indices by ID into numsArray and records in
 * idOffsets where each ID's block starts. FindAllItemsById returns one ID's block. FindItemById
 * picks the first present ID at or above the requested one and returns its lowest-index item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualizationControl.Visualization.Deserialization.Structures;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows;

namespace VisualizationControl
{
    class TrackManager
    {
        public int threshold;

        public int arrayThreshold;

        public int[] idOffsets;
        public int[] numsArray;
        public int[] arrayThresholds; 

        VisualizationData vd => CmdTrajectory.vd;

        /// <summary>
        /// Reads itemsLoaded once, so items added later stay unindexed until the next call.
        /// Example: IDs [5, 3, 5, 7] at indices 0..3 sort to ids [3, 5, 5, 7] with numsArray [1, 0,
        /// 2, 3] or [1, 2, 0, 3]; idOffsets gets length 8, with [3] = 0, [5] = 1, [7] = 3 and -1
        /// elsewhere.
        /// </summary>
        public void PrecalcThresholds(IEnumerable<CmdTrajectory> list, CancellationToken cancellationToken)
        {
            int size = vd.itemsLoaded;

            int[] ids = new int[size];
            numsArray = new int[size];

            for (int i = 0; i < size; i++)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                CmdTrajectory cmdTraj = new CmdTrajectory(i);

                numsArray[i] = i;
                ids[i] = (int)cmdTraj.ID;
            }
            // Sorts the IDs and carries the item indices along; Array.Sort is not stable, so
            // indices sharing an ID may come out in any order.
            Array.Sort(ids, numsArray);
            
            // IDs must be non-negative since they index idOffsets; with no items maxId is -1 and
            // idOffsets is empty.
            int maxId = ids.Length != 0 ? ids[ids.Length - 1] : -1;

            idOffsets = new int[maxId + 1];

            for (int i = 0; i < idOffsets.Length; i++)
            {
                idOffsets[i] = -1;
            }

            for (int i = 0; i < ids.Length; i++)
            {
                // Keeps only the first sorted position of each ID, which is the start of its
                // block.
                if (idOffsets[ids[i]] == -1)
                {
                    idOffsets[ids[i]] = i;
                }
            }

        }

        /// <summary>
        /// Returns false for a negative id or when no ID at or above id exists; cmdTraj is then
        /// left as a newly constructed item.
        /// </summary>
        public bool FindItemById(int id, out CmdTrajectory cmdTraj)
        {
            bool foundItem = false;
            cmdTraj = new CmdTrajectory();

            if (id < 0)
            {
                return false;
            }

            for (int i = id; i < idOffsets.Length; i++)
            {
                if (idOffsets[i] != -1)
                {
                    foundItem = true;

                    var allItems = FindAllItemsById(i);
                    // Min is needed because the unstable sort leaves each block unordered, so its
                    // first entry is not necessarily the earliest item.
                    cmdTraj.num = allItems.Min(x=>x.num);

                    break;
                }
            }

            return foundItem;
        }
        public List<CmdTrajectory> FindAllItemsById(int id)
        {
            List<CmdTrajectory> items = new List<CmdTrajectory>();

            if (id < 0)
            {
                return items;
            }

            if (id > idOffsets.Length - 1)
            {
                return items;
            }

            if (idOffsets[id] == -1)
            {
                return items;
            }

            int startIndex = idOffsets[id];
            int endIndex = numsArray.Length - 1;

            // The block ends just before the next present ID's start, or at the end of numsArray;
            // in the example, ID 5 spans positions 1..2 because ID 7 starts at 3.
            for (int i = id + 1; i < idOffsets.Length; i++)
            {
                if (idOffsets[i] != -1)
                {
                    endIndex = idOffsets[i] - 1;
                    break;
                }
            }


            for (int i = startIndex; i <= endIndex; i++)
            {
                items.Add(new CmdTrajectory(numsArray[i]));
            }

            return items;
        }
    }
}
