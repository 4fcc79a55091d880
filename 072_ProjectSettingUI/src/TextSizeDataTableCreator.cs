/*
 * Creates and fills the name and size table for text and page sizes and formats its grid. Rows
 * added by hand or from the default name list get a size of 2.0. AddBunchRowsExceptDuplicated
 * skips names already in a given column and returns the skipped names. Load copies a name-to-size
 * dictionary with localized names. Cells are addressed by index in the column order set by Create.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
 
using CircuitDesignPackage.Setting;
using Localization;
using LocalizationPackage;

namespace ProjectSettingUI
{
    public class TextSizeDataTableCreator : IDataTableCreator
    {
        public DataTable Create()
        {
            List<string> headers = new List<string> { "Name", "Size" };
            DataTable dataTable = new DataTable();
            DataColumn nameCol = new DataColumn(headers[0], typeof(string));
            // The size column is typed double, so sizes stay numeric in the grid.
            DataColumn sizeCol = new DataColumn(headers[1], typeof(double));

            dataTable.Columns.Add(nameCol);
            dataTable.Columns.Add(sizeCol);

            return dataTable;
        }

        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow row = dt.NewRow();
            row[0] = objName;
            // New rows start with a size of 2.0.
            row[1] = 2.0;
            dt.Rows.Add(row);
        }

        public void AddBunchRows(DataTable dt)
        {
            List<string> defNames = SettingFactory.CreateDefaultNames();
            foreach (var dn in defNames)
            {                
                {
                    DataRow row = dt.NewRow();
                    row[0] = dn;
                    row[1] = 2.0;
                    dt.Rows.Add(row);
                }
            }
        }
        /// <summary>
        /// Adds each default name not yet present in the fieldName column and returns the skipped
        /// names, each followed by a space. For example, with defaults X and Y and a table already
        /// holding X, only Y is added and the result is "X ".
        /// </summary>
        public string AddBunchRowsExceptDuplicated(DataTable dt, string fieldName)
        {
            string strMsg = string.Empty;
            List<string> defNames = SettingFactory.CreateDefaultNames();
            foreach (var dn in defNames)
            {
                // An empty table skips the scan. The match is an exact, case-sensitive string
                // compare, and fieldName must name a string column.
                bool any = (dt.Rows.Count == 0) ? false :
                            dt.AsEnumerable().Any(r => r.Field<string>(fieldName) == dn);
                if (!any)
                {
                    DataRow row = dt.NewRow();
                    row[0] = dn;
                    row[1] = 2.0;
                    dt.Rows.Add(row);
                }
                else
                {
                    strMsg += dn + " ";
                }
            }
            return strMsg;
        }
        public void SetGridColumns(Control c, GridView gv)
        {
            var mLoc = Localization.LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = mLoc.GetCaption(MenuStrings.Name);
            gv.Columns[1].Caption = mLoc.GetCaption(MenuStrings.Size);

            // The name column is read-only, so only sizes can be edited.
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            foreach (GridColumn col in gv.Columns)
            {
                col.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)0x81);
                col.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)0x81);
            }
        }        

        /// <summary>
        /// Adds one row per dictionary entry, in the dictionary's enumeration order. The key is
        /// converted to its localized text and the size is copied unchanged.
        /// </summary>
        public static void Load(DataTable dt, Dictionary<string, double> data)
        {
            foreach (var kv in data)
            {
                string k = kv.Key;
                double v = kv.Value;
                DataRow row = dt.NewRow();
                row[0] = ConvertorVariable.SystemVariableToLocalizer(k);
                row[1] = v;
                dt.Rows.Add(row);
            }
        }
    }
}
