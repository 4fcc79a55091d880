/*
 * Moves a block of selected grid rows down to a target row as an undoable action by rewriting each
 * row's order field. Init takes the rows between the last selected row and the target, plus the
 * selected rows, and stores the first order value of each group. Execute renumbers the target rows
 * from the selection's old start and then the selected rows after them. Undo restores both starts.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action.DragDrop;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Action.DragDrop
{
    class MoveDownByDragDropAction : RowMoveAction
    {
        public MoveDownByDragDropAction(GridView view, int[] selRowHandles, int targetRow)
            : base(view)
        {
            Init(selRowHandles, targetRow);
        }
        int _newBeginOrder;

        private void Init(int[] selRowHandles, int targetRow)
        {
            int selLen = selRowHandles.Length;
            // Init expects the handles in ascending order and a target below the last of them, so
            // _targetDrs has at least one row for index 0.
            int lastSelRow = selRowHandles[selLen - 1];
            _targetDrs = GetDataRows(lastSelRow + 1, targetRow);
            _sourceDrs = GetDataRows(selRowHandles[0], selRowHandles[selLen - 1]);
            _oldTargetBeginOrder = (int)_targetDrs[0][OrderFieldName];
            _oldSourceBeginOrder = (int)_sourceDrs[0][OrderFieldName];

            _newBeginOrder = _oldSourceBeginOrder;
        }

        protected override void ExecuteCore()
        {
            // Example: selected orders 3 and 4, target orders 5 and 6. The target rows become 3
            // and 4 and the selected rows become 5 and 6; undo sets them back to 3, 4 and 5, 6.
            int order = _newBeginOrder;
            foreach (var row in _targetDrs)
            {
                row[OrderFieldName] = order;
                order++;
            }
            foreach (var row in _sourceDrs)
            {
                row[OrderFieldName] = order;
                order++;
            }
        }

        protected override void UnExecuteCore()
        {
            int order = _oldSourceBeginOrder;
            foreach (var row in _sourceDrs)
            {
                row[OrderFieldName] = order;
                order++;
            }

            order = _oldTargetBeginOrder;
            foreach (var row in _targetDrs)
            {
                row[OrderFieldName] = order;
                order++;
            }
        }

        List<System.Data.DataRow> _sourceDrs;
        List<System.Data.DataRow> _targetDrs;

        int _oldSourceBeginOrder;
        int _oldTargetBeginOrder;
    }
}
