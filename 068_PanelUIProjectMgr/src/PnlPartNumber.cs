/*
 * Shows a project's part numbers in a one-tab grid, sorted by part number, with a right-click menu
 * that opens a part drawing or a part list dialog. The project and its part number manager are
 * read through NetObjGetter in the active module, and each part becomes a row with its number, its
 * description and a second copy of the number. Loading runs from the constructor or Set through
 * InitEvent, SetGrid and then SetAttr; SetPartNumbersToGrid binds a list that the caller supplies
 * instead. A right-click on a grid cell stores that row's part number in _selPartNo, and the
 * drawing command reads it later. The Refresh header button does not reload anything here; it
 * raises RefreshPartNumberEvent with the project id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Entity;
using LocalizationPackage;
using Localization;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager.List;
using DevExpress.Utils;
using CircuitDesignPackage.Foundation;
using AccessConfigService;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using CommPackage;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlPartNumber : XtraUserControl
    {
        public delegate void RefreshPartNumberHandler(string projectId);
        /// <summary>
        /// Raised only by the tab header button tagged Refresh. Subscribers receive _projectId and
        /// must do any reloading themselves, because the panel does not query the data again.
        /// </summary>
        public event RefreshPartNumberHandler RefreshPartNumberEvent;

        /// <summary>
        /// The parameterless constructor leaves this unset, so callers assign it before calling
        /// Set. An empty value makes Set clear the grid.
        /// </summary>
        public string _projectId { get; set; }
        /// <summary>
        /// Host application used by both menu commands: for output messages, the part list dialog,
        /// the active design and tab activation.
        /// </summary>
        public IApp _app { get; set; }

        /// <summary>
        /// Part number of the row in the cell last right-clicked. A right-click outside a cell
        /// keeps the previous value, which is null if no cell was ever picked.
        /// </summary>
        private string _selPartNo;
        /// <summary>
        /// Null when the id is empty or no document is found. In that case SetGrid clears the grid
        /// and the drawing command does nothing.
        /// </summary>
        private ProjectDB _project;
        private List<Option> _options;
        private DataTable _copyDataTable;
        /// <summary>
        /// Supplies the captions for the context menu entries.
        /// </summary>
        private MenuLocalizer _lcz;
        private Dictionary<int, int> _duplicatePartNumberRowIds = new Dictionary<int, int>();
        private string _copyProjectId = string.Empty;

        /// <summary>
        /// Loads the project for prjId and fills the grid straight away, while the parameterless
        /// constructor leaves that work to Set.
        /// </summary>
        public PnlPartNumber(string prjId)
        {
            InitializeComponent();

            _lcz = LocalizerUtil.GetMenuLocalizer();
            _options = new List<Option>();
           
            _projectId = prjId;
            _project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDB, _projectId, AccessConfiguration.ActiveModule);
            _copyDataTable = new System.Data.DataTable();
            DataTable(_copyDataTable);

            InitEvent();

            SetGrid();
            SetAttr();
        }

        /// <summary>
        /// Builds only the controls and helpers. The caller then sets _projectId and _app and calls
        /// Set to load the data.
        /// </summary>
        public PnlPartNumber()
        {
            InitializeComponent();

            _lcz = LocalizerUtil.GetMenuLocalizer();
            _options = new List<Option>();
            _copyDataTable = new System.Data.DataTable();
        }

        /// <summary>
        /// Reloads the project for the current _projectId and rebuilds the grid. It can be called
        /// repeatedly because InitEvent detaches the handlers before attaching them.
        /// </summary>
        public void Set()
        {
            if (!string.IsNullOrEmpty(_projectId))
                _project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDB, _projectId, AccessConfiguration.ActiveModule);
            else
                _project = null;

            InitEvent();

            SetGrid();
            SetAttr();
        }

        private void InitEvent()
        {
            // Detaching first keeps each handler attached once, so repeated Set calls do not open
            // the menu twice or raise the refresh event twice per click.
            Gv.MouseDown -= new MouseEventHandler(Gv_MouseDown);
            this.TabControl.CustomHeaderButtonClick -= new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(TabControl_CustomHeaderButtonClick);
            Gv.MouseDown += new MouseEventHandler(Gv_MouseDown);
            this.TabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(TabControl_CustomHeaderButtonClick);
        }

        /// <summary>
        /// Returns a new empty table with the four grid columns, or null when no project is loaded
        /// or the id is empty.
        /// </summary>
        private DataTable DataTable(DataTable dt = null)
        {
            if (_project == null) return null;
            if (string.IsNullOrEmpty(_projectId)) return null;

            // SetAttr hides OldPartNo and RowId. The row fillers copy each part number into
            // OldPartNo as well as PartNo.
            DataTable source = new DataTable()
            {
                Columns = { PartCol.PartNo, PartCol.Description, "OldPartNo", "RowId" } 
            };

            return source;
        }

        /// <summary>
        /// Reads the project's part number manager, adds one row per part in part number order and
        /// rebinds the grid. Column styling is left to SetAttr, which both callers run next.
        /// </summary>
        private void SetGrid()
        {
            DataTable dt = this.DataTable(null);
            // With no project the grid is emptied, so it does not keep showing an earlier
            // project's rows.
            if (dt == null || _project == null)
            {
                Gv.Columns.Clear();
                Gc.DataSource = null; 
                return;
            }

            EntityManager partnumbers = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, _project.PartNumberMgrId, AccessConfiguration.ActiveModule);
            // A missing manager, or one with no entities, still binds the empty table, so the grid
            // shows headers and no rows.
            if (partnumbers != null)
            {
                if (partnumbers.Entities != null && partnumbers.Entities.Count > 0)
                {
                    List<PartNumber> listPartNumbers = partnumbers.Convert<PartNumber>();
                    // string.CompareTo compares character by character under the current culture,
                    // so A10 sorts before A2 because '1' comes before '2'.
                    listPartNumbers.Sort(ComparePartNumber);

                    int count = listPartNumbers.Count;

                    for (int i = 0; i < count; i++)
                    {
                        var item = listPartNumbers[i];
                        DataRow newrow = dt.NewRow();
                        newrow[PartCol.PartNo] = item.PartNo;
                        newrow[PartCol.Description] = item.Description;
                        newrow["OldPartNo"] = item.PartNo;

                        dt.Rows.Add(newrow);
                    }       
                }
            }

            Gc.BeginUpdate();
            try
            {
                // Clearing the columns and unbinding before binding dt lets the view build its
                // columns from the new table for SetAttr to style. EndUpdate sits in finally, so
                // repainting resumes even if binding throws.
                Gv.Columns.Clear();
                Gc.DataSource = null;
                Gc.DataSource = dt;
                Gv.BestFitColumns();
            }
            finally
            {
                Gc.EndUpdate();
            }
        }

        /// <summary>
        /// Gives every column a centred header that is not trimmed. Part number and description
        /// become read-only, OldPartNo and RowId are hidden, and any other column gets editable
        /// centred cells. Each column is then fitted to its content.
        /// </summary>
        private void SetAttr()
        {
            // With no view there are no columns to style.
            if (Gc.Views.Count == 0)
                return;

            foreach (var c in Gv.Columns)
            {
                var col = c as DevExpress.XtraGrid.Columns.GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;

                if (col.FieldName == PartCol.PartNo ||
                    col.FieldName == PartCol.Description)
                {
                    col.OptionsColumn.ReadOnly = true;
                    col.OptionsColumn.AllowEdit = false;
                }
                else if (col.FieldName == "OldPartNo" ||
                         col.FieldName == "RowId")
                {
                    col.Visible = false;
                }
                else
                {
                    col.OptionsColumn.ReadOnly = false;
                    col.OptionsColumn.AllowEdit = true;
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                }

                col.BestFit();
            }
        }

        /// <summary>
        /// Orders parts by PartNo only. A null PartNo on pn1 throws, because CompareTo is called on
        /// it.
        /// </summary>
        private int ComparePartNumber(PartNumber pn1, PartNumber pn2)
        {
            return pn1.PartNo.CompareTo(pn2.PartNo);
        }

        /// <summary>
        /// Builds a new menu on each right-click: the drawing entry with image 1 first, then the
        /// part list entry with image 0, using the indices set in the designer.
        /// </summary>
        private DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu menu = new DXPopupMenu();

            LocMenu locMenu = _lcz.GetMenu(MenuStrings.PartDrawing);
            menu.Items.Add(new DXMenuItem(locMenu.Caption, PartDrawing_Click, imageCollection.Images[1]));

            locMenu = _lcz.GetMenu(MenuStrings.PartList);
            menu.Items.Add(new DXMenuItem(locMenu.Caption, PartList_Click, imageCollection.Images[0]));

            return menu;
        }

        /// <summary>
        /// Opens the part list dialog modally. It does not depend on the selected row.
        /// </summary>
        private void PartList_Click(object sender, EventArgs e)
        {
            FrmListTable table = new FrmListTable(_app, false);
            table.ShowDialog();
        }

        /// <summary>
        /// Scans the manager's entities for the part whose PartNo equals the last right-clicked
        /// number. It then asks the drawing builder for a design and opens that design as a tab.
        /// </summary>
        private void PartDrawing_Click(object sender, EventArgs e)
        {
            PartNumber part = null;

            if (_project == null)
                return;

            // The manager is read again here rather than taken from the grid, so the lookup works
            // on the stored entities.
            EntityManager partnumbers = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, _project.PartNumberMgrId, AccessConfiguration.ActiveModule);
            if (partnumbers != null)
            {
                if (partnumbers.Entities != null && partnumbers.Entities.Count > 0)
                {
                    foreach (var c in partnumbers.Entities.Values)
                    {
                        var pn = c as PartNumber;
                        if (pn.PartNo == _selPartNo)
                        {
                            part = pn;
                            break;
                        }
                    }
                }

                ICircuitDesign t = null;
                SzPlugin sp = NetObjGetter.GetPlugin();
                // Without a plugin the command writes the not-found message and stops.
                if (sp == null)
                {
                    _app.AppendOutputTxt(MenuStrings.PluginNotFound);
                    return;
                }

                string pluginData = string.Empty;
                // A drawing is built only when the plugin map has non-empty data for the active
                // domain. Otherwise nothing opens and no message is written.
                if (sp.Plugins.ContainsKey(AccessConfiguration.Domain))
                    pluginData = sp.Plugins[AccessConfiguration.Domain];

                if (!string.IsNullOrEmpty(pluginData))
                {
                    var builder = new CircuitDesignPresentor.Gui.Report.Etc.PartNumberDrawingBuilder(_app, _app.ActiveDesign, part);
                    t = builder.Build(_selPartNo);
                }

                // The builder may return null, and then no tab is activated.
                if (t != null)
                    _app.ActivateTab(t, DiagramActions.Activate);
            }
        }

        private void RefreshPartNumber()
        {
            if (RefreshPartNumberEvent != null)
            {
                RefreshPartNumberEvent(_projectId);
            }
        }

        /// <summary>
        /// Shows a list from the caller instead of reading the manager. The list is sorted in
        /// place, so the caller's order changes, and nothing is shown when no project is loaded.
        /// Unlike SetGrid, this method runs SetAttr itself.
        /// </summary>
        public void SetPartNumbersToGrid(List<PartNumber> partnumbers)
        {
            partnumbers.Sort(ComparePartNumber);

            DataTable dt = this.DataTable(null);
            if (dt == null) return;

            int count = partnumbers.Count;

            for (int i = 0; i < count; i++)
            {
                var item = partnumbers[i];
                DataRow newrow = dt.NewRow();
                newrow[PartCol.PartNo] = item.PartNo;
                newrow[PartCol.Description] = item.Description;
                newrow["OldPartNo"] = item.PartNo;

                dt.Rows.Add(newrow);
            }

            Gc.BeginUpdate();
            try
            {
                Gv.Columns.Clear();
                Gc.DataSource = null;
                Gc.DataSource = dt;
                Gv.BestFitColumns();

                SetAttr();
            }
            finally
            {
                Gc.EndUpdate();
            }
        }

        /// <summary>
        /// On a right-click, records the part number of the clicked cell's row. It then shows the
        /// context menu at the click point whether or not a cell was hit.
        /// </summary>
        private void Gv_MouseDown(object sender, MouseEventArgs e)
        {            
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                var hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.InRowCell)
                {
                    var obj = Gv.GetRowCellValue(hitInfo.RowHandle, Gv.Columns[PartCol.PartNo]);
                    if (obj != null)
                        _selPartNo = obj.ToString();
                }

                DXPopupMenu contextMenu = CreateCxtMenu(); 
             
                MenuManagerHelper.ShowMenu(contextMenu, null, null, this, e.Location);
            }
        }

        /// <summary>
        /// Only a header button whose Tag is the string Refresh does anything. A null or other tag
        /// is ignored.
        /// </summary>
        private void TabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            if (e.Button.Tag == null)
                return;

            var tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag))
                return;

            switch (tag)
            {
                case "Refresh":
                    RefreshPartNumber();
                    break;
            }
        }
    }
}
