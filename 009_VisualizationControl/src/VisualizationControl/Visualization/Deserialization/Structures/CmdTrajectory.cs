using System;

namespace VisualizationControl.Visualization.Deserialization.Structures
{
    internal enum InterpType : byte
    {
        INTERP_TYPE_TRAVERSE,
        INTERP_TYPE_FEED,
    }

    internal enum CurveBaseTypeID : byte
    {
        ITEM_LINEAR,
        ITEM_SPLINE,
        ITEM_CIRCLE,
    }

    /// <summary>
    /// One toolpath item, read in place by its index from the loaded stream (vd).
    /// Record (little-endian): uint ID (G-code line), byte CurveBaseTypeID, byte InterpType, Vector3 Start, Vector3 End (3 floats each);
    /// then ITEM_CIRCLE: Vector3 Center, float Angle (signed sweep about Center in the XY plane, radians, Z goes linearly);
    /// ITEM_SPLINE: two Vector3 control points of a cubic Bezier curve.
    /// </summary>
    internal struct CmdTrajectory
    {
        internal static VisualizationData vd;

        public int num;

        public CmdTrajectory(int index)
        {
            num = index;
        }

        int Offset => vd.offsetsCmdTraj[num];

        public uint ID => vd.dataArray.GetUInt32(Offset);

        public CurveBaseTypeID curveBaseTypeID => (CurveBaseTypeID)vd.dataArray.GetElement(Offset + 4);

        public InterpType interpType => (InterpType)vd.dataArray.GetElement(Offset + 5);

        public Vector3 Start => vd.dataArray.GetVector3(Offset + 6);

        public Vector3 End => vd.dataArray.GetVector3(Offset + 18);

        public int Size => curveBaseTypeID == CurveBaseTypeID.ITEM_CIRCLE ? 46 : curveBaseTypeID == CurveBaseTypeID.ITEM_SPLINE ? 54 : 30;

        public bool IsCompleted(int availableBytes) => availableBytes > 4 && availableBytes >= Size;

        public Vector3 Point(float t)
        {
            Vector3 s = Start, e = End;
            switch (curveBaseTypeID)
            {
                case CurveBaseTypeID.ITEM_CIRCLE:
                    var c = vd.dataArray.GetVector3(Offset + 30);
                    double a = vd.dataArray.GetFloat(Offset + 42) * t;
                    float dx = s.x - c.x, dy = s.y - c.y;
                    return new Vector3(c.x + (float)(dx * Math.Cos(a) - dy * Math.Sin(a)), c.y + (float)(dx * Math.Sin(a) + dy * Math.Cos(a)), s.z + (e.z - s.z) * t);
                case CurveBaseTypeID.ITEM_SPLINE:
                    Vector3 c1 = vd.dataArray.GetVector3(Offset + 30), c2 = vd.dataArray.GetVector3(Offset + 42);
                    float u = 1 - t, b0 = u * u * u, b1 = 3 * u * u * t, b2 = 3 * u * t * t, b3 = t * t * t;
                    return new Vector3(b0 * s.x + b1 * c1.x + b2 * c2.x + b3 * e.x, b0 * s.y + b1 * c1.y + b2 * c2.y + b3 * e.y, b0 * s.z + b1 * c1.z + b2 * c2.z + b3 * e.z);
                default:
                    return new Vector3(s.x + (e.x - s.x) * t, s.y + (e.y - s.y) * t, s.z + (e.z - s.z) * t);
            }
        }
    }
}
