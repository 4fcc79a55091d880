/*
 * Turns a two-level string map into a three-column DataTable, one row per inner entry, and binds
 * it to the grid. The outer key fills PartNo, the inner key fills Relation PartNo and the inner
 * value fills Type. Merge handling joins adjacent cells only in PartNo, and the style handler
 * paints Relation PartNo text red.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

#endregion

namespace CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI
{
    public partial class ui_exception : DevExpress.XtraEditors.XtraForm
    {
        #region Property

        Dictionary<string, Dictionary<string, string>> _exceptionMap;

        #endregion

        #region Construct

        public ui_exception(Dictionary<string, Dictionary<string, string>> exceptionMap)
        {
            InitializeComponent();

            _exceptionMap = exceptionMap;

            SetExceptionDataInGrid();
        }

        #endregion

        #region Method

        private void SetExceptionDataInGrid()
        {
            // This calls the private DataTable method below, not the type's constructor.
            DataTable dt = DataTable();
            DataRow dr;

            // For example, {"A": {"B": "x", "C": "y"}} gives rows A/B/x and A/C/y, which the merge
            // shows under one A cell. An outer key whose inner map is empty adds no row.
            foreach (string key in _exceptionMap.Keys)
            {
                foreach (KeyValuePair<string, string> kvp in _exceptionMap[key])
                {
                    dr = dt.NewRow();
                    dr["PartNo"] = key;
                    dr["Relation PartNo"] = kvp.Key;
                    dr["Type"] = kvp.Value;

                    dt.Rows.Add(dr);
                }
            }

            gc_ExceptionData.DataSource = dt;
        }

        private DataTable DataTable()
        {
            DataTable dt = new DataTable() 
            { 
                Columns = { "PartNo", "Relation PartNo", "Type" } 
            };
           
            return dt;
        }

        #endregion

    #region Event

        private void gv_ExceptionData_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Setting Handled with Merge false overrides the grid's own comparison, so every other
            // column stays unmerged.
            e.Merge = false;
            e.Handled = true;
            if (e.Column.FieldName == "PartNo")
            {
                DataRow row1 = gv_ExceptionData.GetDataRow(e.RowHandle1);
                DataRow row2 = gv_ExceptionData.GetDataRow(e.RowHandle2);
                // Equal text in PartNo merges the two adjacent cells.
                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }
        }

        private void gv_ExceptionData_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Relation PartNo")
            {
                // Only cells in this column get the red text.
                e.Appearance.ForeColor = Color.Red;
            }
        }

        #endregion
    }
}
