/*
 * Undoable action that exchanges the "_colOrder" values of two grid rows. Init reads both values
 * as text once. Execute writes each row the other's old value, and Undo writes back each row's own
 * value.
 */
using DevExpress.XtraGrid.Views.Grid;
using System.Data;

namespace CircuitDesignPresentor.Action.DragDrop
{
	internal class SwapRowAction : RowMoveAction
	{
		private DataRow _sourceDr;
		private DataRow _targetDr;
		private string _oldSourceOrder;
		private string _newSourceOrder;
		private string _oldTargetOrder;
		private string _newTargetOrder;

		public SwapRowAction(GridView view, int sourceRow, int targetRow)
			: base(view)
		{
			Init(sourceRow, targetRow);
		}

		protected override void ExecuteCore()
		{
			_sourceDr[OrderFieldName] = _newSourceOrder;
			_targetDr[OrderFieldName] = _newTargetOrder;
		}

		protected override void UnExecuteCore()
		{
			_sourceDr[OrderFieldName] = _oldSourceOrder;
			_targetDr[OrderFieldName] = _oldTargetOrder;
		}

		private void Init(int sourceRow, int targetRow)
		{
			_sourceDr = _view.GetDataRow(sourceRow);
			_targetDr = _view.GetDataRow(targetRow);

			// The values are captured at construction, so a later execute writes the values from
			// that moment.
			_oldSourceOrder = _sourceDr[OrderFieldName].ToString();
			_oldTargetOrder = _targetDr[OrderFieldName].ToString();

			_newSourceOrder = _oldTargetOrder;
			_newTargetOrder = _oldSourceOrder;
		}
	}
}
