// Written for this build because no file of the tree holds it: the column indices of the wire code
// sheet that 010 ExcelUploader.UploadExcelAboutWireCode reads. The code is the first column (a row
// without a first cell is skipped, a row without a code too); the others follow in the order of the
// table the uploader fills (code, description, unit, material, CSA, colour, min and max outside
// diameter).
namespace CircuitDesignPresentor.Helper
{
    public static class ExcelWireCodeCol
    {
        public const int ColIdxCode = 0;
        public const int ColIdxDesc = 1;
        public const int ColIdxUnit = 2;
        public const int ColIdxMaterial = 3;
        public const int ColIdxCSA = 4;
        public const int ColIdxColor = 5;
        public const int ColIdxMinOutSideDiameter = 6;
        public const int ColIdxMaxOutSideDiameter = 7;
    }
}
