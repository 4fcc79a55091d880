/*
 * String constants for symbol categories, a root folder manager id and two detail keys, so code
 * can store and compare these names without repeating literals.
 */
namespace CircuitDesignPackage.Document
{
    public class SymbolCategories
    {

        public const string Connector = "Connector";
        public const string Pin = "Pin";
        public const string Wire = "Wire";
        public const string Device = "Device";

        public const string ECO = "ECO";

        public const string Default = "Default";

        public const string RootFolderMgrId = "SymbolFolderMgrId";

        public const string Connector_detail = "Connector_detail";
        public const string Wire_detail = "Wire_detail";
    }
}
