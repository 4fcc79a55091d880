/*
 * Builds a tabbed panel of read-only grids over wire data. The first tab shows every wire, and
 * each key of the per-code dictionary then gets a tab of its own. Each grid is stored alongside
 * its sheet name under the same index, so ExportToExcel can write one sheet per tab in tab order.
 * All grids share two mouse handlers, which record the clicked row's DesignId and Id and pass them
 * to the app, on a double click or through the right-click menu, to show linked data and refresh
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using CircuitDesignPackage.Report;
using Localization;
using LocalizationPackage;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;


namespace ReportResult.Gui
{
    [Localizable(true)]
    public partial class PnlWireList : XtraUserControl
    {
        #region Field

        /// <summary>
        /// Written by gv_MouseDown and read later by LinkData, so they hold the last clicked row
        /// that had both values.
        /// </summary>
        private string _designId;
        private string _entId;

        /// <summary>
        /// May be null, in which case the All tab falls back to flattening _wireListPerHnCode.
        /// </summary>
        private Dictionary<string, List<WireData>> _wireList;
        private Dictionary<string, List<WireData>> _wireListPerHnCode;
        /// <summary>
        /// Kept parallel to _grids: key i names the sheet for _grids[i]. Key 0 is the All tab, and
        /// keys from 1 follow the per-code keys in dictionary enumeration order.
        /// </summary>
        private Dictionary<int, string> _indexToSheetName;
        private List<DevExpress.XtraGrid.GridControl> _grids;

        private CircuitDesignPackage.Document.IApp _app;

        private bool _isRef;
        #endregion

        public PnlWireList(Dictionary<string, List<WireData>> wlph,
            Dictionary<string, List<WireData>> wl, CircuitDesignPackage.Document.IApp app, bool isRef)
        {
            InitializeComponent();

            _wireList = wl;
            _wireListPerHnCode = wlph;

            // Created before SetDataInGrid, which fills both collections.
            _indexToSheetName = new Dictionary<int, string>();
            _grids = new List<DevExpress.XtraGrid.GridControl>();

            _app = app;
            _isRef = isRef;

            SetDataInGrid();
        }

        #region Method

        /// <summary>
        /// The setter discards the value, so the dictionary cannot be replaced after construction.
        /// </summary>
        public Dictionary<string, List<WireData>> WireLists
        {
            get { return _wireListPerHnCode; }
            set { }
        }

        private void SetDataInGrid()
        {
            // With no per-code data the designer's All tab stays empty, and so do
            // _indexToSheetName and _grids, which makes ExportToExcel return without writing.
            if (_wireListPerHnCode == null) return;

            AllGv.IndicatorWidth = 40;

            List<WireData> AllgridData = new List<WireData>();

            if (_wireList == null)
            {
                AllgridData = _wireListPerHnCode.SelectMany(d => d.Value).ToList();
            }
            else
            {
                AllgridData = _wireList.SelectMany(d => d.Value).ToList();

                // Orders by HARN, then by WIRE when HARN is equal; for example
                // (H1,W2),(H1,W1),(H0,W9) becomes (H0,W9),(H1,W1),(H1,W2). The flattened per-code
                // path is not sorted.
                AllgridData.Sort((wd1, wd2) =>
                {
                    int result = wd1.HARN.CompareTo(wd2.HARN);

                    if (result == 0)
                        return wd1.WIRE.CompareTo(wd2.WIRE);
                    else
                        return result;
                    
                });
             
            }

            // These handlers are attached here because the constructor calls SetDataInGrid exactly
            // once; a second call would attach them twice.
            AllGv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
            AllGv.MouseDown += new MouseEventHandler(gv_MouseDown);

            AllGc.DataSource = AllgridData;

            AllGv.BestFitColumns();

            // Sheet 0 takes the designer-set caption of the All tab.
            _indexToSheetName.Add(0, AllTabPg.Text);
            _grids.Add(AllGc);

            int index = 1;
            foreach (string key in _wireListPerHnCode.Keys)
            {
                XtraTabPage page = new XtraTabPage();
                DevExpress.XtraGrid.GridControl gc = new DevExpress.XtraGrid.GridControl();
                GridView gv = new GridView();

                page.Name = key;

                string titleName = key;
                // A single "&" caption would be read as a mnemonic prefix, so doubling it makes
                // the tab show a literal ampersand.
                if (key.Equals("&"))
                    titleName = key + key;

                // An empty key gets a three-space caption rather than an empty one.
                page.Text = string.IsNullOrEmpty(titleName) ? "   " : titleName;
                page.Controls.Add(gc);
                TabControl.TabPages.Add(page);

                gc.Dock = DockStyle.Fill;
                gc.MainView = gv;
                gc.Name = "m_Gc" + key;
                gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gv });
                gv.GridControl = gc;
                gv.Name = "m_Gv" + key;
                gv.OptionsBehavior.Editable = false;
                gv.OptionsPrint.AutoWidth = false;
                gv.OptionsView.ColumnAutoWidth = false;
                gv.OptionsView.ShowGroupPanel = false;
                gv.IndicatorWidth = 40;
                gv.PaintStyleName = "UltraFlat";
                gv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
                gv.MouseDown += new MouseEventHandler(gv_MouseDown);

                // Assigning the list makes the view create its columns from the WireData
                // properties, which is why the column rules below run only after binding.
                gc.DataSource = _wireListPerHnCode[key];
                gv.BestFitColumns();

                // The sheet name is the raw key, not the doubled or padded tab caption.
                _indexToSheetName.Add(index, page.Name);
                _grids.Add(gc);
                foreach (GridColumn col in ((GridView)gc.Views[0]).Columns) // Inner Wire Grid
                {
                    // Id and DesignId are hidden but stay bound, so gv_MouseDown can still read
                    // them by field name.
                    if (col.FieldName == "Id" || col.FieldName == "DesignId" || col.FieldName == "Pair" || col.FieldName == "WireType")
                        col.Visible = false;

                    if (col.FieldName == "FROM_CONN_LIBID" || col.FieldName == "TO_CONN_LIBID")
                        col.Visible = _isRef;

                    col.AppearanceHeader.Options.UseTextOptions = true;
                    
                    // SQUA and the two pin columns get right-aligned cells and keep the default
                    // header alignment; every other column gets a centered header instead.
                    if (col.FieldName == "SQUA" || col.FieldName == "PIN_ID1" || col.FieldName == "PIN_ID2")
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    else
                        col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                }

                index++;
            }

            // Applies the same column rules to the All grid; keep this loop in step with the one
            // above.
            foreach (GridColumn col in ((GridView)AllGc.Views[0]).Columns)
            {
                if (col.FieldName == "Id" || col.FieldName == "DesignId" || col.FieldName == "Pair" || col.FieldName == "WireType")
                    col.Visible = false;

                if (col.FieldName == "FROM_CONN_LIBID" || col.FieldName == "TO_CONN_LIBID")
                    col.Visible = _isRef;

                col.AppearanceHeader.Options.UseTextOptions = true;

                if (col.FieldName == "SQUA" || col.FieldName == "PIN_ID1" || col.FieldName == "PIN_ID2")
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                else
                    col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }

            AllGc.Refresh();
        }

        void gv_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);

            // Clicks on headers, the row indicator or empty space do not select a wire and are
            // ignored.
            if (!hitInfo.InRow) return;

            int rowindex = hitInfo.RowHandle;

            object designId = view.GetRowCellValue(rowindex, "DesignId");
            object entId = view.GetRowCellValue(rowindex, "Id");

            // Returns without touching the stored ids if either value is missing from the row.
            if (designId == null || entId == null) return;

            _designId = designId.ToString();
            _entId = entId.ToString();

            if (e.Button == MouseButtons.Right)
            {
                DXPopupMenu pum = CreateCxtMenu();

                if (pum == null) return;

                MenuManagerHelper.ShowMenu(pum, null, null, this, e.Location);
            }
            else
            {
                // A single left click only records the ids; a double click opens the link data
                // directly, using a different code from the context menu path.
                if (e.Clicks < 2) return;

                _app.ShowLinkData(designId.ToString(), new System.Collections.Generic.List<string>() { entId.ToString() }, 5003, false);
                _app.UpdatePropertyUI(designId.ToString());
            }

        }

        void gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView View = sender as GridView;
            if (View.IsValidRowHandle(e.RowHandle))
            {
                // Row handles are zero-based, so handle 0 is shown as "1". Other handles keep
                // their default text.
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        private DXPopupMenu CreateCxtMenu()
        {
            // The menu caption comes from the app's localizer, so it follows the current language.
            MenuLocalizer helper = _app.Localizer;

            DXPopupMenu pum = new DXPopupMenu();

            LocMenu linkData = helper.GetMenu(MenuStrings.cmdLinkData);

            pum.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(linkData.Caption, new EventHandler(LinkData), null));

            return pum;
        }

        private void LinkData(object sender, EventArgs e)
        {
            // Uses the ids stored by the right click that opened this menu.
            _app.ShowLinkData(_designId, new List<string>() { _entId }, 3000, false);
            _app.UpdatePropertyUI(_designId);
        }

        public void ExportToExcel(string filePath)
        {
            if (_indexToSheetName.Count == 0 || _grids.Count == 0) return;

            // Sheet i is written from grid i, which relies on the parallel order built in
            // SetDataInGrid.
            ExcelHepler excel = new ExcelHepler(_indexToSheetName, _grids, filePath);

            excel.ExportToMutliSheetExcel();
        }
        #endregion
    }
}
