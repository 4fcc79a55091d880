// Stand-in for netDxf 0.x (not the real library): the POINT entity, written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    public class Point : IEntityObject
    {
        public Point(Vector3f location)
        {
            Location = location;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Point; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public Vector3f Location { get; private set; }

        public float Thickness { get; set; }
    }
}
