/*
 * Defines the tag names shared across the harness code as public static readonly strings, so
 * callers refer to a field instead of repeating the literal. Most values spell the field name
 * exactly. A few differ in case, punctuation or word order, and those are noted at their fields,
 * since a lookup must use the value rather than the name.
 */
namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// The class holds no instance state; its public constructor creates an object with nothing in
    /// it, and every tag is read from the static fields.
    /// </summary>
    public class HarnessTags
    {
        public HarnessTags() { }

        /// <summary>
        /// Because these are static readonly rather than const, callers read the value at run time
        /// from this class instead of having it copied into their own compiled code.
        /// </summary>
        public static readonly string VirtualLength = "VirtualLength";
        public static readonly string TappingMaterial = "TappingMaterial";
        public static readonly string TappingMaterialAnnotation = "TappingMaterialAnnotation";
        public static readonly string TappingMethod = "TappingMethod";
        public static readonly string OptionExpression = "OptionExpression";
        public static readonly string JointLength = "JointLength";
        public static readonly string JointTube = "JointTube";
        public static readonly string JointOption = "JointOption";
        public static readonly string ClipSectionA = "ClipSectionA";
        public static readonly string ClipSectionB = "ClipSectionB";
        public static readonly string ClipCode = "ClipCode";
        public static readonly string ClipInternalNumber = "ClipInternalNumber";
        public static readonly string ClipAnnotation = "ClipAnnotation";
        public static readonly string ClipImage = "ClipImage";
        public static readonly string PartNumber = "PartNumber";
        public static readonly string CircuitSqColor = "CircuitSqColor";
        public static readonly string CircuitOthers = "CircuitOthers";
        public static readonly string CircuitOptionText = "CircuitOptionText";
        public static readonly string Slot = "Slot";
        public static readonly string AdjLength = "AdjLength";
        public static readonly string CircuitReference = "CircuitReference";
        public static readonly string CircuitBlock = "CircuitBlock";
        public static readonly string ConnectorOption = "ConnectorOption";
        public static readonly string ConnectorSubmaterial = "ConnectorSubmaterial";
        public static readonly string OilInternalNumber = "OilInternalNumber";
        public static readonly string Qty = "Qty";
        public static readonly string TerminalColorBlock = "TerminalColorBlock";
        public static readonly string TappingMaterialOption = "TappingMaterialOption";
        public static readonly string TerminalDirection = "TerminalDirection";
        /// <summary>
        /// The value keeps the lowercase prefix of the field name.
        /// </summary>
        public static readonly string dtCheckBox = "dtCheckBox";
        public static readonly string SeriesName = "SeriesName";
        public static readonly string BundleInfo = "BundleInfo";
        public static readonly string GrommetProtector = "GrommetProtector";
        public static readonly string SubMaterialOption = "SubMaterialOption";
        public static readonly string Image = "Image";
        public static readonly string CircuitLink = "CircuitLink";
        public static readonly string ConnectorLink = "ConnectorLink";
        /// <summary>
        /// The value is all lowercase "basetape", unlike the field name BaseTape, so a lookup by
        /// text must use the lowercase form.
        /// </summary>
        public static readonly string BaseTape = "basetape";
        public static readonly string MarkingTape = "MarkingTape";
        public static readonly string ConnectorRelation = "ConnectorRelation";
        public static readonly string NoneTappingApply = "NoneTappingApply";	
        public static readonly string Segment = "Segment";

        /// <summary>
        /// This group of uppercase keys have values identical to their names.
        /// </summary>
        public static readonly string COVER = "COVER";
        public static readonly string LEVER = "LEVER";
        public static readonly string CLIP = "CLIP";
        public static readonly string RETAINER = "RETAINER";
        public static readonly string CAP = "CAP";
        public static readonly string ETC = "ETC";
        /// <summary>
        /// The field BAR holds "S/BAR", with a prefix and slash not present in the name.
        /// </summary>
        public static readonly string BAR = "S/BAR";
        /// <summary>
        /// The value puts the digits first, "025TAPTERMINAL", the reverse of the field name's
        /// order.
        /// </summary>
        public static readonly string TAPTERMINAL025 = "025TAPTERMINAL";     
        public static readonly string HoldDirection = "HoldDirection";
        public static readonly string MOLDINGDIRECTION = "MOLDINGDIRECTION";
        public static readonly string WIREDIRECTION = "WIREDIRECTION";
        public static readonly string FAULTYASSEMBLYPREVENTION = "FAULTYASSEMBLYPREVENTION";
        public static readonly string ENDJIG = "ENDJIG";

        /// <summary>
        /// These three values are lowercase, while the field names begin with a capital letter.
        /// </summary>
        public static readonly string Tape1mat = "tape1mat";
        public static readonly string Tape2mat = "tape2mat";
        public static readonly string Tape3mat = "tape3mat";

        /// <summary>
        /// These keys keep their underscores and suffixes in the value exactly as in the field
        /// name.
        /// </summary>
        public static readonly string LEDController = "LEDController";
        public static readonly string CommonInterface_kimil = "CommonInterface_kimil";
        public static readonly string MultiConnector_kimil_20CH = "MultiConnector_kimil_20CH";
        public static readonly string MultiConnector_kimil_10CH = "MultiConnector_kimil_10CH";    
        public static readonly string SecondInterface_circuit = "SecondInterface_circuit";  
        public static readonly string FirstInterface_circuit_80P = "FirstInterface_circuit_80P";    
        public static readonly string FirstInterface_circuit_160P = "FirstInterface_circuit_160P";
        public static readonly string ConnectorCircuitCheckJig = "ConnectorCircuitCheckJig";
        public static readonly string EarthCheckJig = "EarthCheckJig";    
        public static readonly string ClipCheckJig_horizontal = "ClipCheckJig_horizontal";    
        public static readonly string ClipCheckJig_vertical = "ClipCheckJig_vertical";

        public static readonly string Manual = "Manual";
        public static readonly string FBDTemplate = "FBDTemplate";
        public static readonly string TemplatePartNumber = "TemplatePartNumber";
        public static readonly string CircuitNumberTextF = "CircuitNumberTextF";
        public static readonly string SQ022 = "SQ022";        
        public static readonly string ClipPerforationLocation = "ClipPerforationLocation";
        /// <summary>
        /// The field Sequence holds "Seq.", an abbreviation ending in a period.
        /// </summary>
        public static readonly string Sequence = "Seq.";
        public static readonly string TableExpression = "TableExpression";
        /// <summary>
        /// These three values use the "it_sm_" prefix and lowercase words, unlike their field
        /// names.
        /// </summary>
        public static readonly string ItDescription = "it_sm_description";
        public static readonly string ItInternalnumber = "it_sm_internalnumber";
        public static readonly string ItExpression = "it_sm_expression";
        public static readonly string Cavity = "Cavity";
        public static readonly string Location = "Location";
        public static readonly string InternalNumber = "InternalNumber";
        /// <summary>
        /// ManufacturerNumber and ManufactureNumber are separate keys with different text, so an
        /// entry stored under one is not found through the other.
        /// </summary>
        public static readonly string ManufacturerNumber = "ManufacturerNumber";
        public static readonly string ManufactureNumber = "ManufactureNumber";
        /// <summary>
        /// The value is the word "Blank", not an empty string.
        /// </summary>
        public static readonly string Blank = "Blank";
        public static readonly string ShrinkTube = "ShrinkTube";
        public static readonly string PlateMaterial = "PlateMaterial";
        public static readonly string SubMaterial = "SubMaterial";
        public static readonly string Expression = "Expression";
        public static readonly string SubMaterialExpression = "SubMaterialExpression";
        public static readonly string Description = "Description";
        /// <summary>
        /// The value matches the field name exactly.
        /// </summary>
        public static readonly string ConnectorNumber = "ConnectorNumber";        
    }
}
