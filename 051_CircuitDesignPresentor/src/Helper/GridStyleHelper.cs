/*
 * Applies DevExpress grid column settings and formats numeric strings for display. ColumnAttribute
 * first puts every column of the control's first view into a read-only, centered, Tahoma 10 state.
 * It then lets each optional dictionary, keyed by column FieldName, override visibility,
 * alignment, caption, editability and width. CurrencyFormat turns a numeric string into a grouped
 * number with a caller-chosen maximum count of decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CircuitDesignPackage.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Helper
{
    public static class GridStyleHelper
    {
        /// <summary>
        /// Does nothing when the control has no views. The Obsolete check uses gv, while the loop
        /// below walks gc.Views[0], so the overrides apply to the first view's columns. Null
        /// dictionaries and missing keys keep the defaults.
        /// </summary>
        public static void ColumnAttribute(GridControl gc, GridView gv, Dictionary<string, bool> visibleAttr, Dictionary<string, HorzAlignment> alignmentAttr, Dictionary<string, string> captionAttr, Dictionary<string, bool> editableAttr, Dictionary<string, int> widthAttr)
        {
            if (gc.Views.Count == 0)
                return;

            if (gv.Columns[CommonCol.Obsolete] != null)
            {
                gc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                    new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit()});
                // When gv has an Obsolete column, that column is shown with a check box editor.
                gv.Columns[CommonCol.Obsolete].ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            }
          
            var gridview = (DevExpress.XtraGrid.Views.Base.ColumnView)gc.Views[0];
            foreach (GridColumn col in gridview.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.ReadOnly = true;

                if (visibleAttr != null)
                {
                    if (visibleAttr.ContainsKey(col.FieldName))
                        col.Visible = visibleAttr[col.FieldName];
                }

                // Centered is the default here, and alignmentAttr below can replace it per column.
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                if (alignmentAttr != null)
                {
                    if (alignmentAttr.ContainsKey(col.FieldName))
                        col.AppearanceCell.TextOptions.HAlignment = alignmentAttr[col.FieldName];
                }

                if (captionAttr != null)
                {
                    if (captionAttr.ContainsKey(col.FieldName))
                        col.Caption = captionAttr[col.FieldName];
                }

                if (editableAttr != null)
                {
                    if (editableAttr.ContainsKey(col.FieldName))
                    {
                        // An entry sets AllowEdit and ReadOnly as opposites, so true makes the
                        // column editable. Columns without an entry stay read-only from the
                        // defaults set at the top of the loop.
                        col.OptionsColumn.AllowEdit = editableAttr[col.FieldName];
                        col.OptionsColumn.ReadOnly = !editableAttr[col.FieldName];
                    }
                }

                if (widthAttr != null)
                {
                    if (widthAttr.ContainsKey(col.FieldName))
                        col.Width = widthAttr[col.FieldName];
                }

                col.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                col.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));

                col.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            }
        }

        /// <summary>
        /// Returns "-" for text that does not parse as a double and for zero, so "0.00" gives "-".
        /// Integers get group separators only: "1234567" becomes "1,234,567" where ',' is the group
        /// separator. Text containing '.' is shown with at most prime decimals and trailing zeros
        /// dropped. For example, "1234.5" with prime 2 gives "1,234.5" and "1.23456" with prime 3
        /// gives "1.235". A prime outside 2 to 6 leaves "-".
        /// </summary>
        public static string CurrencyFormat(string value, int prime)
        {
            string retVal = "-";
            double doubleY = 0f;
            bool isNumeric = double.TryParse(value, out doubleY);
            if (isNumeric)
            {
                if (doubleY != 0)
                {
                    if (value.Contains("."))
                    {
                        if (prime == 2) retVal = String.Format("{0:##,###,##0.##}", doubleY);
                        else if (prime == 3) retVal = String.Format("{0:##,###,##0.###}", doubleY);
                        else if (prime == 4) retVal = String.Format("{0:##,###,##0.####}", doubleY);
                        else if (prime == 5) retVal = String.Format("{0:##,###,##0.#####}", doubleY);
                        else if (prime == 6) retVal = String.Format("{0:##,###,##0.######}", doubleY);
                    }
                    else
                    {
                        retVal = String.Format("{0:##,###,##0}", doubleY);
                    }
                }
            }
            return retVal;
        }
    }
}
