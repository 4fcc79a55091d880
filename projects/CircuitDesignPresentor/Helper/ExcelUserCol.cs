// Written for this build because no file of the tree holds it: the column indices of the user sheet
// that 010 ExcelUploader.UploadExcelAboutUser reads (006 PnlUserMgr uploads it). The id is the first
// column (a row without a first cell is skipped, a row without an id too); the others follow in the
// order the uploader reads them (chosen, see README).
namespace CircuitDesignPresentor.Helper
{
    public static class ExcelUserCol
    {
        public const int ColIdxId = 0;
        public const int ColIdxPw = 1;
        public const int ColIdxName = 2;
        public const int ColIdxPhone = 3;
        public const int ColIdxEmail = 4;
    }
}
