// Stand-in for netDxf 0.x (not the real library): the LINE entity, written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    public class Line : IEntityObject
    {
        public Line(Vector3f startPoint, Vector3f endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Line; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public Vector3f StartPoint { get; private set; }

        public Vector3f EndPoint { get; private set; }

        public float Thickness { get; set; }
    }
}
