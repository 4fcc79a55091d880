// Written from their callers because no file of the tree held them: the category codes the harness
// tools of WiringSystem.Presentor compare figure and assignment categories with (ints, like
// IFigure.Category and AssignmentInfo.Category). Where a code names a kind that the model already
// numbers, it takes that number: part figures and assignment infos carry the category of their part
// assignment (ItemCategory ...Assignment, as HarnessControllerFactory's dispatch shows), topology
// figures the Node and Segment codes (AppHelper.GetTopologyType), plain text figures the ZenbeNex
// Text code. The kinds no file numbers get codes of their own below -30000, apart from every
// ItemCategory and FigureCategory code and from FigureCategoryType.Anno_Auto (-30000), so no
// controller or check takes one kind for another. They stand in the namespace that encloses all
// their callers.
using WiringSystem.Model;
using ZenbeNex;

namespace WiringSystem.Presentor
{
    /// <summary>Figure and assignment kinds of the harness drawing (FBD and MFG tools).</summary>
    public static class HarnessCategory
    {
        public const int Node = (int)ItemCategory.Node;
        public const int Segment = (int)ItemCategory.Segment;
        public const int Connector = (int)ItemCategory.ConnectorAssignment;
        public const int Tube = (int)ItemCategory.TubeAssignment;
        public const int Marking = (int)ItemCategory.MarkingTapeAssignment;

        public const int Drawing = -30001;
        public const int WIRE_SEGMENT = -30002;
        public const int CAVITY = -30003;
        public const int CONNECTOR = -30004;
        public const int PRODUCTION = -30005;
        public const int PRODUCTIONID = -30006;
        public const int BundleInfo = -30007;
        public const int Formboard = -30008;
        public const int ClipPart = -30009;
        public const int Sleeve = -30010;
        public const int BeforeSheath = -30011;
        public const int HeatShrinkableMarker = -30012;
        public const int WaterProofPlug = -30013;
        public const int MaterialStartPoint = -30014;
        /// <summary>A plain drawing figure tied to a part by a one-to-one relation (deleted with it).</summary>
        public const int Primitive = -30015;
    }

    /// <summary>Annotation kinds that HarnessControllerFactory gives a TextAnnotaionController.</summary>
    public static class AnnotationCategory
    {
        public const int ComponentNote = -30101;
        public const int LeadNote = -30102;
        public const int Cad = -30103;
        /// <summary>The text of an aligned dimension (DimAlignedController).</summary>
        public const int DimAligned = -30104;
        public const int BogePoint = -30105;
    }

    /// <summary>Kinds of figures taken over from CAD drawings.</summary>
    public static class CadCategories
    {
        public const int OneVector = -30111;
    }

    /// <summary>Size-grip kinds of a controller (BaseHarnessController.SizeCatagory: above 0 it can be resized).</summary>
    public static class HarnessSizeCategroy
    {
        public const int Point = 1;
    }

    /// <summary>Figures the system places itself.</summary>
    public static class SystemCategory
    {
        public const int SpecificationFigures = -30121;
    }

    /// <summary>Figure kinds of the formboard (FBD) drawing.</summary>
    public static class HarnessFigureCategory
    {
        public const int PinNumber = -30131;
        public const int Fbd = -30132;
        public const int ClipSection = -30133;
        /// <summary>Length and tapping labels pasted with a copied branch (FBDBranchPasteDrawTool).</summary>
        public const int BranchPart = -30134;
        // Schematic kinds the FBD rotate and mirror tools leave out; a harness drawing makes none.
        public const int Signal = -30135;
        public const int Document = -30136;
        public const int TerminalMarker = -30137;
        public const int Harness = -30138;
        public const int Branch = -30139;
        /// <summary>The memo symbol of a node (read by the assembly man-hour tool).</summary>
        public const int NodeMemoSymbol = -30140;
        /// <summary>Seal texts on the annotation layer of a connector symbol (ConvertHelper).</summary>
        public const int SymbolSealText = -30143;
        /// <summary>Marks shown only while a tool edits (the clip perforation mark).</summary>
        public const int EditModeShowFigure = -30144;
        /// <summary>Guide lines of a layout material drawing that a cut drawing leaves out (FBDHelper).</summary>
        public const int SkipLine = -30145;
        public const int ConnectLine = -30146;
        /// <summary>Texts FBDHelper writes on a connector symbol of the FBD sheet.</summary>
        public const int ConnectorSheetText = -30147;
    }

    /// <summary>Line kinds of the formboard (FBD) 2D drawing.</summary>
    public static class harness_category
    {
        public const int FBD2DLine = -30141;
        public const int FBD2DAngle = -30142;
    }

    /// <summary>Kinds of figures with custom data.</summary>
    public static class CustomData
    {
        /// <summary>A plain text figure.</summary>
        public const int TEXT_FIGURE = (int)FigureCategory.Text;
    }

    /// <summary>Kinds of part assignment.</summary>
    public static class PartsAssignmentType
    {
        /// <summary>Start boxes are connector assignments.</summary>
        public const int StartBox = (int)ItemCategory.ConnectorAssignment;
    }

    /// <summary>Kinds of connector figures.</summary>
    public static class ConnectorType
    {
        /// <summary>A connector figure carries its connector assignment's category.</summary>
        public const int _CONNECTOR = (int)ItemCategory.ConnectorAssignment;
        public const int TERMINAL_USER = -30151;
    }

    /// <summary>Kinds of the colour squares next to terminals.</summary>
    public static class TerminalColorSqText
    {
        public const int CircuitBlock = -30161;
    }
    /// <summary>
    /// Category codes FBDHelper gives and tests clip and jig figures by: a part figure carries the
    /// code of its part assignment.
    /// </summary>
    public static class HarnessCategoryConstant
    {
        public const int CLIP_CATEGORY = (int)ItemCategory.ClipAssignment;
        public const int JIG_ASSIGNENT_CATEGORY = (int)ItemCategory.JigAssignment;
    }
    /// <summary>Assignment kinds FBDHelper tells apart in a segment's assignment infos.</summary>
    public enum AssignmentCategoryType
    {
        Default = (int)ItemCategory.DefaultAssignment,
    }
}

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Click-counter states of a creation tool (CreateHarnessTool: -1 before the first click, 0
    /// after it). AlreadyDone, the second click, is chosen for this build: no file numbers it.
    /// </summary>
    public static class CommandStatus
    {
        public const int Entered = 0;
        public const int AlreadyDone = 1;
    }
}

namespace WiringSystem.Presentor
{
    /// <summary>
    /// Part-property slots of a segment: CreateFBDSegmentProperty gives every segment four, slot 0
    /// (the front) holding the length, option and base tape.
    /// </summary>
    public static class SegmentLocation
    {
        public const int Front = 0;
        public const int Count = 4;
    }

    /// <summary>Values of Revision.TapCalcOption (pnlConfigRevision's radio group: 0 auto, 1 manual).</summary>
    public static class TapCalcOption
    {
        public const int Auto = 0;
        public const int Manual = 1;
    }

    /// <summary>The tape calculation result of an imported revision: shown when it is calculated (Auto).</summary>
    public static class ResultOption
    {
        public const int SHOW = TapCalcOption.Auto;
        public const int HIDE = TapCalcOption.Manual;
    }

    /// <summary>Values of Revision.ConnectorAdj (pnlConfigRevision's radio group: 0 "+", 1 "-", 2 none).</summary>
    public static class ConnectorAdjustPosition
    {
        public const int Plus = 0;
        public const int Minus = 1;
        public const int None = 2;
    }

    /// <summary>
    /// The connector length adjustment of an imported revision (its "DIMSET" flag): included adds
    /// the connector length ("+"), excluded adds none; the choice of these two of the three radio
    /// values is made for this build.
    /// </summary>
    public static class ConnectorAdj
    {
        public const int INCLUDE = ConnectorAdjustPosition.Plus;
        public const int EXCLUDE = ConnectorAdjustPosition.None;
    }
}
