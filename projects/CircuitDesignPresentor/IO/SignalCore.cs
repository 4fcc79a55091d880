// Written from its callers (010 GeomFileImporter.cs) because no file of the tree held it. The signal
// bytes are the ones of Sigs, which the exporters write (see also the 051 GeomFileImporter).
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Signal bytes of the geometry blob as the importer reads them: figure codes, field markers
    /// and end markers.
    /// </summary>
    public static class SignalCore
    {
        // Figure codes.
        public const byte S_Segment = Sigs.Segment;
        public const byte S_Circle = Sigs.Circle;
        public const byte S_Arc = Sigs.Arc;
        public const byte S_Ellipse = Sigs.Ellipse;
        public const byte S_Polyline = Sigs.Polyline;
        public const byte S_Text = Sigs.Text;
        public const byte S_BackFillText = Sigs.BackFillText;
        public const byte S_Image = Sigs.Image;
        public const byte S_Table = Sigs.Table;
        public const byte S_Rectangle = Sigs.Rect;
        public const byte S_BezierSpline = Sigs.BezierSpline;
        public const byte S_Block = Sigs.Block;
        public const byte S_PixelCiorcle = Sigs.PixelCircle;
        public const byte S_Pin = Sigs.Pin;
        public const byte S_FillCircle = Sigs.FillCircle;
        public const byte S_FillPolyline = Sigs.FillPolyline;
        public const byte S_Plug = Sigs.Plug;
        public const byte S_AlignBoxText = Sigs.AlignBoxText;
        public const byte S_FillRectangle = Sigs.FillRect;
        public const byte S_FillEllipse = Sigs.FillEllipse;
        public const byte S_NetSegment = Sigs.NetSegment;

        // Field markers.
        public const byte S_String = Sigs.BeginStringLength;
        public const byte S_PointsCount = Sigs.BeginPointArray;
        public const byte S_FloatArray = Sigs.BeginFloatArray;
        public const byte S_TableInfo = Sigs.BeginTableInfoLength;
        public const byte S_CellTextIds = Sigs.BeginCellTextIdLength;
        public const byte S_DefaultShapes = Sigs.BeginDefaultFigures;
        public const byte S_DefaultLayer = Sigs.BeginLayer;
        public const byte S_DashPatterns = Sigs.BeginDashPatterns;
        public const byte S_UnvisibleFigureIds = Sigs.BeginUnvisibleFigureIDs;
        public const byte S_CircuitGridLayer = Sigs.BeginCircuitGridLayer;

        // End markers.
        /// <summary>Ends a figure list (the default figures).</summary>
        public const byte S_EndFigures = Sigs.EndFigure;
        /// <summary>Ends the nested figures of a net segment.</summary>
        public const byte S_EndNetSegment = Sigs.EndSubFigure;
    }
}
