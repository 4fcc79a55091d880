/*
 * Loads BOM rows from the source path through ExcelUploader.GetBomExcel, keeping a second path
 * beside it from construction. A null or empty source path gives null rather than an empty list,
 * so callers must check for null before using the result.
 */
using System.Collections.Generic;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPackage.Report.Compare
{
    public class CompareBomProcessor
    {
        #region Constants
        private const string ERROR_PARTNUMBER = "PartNumber 다름.";
        private const string ERROR_DESCRIPTION = "Description 다름.";
        private const string ERROR_MANUFACTURER = "Manufacturer 다름.";
        private const string ERROR_QTY = "Qty값 다름.";
        private const string ERROR_UNIT = "UNIT 다름.";
        #endregion
        #region fields
        string _srcPath;
        string _drcPath;
        #endregion
        #region ctor
        public CompareBomProcessor(string srcPath, string drcPath)
        {
            // Both paths are stored exactly as given; no existence check is made here.
            _srcPath = srcPath;
            _drcPath = drcPath;
        }
        #endregion
        #region public methods
        public List<CompareBom> GetSrcData()
        {
            if (string.IsNullOrEmpty(_srcPath)) return null;

            return ExcelUploader.GetBomExcel(_srcPath);
        }
        #endregion
    }
    

    

}
