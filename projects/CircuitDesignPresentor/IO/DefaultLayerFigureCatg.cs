// Written from its callers (051 GeomFileExporter.cs) because no file of the tree held it. The exporter
// keys its figure writers by IFigure.Category, so each value is the ZenbeNex figure category.
using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Categories of the figures a default layer holds, as IFigure.Category gives them.
    /// </summary>
    public enum DefaultLayerFigureCatg
    {
        SEGMENT = (int)FigureCategory.LineSegment,
        RECT = (int)FigureCategory.Rectangle,
        FILLED_RECT = (int)FigureCategory.FillRectangle,
        CIRCLE = (int)FigureCategory.Circle,
        FILLED_CIRCLE = (int)FigureCategory.FillCircle,
        ELLIPSE = (int)FigureCategory.Ellipse,
        ARC = (int)FigureCategory.Arc,
        POLYLINE = (int)FigureCategory.Polyline,
        FILLED_POLYLINE = (int)FigureCategory.FillPolyline,
        /// <summary>A compound figure (block).</summary>
        BLOCK = (int)FigureCategory.Group,
        BEZIER_SPLINE = (int)FigureCategory.BezierSpline,
        TEXT = (int)FigureCategory.Text,
        IMAGE = (int)FigureCategory.Image,
        BACKFILL_TEXT = (int)FigureCategory.BackFillText,
        PIXELCIRCLE = (int)FigureCategory.PixelCircle,
        TABLE = (int)FigureCategory.Table,
        FILLED_ELLIPSE = (int)FigureCategory.FillEllipse,
        ALIGNBOX_TEXT = (int)FigureCategory.AlignBoxText,
    }
}
