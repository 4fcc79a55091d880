/*
 * Builds an undoable command that replaces a table figure with a new one that has one extra row or
 * column beside a given cell. Init copies every grid segment of the old table, shifts those at or
 * after the insert index by one cell size and stretches the crossing segments. It also works out a
 * new tag for each cell text, pointing at the new table id and the shifted row and column, and
 * queues moves for texts that shift. CreateActions wraps deleting the old table and creating the
 * new one at the same display index. Execute and undo run those actions, swap the text tags,
 * replay the moves and carry the active cell between the two tables' controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Geometry.Segment; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using GuiLabs.Undo;
using Lemonade;
using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Controller;
// using Lemonade.Utility; (no file declares this namespace)

namespace ZenbeNex.Command
{
    /// <summary>
    /// InsertCellAction 类功能描述：
    /// 1. 封装并实现还原与撤销表格增加Column或Row命令，用于支持表格增加行或列的Undo/Redo。
    /// </summary>
    public class InsertCellsAction : AbstractAction
    {
        /*************************************************************************
         *  private readonly data		
        *************************************************************************/
        private readonly ICadPresentor _cad;

        /*************************************************************************
         *  private data		
        *************************************************************************/
        private TableFigure _oldTbl = null;

        /// <summary>
        /// Built by Init with a fresh Guid as its UniqueName, so it never shares an id with the old
        /// table.
        /// </summary>
        private TableFigure _newTbl = null;

        private readonly Cell _cell = null;

        private readonly CellInsertPosition _insertPos;

        /// <summary>
        /// Keyed by the text figure ids from the old table's CellTextIds; holds only texts whose
        /// tag was found and parsed.
        /// </summary>
        private Dictionary<string, IFigure> _cellTxts = null;

        // important part: where is the text currently placed.
        private Dictionary<string, Pair<string, string>> _cellTxtTags = null;

        /// <summary>
        /// Holds the delete of the old table followed by the create of the new one; undo runs the
        /// same list.
        /// </summary>
        private List<AbstractAction> _actions = null;

        /// <summary>
        /// One MoveAction per text whose cell lies at or past the insert index, shifting it right
        /// by one cell width or down by one cell height.
        /// </summary>
        private List<AbstractAction> _cellTxtMoves = null;

        /// <summary>
        /// Active cell of the old table, refreshed on each Execute; -1 means none was active, so
        /// undo will not restore a selection.
        /// </summary>
        private int _oldCellRow = 0;
        private int _oldCellCol = 0;

        /// <summary>
        /// Active cell of the new table, first set by Init and then refreshed on each undo.
        /// </summary>
        private int _newCellRow = 0;
        private int _newCellCol = 0;

        public InsertCellsAction(ICadPresentor cad, TableFigure tbl, Cell cell, CellInsertPosition insertPos)
        {
            _cad = cad;

            _oldTbl = tbl;
            _cell = cell;
            _insertPos = insertPos;

            _cellTxts = new Dictionary<string, IFigure>();
            _cellTxtTags = new Dictionary<string, Pair<string, string>>();
            _cellTxtMoves = new List<AbstractAction>();

            // Init must run before CreateActions, because the create action wraps _newTbl, which
            // only Init builds.
            Init();
            _actions = CreateActions();
        }

        protected override void ExecuteCore()
        {
            // Runs before the actions so the old table's controller can still be found and its
            // active cell read before the table is deleted.
            UpdateNewController();

            foreach (var a in _actions)
            {
                a.Execute();
            }

            foreach (var kvPair in _cellTxts)
            {
                var txtUId = kvPair.Key;
                var txtFig = kvPair.Value;

                Pair<string, string> cellTxtTag = _cellTxtTags[txtUId];

                // SecondItem is the new tag built in Init; FirstItem is the original tag.
                txtFig.Tag = cellTxtTag.SecondItem;
            }

            // Text moves run after the table swap and the tag rewrite.
            foreach (var a in _cellTxtMoves)
            {
                a.Execute();
            }
        }

        protected override void UnExecuteCore()
        {
            // Mirrors ExecuteCore: it reads the new table's active cell first, then reverses the
            // swap, restores the original tags and undoes the moves.
            UpdateOldController();

            foreach (var a in _actions)
            {
                a.UnExecute();
            }

            foreach (var kvPair in _cellTxts)
            {
                var txtUId = kvPair.Key;
                var txtFig = kvPair.Value;

                Pair<string, string> cellTxtTag = _cellTxtTags[txtUId];

                txtFig.Tag = cellTxtTag.FirstItem;
            }

            foreach (var a in _cellTxtMoves)
            {
                a.UnExecute();
            }
        }

        private void UpdateNewController()
        {
            // Reset to -1 so a missing controller or active cell is recorded as none rather than
            // keeping stale values.
            _oldCellRow = -1;
            _oldCellCol = -1;

            TableFigureController tfController = GetTableController(_oldTbl.UniqueName);

            if ((tfController != null) && (tfController.ActivateCell != null))
            {
                _oldCellRow = tfController.ActivateCell.RowIdx;
                _oldCellCol = tfController.ActivateCell.ColIdx;
            }

            // Only selects the new table when the old one had a controller and the new active cell
            // is valid (it is -1 if the last undo found none).
            if ((tfController != null) && (_newCellRow >= 0))
            {
                _cad.SelectionService.AddFigureController(_newTbl);

                TableFigureController tableFigCtl = GetTableController(_newTbl.UniqueName);

                if (tableFigCtl != null) tableFigCtl.SetActiveCell(_newCellRow, _newCellCol);
            }
        }

        private void UpdateOldController()
        {
            _newCellRow = -1;
            _newCellCol = -1;

            TableFigureController tfController = GetTableController(_newTbl.UniqueName);

            if ((tfController != null) && (tfController.ActivateCell != null))
            {
                _newCellRow = tfController.ActivateCell.RowIdx;
                _newCellCol = tfController.ActivateCell.ColIdx;
            }

            if ((tfController != null) && (_oldCellRow >= 0))
            {
                _cad.SelectionService.AddFigureController(_oldTbl);

                TableFigureController tableFigCtl = GetTableController(_oldTbl.UniqueName);

                if (tableFigCtl != null) tableFigCtl.SetActiveCell(_oldCellRow, _oldCellCol);
            }
        }

        private TableFigureController GetTableController(string id)
        {
            // Returns null when the id is not registered or its controller is not a
            // TableFigureController.
            if (!_cad.SelectionService.FigureControllers.ContainsKey(id)) return null;

            TableFigureController ctl = _cad.SelectionService.FigureControllers[id] as TableFigureController;

            return ctl;
        }

        private List<AbstractAction> CreateActions()
        {
            int i = -1;
            var displayOrder = _cad.FigureContainer as IDisplayOrder;

            // i stays -1 when the container does not implement IDisplayOrder; otherwise both
            // actions reuse the old table's display position.
            if (displayOrder != null) i = displayOrder.IndexOf(_oldTbl);

            var actionList = new List<AbstractAction>();

            DeleteFigureAction delAction = new DeleteFigureAction(_oldTbl, _cad.FigureContainer, _cad.SelectionService, i);
            actionList.Add(delAction);

            CreateFigureAction createAction = new CreateFigureAction(_newTbl, _cad.FigureContainer, _cad.SelectionService, i);
            actionList.Add(createAction);

            return actionList;
        }

        private void Init()
        {
            int cellRow = _cell.RowIdx;
            int cellCol = _cell.ColIdx;
            double cellWidth = _cell.Boundary.Width;
            double cellHeight = _cell.Boundary.Height;

            TableInfo newTi = null;

            _oldCellRow = cellRow;
            _oldCellCol = cellCol;

            _newCellRow = cellRow;
            _newCellCol = cellCol;

            switch (_insertPos)
            {
                // Left: the new column takes index cellCol, so the chosen cell moves one column
                // right. Example: cell in column 2, new column line at 2, active cell becomes
                // column 3.
                case CellInsertPosition.Left:
                    _newCellCol = cellCol + 1;
                    newTi = GetNewTableInfo(cellCol, TableCatg.Col);
                    break;

                case CellInsertPosition.Right:
                    // Right: the new line is a copy of the line at cellCol + 1; the chosen cell
                    // keeps its index.
                    newTi = GetNewTableInfo(cellCol + 1, TableCatg.Col);
                    break;

                case CellInsertPosition.Upper:
                    _newCellRow = cellRow + 1;
                    newTi = GetNewTableInfo(cellRow, TableCatg.Row);
                    break;

                case CellInsertPosition.Below:
                    newTi = GetNewTableInfo(cellRow + 1, TableCatg.Row);
                    break;

                default:
            	    break;
            }

            // Despite its name, newRowIdx holds a column index when a column is inserted.
            int newRowIdx = newTi.Index;
            TableCatg newRowOrCol = newTi.TableCatg;

            var tis = new List<TableInfo>();

            // move1 shifts right by the cell width; move2 shifts down, as negative y, by the cell
            // height.
            Vector2D move1 = new Vector2D(cellWidth, 0);
            Vector2D move2 = new Vector2D(0, -cellHeight);

            // Maps each shifted line index from old to new (old + 1), later used to renumber cell
            // text positions.
            Dictionary<int, int> idxMap = new Dictionary<int, int>();

            foreach (var ti in _oldTbl.TableInfos)
            {
                TableCatg tc = ti.TableCatg;
                int idx = ti.Index;
                SegmentFigure seg = ti.Figure;
                SegmentFigure newSeg = seg.Copy() as SegmentFigure;

                if ((idx >= newRowIdx) && (tc == newRowOrCol))
                {
                    int preIdx = idx;

                    // move1 or move2.
                    if (tc == TableCatg.Col)
                        newSeg.Move(move1);
                    else
                        newSeg.Move(move2);

                    idx = idx + 1;
                    idxMap.Add(preIdx, idx);

                    var newTi1 = new TableInfo(idx, tc, newSeg);
                    tis.Add(newTi1);
                }
                else
                {
                    // Inserting a column widens the table, so every row line is extended at X2 by
                    // one cell width; SetBoundBoxes is called after each endpoint change.
                    if ((newRowOrCol == TableCatg.Col) && (tc == TableCatg.Row))
                    {
                        // this is a row.
                        newSeg.X2 = newSeg.X2 + cellWidth;
                        newSeg.SetBoundBoxes();
                    }

                    // change the col's height.
                    if ((newRowOrCol == TableCatg.Row) && (tc == TableCatg.Col))
                    {
                        // this is a col.
                        newSeg.Y2 = newSeg.Y2 - cellHeight;
                        newSeg.SetBoundBoxes();
                    }

                    var newTi1 = new TableInfo(idx, tc, newSeg);
                    tis.Add(newTi1);
                }
            }

            // add a new row or col in the table.
            tis.Add(newTi);
            // SortTi orders all column lines before row lines, each by ascending index.
            tis.Sort(SortTi);

            Dictionary<string, int> cellTxtIds = new Dictionary<string, int>();
            string str = ";";
            string[] splitter = { ";" };
            // tblId becomes the new table's UniqueName and is written into every rewritten text
            // tag.
            string tblId = Guid.NewGuid().ToString();

            foreach (var kvPair in _oldTbl.CellTextIds)
            {
                // Every old text id is carried into the new table, even texts skipped below.
                cellTxtIds.Add(kvPair.Key, 0);

                var txtFig = _cad.FigureContainer.FindFigure(kvPair.Key) as TextFigure;

                if (txtFig == null)
                {
                    continue;
                }

                string info = txtFig.Tag as string;

                if (string.IsNullOrEmpty(info))
                {
                    continue;
                }

                // Tags are semicolon separated; fields 2 and 3 are read as row and column,
                // matching the "TABLE;id;row;col" form written below.
                string[] infos = info.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                int tfRow = Convert.ToInt32(infos[2]);
                int tfCol = Convert.ToInt32(infos[3]);

                // Example: a row insert at index 2 maps 3 to 4, so a text tagged row 3 becomes row
                // 4, and since 4 >= 2 it is queued to move down.
                if ((newRowOrCol == TableCatg.Row) && idxMap.ContainsKey(tfRow))
                {
                    // change the cell row idx in column.
                    tfRow = idxMap[tfRow];
                }

                if ((newRowOrCol == TableCatg.Col) && idxMap.ContainsKey(tfCol))
                {
                    tfCol = idxMap[tfCol];
                }

                if ((newRowOrCol == TableCatg.Row) && tfRow >= newRowIdx)
                {
                    // insert a new row.
                    _cellTxtMoves.Add(new MoveAction(txtFig, move2));
                }

                if ((newRowOrCol == TableCatg.Col) && tfCol >= newRowIdx)
                {
                    // insert a new col.
                    _cellTxtMoves.Add(new MoveAction(txtFig, move1));
                }

                if (_cellTxtTags.ContainsKey(kvPair.Key))
                {

                    continue;
                }

                // The new tag keeps the old layout but names the new table and the remapped row
                // and column.
                string newInfo = "TABLE" + str + tblId + str + tfRow + str + tfCol;

                _cellTxts.Add(kvPair.Key, txtFig);
                _cellTxtTags.Add(kvPair.Key, new Pair<string, string>(info, newInfo));
            }

            // Exactly one of the counts grows by one, matching the insert direction.
            int newRows = _oldTbl.Rows;
            int newCols = _oldTbl.Cols;

            if (_insertPos == CellInsertPosition.Left || _insertPos == CellInsertPosition.Right)
                newCols++;
            else
                newRows++;

            _newTbl = new TableFigure(newRows, newCols, tis);
            _newTbl.UniqueName = tblId;
            // The new table keeps the old draw order and stroke style so the swap does not change
            // its appearance.
            _newTbl.Order = _oldTbl.Order;

            _newTbl.SetStrokeStyle(_oldTbl);
            _newTbl.CellTextIds = cellTxtIds;
        }

        private TableInfo GetNewTableInfo(int idx, TableCatg tc)
        {
            // Copies the segment so the inserted line does not share a figure with the old table.
            TableInfo ti = _oldTbl.GetTableInfo(idx, tc);
            TableInfo newTi = new TableInfo(ti.Index, ti.TableCatg, ti.Figure.Copy() as SegmentFigure);

            return newTi;
        }

        /// <summary>
        /// Comparator for tis.Sort: columns sort before rows; lines of the same kind sort by Index.
        /// </summary>
        private int SortTi(TableInfo ti1, TableInfo ti2)
        {
            if (ti1.TableCatg != ti2.TableCatg)
            {
                if (ti1.TableCatg == TableCatg.Col) return -1;
                else return 1;
            }

            return ti1.Index.CompareTo(ti2.Index);
        }
    }
}
