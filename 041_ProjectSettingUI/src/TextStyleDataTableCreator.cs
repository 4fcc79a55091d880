/*
 * Backs a text-style settings grid with a DataTable of two string columns: the entity name and the
 * font name. Rows added by hand or from SettingFactory's default names get the font "Arial". Load
 * fills rows from a GraphicsSet's TextDecorations, showing localized keys. SetGridColumns captions
 * and styles the grid, and gives the font column a font-picker editor whose changes reach the
 * owning PnlTextStyleSet panel. Create must run before the other methods, which write cells by
 * position 0 and 1.
 */
using System.Collections.Generic;

using CircuitDesignPackage.Setting;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

using Localization;
using LocalizationPackage;

namespace ProjectSettingUI
{
    public class TextStyleDataTableCreator : IDataTableCreator
    {
        public DataTable Create()
        {
            List<string> fieldString = new List<string>()
            {
                "Name","Font",
            };

            DataTable dt = new DataTable();

            DataColumn col1 = new DataColumn(fieldString[0], typeof(string));
            DataColumn col2 = new DataColumn(fieldString[1], typeof(string));

            dt.Columns.Add(col1);
            dt.Columns.Add(col2);

            return dt;

        }
        public void AddNewRow(DataTable dt, string objName)
        {
            // Same default as AddBunchRows; both must be changed together.
            string defaultFont = "Arial";
            DataRow dr = dt.NewRow();
            dr[0] = objName;
            dr[1] = defaultFont;
            dt.Rows.Add(dr);
        }
        public void AddBunchRows(DataTable dt)
        {
            string defaultFont = "Arial";
            List<string> lstDefaultNames = SettingFactory.CreateDefaultNames();

            foreach (string dn in lstDefaultNames)
            {
                DataRow dr = dt.NewRow();
                dr[0] = dn;
                dr[1] = defaultFont;

                dt.Rows.Add(dr);
            }
        }

        #region Grid Control Settings

        public void SetGridColumns(Control c, GridView gv)
        {
            MenuLocalizer mz = LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = mz.GetCaption(MenuStrings.PsName);
            gv.Columns[1].Caption = mz.GetCaption(MenuStrings.PsFont);

            // Only the font column can be edited.
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                col.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                col.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }

            // Column 1 is edited through a RepositoryItemFontEdit, so users pick a font instead of
            // typing a name.
            DevExpress.XtraGrid.Columns.GridColumn col1 = gv.Columns[1];
            RepositoryItemFontEdit rife = new RepositoryItemFontEdit();
            col1.ColumnEdit = rife;

            // c must be a PnlTextStyleSet: otherwise the as-cast gives null and the event
            // subscription below throws NullReferenceException.
            PnlTextStyleSet myC = c as PnlTextStyleSet;

            rife.EditValueChanged += myC.rife_EditValueChanged;
        }

        /// <summary>
        /// Appends one row per text decoration in dictionary order: the localized key and the
        /// decoration's FontName. Existing rows are kept.
        /// </summary>
        public static void Load(DataTable dt, GraphicsSet gs)
        {
            foreach (KeyValuePair<string, TextDecoration> obj in gs.TextDecorations)
            {
                string key = obj.Key;
                TextDecoration td = obj.Value;

                DataRow dr = dt.NewRow();
                dr[0] = ConvertorVariable.SystemVariableToLocalizer(key);
                dr[1] = td.FontName;

                dt.Rows.Add(dr);
            }
        }

        #endregion
    }
}
