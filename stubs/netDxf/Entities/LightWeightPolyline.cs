// Stand-in for netDxf 0.x (not the real library): the LWPOLYLINE entity and its vertex, written from the calls this project makes.
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    public class LightWeightPolylineVertex
    {
        public LightWeightPolylineVertex(float x, float y)
        {
            Location = new Vector2f(x, y);
        }

        public Vector2f Location { get; private set; }
    }

    /// <summary>A 2D polyline of straight segments.</summary>
    public class LightWeightPolyline : IPolyline
    {
        public LightWeightPolyline(List<LightWeightPolylineVertex> vertexes, bool isClosed)
        {
            Vertexes = vertexes ?? new List<LightWeightPolylineVertex>();
            IsClosed = isClosed;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.LightweightPolyline; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public List<LightWeightPolylineVertex> Vertexes { get; private set; }

        public bool IsClosed { get; private set; }

        public float Thickness { get; set; }
    }
}
