/*
 * Undoable action that moves a block of grid rows up to a drop target by rewriting "_colOrder".
 * Init runs from the constructor and collects the rows from the target down to just above the
 * block. Execute numbers the sources first, starting at the target's old order, then numbers the
 * targets after them. Undo restores each run from its own old start.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;

namespace CircuitDesignPresentor.Action.DragDrop
{
	/// <summary>
	/// grid move up action by drag & drop
	/// </summary>
	internal class MoveUpByDragDropAction : RowMoveAction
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
        public MoveUpByDragDropAction(GridView view, int[] selRowHandles, int targetRow)
			: base(view)
		{
			Init(selRowHandles, targetRow);
		}

        /// <summary>
        /// excute action
        /// </summary>
        protected override void ExecuteCore()
		{
			// With targets at orders 2,3 and sources at 4,5, the sources become 2,3 and the
			// targets 4,5.
			int beginOrder = _newBeginOrder;
			foreach (DataRow dr in _sourceDrs)
			{
				dr[OrderFieldName] = beginOrder;
				beginOrder++;
			}

			foreach (DataRow dr in _targetDrs)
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

        /// <summary>
        /// initialize
        /// </summary>
		private void Init(int[] selRowHandles, int targetRow)
		{
			DataRow targetDr = _view.GetDataRow(targetRow);
			int targetOrder = (int)targetDr[OrderFieldName];

			int selRowCount = selRowHandles.Length;

			_sourceDrs = GetDataRows(selRowHandles[0], selRowHandles[selRowCount - 1]);
			// targetRow must be above the first selected handle, so this range holds at least the
			// target row. The sources span every row from the first handle to the last.
			_targetDrs = GetDataRows(targetRow, selRowHandles[0] - 1);

			_oldSourceBeginOrder = (int)_sourceDrs[0][OrderFieldName];
			_oldTargetBeginOrder = (int)_targetDrs[0][OrderFieldName];

			_newBeginOrder = targetOrder;
		}
	}
}
