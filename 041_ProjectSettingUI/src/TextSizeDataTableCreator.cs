/*
 * Backs a text-size settings grid with a two-column DataTable: Name as string and Size as double.
 * Create must run first, because the other methods write cells by position, 0 for the name and 1
 * for the size. Rows come from one name, from SettingFactory's default names (optionally skipping
 * names already present), or from a name-to-size dictionary in Load. Names added by hand or taken
 * from the defaults start at size 2.0. SetGridColumns then captions and styles the DevExpress
 * GridView bound to the table.
 */
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage.Setting;

using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

using Localization;
using LocalizationPackage;

namespace ProjectSettingUI
{
    public class TextSizeDataTableCreator : IDataTableCreator
    {
        public DataTable Create()
        {
            List<string> fieldString = new List<string>()
            {
                "Name","Size",
            };

            DataTable dt = new DataTable();

            DataColumn col1 = new DataColumn(fieldString[0], typeof(string));
            DataColumn col2 = new DataColumn(fieldString[1], typeof(double));

            dt.Columns.Add(col1);
            dt.Columns.Add(col2);

            return dt;

        }
        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow dr = dt.NewRow();
            dr[0] = objName;
            // Every new or default row starts at 2.0; AddBunchRows and
            // AddBunchRowsExceptDuplicated use the same value, so changing it means changing all
            // three places.
            dr[1] = 2.0;
            dt.Rows.Add(dr);
        }
        public void AddBunchRows(DataTable dt)
        {
            List<string> lstDefaultNames = SettingFactory.CreateDefaultNames();
            foreach (string dn in lstDefaultNames)
            {
                DataRow dr = dt.NewRow();
                dr[0] = dn;
                dr[1] = 2.0;

                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Returns the names it skipped, each followed by a space: if "A" and "B" already exist,
        /// the result is "A B "; it is an empty string when nothing was skipped. fieldName only
        /// chooses the column compared, while new rows are still written by index.
        /// </summary>
        public string AddBunchRowsExceptDuplicated(DataTable dt, string fieldName)
        {
            string redundantNames = string.Empty;
            List<string> lstDefaultNames = SettingFactory.CreateDefaultNames();
            foreach (string dn in lstDefaultNames)
            {
                // The row-count check skips the LINQ scan on an empty table, so every default name
                // is added in that case.
                bool isRedundant = dt.Rows.Count > 0 ?
                    dt.AsEnumerable().Any(r => r.Field<string>(fieldName) == dn) : false;

                if (isRedundant == false)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = dn;
                    dr[1] = 2.0;

                    dt.Rows.Add(dr);
                }
                else
                {
                    redundantNames += dn + " ";
                }
            }
            return redundantNames;
        }
        public void SetGridColumns(Control c, GridView gv)
        {
            MenuLocalizer mz = LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = mz.GetCaption(MenuStrings.PsName);
            gv.Columns[1].Caption = mz.GetCaption(MenuStrings.PsSize);

            // The name column is read-only, so users can edit only the size.
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            // Header and cells of every column get a new Tahoma 10-point font object on each call.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                col.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                col.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
        }
        /// <summary>
        /// Appends rows and keeps the existing ones; each key is passed through
        /// ConvertorVariable.SystemVariableToLocalizer for display, and its size is stored
        /// unchanged.
        /// </summary>
        public static void Load(DataTable dt, Dictionary<string, double> data)
        {
            foreach (KeyValuePair<string, double> obj in data)
            {
                string key = obj.Key;
                double size = obj.Value;

                DataRow dr = dt.NewRow();
                dr[0] = ConvertorVariable.SystemVariableToLocalizer(key);
                dr[1] = size;

                dt.Rows.Add(dr);
            }
        }
    }
}
