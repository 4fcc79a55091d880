/*
 * Shows two read-only grids for the active design: a per-wire list and a length/cost summary per
 * Mat, Sq and Col. SetGridData fills both from MFGHelper and registers the two grids and the cost
 * label in MFGGuiHelper's shared references so helper code can reach them. Right-clicking a grid
 * builds a localized popup menu whose items pass the focused row's values to MFGHelper or
 * TopologyHelper views. App must be set through Localize before SetGridData, the menus or the tab
 * header button run. Upload and save hand the grid's data source to subscribers as a DataTable,
 * which is the kind of source UpdateWireListToGrid installs.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Gui.Rpts.Grs; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Rpts.MFG; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;
using MongoDB.Driver;
using NetDataPkg;
// using PanelUI.PanelCtrl; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlWireData : XtraUserControl
    {
        // The list manager's Upload and Save raise these (073 WireListController binds them, as
        // WireTableController binds PnlWireListTable's): the project id and the table the grid holds.
        public delegate void UploadWireListHandler(string projectId, System.Data.DataTable dt);
        public event UploadWireListHandler UploadWireListEvent;
        public delegate void SaveWireListHandler(string projectId, System.Data.DataTable dt);
        public event SaveWireListHandler SaveWireListEvent;

        /// <summary>
        /// Host application object. Localize sets it, and SetGridData, the menu builders and the
        /// GetWire helpers all read it, including App.Localizer and App.ActiveDesign.
        /// </summary>
        public IApp App { get; set; }

        /// <summary>
        /// Holds the ProjectDB document that Set loads for _projectId.
        /// </summary>
        private ProjectDB _project;
        /// <summary>
        /// Must be assigned before Set runs. It is also the id carried by the upload and save
        /// events.
        /// </summary>
        public string _projectId { get; set; }
        public PnlWireData()
        {
            // InitializeComponent has to come first because InitEvent subscribes to TabControl,
            // which it creates.
            InitializeComponent();
            InitEvent();

            // These are shared references set by type name, so whichever panel assigned them last
            // is the one helper code sees.
            MFGGuiHelper.Tree_GC_Wire = this.WireGridControl;
            MFGGuiHelper.Tree_GC_WireLen = this.WireLenGridControl;
            MFGGuiHelper.Tree_LC_WireCost = this.labelControl_CostValue;

            // Cancelling ShowingEditor makes every cell read-only while still letting rows take
            // focus, which the right-click menus depend on.
            WireGridView.ShowingEditor += WireGridView_ShowingEditor;
            WireLenGridView.ShowingEditor += WireLenGridView_ShowingEditor;
        }

        /// <summary>
        /// Only stores the app object; nothing on the control is translated here.
        /// </summary>
        public void Localize(IApp app)
        {
            App = app;
         
        }
        public void SetGridData(IApp app)
        {
            // Recomputes lengths first so both grids below are built from up-to-date length data.
            MFGHelper.UpdateLogicReport_Len(app.ActiveDesign);
            var source=MFGHelper.LogicReportToWireGrid(app.ActiveDesign);
            this.WireGridControl.DataSource = source;
            // Columns are looked up by the names "Len", "Used" and "Opt", so the source must
            // expose those fields or the indexer returns null. Best fit runs first and Opt is then
            // capped: a fitted width of 130 becomes 80, while 60 is left alone.
            WireGridView.BestFitColumns();
            WireGridView.Columns["Len"].AppearanceCell.ForeColor = System.Drawing.Color.Green;
            WireGridView.Columns["Used"].AppearanceCell.ForeColor = System.Drawing.Color.Green;
            WireGridView.Columns["Len"].AppearanceCell. TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Center;
            WireGridView.Columns["Used"].AppearanceCell. TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            if (WireGridView.Columns["Opt"].VisibleWidth > 80) WireGridView.Columns["Opt"].Width = 80;

            WireGridView.RefreshData();

            this.WireLenGridControl.DataSource = MFGHelper.LogicReportToWireLenGrid(app.ActiveDesign);
            WireLenGridView.BestFitColumns();
            WireLenGridView.Columns["Len"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;       
            WireLenGridView.Columns["Len"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            WireLenGridView.Columns["Cost"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            // Registers these controls again right before UpdateWireCostLabel runs, so any other
            // instance that replaced the shared references since construction is overridden by
            // this one.
            MFGGuiHelper.Tree_GC_Wire = this.WireGridControl;
            MFGGuiHelper.Tree_GC_WireLen = this.WireLenGridControl;
            MFGGuiHelper.Tree_LC_WireCost = this.labelControl_CostValue;

           

            WireLenGridView.RefreshData();

            MFGHelper.UpdateWireCostLabel();

        }

        /// <summary>
        /// Same read-only rule as the wire grid; see the ShowingEditor subscriptions in the
        /// constructor.
        /// </summary>
        private void WireLenGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void WireGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        public void Set()
        {
            // Builds the database name from the current access configuration's Domain and
            // ActiveModule, then loads the document with id _projectId from the Design collection.
            string dName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);

            _project = NetObjGetter.FindDocument<ProjectDB>(dName, CollectionNames.Design, _projectId);
        }
        /// <summary>
        /// Row that was focused on the last click in the wire grid, by any mouse button.
        /// CreateCxtMenu_Wire and MenuClick_Joint read this stored row rather than the current
        /// focus.
        /// </summary>
        WireDataGrid _currentWireRow;
        private void WireGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView theView = (DevExpress.XtraGrid.Views.Base.ColumnView)WireGridControl.FocusedView;
         

            // The as-cast yields null when nothing is focused or when rows are not WireDataGrid
            // objects, for example after a DataTable has been bound. In that case the click does
            // nothing and no menu is shown.
            WireDataGrid current = theView.GetFocusedRow() as WireDataGrid;

            if (current == null) return;


            _currentWireRow = current;


            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(this.CreateCxtMenu_Wire(), null, null, WireGridControl, e.Location);
            }

          
        }
        
        private void WireLenGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Unlike the wire grid, there is no focused-row check here. The material getters read
            // focus only when the item is clicked and return empty strings if no row is focused.
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(this.CreateCxtMenu_WireLen(), null, null, WireLenGridControl, e.Location);
            }
        }

        /// <summary>
        /// Each GetWire helper returns one field of the focused typed row. It returns an empty
        /// string when there is no active design or no matching row, and that empty value is passed
        /// on to the callers unchanged.
        /// </summary>
        private string GetWireName()
        {
            if (App.ActiveDesign == null) return string.Empty;
            DevExpress.XtraGrid.Views.Base.ColumnView theView = (DevExpress.XtraGrid.Views.Base.ColumnView)WireGridControl.FocusedView;
            WireDataGrid current = theView.GetFocusedRow() as WireDataGrid;
            if (current == null) return string.Empty;
            return current.Name;
        }
        private string GetWireMatrialName()
        {
            if (App.ActiveDesign == null) return string.Empty;
            DevExpress.XtraGrid.Views.Base.ColumnView theView = (DevExpress.XtraGrid.Views.Base.ColumnView)WireLenGridControl.FocusedView;
            WireLenDataGrid current = theView.GetFocusedRow() as WireLenDataGrid;
            if (current == null) return string.Empty;
            return current.Mat;
        }
        private string GetWireSq()
        {
            if (App.ActiveDesign == null) return string.Empty;
            DevExpress.XtraGrid.Views.Base.ColumnView theView = (DevExpress.XtraGrid.Views.Base.ColumnView)WireLenGridControl.FocusedView;
            WireLenDataGrid current = theView.GetFocusedRow() as WireLenDataGrid;
            if (current == null) return string.Empty;
            return current.Sq;
        }
        private string GetWireCol()
        {
            if (App.ActiveDesign == null) return string.Empty;
            DevExpress.XtraGrid.Views.Base.ColumnView theView = (DevExpress.XtraGrid.Views.Base.ColumnView)WireLenGridControl.FocusedView;
            WireLenDataGrid current = theView.GetFocusedRow() as WireLenDataGrid;
            if (current == null) return string.Empty;
            return current.Col;
        }

        /// <summary>
        /// The menu is rebuilt on every right-click so captions follow the current localizer.
        /// BeginGroup adds separators, splitting list items, path items and the joint item into
        /// groups. Image index 7 is the Find icon and index 8 is the Joint icon.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu_Wire()
        {
            MenuLocalizer localizer = App.Localizer;
            LocMenu aMenu = null;

            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();

            aMenu = localizer.GetMenu(MenuStrings.Wire_List);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(aMenu.Caption, MenuClick_WireList, ImageCollection_button.Images[7])
            { Enabled = true, BeginGroup = true });

            aMenu = localizer.GetMenu(MenuStrings.Linked_Wire_List);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(aMenu.Caption, MenuClick_LinkedWireList, ImageCollection_button.Images[7])
            { Enabled = true });

            aMenu = localizer.GetMenu(MenuStrings.Wire_Path);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(aMenu.Caption, MenuClick_WirePath, ImageCollection_button.Images[7])
            { Enabled = true,BeginGroup = true });

            aMenu = localizer.GetMenu(MenuStrings.All_Wire_Path);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(aMenu.Caption, MenuClick_AllWirePath, ImageCollection_button.Images[7])
            { Enabled = true });

            // The joint item is offered only when the stored row's Len text contains "(", the same
            // marker that makes WireGridView_RowCellStyle paint the Len cell red.
            if (_currentWireRow.Len.Contains("("))
            {
                aMenu = localizer.GetMenu(MenuStrings.AddJoint);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(aMenu.Caption, MenuClick_Joint, ImageCollection_button.Images[8])
            { Enabled = true,BeginGroup = true });
            }

            return menu;
        }
        private DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu_WireLen()
        {
            MenuLocalizer localizer = App.Localizer;
            LocMenu aMenu = null;

            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();

            aMenu = localizer.GetMenu(MenuStrings.Material_Path);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(aMenu.Caption, MenuClick_WireMatrialPath, ImageCollection_button.Images[7])
            { Enabled = true, BeginGroup = true });         
                 
            return menu;
        }
        private void MenuClick_WireList(object sender, EventArgs e)
        { 
            // Shows the list for just the focused wire, wrapped in a one-element list.
            MFGHelper.ViewWireList(App.ActiveDesign, new List<string> { GetWireName() },"");
        }

        private void MenuClick_LinkedWireList(object sender, EventArgs e)
        {
            // Collects the keys of TopologyHelper's linked-wire result for the focused wire and
            // shows them as one list.
            List<string> list = CircuitDesignPresentor.Helper.MFG.TopologyHelper.GetLinkedWireNames_Topology(App.ActiveDesign, GetWireName(), true, true).Keys.ToList();
            MFGHelper.ViewWireList(App.ActiveDesign, list,"");
        }

        private void MenuClick_WirePath(object sender, EventArgs e)
        { 
           
            MFGHelper.ViewWirePath(App.ActiveDesign, GetWireName());
        }

        private void MenuClick_AllWirePath(object sender, EventArgs e)
        {
            CircuitDesignPresentor.Helper.MFG.TopologyHelper.ViewAllWirePath_Topology(App.ActiveDesign, GetWireName(), true);
        }

        private void MenuClick_Joint(object sender, EventArgs e)
        {
            // The modal dialog opens for the wire stored at click time, not for whichever row is
            // focused when the item is chosen.
            CircuitDesignPresentor.Gui.MFG.Component.FrmAddJoint frm = new CircuitDesignPresentor.Gui.MFG.Component.FrmAddJoint(App, _currentWireRow.Name);
            frm.ShowDialog();
        }

        private void MenuClick_WireMatrialPath(object sender, EventArgs e)
        {           
            // Each of the three getters re-reads the focused length row separately.
            MFGHelper.ViewWireMatrialPath(App.ActiveDesign, GetWireMatrialName(), GetWireSq(), GetWireCol());
        }

        /// <summary>
        /// Negative row handles, which are not data rows, are skipped. Any column whose FieldName
        /// contains "Len" is coloured from the Len column's display text: red when it has "(" or
        /// ")", green otherwise. This overrides the fixed green that SetGridData sets on Len. The
        /// IsLoaded check skips styling until the grid has finished loading.
        /// </summary>
        private void WireGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.RowHandle < 0) return;
            if (e.Column.FieldName.Contains("Len") && view.GridControl.IsLoaded)
            {
                string str = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Len"]);

                if (str.Contains("(") || str.Contains(")") )
                {
                    e.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Green;
                }

            }
        }

        /// <summary>
        /// Same Len colouring as the wire grid. Columns whose FieldName contains "Cost" are always
        /// green.
        /// </summary>
        private void WireLenGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.RowHandle < 0) return;
            if (e.Column.FieldName.Contains("Len") && view.GridControl.IsLoaded)
            {
                string str = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Len"]);

                if (str.Contains("(") || str.Contains(")"))
                {
                    e.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Green;
                }

            }
            else if (e.Column.FieldName.Contains("Cost") && view.GridControl.IsLoaded)
            {
                e.Appearance.ForeColor = Color.Green;
            }
        }
        public void UploadWireList()
        {
            // The cast gives null whenever the grid holds something other than a DataTable, such
            // as whatever SetGridData binds, and that null is passed to handlers.
            if (UploadWireListEvent != null) UploadWireListEvent(_projectId, WireGridControl.DataSource as System.Data.DataTable);
        }

        /// <summary>Raised only while the grid holds a wire list table (an upload's), the rows the handler reads.</summary>
        public void SaveWireList()
        {
            var dt = WireGridControl.DataSource as System.Data.DataTable;
            if (SaveWireListEvent != null && dt != null) SaveWireListEvent(_projectId, dt);
        }

        /// <summary>
        /// Does nothing when IsAdd is false. EndUpdate sits in finally so the grid resumes painting
        /// even if binding throws. Columns are cleared and the source is nulled before dt is bound,
        /// so the columns are rebuilt from dt's schema instead of being kept from the previous
        /// source.
        /// </summary>
        public void UpdateWireListToGrid(System.Data.DataTable dt, bool IsAdd)
        {
            if (!IsAdd) return;
            WireGridControl.BeginUpdate();
            try
            {
                WireGridView.Columns.Clear();
                WireGridControl.DataSource = null;
                WireGridControl.DataSource = dt;
            }
            finally
            {
                WireGridControl.EndUpdate();
            }
        }

        private void InitEvent()
        {
            this.TabControl.CustomHeaderButtonClick += TabControl_CustomHeaderButtonClick;
        }

        private void TabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            // The tab's custom header button reloads both grids. It relies on App already being
            // set, since SetGridData reads App.ActiveDesign.
            SetGridData(App);
        }
    }
}
