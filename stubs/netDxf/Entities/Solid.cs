// Stand-in for netDxf 0.x (not the real library): the SOLID entity (read from files), written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>A filled quadrilateral; as in DXF, the corners run 1, 2, then 3 opposite 1 and 4 opposite 2.</summary>
    public class Solid : IEntityObject
    {
        internal Solid(Vector3f firstVertex, Vector3f secondVertex, Vector3f thirdVertex, Vector3f fourthVertex)
        {
            FirstVertex = firstVertex;
            SecondVertex = secondVertex;
            ThirdVertex = thirdVertex;
            FourthVertex = fourthVertex;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Solid; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public Vector3f FirstVertex { get; private set; }

        public Vector3f SecondVertex { get; private set; }

        public Vector3f ThirdVertex { get; private set; }

        public Vector3f FourthVertex { get; private set; }
    }
}
