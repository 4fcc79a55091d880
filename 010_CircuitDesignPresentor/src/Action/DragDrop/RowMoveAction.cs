/*
 * Base class for undoable moves of grid rows. It keeps the grid view and an order field name for
 * subclasses, and turns row handles into the DataRow objects behind them, either as a contiguous
 * handle range or as an explicit set of handles.
 */
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action.DragDrop
{
    abstract internal class RowMoveAction : AbstractAction
    {
        protected const string OrderFieldName = "_colOrder";

        protected readonly GridView _view;

        public RowMoveAction(GridView view)
        {
            _view = view;
        }

        /// <summary>
        /// Both ends are inclusive. For example, from 2 to 4 returns the rows for handles 2, 3 and
        /// 4. If from is greater than to, the list comes back empty.
        /// </summary>
        protected List<DataRow> GetDataRows(int from, int to)
        {
            List<DataRow> rows = new List<DataRow>();

            for (int i = from; i <= to; ++i)
            {
                DataRow r = _view.GetDataRow(i);
                rows.Add(r);
            }

            return rows;
        }

        /// <summary>
        /// Rows come back in the order of selRows as given, not sorted by handle.
        /// </summary>
        protected List<DataRow> GetDataRows(int[] selRows)
        {
            List<DataRow> rows = new List<DataRow>();

            int count = selRows.Length;
            for (int i = 0; i < count; ++i)
            {
                DataRow r = _view.GetDataRow(selRows[i]);
                rows.Add(r);
            }

            return rows;
        }
    }

}
