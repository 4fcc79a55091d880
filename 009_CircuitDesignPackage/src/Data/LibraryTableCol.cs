/*
 * Library table names; these values have no trailing "@", unlike the same-named keys in
 * LibraryTreeCol, so the two sets never compare equal.
 */
namespace CircuitDesignPackage.Data
{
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
}
