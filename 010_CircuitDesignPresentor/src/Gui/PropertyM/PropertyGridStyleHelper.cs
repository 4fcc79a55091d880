/*
 * Applies shared column settings to the DevExpress grid views used in the property panels, chosen
 * by the view's Name. Every column is made sortable; the two label/value grids and the two
 * pin-table grids then get localized captions, fixed widths, header and cell alignment and edit
 * flags on columns looked up by field name.
 */
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Localization;
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class PropertyGridStyleHelper
    {
        public static void SetGridColumnOptions(GridView gv)
        {
            // A null view or one with no columns is left untouched.
            if (gv == null)
                return;
            if (gv.Columns.Count() < 1)
                return;

            // The localizer is fetched once and supplies every caption below.
            var menu = LocalizerUtil.GetMenuLocalizer();
            foreach (GridColumn column in gv.Columns)
            {
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            }

            // Both named views are expected to have PrimaryKey, LabelName, Value and Visible
            // columns; PrimaryKey is hidden and only Value and Visible stay editable.
            if (gv.Name == "GvGenSymbolData" || gv.Name == "GenLogicDataGridView")
            {
                gv.Columns["PrimaryKey"].Visible = false;

                gv.Columns["LabelName"].Caption = menu.GetCaption(MenuStrings.Item);
                gv.Columns["LabelName"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["LabelName"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // Widths are 100 for the label, 200 for the value and 50 for the visibility flag.
                gv.Columns["LabelName"].Width = 100;
                // The label column is both non-editable and read-only, so users cannot change the
                // item names.
                gv.Columns["LabelName"].OptionsColumn.AllowEdit = false;
                gv.Columns["LabelName"].OptionsColumn.ReadOnly = true;

                gv.Columns["LabelName"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["LabelName"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gv.Columns["Value"].Caption = menu.GetCaption(MenuStrings.Value);
                gv.Columns["Value"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Value"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Value"].Width = 200;
                gv.Columns["Value"].OptionsColumn.ReadOnly = false;

                gv.Columns["Value"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Value"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                gv.Columns["Visible"].Caption = menu.GetCaption(MenuStrings.IsVisible);
                gv.Columns["Visible"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Visible"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Visible"].Width = 50;
                gv.Columns["Visible"].OptionsColumn.ReadOnly = false;

                gv.Columns["Visible"].AppearanceCell.Options.UseTextOptions = true;
                // The visibility flag is centered in its cells, while label and value text stays
                // left-aligned.
                gv.Columns["Visible"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            }
            else if (gv.Name == "GvOnPinTable" || gv.Name == "GvOffPinTable")
            {
                gv.Columns["Direction"].Caption = menu.GetCaption(MenuStrings.Direction);
                gv.Columns["Direction"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Direction"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gv.Columns["Direction"].Width = 50;
                gv.Columns["Direction"].OptionsColumn.ReadOnly = false;

                gv.Columns["Direction"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Direction"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                // The Pin and Name captions are joined with no space between them.
                gv.Columns["Pins"].Caption = menu.GetCaption(MenuStrings.Pin) + menu.GetCaption(MenuStrings.Name);
                gv.Columns["Pins"].AppearanceHeader.Options.UseTextOptions = true;
                gv.Columns["Pins"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // Pins gets 300 against 50 for Direction, giving the pin names most of the row.
                gv.Columns["Pins"].Width = 300;
                gv.Columns["Pins"].OptionsColumn.ReadOnly = false;

                gv.Columns["Pins"].AppearanceCell.Options.UseTextOptions = true;
                gv.Columns["Pins"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            }
        }
    }
}
