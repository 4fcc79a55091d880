namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// Lookups use the string values, not the constant names. Changing a value breaks matching
    /// against keys written with the old value.
    /// </summary>
    public class AttributeNames
    {
        // Default Property Names
        public const string Init = "Init";
        public const string Name = "Name";
        public const string Number = "Number";
        public const string Plate = "Plate";
		public const string Type = "Type";
		
		// Default Symbol Attribute
		public const string OffPage = "OffPage";
		public const string OffPage1 = "OffPage1";
		public const string OffPage2 = "OffPage2";
		public const string ObjSymbol = "ObjSymbol";
		public const string Library = "Library";
		public const string LibraryId = "LibraryId";
		public const string Revision = "Revision";
		
		// Default Wire Attribute
		public const string Material = "Material";
		public const string CSA = "CSA";
		public const string EMC = "EMC";
        public const string Color = "Color";
        public const string No = "No";
        /// <summary>
        /// Here the value differs from the constant name: PartNumber is "SerialNo" and Series is
        /// "PartNo".
        /// </summary>
        public const string PartNumber = "SerialNo";
        public const string Series = "PartNo";
        public const string CustomerNumber = "CustomerNo";
        public const string InternalNumber = "InternalNumber";
		public const string PartDescription = "PartDescription";
        public const string Manufacturer = "Manufacturer";
		public const string DevInternalSymbol = "DevInternalSymbol";
        /// <summary>
        /// Some values contain spaces, so they must be matched exactly as written.
        /// </summary>
        public const string RatedVoltage = "Rated Voltage";
        public const string AllowableCurrnet = "Allowable Currnet";
        public const string UnitResistance = "Unit Resistance";
        public const string ContactResistance = "Contact Resistance";
        public const string Watt = "Watt";
        public const string Order = "Order";
        public const string SpecSymbol = "SpecSymbol";
        public const string SubMaterial = "SubMaterial";
        public const string DataTable = "DataTable";
        public const string LeaderLine = "LeaderLine";
        public const string DimensionLine = "DimensionLine";
		
		public const string HarnessCode = "HarnessCode";
		public const string Length = "Length";
		public const string Option = "Option";
		public const string Description = "Description";
		
		public const string TapeMatMet = "TapeMatMet";
		public const string TML_COMPRESS_MAN = "TML_COMPRESS_MAN";
		public const string BEFORE_CRIMP = "BEFORE_CRIMP";
		public const string HEAT_SHRINK_TUBE = "HEAT_SHRINK_TUBE";
		/// <summary>
		/// The JOINT_ prefix appears only in the constant names, not in the values.
		/// </summary>
		public const string JOINT_MAIN_CIRCUIT = "MAIN_CIRCUIT";
		public const string LEFT_STRIP = "LEFT_STRIP";
		public const string RIGHT_STRIP = "RIGHT_STRIP";
		public const string JOINT_BRIDGE_CIRCUIT = "BRIDGE_CIRCUIT";
		public const string TERMINAL = "TERMINAL";
		public const string WIRESEAL = "WIRESEAL";
    }

    /// <summary>
    /// Localized display captions for the main wire and symbol properties.
    /// </summary>
#if DUPLICATE_COPY // PropertyNames builds from 009_CircuitDesignPackage/src/Entity/PropertyNames.cs
    public class PropertyNames
    {
        public string Name { get; set; }
        public string HarnessCode { get; set; }
        public string Option { get; set; }
        public string Description { get; set; }
        public string Plate { get; set; }
        public string Material { get; set; }
        public string Color { get; set; }
        public string CSA { get; set; }
        private Localization.MenuLocalizer _lcz;
        public PropertyNames()
        {
            // The captions are read once here, so an existing instance keeps the language that was
            // active when it was created.
            _lcz = Localization.LocalizerUtil.GetMenuLocalizer();
            Name = _lcz.GetCaption(LocalizationPackage.MenuStrings.Name);
            HarnessCode = _lcz.GetCaption(LocalizationPackage.MenuStrings.HarnessCode);
            Option = _lcz.GetCaption(LocalizationPackage.MenuStrings.PreOptionNumber);
            Description = _lcz.GetCaption(LocalizationPackage.MenuStrings.Description);
            Plate = _lcz.GetCaption(LocalizationPackage.MenuStrings.Plate);
            Material = _lcz.GetCaption(LocalizationPackage.MenuStrings.Material);
            Color = _lcz.GetCaption(LocalizationPackage.MenuStrings.ColorCode);
            CSA = _lcz.GetCaption(LocalizationPackage.MenuStrings.CrossSectionalArea);

        }

    }
#endif
}
