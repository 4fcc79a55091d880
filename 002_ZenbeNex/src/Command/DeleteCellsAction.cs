/*
 * Removes one row or column from a table figure as an undoable step by replacing the whole table
 * with a rebuilt copy. The constructor calls Init, which clones the old table's lines, then drops,
 * shifts and shortens them, and plans tag changes, moves and deletions for the cell texts.
 * CreateActions then pairs deleting the old table with creating the new one. ExecuteCore and
 * UnExecuteCore replay those planned steps, swap the stored tags and hand the active cell between
 * the two tables' controllers. AddVisibleFigureAction shows or hides one figure in a view.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    /// <summary>
    /// Delete a row or col of a table
    /// </summary>
    public class DeleteCellsAction : AbstractAction
    {
        private ICadPresentor _cad;
        private TableFigure _oldTbl;
        private TableFigure _newTbl;
        private Cell _cell;
        private TableCatg _delCatg;

        /// <summary>
        /// Cell texts kept in the new table, keyed by figure name, whose tags are swapped on
        /// execute and undo.
        /// </summary>
        private Dictionary<string, IFigure> _cellTxts;
        /// <summary>
        /// Per kept text, the first item is the original tag and the second is the tag rewritten
        /// with the new table id and shifted indices.
        /// </summary>
        private Dictionary<string, Pair<string, string>> _cellTxtTags;
        /// <summary>
        /// Deletes the old table and then creates the new one.
        /// </summary>
        private List<AbstractAction> _actions;
        /// <summary>
        /// Moves for texts lying past the deleted line, each by one cell width or height.
        /// </summary>
        private List<AbstractAction> _cellTxtMoves;
        /// <summary>
        /// Deletions for texts that sat in the removed row or column.
        /// </summary>
        private List<AbstractAction> _delCellTexts;

        /// <summary>
        /// Active cell of the old table, saved so undo can restore it; -1 means none.
        /// </summary>
        private int _oldCellRow, _oldCellCol;
        /// <summary>
        /// Active cell of the new table, captured on undo for use on redo; Init sets it to -1, so
        /// the first execute selects no cell in the new table.
        /// </summary>
        private int _newCellRow, _newCellCol;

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
            // Init must come before CreateActions, because Init builds _newTbl, which the create
            // action receives.
            Init();
            _actions = CreateActions();
        }

        protected override void ExecuteCore()
        {
            // Runs before the table swap, while the old table's controller can still be looked up
            // and its active cell read.
            UpdateNewController();
            
            foreach (var a in _actions)
                a.Execute();
            
            // Switches every kept text to its new tag, which names the new table id and the
            // shifted row or column.
            foreach (var kv in _cellTxts)
            {
                var id = kv.Key;
                var fig = kv.Value;
                var T = _cellTxtTags[id];
                fig.Tag = T.SecondItem;
            }

            foreach (var a in _cellTxtMoves)
                a.Execute();

            // Texts from the removed row or column are deleted after the moves.
            foreach (var a in _delCellTexts)
                a.Execute();

            // Display order is recomputed only when the container implements IDisplayOrder.
            Reorder();
        }

        protected override void UnExecuteCore()
        {
            // Mirror of the execute step: reads the new table's active cell and reselects the old
            // table.
            UpdateOldController();
          
            foreach (var a in _actions)
                a.UnExecute();
            
            foreach (var kv in _cellTxts)
            {
                var id = kv.Key;
                var fig = kv.Value;
                var T = _cellTxtTags[id];
                // Restores the tag each text had before the deletion.
                fig.Tag = T.FirstItem;
            }

            foreach (var a in _cellTxtMoves)
                a.UnExecute();

            foreach (var a in _delCellTexts)
                a.UnExecute();

            Reorder();
        }

        private void UpdateNewController()
        {
            // Reset first, so a missing controller or no active cell leaves -1, which later stops
            // UpdateOldController from selecting a cell.
            _oldCellRow = _oldCellCol = -1;

            TableFigureController t = GetTableController(_oldTbl.UniqueName);
            if (t != null && t.ActivateCell != null)
            {
                _oldCellRow = t.ActivateCell.RowIdx;
                _oldCellCol = t.ActivateCell.ColIdx;
            }

            // Runs only when the old table had a controller and an earlier undo captured a
            // new-table cell; adding the controller lets the next lookup find it.
            if (t != null && _newCellRow >= 0)
            {
                _cad.SelectionService.AddFigureController(_newTbl);
                TableFigureController c = GetTableController(_newTbl.UniqueName);
                if (c != null)
                    c.SetActiveCell(_newCellRow, _newCellCol);
            }
        }

        private void UpdateOldController()
        {
            _newCellRow = _newCellCol = -1;  

            TableFigureController t = GetTableController(_newTbl.UniqueName);
            if (t != null && t.ActivateCell != null)
            {
                _newCellRow = t.ActivateCell.RowIdx;
                _newCellCol = t.ActivateCell.ColIdx;
            }

            if (t != null && _oldCellRow >= 0)
            {
                _cad.SelectionService.AddFigureController(_oldTbl);
                TableFigureController c = GetTableController(_oldTbl.UniqueName);
                if (c != null)
                    c.SetActiveCell(_oldCellRow, _oldCellCol);
            }
        }       

        /// <summary>
        /// Returns null when no controller is registered under the name or the registered one is
        /// not a table controller.
        /// </summary>
        private TableFigureController GetTableController(string id)
        {
            if (!_cad.SelectionService.FigureControllers.ContainsKey(id))
                return null;
            TableFigureController t = _cad.SelectionService.FigureControllers[id] as TableFigureController;
            return t;
        }

        private List<AbstractAction> CreateActions()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            DeleteFigureAction delTbl = new DeleteFigureAction(_oldTbl, _cad.FigureContainer, _cad.SelectionService, -1);
            actions.Add(delTbl);
            CreateFigureAction createTbl = new CreateFigureAction(_newTbl,_cad.FigureContainer,_cad.SelectionService,-1);            
            actions.Add(createTbl);
            return actions;
        }

        private void Init()
        {
            int idx = _cell.RowIdx;
            int col = _cell.ColIdx;
            double w = _cell.Boundary.Width;
            double h = _cell.Boundary.Height;

            _oldCellRow = idx;
            _oldCellCol = col;
            _newCellRow = -1;
            _newCellCol = -1;

            int delIdx = -1;
            int after = -1;
            int afterTxtIdx = -1;
            
            if (_delCatg == TableCatg.Row)
            {
                delIdx = idx + 1;
                after = idx + 2;
                afterTxtIdx = idx + 1;
            }
            else
            {
                delIdx = col + 1;
                after = col + 2;
                afterTxtIdx = col + 1;
            }

            List<TableInfo> tis = new List<TableInfo>();
            Vector2D moveColLeft = new Vector2D(-w, 0);
            Vector2D moveRowUp = new Vector2D(0, h);

            foreach (var t in _oldTbl.TableInfos)
            {
                TableCatg tcg = t.TableCatg;
                int tIdx = t.Index;
                int newIdx = tIdx;

                var fig = t.Figure;
                var cloned = fig.Copy() as SegmentFigure;
                // Only the line of the deleted category at delIdx is skipped; lines of the other
                // category are always kept.
                if (tIdx == delIdx && tcg == _delCatg)
                    continue;

                if (tIdx >= after && tcg == _delCatg)
                {
                    if (tcg == TableCatg.Col)
                        cloned.Move(moveColLeft);
                    else
                        cloned.Move(moveRowUp);

                    newIdx = tIdx - 1;
                }
                else
                { 
                    //delete Col will affect row and vice versa
                    if (_delCatg == TableCatg.Col && tcg == TableCatg.Row)
                    {
                        // Lines crossing the deleted column lose its width at their X2 end, and
                        // their bound boxes are rebuilt after the end point changes.
                        cloned.X2 -= w;
                        cloned.SetBoundBoxes();
                    }
                    if (_delCatg == TableCatg.Row && tcg == TableCatg.Col)
                    {
                        // Lines crossing the deleted row have their Y2 end changed by the cell
                        // height.
                        cloned.Y2 += h;
                        cloned.SetBoundBoxes();
                    }
                }

                TableInfo tii = new TableInfo(newIdx, tcg, cloned);
                tis.Add(tii);
            }

            // Puts column lines first, each group in ascending index order.
            tis.Sort(SortTi);
        
            //recalc CellTextIds
            Dictionary<string, int> cellTxtIds = new Dictionary<string, int>();
            string delimeter = ";";
            // One fresh id names the new table and is written into every rewritten text tag.
            string id = Guid.NewGuid().ToString();
            foreach (var k in _oldTbl.CellTextIds.Keys)
            {
                TextFigure txt = _cad.FigureContainer.FindFigure(k) as TextFigure;
                if (txt == null)
                    continue;
                //"TABLE";id;row;col
                string tag = txt.Tag as string;

                if(string.IsNullOrEmpty(tag))
                {
                   continue;
                }

                string[] tmp = new string[1];
                tmp[0] = delimeter;
                // The tag splits into TABLE, id, row and col; a tag with fewer than four parts, or
                // with non-numeric row or col fields, throws here.
                var ss = tag.Split(tmp, StringSplitOptions.RemoveEmptyEntries);
                int row = Convert.ToInt32(ss[2]);
                int c = Convert.ToInt32(ss[3]);

                //delete the cellText to be deleted
                if (_delCatg == TableCatg.Row && row == idx)
                {
                    DeleteFigureAction delTxt = new DeleteFigureAction(txt, _cad.FigureContainer, _cad.SelectionService, -1);
                    _delCellTexts.Add(delTxt);
                    continue;
                }

                if (_delCatg == TableCatg.Col && c == col)
                {
                    DeleteFigureAction delTxt = new DeleteFigureAction(txt, _cad.FigureContainer, _cad.SelectionService, -1);
                    _delCellTexts.Add(delTxt);
                    continue;
                }

                // Every surviving text is registered with the new table, always with the value 0.
                cellTxtIds.Add(k, 0);
                // Texts at or past afterTxtIdx lie beyond the deleted line, so they step back one
                // index and move by one cell.
                if (_delCatg == TableCatg.Row && row >= afterTxtIdx)
                {
                    row -= 1;
                    //move CellText
                    _cellTxtMoves.Add(new MoveAction(txt, moveRowUp));
                }

                if (_delCatg == TableCatg.Col && c >= afterTxtIdx)
                {
                    c -= 1;
                    _cellTxtMoves.Add(new MoveAction(txt, moveColLeft));
                }

                if(_cellTxtTags.ContainsKey(k))
                    continue;
                
                //change tag
                string[] ss2 = new string[] { "TABLE", delimeter,id, delimeter, row.ToString(), delimeter, c.ToString() };
                // Produces the form TABLE;id;row;col.
                string newTag = string.Concat(ss2);
                _cellTxts.Add(k, txt);
                _cellTxtTags.Add(k, new Pair<string, string>(tag, newTag));
            }           

            // Only the deleted direction loses one count.
            int newRows = _oldTbl.Rows;
            int newCols = _oldTbl.Cols;
            if (_delCatg == TableCatg.Row)
                newRows--;
            else
                newCols--;

            _newTbl = new TableFigure(newRows, newCols,tis) { UniqueName = id };
            // Keeps the old table's display order and stroke style on the replacement.
            _newTbl.Order = _oldTbl.Order;
            _newTbl.SetStrokeStyle(_oldTbl);
            _newTbl.CellTextIds = cellTxtIds;
        }

        /// <summary>
        /// sort table infos
        /// </summary>
        /// <param name="ti1"></param>
        /// <param name="ti2"></param>
        /// <returns></returns>
        private int SortTi(TableInfo ti1, TableInfo ti2)
        {
            // Column infos sort before row infos; within a category, infos sort by ascending
            // index.
            if (ti1.TableCatg != ti2.TableCatg)
            {
                if (ti1.TableCatg == TableCatg.Col)
                    return -1;
                return 1;
            }

            return ti1.Index.CompareTo(ti2.Index);
        }

        private void Reorder()
        {
            IDisplayOrder o = _cad.FigureContainer as IDisplayOrder;
            if (o != null)
                o.Reorder(true);
        }
    }

    /// <summary>
    /// Undoable step that adds one figure to a view's visible figures on execute and removes it on
    /// undo, passing 0 both times.
    /// </summary>
    public class AddVisibleFigureAction : AbstractAction
    {
        readonly View.IView m_cadView;
        readonly IFigure m_figure;
        public AddVisibleFigureAction(View.IView cadView, IFigure figure)
        {
            m_cadView = cadView;
            m_figure = figure;
            Name = "AddVisibleFigureAction";
        }

        protected override void ExecuteCore()
        {
            m_cadView.AddVisibleFigure(m_figure, 0);
        }

        protected override void UnExecuteCore()
        {
            m_cadView.RemoveVisibleFigure(m_figure, 0);
        }
    }
}
