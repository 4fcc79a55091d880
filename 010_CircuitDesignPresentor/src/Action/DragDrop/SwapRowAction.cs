using System;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Paint;
using System.Windows.Forms;
// using CircuitDesignPackage.Enum; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using CircuitDesignPackage.Result; (no file declares this namespace)
// using CircuitDesignPackage.Label; (no file declares this namespace)

namespace CircuitDesignPresentor.Action.DragDrop
{
    /// <summary>
    /// 交換兩行
    /// </summary>
    class SwapRowAction : RowMoveAction
    { 
        /// <summary>
        /// 來源行
        /// </summary>
        private DataRow _sourceDr;  
        /// <summary>
        /// 目標行
        /// </summary>
        private DataRow _targetDr;  
        /// <summary>
        /// 來源行序號
        /// </summary>
        private String _oldSourceOrder;
        /// <summary>
        /// 修改后來源行序號
        /// </summary>
        private String _newSourceOrder;
        /// <summary>
        /// 目標行序號
        /// </summary>
        private String _oldTargetOrder;
        /// <summary>
        /// 修改後目標行序號
        /// </summary>
        private String _newTargetOrder;

        /// <summary>
        /// 構造函數
        /// </summary>
        /// <param name="view">GridView</param>
        /// <param name="sourceRow">來源行序號</param>
        /// <param name="targetRow">目標行序號</param>
        public SwapRowAction(GridView view, int sourceRow, int targetRow)
            : base(view)
        {
            // Old and new order values are captured once, here, so repeated execute and undo calls
            // toggle between the same two fixed values.
            Init(sourceRow, targetRow);
        }
        
        /// <summary>
        /// 運行交換動作
        /// </summary>
        protected override void ExecuteCore()
        {
            // Each row takes the other's captured order value. Writing both straight from the
            // fields means the first assignment cannot corrupt the second.
            _sourceDr[OrderFieldName] = _newSourceOrder;
            _targetDr[OrderFieldName] = _newTargetOrder;
        }
        
        /// <summary>
        /// 撤消交換動作
        /// </summary>
        protected override void UnExecuteCore()
        {
            // Restores the values read at construction, not the current cells, so undo is only
            // correct if nothing else edited these orders in between.
            _sourceDr[OrderFieldName] = _oldSourceOrder;
            _targetDr[OrderFieldName] = _oldTargetOrder; 
        }
        
        /// <summary>
        /// 初始化必要的欄位
        /// </summary>
        /// <param name="sourceRow">來源行序號</param>
        /// <param name="targetRow">目標行序號</param>
        private void Init(int sourceRow, int targetRow)
        {
            // Both handles must resolve to data rows. A group row or invalid handle gives null,
            // and the reads below would then throw.
            _sourceDr = _view.GetDataRow(sourceRow);
            _targetDr = _view.GetDataRow(targetRow);
            // Orders are kept as strings whatever the column type. For example, source "3" and
            // target "7" become source "7" and target "3".
            _oldSourceOrder = _sourceDr[OrderFieldName].ToString();
            _oldTargetOrder = _targetDr[OrderFieldName].ToString();
            _newSourceOrder = _oldTargetOrder;
            _newTargetOrder = _oldSourceOrder;
        }     
    }    
}
