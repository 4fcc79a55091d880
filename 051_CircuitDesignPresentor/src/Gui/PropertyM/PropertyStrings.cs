using System;

namespace CircuitDesignPresentor.Gui.PropertyM
{

    /// <summary>
    /// Tag and key strings. The tab names must match the keys in _tabPageMap, and Save and Refresh
    /// must match the Tag of each header button.
    /// </summary>
#if DUPLICATE_COPY // PropertyStrings builds from 010_CircuitDesignPresentor/src/Gui/PropertyM/PropertyStrings.cs
    public class PropertyStrings
    {
        public const string Refresh = "Refresh";
        public const string Save = "Save";
        public const string LogicGeneralTab = "LogicGeneralTab";
        public const string MfgGeneralTab = "MfgGeneralTab";
        public const string SymbolGeneralTab = "SymbolGeneralTab";
        public const string GraphicTab = "GraphicTab";

        public const string Key = "Key";
        public const string Name = "Name";
        public const string Value = "Value";
        public const string Visible = "Visible";
        public const string Direction = "Direction";
        public const string Pins = "Pins";
    }
#endif


    /// <summary>
    /// Property keys used to look up values by name. The strings are compared as written, so
    /// renaming a value breaks lookups even when the constant name stays the same.
    /// </summary>
    public class PropertyGridKeys
    {
        public const string Name = "Name";
        public const string Library = "Library";
        public const string HarnessCode = "HarnessCode";
        public const string OptionCode = "OptionCode";
        public const string CSA = "CSA";
        public const string EMC = "EMC";
        public const string Color = "Color";
        public const string Length = "Length";
        public const string Temperature = "Temperature";
        public const string PinPlate = "Plate";
        public const string PinType = "PinType";
        public const string PinNumber = "PinNumber";

        // Device Properties
        public const string DevLibrary = "DevLibrary";

        public const string LibraryId = "LibraryId";
        public const string PartNumber = "PartNumber";
        public const string Series = "Series";
        public const string CustomerNumber = "CustomerNumber";
        public const string InternalNumber = "InternalNumber";
        public const string Manufacturer = "Manufacturer";
        public const string PartDescription = "PartDescription";
        public const string Description = "Description";
        public const string Symbol = "Symbol";

        // Mfg Properties
        public const string Material = "Material";
        public const string SubType = "SubType";

        public const string Category = "Category";
        public const string ViewType = "ViewType";
        public const string DefaultPinName = "DefaultPinName";
        public const string PinStartNumber = "PinStartNumber";
        public const string CavityCount = "CavityCount";
        public const string Revision = "Revision";
        public const string PinName = "PinName";
        public const string InputPin = "InputPin";
        public const string OutputPin = "OutputPin";

        // Nexternal Properties
        public const string State = "State";
        /// <summary>
        /// These values contain spaces and are spelled exactly as written, typo included, so the
        /// keys only match when written character for character.
        /// </summary>
        public const string RatedVoltage = "Rated Voltage";
        public const string AllowableCurrnet = "Allowable Currnet";
        public const string UnitResistance = "Unit Resistance";
        public const string ContactResistance = "Contact Resistance";

        // Capacitor
        public const string Watt = "Watt";

        // Hardware
        public const string Type = "Type";
    }
}
