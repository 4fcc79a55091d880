/*
 * Two IDataTableCreator implementations back the settings grids: one keeps an ARGB color per
 * object name, and the other keeps a thickness index and a line-pattern index per name. Create
 * defines the columns, and every row writer after it fills cells by position, so column 0 is
 * always the name. New rows take default names from SettingFactory, while each static Load fills a
 * table from saved settings and turns the stored names into localized text. SetGridColumns also
 * works by column index, so it expects a GridView already bound to a table from Create. It
 * attaches DevExpress repository editors whose EditValueChanged events go to handlers on the
 * owning panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;

using Localization;
using CircuitDesignPackage.Setting;

namespace ProjectSettingUI
{
    public class ColorDataTableCreator : IDataTableCreator
    {
        private Color _c = Color.Black;
        /// <summary>
        /// Every row this instance adds gets this value in its Color cell. The constructor replaces
        /// the white default with the value computed from the given color.
        /// </summary>
        private int _ic = Color.White.ToArgb ();          // invert property to be given a white color
        public ColorDataTableCreator(Color c)
        {
            _c = c;
            _ic = Utility.InvertColorToArgb(c);
        }

        public DataTable Create()
        {
            List<string> strList = new List<string> { "Name", "Color" };

            DataTable dataTable = new DataTable();

            DataColumn itemCol = new DataColumn(strList[0], typeof(string));
            // The Color column is typed int because colors are held as ARGB integers;
            // SetGridColumns keeps the editor consistent with this by setting StoreColorAsInteger.
            DataColumn priceCol = new DataColumn(strList[1], typeof(int));

            dataTable.Columns.Add(itemCol);
            dataTable.Columns.Add(priceCol);

            return dataTable;
        }

        /// <summary>
        /// Writes cells by index, so dt must have the layout built by Create: name first, color
        /// second.
        /// </summary>
        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow r = dt.NewRow();

            r[0] = objName;
            r[1] = _ic;
            dt.Rows.Add(r);
        }

        public void AddBunchRows(DataTable dt)
        {
            List<string> defaultNames = SettingFactory.CreateDefaultNames();

            foreach (string dn in defaultNames)
            {
                DataRow r = dt.NewRow();

                r[0] = dn;
                r[1] = _ic;
                dt.Rows.Add(r);
            }
        }

        /// <summary>
        /// Adds each default name not already found in column fieldName and returns the skipped
        /// names, each followed by a space. Example: defaults A, B, C and a table that already
        /// holds B gives new rows A and C and returns "B ". If nothing is skipped, it returns an
        /// empty string.
        /// </summary>
        public string AddBunchRowsExceptDuplicated(DataTable dt, string fieldName)
        {
            string dupItem = String.Empty;

            List<string> defaultNames = SettingFactory.CreateDefaultNames();

            foreach (string dn in defaultNames)
            {
                // An empty table skips the LINQ lookup; Any would also return false there.
                // Field<string> requires fieldName to be a string column.
                bool foundDupItem = (dt.Rows.Count == 0) ?
                                    false : dt.AsEnumerable().Any(r => r.Field<string>(fieldName) == dn);

                if (false == foundDupItem)
                {
                    DataRow r = dt.NewRow();

                    r[0] = dn;
                    r[1] = _ic;
                    dt.Rows.Add(r);
                }
                else
                    dupItem = dupItem + dn + " ";
            }

            return dupItem;
        }

        public void SetGridColumns(Control c, GridView gv)
        {
            MenuLocalizer cul = LocalizerUtil.GetMenuLocalizer();

            gv.Columns[0].Caption = cul.GetCaption(LocalizationPackage.MenuStrings.DrawObject);        // Object
            gv.Columns[1].Caption = cul.GetCaption(LocalizationPackage.MenuStrings.Color);

            // First Column, read only
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            foreach (GridColumn gc in gv.Columns)
            {
                gc.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)(129));
                gc.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)(129));
            }

            GridColumn gc1 = gv.Columns[1];
            RepositoryItemColorEdit rice = new RepositoryItemColorEdit();
            // With StoreColorAsInteger set, an edited color stays an int, so it fits the int Color
            // column.
            rice.StoreColorAsInteger = true;
            rice.ShowCustomColors = true;
            gc1.ColumnEdit = rice;

            // c must be a PnlColorSet; with any other control, cs is null and subscribing the
            // handler throws NullReferenceException.
            PnlColorSet cs = c as PnlColorSet;
            rice.EditValueChanged += new EventHandler(cs.rice_EditValueChanged);
        }

        /// <summary>
        /// Static and independent of _ic: the colors come from data as stored. A null table leaves
        /// the method without doing anything, and each key is stored in its localized form rather
        /// than as the raw variable name.
        /// </summary>
        public static void Load(DataTable dt, Dictionary<string, int> data)
        {
            if (dt == null)
                return;

            foreach (var kvp in data)
            {
                string objName = kvp.Key;
                int color = kvp.Value;

                DataRow r = dt.NewRow();
                r[0] = ConvertorVariable.SystemVariableToLocalizer(objName);
                r[1] = color;
                dt.Rows.Add(r);
            }
        }
    }

    /// <summary>
    /// Rows hold short indices into the SettingFactory thickness and dash-style maps, not pen
    /// widths or DashStyle values. Set ForeColor before SetGridColumns, because the combo images
    /// are drawn with it only once, when the editors are built.
    /// </summary>
    public class StrokeStylesDataTableCreator : IDataTableCreator
    {
        private Color _foreColor;
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        public DataTable Create()
        {
            List<string> strList = new List<string> { "Name", "Thickness", "LinePattern" };

            DataTable dataTable = new DataTable();

            DataColumn nameCol = new DataColumn(strList[0], typeof(string));       // Name              
            DataColumn thickness = new DataColumn(strList[1], typeof(short));      // Thickness
            DataColumn linePattern = new DataColumn(strList[2], typeof(short));    // Style             
            
            dataTable.Columns.Add(nameCol);
            dataTable.Columns.Add(thickness);
            dataTable.Columns.Add(linePattern);
            
            return dataTable;
        }

        public void AddNewRow(DataTable dt, string objName)
        {
            DataRow r = dt.NewRow();

            r[0] = objName;
            // Index 0 selects the first entry of each map as the default.
            r[1] = (short)0;        // line thickness
            r[2] = (short)0;        // line pattern
            dt.Rows.Add(r);
        }

        public void AddBunchRows(DataTable dt)
        {
            List<string> defaultNames = SettingFactory.CreateDefaultNames();

            foreach (string dn in defaultNames)
            {
                DataRow r = dt.NewRow();

                r[0] = dn;
                r[1] = (short)0;
                r[2] = (short)0;
                dt.Rows.Add(r);
            }
        }

        public void SetGridColumns(Control c, GridView gv)
        {
            MenuLocalizer cul = LocalizerUtil.GetMenuLocalizer();
            
            gv.Columns[0].Caption = cul.GetCaption(LocalizationPackage.MenuStrings.DrawObject);        // Object
            gv.Columns[1].Caption = cul.GetCaption(LocalizationPackage.MenuStrings.Thickness);
            gv.Columns[2].Caption = cul.GetCaption(LocalizationPackage.MenuStrings.LineStyle);

            // First Column, read only
            gv.Columns[0].OptionsColumn.AllowEdit = false;
            foreach (GridColumn gc in gv.Columns)
            {
                gc.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)(129));
                gc.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)(129));
            }

            GridColumn gc1 = gv.Columns[1];

            RepositoryItemImageComboBox ltrcb = CreateLineThicknessRepoComboBox();
            gc1.ColumnEdit = ltrcb;

            GridColumn gc2 = gv.Columns[2];

            RepositoryItemImageComboBox lprcb = CreateLinePatternRepoComboBox();
            gc2.ColumnEdit = lprcb;

            // c must be a PnlStrokeStyleSet; otherwise ss is null and the subscriptions throw
            // NullReferenceException.
            PnlStrokeStyleSet ss = c as PnlStrokeStyleSet;
            ltrcb.EditValueChanged += new EventHandler(ss.ltrcb_EditValueChanged);
            lprcb.EditValueChanged += new EventHandler(ss.lprcb_EditValueChanged);
        }

        private RepositoryItemImageComboBox CreateLineThicknessRepoComboBox()
        {
            RepositoryItemImageComboBox ricb = new RepositoryItemImageComboBox();

            DevExpress.Utils.ImageCollection ic = new DevExpress.Utils.ImageCollection();

            // The loop looks up keys 0 to Count-1, so the map must use exactly those keys; a gap
            // throws KeyNotFoundException.
            Dictionary<short, float> ltm = SettingFactory.CreateLineThinknessMap();

            int n = ltm.Count;
            ic.ImageSize = Utility.ImageSize();
            for (int i = 0; i < n; i++)
            {
                float ltss = ltm[(short)i];
                Image img = Utility.CreateLineThicknessRectImage(ForeColor, ltss, 0.001f);
                    
                ic.AddImage(img);
                // The caption shows the thickness with no decimals (3.0 shows as "3"). The value
                // is boxed as a short to match the short cells, and image index i points at the
                // image added just before it.
                ricb.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ltss.ToString("0"), (object)(short)i, i));
            }

            ricb.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            ricb.LargeImages = ic;

            return ricb;
        }
        private RepositoryItemImageComboBox CreateLinePatternRepoComboBox()
        {
            RepositoryItemImageComboBox ricb = new RepositoryItemImageComboBox();

            DevExpress.Utils.ImageCollection ic = new DevExpress.Utils.ImageCollection();

            ic.ImageSize = Utility.ImageSize();

            Dictionary<short, int> dsm = SettingFactory.CreateDashStyleMap();

            int n = dsm.Count;
            for (int i = 0; i < n; i++)
            {
                // Map values are cast to DashStyle, so each one must be a valid DashStyle number.
                Image img = Utility.CreateLinePatternImage(ForeColor, (DashStyle)dsm[(short)i]);
                ic.AddImage(img);
                // The empty caption leaves only the pattern image showing, and the short value
                // matches the short LinePattern cells.
                ricb.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", (object)(short)i, i));
            }

            ricb.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            ricb.LargeImages = ic;

            return ricb;
        }

        // initial stroke style pen load
        public static void Load(DataTable dt, GraphicsSet gs)
        {
            // Unlike the color Load, dt is used here without a null check, so the caller must pass
            // a table built by Create.
            foreach (var kvp in gs.PenDecorations)
            {
                string objName = kvp.Key;
                PenDecoration pd = kvp.Value;
                
                DataRow r = dt.NewRow();
                r[0] = ConvertorVariable.SystemVariableToLocalizer(objName);
                r[1] = pd.LTI;                                                  // Line Thickness Class Idx
                r[2] = pd.LPI;                                        // Line Pattern Class Idx
                dt.Rows.Add(r);
            }
        }
    }
}
