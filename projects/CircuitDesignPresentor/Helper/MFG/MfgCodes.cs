// Written from their callers (051 Helper/MFG, Sub, Etc, Edit/MFG, Create/MFG, CreationTool) because
// no file of the tree held them. The manufacturing (MFG) design keeps the kind of each model and
// figure as an int (Whpa.Type, SchmConn.Type, IFigure.Category), and the code of the tree compares
// them with plain numbers as well: -8000 for a connector (location) and its figure
// (ChangeDesignForSub's ConnSymbolCategory, the "!= -8000" tests of MFGHelper), -7000 for a node,
// -6999 for a segment (bundle) (InsertNodeCreator, ViewInlineNodeTool, ViewSegmentWireTool),
// -6998 for the wire texts of a part drawing (ChangeDesignForSub's AnnotationTextType,
// GroupSubListDataForNesting), -1000 for their follow texts (ChangeSegmentLengthTool, LogicMFGSync), -7998 for a clip, -7997 for a jig, -8995 for a tape (JigCreator,
// TapeCreator, EntityType). The names below stand for those same numbers, so that what one caller
// writes under one name the next reads under the other. Values no file implies are marked "chosen".
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Figure categories (and schematic types) of the connector drawings of an MFG design.
    /// </summary>
    public enum ConnectionLayerCategory
    {
        // The connector (wire path end) figure the symbol is hung under: the selected figure's
        // Whpa names the connector location (MFGHelper.AddMfgConnSymbolDrawings).
        WirePath_Pane = -8000,
        // Chosen: a number next to the connector's that no other category uses; MFGEntityType.Symbol
        // is the same value, since MFGHelper.RedrawConnectorSymbol finds these symbols by it.
        MFGReferenceSymbol = -8001,
        // Length, tape and option texts: the follow texts of an MFG drawing are -1000 figures
        // (ChangeSegmentLengthTool, LogicMFGSync, SubControllerFactory).
        Text = -1000,
    }

    /// <summary>
    /// Kinds of the Whpa models that carry a connector drawing on the connector-table layer.
    /// </summary>
    public enum MFGEntityType
    {
        Connector = -8000,
        Symbol = (int)ConnectionLayerCategory.MFGReferenceSymbol,
    }

    /// <summary>
    /// Entity kinds a topology walk tells apart; compared with EntityPack.Type as plain ints.
    /// </summary>
    public static class LogicEntityType
    {
        public const int Connector = -8000;
    }
}
