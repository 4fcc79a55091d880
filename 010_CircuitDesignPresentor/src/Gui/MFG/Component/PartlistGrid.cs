/*
 * Shows one part number as a one-row grid: the part number and description, plus one true/false
 * column per option. Init builds a DataTable from Pn and binds it to the grid, and SetAttr then
 * styles the columns the grid created from that table. SetAttr must run after Init, because the
 * columns only exist once the table is bound. The part number and description columns are
 * read-only, and each option column can be edited with the check editor set up in the designer.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager.List;

#endregion

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Carries a single integer size to event handlers.
    /// </summary>
    public class ThumbnailImageEventArgs : System.EventArgs
    {
        public int Size;

        public ThumbnailImageEventArgs(int size)
        {
            Size = size;
        }
    }

    [System.ComponentModel.Localizable(true)]
    public partial class PartlistGrid : XtraUserControl
    {
        public PartlistGrid(PartNumber pn)
        {
            InitializeComponent();
            Pn = pn;
            Init();
            SetAttr();
        }

        /// <summary>
        /// Leaves the grid empty. Assign Pn and then call Set, because Init reads Pn's members.
        /// </summary>
        public PartlistGrid()
        {
            InitializeComponent();
        }

        public void Set()
        {
            Init();
            SetAttr();
        }

        #region Init Data/Attribute

        /// <summary>
        /// Example: options {A:true, B:false} give the columns PartNo, Description, A and B, and
        /// one row holding those values. An option key that matches the part number or description
        /// column name makes Columns.Add throw a DuplicateNameException.
        /// </summary>
        private void Init()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(CommonCol.PartNo);
            dt.Columns.Add(CommonCol.Description);

            foreach (KeyValuePair<string, bool> option in Pn.Options)
            {
                dt.Columns.Add(option.Key, typeof(bool));
            }

            DataRow dr = dt.NewRow();
            dr[CommonCol.PartNo] = Pn.PartNo;
            dr[CommonCol.Description] = Pn.Description;
            foreach (KeyValuePair<string, bool> option in Pn.Options)
            {
                dr[option.Key] = option.Value;
            }

            dt.Rows.Add(dr);

            // Assigning a new table replaces the old one, so calling Set again rebuilds the grid
            // instead of adding rows.
            Gc.DataSource = dt;
            Gv.BestFitColumns();
        }

        private PartNumber partNumber;

        public PartNumber Pn
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

        private void SetAttr()
        {
            if (Gc.Views.Count == 0) return;

            //Column
            foreach (var c in this.Gv.Columns)
            {
                //Column => GridColumn
                GridColumn column = c as GridColumn;
                if (column == null) continue;

                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                column.AppearanceHeader.Options.UseFont = true;
                column.AppearanceHeader.TextOptions.Trimming = Trimming.None;

                if (column.FieldName == CommonCol.PartNo || column.FieldName == CommonCol.Description)
                {
                    column.OptionsColumn.ReadOnly = true;
                    column.OptionsColumn.AllowEdit = false;
                }
                else if (column.FieldName == "OldPartNo" || column.FieldName == "RowId")
                {
                    column.Visible = false;
                }
                else
                {
                    column.OptionsColumn.ReadOnly = false;
                    column.OptionsColumn.AllowEdit = true;

                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.ColumnEdit = ItemCheckEdit;
                }

                // Runs last so the width fits the header styling and the check editor.
                column.BestFit();
            }
        }

        #endregion
    }
}
