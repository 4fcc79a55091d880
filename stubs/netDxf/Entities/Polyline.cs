// Stand-in for netDxf 0.x (not the real library): the 2D POLYLINE entity (read from files) and its vertex, written from the calls this project makes.
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    public class PolylineVertex
    {
        internal PolylineVertex(float x, float y)
        {
            Location = new Vector2f(x, y);
        }

        public Vector2f Location { get; private set; }
    }

    /// <summary>A 2D polyline stored as POLYLINE, VERTEX ... SEQEND.</summary>
    public class Polyline : IPolyline
    {
        internal Polyline(List<PolylineVertex> vertexes, bool isClosed)
        {
            Vertexes = vertexes;
            IsClosed = isClosed;
            Color = new AciColor(AciColor.ByLayerIndex);
            Layer = new Layer("0");
        }

        public EntityType Type
        {
            get { return EntityType.Polyline; }
        }

        public AciColor Color { get; set; }

        public Layer Layer { get; set; }

        public List<PolylineVertex> Vertexes { get; private set; }

        public bool IsClosed { get; private set; }
    }
}
