/*
 * Removes one row or column from a table figure as an undoable step by replacing the whole table.
 * Init builds a new TableFigure from shifted copies of the grid segments, and plans the tag
 * changes, moves and deletions for the cell texts. CreateActions pairs deleting the old table with
 * creating the new one. Execute runs that swap, writes the new tags, moves texts, deletes the
 * texts of the removed row or column, and reorders the container. Undo calls UnExecute on the same
 * lists in the same order and writes back the old tags. The controller's active cell is carried
 * across each swap.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade;
using Lemonade.Mathmatics;
using IFigure = ZenbeNex.IFigure;

namespace ZenbeNex.Command
{
    public class DeleteCellsAction : AbstractAction
    {
        private readonly ICadPresentor _cad;
        private TableFigure _oldTbl;
        /// <summary>
        /// Built in Init with a fresh GUID as its UniqueName. The same GUID is written into every
        /// retagged cell text.
        /// </summary>
        private TableFigure _newTbl;
        private readonly Cell _cell;
        private readonly TableCatg _delCatg;

        // 表格内部文字 Id - 表格内部文字
        private Dictionary<string, IFigure> _cellTxts;

        // 表格内部文字 Id - 表格内部文字的Tag（老Tag, 新Tag）
        private Dictionary<string, Pair<string, string>> _cellTxtTags;

        // 表格action
        private List<AbstractAction> _actions;
        /// <summary>
        /// Moves by one cell width or height, for texts that lie after the removed row or column.
        /// </summary>
        private List<AbstractAction> _cellTxtMoves;
        /// <summary>
        /// Deletions for texts whose tagged row or column equals the removed one.
        /// </summary>
        private List<AbstractAction> _delCellTexts;

        // 原有行列数
        private int _oldCellRow;
        private int _oldCellCol;

        // 新的行列数
        private int _newCellRow;
        /// <summary>
        /// A row value of -1 in either pair means no active cell is restored when switching to that
        /// table.
        /// </summary>
        private int _newCellCol;

        public DeleteCellsAction(ICadPresentor cad, TableFigure tbl, Cell cell, TableCatg delCatg)
        {
            _cad = cad;
            _oldTbl = tbl;
            _cell = cell;
            _delCatg = delCatg;

            _cellTxts = new Dictionary<string, IFigure>();
            _cellTxtTags = new Dictionary<string, Pair<string, string>>();
            _cellTxtMoves = new List<AbstractAction>();
            _delCellTexts = new List<AbstractAction>();
            // Init must run before CreateActions because it creates _newTbl, which CreateActions
            // hands to CreateFigureAction.
            Init();

            // 创建action
            _actions = CreateActions();
        }

        protected override void ExecuteCore()
        {
            // Reads the old table's active cell before the swap removes that table, then applies
            // any cell saved by an earlier undo to the new table.
            UpdateNewController();

            foreach (AbstractAction action in _actions)
            {
                action.Execute();
            }

            // Each kept text gets its new tag, which carries the new table's id and the text's
            // shifted row and column.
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
            foreach (AbstractAction move in _delCellTexts)
            {
                move.Execute();
            }

            // The display order is rebuilt after figures have been removed and added, but only if
            // the container implements IDisplayOrder.
            Reorder();
        }

        protected override void UnExecuteCore()
        {
            // Mirror of the execute path: reads the new table's active cell, then restores the
            // cell captured at execute time on the old table.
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
            foreach (AbstractAction move in _delCellTexts)
            {
                move.UnExecute();
            }

            Reorder();
        }

        private void UpdateNewController()
        {
            // Reset first so that undo finds -1 and skips restoring when the old table has no
            // controller or no active cell.
            _oldCellRow = -1;
            _oldCellCol = -1;

            var tblCtr = GetTableController(_oldTbl.UniqueName);
            if (tblCtr != null && tblCtr.ActivateCell != null)
            {
                _oldCellRow = tblCtr.ActivateCell.RowIdx;
                _oldCellCol = tblCtr.ActivateCell.ColIdx;
            }

            // The new table is activated only if the old table had a controller and a cell was
            // saved by an earlier undo. On the first execute, _newCellRow is still -1 from Init,
            // so no cell is activated.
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

            // _oldCellRow holds the cell captured in the preceding execute, or -1 if that table
            // had no controller or no active cell.
            if (tblCtr != null && _oldCellRow >= 0)
            {
                _cad.SelectionService.AddFigureController(_oldTbl);

                var tblCtr2 = GetTableController(_oldTbl.UniqueName);
                tblCtr2?.SetActiveCell(_oldCellRow, _oldCellCol);
            }
        }

        private TableFigureController GetTableController(string id)
        {
            // Returns null when no controller is registered under the id, or when the registered
            // one is not a TableFigureController.
            if (!_cad.SelectionService.FigureControllers.ContainsKey(id))
                return null;
            var tblCtr = _cad.SelectionService.FigureControllers[id] as TableFigureController;
            return tblCtr;
        }
        
        // 创建各个action
        private List<AbstractAction> CreateActions()
        {
            var actions = new List<AbstractAction>();
            // The old table is deleted before the new one is created. Undo runs this same list in
            // the same order.
            var delFigAct = new DeleteFigureAction(_oldTbl, _cad.FigureContainer, _cad.SelectionService, -1);
            actions.Add(delFigAct);
            var newFigAct = new CreateFigureAction(_newTbl, _cad.FigureContainer, _cad.SelectionService);
            actions.Add(newFigAct);

            return actions;
        }

        // 为运行做准备
        // 1. 求出表格中每个线段的新索引及实际坐标值
        //    key: 原索引，value: 新索引
        //    真正需要的，仅针对被删除的行或列所在索引，及其之后1个(从被删除元素开始的2个索引)，需要做调整
        //    因为只需要相邻2个线段，可判断相交情况，而不再继续判断后面的线段相交情况
        //    这样，就需要明确原索引的范围（在范围内的才做相应处理）
        // 2. 创建表格内部文字的，在垂直方向或水平方向的变更情况（垂直移动、水平移动、删除等）
        //    2.1，被删除元素有(自己的Tag)索引的管式不变，删除文字对应的figure
        //    2.2，有3种情况需要更新文字的Tag
        //         1. 删除元素，坐标要么相等，要么大于被删除的元素，此时索引值-1
        //         2. 插入元素时，表格索引后的坐标都比原来大1
        //         3. 其它情况，Tag不变
        //         仍采用对Tag数据改变的方式来触发TextChanged事件，从而进行相关的处理
        private void Init()
        {
            // 指定行的索引
            var rowIdx = _cell.RowIdx;
            var colIdx = _cell.ColIdx;
            var w = _cell.Boundary.Width;
            var h = _cell.Boundary.Height;

            _oldCellRow = rowIdx;
            _oldCellCol = colIdx;
            _newCellRow = -1;
            _newCellCol = -1;

            int delIdx = -1, idx2 = -1, idx3 = -1;
            if (_delCatg == TableCatg.Row)
            {
                delIdx = rowIdx + 1;
                idx2 = rowIdx + 2;
                idx3 = rowIdx + 1;
            }
            else
            {
                delIdx = colIdx + 1;
                idx2 = colIdx + 2;
                idx3 = colIdx + 1;
            }

            var tis = new List<TableInfo>();
            // um moves column lines by -w along X and dm moves row lines by +h along Y. w and h
            // are the size of the clicked cell.
            var um = new Vector2D(-w, 0);
            var dm = new Vector2D(0, h);

            // old index - new index
            var map = new Dictionary<int, int>();

            // 处理表格
            foreach (TableInfo tbli in _oldTbl.TableInfos)
            {
                var catg = tbli.TableCatg;
                var idx = tbli.Index;
                var oldSeg = tbli.Figure;
                // Only the result of Copy is changed below, and tbli.Figure itself is left
                // untouched.
                var movSeg = oldSeg.Copy() as SegmentFigure;

                // The dropped line is left out of the new table's list.
                if (idx == delIdx && catg == _delCatg)
                    continue;

                // Later lines of the same kind move by one cell size and are renumbered one lower.
                if (idx >= idx2 && catg == _delCatg)
                {
                    if (catg == TableCatg.Col)
                        movSeg.Move(um);
                    else
                        movSeg.Move(dm);
                    idx = idx - 1;
                }
                else
                {
                    // 修改另一个方向的空间位置
                    if (_delCatg == TableCatg.Col && catg == TableCatg.Row)
                    {
                        // Row lines keep their index, but their X2 end is pulled in by the removed
                        // width and their boxes are recomputed.
                        movSeg.X2 = movSeg.X2 - w;
                        movSeg.SetBoundBoxes();
                    }

                    if (_delCatg == TableCatg.Row && catg == TableCatg.Col)
                    {
                        // Column lines keep their index, but their Y2 end changes by +h and their
                        // boxes are recomputed.
                        movSeg.Y2 = movSeg.Y2 + h;
                        movSeg.SetBoundBoxes();
                    }
                }

                var ntbli = new TableInfo(idx, catg, movSeg);
                tis.Add(ntbli);
            }

            // Column entries sort before row entries, and entries of the same kind sort by index.
            tis.Sort(SortTi);

            // 处理文字
            // key: 文字Id，value: 原文字所在的行数
            var dictRow = new Dictionary<string, int>();

            var sep = ";";
            string[] tagSpl = { ";" };
            // One new id, used both as the new table's UniqueName and inside every new text tag.
            var uid = Guid.NewGuid().ToString();
            foreach (string k in _oldTbl.CellTextIds.Keys)
            {
                var f = _cad.FigureContainer.FindFigure(k) as TextFigure;
                // Ids whose figure is missing, is not a TextFigure, or has an empty tag are
                // skipped, and they do not appear in the new table's CellTextIds.
                if (f == null)
                    continue;
                var tag = f.Tag as string;
                if (string.IsNullOrEmpty(tag))
                    continue;
                // The tag is split on ';' with empty parts dropped, and parts 2 and 3 are read as
                // row and column. A tag with fewer than four parts, or with non-numeric parts
                // there, throws.
                var ss = tag.Split(tagSpl, StringSplitOptions.RemoveEmptyEntries);
                var r = Convert.ToInt32(ss[2]);
                var c = Convert.ToInt32(ss[3]);

                // 标志与指定行相同，表示处理的元素，将被删除
                if (_delCatg == TableCatg.Row && r == rowIdx)
                {
                    _delCellTexts.Add(new DeleteFigureAction(f, _cad.FigureContainer, _cad.SelectionService, -1));
                    continue;
                }
                if (_delCatg == TableCatg.Col && c == colIdx)
                {
                    _delCellTexts.Add(new DeleteFigureAction(f, _cad.FigureContainer, _cad.SelectionService, -1));
                    continue;
                }

                // Only texts that survive are listed for the new table, each with the value 0.
                dictRow.Add(k, 0);
                // 标志大于指定行，意味既要垂直上移
                if (_delCatg == TableCatg.Row && r >= idx3)
                {
                    // Example with row 2 deleted: idx3 is 3, so a text in row 5 becomes row 4 and
                    // gets a move by dm, while a text in row 1 keeps its row and does not move.
                    r = r - 1;
                    _cellTxtMoves.Add(new MoveAction(f, dm));
                }
                if (_delCatg == TableCatg.Col && c >= idx3)
                {
                    c = c - 1;
                    _cellTxtMoves.Add(new MoveAction(f, um));
                }
                
                if (_cellTxtTags.ContainsKey(k))
                    continue;

                // 格式："TABLE;guid;r;c;" ，r为新行索引，c为新列索引
                var tg2 = "TABLE" + sep + uid + sep + (r) + sep + (c);

                _cellTxts.Add(k, f);
                _cellTxtTags.Add(k, new Pair<string, string>(tag, tg2));
            }

            // 基于以上处理，创建新的表格
            int rows = _oldTbl.Rows;
            int cols = _oldTbl.Cols;
            if (_delCatg == TableCatg.Row)
                rows--;
            else
                cols--;
            // The replacement has one row or column fewer and copies the old table's Order and
            // stroke style.
            _newTbl = new TableFigure(rows, cols, tis) { UniqueName = uid };
            _newTbl.Order = _oldTbl.Order;
            _newTbl.SetStrokeStyle(_oldTbl);
            _newTbl.CellTextIds = dictRow;
        }

        private int SortTi(TableInfo ti1, TableInfo ti2)
        {
            // Comparison used by List.Sort: any column entry comes before any row entry, and
            // entries of the same kind compare by Index.
            if (ti1.TableCatg != ti2.TableCatg)
            {
                if (ti1.TableCatg == TableCatg.Col)
                    return -1;
                else
                    return 1;
            }

            return ti1.Index.CompareTo(ti2.Index);
        }

        private void Reorder()
        {
            // Does nothing for containers that don't implement IDisplayOrder.
            var od = _cad.FigureContainer as IDisplayOrder;
            od?.Reorder(true);
        }
    }
}
