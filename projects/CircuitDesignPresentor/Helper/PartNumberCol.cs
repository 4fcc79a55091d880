// Written for this build because no file of the tree holds it: the column indices of the part number
// sheet that 010 ExcelUploader.UploadExcelAboutPartNumber reads (068 PartTableController uploads it).
// The option columns start at index 2, so the part number and its description are columns 0 and 1.
namespace CircuitDesignPresentor.Helper
{
    public static class PartNumberCol
    {
        public const int ColIdxPartNo = 0;
        public const int ColIdxDesc = 1;
    }
}
