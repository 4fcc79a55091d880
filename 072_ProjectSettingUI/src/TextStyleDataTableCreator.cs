/*
 * Builds and fills the text-style table for a grid. The table has two string columns: the style
 * name and the font name. Rows are added one at a time or for each default name from
 * SettingFactory, and these new rows always start with the font "Arial". SetGridColumns gives the
 * columns localized captions, locks the name column, and puts a font editor in the font column.
 * That editor's changes go to the related PnlTextStyleSet. Load fills the table from a
 * GraphicsSet's text decorations.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using Localization;
using LocalizationPackage;

using CircuitDesignPackage.Setting;

namespace ProjectSettingUI
{
    public class TextStyleDataTableCreator : IDataTableCreator
    {
        public DataTable Create()
        {
            List<string> dtColumns = new List<string>() 
                { 
                    "Name", 
                    "Font"
                };
            DataTable dt = new DataTable();
            DataColumn colNameId = new DataColumn(dtColumns[0], typeof(string));
            DataColumn colState = new DataColumn(dtColumns[1], typeof(string));
            dt.Columns.Add(colNameId);
            dt.Columns.Add(colState);

            return dt;
        }

        /// <summary>
        /// Adds one row with the given name and font "Arial". Names that are already present are
        /// not checked for.
        /// </summary>
        public void AddNewRow(DataTable dt, string objName)
        {
            System.Data.DataRow newRow = dt.NewRow();
            newRow[0] = objName;
            newRow[1] = "Arial";
            dt.Rows.Add(newRow);
        }

        /// <summary>
        /// Adds one "Arial" row for each name in the default-name list, in list order.
        /// </summary>
        public void AddBunchRows(DataTable dt)
        {
            List<string> names = SettingFactory.CreateDefaultNames();
            foreach (string name in names)
            {
                System.Data.DataRow newRow = dt.NewRow();
                newRow[0] = name;
                newRow[1] = "Arial";
                dt.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Must run after the grid is bound to a table from Create, because it reads gv.Columns[0]
        /// and [1].
        /// </summary>
        public void SetGridColumns(Control relatedControl, GridView gv)
        {
            MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = localizer.GetCaption(MenuStrings.NameID);
            gv.Columns[1].Caption = localizer.GetCaption(MenuStrings.FontColumn);

            gv.Columns[0].OptionsColumn.AllowEdit = false;

            // 统一设置gv里面文字的字体和大小：http://www.devexpress.com/Support/Center/Question/Details/A777
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gv.Columns)
            {
                c.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                c.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }

            // The font column is edited with a font picker, and every change is sent to
            // relatedControl's rife_EditValueChanged. relatedControl must be a PnlTextStyleSet;
            // otherwise c2 is null and attaching the handler throws.
            DevExpress.XtraGrid.Columns.GridColumn col = gv.Columns[1];
            RepositoryItemFontEdit rife = new RepositoryItemFontEdit();
            col.ColumnEdit = rife;
            PnlTextStyleSet c2 = relatedControl as PnlTextStyleSet;
            rife.EditValueChanged += new EventHandler(c2.rife_EditValueChanged);
        }


        #region 宏观方法集

        /// <summary>
        /// 正式载入界面数据表
        /// </summary>
        public static void Load(DataTable dt, GraphicsSet gs)
        {
            // Adds one row for each text decoration, in the dictionary's enumeration order. Column
            // 0 holds the localized form of the key, and column 1 holds the decoration's font
            // name.
            foreach (KeyValuePair<string, TextDecoration> item in gs.TextDecorations)
            {
                string textDescriptionName = item.Key;
                TextDecoration textStyle = item.Value;

                DataRow newRow = dt.NewRow();
                newRow[0] = (ConvertorVariable.SystemVariableToLocalizer(textDescriptionName));
                newRow[1] = textStyle.FontName;
                dt.Rows.Add(newRow);
            }
        }

        #endregion
    }
}
