/*
 * Builds and fills the two-column table behind the color settings grid: column 0 holds an entry
 * name and column 1 a color stored as an ARGB integer. Rows added by name get the color that
 * Utility.InvertColorToArgb derives from the constructor's color. Load instead copies saved
 * name/color pairs and converts each name for display. SetGridColumns then captions the grid,
 * locks the name column and attaches a color editor to column 1 that stores integers to match the
 * table, and it reports edits to the owning PnlColorSet panel.
 */
using CircuitDesignPackage.Setting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace ProjectSettingUI
{
    public class ColorDataTableCreator : IDataTableCreator
    {
        /// <summary>
        /// _c keeps the base color; _ic is the integer written into the Color column of every row
        /// added by name. These initializers hold only until the constructor replaces both.
        /// </summary>
        Color _c = Color.Black;
        int _ic = Color.White.ToArgb();

        public ColorDataTableCreator(Color c)
        {
            _c = c;
            _ic = Utility.InvertColorToArgb(c);
        }

        public DataTable Create()
        {
            List<string> header = new List<string>() { "Name", "Color" };

            DataTable dataTable = new DataTable();

            DataColumn c0 = new DataColumn(header[0], typeof(string));
            // Color is an int column so it holds ARGB values directly and matches the grid
            // editor's StoreColorAsInteger setting.
            DataColumn c1 = new DataColumn(header[1], typeof(int));

            dataTable.Columns.Add(c0);
            dataTable.Columns.Add(c1);

            return dataTable;
        }

        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow cRow = dt.NewRow();

            cRow[0] = objName;
            cRow[1] = _ic;

            dt.Rows.Add(cRow);
        }

        public void AddBunchRows(DataTable dt)
        {
            List<string> strctNames =  SettingFactory.CreateDefaultNames();
            foreach (string s in strctNames)
            {
                DataRow cRow = dt.NewRow();
                cRow[0] = s;
                cRow[1] =_ic;                

                dt.Rows.Add(cRow);
            }
        }
        /// <summary>
        /// Adds each default name not already found in column fieldName and returns the skipped
        /// names, each followed by a space. For example, with defaults X and Y and X already
        /// present, only Y is added and the result is "X ". The lookup uses fieldName, but the name
        /// is written to column 0.
        /// </summary>
        public string AddBunchRowsExceptDuplicated(DataTable dt, string fieldName)
        {
            string strExist = string.Empty;
            List<string> strctNames = SettingFactory.CreateDefaultNames();
            bool isExist;
            foreach (string s in strctNames)
            {
                // An empty table cannot hold a match, so the LINQ scan is skipped.
                if (dt.Rows.Count == 0)
                    isExist = false;
                else
                    isExist = dt.AsEnumerable().Any(r => r.Field<string>(fieldName) == s);
                if (!isExist)
                {
                    DataRow cRow = dt.NewRow();
                    cRow[0] = s;
                    cRow[1] = _ic;

                    dt.Rows.Add(cRow);
                }
                else
                {
                    strExist = strExist + s + " ";
                }
            }
            return strExist;
        }

        public void SetGridColumns(Control c, GridView gv)
        {
            Localization.MenuLocalizer ml = Localization.LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = ml.GetCaption(LocalizationPackage.MenuStrings.MENUITEM_NAME);
            gv.Columns[1].Caption = ml.GetCaption(LocalizationPackage.MenuStrings.MENUITEM_COLOR);

            // Names stay read-only; only the color cell is editable.
            gv.Columns[0].OptionsColumn.AllowEdit = false;

            foreach (GridColumn gc in gv.Columns)
            {
                gc.AppearanceHeader.Font = new Font("Tahoma", 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
                gc.AppearanceCell.Font = new Font("Tahoma", 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
            }

            GridColumn gc1 = gv.Columns[1];
            DevExpress.XtraEditors.Repository.RepositoryItemColorEdit rice = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            rice.StoreColorAsInteger = true;
            rice.ShowCustomColors = true;

            gc1.ColumnEdit = rice;

            // Edits in the color cell are routed to the PnlColorSet passed in as c.
            PnlColorSet pnl = c as PnlColorSet;
            rice.EditValueChanged += new EventHandler(pnl.rice_EditValueChanged);
        }

        /// <summary>
        /// Static, so it uses only the given table and not the creator's color. A null table is
        /// ignored; otherwise each pair becomes one row, with its key converted to a display name.
        /// </summary>
        public static void Load(DataTable dt, Dictionary<string, int> data)
        {
            if (dt == null) return;

            foreach (KeyValuePair<string, int> pair in data)
            {
                string k = pair.Key;
                int v = pair.Value;

                DataRow cRow = dt.NewRow();
                cRow[0] = ConvertorVariable.SystemVariableToLocalizer(k);
                cRow[1] = v;

                dt.Rows.Add(cRow);
            }
        } 
    }
}
