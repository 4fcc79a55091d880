using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    public class WireListCol
    {
        /// <summary>
        /// Column names for the wire list. These are constants, so every referencing assembly
        /// embeds the text and must be rebuilt when a value changes.
        /// </summary>
        public const string DesignId = "DesignId";
        public const string Id = "Id";
        public const string HARN = "HARN";
        public const string WIRE = "WIRE";
        public const string WireDiscription = "WireDiscription";
        public const string SQUA = "SQUA";
        public const string AWG = "AWG";    // AWG 사이즈 
        public const string COL = "COL";
        public const string MAT = "MAT";
        public const string FROM_CONNECTOR = "FROM_CONNECTOR";
        public const string FROM_TYPE = "FROM_TYPE";
        public const string FROM_DEVICE = "FROM_DEVICE";
        public const string PIN_ID1 = "PIN_ID1";
        public const string T1 = "T1";
        public const string DEV_PIN_ID1 = "DEV_PIN_ID1";
        public const string TO_CONNECTOR = "TO_CONNECTOR";
        public const string TO_TYPE = "TO_TYPE";
        public const string TO_DEVICE = "TO_DEVICE";
        public const string PIN_ID2 = "PIN_ID2";
        public const string T2 = "T2";
        public const string DEV_PIN_ID2 = "DEV_PIN_ID2";
        public const string APPCODE = "APPCODE";
        public const string Pair = "Pair";
        public const string WireType = "WireType";
        public const string EMC_Class = "EMC_Class";

        /// <summary>
        /// The library-id columns share their text with the LogicReportCol members of the same
        /// names.
        /// </summary>
        public const string FROM_CONN_LIBID = "FROM_CONN_LIBID";
        public const string TO_CONN_LIBID = "TO_CONN_LIBID";
        public const string MULTICORE_LIBID = "MULTICORE_LIBID";
    }

    /// <summary>
    /// NotDeleted and Deleted are separate values, not a flag and its negation.
    /// </summary>
#if DUPLICATE_COPY // LibCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class LibCol
    {
        public const string Type = "Type";
        public const string Latest = "Latest";
        public const string Revision = "Revision";
        public const string Deleted = "Deleted";
        public const string NotDeleted = "NotDeleted";
    }
#endif

    public class JointCol
    {
        /// <summary>
        /// Code, LEFT and RIGHT are single ASCII letters. LEFT_SYM and RIGHT_SYM are non-ASCII
        /// triangle symbols that need an encoding able to hold them wherever they are written or
        /// compared.
        /// </summary>
        public const string Code = "S";
        public const string LEFT = "A";
        public const string RIGHT = "B";
        public const string LEFT_SYM = "◁";
        public const string RIGHT_SYM = "▷";
    }

    public class InputCol
    {
        public const string Alphabet = "Alphabet";
        public const string Number = "Number";
        public const string None = "None";
        public const string Free = "Free";
        /// <summary>
        /// The letter is kept as a char and as a string, in upper and lower case. An ordinal,
        /// case-sensitive check needs both cases to accept either form, and char and string
        /// comparisons each need their own type.
        /// </summary>
        public const char CharS = 'S';
        public const char Chars = 's';
        public const string StringS = "S";
        public const string Strings = "s";
    }
#if DUPLICATE_COPY // UnitCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class UnitCol
    {
        public const string EA = "EA";
        public const string M = "M";
        public const string MM = "mm";
        public const string KG = "Kg";
        public const string Roll = "Roll";
        /// <summary>
        /// sq has the same value as SquareCol.SQ and ReportCaption.S_SQ. AWG matches SquareCol.AWG
        /// and WireListCol.AWG, so values written under one class compare equal under the other.
        /// </summary>
        public const string sq = "SQ";
        /// <summary>
        /// mm2 holds a superscript two, so it is not equal to the ASCII text "mm2" in an ordinal
        /// comparison.
        /// </summary>
        public const string mm2 = "mm²";
        public const string AWG = "AWG";    // Wire SQ 단위 AWG
    }
#endif

    /// <summary>
    /// Sort keys are compared as text, and Name and Size are the only keys defined.
    /// </summary>
#if DUPLICATE_COPY // SortCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class SortCol
    {
        public const string Name = "Name";
        public const string Size = "Size";
    }
#endif

#if DUPLICATE_COPY // SquareCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class SquareCol
    {
        public const string SQ = "SQ";
        public const string AWG = "AWG";
    }
#endif

    public class CompanyCol
    {
        /// <summary>
        /// Default here has the same text as BackgroundCol.Default, so a value stored for one
        /// cannot be distinguished from the other by content.
        /// </summary>
        public const string Default = "Default";
        public const string Zalvirio = "Zalvirio";
    }

    /// <summary>
    /// Library status values are compared as the exact text shown here.
    /// </summary>
#if DUPLICATE_COPY // LibraryStatusCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class LibraryStatusCol
    {
        public const string Use = "Use";
        public const string Delete = "Delete";
        public const string Obsolete = "Obsolete";
    }
#endif

    /// <summary>
    /// WhiteSmoke has the same spelling as the System.Drawing known color name.
    /// </summary>
#if DUPLICATE_COPY // BackgroundCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class BackgroundCol
    {
        public const string Default = "Default";
        public const string WhiteSmoke = "WhiteSmoke";
    }
#endif

    /// <summary>
    /// Element names are matched as written, in lower case. Device through Grommet map to names
    /// ending in "part", not to the member name itself.
    /// </summary>
#if DUPLICATE_COPY // ElementCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class ElementCol
    {
        public const string chsuserproperty = "chsuserproperty";
        public const string supplierorganisation = "supplierorganisation";
        public const string librarycolor = "librarycolor";
        public const string librarymaterial = "librarymaterial";
        public const string librarywirespec = "librarywirespec";
        public const string librarywirethickness = "librarywirethickness";
        public const string Device = "devicepart";
        public const string Connector = "connectorpart";
        public const string Clip = "clippart";
        public const string Wire = "wirepart";
        public const string Terminal = "terminalpart";
        public const string Grommet = "grommetpart";
    }
#endif

#if DUPLICATE_COPY // XmlCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class XmlCol
    {
        /// <summary>
        /// Names here are lower case with underscores, so they match XML names only in that exact
        /// case.
        /// </summary>
        public const string libraryobject_id = "libraryobject_id";
        public const string symbol_id = "symbol_id";
        public const string alternatepartnumber = "alternatepartnumber";
        public const string ca_attach = "ca_attach";
        public const string architecturalcost = "architecturalcost";
        public const string depth = "depth";
        public const string description = "description";
        public const string graphics = "graphics";
        public const string groupname = "groupname";
        public const string includeonbom = "includeonbom";
        public const string knockoff = "knockoff";
        public const string length = "length";
        public const string librarycolor_id = "librarycolor_id";
        public const string name = "name";
        public const string datatype = "datatype";
        public const string propdesc = "propdesc";
        public const string pinproperty = "pinproperty";
        public const string propertystatus = "propertystatus";
        public const string userpropertyname = "userpropertyname";
        public const string userpropertyvalue = "userpropertyvalue";
        public const string librarycavity = "librarycavity";
        public const string librarycavity_id = "librarycavity_id";
        public const string cavityname = "cavityname";
        public const string chsuserpropertypart = "chsuserpropertypart";
        public const string chsuserproperty_id = "chsuserproperty_id";
        public const string customerpartnumber = "customerpartnumber";
        public const string supplierpartnumber_id = "supplierpartnumber_id";
        public const string supplierpartnumber = "supplierpartnumber";
        public const string supplierorganisation_id = "supplierorganisation_id";
        public const string librarycomponenttype_id = "librarycomponenttype_id";
        public const string librarymaterial_id = "librarymaterial_id";
        public const string revisiongrp_id = "revisiongrp_id";
        public const string multstriplength = "multstriplength";
        public const string cavityqt = "cavityqt";
        public const string address1 = "address1";
        public const string address2 = "address2";
        public const string address3 = "address3";
        public const string address4 = "address4";
        public const string contact = "contact";
        public const string country = "country";
        public const string faxnumber = "faxnumber";
        public const string postcode = "postcode";
        public const string telephonenumber = "telephonenumber";
        public const string partnumber = "partnumber";
        public const string replacedby = "replacedby";
        public const string latest = "latest";
        public const string specification = "specification";
        public const string partstatus = "partstatus";
        public const string striplength = "striplength";
        public const string unitofmeasure = "unitofmeasure";
        public const string userf1 = "userf1";
        public const string userf2 = "userf2";
        public const string userf3 = "userf3";
        public const string userf4 = "userf4";
        public const string userf5 = "userf5";
        public const string version = "version";
        public const string weight = "weight";
        public const string width = "width";
        public const string sortorder = "sortorder";
    }
#endif
    /// <summary>
    /// These values repeat the XmlCol members of the same names, so either class finds the same
    /// nodes.
    /// </summary>
#if DUPLICATE_COPY // XmlDeviceCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class XmlDeviceCol
    {
        public const string librarycavity_id = "librarycavity_id";
        public const string librarycavity = "librarycavity";
        public const string cavityname = "cavityname";
    }
#endif

    /// <summary>
    /// These values repeat XmlCol.librarycavity and XmlCol.cavityname.
    /// </summary>
#if DUPLICATE_COPY // XmlPlugCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class XmlPlugCol
    {
        public const string librarycavity = "librarycavity";
        public const string cavityname = "cavityname";
    }
#endif

    public class XmlWireCol
    {
        public const string librarywire = "librarywire";
        public const string librarywirespec_id = "librarywirespec_id";
        public const string csa = "csa";
        public const string wirespec = "wirespec";
        /// <summary>
        /// The value is spelled as written, and a lookup matches only this exact spelling.
        /// </summary>
        public const string wirusual = "wirusual";
        public const string materialcode = "materialcode";
        public const string colorcode = "colorcode";
        public const string colordefinition = "colordefinition";
        public const string outsidediameter = "outsidediameter";
    }

#if DUPLICATE_COPY // XmlUserpropCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class XmlUserpropCol
    {
        /// <summary>
        /// The text is matched as written, including the spaces, and does not follow the member
        /// name. InsertionSound's value reads "Clamping Sound". ConnectionType, ConnectorType and
        /// ConnType are distinct keys.
        /// </summary>
        public const string ConnectionType = "Connection Type";
        public const string ConnectorType = "Connector Type";
        public const string ConnType = "Conn Type";
        public const string InsertionForce = "Insertion Force";
        public const string InsertionSound = "Clamping Sound";
        public const string WaterProof = "Waterproof";
    }
#endif

    public class ManualCol
    {
        /// <summary>
        /// TRUE is upper case and differs from TFCol.True under an ordinal comparison. T has the
        /// same text as TFCol.T.
        /// </summary>
        public const string TRUE = "TRUE";
        public const string T = "T";
        public const string V = "V";
        public const string Empty = "";
    }

    public class ConvertCol
    {
        /// <summary>
        /// Each member's text equals its name. SubMaterial1 to SubMaterial3 are numbered from one.
        /// </summary>
        public const string Dir = "Dir";
        public const string Grp = "Grp";
        public const string Connector = "Connector";
        public const string Tube = "Tube";
        public const string TubeLen = "TubeLen";
        public const string Clip = "Clip";
        public const string Cavity = "Cavity";
        public const string Seal = "Seal";
        public const string Terminal = "Terminal";
        public const string Strip = "Strip";
        public const string Manual = "Manual";
        public const string BeforeCrimp = "BeforeCrimp";
        public const string SubMaterial1 = "SubMaterial1";
        public const string SubMaterial2 = "SubMaterial2";
        public const string SubMaterial3 = "SubMaterial3";
    }

    public class MultipleCol
    {
        /// <summary>
        /// This is a double constant, so arithmetic with it is floating point. For example, 2 *
        /// TapeMultiple gives 7.0 with no truncation. Being const, its value is compiled into
        /// callers.
        /// </summary>
        public const double TapeMultiple = 3.5;
    }

    /// <summary>
    /// Domain keys are compared as text. Only DEFAULT differs in case from the others.
    /// </summary>
    public class DomainCol
    {
        public const string DATAPORTAL = "DATAPORTAL";
        public const string BETATEST = "BETATEST";
        public const string ZALVIRIO = "ZALVIRIO";
        /// <summary>
        /// DEFAULT is lower case while the other domains are upper case. An ordinal, case-sensitive
        /// comparison tells them apart by case.
        /// </summary>
        public const string DEFAULT = "default";
    }

    public class Division
    {
        /// <summary>
        /// None, Bulb and Acc are fixed text, while the other divisions come from the localizer. A
        /// comparison against a division therefore depends on the active language only for the
        /// localized members.
        /// </summary>
        public static string None = string.Empty;
        /// <summary>
        /// Division members are static fields, not constants. The localized ones are read from the
        /// menu localizer once, when the class is first touched, so a language switched later does
        /// not change them. If the localizer throws here, the class fails to initialize and every
        /// later access to Division fails too.
        /// </summary>
        public static string Assembly = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)537);
        public static string Blending = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption	((LocalizationPackage.MenuStrings)538);
        public static string Compress = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption	((LocalizationPackage.MenuStrings)539);
        public static string CircuitCheck = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)540);
        public static string Bulb = "BULB";
        public static string Acc = "ACC";
        public static string DvGeneralWire = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)541);
        public static string DvSachool1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)542);
        public static string DvSachool2 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)543);
    }

    public class TFCol
    {
        /// <summary>
        /// True and False match the text that bool.ToString() produces, and bool.Parse accepts
        /// them. T and F are short forms that bool.Parse does not accept.
        /// </summary>
        public const string True = "True";
        public const string False = "False";
        public const string T = "T";
        public const string F = "F";
    }

    public class WaterproofCol
    {
        /// <summary>
        /// W and P are single-letter codes compared as strings.
        /// </summary>
        public const string W = "W";
        public const string P = "P";
    }

    public class PlateCol
    {
        /// <summary>
        /// Plating codes are single characters. Gold and Silver use the symbols "*" and "@" rather
        /// than letters, so code that treats them as wildcards or address characters would misread
        /// them.
        /// </summary>
        public const string Gold = "*";
        public const string Silver = "@";
        public const string Bronze = "B";
        public const string Al = "U";
    }

    public class DrcCol
    {
        /// <summary>
        /// These captions are loaded once, at type initialization, like those in Division. Name
        /// uses the same menu string as Col.Name, so both headings always show the same text.
        /// </summary>
        public static string Category = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)488);
        public static string Name = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)620);
        public static string Msg = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)616);
        public static string ObjType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)809);
        /// <summary>
        /// Space, ObjId, RefVal and RowId are constants. Their values are compiled into every
        /// caller, so a changed value only takes effect in assemblies that are rebuilt.
        /// </summary>
        public const string Space = " ";
        public const string ObjId = "ObjId";
        public const string RefVal = "RefVal";
        public const string RowId = "RowId";
    }

    public class Col
    {
        /// <summary>
        /// These static captions are fixed when Col is first used. Being non-const and not
        /// readonly, they cannot serve as switch case labels or attribute arguments, and any code
        /// may reassign them.
        /// </summary>
        public static string No = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)623);
        public static string Length = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)272);
        public static string EditUser = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)548);
        public static string Name = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)620);
        public static string OperationStatus = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)634);
        public static string EditTime = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)549);
        public const string LibraryId = "LibraryId";
    }

#if DUPLICATE_COPY // ReportCaption builds from 009_CircuitDesignPackage/src/Data/ReportColumn.cs
    public class ReportCaption
    {
        /// <summary>
        /// ReportCaption mixes constants with captions that are localized once at type
        /// initialization. Only the constants stay the same across languages, so code that finds a
        /// column by header text works in every language only with the constants.
        /// </summary>
        public static string ItemNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)686);
        public const string Domain = "Domain";
        public const string S_NO = "NO";
        public const string S_DIVISION = "DIVISION";
        public const string S_SUBNO = "SUB NO.";
        public static string SUBGROUP = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)687);
        public const string S_Name = "Name";
        public const string S_SQ = "SQ";
        public const string S_Color = "Color";
        public const string S_Length = "Length";
        public const string S_StripLeft = "Left";
        public const string S_StripRight = "Right";
        public static string WireNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)688);
        public static string WireName = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)689);
        public static string Length = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)758);
        public static string From = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)690);
        public static string FromConnector = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)691);
        public static string FromCavity = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)692);
        public static string FromTerminal = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)693);
        public static string FromSeal = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)694);
        public static string FromStrip = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)695);
        public static string FromManual = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)696);
        public static string FromBeforeCrimp = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)697);
        public static string To = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)698);
        public static string ToConnector = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)699);
        public static string ToCavity = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)700);
        public static string ToTerminal = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)701);
        public static string ToSeal = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)702);
        public static string ToStrip = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)703);
        public static string ToManual = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)704);
        public static string ToBeforeCrimp = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)705);
        public static string TUBE = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)706);
        public static string INSERT = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)707);
        public static string LeftStrip = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)708);
        public static string RightStrip = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)709);
        public static string LHEIGHT = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)710);
        public static string LINSULATION = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)711);
        public static string RHEIGHT = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)712);
        public static string RINSULATION = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)713);
        public static string LWMIN = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)714);
        public static string LWMAX = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)715);
        public static string LIMIN = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)716);
        public static string LIMAX = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)717);
        public static string RWMIN = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)718);
        public static string RWMAX = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)719);
        public static string RIMIN = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)720);
        public static string RIMAX = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)721);
        /// <summary>
        /// S_TerminalLeftManual and S_TerminalRightManual hold the same text, and so do
        /// S_TerminalLeft, S_StripLeft and S_BeforeCrimpLeft, and likewise the Right members. A
        /// dictionary or header lookup keyed by these values would see one key for several columns.
        /// </summary>
        public const string S_TerminalLeftManual = "수동(V)";
        public const string S_TerminalLeft = "Left";
        public const string S_TerminalRightManual = "수동(V)";
        public const string S_TerminalRight = "Right";
        public const string S_G1 = "G1";
        public const string S_G2 = "G2";
        public const string S_G3 = "G3";
        public const string S_G4 = "G4";
        public const string S_G5 = "G5";
        public const string S_G6 = "G6";
        public const string S_BeforeCrimpLeft = "Left";
        public const string S_BeforeCrimpRight = "Right";
        public const string S_Tube = "TUBE";
        public const string S_INSERT = "INSERT(V)";
        public const string ErpRev = "Rev";
        public const string SeqNo = "No.(Seq)";
        public const string Grp1 = "Grp1";
        public const string Grp2 = "Grp2";
        public const string CircuitNoFrom = "From (Circuit No.)";
        public const string CircuitNoTo = "To (Circuit No.)";
        public const string TwistNo = "No.(Twist)";
        public const string WireCd = "WIRE_CD";
        public const string WName = "Name";
        public const string WSQ = "SQ";
        public const string WColor = "COLOR";
        public const string WLen = "LEN";
        public const string TerminalManual = "수동";
        public const string TerminalID = "ID";
        public const string TerminalName = "Terminal";
        public const string TerminalINS = "사출 후";
        public const string TerminalStrip = "Strip";
        public const string TerminalCCH = "CCH";
        /// <summary>
        /// The four allowance captions are all the same string. Columns that use them cannot be
        /// told apart by header text alone, only by position or by the neighbouring CCH, CCW, ICH
        /// or ICW header.
        /// </summary>
        public const string TerminalCCHAllowance = "공차";
        public const string TerminalCCW = "CCW";
        public const string TerminalCCWAllowance = "공차";
        public const string TerminalICH = "ICH";
        public const string TerminalICHAllowance = "공차";
        public const string TerminalICW = "ICW";
        public const string TerminalICWAllowance = "공차";
        public static string INS1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)753);
        public static string INS2 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)754);
        public static string INS_L = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)755);
        public static string INS_R = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)756);
        public static string Division = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)757);
        public const string beforeCrimpFromSeal = "LEFT(SEAL)";
        public const string beforeCrimpToSeal = "RIGHT(SEAL)";
        public const string beforeCrimpTUBE1 = "TUBE1";
        public const string beforeCrimpTUBE2 = "TUBE2";
        public const string beforeCrimpTUBE3 = "TUBE3";
        public const string TUBELEN = "->LEN";
        public static string FromSubMaterial1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)722);
        public static string FromSubMaterial2 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)723);
        public static string FromSubMaterial3 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)724);
        public static string ToSubMaterial1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)725);
        public static string ToSubMaterial2 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)726);
        public static string ToSubMaterial3 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)727);
        public static string JointG1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)728);
        public static string JointG2 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)729);
        public static string JointG3 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)730);
        public static string JointG4 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)731);
        public static string JointG5 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)732);
        public static string JointG6 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)733);
        public static string JointG7 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)734);
        public static string JointG8 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)735);
        public static string JointG9 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)736);
        public static string JointG10 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)737);
        public static string JointG11 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)738);
        public static string JointG12 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)739);
        public static string JointG13 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)740);
        public static string JointG14 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)741);
        public static string JointG15 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)742);
        public static string JointG16 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)743);
        public static string JointG17 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)744);
        public static string JointG18 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)745);
        public static string JointG19 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)746);
        public static string JointG20 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)747);
        public static string JointG21 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)748);
        public static string JointG22 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)749);
        public static string JointG23 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)750);
        public static string JointG24 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)751);
        public static string JointG25 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)752);

        /// <summary>
        /// Several constants here are Korean text. The source file must keep an encoding that
        /// preserves them, or the headers change silently.
        /// </summary>
        public const string facility = "설비명";
        public const string Grp = "Grp";
        public const string ErpTUBE = "TUBE";
        public const string CONNECTOR = "CONNECTOR";
        public const string CLIP = "CLIP";
        public const string RETN = "RETN";
        public const string TPA = "TPA";
        public const string CAVNO = "CAV NO";
        public const string CAVEA = "CAV EA";
        public const string acc1Cd = "ACC CD (1)";
        public const string acc2Cd = "ACC CD (2)";
        public const string acc3Cd = "ACC CD (3)";
        public const string acc4Cd = "ACC CD (4)";
        public const string accQty = "소요량";
        public const string BULB = "BULB";
        public const string INSERTNO = "INSERT NO";
        public const string FUNCTION = "FUNCTION";
        public const string DIV1 = "공정1";
        public const string DIV2 = "공정2";
        public const string DIV3 = "공정3";
        public const string DIV4 = "공정4";
        /// <summary>
        /// These three captions are resolved once, on first use of ReportCaption, like the other
        /// static members.
        /// </summary>
        public static string PartNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)148); // 부품 번호
        public static string Qty = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)759); // 수량
        public static string PartRev = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption((LocalizationPackage.MenuStrings)760); // Rev.
    }
#endif
    
}

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// The members repeat the text of the WireListCol members with the same names, plus PARENT.
    /// Code that reads a logic report with WireListCol names relies on these values staying equal.
    /// </summary>
    public class LogicReportCol
    {
        public const string HARN = "HARN";
        public const string WIRE = "WIRE";
        public const string SQUA = "SQUA";
        public const string COL = "COL";
        public const string MAT = "MAT";
        public const string FROM_CONNECTOR = "FROM_CONNECTOR";
        public const string PIN_ID1 = "PIN_ID1";
        public const string T1 = "T1";
        public const string TO_CONNECTOR = "TO_CONNECTOR";
        public const string PIN_ID2 = "PIN_ID2";
        public const string T2 = "T2";
        public const string APPCODE = "APPCODE";
        public const string Pair = "Pair";
        public const string WireType = "WireType";

        public const string FROM_CONN_LIBID = "FROM_CONN_LIBID";
        public const string TO_CONN_LIBID = "TO_CONN_LIBID";
        public const string MULTICORE_LIBID = "MULTICORE_LIBID";

        public const string PARENT = "PARENT";

    }
}
