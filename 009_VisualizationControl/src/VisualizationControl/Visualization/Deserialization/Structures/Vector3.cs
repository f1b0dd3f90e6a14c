using System;

namespace VisualizationControl.Visualization.Deserialization.Structures
{
    internal struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(byte[] data, int offset)
            : this(BitConverter.ToSingle(data, offset), BitConverter.ToSingle(data, offset + 4), BitConverter.ToSingle(data, offset + 8))
        {
        }

        public Vector3(byte[] data)
            : this(data, 0)
        {
        }
    }
}
