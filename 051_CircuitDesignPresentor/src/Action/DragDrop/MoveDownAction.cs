using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Action.DragDrop
{
	/// <summary>
	/// grid row을 아래로 이동하는 Action
	/// </summary>
	internal class MoveDownAction : RowMoveAction
	{
		private int _oldDownOrder;
		private int _newDownOrder;
		private int _oldBeginOrder;
		private int _newBeginOrder;

		private List<DataRow> _selDrs;
		private DataRow _downDr;

        private bool _enable = true;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="view">grid view</param>
        public MoveDownAction(GridView view)
			: base(view)
		{
            // When Init fails, Enable is false and both Execute and UnExecute do nothing, so a
            // failed move can still be pushed to the undo stack without effect.
            _enable = Init();
		}

        /// <summary>
        /// excute action
        /// </summary>
        protected override void ExecuteCore()
		{
            if (!_enable) return;

			// Every selected row gets the same value, the old order of the row below. For example,
			// if the first selected row is 2 and the row below is 5, the selection becomes 5 and
			// the row below becomes 2.
			foreach (DataRow dr in _selDrs) dr[OrderFieldName] = _newBeginOrder;
			_downDr[OrderFieldName] = _newDownOrder;	
		}

        /// <summary>
        /// un excute action
        /// </summary>
        protected override void UnExecuteCore()
		{
            if (!_enable) return;

			// Undo gives every selected row the first selected row's old order, not each row's own
			// earlier value.
			foreach (DataRow dr in _selDrs) dr[OrderFieldName] = _oldBeginOrder;
			_downDr[OrderFieldName] = _oldDownOrder;	
		}

        /// <summary>
        /// initialize
        /// </summary>
        private bool Init()
		{
            // The grid takes focus first, so the focused row and selection read below belong to
            // this view.
            _view.GridControl.Focus();

			int focusedRow = _view.FocusedRowHandle;
            // The focused row must not be the last data row, because there would be nothing below
            // to swap with.
            if (focusedRow >= (_view.DataRowCount - 1)) return false; 

			int[] selRows = _view.GetSelectedRows();
			int selLength = selRows.Length;

			if (selLength == 0) return false;

			int lastSelRow = selRows[selLength - 1];
			// The selection must not end on the last row. GetSelectedRows is taken to be
			// ascending, so the final entry is the lowest selected row.
			if (_view.RowCount == (lastSelRow + 1)) return false;

			_downDr = _view.GetDataRow(lastSelRow + 1);
			_selDrs = GetDataRows(selRows);

			_oldBeginOrder = Convert.ToInt32(_view.GetDataRow(selRows[0])[OrderFieldName]);
			_newBeginOrder = Convert.ToInt32(_downDr[OrderFieldName]);

			_oldDownOrder = Convert.ToInt32(_downDr[OrderFieldName]);
			_newDownOrder = _oldBeginOrder;

            return true;
		}

        /// <summary>
        /// 이동가능하면 true 반환
        /// </summary>
        public bool Enable
        {
            get { return _enable; }
        }
    }

}
