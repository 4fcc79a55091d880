/*
 * Holds seven string identifiers for a single diagram as plain read/write properties. Each
 * property reads and writes only its own backing field, and every field stays null until a caller
 * assigns it.
 */
namespace CircuitDesignPackage.Data
{
    public class FileDiagramImportFault
    {
        private string metaDataId;
        private string entityMgrId;
        private string connectionMgrId;
        private string schmMgrId;
        private string usageMgrId;
        private string sheetId;
        private string geomDataId;

        /// <summary>
        /// No setter checks its value, so null or empty identifiers are stored as given.
        /// </summary>
        public string MetaDataId { get { return metaDataId; } set { metaDataId = value; } }
        public string EntityMgrId { get { return entityMgrId; } set { entityMgrId = value; } }
        public string ConnectionMgrId { get { return connectionMgrId; } set { connectionMgrId = value; } }
        public string SchmMgrId { get { return schmMgrId; } set { schmMgrId = value; } }
        public string UsageMgrId { get { return usageMgrId; } set { usageMgrId = value; } }
        public string SheetId { get { return sheetId; } set { sheetId = value; } }
        public string GeomDataId { get { return geomDataId; } set { geomDataId = value; } }
    }
}
