/*
 * Prepares DevExpress grid views that act as property tables. It locks sorting on every column,
 * then picks one of three layouts by the view's Name and applies it: hidden key columns, localized
 * captions, widths, alignment and edit permissions. The grid must already hold its columns,
 * because the method does nothing on an empty column set. Views with any other name get only the
 * sort lock.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Localization;
using LocalizationPackage;
using System.Linq;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class PropertyGridStyleHelper
    {
        /// <summary>
        /// Call this after the view's columns exist, for example after binding its data source.
        /// Each named branch looks columns up by field name and assumes they are present; the
        /// DevExpress string indexer gives null for an unknown name, and the next property access
        /// then throws.
        /// </summary>
        public static void SetGridColumnOptions(GridView gv)
        {
            if (gv == null) return;
            // A null view or one with zero columns is skipped, so calling this before columns are
            // created leaves the view unstyled.
            if (gv.Columns.Count() < 1) return;

            // One localizer instance supplies every caption below.
            MenuLocalizer _msg = LocalizerUtil.GetMenuLocalizer();

            // This runs before the name checks, so sorting is disabled on every column of every
            // view passed in, including views that match no branch.
            foreach (GridColumn dc in gv.Columns)
            {
                dc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            }

            // Name is compared by exact, case-sensitive string equality.
            if (gv.Name == "GenLogicDataGridView")
            {
                // PrimaryKey is only hidden and stays in the view, so code can still read its cell
                // values.
                gv.Columns["PrimaryKey"].Visible = false;
                gv.Columns["LabelName"].Caption = _msg.GetCaption(MenuStrings.filename);
                gv.Columns["LabelName"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["LabelName"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["LabelName"].Width = 100;
                // AllowEdit false stops an in-place editor from opening, and ReadOnly true also
                // blocks value changes, so labels cannot be altered.
                gv.Columns["LabelName"].OptionsColumn.AllowEdit = false;
                gv.Columns["LabelName"].OptionsColumn.ReadOnly = true;
                gv.Columns["LabelName"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["LabelName"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gv.Columns["Value"].Caption = _msg.GetCaption(MenuStrings.valueS);
                gv.Columns["Value"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Value"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Value"].Width = 200;
                // Value is editable in this view, unlike the otherwise identical GvGenSymbolData
                // layout.
                gv.Columns["Value"].OptionsColumn.ReadOnly = false;
                gv.Columns["Value"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Value"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gv.Columns["Visible"].Caption = _msg.GetCaption(MenuStrings.display);
                gv.Columns["Visible"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Visible"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // The three widths add up to 100 + 200 + 50 = 350 pixels.
                gv.Columns["Visible"].Width = 50;
                gv.Columns["Visible"].OptionsColumn.ReadOnly = false;
                gv.Columns["Visible"].AppearanceCell.Options.UseTextOptions = true;
                // Visible cells are centered, while the text columns use Near alignment.
                gv.Columns["Visible"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            else if (gv.Name == "GvOnPinTable" || gv.Name == "GvOffPinTable")
            {   
                gv.Columns["Direction"].Caption = _msg.GetCaption(MenuStrings.Direction);
                gv.Columns["Direction"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Direction"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Direction"].Width = 50;
                gv.Columns["Direction"].OptionsColumn.ReadOnly = false;
                gv.Columns["Direction"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Direction"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                // The caption joins two localized strings with no separator between them.
                gv.Columns["Pins"].Caption = _msg.GetCaption(MenuStrings.Pin) + _msg.GetCaption(MenuStrings.index);
                gv.Columns["Pins"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Pins"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // Pins takes 300 of the 350 pixels (50 + 300), the same total width as the label
                // layouts.
                gv.Columns["Pins"].Width = 300;
                gv.Columns["Pins"].OptionsColumn.ReadOnly = false;
                gv.Columns["Pins"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Pins"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            }
            else if (gv.Name == "GvGenSymbolData")
            {
                // This layout matches GenLogicDataGridView column for column, except for Value's
                // read-only flag.
                gv.Columns["PrimaryKey"].Visible = false;
                gv.Columns["LabelName"].Caption = _msg.GetCaption(MenuStrings.filename);
                gv.Columns["LabelName"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["LabelName"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["LabelName"].Width = 100;
                gv.Columns["LabelName"].OptionsColumn.AllowEdit = false;
                gv.Columns["LabelName"].OptionsColumn.ReadOnly = true;
                gv.Columns["LabelName"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["LabelName"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gv.Columns["Value"].Caption = _msg.GetCaption(MenuStrings.valueS);
                gv.Columns["Value"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Value"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Value"].Width = 200;
                // Value is read-only here, so only the Visible column below can be changed by the
                // user.
                gv.Columns["Value"].OptionsColumn.ReadOnly = true;
                gv.Columns["Value"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Value"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gv.Columns["Visible"].Caption = _msg.GetCaption(MenuStrings.display);
                gv.Columns["Visible"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Visible"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Visible"].Width = 50;
                gv.Columns["Visible"].OptionsColumn.ReadOnly = false;
                gv.Columns["Visible"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Visible"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
        }
    }
}
