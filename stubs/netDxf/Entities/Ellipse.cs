// Stand-in for netDxf 0.x (not the real library): the ELLIPSE entity (read from files), written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// A full ellipse. MajorAxis and MinorAxis are the half-axis lengths (centre to curve),
    /// Rotation the angle of the major axis in degrees.
    /// </summary>
    public class Ellipse : IEntityObject
    {
        internal Ellipse(Vector3f center, float majorAxis, float minorAxis, float rotation)
        {
            Center = center;
            MajorAxis = majorAxis;
            MinorAxis = minorAxis;
            Rotation = rotation;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Ellipse; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public Vector3f Center { get; private set; }

        public float MajorAxis { get; private set; }

        public float MinorAxis { get; private set; }

        public float Rotation { get; private set; }
    }
}
