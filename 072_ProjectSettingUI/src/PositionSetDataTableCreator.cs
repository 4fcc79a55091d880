/*
 * Creates and fills the two-column name and pivot table for the position set and sets up its grid.
 * Create defines the columns. AddNewRow and AddBunchRows append rows whose pivot is MIDDLE, and
 * Load fills the table from a PositionSet. SetGridColumns sets the captions and fonts and swaps
 * the pivot editor for a list of localized positions whose change event goes to the panel. Every
 * method addresses cells by index, so the column order from Create must be kept.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using CircuitDesignPackage.Setting;
using LocalizationPackage;
using Localization;

namespace ProjectSettingUI
{
    public class PositionSetDataTableCreator : IDataTableCreator
    {
        public DataTable Create()
        {
            List<string> headers = new List<string> { "Name", "Pivot" };
            DataTable dataTable = new DataTable();
            DataColumn nameCol = new DataColumn(headers[0], typeof(string));
            DataColumn posCol = new DataColumn(headers[1], typeof(string));
            dataTable.Columns.Add(nameCol);
            dataTable.Columns.Add(posCol);

            return dataTable;
        }

        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow row = dt.NewRow();
            row[0] = objName;
            // New rows store the MIDDLE enum member name produced by ToString.
            row[1] = NamePositions.MIDDLE.ToString();
            dt.Rows.Add(row);
        }

        public void AddBunchRows(DataTable dt)
        {
            List<string> defNames = SettingFactory.CreateDefaultNames();
            foreach (var dn in defNames)
            {                
                DataRow row = dt.NewRow();
                row[0] = dn;
                row[1] = NamePositions.MIDDLE.ToString();
                dt.Rows.Add(row);
            }
        }

        public void SetGridColumns(Control c, GridView gv)
        {
            var mLoc = Localization.LocalizerUtil.GetMenuLocalizer();
            
            //헤더 caption
            gv.Columns[0].Caption = mLoc.GetCaption(MenuStrings.Name);
            gv.Columns[1].Caption = mLoc.GetCaption(MenuStrings.Position);
            // Only the pivot column can be edited, and the name column is read-only.
            gv.Columns[0].OptionsColumn.AllowEdit = false;

            //내용 font
            foreach (GridColumn col in gv.Columns)
            {
                // Each column gets its own new Font objects for header and cells.
                col.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)0x81);
                col.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)0x81);
            }
           
            //TextStyles와는 달리 Position은 ComboBox만 사용
            PnlPositionSet pnlPS = c as PnlPositionSet;

            //사용할 컬럼
            GridColumn gcol = gv.Columns[1];

            // DropdownList에 표시될 문자열
            RepositoryItemComboBox ricb = new RepositoryItemComboBox();
            // The text editor is disabled, so users can only pick a listed position.
            ricb.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            string[] enNames = Enum.GetNames(typeof(NamePositions));
            foreach (var en in enNames)
            {
                // The list holds one localized text per NamePositions member, in enum order.
                var desc = ConvertorVariable.PositionToLocalizer(en);
                ricb.Items.Add(desc);
            }
            gcol.ColumnEdit = ricb;
            ricb.EditValueChanged += pnlPS.ricb_EditValueChanged;
        }

        /// <summary>
        /// Appends one row per entry whose key is a known system variable and skips all other
        /// entries. Both cells are written as localized text, and only BasicPosition is read.
        /// </summary>
        public static void Load(DataTable dt, PositionSet ps)
        {
            foreach (var kv in ps.NamePositions)
            {
                string anme = kv.Key;
                NamePosition ap = kv.Value;

                if(!ConvertorVariable.ExistSystemVariable(anme))
                {
                    continue;
                }

                DataRow row = dt.NewRow();
                row[0] = ConvertorVariable.SystemVariableToLocalizer(anme);
                row[1] = ConvertorVariable.PositionToLocalizer(ap.BasicPosition.ToString());//underPosition은 무시함

                dt.Rows.Add(row);
            }
        }
    }
}
