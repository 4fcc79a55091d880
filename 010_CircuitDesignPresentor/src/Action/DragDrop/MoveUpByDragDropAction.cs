/*
 * Moves a run of selected grid rows up to a target row by renumbering the order column, and shifts
 * the rows between them down behind the block. Only the first order value of each group is saved,
 * and undo renumbers both groups from those values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Action.DragDrop {
    class MoveUpByDragDropAction : RowMoveAction {
        int _newBeginOrder = 0;
        int _oldSourceBeginOrder = 0;
        int _oldTargetBeginOrder = 0;

        List<DataRow> _sourceDrs = null;
        List<DataRow> _targetDrs = null;

        #region DragDropAction 생성자 =======================
        public MoveUpByDragDropAction(GridView view, int[] selRowHandles, int targetRow)
            : base(view) {
            Init(selRowHandles, targetRow);
        }
        #endregion =========================================================

        protected override void ExecuteCore() {
            // Example: target order 3, displaced rows 3 and 4, selected rows 5 and 6; the
            // selection becomes 3 and 4, and the displaced rows become 5 and 6.
            int order = _newBeginOrder;
            foreach (var drS in _sourceDrs) {
                drS[OrderFieldName] = order;
                ++order;
            }

            foreach (var drT in _targetDrs) {
                drT[OrderFieldName] = order;
                ++order;
            }
        }

        /// <summary>
        /// Undo gives each group consecutive orders from its first saved value, so it restores the
        /// old state only if each group was numbered consecutively before.
        /// </summary>
        protected override void UnExecuteCore() {
            int order = _oldSourceBeginOrder;
            foreach (var drS in _sourceDrs) {
                drS[OrderFieldName] = order;
                ++order;
            }

            int tOrder = _oldTargetBeginOrder;
            foreach (var drT in _targetDrs) {
                drT[OrderFieldName] = tOrder;
                ++tOrder;
            }
        }

        private void Init(int[] selRowHandles, int targetRow) {
            var dr = _view.GetDataRow(targetRow);
            var targetOrder = (int)dr[OrderFieldName];

            int n = selRowHandles.Length;
            // The selection is read as one run from its first to its last handle, and the [0]
            // lookups below need at least one selected row and one displaced row.
            _sourceDrs = GetDataRows(selRowHandles[0], selRowHandles[n - 1]);
            // The displaced rows run from the target row handle up to just before the selection.
            _targetDrs = GetDataRows(targetRow, selRowHandles[0] - 1);

            _oldSourceBeginOrder = (int)_sourceDrs[0][OrderFieldName];
            _oldTargetBeginOrder = (int)_targetDrs[0][OrderFieldName];
            _newBeginOrder = targetOrder;
        }
    }
}
