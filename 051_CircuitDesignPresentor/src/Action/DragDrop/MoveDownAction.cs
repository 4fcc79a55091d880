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
		private List<int> _oldSelOrders;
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

			// Each selected row takes the old order of the row below it, and the row below takes the
			// first selected row's order. For example, selected 2 and 3 with the row below 4 gives
			// selected 3 and 4, the row below 2.
			for (int i = 0; i < _selDrs.Count; i++)
				_selDrs[i][OrderFieldName] = i == _selDrs.Count - 1 ? _newBeginOrder : _oldSelOrders[i + 1];
			_downDr[OrderFieldName] = _newDownOrder;	
		}

        /// <summary>
        /// un excute action
        /// </summary>
        protected override void UnExecuteCore()
		{
            if (!_enable) return;

			// Undo gives every selected row its own earlier value.
			for (int i = 0; i < _selDrs.Count; i++)
				_selDrs[i][OrderFieldName] = _oldSelOrders[i];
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
			_oldSelOrders = _selDrs.ConvertAll(dr => Convert.ToInt32(dr[OrderFieldName]));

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
