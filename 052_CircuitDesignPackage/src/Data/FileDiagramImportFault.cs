/*
 * Holds seven id strings as plain settable properties; the class sets no defaults and checks
 * nothing, so each starts null.
 */
namespace CircuitDesignPackage.Data
{
    public class FileDiagramImportFault
    {
        public string MetaDataId { get; set; }
        public string EntityMgrId { get; set; }
        public string ConnectionMgrId { get; set; }
        public string SchmMgrId { get; set; }
        public string UsageMgrId { get; set; }
        public string SheetId { get; set; }
        public string GeomDataId { get; set; }
    }
}
