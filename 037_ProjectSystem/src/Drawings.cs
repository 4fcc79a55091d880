/*
 * Primitive shape kinds for drawing; most outline shapes have a Fill variant, and arcs come in two
 * forms.
 */
namespace ProjectSystem
{
    internal enum Drawings
    {
        Line,
        ArcFromCenterRadiusAngle,
        ArcFromStartEndMiddle,
        Polyline,
        FillPolyline,
        Circle,
        FillCircle,
        Ellipse,
        FillEllipse,
        Polygon,
        FillPolygon,
        Curve,
        Text,
        Image,
        Rectangle,
        FillRectangle,
    }
}
