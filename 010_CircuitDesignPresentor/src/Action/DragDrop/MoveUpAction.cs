using DevExpress.XtraGrid.Views.Base;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Data;


namespace CircuitDesignPresentor.Action.DragDrop
{
    /// <summary>
    /// Swaps the selected block with the row just above it by exchanging order values, so undo only
    /// needs the saved orders.
    /// </summary>
    class MoveUpAction : RowMoveAction
    {
        private int _oldUpperOrder;
        private int _newUpperOrder;
        private int _oldBeginOrder;
        private int _newBeginOrder;
        List<DataRow> _selDrs;
        List<int> _oldSelOrders;
        DataRow _upperDr;
  
        private bool _enable = true;
        public bool Enable
        {
            get { return _enable; }
        }

        public MoveUpAction(DevExpress.XtraGrid.Views.Grid.GridView view)  : base (view)
        {
            // Init runs once here, so the captured rows and orders reflect the grid state when the
            // action is built, not when it executes.
            _enable = Init();
        }

        protected override void ExecuteCore()
        {
            if (!_enable) return;

            // Each selected row takes the old order of the row above it, and the upper row takes the
            // last selected row's order. Example: upper 4, selected 5 and 6 gives selected 4 and 5,
            // upper 6.
            for (int i = 0; i < _selDrs.Count; i++)
                _selDrs[i][OrderFieldName] = i == 0 ? _newBeginOrder : _oldSelOrders[i - 1];

            _upperDr[OrderFieldName] = _newUpperOrder;
        }
        
        protected override void UnExecuteCore()
        {
            if (!_enable) return;
            
            for (int i = 0; i < _selDrs.Count; i++)
                _selDrs[i][OrderFieldName] = _oldSelOrders[i];

            _upperDr[OrderFieldName] = _oldUpperOrder;

        }
        
        private bool Init()
        {
            _view.GridControl.Focus();
            
            int k = _view.FocusedRowHandle;
            // Handle 0 is the top row, which has nothing above it to swap with; negative handles
            // are also rejected.
            if (k <= 0) return false;

            var index = _view.GetSelectedRows();
            var count = index.Length;
            if (count == 0) return false;
            // The first selected row is at the top, so there is no upper row.
            if (index[0] == 0) return false;

            _upperDr = _view.GetDataRow(index[0] - 1);
            _oldUpperOrder = Convert.ToInt32(_upperDr[OrderFieldName]);
            _newUpperOrder = Convert.ToInt32(_view.GetDataRow(index[count - 1])[OrderFieldName]);
     
            _oldBeginOrder = Convert.ToInt32(_view.GetDataRow(index[0])[OrderFieldName]);
            _newBeginOrder = _oldUpperOrder;

            _selDrs = GetDataRows(index);
            _oldSelOrders = _selDrs.ConvertAll(dr => Convert.ToInt32(dr[OrderFieldName]));
            return true;
        }
    }
}
