// Stand-in for netDxf 0.x (not the real library): the IEntityObject interface, EntityType and IPolyline, written from the calls this project makes.
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// Kind of an entity. The two modules of this project spell the members differently (one
    /// in DXF upper case, one in words), so both spellings are given with the same values.
    /// </summary>
    public enum EntityType
    {
        Point,
        Line,
        Circle,
        Arc,
        Ellipse,
        LightweightPolyline,
        Polyline,
        NurbsCurve,
        Solid,
        Text,

        POINT = Point,
        LINE = Line,
        CIRCLE = Circle,
        ARC = Arc,
        ELLIPSE = Ellipse,
        LWPOLYLINE = LightweightPolyline,
        POLYLINE = Polyline,
        SPLINE = NurbsCurve,
        SOLID = Solid,
        TEXT = Text
    }

    /// <summary>What every entity has: its kind, its colour and its layer.</summary>
    public interface IEntityObject
    {
        EntityType Type { get; }

        AciColor Color { get; set; }

        Layer Layer { get; set; }
    }

    /// <summary>An entity made of a run of vertexes: Polyline or LightWeightPolyline.</summary>
    public interface IPolyline : IEntityObject
    {
        bool IsClosed { get; }
    }
}
