/*
 * Supplies text-figure subclasses for attribute-reference, composite and property-name text, plus
 * static tables of the XML element and attribute names that the CHS readers look for. Importers
 * match node and attribute names against these strings with case-sensitive Equals, as the
 * symbol-library importer does with CHS_Elements.Symbol, Datum, DatumRep and CHS_Attrs.Name. Each
 * value must therefore match the file's spelling exactly. The tables hold no state beyond their
 * fixed strings.
 */
using System;

namespace Migration.Logic.IO
{
    /// <summary>
    /// 속성 참조 텍스트
    /// </summary>
    public class CHS_AttributeText : CHS_Text
    {
        /// <summary>
        /// Starts the reference name as empty and the text as visible. The alignment strings stay
        /// null and the bounds stay 0 until a reader assigns them.
        /// </summary>
        public CHS_AttributeText()
        {
            NameReference = "";
            Visibility = true;
        }

        public string NameReference { get; set; }
        public string HorizontalAdjustment { get; set; }
        public string VerticalAdjustment { get; set; }
        public double BoundsWidth { get; set; }
        public double BoundsHeight { get; set; }
    }

    /// <summary>
    /// 복합 텍스트
    /// </summary>
    public class CHS_CompositeText : CHS_Text
    {
    }

    /// <summary>
    /// 속성 이름을 가지는 텍스트
    /// </summary>
    public class CHS_PropertyText : CHS_Text
    {
        public CHS_PropertyText()
        {
            // PropName starts empty rather than null, so a text read without a property name can
            // still be compared or concatenated without a null check.
            PropName = "";
        }

        public string PropName { get; set; }
    }

    /// <summary>
    /// These fields are static readonly rather than const, so they cannot be case labels in a
    /// switch. Callers match them with chains of Equals instead, as the importer does.
    /// </summary>
    public class CHS_ConnectivityAttrs
    {
        /// <summary>
        /// Some tables repeat a string: "id" appears here and in CHS_Attrs, and "diagram" appears
        /// in CHS_Elements and CHS_DiagramNodes. Whichever table a caller uses, the match is the
        /// same.
        /// </summary>
        public static readonly string Id = "id";
        public static readonly string SharedSource = "sharedsource";
        public static readonly string SharedPin = "sharedpin";
        public static readonly string SharedConductor = "sharedconductor";
        public static readonly string Name = "name";
        public static readonly string Owner = "owner";
        public static readonly string Reference = "ref";
        public static readonly string ConnectionReference = "connref";
        public static readonly string ConnectedPin = "connectedpin";
        public static readonly string PinReference = "pinref";
        public static readonly string StartPinReference = "startpinref";
        public static readonly string ShieldBody = "shieldbody";
        public static readonly string ShieldConductor = "shieldconductor";
        public static readonly string SheathType = "sheathtype";
        public static readonly string Type = "type";
        public static readonly string MateReference = "materef";
        public static readonly string SpliceReference = "spliceref";
        public static readonly string harness = "harness";
    }

    public class CHS_ConnectivityNodes
    {
        public static readonly string Connector = "connector";
        public static readonly string Device = "device";
        public static readonly string GroundDevice = "grounddevice";
        public static readonly string Splice = "splice";
        public static readonly string Pin = "pin";
        public static readonly string Wire = "wire";
        public static readonly string Shield = "shield";
        public static readonly string Net = "net";
        public static readonly string Connection = "connection";
        public static readonly string Multicore = "multicore";
        public static readonly string Indicator = "indicator";
        public static readonly string Member = "member";
        public static readonly string ReferenceMate = "refmate";
        public static readonly string CenterStripSplice = "centerstripsplice";
        public static readonly string Symbolref = "symbolref";
    }

    /// <summary>
    /// NewLine holds the two characters backslash and n, not a line break. Unlike the other members
    /// it is a writable static, so any assignment changes it for every later reader.
    /// </summary>
    public class CHS_Constants
    {
        /// <summary>그리드 단위</summary>
        public const double GridUnit = 5760;
        /// <summary>줄바꿈 표기</summary>
        public static string NewLine = "\\n";
    }

    public class CHS_DiagramAttrs
    {
        public static readonly string Spacing = "spacing";
        public static readonly string DiagramId = "diagramid";
        /// <summary>
        /// The Grid and GridUnit property names differ from their XML spellings, so search by the
        /// value when tracing a file.
        /// </summary>
        public static readonly string Grid = "realmapping";
        public static readonly string GridUnit = "realmappingunits";
    }

    public class CHS_DiagramNodes
    {
        /// <summary>다이어그램</summary>
        public static readonly string Diagram = "diagram";
        public static readonly string DiagramContent = "diagramcontent";
    }

    /// <summary>
    /// The importer matches Symbol against the reader's LocalName, which drops any namespace
    /// prefix. Datum and DatumRep are matched against XmlNode.Name, which keeps the prefix.
    /// </summary>
    public class CHS_Elements
    {
        public static readonly string Grid = "grid";
        public static readonly string Connectivity = "connectivity";
        public static readonly string Diagram = "diagram";
        public static readonly string SharedPinMgr = "sharedpinmgr";
        public static readonly string SharedConductorMgr = "sharedconductormgr";
        public static readonly string LogicalDesign = "logicaldesign";
        public static readonly string DatumRep = "datumrepresentation";
        public static readonly string Datum = "datum";
        public static readonly string Symbol = "symbol";
        public static readonly string Preferencemgr = "preferencemgr";
    }

    public class CHS_Attrs
    {
        public static readonly string Id = "id";
        public static readonly string BaseId = "baseid";
        public static readonly string Name = "name";
        /// <summary>
        /// This value keeps an uppercase P and an underscore. Because matching is case-sensitive, a
        /// lowercase pin_material would not match.
        /// </summary>
        public static readonly string PinMaterial = "Pin_material";
        public static readonly string Wire = "wire";
        public static readonly string Net = "net";
        public static readonly string Plug = "plug";
        public static readonly string Jack = "jack";
        public static readonly string InlinePlug = "inlineplug";
        public static readonly string InlineJack = "inlinejack";
        public static readonly string Transform = "transform";
        public static readonly string Symbol = "symbol";
    }
}
