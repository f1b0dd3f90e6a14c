/*
 * Decides whether a trajectory program traces a raster-like surface and, if so, estimates the
 * spacing between its rows. AnalizeModel samples points from the command list in two passes and
 * skips traverse moves in both. The first pass, through CheckPointFirstIter, counts how often x
 * and y change between consecutive points and picks the axis that changes least as the row
 * orientation. The second pass, through CheckPointSecondIter, uses that orientation and the
 * average run length to detect row turns and sum the step across them. Both helpers share the
 * previous point and the counters in one ModelSurfaceInfo instance, so the passes must run in that
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VisualizationControl
{
    class StructuresSurface
    {
        /// <summary>
        /// Holds both the result (orientation, IsSurface, d) and the running counters that the two
        /// passes mutate.
        /// </summary>
        public class ModelSurfaceInfo
        {
            int totalPoints = 0;

            /// <summary>
            /// Counted when y changes between consecutive sampled points; the vertical counter
            /// below is counted when x changes.
            /// </summary>
            int changedLinePointsHorizontal = 0;
            int changedLinePointsVertical = 0;

           /// <summary>
           /// Sum of row-to-row steps found in the second pass, turned into their mean at the end
           /// of AnalizeModel.
           /// </summary>
           public float d;

            /// <summary>
            /// Total points divided by the smaller change count, i.e. the expected number of points
            /// in one row.
            /// </summary>
            int avgSequenceLength;
            /// <summary>
            /// Points that kept the row coordinate since the last counted turn; a change after a
            /// short run does not reset it.
            /// </summary>
            int cntSequence = 0;
            int cntTurns = 0;

            /// <summary>
            /// Last sampled point; it is not reset between passes, so the second pass compares its
            /// first point with the last point of the first pass.
            /// </summary>
            float prevX, prevY;
            public Orientation orientation;

            public int hmWidth;
            public int hmHeight;
            public float[,] heightMap;

            public bool IsSurface;
           
            /// <summary>
            /// iterations sets how many samples each spline or circle contributes. The list is
            /// enumerated up to three times (Count and two passes), and both passes assume it
            /// yields the same items each time.
            /// </summary>
            public static ModelSurfaceInfo AnalizeModel(IEnumerable<Visualization.Deserialization.Structures.CmdTrajectory> list, 
                System.Threading.CancellationToken cancellationToken, int iterations = 4)
            {
                ModelSurfaceInfo modelInfo = new ModelSurfaceInfo();

                // With fewer than three commands no analysis runs; IsSurface is false and every
                // other field keeps its default.
                if (list.Count() < 3)
                {
                    modelInfo.IsSurface = false;
                    return modelInfo;
                }

                bool isFirst = true;
                foreach (var item in list)
                {
                    // Cancellation only stops sampling; the classification below still runs on the
                    // partial counts.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    Visualization.Deserialization.Structures.CmdTrajectory cmdTraj = item;

                    // Traverse commands contribute no points to either pass.
                    if (item.interpType == Visualization.Deserialization.Structures.InterpType.INTERP_TYPE_TRAVERSE)
                    {
                        continue;
                    }

                    switch (cmdTraj.curveBaseTypeID)
                    {
                        case Visualization.Deserialization.Structures.CurveBaseTypeID.ITEM_LINEAR:

                            // Only the first sampled command adds its start point; later commands
                            // add only their end, so a chain of connected moves yields each point
                            // once.
                            if (isFirst)
                            {
                                var start = cmdTraj.Start;
                                CheckPointFirstIter(modelInfo, start);
                                isFirst = false;
                            }
                            var end = cmdTraj.End;
                            CheckPointFirstIter(modelInfo, end);
                            break;
                        case Visualization.Deserialization.Structures.CurveBaseTypeID.ITEM_SPLINE:
                        case Visualization.Deserialization.Structures.CurveBaseTypeID.ITEM_CIRCLE:

                            var circleCmd = cmdTraj;

                            if (isFirst)
                            {
                                var start = circleCmd.Point(0);
                                CheckPointFirstIter(modelInfo, start);
                                isFirst = false;
                            }

                            // Samples the curve at t = (i+1)/iterations; with the default 4 that
                            // is 0.25, 0.5, 0.75 and 1.0, while t = 0 is added only for the first
                            // command.
                            for (int i = 0; i < iterations; i++)
                            {
                                float t0 = i / (float)iterations;
                                float dt = 1f / iterations;

                                var pointEnd = circleCmd.Point(t0 + dt);
                                CheckPointFirstIter(modelInfo, pointEnd);

                            }
                            break;
                        default:
                            break;
                    }
                }



                // The axis that changes less often is the row direction: fewer y changes means
                // rows run along x, giving Horizontal; a tie also gives Horizontal.
                int numLinesChanged = Math.Min(modelInfo.changedLinePointsHorizontal, modelInfo.changedLinePointsVertical);

                if (numLinesChanged == modelInfo.changedLinePointsHorizontal)
                {
                    modelInfo.orientation = Orientation.Horizontal;
                }
                else
                {
                    modelInfo.orientation = Orientation.Vertical;
                }

                // Example: 1000 points with 30 y changes and 500 x changes give 30/1000 = 0.03,
                // below the 0.04 limit, so the program counts as a surface.
                if (numLinesChanged / (float)(modelInfo.totalPoints) < 0.04f)
                {
                    modelInfo.IsSurface = true;
                }
                else
                {
                    modelInfo.IsSurface = false;
                }

                // At least 10 changes are required regardless of the ratio; this return also keeps
                // the division by numLinesChanged below from seeing zero.
                if (numLinesChanged < 10)
                {
                    modelInfo.IsSurface = false;
                    return modelInfo;
                }

                // In the example, integer division gives 1000 / 30 = 33 points per row.
                modelInfo.avgSequenceLength = modelInfo.totalPoints / numLinesChanged;

                isFirst = true;

                // Repeats the traversal and sampling of the first pass but feeds
                // CheckPointSecondIter.
                foreach (var item in list)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    Visualization.Deserialization.Structures.CmdTrajectory cmdTraj = item;

                    if (item.interpType == Visualization.Deserialization.Structures.InterpType.INTERP_TYPE_TRAVERSE)
                    {
                        continue;
                    }

                    switch (cmdTraj.curveBaseTypeID)
                    {
                        case Visualization.Deserialization.Structures.CurveBaseTypeID.ITEM_LINEAR:

                            if (isFirst)
                            {
                                var start = cmdTraj.Start;
                                CheckPointSecondIter(modelInfo, start);
                                isFirst = false;
                            }
                            var end = cmdTraj.End;
                            CheckPointSecondIter(modelInfo, end);
                            break;
                        case Visualization.Deserialization.Structures.CurveBaseTypeID.ITEM_SPLINE:
                        case Visualization.Deserialization.Structures.CurveBaseTypeID.ITEM_CIRCLE:

                            var circleCmd = cmdTraj;

                            if (isFirst)
                            {
                                var start = circleCmd.Point(0);
                                CheckPointSecondIter(modelInfo, start);
                            }

                            for (int i = 0; i < iterations; i++)
                            {
                                float t0 = i / (float)iterations;
                                float dt = 1f / iterations;

                                var pointEnd = circleCmd.Point(t0 + dt);
                                CheckPointSecondIter(modelInfo, pointEnd);

                            }
                            break;
                        default:
                            break;
                    }
                }

                // Turns the summed steps into the mean step per counted turn; with no turns the
                // float division 0/0 yields NaN.
                modelInfo.d /= modelInfo.cntTurns;

                return modelInfo;
            }

            /// <summary>
            /// Counts every sampled point and notes whether x or y differs from the previous point;
            /// the very first point is compared with the default 0, 0.
            /// </summary>
            static void CheckPointFirstIter(ModelSurfaceInfo modelInfo, Visualization.Deserialization.Structures.Vector3 vec)
            {
                modelInfo.totalPoints++;
                
                if (vec.x != modelInfo.prevX)
                {
                    modelInfo.changedLinePointsVertical++;
                }

                if (vec.y != modelInfo.prevY)
                {
                    modelInfo.changedLinePointsHorizontal++;
                }
                
                modelInfo.prevX = vec.x;
                modelInfo.prevY = vec.y;
            }
            /// <summary>
            /// Only the row coordinate matters: x for Vertical, y for Horizontal. An unchanged
            /// coordinate extends the run; a change after a run longer than avgSequenceLength
            /// counts a turn, resets the run and adds the jump to d. Example: with avg 33, a run of
            /// 40 points at y = 0 followed by a point at y = 0.5 adds one turn and 0.5 to d.
            /// </summary>
            static void CheckPointSecondIter(ModelSurfaceInfo modelInfo, Visualization.Deserialization.Structures.Vector3 vec)
            {
                if (modelInfo.orientation == Orientation.Vertical)
                {
                    if (vec.x != modelInfo.prevX)
                    {

                        if (modelInfo.cntSequence > modelInfo.avgSequenceLength)
                        {
                            modelInfo.cntSequence = 0;
                            modelInfo.cntTurns++;
                            modelInfo.d += Math.Abs(vec.x - modelInfo.prevX);
                        }

                    }
                    else
                    {
                        modelInfo.cntSequence++;
                    }
                }

                if (modelInfo.orientation == Orientation.Horizontal)
                {
                    if (vec.y != modelInfo.prevY)
                    {

                        if (modelInfo.cntSequence > modelInfo.avgSequenceLength)
                        {
                            modelInfo.cntSequence = 0;
                            modelInfo.cntTurns++;
                            modelInfo.d += Math.Abs(vec.y - modelInfo.prevY);
                        }

                    }
                    else
                    {
                        modelInfo.cntSequence++;
                    }
                }

                // Unlike the counters, the previous point is updated for every call, so the next
                // comparison is against this point.
                modelInfo.prevX = vec.x;
                modelInfo.prevY = vec.y;
            }


        }
        /// <summary>
        /// Row direction: Horizontal when y stays constant along a row, Vertical when x does.
        /// </summary>
        public enum Orientation
        {
            Horizontal,
            Vertical,
        }
    }
}
