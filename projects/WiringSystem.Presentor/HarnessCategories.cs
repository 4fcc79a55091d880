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
