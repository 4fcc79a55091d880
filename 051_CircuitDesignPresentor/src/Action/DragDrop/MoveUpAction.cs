using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Action.DragDrop
{
	/// <summary>
	/// grid row을 위로 이동하는 action
	/// </summary>
	internal class MoveUpAction : RowMoveAction
	{
		private int _oldUpperOrder;
		private int _newUpperOrder;
		private int _newBeginOrder;

		private List<DataRow> _selDrs;
		private List<int> _oldSelOrders;
		private DataRow _upperDr;

        private bool _enable = true;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="view">grid view</param>
        public MoveUpAction(GridView view)
			: base(view)
		{
            // When Init fails, Enable is false and Execute and UnExecute become no-ops.
            _enable = Init();
		}

        /// <summary>
        /// excute action
        /// </summary>
        protected override void ExecuteCore()
		{
            if (!_enable) return;

			// Each selected row takes the old order of the row before it, and the upper row takes
			// the last selected row's old order.
			for (int i = 0; i < _selDrs.Count; i++) _selDrs[i][OrderFieldName] = i == 0 ? _newBeginOrder : _oldSelOrders[i - 1];
			_upperDr[OrderFieldName] = _newUpperOrder;
		}

        /// <summary>
        /// un excute action
        /// </summary>
        protected override void UnExecuteCore()
		{
            if (!_enable) return;

			for (int i = 0; i < _selDrs.Count; i++) _selDrs[i][OrderFieldName] = _oldSelOrders[i];
			_upperDr[OrderFieldName] = _oldUpperOrder;
        }

        /// <summary>
        /// initialize
        /// </summary>
        private bool Init()
		{
            _view.GridControl.Focus();

			int focusedRow = _view.FocusedRowHandle;
			// Handle 0 or a negative handle, such as a group or new-item row, cannot move up.
			if (focusedRow <= 0) return false;

			int[] selRows = _view.GetSelectedRows();
			int selLength = selRows.Length;

			if (selLength == 0) return false;
			// The selection cannot move up when its first row is already at the top.
			if (selRows[0] == 0) return false;

			_upperDr = _view.GetDataRow(selRows[0] - 1);
			_oldUpperOrder = Convert.ToInt32(_upperDr[OrderFieldName]);
			_newUpperOrder = Convert.ToInt32(_view.GetDataRow(selRows[selLength - 1])[OrderFieldName]);

			_newBeginOrder = _oldUpperOrder;

			_selDrs = GetDataRows(selRows);
			_oldSelOrders = _selDrs.ConvertAll(dr => Convert.ToInt32(dr[OrderFieldName]));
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
