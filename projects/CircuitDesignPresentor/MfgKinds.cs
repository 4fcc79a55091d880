// Written from their callers because no file of the tree held them. The manufacturing (MFG)
// drawings keep the kind of each model and figure as an int (Whpa.Type, SchmConn.Type,
// IFigure.Category); CircuitDesignPackage's ObjectNames gives the numbers the style lookup knows
// (a segment -6999, a connector -8000, a clip -7998, a jig -7997, a tube -9000, a tape -8995), and
// the code of the tree compares with further plain numbers: -7000 for a node (InsertNodeCreator,
// ViewInlineNodeTool), -6998 for the wire models of a part drawing (ChangeDesignForSub,
// GroupSubListDataForNesting), -1000 for the follow texts (ChangeSegmentLengthTool, LogicMFGSync,
// SubControllerFactory). Joint tables are connector (-8000) models tagged "Joint" (LogicMFGSync,
// MFGHelper). Each name below takes the number of the thing it stands for, so that what one
// caller writes under one name the next reads under another; values no file implies say "chosen".
// Callers that compare or assign without a cast get a static class of ints, the others an enum.
using CircuitDesignPackage;

namespace CircuitDesignPresentor
{
    /// <summary>Figure categories of the segment and node figures (NodeWithSegmentCreator).</summary>
    public enum CatgType
    {
        MfgWhtBundle = -6999,
        MfgNode = -7000,
    }

    /// <summary>Figure categories of a layout drawing (LayoutCreator, MarkingTapeCreator).</summary>
    public static class SchematicSymbolType
    {
        public const int NODE = -7000;
        public const int WIRE = -6999;
        // The marking tape's part that the colour name is centred on is the tape symbol's text
        // figure, as the 010 copy of MarkingTapeCreator tests it (FigureCategory.Text).
        public const int INK_MARKING_TAPE_PART = (int)ZenbeNex.FigureCategory.Text;
    }

    /// <summary>Kind of a marking tape model and figure (MarkingTapeCreator).</summary>
    public static class MfgElementType
    {
        // Chosen next to the tape (-8995), which no other kind uses.
        public const int WHPA = -8994;
    }

    /// <summary>Kind of a jig model and figure (FrmAddJig; JigCreator writes -7997).</summary>
    public static class MfgFigureCategory
    {
        public const int Jig = -7997;
    }

    /// <summary>Category of the follow texts of a segment (ChangeSegmentLength).</summary>
    public enum FigureDomain
    {
        Dim = -1000,
    }

    /// <summary>Figure categories the connector swap tells apart (SwapConnectorTool).</summary>
    public enum CircuitFigCat
    {
        Connector = -8000,
        ConnNode = -7000,
    }

    /// <summary>Whpa kinds of a layout drawing (CreateLayoutDrawing).</summary>
    public static class FigureTypeFinal
    {
        public const int CON = -8000;
        public const int WIR = -6998;
    }

    /// <summary>Kind of the connector (location) model a connector tool creates (ConnectorTool).</summary>
    public enum MFGObjectType
    {
        Location = -8000,
    }

    /// <summary>
    /// Kinds of the models a DSI export writes (DSI_Export_CADvizorMFG): connectors, clips and the
    /// other parts, which ETCCreator stores as CONPARTOTHERS when they have no type of their own.
    /// </summary>
    public enum MfgEntityKind
    {
        Connector = -8000,
        Clip = -7998,
        ComponentString = (int)EntityType.CONPARTOTHERS,
    }

    /// <summary>Kind of a joint table model and figure (JointTool).</summary>
    public enum MFGEntityCategory
    {
        Whpa = -8000,
    }

    /// <summary>
    /// Kind of the in-line connector models the optimal-path report lists (010
    /// FrmOptimalPathSpreadForm; the 051 copy of the same method compares with -8000), and of the
    /// joint table and joint position the splice joint tool writes (010 SpliceJointTool; the 051
    /// JointTool writes the same two as EntityType.Whpa and EntityType.Joint).
    /// </summary>
    public enum MfgEntityCategory
    {
        InlinePort = -8000,
        JointTable = (int)EntityType.Whpa,
        JointPosition = (int)EntityType.Joint,
    }

    /// <summary>
    /// Schematic (SchmConn.Type) kinds that the tools tell apart.
    /// </summary>
    public enum ConnectivityType
    {
        MFG_NODE = -7000,
        // The clamps matched to a segment: a clip and a tape (ObjectNames).
        MFG_CIRCLE_CLAMP = -7998,
        MFG_TAPE_CLAMP = -8995,
        // Chosen: the connector that owns a splice's pin (WireTrimThenSplitter) takes the logic
        // connector's entity type, and a part's text schematic (AutoRayActor) the text layer's code.
        HarnessPartConnector = (int)EntityType.Connector,
        SchmPartText = (int)CircuitLayerCategory.Text,
    }

    /// <summary>
    /// Schematic kinds of the circuit router's blocks (AutoRouteActor). Chosen: no file gives their
    /// numbers; they take the codes of the layers the router reads the blocks from.
    /// </summary>
    public static class LayerCategory
    {
        public const int FromTo = (int)CircuitLayerCategory.Schem;
        public const int SchematicLocal = (int)CircuitLayerCategory.SchemLocal;
    }

    /// <summary>
    /// The layers the topology edit tools (MoveTopologyTool, MergeTopologyTool) copy figures from,
    /// as keys of EditHelper.GenerateMfgLayerCopyInfos: the nodes, the segments (branches) and the
    /// joints.
    /// </summary>
    public static class ComponentProvider
    {
        public enum LayerCategory
        {
            Bunch_Of_Branch = (int)MfgLayerCategory.Node,
            Branch = (int)MfgLayerCategory.Segment,
            Joint_Position = (int)MfgLayerCategory.Joint,
        }
    }
}
