/*
 * Moves the selected grid rows one place down by rotating the values in their order field, and
 * lets the move be undone. The constructor captures the selected rows, the row just below the last
 * selected one, and all of their current order values. ExecuteCore writes the rotated values from
 * that capture, and UnExecuteCore writes the captured values back. When capture fails, both do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraGrid.Columns;


namespace CircuitDesignPresentor.Action.DragDrop
{
	class MoveDownAction : RowMoveAction
	{
		public MoveDownAction(GridView view) : base(view)
		{
			// Init's result is kept and exposed through Enable, so callers can check it before
			// running the action.
			_enable = Init();
		}
		/// <summary>
		/// Each selected row takes the old order of the next selected row, and the last one takes the
		/// order of the row below; that row takes the first selected row's value.
		/// </summary>
		protected override void ExecuteCore()
		{
			if (!_enable) return;

			// Example: selected orders 3 and 4 with 5 below become 4 and 5, and the row below gets
			// 3.
			for (int i = 0; i < _selDrs.Count; i++)
				_selDrs[i][OrderFieldName] = i == _selDrs.Count - 1 ? _newBeginOrder : _oldSelOrders[i + 1];
			_downDr[OrderFieldName] = _newDownOrder;
		}
		protected override void UnExecuteCore()
		{
			if (!_enable) return;

			// Undo puts back only what Init captured, so edits made between execute and undo are
			// overwritten.
			for (int i = 0; i < _selDrs.Count; i++)
				_selDrs[i][OrderFieldName] = _oldSelOrders[i];
			_downDr[OrderFieldName] = _oldDownOrder;
		}

		private bool Init()
		{
			_view.GridControl.Focus();

			int crntCursor = _view.FocusedRowHandle;
			// A focused row on the last data row has nothing below it, so the action is disabled.
			if (crntCursor >= _view.DataRowCount - 1) return false;

			int[] selIdxs = _view.GetSelectedRows();
			int numSels = selIdxs.Length;
			if (numSels == 0) return false;

			int endSelIdx = selIdxs[numSels - 1];
			// The last selected row is the final row, so there is no row to swap with.
			if (_view.RowCount == endSelIdx + 1) return false;
			_downDr = _view.GetDataRow(endSelIdx + 1);
			_selDrs = GetDataRows(selIdxs);
			_oldSelOrders = new List<int>();
			foreach (DataRow dr in _selDrs)
				_oldSelOrders.Add(Convert.ToInt32(dr[OrderFieldName]));
		
			_oldBeginOrder = Convert.ToInt32(_view.GetDataRow(selIdxs[0])[OrderFieldName]);
			_newBeginOrder = Convert.ToInt32(_downDr[OrderFieldName]);
			_oldDownOrder = Convert.ToInt32(_downDr[OrderFieldName]);
			_newDownOrder = _oldBeginOrder;
			return true;
		}

		public bool Enable
		{
			get { return _enable; }
		}

		int _oldDownOrder;
		int _newDownOrder;
		int _oldBeginOrder;
		int _newBeginOrder;
		List<DataRow> _selDrs;
		List<int> _oldSelOrders;
		DataRow _downDr;
		bool _enable = true;

	}
}
