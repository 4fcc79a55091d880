/*
 * Package names with mixed-case values, for example LOGIC is "Logic".
 */
namespace CircuitDesignPackage.Data
{
    public class PackageCol
    {
        public const string LOGIC = "Logic";
        public const string MFG = "Mfg";
        public const string SYMBOL = "Symbol";
        public const string LIBRARY = "Library";
    }
}
