// Written from its callers (051 Util/CircuitCanvasColorConvertor.cs, Etc/ExtendSelector.cs) because
// no file of the tree held it. The callers compare IFigure.Category and SchmConn.Type with these.
// ConnPortsFigure is a connection that takes the colour of its first attached segment: only the MFG
// nodes (-7000, FindQueries, InsertNodeCreator) keep attached segments. Schm and Fiber are the line
// figures that stand for their parent connection: the segments of a wire (5003) and of a net (5001),
// as WireCreator and the geometry exporter give them. No file shows which connections the colour
// convertor's SchmMarker and SchmLead branches meant; they take numbers no other category uses
// (chosen for this build), so those branches take no figure. The nested Figure class is written from
// the 010 CircuitControllerFactory.
using CircuitDesignPackage;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Figure categories and connection types the canvas colour and selection rules single out.
    /// </summary>
    public static class CircuitFigureCategory
    {
        public const int ConnPortsFigure = -7000;
        public const int Schm = MfgConstant.CT_WIRE;
        public const int Fiber = MfgConstant.CT_NET;
        public const int SchmMarker = -7901;
        public const int SchmLead = -7902;

        /// <summary>
        /// Figure categories the circuit controller factory (010 CircuitControllerFactory) gives
        /// each its own controller. Each takes the number that the 051 copy of the factory uses
        /// for the same case where it names one the tree holds, and otherwise the number the
        /// creators that build write on that figure.
        /// </summary>
        public static class Figure
        {
            // A device and an electric device (socket), 2000 and 2001 as the 051 copy.
            public const int RowFigureCategory = MfgConstant.CT_D;
            public const int ColFigureCategory = MfgConstant.CT_D_ELE;
            public const int ConectorFigureCategory = (int)EntityType.CONNECTOR;
            // A pin, 1000 as the 051 copy.
            public const int PinFigureCategory = MfgConstant.CT_P;
            // The splice figure as SpliceTypeCreator draws it.
            public const int SpliceFigureCategory = 4000;
            // An MFG node and segment (bundle), as InsertNodeCreator draws them.
            public const int MFGNodeCategory = -7000;
            public const int MFGSegmentCatgeory = -6999;
            // Chosen: no file draws a multi-segment figure or gives its number; next to the
            // segment and wire-model numbers (-6999, -6998), which no other category uses.
            public const int MFGMultiSegmentCategory = -6997;
            // The symbol that follows a connection (off-page symbol), as OffPageCreator draws it.
            public const int FollowSymbolCatgeory = -MfgConstant.CT_PER;
            public const int SymbolFigureCategory = (int)EntityType.SchmSymbol;
            // The hole area and hole number of a connector symbol, as CSHoleBndCreator draws them.
            public const int HoleFigureCategory = -4000;
            public const int HoleNumberFigureCategory = -3999;
            // Chosen: the symbol-pin kind this factory tells apart from a pin. A pin figure is 1000
            // (EntityType.Pin, which SymbolPinCreator also writes), so this kind takes a number no
            // other category uses. A symbol's attribute label is as SBDiagramAttributeCreator draws it.
            public const int SymbolPinFigureCategory = -1001;
            public const int SymbolAttributeCategory = CircuitDesignPresentor.SymbolAttributeCategory.DiagramAttributeText;
            // The segments of a net and of a wire (5001, 5003).
            public const int NetFigureCategory = MfgConstant.CT_NET;
            public const int WireFigureCategory = MfgConstant.CT_WIRE;
            // A multicore's indicator, as MulticoreCreator and IndicatorAdder draw it.
            public const int IdenFigurePathCatgeory = (int)CircuitLayerCategory.INDICATOR_TEXT;
        }
    }
}
