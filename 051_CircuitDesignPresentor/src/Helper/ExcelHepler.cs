/*
 * Holds a sheet-name map keyed by integer, a list of DevExpress grid controls and a file path, all
 * passed to the constructor and kept in private fields.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper
{
    public class ExcelHepler
    {
        public ExcelHepler(Dictionary<int, string> sheetNameMap, List<GridControl> grids, string path)
        {
            _sheetNameMap = sheetNameMap;
            _grids = grids;
            _path = path;
        }
        Dictionary<int, string> _sheetNameMap;
        List<GridControl> _grids;
        string _path;
    }
}
