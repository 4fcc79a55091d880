namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class PropertyStrings
    {
        public const string Refresh = "Refresh";
        public const string Save = "Save";

        public const string LogicGeneralTab = "LogicGeneralTab";
        public const string MfgGeneralTab = "MfgGeneralTab";
        public const string SymbolGeneralTab = "SymbolGeneralTab";
        public const string GraphicTab = "GraphicTab";

        /// <summary>
        /// LayerManager
        /// </summary>
        public const string Key = "Key";
        public const string Name = "Name";
        public const string Value = "Value";
        public const string Visible = "Visible";

        /// <summary>
        /// Segment
        /// </summary>
        public const string Direction = "Direction";
        public const string Pins = "Pins";
        
    }

    // 설비와 FBD는 별도로 Property를 만들고 같은 정보는 같은 Key로 넣는다.
#if DUPLICATE_COPY // PropertyGridKeys builds from 051_CircuitDesignPresentor/src/Gui/PropertyM/PropertyStrings.cs
    public class PropertyGridKeys
    {
        /// <summary>
        /// MFG & FBD Terminal Part
        /// </summary>
        public const string Name = "Name";
        public const string Library = "Library";
        public const string HarnessCode = "HarnessCode";
        public const string OptionCode = "OptionCode";                     
        public const string CSA = "CSA";
        public const string Color = "Color";
        public const string Length = "Length";
        public const string Temperature = "Temperature";
        /// <summary>
        /// The constant name differs from its stored value "Plate"; lookups compare against the
        /// value.
        /// </summary>
        public const string PinPlate = "Plate"; //FBD
        public const string PinNumber = "PinNumber"; //FBD
        public const string PinType = "PinType"; //FBD

        /// <summary>
        /// MFG Terminal Library Device
        /// </summary>
        public const string DevLibrary = "DevLibrary";
        public const string LibraryId = "LibraryId";
        public const string PartName = "PartName";
        public const string PartNumber = "PartNumber";
        public const string CustomerNumber = "CustomerNumber";
        public const string Manufacturer = "Manufacturer";
        public const string Description = "Description";
        public const string Symbol = "Symbol";
        public const string Material = "Material";
        public const string SubType = "SubType";
        public const string Category = "Category";

        /// <summary>
        /// CDConst Graphic
        /// </summary>
        public const string ViewType = "ViewType";

        /// <summary>
        /// CD Generalp
        /// </summary>
        public const string DefaultPinName = "DefaultPinName";
        public const string PinStartNumber = "PinStartNumber";
        public const string SerialNumber = "SerialNumber";
        public const string CavityCount = "CavityCount";
        public const string Revision = "Revision";

        /// <summary>
        /// CD Pin
        /// </summary>
        public const string PinName = "PinName";
        public const string InputPin = "InputPin";
        public const string OutputPin = "OutputPin";

        /// <summary>
        /// Segment Wire
        /// </summary>
        public const string State = "State";
    }
#endif
}
