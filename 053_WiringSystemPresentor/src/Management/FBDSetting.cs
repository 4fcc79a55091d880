/*
 * Defines the BOM data kind names and the display and snap flags of a form-board drawing.
 * FBDSetting groups seven flag classes, one per area, and its constructor creates each of them.
 * Every flag in every class starts true, so a freshly built FBDSetting shows every item and
 * enables every snap mode until a caller turns some off. sCategory holds single on/off switches
 * next to the finer flags that each area class keeps.
 */
namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// Each readonly static value is the same text as its field name; all members are static, so an
    /// instance carries no data.
    /// </summary>
    public class BOMType
    {
        public BOMType() { }
        
        public static readonly string BomData = "BomData";
        public static readonly string SubData = "SubData";
        public static readonly string CstData = "CstData";
        public static readonly string Cst2Data = "Cst2Data";
        public static readonly string CirData = "CirData";
        public static readonly string MhData = "MhData";
        public static readonly string HeatTubeData = "HeatTubeData";
    }

    /// <summary>
    /// Every property has a public setter, so a caller can replace a whole group, for example Snap,
    /// with another instance; the constructor only makes sure that none of the seven starts null.
    /// </summary>
    public class FBDSetting
    {
        public FBDSetting()
        {
            Category = new sCategory();
            Layout = new sLayout();
            Connector = new sConnector();
            Circuit = new sCircuit();
            Clip = new sClip();
            Symbol = new sSymbol();
            Snap = new sSnap();
        }

        public sCategory Category { get; set; }
        public sLayout Layout { get; set; }
        public sConnector Connector { get; set; }
        public sCircuit Circuit { get; set; }
        public sClip Clip { get; set; }
        public sSymbol Symbol { get; set; }
        public sSnap Snap { get; set; }
    }

    /// <summary>
    /// BigGroup and SmallGroup have no matching flag class; the other five names match the Layout,
    /// Connector, Circuit, Clip and Symbol groups of FBDSetting, but here each is a single bool
    /// rather than a group object.
    /// </summary>
    public class sCategory
    {
        public sCategory()
        {
            BigGroup = true;
            SmallGroup = true;
            Layout = true;
            Connector = true;
            Circuit = true;
            Clip = true;
            Symbol = true;
        }
        public bool BigGroup { get; set; }
        public bool SmallGroup { get; set; }
        public bool Layout { get; set; }
        public bool Connector { get; set; }
        public bool Circuit { get; set; }
        public bool Clip { get; set; }
        public bool Symbol { get; set; }
    }

    public class sLayout
    {
        public sLayout()
        {
            Material = true;
            VirtualLength = true;
            BundleSize = true;
        }
        public bool Material { get; set; }
        public bool VirtualLength { get; set; }
        public bool BundleSize { get; set; }
    }

    public class sConnector
    {
        public sConnector()
        {
            Symbol = true;
            InternalNumber = true;
            Location = true;
            ManufacturerNumber = true;
            Series = true;
            Option = true;
            Submaterial = true;
        }
        public bool Symbol { get; set; }
        public bool InternalNumber { get; set; }
        public bool Location { get; set; }
        public bool ManufacturerNumber { get; set; }
        public bool Series { get; set; }
        public bool Option { get; set; }
        public bool Submaterial { get; set; }
    }

    /// <summary>
    /// Option appears both here and in sConnector; the two flags are separate properties and are
    /// set independently.
    /// </summary>
    public class sCircuit
    {
        public sCircuit()
        {
            Cavity = true;
            TerminalDirection = true;
            Name = true;
            Plating = true;
            Color = true;
            Option = true;
        }
        public bool Cavity { get; set; }
        public bool TerminalDirection { get; set; }
        public bool Name { get; set; }
        public bool Plating { get; set; }
        public bool Color { get; set; }
        public bool Option { get; set; }
    }

    public class sClip
    {
        public sClip()
        {
            Symbol = true;
            InternalNumber = true;
            Section = true;
            Code = true;
        }
        public bool Symbol { get; set; }
        public bool InternalNumber { get; set; }
        public bool Section { get; set; }
        public bool Code { get; set; }
    }

    /// <summary>
    /// The three Check flags sit beside eight drawing item kinds; like the other groups, all eleven
    /// start true.
    /// </summary>
    public class sSymbol
    {
        public sSymbol()
        {
            CrossTape = true;
            MarkingTape = true;
            DimAligned = true;
            Jig = true;
            Grommet = true;
            Protector = true;
            Primitive = true;
            Text = true;
            CircuitCheck = true;
            ConnectorCheck = true;
            ClipCheck = true;
        }
        public bool CrossTape { get; set; }
        public bool MarkingTape { get; set; }
        public bool DimAligned { get; set; }
        public bool Jig { get; set; }
        public bool Grommet { get; set; }
        public bool Protector { get; set; }
        public bool Primitive { get; set; }
        public bool Text { get; set; }
        public bool CircuitCheck { get; set; }
        public bool ConnectorCheck { get; set; }
        public bool ClipCheck { get; set; }
    }

    /// <summary>
    /// Eight snap modes, all enabled at construction; sCategory has no switch for snapping.
    /// </summary>
    public class sSnap
    {
        public sSnap()
        {
            End = true;
            Middle = true;
            Center = true;
            Quad = true;
            Near = true;
            Intersect = true;
            Parallel = true;
            Perpendicular = true;
        }
        public bool End { get; set; }
        public bool Middle { get; set; }
        public bool Center { get; set; }
        public bool Quad { get; set; }
        public bool Near { get; set; }
        public bool Intersect { get; set; }
        public bool Parallel { get; set; }
        public bool Perpendicular { get; set; }
    }
}
