// Written from its callers (051 GeomFileExporter.cs) because no file of the tree held it. The exporter
// keys its figure writers by IFigure.Category. The 010 copy of the exporter registers the same
// writers, in the same order, under raw category numbers; those numbers are kept here (5003 and
// 5001 are also the wire types the controllers compare with). No file of the tree gives numbers for
// GRID, NODE_NET_PIN and the two RULER values, and no figure of the tree is given those categories;
// they take numbers of their own that no other category uses, because the exporter adds them to the
// same dictionary as the others.
namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// Categories of the figures a circuit layer holds, as IFigure.Category gives them.
    /// </summary>
    public enum CircuitLayerFigureCatg
    {
        SYMBOL_LINE = 5003,
        NODE_FIGURE = 5000,
        NODE_LINE = 5001,
        PIN = 1000,
        COMPONENT_SYMBOL = 2000,
        COMPONENT_COMPONENT_NAME = 2001,
        PROP_SYMBOL = 3000,
        PROP_COMPONENT_NAME = 3002,
        TAG_SYMBOL = 3003,
        TAG_COMPONENT_NAME = 3001,
        BACKGROUND_IMAGE = 6000,
        BACKGROUND_FIGURE = 6005,
        NODE_SYMBOL_NODE = 4000,
        NODE_SYMBOL_FIGURE = 4002,
        NODE_SYMBOL_LINE = 4001,
        SHEET = -2000,
        BOARD = -3000,
        ANNOTATION = -1000,
        GRID = 7000,
        NODE_NET_PIN = 1001,
        RULER_ANGLE_VALUE = 8000,
        RULER_DISTANCE_VALUE = 8001,
    }
}
