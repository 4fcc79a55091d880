// Written for this build because no file of the tree holds it: the column indices of the connector
// list sheet that 010 ExcelUploader.UploadExcelAboutConnectorList reads (073 ConnectorListController
// uploads it). Harness and name lead as in the wire list sheet that CompareWireList reads (harness 0,
// name 1); the part numbers follow in the order the uploader reads them (chosen, see README).
namespace CircuitDesignPresentor.Helper
{
    public static class ExcelConnectorCol
    {
        public const int ColIdxHarn = 0;
        public const int ColIdxName = 1;
        public const int ColIdxPartNumber = 2;
        public const int ColIdxQuarirenPartNumber = 3;
        public const int ColIdxVendorPartNumber = 4;
    }
}
