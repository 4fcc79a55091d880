// Stand-in for netDxf 0.x (not the real library): the ARC entity, written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>A circular arc, counter-clockwise from StartAngle to EndAngle (degrees).</summary>
    public class Arc : IEntityObject
    {
        public Arc(Vector3f center, float radius, float startAngle, float endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Arc; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public Vector3f Center { get; private set; }

        public float Radius { get; private set; }

        public float StartAngle { get; private set; }

        public float EndAngle { get; private set; }

        public float Thickness { get; set; }
    }
}
