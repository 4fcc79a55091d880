namespace CircuitDesignPackage.Data
{

    /// <summary>
    /// Fixed field names used for searching. These are plain literals, not localized, so they can
    /// be matched against stored data.
    /// </summary>
#if DUPLICATE_COPY // SearchTag builds from 009_CircuitDesignPackage/src/Data/SearchTag.cs
    public class SearchTag
    {
        public const string AllItem = "AllItem";
        public const string CombiNumber = "CombiNumber";
        public const string SerialNumber = "SerialNumber";
        public const string Status = "Status";
        public const string Activated = "Activated";
        public const string Discontinued = "Discontinued";

        public const string Id = "Id";
        public const string Manufacturer = "Manufacturer";
        public const string Cost = "Cost";
        public const string Domain = "Domain";
        public const string Type = "Type";
        public const string SubType = "SubType";
        public const string Page = "Page";

        public const string PartName = "PartName";
        /// <summary>
        /// The text of PartNo differs from the name of this field in letter case. Matches that
        /// depend on case use this exact text.
        /// </summary>
        public const string PartNo = "PARTNo";
        public const string PartNumber = "PartNumber";
        public const string SerialNo = "SerialNo";
        public const string Number = "Number";
        public const string Description = "Description";
        public const string Obsolete = "Obsolete";

        public const string Date = "Date";
        public const string User = "User";
        public const string Deleted = "Deleted";

    }
#endif

    /// <summary>
    /// Tree column names. The Id here is upper case, unlike SearchTag.Id and CommonCol.FixedId.
    /// </summary>
#if DUPLICATE_COPY // TreeCol builds from 009_CircuitDesignPackage/src/Data/TreeCol.cs
    public class TreeCol
    {
        public const string Id = "ID";
        public const string Name = "Name";
        public const string Permission = "Permission";
    }
#endif
    /// <summary>
    /// The const Fixed names are stable keys. The static fields are display captions, most of them
    /// localized.
    /// </summary>
    public class CommonCol
    {

        /// <summary>
        /// These consts hold the same text in every language, so they can be used as keys where the
        /// captions below cannot.
        /// </summary>
        public const string FixedId = "Id";
        public const string FixedDesignId = "DesignId";
        public const string FixedSymbolId = "SymbolId";
        public const string CheckBox = "CheckBox";

        /// <summary>
        /// Static field initializers run once, the first time the class is used. Each localized
        /// caption is therefore the one current at that moment, and a later language switch does
        /// not change it.
        /// </summary>
        public static string Selection = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Selection);
        /// <summary>
        /// These captions are plain literals and stay the same in every language.
        /// </summary>
        public static string AWG = "AWG";
        public static string SQ = "SQ";
        public static string Title = "Title";
        public static string Photo = "Photo";
        public static string Terminal = "Terminal";
        public static string WireSeal = "WireSeal";
        public static string BlankSeal = "BlankSeal";

        public static string ViewType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ViewType);
        public static string UserId = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.UserId);
        /// <summary>
        /// This localized Id is a display caption. It can differ from FixedId, so do not use it as
        /// a data key.
        /// </summary>
        public static string Id = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ID);
        public static string Name = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Name);
        public static string Category = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Category);
        public static string PropertyPhysical = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyPhysical);
        public static string PropertyElectrical = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyElectrical);
        public static string PropertyEtc = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyEtc);
        public static string PropertyCavities = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyCavities);
        public static string PropertyPins = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyPins);
        public static string PropertySubPart = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertySubPart);
        public static string PropertySubPartNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertySubPartNo);
        public static string PropertyPartType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyPartType);
        public static string Location = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Location);
        public static string Obsolete = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Obsolete);
        public static string Discontinue = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Discontinue);
        public static string ETC = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ETC);
        public static string AllowLowDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowLowDiameter);
        public static string AllowHighDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowHighDiameter);
        public static string Alias = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Alias);
        public static string Bookmark = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Bookmark);
        // grafted from the 009 copy (CommonCol.cs): Plug and Wire column captions its callers use
        public static string PartNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartNo);
        public static string PartName = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartName);
        public static string SerialNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SerialNo);
        public static string SerialName = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SerialName);
        public static string CustomerNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CustomerNo);
        /// <summary>
        /// The AllItem caption is read from the Summary string, not from a string named AllItem.
        /// </summary>
        public static string AllItem = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Summary);

        public static string PartNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartNumber);
        public static string Series = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Series);
        /// <summary>
        /// The CustomerNumber caption is read from the ClientNumber string.
        /// </summary>
        public static string CustomerNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ClientNumber);
        public static string InternalNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InternalNumber);
        public static string PartDescription = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartDescription);
        /// <summary>
        /// Not localized. The text contains a space.
        /// </summary>
        public static string PairPartNumber = "Pair PartNumber";
        public static string Pair = "Pair";
        public static string Manufacturer = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Manufacturer);
        public static string Description = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Description);
        public static string Rev = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Rev);
        public static string Type = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Type);
        public static string SubType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SubType);
        public static string PartType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartType);
        public static string Size = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Size);
        public static string Weight = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Weight);
        public static string InsertionForce = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsertionForce);
        public static string InsertionSound = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsertionSound);
        public static string LowTempRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.LowTempRange);
        public static string HighTempRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.HighTempRange);
        public static string LowHumidityRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.LowHumidityRange);
        public static string HighHumidityRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.HighHumidityRange);
        public static string WaterProofCapability = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.WaterProofCapability);
        public static string WaterProof = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.WaterProof);
        public static string Thickness = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Thickness);
        public static string Width = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Width);
        public static string Height = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Height);
        public static string Depth = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Depth);
        public static string Strip = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Strip);
        public static string SQ_L = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SQ_L);
        public static string SQ_H = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SQ_H);
        public static string CSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CSA);
        public static string EMC = "EMC";
        public static string JCSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.JCSA);
        public static string OutsideDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.OutsideDiameter);
        public static string SpecificWeight = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SpecificWeight);
        public static string Diameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Diameter);
        public static string MaxDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaxDiameter);
        public static string InsulatedThickness = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsulatedThickness);
        public static string AllowableLowTemp = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowableLowTemp);
        public static string AllowableHighTemp = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowableHighTemp);
        public static string StandardLength = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.StandardLength);
        public static string MinOutSideDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MinOutSideDiameter);
        public static string MaxOutSideDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaxOutSideDiameter);
        public static string MinCSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MinCSA);
        public static string MaxCSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaxCSA);
        public static string Unit = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Unit);
        public static string CurrentRating = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CurrentRating);
        public static string ContactResisTance = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ContactResisTance);
        public static string InsulationResistance = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsulationResistance);
        public static string DieletricStriength = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DieletricStriength);
        public static string RatedVoltage = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.RatedVoltage);
        public static string VoltageDrop = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.VoltageDrop);
        public static string ConductorResistance = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ConductorResistance);
        public static string AllowableCurrent = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowableCurrent);
        public static string Watt = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Watt);
        public static string Material = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Material);
        public static string SealType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SealType);
        public static string Plate = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Plate);
        public static string Color = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Color);
        public static string MaterialCode = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaterialCode);
        public static string Abbreviation = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Abbreviation);
        public static string Cavity = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Cavity);
        public static string CavityCount = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CavityCount);
        public static string CavityNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CavityNo);
        public static string Pin = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Pin);
        public static string PinCount = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PinCount);
        public static string PinNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PinNo);
        public static string WireNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.WireNumber);
        public static string CoreNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CoreNumber);
        public static string SubWireNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SubWireNumber);
        public static string ConnectionType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ConnectionType);
        public static string Option = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Option);
        public static string Cost = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Cost);
        public static string ConnectionCavity = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ConnectionCavity);
    }

    /// <summary>
    /// Bracketed tags are placeholders written with the brackets as part of the text. The
    /// unbracketed names are plain tag keys.
    /// </summary>
    public class TagCol
    {
        public const string ColorBlock = "[ColorBlock]";
        public const string SqText = "[SqText]";
        public const string NmText = "[NmText]";
        public const string StandardColor = "[StandardColor]";
        public const string StandardMaterial = "[StandardMaterial]";
        public const string Base = "Base";
        public const string TemplateBase = "TemplateBase";
        public const string SymbolHoleNum = "SymbolHoleNum";
        public const string SymbolHoleArea = "SymbolHoleArea";
        public const string SymbolDiagramAttributes = "SymbolDiagramAttributes";
        public const string TABLE = "TABLE";
        public const string CSOverFlowCircuits = "CSOverFlowCircuits";


        public const string Cavity = "Cavity";
        public const string Circuit = "Circuit";
        public const string Template = "Template";
        public const string Connector = "Connector";
    }

    public class TagSpliter
    {
        /// <summary>
        /// Separator written between parts of a symbol tag. The brackets and the slash are all part
        /// of the separator text.
        /// </summary>
        public const string SymbolId = "[/]";
    }

    /// <summary>
    /// Power-supply names. These texts are compared and shown exactly as written, including the
    /// "+", the spaces and the non-ASCII text in one of them.
    /// </summary>
#if DUPLICATE_COPY // IngredientNames builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class IngredientNames
    {
        public const string NONE = "NONE";
        public const string IG1 = "IG1";
        public const string IG2 = "IG2";
        public const string IG3 = "IG3";
        public const string B_PLUS = "B+";
        public const string B_PLUSONE = "B+1";
        public const string B_PLUSTWO = "B+2";
        public const string B_PLUSTHREE = "B+3";
        public const string B_PLUSFOUR = "B+4";
        public const string B_PLUSFIVE = "B+5";
        public const string B_PLUS_DARKCURRENT = "B+(암전류)";
        public const string ACC = "ACC";
        public const string SPARE = "SPARE";
        public const string AFTERMAINRLY = "AFTER MAIN RLY";
    }
#endif

    /// <summary>
    /// Short marks and wire-type names. SHIELD and TWIST are abbreviations, and the WIRE_TYPE
    /// values are the full type names.
    /// </summary>
    public class DefaultNames
    {
        public const string SHIELD = "BS";
        public const string TWIST = "T";
        public const string WIRE_TYPE_SHIELD_CORE = "ShieldCore";
        public const string WIRE_TYPE_SHIELD = "Shield";
        public const string WIRE_TYPE_TWIST = "Twist";
        public const string HYBRID_TYPE = "HybridCable";
    }
    /// <summary>
    /// The constant named Cavity holds the text "PIN", and Sym holds "Symbol". Use the constants
    /// rather than the names when matching columns.
    /// </summary>
#if DUPLICATE_COPY // PlugCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class PlugCol
    {
        public const string PartName = "PartName";
        public const string QUARIRENPartNumber = "QUARIRENPartNumber";
        public const string VenderPartNumber = "VenderPartNumber";
        public const string Cavity = "PIN";
        public const string Description = "Description";
        public const string Sym = "Symbol";
        public const string Deleted = "Deleted";
    }
#endif

    /// <summary>
    /// Wire-list field names. Each From field has a To counterpart, so the two sides of a wire are
    /// paired by name.
    /// </summary>
#if DUPLICATE_COPY // WireCol builds from 009_CircuitDesignPackage/src/Data/CommonCol.cs
    public class WireCol
    {
        public const string Harn = "Harn";
        public const string Wire = "Wire";
        public const string Mat = "Mat";
        public const string Squa = "Squa";
        public const string Color = "Color";
        public const string Option = "Option";
        public const string FromConn = "FromConnector";
        public const string FROM_DEVICE = "FROM_DEVICE";
        /// <summary>
        /// FromPin and ToPin are stored as Pin1 and Pin2, and the T fields as T1 and T2. The number
        /// marks the end of the wire.
        /// </summary>
        public const string FromPin = "Pin1";
        public const string FromT = "T1";
        public const string DEV_PIN_ID1 = "DEV_PIN_ID1";
        public const string ToConn = "ToConnector";
        public const string TO_DEVICE = "TO_DEVICE";
        public const string ToPin = "Pin2";
        public const string ToT = "T2";
        public const string DEV_PIN_ID2 = "DEV_PIN_ID2";
        public const string RowId = "RowId";
        public const string Pair = "Pair";
        public const string WireType = "WireType";
        public const string FromConnId = "FromConnId";
        public const string ToConnId = "ToConnId";
    }
#endif
}
