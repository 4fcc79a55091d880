/*
 * Replaces the grid's find-panel matching with a prefix match on the [검색] column. The constructor
 * hooks CustomRowFilter. For each row, the handler builds a LIKE criterion from the find text,
 * evaluates it against that row's data-source object and sets the row visible or hidden. The
 * evaluator is cached by criteria string, so it is rebuilt only when the text changes.
 */
using System.Collections;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.Property.Helper
{
    public class FindPanelFilterHelper
    {
        private string _criteria;
        private GridView _view;
        private ExpressionEvaluator _evaluator;
        public FindPanelFilterHelper(GridView view)
        {
            _view = view;
            _view.CustomRowFilter += view_CustomRowFilter;
        }

        void view_CustomRowFilter(object sender, RowFilterEventArgs e)
        {


            // Without find-panel text the handler returns early and leaves the row to the grid's
            // own filtering.
            if (string.IsNullOrEmpty(_view.FindFilterText)) return;

            string findText = _view.FindFilterText;
            var colEscopo = new ColumnFilterInfo
            (
                string.Format("[검색] LIKE '{0}%'", findText.Replace("'", "''")), findText, findText, ColumnFilterType.Value);

       

    


            ExpressionEvaluator evaluator = GetExpressionEvaluator(colEscopo.FilterCriteria);
            // DataSource must be an IList indexed by ListSourceRow, and Handled is set so the grid
            // uses this Visible value for the row.
            e.Visible = evaluator.Fit(((IList)_view.DataSource)[e.ListSourceRow]);
            e.Handled = true;


            
        }

        ExpressionEvaluator GetExpressionEvaluator(CriteriaOperator criteria)
        {
            if (criteria.ToString() == _criteria) //필터값이 변하지 않았으면
                return _evaluator;

            _criteria = criteria.ToString();
            // DataSource must also implement ITypedList, whose properties let the evaluator
            // resolve [검색] by name on each row object.
            PropertyDescriptorCollection sourceProperties = ((ITypedList)_view.DataSource).GetItemProperties(null);
            
            _evaluator = new ExpressionEvaluator(sourceProperties, criteria, false);
            return _evaluator;
        }

        CriteriaOperator GetFindPanelCriteria()
        { 
            CriteriaOperator op = CriteriaHelper.FindPanelTextToCriteriaOperator(_view);
            return op;
        }
    }

}
