/*
 * Numbers figure kinds upward from None = -101, so Point is -100, LineSegment -99 and AlignBoxText
 * -77. Every value is negative, and inserting a member shifts all later ones.
 */
namespace ZenbeNex
{
    public enum FigureCategory
    {
        None = -101,
        Point,
        LineSegment,
        Rectangle,
        FillRectangle,
        Circle,
        FillCircle,
        Ellipse,
        Arc,
        Polyline,
        FillPolyline,
        Path,
        Group,
        Bezier,
        BezierSpline,
        Text,
        RichLineSegment,
        Image,
        BackFillText,
        PixelCircle,
        RichPolyline,
        Table,
        FillEllipse,
        PolylineEdit,
        AlignBoxText
    }
}
