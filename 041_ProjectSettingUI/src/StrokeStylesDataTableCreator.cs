/*
 * Builds the stroke-style grid: a three-column table holding the element name plus short indices
 * for line thickness and dash style. It also builds the DevExpress image combo editors that show
 * those indices as preview images. SettingController creates the table, binds it to a
 * PnlStrokeStyleSet grid, sets ForeColor and then calls SetGridColumns. Load refills the table
 * from a GraphicsSet's pen decorations, the reverse of SettingController's FillStrokeStyleSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Localization;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using LocalizationPackage;
using DevExpress.XtraEditors.Controls;

namespace ProjectSettingUI
{
    public class StrokeStylesDataTableCreator : IDataTableCreator
    {
        /// <summary>
        /// Color used to draw the combo preview images; it must be set before SetGridColumns builds
        /// them.
        /// </summary>
        public Color ForeColor { get; set; }
        #region Implementation
        public DataTable Create()
        {
            // Thickness and pattern are short columns, so their values match the boxed short
            // values of the combo items.
            List<string> dcs = new List<string> { "Name", "Thickness", "LinePattern" };
            DataTable dt = new DataTable();
            DataColumn colTmp1 = new DataColumn(dcs[0], typeof(string));
            DataColumn colTmp2 = new DataColumn(dcs[1], typeof(short));
            DataColumn colTmp3 = new DataColumn(dcs[2], typeof(short));
            dt.Columns.Add(colTmp1); dt.Columns.Add(colTmp2); dt.Columns.Add(colTmp3);
            return dt;
        }
        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow row = dt.NewRow();
            // New rows start at index 0 for both thickness and pattern.
            row[0] = objName; row[1] = 0; row[2] = 0;
            dt.Rows.Add(row);
        }
        public void AddBunchRows(DataTable dt)
        {
            // Adds one row per factory default name, each with index 0 for both thickness and
            // pattern.
            List<string> names = CircuitDesignPackage.Setting.SettingFactory.CreateDefaultNames();
            foreach (string item in names)
            {
                DataRow row = dt.NewRow();
                row[0] = item; row[1] = 0; row[2] = 0;
                dt.Rows.Add(row);
            }
        }
        public void SetGridColumns(Control c, DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            MenuLocalizer ml = LocalizerUtil.GetMenuLocalizer();
            gv.Columns[0].Caption = ml.GetCaption(MenuStrings.DrawuingElement_SPSC);
            gv.Columns[1].Caption = ml.GetCaption(MenuStrings.LineThickness_SPST);
            gv.Columns[2].Caption = ml.GetCaption(MenuStrings.LinePattern_SPSP);
            // The element name column is read-only, so only thickness and pattern can be edited.
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn item in gv.Columns)
            {
                item.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
                item.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 129);
            }

            DevExpress.XtraGrid.Columns.GridColumn ltgcTmp = gv.Columns[1];
            RepositoryItemImageComboBox ltricbTmp = CreateLineThicknessRepoComboBox();
            ltgcTmp.ColumnEdit = ltricbTmp;
            DevExpress.XtraGrid.Columns.GridColumn lpgcTmp = gv.Columns[2];
            RepositoryItemImageComboBox lpricbTmp = CreateLinePatternRepoComboBox();
            lpgcTmp.ColumnEdit = lpricbTmp;
            // c must be a PnlStrokeStyleSet, because the handler binding below needs that panel's
            // methods.
            PnlStrokeStyleSet pnl = c as PnlStrokeStyleSet;
            ltricbTmp.EditValueChanged += new EventHandler(pnl.ltrcb_EditValueChanged);
            lpricbTmp.EditValueChanged += new EventHandler(pnl.lprcb_EditValueChanged);


        }
        #endregion
        /// <summary>
        /// 建立線寬choice
        /// </summary>
        /// <returns></returns>
        private RepositoryItemImageComboBox CreateLineThicknessRepoComboBox()
        {
            RepositoryItemImageComboBox ricbTmp = new RepositoryItemImageComboBox();
            ImageCollection ic = new ImageCollection();
            Dictionary<short, float> lineThinknessMap = CircuitDesignPackage.Setting.SettingFactory.CreateLineThinknessMap();
            int count = lineThinknessMap.Count;
            ic.ImageSize = Utility.ImageSize();
            // Map keys are read as 0 to Count-1; a missing index throws KeyNotFoundException. Item
            // i has value (short)i and image index i, so index 2 shows the third image.
            for (int i = 0; i < count; i++)
            {
                float lt = lineThinknessMap[((short)i)];
                Image image = Utility.CreateLineThicknessRectImage(ForeColor, lt, 0.001f);
                ic.AddImage(image);
                // The caption shows the thickness formatted with no decimals.
                ricbTmp.Items.Add(new ImageComboBoxItem(lt.ToString("0"), (short)i, i));
            }
            ricbTmp.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            ricbTmp.LargeImages = ic;
            return ricbTmp;
        }
        /// <summary>
        /// 建立線條樣式choice
        /// </summary>
        /// <returns></returns>
        private RepositoryItemImageComboBox CreateLinePatternRepoComboBox()
        {
            RepositoryItemImageComboBox ricbTmp = new RepositoryItemImageComboBox();
            ImageCollection ic = new ImageCollection();
            ic.ImageSize = Utility.ImageSize();
            Dictionary<short, int> dashStyleMap = CircuitDesignPackage.Setting.SettingFactory.CreateDashStyleMap();
            int count = dashStyleMap.Count;
            for (int i = 0; i < count; i++)
            {
                int ds = dashStyleMap[((short)i)];
                Image image = Utility.CreateLinePatternImage(ForeColor, (DashStyle)ds);
                ic.AddImage(image);
                // Pattern items have an empty caption, so only the image is shown.
                ricbTmp.Items.Add(new ImageComboBoxItem("", (short)i, i));
            }
            ricbTmp.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            ricbTmp.LargeImages = ic;
            return ricbTmp;
        }
        /// <summary>
        /// Each pen decoration becomes a row with the localized element name and the stored LTI and
        /// LPI indices, the same columns FillStrokeStyleSet reads back.
        /// </summary>
        public static void Load(DataTable dt, CircuitDesignPackage.Setting.GraphicsSet gs)
        {
            foreach (KeyValuePair<string, CircuitDesignPackage.Setting.PenDecoration> item in gs.PenDecorations)
            {
                string key = item.Key;
                CircuitDesignPackage.Setting.PenDecoration pen = item.Value;
                DataRow row = dt.NewRow();
                row[0] = CircuitDesignPackage.Setting.ConvertorVariable.SystemVariableToLocalizer(key);
                row[1] = pen.LTI;
                row[2] = pen.LPI;
                dt.Rows.Add(row);
            }
        }
    }
}
