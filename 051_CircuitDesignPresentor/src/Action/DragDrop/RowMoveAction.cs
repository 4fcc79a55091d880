using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using System.Collections.Generic;
using System.Data;

namespace CircuitDesignPresentor.Action.DragDrop
{
	/// <summary>
	/// row movement Action의 base abstract class
	/// </summary>
	internal abstract class RowMoveAction : AbstractAction
	{
		protected readonly GridView _view;

		/// <summary>
		/// Every move reads and writes this column. The grid's data source must contain it.
		/// </summary>
		protected const string OrderFieldName = "_colOrder";


		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="view">grid view</param>
		public RowMoveAction(GridView view)
		{
			_view = view;
		}

        /// <summary>
        /// grid에서 두 row사이에 있는 DataRow를 구한다.
        /// </summary>
        /// <param name="from">시작 row</param>
        /// <param name="to">끝 row</param>
        /// <returns>datarow 들의 list</returns>
        protected List<DataRow> GetDataRows(int from, int to)
        {
            List<DataRow> drs = new List<DataRow>();

            for (int i = from; i <= to; i++)
            {
                DataRow dr = _view.GetDataRow(i);
                drs.Add(dr);
            }
            return drs;
        }

        /// <summary>
        /// grid에서 선택된 row들의 DataRow를 구한다. 순서대로 입력되어야 한다.
        /// </summary>
        /// <param name="selRows">선택된 row들의 배열</param>
        /// <returns>datarow 들의 list</returns>
        protected List<DataRow> GetDataRows(int[] selRows)
        {
            List<DataRow> drs = new List<DataRow>();

            int selectRowsLen = selRows.Length;
            for (int i = 0; i < selectRowsLen; i++)
            {
                DataRow dr = _view.GetDataRow(selRows[i]);
                drs.Add(dr);
            }
            return drs;
        }
	}
}
