/*
 * A panel of two read-only DevExpress grids for the active circuit design. The upper grid is
 * rebuilt by SetGridData as one row per connector followed by one row per wire. The lower grid
 * starts empty and holds GroupDetailData rows. The constructor hands both grids and four labels to
 * static MFGGuiHelper fields, and SetGridData ends by calling SubHelper.UpdateGroupTree. A click
 * on either grid stores the focused row, and the popup menu and double-click handlers later read
 * that stored row. Localize must run before any menu or double-click handler, because they all
 * dereference _app.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using LocalizationPackage;
using Localization;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Cmd.WINCAD; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Sub;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Helper.Inspection; (no file declares this namespace)
using NetDataPkg;
using System.Collections;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// 그룹데이터 화면
    /// </summary>
    [Localizable(true)]
    public class PnlGroupData : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set only by Localize. Every menu and style handler reads it without a null check.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Holds the design that was active when Localize ran. The handlers read _app.ActiveDesign
        /// afresh instead.
        /// </summary>
        private ICircuitDesign _design;
        /// <summary>
        /// Loaded by Set from the database, using _projectId as the key.
        /// </summary>
        private ProjectDB _project;      

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage GroupListTabPg;
        public DevExpress.XtraGrid.GridControl GroupGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView GroupGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.Utils.ImageCollection ImageCollection_button;
        /// <summary>
        /// Updated by every mouse click on the upper grid that lands on a focused GroupData row.
        /// MenuClick_Select and the upper grid's double-click read it.
        /// </summary>
        private GroupData _currentGroupRow = null;
        /// <summary>
        /// Updated by every mouse click on the detail grid that lands on a focused GroupDetailData
        /// row. It is the input for the group select, layout, drawing and free wire/connector
        /// handlers.
        /// </summary>
        private GroupDetailData _currentGroupDetailRow = null;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl GroupDetailGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView GroupDetailGridView;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.LabelControl labelControl_insertPoint;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl_insertRate;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Its text decides what a double-click on the detail grid does: "Select", "View Layout" or
        /// "Work Drawing".
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl_partnumber;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        /// <summary>
        /// Switches the detail grid between "Simply", which hides Total and Rate, and "Details",
        /// which shows them.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl_GroupCnt;
        private DevExpress.XtraEditors.LabelControl labelControl7;

        /// <summary>
        /// Must be assigned before Set is called, because Set uses it as the project document id.
        /// </summary>
        public string _projectId { get; set; }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the designer layout, then publishes the grids and labels to MFGGuiHelper. Those
        /// members are static, so constructing another panel replaces these references.
        /// </summary>
        public PnlGroupData()
        {
            InitializeComponent();

            MFGGuiHelper.Tree_GC_Group = GroupGridControl;
            MFGGuiHelper.Tree_GC_Group.MainView = GroupGridView;

            MFGGuiHelper.Tree_GC_GroupDetail = GroupDetailGridControl;
            MFGGuiHelper.Tree_GC_GroupDetail.MainView = GroupDetailGridView;

            MFGGuiHelper.Tree_LC_GroupCnt = labelControl_GroupCnt;
            MFGGuiHelper.Tree_LC_Partnumber = labelControl_partnumber;
            MFGGuiHelper.Tree_LC_InsertPoint = labelControl_insertPoint;
            MFGGuiHelper.Tree_LC_InsertRate = labelControl_insertRate;

            // Both handlers cancel every editor activation, which keeps the two grids view-only.
            GroupGridView.ShowingEditor += new CancelEventHandler(GroupGridView_ShowingEditor);
            GroupDetailGridView.ShowingEditor += new CancelEventHandler(GroupDetailGridView_ShowingEditor);

            // With this set, the detail grid shows only detail levels declared in its level tree,
            // which is the single "Level1" node added in InitializeComponent.
            GroupDetailGridControl.ShowOnlyPredefinedDetails = true;

            // These items are added once here and never cleared. In contrast, comboBoxEdit2 is
            // cleared and refilled on each SetGridData call.
            comboBoxEdit1.Properties.Items.Add("Select");
            comboBoxEdit1.Properties.Items.Add("View Layout");
            comboBoxEdit1.Properties.Items.Add("Work Drawing");

            // Makes selection the default double-click action for the detail grid.
            comboBoxEdit1.Text = "Select";
        }

        /// <summary>
        /// Only stores the application and its current design, and changes no text. It must be
        /// called before any handler that uses _app.
        /// </summary>
        public void Localize(IApp app)
        {
            _app = app;
            _design = app.ActiveDesign;
        }

        /// <summary>
        /// Exits silently when there is no app or active design. Connector rows come first and wire
        /// rows after them. For example, 2 connectors and 3 wires give 5 rows, with the connectors
        /// at indexes 0 and 1. Connector rows pass empty strings for the last two constructor
        /// arguments, while wire rows pass the wire's COL value in the third.
        /// </summary>
        public void SetGridData(IApp app)
        {
            if (app == null || app.ActiveDesign == null) return;

            ICircuitDesign design = app.ActiveDesign;

            var wires = SubExClass.WireList(design);
            var conns = SubExClass.ConnectorList(design);

            List<GroupData> groupedData = new List<GroupData>();

            foreach (var conn in conns)
            {
                groupedData.Add(new GroupData("Conn", conn.Name, "", ""));
            }
            foreach (var wire in wires)
            {
                groupedData.Add(new GroupData("Wire", wire.WIRE, wire.COL, ""));
            }

            // The column lookups below depend on the grid having generated its columns from
            // GroupData once the data source is assigned. A column name that does not match a
            // property returns null from the indexer, and the following line then throws.
            GroupGridControl.DataSource = groupedData;
            GroupGridView.Columns["Group"].AppearanceCell.ForeColor = Color.Green;
            GroupGridView.Columns["Group"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

            GroupGridView.BestFitColumns();
            GroupGridView.RefreshData();

            // An empty list is bound so the detail grid creates its GroupDetailData columns, which
            // the styling lines below index by name. This method adds no detail rows.
            GroupDetailGridControl.DataSource = new List<GroupDetailData>();

            GroupDetailGridView.Columns["Conn"].AppearanceCell.ForeColor = Color.Green;
            GroupDetailGridView.Columns["Wire"].AppearanceCell.ForeColor = Color.Green;
            GroupDetailGridView.Columns["Insert"].AppearanceCell.ForeColor = Color.Green;
            GroupDetailGridView.Columns["Total"].AppearanceCell.ForeColor = Color.Green;
            GroupDetailGridView.Columns["Rate"].AppearanceCell.ForeColor = Color.Green;

            // Free wires and free connectors are shown in red, and the counted columns above are
            // shown in green.
            GroupDetailGridView.Columns["FreeWire"].AppearanceCell.ForeColor = Color.Red;
            GroupDetailGridView.Columns["FreeConn"].AppearanceCell.ForeColor = Color.Red;

            GroupDetailGridView.Columns["Partnumber"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["Group"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["Conn"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["Wire"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["Insert"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["Total"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["Rate"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["FreeWire"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            GroupDetailGridView.Columns["FreeConn"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            
            // These defaults match the "Simply" mode selected below. Partnumber stays hidden in
            // both modes, because the combo handler toggles only Total and Rate.
            GroupDetailGridView.Columns["Partnumber"].Visible = false;
            GroupDetailGridView.Columns["Total"].Visible = false;
            GroupDetailGridView.Columns["Rate"].Visible = false;

            GroupDetailGridView.BestFitColumns();
            GroupDetailGridView.RefreshData();

            // Clearing first keeps repeated SetGridData calls from adding duplicate mode entries.
            comboBoxEdit2.Properties.Items.Clear();
            comboBoxEdit2.Properties.Items.Add("Simply");
            comboBoxEdit2.Properties.Items.Add("Details");

            comboBoxEdit2.Text = "Simply";

            // Runs only after both grids have data sources and columns.
            SubHelper.UpdateGroupTree(app);
        }

        /// <summary>
        /// Cancelling here makes every cell of the detail grid non-editable.
        /// </summary>
        private void GroupDetailGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Cancelling here makes every cell of the upper grid non-editable.
        /// </summary>
        private void GroupGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }


        /// <summary>
        /// Resolves the database name from the configured domain and active module, then fetches
        /// the ProjectDB document whose id is _projectId from the Project collection.
        /// </summary>
        public void Set()
        {
            string strDatabase = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);

            _project = NetObjGetter.FindDocument<ProjectDB>(strDatabase, CollectionNames.Project, _projectId);
        }

        /// <summary>
        /// Attached to GroupGridControl.MouseClick in InitializeComponent. Any button records the
        /// focused row, so a left click also prepares a later double-click. Only a right click
        /// opens the menu, which is rebuilt each time. A click with no focused GroupData row leaves
        /// the previous _currentGroupRow in place.
        /// </summary>
        private void WireGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView currentView = GroupGridControl.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            GroupData row = currentView.GetFocusedRow() as GroupData;
            if (row == null) return;

            _currentGroupRow = row;

            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(CreateCxtMenu_Group(), null, null, GroupGridControl, e.Location);
            }
        }

        /// <summary>
        /// Does the same for the detail grid. It records _currentGroupDetailRow on any click and
        /// opens the detail menu on a right click.
        /// </summary>
        private void GroupDetailGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView currentView = GroupDetailGridControl.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            GroupDetailData row = currentView.GetFocusedRow() as GroupDetailData;
            if (row == null) return;

            _currentGroupDetailRow = row;

            if (e.Button == MouseButtons.Right)
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(CreateCxtMenu_GroupDetail(), null, null, GroupDetailGridControl, e.Location);
            }
        }

        /// <summary>
        /// Reads the row focused in the upper grid at call time, not _currentGroupRow. It returns
        /// the row's Name, or an empty string when there is no design or no GroupData row.
        /// </summary>
        private string GetWireName()
        {
            if (_app.ActiveDesign == null) return string.Empty;

            DevExpress.XtraGrid.Views.Base.ColumnView currentView = GroupGridControl.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            GroupData row = currentView.GetFocusedRow() as GroupData;
            if (row == null) return string.Empty;

            return row.Name;
        }

        /// <summary>
        /// Returns Mat only when the focused detail row is a WireLenDataGrid. In every other case
        /// it returns an empty string.
        /// </summary>
        private string GetWireMatrialName()
        {
            if (_app.ActiveDesign == null) return string.Empty;

            DevExpress.XtraGrid.Views.Base.ColumnView currentView = GroupDetailGridControl.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            WireLenDataGrid row = currentView.GetFocusedRow() as WireLenDataGrid;
            if (row == null) return string.Empty;

            return row.Mat;
        }

        /// <summary>
        /// Works the same way as GetWireMatrialName, but returns the Sq field.
        /// </summary>
        private string GetWireSq()
        {
            if (_app.ActiveDesign == null) return string.Empty;

            DevExpress.XtraGrid.Views.Base.ColumnView currentView = GroupDetailGridControl.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            WireLenDataGrid row = currentView.GetFocusedRow() as WireLenDataGrid;
            if (row == null) return string.Empty;

            return row.Sq;
        }

        /// <summary>
        /// Works the same way as GetWireMatrialName, but returns the Col field.
        /// </summary>
        private string GetWireCol()
        {
            if (_app.ActiveDesign == null) return string.Empty;

            DevExpress.XtraGrid.Views.Base.ColumnView currentView = GroupDetailGridControl.FocusedView as DevExpress.XtraGrid.Views.Base.ColumnView;
            WireLenDataGrid row = currentView.GetFocusedRow() as WireLenDataGrid;
            if (row == null) return string.Empty;

            return row.Col;
        }

        /// <summary>
        /// The first item has a fixed "Select" caption. The four path and list items take their
        /// captions from the application localizer by MenuStrings key. Every item uses image index
        /// 7 from ImageCollection_button. BeginGroup starts a separated section before "Select",
        /// the wire list item and the wire path item.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu_Group()
        {
            MenuLocalizer locMenu = _app.Localizer;
            LocMenu item = null;

            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Select", MenuClick_Select, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            item = locMenu.GetMenu(MenuStrings.menu_Wire_WireViewWireList);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(item.Caption, MenuClick_WireList, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            item = locMenu.GetMenu(MenuStrings.menu_Wire_WireLinkViewWireList);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(item.Caption, MenuClick_LinkedWireList, ImageCollection_button.Images[7]) { Enabled = true });
            item = locMenu.GetMenu(MenuStrings.menu_Wire_WirePath);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(item.Caption, MenuClick_WirePath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            item = locMenu.GetMenu(MenuStrings.menu_Wire_WireBranchPath);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(item.Caption, MenuClick_AllWirePath, ImageCollection_button.Images[7]) { Enabled = true });

            return menu;
        }

        /// <summary>
        /// The captions here are fixed English strings. The item labels match comboBoxEdit1's
        /// choices, so the menu and double-click reach the same handlers.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu_GroupDetail()
        {
            MenuLocalizer locMenu = _app.Localizer;
            LocMenu item = null;

            DevExpress.Utils.Menu.DXPopupMenu menu = new DevExpress.Utils.Menu.DXPopupMenu();
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Select", MenuClick_SelectGroup, ImageCollection_button.Images[7]) { Enabled = true });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("View Layout", MenuClick_ViewGroup, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Work Drawing", MenuClick_SubDrawing, ImageCollection_button.Images[7]) { Enabled = true });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Select FreeWire", MenuClick_FreeWire, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Select FreeConn", MenuClick_FreeConn, ImageCollection_button.Images[7]) { Enabled = true });

            return menu;
        }

        /// <summary>
        /// Builds a new selection from the stored upper-grid row's name. When no figure matches,
        /// the current selection is left unchanged. Otherwise the selection is cleared and
        /// replaced, linked wires are added by SubHelper, and focus moves to the CAD control.
        /// </summary>
        private void MenuClick_Select(object sender, EventArgs e)
        {
            if (_app.ActiveDesign == null) return;
            if (_currentGroupRow == null) return;

            string category = _currentGroupRow.Category;
            string name = _currentGroupRow.Name;

            List<IFigure> fs = GetFigures(name);

            if (fs.Count != 0)
            {
                _app.ActiveDesign.Presentor.SelectionService.ClearAllSelections();
                _app.ActiveDesign.Presentor.SelectionService.Selects(fs);
                SubHelper.SelectLinkedWire(_app);
                ((Control)_app.ActiveCAD).Select();
            }
        }

        /// <summary>
        /// Keeps Whpa records of type -8000 or -6998 whose Name equals the argument. Each one maps
        /// to the first figure whose UniqueName equals the record's Id, and records with no such
        /// figure are skipped. The records are processed in parallel, so the lock guards the shared
        /// list and the result order is not fixed. Two records with the same Id produce one figure.
        /// </summary>
        List<IFigure> GetFigures(string name)
        {
            IEnumerable<Whpa> whpas = SubExClass.Whpas(_app.ActiveDesign);
            IEnumerable<Whpa> fs = whpas.Where(x => x.Type.Equals(-8000) || x.Type.Equals(-6998)).Where(x => x.Name.Equals(name));

            var allF = _app.ActiveDesign.Presentor.FigureContainer.AllFigures;
            List<IFigure> wires = new List<IFigure>();
            Parallel.ForEach(fs, m =>
            {
                var f = allF.Where(x => x.UniqueName.Equals(m.Id)).FirstOrDefault();
                if (f == null) return;

                lock (wires)
                {
                    if (!wires.Contains(f)) wires.Add(f);
                }
            });

            return wires;
        }

        /// <summary>
        /// First removes every invisible figure whose id is not in the part-drawing dictionary for
        /// SubHelper.CurrentPartnumber, and restores the selection mode. It then selects the
        /// group's figures of type -8000 or -6998, leaving out any whose UniqueName is a key in
        /// that dictionary.
        /// </summary>
        private void MenuClick_SelectGroup(object sender, EventArgs e)
        {
            if (_app.ActiveDesign == null) return;
            if (_currentGroupDetailRow == null) return;

            ICircuitDesign design = _app.ActiveDesign;

            string group = _currentGroupDetailRow.Group;

            var dic = SubHelper.GetPartDrawingUnvisibleFs(design, SubHelper.CurrentPartnumber, null, null);
            // The ids are copied to a list before the loop, so DeleteUnvisibleFigure does not
            // alter the collection being enumerated.
            var ids = design.Presentor.FigureContainer.UnvisibleFigureIds.Values.ToList();
            foreach(var id in ids)
            {
                if (dic.ContainsKey(id)) continue;

                design.Presentor.FigureContainer.DeleteUnvisibleFigure(id);
            }

            (design.Presentor as CadControl).RestoreSelectionMode();

            var fs = SubExClass.Whpas(design, group);
            var group_fs = fs.Where(x => x.Type.Equals(-8000) || x.Type.Equals(-6998));

            var wires = new List<IFigure>();
            var allF = design.Presentor.FigureContainer.AllFigures;
            foreach (var m in group_fs)
            {
                var f = allF.Where(x => x.UniqueName.Equals(m.Id)).FirstOrDefault();
                if (f == null) continue;

                if (dic.ContainsKey(f.UniqueName)) continue;

                if (!wires.Contains(f)) wires.Add(f);
            }

            // An empty result leaves the existing selection untouched, although the
            // invisible-figure cleanup above has already run.
            if (wires.Count != 0)
            {
                design.Presentor.SelectionService.ClearAllSelections();
                design.Presentor.SelectionService.Selects(wires);
                SubHelper.SelectLinkedWire(_app);
                ((Control)_app.ActiveCAD).Select();
            }
        }

        /// <summary>
        /// Replaces the presenter's controller with a color-block view tool built for the current
        /// part number and the stored detail row. The previous controller stays replaced until
        /// other code sets a new one.
        /// </summary>
        private void MenuClick_ViewGroup(object sender, EventArgs e)
        {
            if (_app.ActiveDesign == null) return;
            if (_currentGroupDetailRow == null) return;

            string group = _currentGroupDetailRow.Group;
            ICircuitDesign design = _app.ActiveDesign;

            CircuitColorBlockViewTool tool = new CircuitColorBlockViewTool(_app, design, SubHelper.CurrentPartnumber, _currentGroupDetailRow);

            design.Presentor.Controller = tool;

            ((Control)_app.ActiveCAD).Select();
        }

        /// <summary>
        /// Creates the sub-drawing tool with both constructor flags false, then runs its group view
        /// for the current part number and the stored row's group name.
        /// </summary>
        private void MenuClick_SubDrawing(object sender, EventArgs e)
        {
            if (_app.ActiveDesign == null) return;
            if (_currentGroupDetailRow == null) return;

            CreateSubDrawing tool = new CreateSubDrawing(_app, false, false);
            tool.Run_ViewGroup(SubHelper.CurrentPartnumber, _currentGroupDetailRow.Group, true);
        }

        /// <summary>
        /// Passes a one-element list. When no group row is focused, that element is an empty
        /// string.
        /// </summary>
        private void MenuClick_WireList(object sender, EventArgs e)
        {
            CircuitDesignPresentor.Helper.MFG.MFGHelper.ViewWireList(_app.ActiveDesign, new List<string>() { GetWireName() }, "");
        }

        /// <summary>
        /// The topology helper's dictionary keys are used as the wire names to list. Its values are
        /// not used here.
        /// </summary>
        private void MenuClick_LinkedWireList(object sender, EventArgs e)
        {
            var dic = TopologyHelper.GetLinkedWireNames_Topology(_app.ActiveDesign, GetWireName(), false, false, true);

            List<string> wires = dic.Keys.ToList();

            CircuitDesignPresentor.Helper.MFG.MFGHelper.ViewWireList(_app.ActiveDesign, wires, "");
        }

        /// <summary>
        /// Passes the name of the row focused in the upper grid at call time.
        /// </summary>
        private void MenuClick_WirePath(object sender, EventArgs e)
        {
            CircuitDesignPresentor.Helper.MFG.MFGHelper.ViewWirePath(_app.ActiveDesign, GetWireName());
        }

        /// <summary>
        /// Passes the name of the row focused in the upper grid at call time.
        /// </summary>
        private void MenuClick_AllWirePath(object sender, EventArgs e)
        {
            TopologyHelper.ViewAllWirePath_Topology(_app.ActiveDesign, GetWireName(), true);
        }

        /// <summary>
        /// Gathers the figures for every free wire name of the stored detail row. Distinct removes
        /// figures shared between names, because GetFigures removes duplicates only within a single
        /// call. The message lists all free wire names, including names that matched no figure.
        /// </summary>
        private void MenuClick_FreeWire(object sender, EventArgs e)
        {
            if (_currentGroupDetailRow == null) return;

            List<IFigure> fs = new List<IFigure>();

            foreach(var freewire in _currentGroupDetailRow.FreeWires)
            {
                fs.AddRange(GetFigures(freewire));
            }

            fs = fs.Distinct().ToList();

            if (fs.Count != 0)
            {
                _app.ActiveDesign.Presentor.SelectionService.ClearAllSelections();
                _app.ActiveDesign.Presentor.SelectionService.Selects(fs);
                SubHelper.SelectLinkedWire(_app);
                ((Control)_app.ActiveCAD).Select();

                XtraMessageBox.Show("FreeWire selected.\r\n" + string.Join("\r\n", _currentGroupDetailRow.FreeWires));
            }
            else
            {
                XtraMessageBox.Show("No FreeWires.");
            }


        }

        /// <summary>
        /// Follows the same steps as MenuClick_FreeWire, using the stored row's FreeConns names.
        /// </summary>
        private void MenuClick_FreeConn(object sender, EventArgs e)
        {
            if (_currentGroupDetailRow == null) return;

            List<IFigure> fs = new List<IFigure>();

            foreach (var freeconn in _currentGroupDetailRow.FreeConns)
            {
                fs.AddRange(GetFigures(freeconn));
            }

            fs = fs.Distinct().ToList();

            if (fs.Count != 0)
            {
                _app.ActiveDesign.Presentor.SelectionService.ClearAllSelections();
                _app.ActiveDesign.Presentor.SelectionService.Selects(fs);
                SubHelper.SelectLinkedWire(_app);
                ((Control)_app.ActiveCAD).Select();

                XtraMessageBox.Show("FreeConn selected.\r\n" + string.Join("\r\n", _currentGroupDetailRow.FreeConns));
            }
            else
            {
                XtraMessageBox.Show("No FreeConns");
            }


        }

        /// <summary>
        /// Sends the material, Sq and Col values of the row focused in the detail grid to the
        /// material path view. It exits when no detail row has been stored.
        /// </summary>
        private void MenuClick_WireMatrialPath(object sender, EventArgs e)
        {
            if (_currentGroupDetailRow == null) return;

            CircuitDesignPresentor.Helper.MFG.MFGHelper.ViewWireMatrialPath(_app.ActiveDesign, GetWireMatrialName(), GetWireSq(), GetWireCol());
        }

        #region GropData Grid 이벤트
        /// <summary>
        /// Relies on the MouseClick that precedes a double-click having already stored
        /// _currentGroupRow.
        /// </summary>
        private void GroupGridView_DoubleClick(object sender, EventArgs e)
        {
            MenuClick_Select(null, null);
        }

        private void GroupGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
        }

        /// <summary>
        /// Marks a wire row's Group cells red when its Name display text appears in any detail
        /// row's FreeWires. For example, if a detail row has FreeWires ["W1"], the wire row named
        /// "W1" turns red. Negative handles, such as group or special rows, are skipped. The free
        /// wire list is rebuilt for every cell painted.
        /// </summary>
        private void GroupGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView View = sender as GridView;
            if (e.RowHandle < 0) return;

            // Contains matches any field name that includes "Group", not only the exact "Group"
            // column.
            if (e.Column.FieldName.Contains("Group") && View.GridControl.IsLoaded)
            {
                GroupData data = View.GetRow(e.RowHandle) as GroupData;

                if (data.Category.Equals("Wire") && !string.IsNullOrEmpty(data.Group))
                {
                    List<GroupDetailData> rows = GroupDetailGridControl.DataSource as List<GroupDetailData>;
                    List<string> freeWires = new List<string>();
                    foreach (GroupDetailData detailData in rows)
                    {
                        freeWires.AddRange(detailData.FreeWires);
                    }

                    var namestr = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Name"]);

                    if (freeWires.Contains(namestr)) e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        private void GroupDetailGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView View = sender as GridView;
            if (e.RowHandle < 0)
            {
            }
        }
        #endregion


        /// <summary>
        /// Runs the action named by comboBoxEdit1's text. Any other text does nothing.
        /// </summary>
        private void GroupDetailGridView_DoubleClick(object sender, EventArgs e)
        {
            if (comboBoxEdit1.Text == "Select")
                MenuClick_SelectGroup(null, null);
            else if (comboBoxEdit1.Text == "View Layout")
                MenuClick_ViewGroup(null, null);
            else if (comboBoxEdit1.Text == "Work Drawing")
                MenuClick_SubDrawing(null, null);
        }

        /// <summary>
        /// Toggles only Total and Rate, then refits column widths and repaints the grid.
        /// </summary>
        private void comboBoxEdit2_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxEdit2.Text == "Details")
            {
                GroupDetailGridView.Columns["Rate"].Visible = true;
                GroupDetailGridView.Columns["Total"].Visible = true;

                GroupDetailGridView.BestFitColumns();
                GroupDetailGridControl.Refresh();
            }
            else if (comboBoxEdit2.Text == "Simply")
            {
                GroupDetailGridView.Columns["Total"].Visible = false;
                GroupDetailGridView.Columns["Rate"].Visible = false;

                GroupDetailGridView.BestFitColumns();
                GroupDetailGridControl.Refresh();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns ImageCollection_button, before the base
        /// control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The detail grid's "Level1" node works with
        /// ShowOnlyPredefinedDetails. This is also where the two grid click handlers, the upper
        /// grid's style and double-click handlers, and the mode combo handler are attached. Image
        /// index 7 used by the menus is keyed "Find16x.bmp" here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGroupData));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            TabControl = new DevExpress.XtraTab.XtraTabControl();
            ImageCollection_button = new DevExpress.Utils.ImageCollection(components);
            GroupListTabPg = new DevExpress.XtraTab.XtraTabPage();
            labelControl_GroupCnt = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            GroupGridControl = new DevExpress.XtraGrid.GridControl();
            GroupGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl_partnumber = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl_insertRate = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl_insertPoint = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            GroupDetailGridControl = new DevExpress.XtraGrid.GridControl();
            GroupDetailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(TabControl)).BeginInit();
            TabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ImageCollection_button)).BeginInit();
            GroupListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(GroupGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GroupGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GroupDetailGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GroupDetailGridView)).BeginInit();
            SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(splitContainerControl1, "splitContainerControl1");
            splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Name = "splitContainerControl1";
            resources.ApplyResources(splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            splitContainerControl1.Panel1.Controls.Add(TabControl);
            resources.ApplyResources(splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            splitContainerControl1.Panel2.Controls.Add(xtraTabControl1);
            splitContainerControl1.SplitterPosition = 275;
            // 
            // TabControl
            // 
            resources.ApplyResources(TabControl, "TabControl");
            TabControl.Images = ImageCollection_button;
            TabControl.Name = "TabControl";
            TabControl.SelectedTabPage = GroupListTabPg;
            TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            GroupListTabPg});
            TabControl.Tag = "ConnectorList";
            // 
            // ImageCollection_button
            // 
            ImageCollection_button.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection_button.ImageStream")));
            ImageCollection_button.Images.SetKeyName(0, "Text.png");
            ImageCollection_button.Images.SetKeyName(1, "Symbol.png");
            ImageCollection_button.Images.SetKeyName(2, "Table.png");
            ImageCollection_button.Images.SetKeyName(3, "table1.png");
            ImageCollection_button.Images.SetKeyName(4, "table2.png");
            ImageCollection_button.Images.SetKeyName(5, "table3.png");
            ImageCollection_button.Images.SetKeyName(6, "table4.png");
            ImageCollection_button.Images.SetKeyName(7, "Find16x.bmp");
            ImageCollection_button.Images.SetKeyName(8, "Joint_32.png");
            // 
            // GroupListTabPg
            // 
            resources.ApplyResources(GroupListTabPg, "GroupListTabPg");
            GroupListTabPg.Controls.Add(labelControl_GroupCnt);
            GroupListTabPg.Controls.Add(labelControl7);
            GroupListTabPg.Controls.Add(GroupGridControl);
            GroupListTabPg.Name = "GroupListTabPg";
            // 
            // labelControl_GroupCnt
            // 
            resources.ApplyResources(labelControl_GroupCnt, "labelControl_GroupCnt");
            labelControl_GroupCnt.Name = "labelControl_GroupCnt";
            // 
            // labelControl7
            // 
            resources.ApplyResources(labelControl7, "labelControl7");
            labelControl7.Name = "labelControl7";
            // 
            // GroupGridControl
            // 
            resources.ApplyResources(GroupGridControl, "GroupGridControl");
            GroupGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("GroupGridControl.EmbeddedNavigator.AccessibleDescription");
            GroupGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("GroupGridControl.EmbeddedNavigator.AccessibleName");
            GroupGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GroupGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            GroupGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GroupGridControl.EmbeddedNavigator.Anchor")));
            GroupGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GroupGridControl.EmbeddedNavigator.BackgroundImage")));
            GroupGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GroupGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            GroupGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GroupGridControl.EmbeddedNavigator.ImeMode")));
            GroupGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GroupGridControl.EmbeddedNavigator.MaximumSize")));
            GroupGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GroupGridControl.EmbeddedNavigator.TextLocation")));
            GroupGridControl.EmbeddedNavigator.ToolTip = resources.GetString("GroupGridControl.EmbeddedNavigator.ToolTip");
            GroupGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GroupGridControl.EmbeddedNavigator.ToolTipIconType")));
            GroupGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("GroupGridControl.EmbeddedNavigator.ToolTipTitle");
            GroupGridControl.MainView = GroupGridView;
            GroupGridControl.Name = "GroupGridControl";
            GroupGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            ItemCheckEdit});
            GroupGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            GroupGridView});
            GroupGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(WireGridControl_MouseClick);
            // 
            // GroupGridView
            // 
            resources.ApplyResources(GroupGridView, "GroupGridView");
            GroupGridView.GridControl = GroupGridControl;
            GroupGridView.Name = "GroupGridView";
            GroupGridView.OptionsPrint.AutoWidth = false;
            GroupGridView.OptionsView.ShowGroupPanel = false;
            GroupGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GroupGridView_RowCellStyle);
            GroupGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(GroupGridView_RowStyle);
            GroupGridView.DoubleClick += new System.EventHandler(GroupGridView_DoubleClick);
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(ItemCheckEdit, "ItemCheckEdit");
            ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
            ItemCheckEdit.ImageOptions.ImageIndexChecked = 0;
            ItemCheckEdit.ImageOptions.ImageIndexGrayed = 1;
            ItemCheckEdit.ImageOptions.ImageIndexUnchecked = 1;
            ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(xtraTabControl1, "xtraTabControl1");
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(xtraTabPage1, "xtraTabPage1");
            xtraTabPage1.Controls.Add(labelControl5);
            xtraTabPage1.Controls.Add(comboBoxEdit2);
            xtraTabPage1.Controls.Add(labelControl_partnumber);
            xtraTabPage1.Controls.Add(labelControl4);
            xtraTabPage1.Controls.Add(labelControl3);
            xtraTabPage1.Controls.Add(comboBoxEdit1);
            xtraTabPage1.Controls.Add(labelControl_insertRate);
            xtraTabPage1.Controls.Add(labelControl2);
            xtraTabPage1.Controls.Add(labelControl_insertPoint);
            xtraTabPage1.Controls.Add(labelControl1);
            xtraTabPage1.Controls.Add(GroupDetailGridControl);
            xtraTabPage1.Name = "xtraTabPage1";
            // 
            // labelControl5
            // 
            resources.ApplyResources(labelControl5, "labelControl5");
            labelControl5.Name = "labelControl5";
            // 
            // comboBoxEdit2
            // 
            resources.ApplyResources(comboBoxEdit2, "comboBoxEdit2");
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit2.Properties.Buttons"))))});
            comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit2.SelectedValueChanged += new System.EventHandler(comboBoxEdit2_SelectedValueChanged);
            // 
            // labelControl_partnumber
            // 
            resources.ApplyResources(labelControl_partnumber, "labelControl_partnumber");
            labelControl_partnumber.Name = "labelControl_partnumber";
            // 
            // labelControl4
            // 
            resources.ApplyResources(labelControl4, "labelControl4");
            labelControl4.Name = "labelControl4";
            // 
            // labelControl3
            // 
            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(comboBoxEdit1, "comboBoxEdit1");
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl_insertRate
            // 
            resources.ApplyResources(labelControl_insertRate, "labelControl_insertRate");
            labelControl_insertRate.Name = "labelControl_insertRate";
            // 
            // labelControl2
            // 
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // labelControl_insertPoint
            // 
            resources.ApplyResources(labelControl_insertPoint, "labelControl_insertPoint");
            labelControl_insertPoint.Name = "labelControl_insertPoint";
            // 
            // labelControl1
            // 
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // GroupDetailGridControl
            // 
            resources.ApplyResources(GroupDetailGridControl, "GroupDetailGridControl");
            GroupDetailGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("GroupDetailGridControl.EmbeddedNavigator.AccessibleDescription");
            GroupDetailGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("GroupDetailGridControl.EmbeddedNavigator.AccessibleName");
            GroupDetailGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            GroupDetailGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.Anchor")));
            GroupDetailGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.BackgroundImage")));
            GroupDetailGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            GroupDetailGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.ImeMode")));
            GroupDetailGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.MaximumSize")));
            GroupDetailGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.TextLocation")));
            GroupDetailGridControl.EmbeddedNavigator.ToolTip = resources.GetString("GroupDetailGridControl.EmbeddedNavigator.ToolTip");
            GroupDetailGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GroupDetailGridControl.EmbeddedNavigator.ToolTipIconType")));
            GroupDetailGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("GroupDetailGridControl.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.RelationName = "Level1";
            GroupDetailGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            GroupDetailGridControl.MainView = GroupDetailGridView;
            GroupDetailGridControl.Name = "GroupDetailGridControl";
            GroupDetailGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            GroupDetailGridView});
            GroupDetailGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(GroupDetailGridControl_MouseClick);
            // 
            // GroupDetailGridView
            // 
            resources.ApplyResources(GroupDetailGridView, "GroupDetailGridView");
            GroupDetailGridView.GridControl = GroupDetailGridControl;
            GroupDetailGridView.Name = "GroupDetailGridView";
            GroupDetailGridView.OptionsView.ShowGroupPanel = false;
            GroupDetailGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            GroupDetailGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GroupDetailGridView_RowCellStyle);
            GroupDetailGridView.DoubleClick += new System.EventHandler(GroupDetailGridView_DoubleClick);
            // 
            // PnlGroupData
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainerControl1);
            Name = "PnlGroupData";
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(TabControl)).EndInit();
            TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ImageCollection_button)).EndInit();
            GroupListTabPg.ResumeLayout(false);
            GroupListTabPg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(GroupGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(GroupGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(GroupDetailGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(GroupDetailGridView)).EndInit();
            ResumeLayout(false);
        }
    }
}
