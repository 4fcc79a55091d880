/*
 * Undoable action that moves a block of grid rows down to a drop target by rewriting their
 * "_colOrder" values. Init runs from the constructor and captures two things: the rows between the
 * block and the target, and both starting orders. Execute renumbers the targets and then the
 * sources consecutively. Undo restores each run from its own old start.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;

namespace CircuitDesignPresentor.Action.DragDrop
{
	/// <summary>
	/// grid move down action by drag & drop
	/// </summary>
	internal class MoveDownByDragDropAction : RowMoveAction
	{
		private int _newBeginOrder;
		private int _oldSourceBeginOrder;
		private int _oldTargetBeginOrder;

		private List<DataRow> _sourceDrs;
		private List<DataRow> _targetDrs;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="view">grid view</param>
        public MoveDownByDragDropAction(GridView view, int[] selRowHandles, int targetRow)
			: base(view)
		{
			Init(selRowHandles, targetRow);
		}

        /// <summary>
        /// excute action
        /// </summary>
        protected override void ExecuteCore()
		{
			// With sources at orders 2,3 and targets at 4,5, the targets become 2,3 and the
			// sources 4,5. Undo gives the sources 2,3 and the targets 4,5 again.
			int beginOrder = _newBeginOrder;
			foreach (DataRow dr in _targetDrs)
			{
				dr[OrderFieldName] = beginOrder;
				beginOrder++;
			}

			foreach (DataRow dr in _sourceDrs)
			{
				dr[OrderFieldName] = beginOrder;
				beginOrder++;
			}
		}

        /// <summary>
        /// un excute action
        /// </summary>
        protected override void UnExecuteCore()
		{
			int orderOfSource = _oldSourceBeginOrder;
			foreach (DataRow dr in _sourceDrs)
			{
				dr[OrderFieldName] = orderOfSource;
				orderOfSource++;
			}

			int orderOfTarget = _oldTargetBeginOrder;
			foreach (DataRow dr in _targetDrs)
			{
				dr[OrderFieldName] = orderOfTarget;
				orderOfTarget++;
			}
		}

		private void Init(int[] selRowHandles, int targetRow)
		{
			int selRowCount = selRowHandles.Length;
			int lastSelRowHandle = selRowHandles[selRowCount - 1];
			
			// Handles must be ascending and targetRow must lie past the last one, so this list is
			// non-empty for the index read at 207.
			_targetDrs = GetDataRows(lastSelRowHandle + 1, targetRow);
			_sourceDrs = GetDataRows(selRowHandles[0], selRowHandles[selRowCount - 1]);

			_oldTargetBeginOrder = (int)_targetDrs[0][OrderFieldName];
			_oldSourceBeginOrder = (int)_sourceDrs[0][OrderFieldName];

			_newBeginOrder = _oldSourceBeginOrder;
		}
	}
}
