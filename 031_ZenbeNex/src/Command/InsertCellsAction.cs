/*
 * Inserts one row or column beside a given cell as an undoable step by swapping the table for a
 * rebuilt one. Init copies every grid line. Lines of the inserted kind at or after the insertion
 * index move by one cell size and are renumbered one higher, and a copy of the line at that index
 * is added. Init also plans new tags and moves for the cell texts. CreateActions deletes the old
 * table and creates the new one using the old table's display index. Execute swaps the tables,
 * writes the new tags and moves texts. Undo calls UnExecute on the same lists and writes back the
 * old tags.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using IFigure = ZenbeNex.Kernel.IFigure;

namespace ZenbeNex.Command
{
    public class InsertCellsAction : AbstractAction
    {
        private readonly ICadPresentor _cad;
        private TableFigure _oldTbl;
        private TableFigure _newTbl;
        private readonly Cell _cell;
        private readonly CellInsertPosition _insertPos;

        // 表格内部文字 Id - 表格内部文字
        private Dictionary<string, IFigure> _cellTxts;

        // 表格内部文字 Id - 表格内部文字的Tag（老Tag, 新Tag）
        private Dictionary<string, Pair<string, string>> _cellTxtTags;

        // 表格action
        private List<AbstractAction> _actions;
        /// <summary>
        /// Moves for texts whose row or column ends up at or after the insertion index.
        /// </summary>
        private List<AbstractAction> _cellTxtMoves;
        // 原有行列数
        private int _oldCellRow;
        private int _oldCellCol;

        // 新的行列数
        private int _newCellRow;
        private int _newCellCol;

        public InsertCellsAction(ICadPresentor cad, TableFigure tbl, Cell cell, CellInsertPosition insertPos)
        {
            _cad = cad;
            _oldTbl = tbl;
            _cell = cell;
            _insertPos = insertPos;

            _cellTxts = new Dictionary<string, IFigure>();
            _cellTxtTags = new Dictionary<string, Pair<string, string>>();
            _cellTxtMoves = new List<AbstractAction>();
            // Init creates _newTbl, so it has to run before CreateActions.
            Init();

            // 创建action
            _actions = CreateActions();
        }

        protected override void ExecuteCore()
        {
            // Init sets _newCellRow to the clicked row, not to -1. So if the old table has a
            // controller, the first execute already activates the shifted cell in the new table.
            UpdateNewController();

            foreach (AbstractAction action in _actions)
            {
                action.Execute();
            }

            foreach (KeyValuePair<string,IFigure> cellTxt in _cellTxts)
            {
                var keyStr = cellTxt.Key;
                var cellFig = cellTxt.Value;
                var tag = _cellTxtTags[keyStr];
                cellFig.Tag = tag.SecondItem;
            }

            foreach (AbstractAction move in _cellTxtMoves)
            {
                move.Execute();
            }
        }

        protected override void UnExecuteCore()
        {
            UpdateOldController();

            foreach (AbstractAction action in _actions)
            {
                action.UnExecute();
            }

            foreach (KeyValuePair<string,IFigure> cellTxt in _cellTxts)
            {
                var keyStr = cellTxt.Key;
                var cellFig = cellTxt.Value;
                var tag = _cellTxtTags[keyStr];
                cellFig.Tag = tag.FirstItem;
            }

            foreach (AbstractAction move in _cellTxtMoves)
            {
                move.UnExecute();
            }
        }

        private void UpdateNewController()
        {
            _oldCellRow = -1;
            _oldCellCol = -1;

            var tblCtr = GetTableController(_oldTbl.UniqueName);
            if (tblCtr != null && tblCtr.ActivateCell != null)
            {
                _oldCellRow = tblCtr.ActivateCell.RowIdx;
                _oldCellCol = tblCtr.ActivateCell.ColIdx;
            }

            // The new table's controller is added only when the old one had a controller and a
            // cell was saved.
            if (tblCtr != null && _newCellRow >= 0)
            {
                _cad.SelectionService.AddFigureController(_newTbl);
                var tblCtr2 = GetTableController(_newTbl.UniqueName);
                tblCtr2?.SetActiveCell(_newCellRow, _newCellCol);
            }
        }

        private void UpdateOldController()
        {
            _newCellRow = -1;
            _newCellCol = -1;

            var tblCtr = GetTableController(_newTbl.UniqueName);
            if (tblCtr != null && tblCtr.ActivateCell != null)
            {
                _newCellRow = tblCtr.ActivateCell.RowIdx;
                _newCellCol = tblCtr.ActivateCell.ColIdx;
            }

            // On undo, the old table is reactivated at the cell captured during the preceding
            // execute, unless that capture gave -1.
            if (tblCtr != null && _oldCellRow >= 0)
            {
                _cad.SelectionService.AddFigureController(_oldTbl);
                var tblCtr2 = GetTableController(_oldTbl.UniqueName);
                tblCtr2?.SetActiveCell(_oldCellRow, _oldCellCol);
            }
        }

        private TableFigureController GetTableController(string id)
        {
            if (!_cad.SelectionService.FigureControllers.ContainsKey(id))
                return null;
            var tblCtr = _cad.SelectionService.FigureControllers[id] as TableFigureController;
            return tblCtr;
        }
        
        // 创建各个action
        private List<AbstractAction> CreateActions()
        {
            // The old table's current display index goes to both actions, so the new table is
            // created at that same index. The value stays -1 when the container doesn't implement
            // IDisplayOrder.
            int z = -1;
            var od = _cad.FigureContainer as IDisplayOrder;
            if (od != null)
                z = od.IndexOf(_oldTbl);

            var actions = new List<AbstractAction>();
            var delFigAct = new DeleteFigureAction(_oldTbl, _cad.FigureContainer, _cad.SelectionService, z);
            actions.Add(delFigAct);
            var newFigAct = new CreateFigureAction(_newTbl, _cad.FigureContainer, _cad.SelectionService, z);
            actions.Add(newFigAct);


            return actions;
        }

        // 为运行做准备
        // 1. 求出表格中每个线段的新索引及实际坐标值
        //    key: 原索引，value: 新索引
        //    真正需要的，仅针对插入/删除元素其后的相邻1个，需要做调整，其它的线段相交情况，不会改变
        //    因此，就需要明确原索引的范围，只需要相邻2个线段，而不再继续判断后面的线段相交情况
        //    这样，可判断相交情况（范围内的才做相应处理）
        // 2. 创建表格内部文字的，在垂直方向或水平方向的变更情况（垂直移动、水平移动，而不删除）
        //    仍采用对TableInfos_ItemChanged事件的同样手法，修改对应figure的实际位置（改变对应的可见性）
        // 3. new coords list
        private void Init()
        {
            // 指定行的索引
            var rowIdx = _cell.RowIdx;
            var colIdx = _cell.ColIdx;

            var w = _cell.Boundary.Width;
            var h = _cell.Boundary.Height;

            TableInfo iti = null;

            _oldCellRow = rowIdx;
            _oldCellCol = colIdx;
            // The active cell moves to column+1 when a column is inserted on its left, and to
            // row+1 when a row is inserted above. On the right or below, it keeps its indices.
            _newCellRow = rowIdx;
            _newCellCol = colIdx;

            switch (_insertPos)
            {
                case CellInsertPosition.Left:
                    _newCellCol = colIdx + 1;
                    iti = GetNewTableInfo(colIdx, TableCatg.Col);
                    break;
                case CellInsertPosition.Right:
                    iti = GetNewTableInfo(colIdx + 1, TableCatg.Col);
                    break;
                case CellInsertPosition.Upper:
                    _newCellRow = rowIdx + 1;
                    iti = GetNewTableInfo(rowIdx, TableCatg.Row);
                    break;
                case CellInsertPosition.Below:
                    iti = GetNewTableInfo(rowIdx + 1, TableCatg.Row);
                    break;
                default:
                    break;
            }

            // Lines of kind delCatg with an index at or above delIdx are shifted and renumbered
            // one higher.
            int delIdx = iti.Index;
            var delCatg = iti.TableCatg;

            var tis = new List<TableInfo>();
            // um moves column lines by +w along X and dm moves row lines by -h along Y, using the
            // clicked cell's size.
            var um = new Vector2D(w, 0);
            var dm = new Vector2D(0, -h);

            // old index - new index
            var map = new Dictionary<int, int>();

            // 处理表格
            foreach (TableInfo tbli in _oldTbl.TableInfos)
            {
                var catg = tbli.TableCatg;
                var idx = tbli.Index;
                var oldSeg = tbli.Figure;
                var movSeg = oldSeg.Copy() as SegmentFigure;
                
                if (idx >= delIdx && catg == delCatg)
                {
                    int idx2 = idx;

                    if (catg == TableCatg.Col)
                        movSeg.Move(um);
                    else
                        movSeg.Move(dm);

                    idx2 = idx + 1;
                    map.Add(idx, idx2);

                    var ntbli = new TableInfo(idx2, catg, movSeg);
                    tis.Add(ntbli);
                }
                else
                {
                    // 修改另一个方向的空间位置
                    if (delCatg == TableCatg.Col && catg == TableCatg.Row)
                    {
                        // Row lines keep their index, but their X2 end is pushed out by w and
                        // their boxes are recomputed.
                        movSeg.X2 = movSeg.X2 + w;
                        movSeg.SetBoundBoxes();
                    }

                    if (delCatg == TableCatg.Row && catg == TableCatg.Col)
                    {
                        // Column lines keep their index, but Y2 changes by -h and their boxes are
                        // recomputed.
                        movSeg.Y2 = movSeg.Y2 - h;
                        movSeg.SetBoundBoxes();
                    }

                    var ntbli = new TableInfo(idx, catg, movSeg);
                    tis.Add(ntbli);
                }
            }
            // The copied line keeps the original index, filling the slot that renumbering left
            // free. The list is then sorted with columns first, each kind by index.
            tis.Add(iti);
            tis.Sort(SortTi);


            // 处理文字
            // key: 文字Id，value: 原文字所在的行数
            var dictRow = new Dictionary<string, int>();

            var sep = ";";
            string[] tagSpl = {";"};
            var uid = Guid.NewGuid().ToString();
            foreach (string k in _oldTbl.CellTextIds.Keys)
            {
                // Every id from the old table is listed for the new table, including ids that are
                // skipped below.
                dictRow.Add(k, 0);

                var f = _cad.FigureContainer.FindFigure(k) as TextFigure;
                if (f == null)
                    continue;
                var tag = f.Tag as string;
                if (string.IsNullOrEmpty(tag))
                    continue;
                // Parts 2 and 3 of the ';'-split tag are the row and column. Missing or
                // non-numeric parts throw.
                var ss = tag.Split(tagSpl, StringSplitOptions.RemoveEmptyEntries);
                var r = Convert.ToInt32(ss[2]);
                var c = Convert.ToInt32(ss[3]);

                // Indices at or after the insertion index are renumbered through map, and others
                // keep their value.
                if (delCatg == TableCatg.Row && map.ContainsKey(r))
                {
                    r = map[r];
                }
                if (delCatg == TableCatg.Col && map.ContainsKey(c))
                {
                    c = map[c];
                }

                // After renumbering, an index at or after delIdx means the text moves. With delIdx
                // 3, row 3 becomes 4 and moves, while row 2 stays where it is.
                if (delCatg == TableCatg.Row && r >= delIdx) _cellTxtMoves.Add(new MoveAction(f, dm));
                if (delCatg == TableCatg.Col && c >= delIdx) _cellTxtMoves.Add(new MoveAction(f, um));
              
                if (_cellTxtTags.ContainsKey(k))
                    continue;

                // 格式："TABLE;guid;r;c;" ，r为新行索引，c为新列索引
                var tg2 = "TABLE" + sep + uid + sep + r + sep + c;

                _cellTxts.Add(k, f);
                _cellTxtTags.Add(k, new Pair<string, string>(tag, tg2));
            }

            // 基于以上处理，创建新的表格
            int rows = _oldTbl.Rows;
            int cols = _oldTbl.Cols;
            // Left and Right add a column, and Upper and Below add a row.
            if (_insertPos == CellInsertPosition.Left || _insertPos == CellInsertPosition.Right)
                cols++;
            else
                rows++;
            _newTbl = new TableFigure(rows, cols, tis) {UniqueName = uid};
            _newTbl.Order = _oldTbl.Order;
            _newTbl.SetStrokeStyle(_oldTbl);
            _newTbl.CellTextIds = dictRow;
        }

        private TableInfo GetNewTableInfo(int idx, TableCatg tc)
        {
            // The line of that kind and index is copied and wrapped with the same index and kind.
            // This wrapped copy becomes the inserted line.
            TableInfo iti = _oldTbl.GetTableInfo(idx, tc);
            var fig = iti.Figure.Copy();

            TableInfo i1 = new TableInfo(iti.Index, iti.TableCatg, fig as SegmentFigure);
            return i1;
        }

        private int SortTi(TableInfo ti1, TableInfo ti2)
        {
            if (ti1.TableCatg != ti2.TableCatg)
            {
                if (ti1.TableCatg == TableCatg.Col)
                    return -1;
                else
                    return 1;
            }

            return ti1.Index.CompareTo(ti2.Index);
        }
    }
}
