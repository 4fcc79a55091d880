// Stand-in for netDxf 0.x (not the real library): the CIRCLE entity, written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    public class Circle : IEntityObject
    {
        public Circle(Vector3f center, float radius)
        {
            Center = center;
            Radius = radius;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Circle; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public Vector3f Center { get; private set; }

        public float Radius { get; private set; }

        public float Thickness { get; set; }
    }
}
