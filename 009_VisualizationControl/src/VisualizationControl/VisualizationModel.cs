using System;
using System.IO;
using System.Threading;
using VisualizationControl.Visualization.Deserialization.Structures;

namespace VisualizationControl
{
    /// <summary>
    /// The loaded toolpath: the stream read into VisualizationData, the TrackManager look-ups and the surface analysis.
    /// </summary>
    class VisualizationModel
    {
        public VisualizationData Data = new VisualizationData();
        public TrackManager Tracks = new TrackManager();
        public StructuresSurface.ModelSurfaceInfo SurfaceInfo;
        public float[] Bounds; // min x, min y, max x, max y

        public void Load(Stream stream, CancellationToken cancellationToken)
        {
            CmdTrajectory.vd = Data;
            var buf = new byte[65536];
            int read;
            while (!cancellationToken.IsCancellationRequested && (read = stream.Read(buf, 0, buf.Length)) > 0)
            {
                var chunk = new byte[read];
                Array.Copy(buf, chunk, read);
                Data.AddData(chunk);
            }

            var list = new OptimizedList(Data.itemsLoaded);
            Tracks.PrecalcThresholds(list, cancellationToken);
            SurfaceInfo = StructuresSurface.ModelSurfaceInfo.AnalizeModel(list, cancellationToken);

            var bounds = new[] { float.MaxValue, float.MaxValue, float.MinValue, float.MinValue };
            foreach (var item in list)
            {
                foreach (var p in new[] { item.Start, item.End })
                {
                    bounds[0] = Math.Min(bounds[0], p.x);
                    bounds[1] = Math.Min(bounds[1], p.y);
                    bounds[2] = Math.Max(bounds[2], p.x);
                    bounds[3] = Math.Max(bounds[3], p.y);
                }
            }
            Bounds = bounds;
        }

        /// <summary>
        /// Whether a loaded item starts or ends outside the limits (x min, x max, y min, y max, z min, z max).
        /// </summary>
        public bool Exceeds(float[] limits)
        {
            foreach (var item in new OptimizedList(Data.itemsLoaded))
            {
                foreach (var p in new[] { item.Start, item.End })
                {
                    if (p.x < limits[0] || p.x > limits[1] || p.y < limits[2] || p.y > limits[3] || p.z < limits[4] || p.z > limits[5])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Index of the item passing nearest to (x, y) in the top view, or -1.
        /// </summary>
        public int FindNearestItem(float x, float y)
        {
            int nearest = -1;
            float nearestDistance = float.MaxValue;
            foreach (var item in new OptimizedList(Data.itemsLoaded))
            {
                for (int i = 0; i <= 4; i++)
                {
                    var p = item.Point(i / 4f);
                    float distance = (p.x - x) * (p.x - x) + (p.y - y) * (p.y - y);
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        nearest = item.num;
                    }
                }
            }
            return nearest;
        }
    }
}
