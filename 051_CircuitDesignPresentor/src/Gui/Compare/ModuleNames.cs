/*
 * String constants for module names, error sheet types and report names; TypeNames values are the
 * exact strings that ErrorPack.ExistError compares against.
 */
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.Compare
{
    public class ModuleNames
    {
        public const string L = "LOGIC";
        public const string M = "MFG";
    }

    public class TypeNames
    {
        public const string Wire = "Wire";
        public const string Conn = "Connector";
        public const string PN = "PartNumber";
    }
    public class RptNames
    {
        public const string Wire = "WireList";
        public const string Conn = "ConnectorList";
        public const string PN = "PartNumberList";
    }
        
}
