/*
 * Models a layout area as a grid of cells, each with pixel bounds and an occupied flag, and
 * reserves vertical or horizontal runs of free cells for a Connector. The isPossible methods walk
 * from a start cell, adding each cell's size plus a gap between cells, until the requested length
 * is reached or a blocking cell ends the walk. The Do methods repeat the same walk but mark each
 * cell occupied without checking it, then copy the run's row and column span and its top-left
 * point into the connector. A column index selects the same column in every row.
 */
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.AutoArrage {
    public class ArrageRect {
        public List<CellRow> Rows { get; set; }
        /// <summary>
        /// Index of the last row, or -1 when there are no rows.
        /// </summary>
        public int EndRow {
            get {
                return Rows.Count - 1;
            }
        }
        /// <summary>
        /// Reads the first row's cell count, so every row is taken to have the same number of
        /// cells; returns -1 when there are no rows.
        /// </summary>
        public int EndCol {
            get {
                if(Rows.Count > 0) {
                    var row = Rows.First();
                    return row.Cells.Count - 1;
                }
                return -1;
            }
        }
        /// <summary>
        /// Bottom edge of the first cell in the last row; returns 0 when Rows is null, empty or
        /// holds only one row.
        /// </summary>
        public int Height {
            get {
                if(Rows != null && Rows.Count > 0 && EndRow > 0) { 
                    var lastRow = Rows.Last();
                    if(lastRow.Cells != null && lastRow.Cells.Count > 0) {
                        var cell = lastRow.Cells.First();
                        return cell.toY;
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// Right edge of the last cell in the first row; like Height, this is 0 unless there are at
        /// least two rows.
        /// </summary>
        public int Width {
            get {
                if (Rows != null && Rows.Count > 0 && EndRow > 0) {
                    var firstRow = Rows.First();
                    if (firstRow.Cells != null && firstRow.Cells.Count > 0) {
                        var cell = firstRow.Cells.Last();
                        return cell.toX;
                    }
                }
                return 0;
            }
        }

        public ArrageRect() {
            Rows = new List<CellRow>();
        }

        /// <summary>
        /// Adds up the heights of consecutive unoccupied cells in column startCell, starting at
        /// startRow, with space added between cells; an occupied cell ends the search with false.
        /// Example: cells 20 high, space 5 and height 40 give 20, then 20+5+20=45, so the result is
        /// true at the second row.
        /// </summary>
        public bool isPossibleVOccufied(int startRow, int startCell, int height, int space,Connector conn) {
            int currentHeight = 0;
            for (int i = startRow; i < Rows.Count; i++) {
                var valid = false;
                if(!Rows[i].Cells[startCell].occufied)
                    valid = true;
                else valid = false;
                if (valid) {
                    if (currentHeight > 0)
                        currentHeight += space;
                    currentHeight += Rows[i].Cells[startCell].Heigth;
                    if (currentHeight >= height)
                        return true;
                }
                else {
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Same walk as the overload above, without the connector argument.
        /// </summary>
        public bool isPossibleVOccufied(int startRow, int startCell, int height, int space) {
            int currentHeight = 0;
            for (int i = startRow; i < Rows.Count; i++) {
                if (!Rows[i].Cells[startCell].occufied) {
                    if (currentHeight > 0)
                        currentHeight += space;
                    currentHeight += Rows[i].Cells[startCell].Heigth;
                    if (currentHeight >= height)
                        return true;
                }
                else {
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks cells downward from startRow until the summed height with gaps reaches height,
        /// then records the span and the start cell's top-left corner on conn. If the rows run out
        /// first, the cells stay marked and conn is left unchanged.
        /// </summary>
        public void DoVOccufied(int startRow, int startCell, int height, int space,Connector conn) {
            int currentHeight = 0;
            for (int i = startRow; i < Rows.Count; i++) {
                if (currentHeight > 0)
                    currentHeight += space;
                Rows[i].Cells[startCell].occufied = true;
                currentHeight += Rows[i].Cells[startCell].Heigth;
                if (currentHeight >= height) {
                    conn.startRowPos = startRow;
                    conn.endRowPos = i;
                    conn.startColPos = startCell;
                    conn.endColPos = startCell;
                    conn.X = Rows[startRow].Cells[startCell].fromX;
                    conn.Y = Rows[startRow].Cells[startCell].fromY;
                    conn.setted = true;
                    return;
                }
            }
        }
    }

    public class CellRow {
        public List<Cell> Cells { get; set; }
        public int posY { get; set; }
        public CellRow() {
            Cells = new List<Cell>();
        }

        /// <summary>
        /// Walks right from startCell, summing widths plus space between cells; returns false as
        /// soon as a cell ends past WidthLimit or is occupied, even when that cell would complete
        /// the width. Example: width 50 with cells 30 wide and space 10 gives 30, then 70, so true
        /// at the second cell if it is free and within the limit.
        /// </summary>
        public bool isPossibleHOccufied(int startCell, int width, int WidthLimit, int space) {
            int currentWidth = 0;
            for (int i = startCell; i < Cells.Count; i++) {
                if (currentWidth > 0)
                    currentWidth += space;
                currentWidth += Cells[i].Width;
                if (Cells[i].toX > WidthLimit)
                    return false;
                if (Cells[i].occufied)
                    return false;
                if (currentWidth >= width)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Horizontal counterpart of DoVOccufied; RowIndex is only copied into conn, so it must be
        /// this row's index in Rows.
        /// </summary>
        public void DoHOccufied(int RowIndex,int startCell, int width, int space,Connector conn) {
            int currentWidth = 0;
            for (int i = startCell; i < Cells.Count; i++) {
                if (currentWidth > 0) currentWidth += space;
                Cells[i].occufied = true;
                currentWidth += Cells[i].Width;
                if(currentWidth >= width) {
                    conn.startRowPos = RowIndex;
                    conn.endRowPos = RowIndex;
                    conn.startColPos = startCell;
                    conn.endColPos = i;
                    conn.X = Cells[startCell].fromX;
                    conn.Y = Cells[startCell].fromY;
                    conn.setted = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// One grid slot; fromX/toX and fromY/toY are its pixel edges, from which Width and Heigth are
    /// derived.
    /// </summary>
    public class Cell {
        public int fromX { get; set; }
        public int toX { get; set; }
        public int fromY { get; set; }
        public int toY { get; set; }
        public bool occufied {get;set;}
        public int IntervalStep { get; set; }
        public Cell(int interval) {
            IntervalStep = interval;
        }
        /// <summary>
        /// True when this single cell is at least width wide.
        /// </summary>
        public bool isPossibleOccufied(int width) {
            if ((this.toX - this.fromX) >= width)
                return true;
            return false;
        }

        public int Width {
            get {
                return toX - fromX;
            }
        }
        public int Heigth {
            get {
                return toY - fromY;
            }
        }
    }
}
