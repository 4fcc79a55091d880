/*
 * Defines attribute keys as string constants, each equal to its constant's name except the two
 * joint entries. Because they are const, the values are built into calling assemblies at compile
 * time, so changing one means rebuilding those callers.
 */
namespace CircuitDesignPackage.Entity
{
    public class AttributeNames
    {
        public const string Init = "Init";
        public const string Name = "Name";
        public const string Number = "Number";
        public const string Plate = "Plate";
        public const string Type = "Type";
        /// <summary>
        /// OffPage, OffPage1 and OffPage2 are three separate keys, and a lookup under one does not
        /// find the others.
        /// </summary>
        public const string OffPage = "OffPage";
        public const string OffPage1 = "OffPage1";
        public const string OffPage2 = "OffPage2";
        public const string ObjSymbol = "ObjSymbol";
        public const string Library = "Library";
        public const string LibraryId = "LibraryId";
        public const string Revision = "Revision";
        public const string Material = "Material";
        public const string CSA = "CSA";
        public const string Color = "Color";
        public const string No = "No";
        public const string PartNo = "PartNo";
        public const string CustomerNo = "CustomerNo";
        public const string SerialNo = "SerialNo";
        public const string Manufacturer = "Manufacturer";
        public const string DevInternalSymbol = "DevInternalSymbol";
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
        /// The value has no JOINT_ prefix, so code matching stored keys by text must use
        /// "MAIN_CIRCUIT".
        /// </summary>
        public const string JOINT_MAIN_CIRCUIT = "MAIN_CIRCUIT";
        public const string LEFT_STRIP = "LEFT_STRIP";
        public const string RIGHT_STRIP = "RIGHT_STRIP";
        /// <summary>
        /// As above, the stored key is "BRIDGE_CIRCUIT".
        /// </summary>
        public const string JOINT_BRIDGE_CIRCUIT = "BRIDGE_CIRCUIT";
        public const string TERMINAL = "TERMINAL";
        public const string WIRESEAL = "WIRESEAL";
    }
}
