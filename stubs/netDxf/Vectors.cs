// Stand-in for netDxf 0.x (not the real library): the Vector2f and Vector3f coordinates, written from the calls this project makes.
namespace netDxf
{
    /// <summary>A 2D point or vector in single precision.</summary>
    public struct Vector2f
    {
        public Vector2f(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; private set; }

        public float Y { get; private set; }
    }

    /// <summary>A 3D point or vector in single precision.</summary>
    public struct Vector3f
    {
        public Vector3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; private set; }

        public float Y { get; private set; }

        internal float Z { get; private set; }
    }
}
