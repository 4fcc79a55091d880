// Written from its callers (051 Util/CircuitCanvasColorConvertor.cs, Etc/ExtendSelector.cs) because
// no file of the tree held it. The callers compare IFigure.Category and SchmConn.Type with these.
// ConnPortsFigure is a connection that takes the colour of its first attached segment: only the MFG
// nodes (-7000, FindQueries, InsertNodeCreator) keep attached segments. Schm and Fiber are the line
// figures that stand for their parent connection: the segments of a wire (5003) and of a net (5001),
// as WireCreator and the geometry exporter give them. No file shows which connections the colour
// convertor's SchmMarker and SchmLead branches meant; they take numbers no other category uses
// (chosen for this build), so those branches take no figure.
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
    }
}
