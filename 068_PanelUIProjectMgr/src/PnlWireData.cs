/*
 * Shows two read-only grids for the app's active design: a per-wire list and a length/cost summary
 * with Mat, Sq and Col fields. SetGridData builds both data sources through MFGHelper and formats
 * the columns. It also points the static MFGGuiHelper fields at this control's grids and cost
 * label, then calls MFGHelper.UpdateWireCostLabel. A right-click builds a localized popup menu,
 * and each menu handler reads the focused row and hands the active design to MFGHelper or
 * TopologyHelper, or opens the joint dialog. App must be set, through Localize or directly, before
 * SetGridData or any menu is used, because all of them dereference it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using AccessConfigService;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using Localization;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;

namespace PanelUI.ProjectMgr
{
    [global::System.ComponentModel.Localizable(true)]
    public partial class PnlWireData : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Filled by Set, which looks up the project document using _projectId.
        /// </summary>
        private ProjectDB _project;
        /// <summary>
        /// Key that Set uses for the lookup, so it must be assigned before Set is called.
        /// </summary>
        public string _projectId { get; set; }

        /// <summary>
        /// Supplies ActiveDesign for the grid data and handlers, and Localizer for the menu
        /// captions.
        /// </summary>
        public IApp App { get; set; }
        /// <summary>
        /// Row stored by the last wire-grid click that had a focused row. CreateCxtMenu_Wire reads
        /// its Len and MenuClick_Joint reads its Name; it is null until such a click.
        /// </summary>
        private WireDataGrid _currentWireRow = null;

        public PnlWireData()
        {
            InitializeComponent();
            // The static helper fields are set as soon as the controls exist, before any data is
            // bound. Because the fields are shared, the most recent assignment from any instance
            // wins.
            MFGGuiHelper.Tree_GC_Wire = WireGridControl;
            MFGGuiHelper.Tree_GC_WireLen = WireLenGridControl;
            MFGGuiHelper.Tree_LC_WireCost = labelControl_CostValue;

            // Both handlers cancel ShowingEditor, so cells can be focused and clicked but never
            // edited.
            WireGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(WireGridView_ShowingEditor);
            WireLenGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(WireLenGridView_ShowingEditor);
        }

        public void Localize(IApp app)
        {
            // Only stores the app; menu captions are localized later, each time a menu is built.
            App = app;
        }

        public void SetGridData(IApp app)
        {
            // The wire list is rebuilt from the active design on every call. BestFitColumns runs
            // after binding so the column widths fit the new rows.
            BindingList<WireDataGrid> wireListData_ =  MFGHelper.LogicReportToWireGrid(app.ActiveDesign);
            WireGridControl.DataSource = wireListData_;
            WireGridView.BestFitColumns();
            // Columns are looked up by field name, so the bound rows must expose Len, Used and
            // Opt.
            WireGridView.Columns["Len"].AppearanceCell.ForeColor = System.Drawing.Color.Green;
            WireGridView.Columns["Used"].AppearanceCell.ForeColor = System.Drawing.Color.Green;

            WireGridView.Columns["Len"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            WireGridView.Columns["Used"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

            // Caps Opt after the best fit: a fitted width of 120 becomes 80, while 60 stays 60.
            if (WireGridView.Columns["Opt"].VisibleWidth > 80)
                WireGridView.Columns["Opt"].Width = 80;
            WireGridView.RefreshData();

            WireLenGridControl.DataSource = MFGHelper.LogicReportToWireLenGrid(app.ActiveDesign);
            WireLenGridView.BestFitColumns();
            WireLenGridView.Columns["Len"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            // Of the two Len assignments, this later one takes effect, so Len ends up
            // right-aligned like Cost.
            WireLenGridView.Columns["Len"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            WireLenGridView.Columns["Cost"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            
            // Points the static fields at this instance again, even if another instance was
            // constructed after it.
            MFGGuiHelper.Tree_GC_Wire = WireGridControl;
            MFGGuiHelper.Tree_GC_WireLen = WireLenGridControl;
            MFGGuiHelper.Tree_LC_WireCost = labelControl_CostValue;

            WireLenGridView.RefreshData();
            // Runs only after both grids are bound and refreshed and the static references are
            // set.
            MFGHelper.UpdateWireCostLabel();
        }

        void WireLenGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling here stops the length grid from opening an editor.
            e.Cancel = true;
        }

        void WireGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        public void Set()
        {
            // Reads the document with key _projectId from the Project table, in the currently
            // active module.
            _project = NetObjGetter.FindOneDocument<ProjectDB>(NetDataPkg.Tables.Project, _projectId, AccessConfiguration.ActiveModule);
        }

        private void WireGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Uses the view's focused row rather than e.Location. When no WireDataGrid row is
            // focused, the method returns before storing a row or showing a menu.
            ColumnView View = (ColumnView)WireGridControl.FocusedView;
            WireDataGrid data = View.GetFocusedRow() as WireDataGrid;
            if (data == null)
                return;
            // Stored for every mouse button, so a left click also changes the row later used by
            // MenuClick_Joint.
            _currentWireRow = data;
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(CreateCxtMenu_Wire(), null, null, WireGridControl, e.Location);
            }
        }

        private void WireLenGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Unlike the wire grid, there is no focused-row check here. The menu can appear over
            // an empty grid, and its handler then receives empty strings.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(CreateCxtMenu_WireLen(), null, null, WireLenGridControl, e.Location);
            }

        }

        /// <summary>
        /// Returns an empty string when there is no active design or no focused row, and the
        /// handlers pass that value on unchanged.
        /// </summary>
        private string GetWireName()
        {
            if (App.ActiveDesign == null)
                return string.Empty;
            ColumnView View = (ColumnView)WireGridControl.FocusedView;
            WireDataGrid data = View.GetFocusedRow() as WireDataGrid;

            if (data == null)
                return string.Empty;
            return data.Name;
        }

        /// <summary>
        /// This getter and the two after it each read the focused length-grid row again, returning
        /// Mat, Sq or Col.
        /// </summary>
        private string GetWireMatrialName()
        {
            if (App.ActiveDesign == null)
                return string.Empty;
            ColumnView View = (ColumnView)WireLenGridControl.FocusedView;
            WireLenDataGrid data = View.GetFocusedRow() as WireLenDataGrid;

            if (data == null)
                return string.Empty;
            return data.Mat;
        }

        private string GetWireSq()
        {
            if (App.ActiveDesign == null)
                return string.Empty;
            ColumnView View = (ColumnView)WireLenGridControl.FocusedView;
            WireLenDataGrid data = View.GetFocusedRow() as WireLenDataGrid;

            if (data == null)
                return string.Empty;
            return data.Sq;
        }

        private string GetWireCol()
        {
            if (App.ActiveDesign == null)
                return string.Empty;
            ColumnView View = (ColumnView)WireLenGridControl.FocusedView;
            WireLenDataGrid data = View.GetFocusedRow() as WireLenDataGrid;

            if (data == null)
                return string.Empty;
            return data.Col;
        }

        DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu_Wire()
        {
            MenuLocalizer Loc = App.Localizer;
            LocMenu lm = null;
            DevExpress.Utils.Menu.DXPopupMenu PopupMenu = new DevExpress.Utils.Menu.DXPopupMenu();
            lm = Loc.GetMenu(LocalizationPackage.MenuStrings._WireDataMenuItem01);
            // Image index 7 is keyed "Find16x.bmp" in the designer's image collection, and index 8
            // is "Joint_32.png".
            PopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_WireList, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true});
            lm = Loc.GetMenu(LocalizationPackage.MenuStrings._WireDataMenuItem02);
            PopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_LinkedWireList, ImageCollection_button.Images[7]) { Enabled = true});
            lm = Loc.GetMenu(LocalizationPackage.MenuStrings._WireDataMenuItem03);
            PopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_WirePath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true});
            lm = Loc.GetMenu(LocalizationPackage.MenuStrings._WireDataMenuItem04);
            PopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_AllWirePath, ImageCollection_button.Images[7]) { Enabled = true});
            // The joint item appears only when Len contains "(", which is the same text that
            // paints the Len cell red. For example, "12(3)" adds the item and "12" does not.
            // _currentWireRow is not null here because the menu is only built after that check.
            if (_currentWireRow.Len.Contains("("))
            {
                lm = Loc.GetMenu(LocalizationPackage.MenuStrings._LogicReportToBeAddJoint); // InsertJoint		
                PopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Joint, ImageCollection_button.Images[8]) { Enabled = true, BeginGroup = true});
            }
            return PopupMenu;
        }

        DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu_WireLen()
        {
            MenuLocalizer Loc = App.Localizer;
            LocMenu lm = null;
            DevExpress.Utils.Menu.DXPopupMenu PopupMenu = new DevExpress.Utils.Menu.DXPopupMenu();

            lm = Loc.GetMenu(LocalizationPackage.MenuStrings._WireDataMenuItem05);
            PopupMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_WireMatrialPath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true});
            return PopupMenu;
        }

        private void MenuClick_WireList(object sender, EventArgs e)
        {
            MFGHelper.ViewWireList(App.ActiveDesign, new System.Collections.Generic.List<string> {GetWireName()}, "");
        }

        private void MenuClick_LinkedWireList(object sender, EventArgs e)
        {
            // The keys of the returned dictionary become the list of wire names to display.
            List<string> list = TopologyHelper.GetLinkedWireNames_Topology(App.ActiveDesign, GetWireName(), true).Keys.ToList();
            MFGHelper.ViewWireList(App.ActiveDesign, list , "");
        }

        private void MenuClick_WirePath(object sender, EventArgs e)
        {
            MFGHelper.ViewWirePath(App.ActiveDesign, GetWireName());
        }

        private void MenuClick_AllWirePath(object sender, EventArgs e)
        {
            TopologyHelper.ViewAllWirePath_Topology(App.ActiveDesign, GetWireName(), true);
        }

        private void MenuClick_Joint(object sender, EventArgs e)
        {
            // Uses the stored row rather than the current focus, so the dialog gets the wire the
            // menu was opened for.
            FrmAddJoint new_Gui = new FrmAddJoint(App, _currentWireRow.Name);
            new_Gui.ShowDialog();
        }

        private void MenuClick_WireMatrialPath(object sender, EventArgs e)
        {
            // The three getters read the focused row separately; with no active design or no
            // focused row, all three return empty strings.
            MFGHelper.ViewWireMatrialPath(App.ActiveDesign, GetWireMatrialName(), GetWireSq(), GetWireCol());
        }

        private void WireGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView View = sender as GridView;
            // Negative row handles are not data rows, so they keep the default appearance.
            if (e.RowHandle < 0)
                return;
            // Any field name containing "Len" matches this branch, but the colour is always taken
            // from the Len column's display text. The IsLoaded check skips styling until the grid
            // has loaded. For example, "5(2)" is painted red and "5" green.
            if (e.Column.FieldName.Contains("Len") && View.GridControl.IsLoaded)
            {
                string len = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Len"]);
                if (len.Contains("(") || len.Contains(")"))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                }

            }
        }

        private void WireLenGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView View = sender as GridView;
            if (e.RowHandle < 0)
                return;
            // Uses the same Len colour rule as the wire grid; here, a Cost column is also painted
            // green.
            if (e.Column.FieldName.Contains("Len") && View.GridControl.IsLoaded)
            {
                string len = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Len"]);
                if (len.Contains("(") || len.Contains(")"))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                }
            }
            else if (e.Column.FieldName.Contains("Cost") && View.GridControl.IsLoaded)
            {
                e.Appearance.ForeColor = System.Drawing.Color.Green;
            }
        }
    }
}
