/*
 * Holds a row and column pair, set at construction and mutable afterward.
 */
namespace CircuitDesignPresentor.Gui.Compare
{
    class CellPoint
    {
        public CellPoint(int row,int column)
        {
            Row = row;
            Column = column;
        }
        public int Row { get; set; }
        public int Column { get; set; }
    }
}
