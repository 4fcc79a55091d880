// Written from its callers because no file of the tree held it in this assembly
// (CircuitDesignPresentor's Gui/Compare/CellPoint.cs is its relative in another assembly): the
// row and column of a sheet cell, as DesignDataExcelInput and CompareBomProcessor find header
// cells with it (new CellPoint(row, column), then read and move cp.Row and cp.Column).
namespace WiringSystem.Presentor.Tool
{
    public class CellPoint
    {
        /// <summary>
        /// Row and column are stored as given, with no range or sign checks.
        /// </summary>
        public CellPoint(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; set; }
        public int Column { get; set; }
    }
}
