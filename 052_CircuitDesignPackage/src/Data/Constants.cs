// using Lemonade.Geometry.Primitive2D; (no file declares this namespace)
using Localization;
using System.Drawing;
using System.Drawing.Text;

namespace CircuitDesignPackage.Data
{
    public class FileExtensions
    {
        /// <summary>
        /// File extensions for files that record a failed delete or copy. Each kind of failure has
        /// its own extension.
        /// </summary>
        public const string ProjectDeletionFaultFile = ".pdff";
        public const string FolderDeletionFaultFile = ".fdff";
        public const string DiagramDeletionFaultFile = ".ddff";
        public const string DiagramDeletionSymbolFaultFile = ".ddsff";
        public const string ProjectCopyFaultFile = ".pcff";
    }
#if DUPLICATE_COPY // EntityAttrNames builds from 009_CircuitDesignPackage/src/Data/EntityAttrNames.cs
    public class EntityAttrNames
    {
        public const string PrimaryKey = "PrimaryKey";
        public const string LabelName = "LabelName";
        public const string Value = "Value";
        public const string Visible = "Visible";
        public const string Direction = "Direction";
        public const string Pins = "Pins";
    }
#endif
    /// <summary>
    /// Role names. The stored role text is compared against these values, so the casing has to
    /// match.
    /// </summary>
    public class AuthUserCol
    {
        public const string Admin = "Admin";
        public const string SuperAdmin = "SuperAdmin";
    }
#if DUPLICATE_COPY // AuthCol builds from 009_CircuitDesignPackage/src/Data/AuthCol.cs
    public class AuthCol
    {
        /// <summary>
        /// The permission names contain spaces and are matched as whole strings.
        /// </summary>
        public const string EditProject = "Edit Project";
        public const string EditDrawing = "Edit Drawing";
        public const string LogicReport = "Logic Report";
        public const string MfgReport = "MFG Report";
        public const string EditDataLibrary = "Edit Data Library";
        public const string EditSymbolLibrary = "Edit Symbol Library";
    }
#endif
#if DUPLICATE_COPY // UserCol builds from 009_CircuitDesignPackage/src/Data/UserCol.cs
    public class UserCol
    {

        /// <summary>
        /// These user captions are fetched from the localizer once, when the class is first used,
        /// and do not follow a later change of language.
        /// </summary>
        public static string Name = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.이름); // "이름";
        public static string Phone = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.전화번호); // "전화번호";
        public static string Email = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.이메일);
        public static string RegisteredDate = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.등록일);
        public static string Domain = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.도메인); // "도메인";
        public static string Role = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.권한);
        public static string UserGroup = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.사용자그룹);
    }
#endif
#if DUPLICATE_COPY // StatisCol builds from 009_CircuitDesignPackage/src/Data/StatisCol.cs
    public class StatisCol
    {
        /// <summary>
        /// The statistics view captions are also fixed at first use of the class.
        /// </summary>
        public static string Date = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.날짜);
        public static string ConnectionCount = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.접속카운트);
        public static string Connection = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.접속자);
    }
#endif
    public class PackageCol
    {
        public const string LOGIC = "Logic";
        public const string MFG = "Mfg";
        public const string SYMBOL = "Symbol";
        public const string LIBRARY = "Library";
        public const string SUB = "Sub";
    }
#if DUPLICATE_COPY // TopologyCol builds from 009_CircuitDesignPackage/src/Data/TopologyCol.cs
    public class TopologyCol
    {
        public const string MOVE = "Move";
        public const string SPLIT = "Split";
        public const string MERGE = "Merge";
    }
#endif
    public class PlugInCol
    {
        /// <summary>
        /// Plug-in variant names. Standard is mixed case and the others are upper case, and
        /// comparisons are exact.
        /// </summary>
        public const string Standard = "Standard";
        public const string DRARIREL = "DRARIREL";
        public const string IXBELOR = "IXBELOR";
        public const string ZALVIRIO = "ZALVIRIO";
    }
#if DUPLICATE_COPY // ListCol builds from 009_CircuitDesignPackage/src/Data/ListCol.cs
    public class ListCol
    {
        public const string PartNumber = "PartNumber";
        public const string ConnectorList = "ConnectorList";
        public const string WireList = "WireList";
    }
#endif
#if DUPLICATE_COPY // ReportCol builds from 009_CircuitDesignPackage/src/Data/ReportCol.cs
    public class ReportCol
    {
        public const string WireList = "WireList";
        public const string WireListWithDevice = "WireListWithDevice";
        public const string ConnectorList = "ConnectorList";
        public const string OptionList = "OptionList";
        public const string SymbolDrawing = "SymbolDrawing";
        public const string PartNumberList = "PartNumberList";
        public const string NetList = "NetList";
        public const string BomList = "BomList";
        public const string WiringTable = "WiringTable";
        /// <summary>
        /// The square brackets are part of the value. These mark custom report entries, as opposed
        /// to the plain report names above.
        /// </summary>
        public const string CustomInsert = "[Insert]";
        public const string CustomErp = "[Erp]";
        public const string CustomReference = "[Reference]";
    }
#endif
#if DUPLICATE_COPY // ExtensionCol builds from 009_CircuitDesignPackage/src/Data/ExtensionCol.cs
    public class ExtensionCol
    {
        public const string Xlsx = ".xlsx";
        public const string png = ".png";
    }
#endif
    /// <summary>
    /// The number in each member name is how many characters its value holds: 스페이스5 is five spaces,
    /// 언더스코어5 is five underscores.
    /// </summary>
#if DUPLICATE_COPY // SpaceCol builds from 009_CircuitDesignPackage/src/Data/SpaceCol.cs
    public class SpaceCol
    {
        public const string 스페이스 = " ";
        public const string 스페이스2 = "  ";
        public const string 스페이스5 = "     ";
        public const string 하이픈 = "-";
        public const string 언더스코어 = "_";
        public const string 언더스코어5 = "_____";
    }
#endif
#if DUPLICATE_COPY // AngleCol builds from 009_CircuitDesignPackage/src/Data/AngleCol.cs
    public class AngleCol
    {
        /// <summary>
        /// Angles in degrees.
        /// </summary>
        public const double ZeroAngle = 0;
        public const double RightAngle = 90;
        public const double StraightAngle = 180;
    }
#endif
#if DUPLICATE_COPY // CodeCol builds from 009_CircuitDesignPackage/src/Data/CodeCol.cs
    public class CodeCol
    {
        /// <summary>
        /// WireCode is a localized caption fixed at first use of the class. The other members here
        /// are invariant const keys.
        /// </summary>
        public static string WireCode = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.전선코드);
        public const string None = "None";
        public const string Harness = "Harness";
        /// <summary>
        /// The value is spelled "PartNmuber", and stored codes must use that same spelling to
        /// match.
        /// </summary>
        public const string PartNumber = "PartNmuber";
        public const string Option = "Option";
    }
#endif
    public class LanguageCode
    {
        /// <summary>
        /// Korean uses a full culture name, while English is the neutral "en". Code that compares
        /// against these has to use the same forms.
        /// </summary>
        public const string 한국어 = "ko-KR";
        public const string 영어 = "en";
    }
#if DUPLICATE_COPY // DefaultValue builds from 009_CircuitDesignPackage/src/Data/DefaultValue.cs
    public class DefaultValue
    {
        /// <summary>
        /// Each number is also given as text (Zero is "0", Ten is "10") for places that compare or
        /// write strings.
        /// </summary>
        public const int NumberZero = 0;
        public const int NumberOne = 1;
        public const int NumberFive = 5;
        public const int NumberTen = 10;
        public const int NumberHundred = 100;
        public const string Zero = "0";
        public const string One = "1";
        public const string Five = "5";
        public const string Ten = "10";
        /// <summary>
        /// A hyphen marks a value that has not been decided yet. It is the same character as
        /// SpaceCol.하이픈.
        /// </summary>
        public const string Undecided = "-";
        public const string A = "A";
        /// <summary>
        /// The values are upper case even though the member names x and o are lower case.
        /// </summary>
        public const string x = "X";
        public const string o = "O";
    }
#endif
#if DUPLICATE_COPY // LibraryTableCol builds from 009_CircuitDesignPackage/src/Data/LibraryTableCol.cs
    public class LibraryTableCol
    {
        public const string LibraryBasis = "LibraryBasis";
        public const string PhysicalData = "PhysicalData";
        public const string ElectricalData = "ElectricalData";
        public const string ETCData = "ETCData";
        public const string RelationData = "RelationData";
        public const string Revision = "Revision";
        public const string CavityData = "CavityData";
        public const string PinData = "PinData";
    }
#endif
    /// <summary>
    /// Keys for the nodes of the part library tree. ID and ParentID link each child node to its
    /// parent.
    /// </summary>
#if DUPLICATE_COPY // LibraryTreeCol builds from 009_CircuitDesignPackage/src/Data/LibraryTreeCol.cs
    public class LibraryTreeCol
    {
        public const string Cavity = "Cavity";
        public const string CavityId = "CavityId";
        public const string CavityChild = "CavityChild";
        public const string PartChild = "PartChild";
        public const string ID = "ID";
        public const string ParentID = "ParentID";
        public const string Properties = "Properties";
        public const string Value = "Value";

        /// <summary>
        /// These values end in "@", unlike the LibraryTableCol names without it. The suffix
        /// separates a tree section node from a table name, so dropping it makes the two collide.
        /// </summary>
        public const string PhysicalData = "PhysicalData@";
        public const string ElectricalData = "ElectricalData@";
        public const string ETCData = "ETCData@";
        public const string SubPart = "SubPart@";
        public const string CavityData = "CavityData@";
        public const string PinData = "PinData@";

        /// <summary>
        /// Property keys carry the name of their section as a prefix (Physical, Electrical, ETC,
        /// cavity), so the same property can be told apart across sections.
        /// </summary>
        public const string PhysicalSize = "PhysicalSize";
        public const string PhysicalWeight = "PhysicalWeight";
        public const string PhysicalInsertionForce = "PhysicalInsertionForce";
        public const string PhysicalInsertionSound = "PhysicalInsertionSound";
        public const string PhysicalLowTempRange = "PhysicalLowTempRange";
        public const string PhysicalHighTempRange = "PhysicalHighTempRange";
        public const string PhysicalLowHumidityRange = "PhysicalLowHumidityRange";
        public const string PhysicalHighHumidityRange = "PhysicalHighHumidityRange";
        public const string PhysicalWaterProofCapability = "PhysicalWaterProofCapability";
        public const string PhysicalThickness = "PhysicalThickness";
        public const string PhysicalWidth = "PhysicalWidth";
        public const string PhysicalHeight = "PhysicalHeight";
        public const string PhysicalDepth = "PhysicalDepth";
        public const string PhysicalStrip = "PhysicalStrip";
        public const string PhysicalSQ_L = "PhysicalSQ_L";
        public const string PhysicalSQ_H = "PhysicalSQ_H";
        public const string PhysicalCSA = "PhysicalCSA";
        public const string PhysicalAWG = "PhysicalAWG";
        public const string PhysicalJCSA = "PhysicalJCSA";
        public const string PhysicalOutsideDiameter = "PhysicalOutsideDiameter";
        public const string PhysicalSpecificWeight = "PhysicalSpecificWeight";
        public const string PhysicalDiameter = "PhysicalDiameter";
        public const string PhysicalMaxDiameter = "PhysicalMaxDiameter";
        public const string PhysicalInsulatedThickness = "PhysicalInsulatedThickness";
        public const string PhysicalAllowableLowTemp = "PhysicalAllowableLowTemp";
        public const string PhysicalAllowableHighTemp = "PhysicalAllowableHighTemp";
        public const string PhysicalStandardLength = "PhysicalStandardLength";
        public const string PhysicalMinOutSideDiameter = "PhysicalMinOutSideDiameter";
        public const string PhysicalMaxOutSideDiameter = "PhysicalMaxOutSideDiameter";
        public const string PhysicalMinCSA = "PhysicalMinCSA";
        public const string PhysicalMaxCSA = "PhysicalMaxCSA";
        public const string PhysicalUnit = "PhysicalUnit";

        public const string ElectricalCurrentRating = "ElectricalCurrentRating";
        public const string ElectricalContactResistance = "ElectricalContactResistance";
        public const string ElectricalInsulationResistance = "ElectricalInsulationResistance";
        public const string ElectricalDieletricStriength = "ElectricalDieletricStriength";
        public const string ElectricalRatedVoltage = "ElectricalRatedVoltage";
        public const string ElectricalVoltageDrop = "ElectricalVoltageDrop";
        public const string ElectricalConductorResistance = "ElectricalConductorResistance";
        public const string ElectricalAllowableCurrent = "ElectricalAllowableCurrent";
        public const string ElectricalWatt = "ElectricalWatt";

        public const string ETCColor = "ETCColor";
        public const string ETCWaterProof = "ETCWaterProof";
        public const string ETCSealType = "ETCSealType";
        public const string ETCPinNum = "ETCPinNum";
        public const string ETCPlate = "ETCPlate";
        public const string ETCMaterial = "ETCMaterial";
        public const string ETCMaterialCode = "ETCMaterialCode";
        public const string ETCAbbreviation = "ETCAbbreviation";
        public const string ETCSubWireNumber = "ETCSubWireNumber";
        public const string ETCCavityNum = "ETCCavityNum";
        public const string ETCWireNum = "ETCWireNum";

        public const string cavityAllowLowDiameter = "cavityAllowLowDiameter";
        public const string cavityAllowHighDiameter = "cavityAllowHighDiameter";
        public const string cavityPlate = "cavityPlate";
        public const string cavitySealType = "cavitySealType";
        public const string cavityBlankSeal = "cavityBlankSeal";
        public const string Connectioncavity = "Connectioncavity";
    }
#endif
#if DUPLICATE_COPY // LibraryTabCol builds from 009_CircuitDesignPackage/src/Data/LibraryTabCol.cs
    public class LibraryTabCol
    {
        public const string Recent = "Recent";
        public const string Revision = "Revision";
        public const string Public = "Public";
    }
#endif
    public class AsciiCol
    {
        /// <summary>
        /// 65 is the ASCII code of 'A'. Adding a zero-based index gives a letter, for example 65 +
        /// 2 = 67, which is 'C'.
        /// </summary>
        public const int AsciiStd = 65;
    }
    public class ExceptionCol
    {
        /// <summary>
        /// Stands for "no value" where a number is expected, so it should not be shown or added
        /// into sums as a real reading. Zero and ZeroPeriodZero are the two text forms that a zero
        /// can take.
        /// </summary>
        public const string EmptyValue = "-9999999999";
        public const string Zero = "0";
        public const string ZeroPeriodZero = "0.0";
    }
#if DUPLICATE_COPY // CharacterCol builds from 009_CircuitDesignPackage/src/Data/CharacterCol.cs
    public class CharacterCol
    {
        /// <summary>
        /// strEmpty is a single space, not an empty string, and the char Empty is a space as well.
        /// </summary>
        public const string strEmpty = " ";
        public const string strComma = ",";
        public const string Celsius = "°C";
        public const string 또는 = "또는";
        public const string strRightTriangleBracket = ">";
        public const string strSlush = "/";

        public const char Empty = ' ';
        public const char Comma = ',';
        public const char Period = '.';
        public const char Slush = '/';
        public const char Underbar = '_';
        public const char Hyphen = '-';
        public const char Semicolon = ';';
        public const char Colon = ':';
        /// <summary>
        /// Caret and Not are the same character, so splitting or replacing on either one affects
        /// both uses.
        /// </summary>
        public const char Caret = '^';
        public const char Atsign = '@';
        public const char Swungdash = '~';
        public const char LeftRoundbracket = '(';
        public const char RightRoundbracket = ')';
        public const char LeftBrace = '{';
        public const char RightBrace = '}';
        public const char LeftSquarebracket = '[';
        public const char RightSquarebracket = ']';
        public const char LeftTriangleBracket = '<';
        public const char RightTriangleBracket = '>';
        public const char Plus = '+';
        public const char Multiplication = '*';
        public const char Not = '^';
    }
#endif
    public class EdgeCol
    {
        /// <summary>
        /// The number of edges of a rectangle.
        /// </summary>
        public const int Rect = 4;
    }
#if DUPLICATE_COPY // ShapeCol builds from 009_CircuitDesignPackage/src/Data/ShapeCol.cs
    public class ShapeCol
    {
        public const string Line = "Line";
        public const string Circle = "Circle";
        public const string Rectangle = "Rectangle";
        public const string Text = "Text";
    }
#endif
#if DUPLICATE_COPY // SheetCol builds from 009_CircuitDesignPackage/src/Data/SheetCol.cs
    public class SheetCol
    {
        public const string Part = "Part";
        public const string Wire = "Wire";
    }
#endif
#if DUPLICATE_COPY // FunctionCol builds from 009_CircuitDesignPackage/src/Data/FunctionCol.cs
    public class FunctionCol
    {
        public const string None = "None";
        public const string Insert = "Insert";
        public const string Add = "Add";
        public const string Delete = "Delete";
        public const string DeleteAll = "DeleteAll";
        public const string Del = "Del";
        public const string Selection = "Selection";
        public const string Link = "Link";
        public const string UnLink = "UnLink";
        public const string Refresh = "Refresh";
        public const string PinMap = "PinMapping";
        public const string Save = "Save";
        public const string Update = "Update";
        public const string Clear = "Clear";
        public const string Search = "Search";
        public const string Upload = "Upload";
    }
#endif
#if DUPLICATE_COPY // KeyCol builds from 009_CircuitDesignPackage/src/Data/KeyCol.cs
    public class KeyCol
    {
        public const string Name = "Name";
        public const string Abbreviation = "Abbreviation";
    }
#endif
#if DUPLICATE_COPY // WorkLogCol builds from 009_CircuitDesignPackage/src/Data/WorkLogCol.cs
    public class WorkLogCol
    {
        public const string SubType = "SubType";
        public const string Manufacturer = "Manufacturer";
    }
#endif
#if DUPLICATE_COPY // TemplateTxtCol builds from 009_CircuitDesignPackage/src/Data/TemplateTxtCol.cs
    public class TemplateTxtCol
    {
        public const string Series = "Series";
        /// <summary>
        /// The template headers are abbreviated text ("Customer PN", "Manufac"), and imported
        /// templates must use exactly these strings.
        /// </summary>
        public const string CustomerPartNumber = "Customer PN";
        public const string VendorPartNumber = "Vendor PN";
        public const string Name = "Name";
        public const string PartNumber = "Part PN";
        public const string SupplierNumber = "Supplier PN";
        public const string Manufacturer = "Manufac";
    }
#endif
}
