/*
 * Holds one spreadsheet position as a mutable row and column pair.
 */
using DevExpress.XtraSpreadsheet.Utils;

namespace CircuitDesignPresentor.Gui.Report
{
    public class CellPoint
    {
        public CellPoint(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; set; }
        public int Column { get; set; }
    }
}
