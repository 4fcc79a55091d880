/*
 * Loads the active design's wire, connector and part-number lists into three tabbed grids, lets
 * the user edit, upload, check, map to the connector library, export and print them, and writes
 * them back to the design and the server. The constructor calls initData, which copies each query
 * result into a BindingList. The wire and connector grids bind to those lists directly; the part
 * grid binds to a DataTable with one bool column per option, which GetGrid turns back into a list
 * at save time. Every edit path sets isChanged and enables the save button, and only
 * SaveAndUpdateDesign clears them. Row-update handlers keep wire connector names consistent and
 * reject duplicate connector names. The static grid references in MFGGuiHelper are pointed at this
 * form's grids.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Localization;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper;
using AccessConfigService;
using LibraryBasis = NetDataPkg.LibBaseData.LibraryBasis;
using NetDataPkg.LibBaseData;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraTab;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmECDTable : XtraForm
    {
        /// <summary>
        /// Host application; gives the active design, the localizer and the output pane that save
        /// results are written to.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Captured once in the constructor; all queries and saves target this design, even if the
        /// application's active design changes while the form is open.
        /// </summary>
        private ICircuitDesign _design;
        /// <summary>
        /// Localizer for every prompt and verification caption; it is taken from _design, so an
        /// active design must exist when the form is built.
        /// </summary>
        private MenuLocalizer _lcz;
        /// <summary>
        /// Unsaved-edits flag. Each edit path sets it, only SaveAndUpdateDesign clears it, and
        /// FormClosing reads it to decide whether to offer a save.
        /// </summary>
        private bool isChanged = false;
        /// <summary>
        /// Rows behind the wire grid. A wire-list upload replaces this instance and rebinds the
        /// grid to the new one.
        /// </summary>
        private BindingList<MFGWireData> _bindingWire;
        private BindingList<MFGConnectorData> _bindingConnector;
        /// <summary>
        /// Part numbers as loaded or uploaded. The part grid shows a DataTable built from this
        /// list, and SeveECDinDB rebuilds the list from that table before saving.
        /// </summary>
        private BindingList<MFGPartNumberData> _bindingPartNumber;
        /// <summary>
        /// Connectors as returned by the query, keyed by Id. The grid shows separate objects built
        /// from them, and connector RowUpdated reads names from here to restore a rejected rename.
        /// </summary>
        private Dictionary<string, MFGConnectorData> _connectorMap = new Dictionary<string, MFGConnectorData>();
        /// <summary>
        /// Rebuilt on every right click so its items match the tab that is selected at that moment.
        /// </summary>
        private ContextMenu _cxtMenu;
        /// <summary>
        /// Lookup grid inside the Library column's popup; replaced every time the focused connector
        /// row changes.
        /// </summary>
        private GridView _libConnGridView;
        private GridControl _libConnGridControl;

        /// <summary>
        /// Last non-null focused connector row. The library popup takes its find text from it, and
        /// the duplicate-name undo in RowUpdated restores or deletes it.
        /// </summary>
        private MFGConnectorData _currentConnRow = null;
        /// <summary>
        /// Wire row whose first cell change started the current edit; paired with the snapshot
        /// below and cleared when that row's update completes.
        /// </summary>
        private MFGWireData _wireEditRow = null;
        /// <summary>
        /// Copy of _wireEditRow taken before its first changed cell, so RowUpdated can compare the
        /// old connector names with the new ones.
        /// </summary>
        private MFGWireData _wireBeforeEdit = null;

        /// <summary>
        /// Setup order matters: InitializeComponent must create the grids before initData binds
        /// them and hides columns by name.
        /// </summary>
        public FrmECDTable(IApp app)
        {
            InitializeComponent();
            _app = app;
            _design = _app.ActiveDesign;
            _lcz = _design.App.Localizer;
            initData();

            // Save starts disabled because nothing has been edited yet; loading the data does not
            // raise any of the RowUpdated handlers that enable it.
            barButtonItem_designUpdate.Enabled = false;

            // Runs the edit-mode toggle once with null arguments, which it ignores. This flips the
            // grids' editability only if the button caption loaded from resources is "Read Only"
            // or "Edit Mode".
            barButtonItem_EditMode_ItemClick(null, null);

            // Hooked here rather than in InitializeComponent; the close prompt relies on it.
            this.FormClosing += FrmECDTable_FormClosing;
        }

        #region EVENT
        /// <summary>
        /// Asks only when there are unsaved edits. Yes saves and then closes, No closes without
        /// saving, and the close itself is never cancelled because e.Cancel is not set.
        /// </summary>
        private void FrmECDTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isChanged)
            {
                string str = _lcz.GetCaption(MenuStrings.ECD_Contents_Changed);
                if (XtraMessageBox.Show(str + "\r\nYes: Save and exit / No: Exit", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveAndUpdateDesign();
                }
            }
        }
        #endregion

        #region INIT DATA
        /// <summary>
        /// If there is no active design or project, it returns early and leaves the binding lists
        /// null and the grids unbound.
        /// </summary>
        private void initData()
        {
            if (_app.ActiveDesign == null || _app.ActiveDesign.Project == null) return;
            // The connector query is materialized with ToList because it is read twice, once for
            // the Id map and once for the copies; the wire and part queries are each walked once.
            IEnumerable<MFGWireData> wirelist = ReportQueries.FindWireList<MFGWireData>(_design);
            List<MFGConnectorData> connlist = ReportQueries.FindConnectorList<MFGConnectorData>(_design).ToList();
            IEnumerable<MFGPartNumberData> partlist = ReportQueries.FindPartList<MFGPartNumberData>(_design);

            _bindingWire = new BindingList<MFGWireData>();
            _bindingConnector = new BindingList<MFGConnectorData>();
            _bindingPartNumber = new BindingList<MFGPartNumberData>();

            // ToDictionary throws if two connectors share an Id. With no connectors, the empty map
            // from the field initializer is kept.
            if (connlist.Count > 0) _connectorMap = connlist.ToDictionary(c => c.Id);

            // Each grid row is a new object built from the query item, so grid edits land on these
            // objects.
            foreach (MFGWireData wld in wirelist)
            {
                MFGWireData mfgWire = new MFGWireData(wld);
                _bindingWire.Add(mfgWire);
            }

            foreach (MFGConnectorData cd in connlist)
            {
                MFGConnectorData mfgConn = new MFGConnectorData(cd);
                _bindingConnector.Add(mfgConn);
            }

            foreach (MFGPartNumberData pd in partlist)
            {
                MFGPartNumberData mfgPart = new MFGPartNumberData(pd);
                _bindingPartNumber.Add(mfgPart);
            }

            // These handlers give the grid a typed empty object when a new row is added through
            // AddNewRow or the new-item row.
            _bindingWire.AddingNew += new AddingNewEventHandler(_bindingWire_AddingNew);
            _bindingConnector.AddingNew += new AddingNewEventHandler(_bindingConnector_AddingNew);
            _bindingPartNumber.AddingNew += new AddingNewEventHandler(_bindingPartNumber_AddingNew);

            //partlist init    
            gridView_partlist.Columns.Clear();
            // Numbers the part rows from 1 in the row indicator.
            gridView_partlist.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

            // Sizes the indicator to the digit count of the row total. For example, 250 parts
            // gives "250", which is 3 digits, so the width is 25 + 3 * 7 = 46 px, replacing the 60
            // set in InitializeComponent.
            int cnt = _bindingPartNumber.Count().ToString().Length;
            gridView_partlist.IndicatorWidth = 25 + cnt * 7;
            // The part grid is bound to a DataTable, not to _bindingPartNumber, so its edits reach
            // the list only through GetGrid at save time.
            DataTable partTable = GetPartnumberDataTable(_bindingPartNumber);
            gridControl_partlist.DataSource = partTable;

            // CIRCUIT always exists in the table, even when there are no rows, so this lookup by
            // name always finds a column.
            gridView_partlist.Columns["CIRCUIT"].Visible = false;
            // Column styling must follow the binding because the columns are generated from the
            // table at that point.
            gridviewColumnset();
            gridView_partlist.RowUpdated += GridView_partlist_RowUpdated;

            // wirelist init
            gridControl_wirelist.DataSource = null;
            // Clearing the source first makes the grid regenerate its columns for the bound list;
            // the names hidden below must match MFGWireData property names.
            gridControl_wirelist.DataSource = _bindingWire;
            gridView_wirelist.Columns["DesignId"].Visible = false;
            gridView_wirelist.Columns["Id"].Visible = false;
            gridView_wirelist.Columns["FROM_DEVICE"].Visible = false;
            gridView_wirelist.Columns["DEV_PIN_ID1"].Visible = false;
            gridView_wirelist.Columns["TO_DEVICE"].Visible = false;
            gridView_wirelist.Columns["DesignId"].Visible = false;
            gridView_wirelist.Columns["DEV_PIN_ID2"].Visible = false;
            gridView_wirelist.Columns["FROM_CONN_LIBID"].Visible = false;
            gridView_wirelist.Columns["TO_CONN_LIBID"].Visible = false;
            gridView_wirelist.Columns["Len"].Visible = false;
            gridView_wirelist.Columns["AddLen"].Visible = false;
            gridView_wirelist.Columns["F_adj"].Visible = false;
            gridView_wirelist.Columns["T_adj"].Visible = false;
            gridView_wirelist.Columns["F_submat"].Visible = false;
            gridView_wirelist.Columns["T_submat"].Visible = false;
            gridView_wirelist.Columns["Used"].Visible = false;
            gridView_wirelist.RowUpdated += gridView_wirelist_RowUpdated;
            // Snapshots a wire before its first cell changes, which RowUpdated needs to detect
            // connector renames.
            gridView_wirelist.CellValueChanging += gridView_wirelist_CellValueChanging;
            gridView_wirelist.CustomDrawRowIndicator += gridView_wirelist_CustomDrawRowIndicator;
            // WireType is edited through a drop-down limited to these three strings.
            RepositoryItemLookUpEdit repositoryOK = new RepositoryItemLookUpEdit();
            repositoryOK.PopupFormMinSize = new Size(20, 5);
            repositoryOK.DataSource = new List<string>() { "Twist", "ShieldCore", "Shield" };
            gridView_wirelist.Columns["WireType"].ColumnEdit = repositoryOK;
            gridView_wirelist.BestFitColumns();
            gridView_wirelist.RefreshData();

            // connlist init
            gridControl_connectorlist.DataSource = null;
            // Connector grid binding; the hidden columns are identifiers and fields managed by
            // library mapping, not by direct typing.
            gridControl_connectorlist.DataSource = _bindingConnector;
            gridView_connectorlist.Columns["DesignId"].Visible = false;
            gridView_connectorlist.Columns["Id"].Visible = false;
            gridView_connectorlist.Columns["QUARIRENPartNumber"].Visible = false;
            gridView_connectorlist.Columns["AddLen"].Visible = false;
            gridView_connectorlist.Columns["AddLen"].Visible = false;
            gridView_connectorlist.Columns["Used"].Visible = false;
            gridView_connectorlist.Columns["Libraryid"].Visible = false;
            // The Library column only ever holds "O" or empty, set by library mapping, so it is
            // kept narrow and centred.
            gridView_connectorlist.Columns["Library"].Width = 15;
            gridView_connectorlist.Columns["Library"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView_connectorlist.Columns["Library"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView_connectorlist.RowUpdated += gridView_connectorlist_RowUpdated;
            gridView_connectorlist.CustomDrawRowIndicator += gridView_connectorlist_CustomDrawRowIndicator;
            _bindingConnector.AddingNew += new AddingNewEventHandler(_bindingConnector_AddingNew);
            // BestFitColumns runs after the data is bound so the widths reflect the loaded values.
            gridView_connectorlist.BestFitColumns();
            gridView_connectorlist.RefreshData();

            // Publishes this form's three grids through static helper fields so other code can
            // reach them; each is nulled first and then set to the new grid.
            MFGGuiHelper.ECD_GC_WireList = null;
            MFGGuiHelper.ECD_GC_WireList = gridControl_wirelist;
            MFGGuiHelper.ECD_GC_ConnectorList = null;
            MFGGuiHelper.ECD_GC_ConnectorList = gridControl_connectorlist;
            MFGGuiHelper.ECD_GC_PartNumberList = null;
            MFGGuiHelper.ECD_GC_PartNumberList = gridControl_partlist;
        }

        /// <summary>
        /// Flattens part numbers into a table with three fixed columns plus one bool column per
        /// option. It reads the _bindingPartNumber field, which is the list both callers pass.
        /// Option columns come only from the first part's OptionFair. For example, if the first
        /// part has {A:true, B:false}, the columns are A and B; a later part with {A:true, C:true}
        /// gets A = true, B left as DBNull, and C dropped.
        /// </summary>
        private DataTable GetPartnumberDataTable(BindingList<MFGPartNumberData> bindingPartNumber)
        {
            // When false, option cells are typed bool and shown with ItemCheckEdit; when true,
            // they would be text holding a mark or an empty string.
            bool useFlag = false; // true: mark text, false: checkbox

            DataTable table = new DataTable();
            table.Columns.Add("P/NO");
            table.Columns.Add("DESCRIPTION");
            table.Columns.Add("CIRCUIT");

            // An empty list yields a table with only the three fixed columns and no rows.
            if (_bindingPartNumber.Count() != 0)
            {
                // Option columns are added only once, from element 0; Contains prevents a
                // duplicate column if a key repeats.
                if (_bindingPartNumber[0].OptionFair != null && _bindingPartNumber[0].OptionFair.Count != 0)
                    foreach (KeyValuePair<string, bool> opt in _bindingPartNumber[0].OptionFair)
                        if (!table.Columns.Contains(opt.Key))
                        {
                            if (useFlag) table.Columns.Add(opt.Key);
                            else table.Columns.Add(opt.Key, typeof(bool));
                        }

                foreach (MFGPartNumberData pd in _bindingPartNumber)
                {
                    DataRow row = table.NewRow();
                    row["P/NO"] = pd.PartNumber;
                    row["DESCRIPTION"] = pd.Description;
                    row["CIRCUIT"] = pd.NumberOfCircuits;

                    string useOptionText = string.Empty;
                    // The Where filter skips any option key that has no column, which covers keys
                    // the first part did not have.
                    if (_bindingPartNumber[0].OptionFair != null && pd.OptionFair.Count != 0)
                        foreach (KeyValuePair<string, bool> opt in pd.OptionFair.Where(opt => row.Table.Columns.Contains(opt.Key) && row[opt.Key] != null))
                        {
                            // With useFlag false this stores the bool itself, so the check editor
                            // shows it as checked or unchecked.
                            row[opt.Key] = useFlag ? (object)(opt.Value ? "○" : "") : opt.Value;

                            // Joins the names of enabled options with commas; for example, A and C
                            // both true gives "A,C".
                            if (opt.Value)
                            {
                                if (!string.IsNullOrEmpty(useOptionText)) useOptionText += ",";
                                useOptionText += opt.Key;
                            }
                        }
                    table.Rows.Add(row);
                }
            }
            return table;
        }
        #endregion

        #region ECD DATA GRIDVIEW EVENT

        /// <summary>
        /// Any committed part row edit marks the form dirty; there is no validation on this grid.
        /// </summary>
        private void GridView_partlist_RowUpdated(object sender, RowObjectEventArgs e)
        {
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }

        private void _bindingPartNumber_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new MFGPartNumberData();
        }

        /// <summary>
        /// Applies header and cell styling by field name. It must run after every rebind of the
        /// part grid, because rebinding regenerates the columns and drops this setup.
        /// </summary>
        private void gridviewColumnset()
        {
            foreach (GridColumn gridCol in gridView_partlist.Columns)
            {
                gridCol.AppearanceHeader.Options.UseTextOptions = true;
                gridCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridCol.AppearanceHeader.Options.UseFont = true;
                gridCol.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;

                switch (gridCol.FieldName)
                {
                    // P/NO, DESCRIPTION and CIRCUIT are pinned to the left so they stay visible
                    // while the option columns scroll.
                    case "P/NO":
                        gridCol.Fixed = FixedStyle.Left;
                        gridCol.BestFit();
                        break;
                    case "DESCRIPTION":
                        gridCol.Fixed = FixedStyle.Left;
                        gridCol.Width = 100;
                        break;
                    // The circuit count is read-only in the grid and right-aligned as a number.
                    case "CIRCUIT":
                        gridCol.Fixed = FixedStyle.Left;
                        gridCol.OptionsColumn.ReadOnly = true;
                        gridCol.AppearanceCell.Options.UseTextOptions = true;
                        gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        gridCol.BestFit();
                        break;
                    // Every other column is an option, shown through ItemCheckEdit, whose images
                    // are index 0 for checked and index 1 for unchecked or greyed.
                    default:
                        gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        gridCol.ColumnEdit = ItemCheckEdit;
                        gridCol.BestFit();
                        break;
                }
            }
            gridView_partlist.BestFitColumns();
        }

        /// <summary>
        /// Turns the zero-based row handle into a 1-based row number; handles that are not valid
        /// rows are left unnumbered.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            int rowindex = e.RowHandle + 1;
            e.Info.DisplayText = rowindex.ToString();
        }

        private void gridView_connectorlist_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // The negative-handle check keeps special rows, such as the new-item row, without a
            // number.
            if (e.RowHandle < 0) return;
            GridView view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            int rowindex = e.RowHandle + 1;
            e.Info.DisplayText = rowindex.ToString();
        }

        private void gridView_wirelist_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0) return;
            GridView view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            int rowindex = e.RowHandle + 1;
            e.Info.DisplayText = rowindex.ToString();
        }

        private void _bindingWire_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new MFGWireData();
        }

        /// <summary>
        /// Takes the snapshot only when editing moves to a different row. Several cell changes on
        /// one row keep the first copy, so RowUpdated compares against the values from before any
        /// of them.
        /// </summary>
        private void gridView_wirelist_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            MFGWireData row = gridView_wirelist.GetRow(e.RowHandle) as MFGWireData;
            if (row != null && row != _wireEditRow)
            {
                _wireEditRow = row;
                _wireBeforeEdit = new MFGWireData(row);
            }
        }


        private void _bindingConnector_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new MFGConnectorData();
        }

        /// <summary>
        /// A change to a wire's end connector can be spread to every wire on the same connector.
        /// The edited row is compared with the first row in the list whose WIRE equals it, using
        /// that row's values from before the edit when it is the edited row. Only that first
        /// match is looked at.
        /// </summary>
        private void gridView_wirelist_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Only a committed MFGWireData is processed; other row objects are ignored.
            MFGWireData data = e.Row as MFGWireData;
            if (data == null) return;
            // From connname Check
            string oldFrom = string.Empty;
            string newFrom = string.Empty;
            // To connname Check
            string oldTo = string.Empty;
            string newTo = string.Empty;

            // Pinid Issue
            foreach (MFGWireData mwd in _bindingWire)
            {
                // Swaps in the pre-edit snapshot for the edited row. Without a snapshot, the first
                // match may be the edited row itself, and then no change is found.
                MFGWireData wlDataEach = (mwd == _wireEditRow && _wireBeforeEdit != null) ? _wireBeforeEdit : mwd;
                if (wlDataEach.WIRE.Equals(data.WIRE))
                {
                    if (wlDataEach.FROM_CONNECTOR != data.FROM_CONNECTOR)
                    {
                        oldFrom = wlDataEach.FROM_CONNECTOR;
                        newFrom = data.FROM_CONNECTOR;
                    }
                    if (wlDataEach.TO_CONNECTOR != data.TO_CONNECTOR)
                    {
                        oldTo = wlDataEach.TO_CONNECTOR;
                        newTo = data.TO_CONNECTOR;
                    }
                    // Stops at the first row with the same WIRE, so with duplicate wire names only
                    // one row is compared.
                    break;
                }
            }


            // Cleared before the prompt so the next edit, on any row, takes a fresh snapshot.
            _wireEditRow = null;
            _wireBeforeEdit = null;

            // Prompts only when a new name is non-empty. Clearing a connector name to empty
            // updates just that row and does not spread.
            if (!string.IsNullOrEmpty(newFrom) || !string.IsNullOrEmpty(newTo))
            {
                string str = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Connector);
                string str2 = _lcz.GetCaption(MenuStrings.ECD_Connector_Change_Accept);
                if (XtraMessageBox.Show(str + "\r\n" + str2, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // For example, if W1's FROM changed from CONN1 to CONN9, every wire whose FROM
                    // or TO equals CONN1 becomes CONN9. The FROM rename runs before the TO rename,
                    // so with CONN1→B and B→C, an end on CONN1 becomes B and then C.
                    foreach (MFGWireData mwd in _bindingWire)
                    {
                        MFGWireData wlDataEach = mwd as MFGWireData;
                        if (!string.IsNullOrEmpty(oldFrom) && wlDataEach.FROM_CONNECTOR.Equals(oldFrom)) wlDataEach.FROM_CONNECTOR = newFrom;
                        if (!string.IsNullOrEmpty(oldFrom) && wlDataEach.TO_CONNECTOR.Equals(oldFrom)) wlDataEach.TO_CONNECTOR = newFrom;
                        if (!string.IsNullOrEmpty(oldTo) && wlDataEach.FROM_CONNECTOR.Equals(oldTo)) wlDataEach.FROM_CONNECTOR = newTo;
                        if (!string.IsNullOrEmpty(oldTo) && wlDataEach.TO_CONNECTOR.Equals(oldTo)) wlDataEach.TO_CONNECTOR = newTo;
                    }
                    gridView_wirelist.RefreshData();
                }
            }

            // The form becomes dirty whether or not the rename was spread.
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }

        /// <summary>
        /// Rejects an edit that leaves two connectors with the same Name and Opt. The rule is a
        /// different Id with equal Name and Opt; only the first conflict is handled.
        /// </summary>
        private void gridView_connectorlist_RowUpdated(object sender, RowObjectEventArgs e)
        {
            MFGConnectorData data = e.Row as MFGConnectorData;
            if (data == null) return;
            GridView currView = (GridView)gridControl_connectorlist.FocusedView;
            // Records the dirty state from before this edit so a rejected edit can put it back.
            bool wasChanged = isChanged;

            // Update Flag SET
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;

            foreach (MFGConnectorData cl in _bindingConnector)
            {
                // Skips the edited row itself by comparing Ids.
                if (cl.Id.Equals(data.Id)) { continue; }
                else if (cl.Name.Equals(data.Name))
                {
                    if (cl.Opt.Equals(data.Opt))
                    {
                        string str = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Connector);
                        string str2 = _lcz.GetCaption(MenuStrings.ECD_Connector_Not_Changed_Alias);
                        XtraMessageBox.Show(str + " ¨" + data.Name + "¨\r\n" + str2);

                        // A connector present at load gets its loaded name back. For example,
                        // renaming CONN2 to an existing CONN1 with the same Opt restores CONN2.
                        // The row reverted is _currentConnRow, the last focused row.
                        if (_connectorMap.ContainsKey(_currentConnRow.Id))
                        {
                            _currentConnRow.Name = _connectorMap[_currentConnRow.Id].Name;
                        }
                        else
                        {
                            // A connector that was not in the loaded map is removed. Its list
                            // index is converted to a row handle before deleting, so sorting or
                            // filtering does not pick the wrong row.
                            int rowHandle = _bindingConnector.IndexOf(data);
                            int hasCheck = gridView_connectorlist.GetRowHandle(rowHandle);
                            currView.DeleteRow(hasCheck);
                        }
                        gridControl_connectorlist.RefreshDataSource();
                        // After the undo, the dirty flag and Save go back to their state before
                        // this edit, so earlier edits in the session stay unsaved-marked.
                        isChanged = wasChanged;
                        barButtonItem_designUpdate.Enabled = wasChanged;
                        break;
                    }
                }
            }
        }
        #endregion

        #region SAVE ECD
        /// <summary>
        /// Saves all three lists. It first rebuilds the part list from the grid's table, then
        /// pushes each list into the design's managers, and finally sends a single update query
        /// covering all three to the server. If the part grid is not bound to a DataTable, or there
        /// is no design, nothing is saved.
        /// </summary>
        private void SeveECDinDB()
        {
            DataTable dt = gridControl_partlist.DataSource as DataTable;
            if (dt == null) return;
            if (_design == null) return;

            // Rows with an empty P/NO are dropped here, so blank new rows are never saved.
            _bindingPartNumber = GetGrid(dt);
            _design.CDocument.WireListMgr.Update(_bindingWire);
            _design.CDocument.ConnectorListMgr.Update(_bindingConnector);
            _design.CDocument.PartnumberListMgr.Update(_bindingPartNumber);

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, activeModule);
            NetQuery query = NetQuery.UpdateQuery();
            Design dgn = _design.CDocument;
            // All three managers go into one query against the ECDList table, so the lists are
            // sent together in a single message.
            NetObjAdder.AddUpdate(dgn.WireListMgr, Tables.ECDList, query);
            NetObjAdder.AddUpdate(dgn.ConnectorListMgr, Tables.ECDList, query);
            NetObjAdder.AddUpdate(dgn.PartnumberListMgr, Tables.ECDList, query);
            msg.Queries.Add(query);
            MessageSender sender = new MessageSender(msg);
            // Sends the message and blocks until the reply arrives; ProperMsg then judges that
            // reply.
            NetMessage reply = sender.Send(true);
            bool proper = NetObjBool.ProperMsg(reply, true);
            // On failure the design stays flagged as needing a save and an error line is written
            // to the output pane; on success the flag is cleared.
            if (!proper)
            {
                _design.EnforceSaveDirty = true;
                _app.AppendOutputTxt("'" + _design.Name + "' ECD " + _app.Localizer.GetCaption(MenuStrings.ContainsError));
            }
            else
            {
                _design.EnforceSaveDirty = false;
                _app.AppendOutputTxt("'" + _design.Name + "' ECD " + _app.Localizer.GetCaption(MenuStrings.Saved));
            }
        }
        #endregion

        #region ECD DATA CHECK AND SAVE & UPDATE
        /// <summary>
        /// No cancels the save; Yes saves and then shows a completion box. Whether the server
        /// accepted the data is reported separately in the output pane by SeveECDinDB.
        /// </summary>
        private void barButtonItem_designUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            string str = _lcz.GetCaption(MenuStrings.ECD_SAVE_ING);
            string cautionStr = _lcz.GetCaption(MenuStrings.ECD_Save_Caution);
            if (XtraMessageBox.Show(str + "\r\n(" + cautionStr + ")", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No) return;

            SaveAndUpdateDesign();
            XtraMessageBox.Show("ECD save complete.");
        }

        /// <summary>
        /// The order matters: the database save runs first because it rebuilds _bindingPartNumber,
        /// which the tree grid is bound to next. The MFG maps, joint connectors, cached symbol
        /// connectors and rendering are refreshed after that, and only then is the dirty state
        /// cleared.
        /// </summary>
        private void SaveAndUpdateDesign()
        {
            Cursor.Current = Cursors.WaitCursor;
            SeveECDinDB();  // save to DB

            // Tree_GC_Partnumber is static and must already hold a grid; it is bound to the
            // freshly rebuilt part list.
            MFGGuiHelper.Tree_GC_Partnumber.DataSource = _bindingPartNumber;
            MFGGuiHelper.Tree_GC_Partnumber.Refresh();

            MFGHelper.UpdateMFGDesignAndGrid(_app, 1); //wire, connector binding
            // Joint connectors are worked out from the current wire and connector rows, passed as
            // list copies of the binding lists.
            MFGHelper.SetJointConnectorList(_bindingWire.ToList(), _bindingConnector.ToList());
            MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 1, true, false); //HARNESS
            MFGHelper.MemCachedSymConnUpdate(_bindingConnector.ToList()); // update symbol connectors in memcached
            _app.ActiveDesign.Presentor.View.RenderAll(true); // Render

            isChanged = false;
            barButtonItem_designUpdate.Enabled = false;
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region ECD Verification
        /// <summary>
        /// Collects problems into ECDVerificationData rows and shows them in a non-modal, top-most
        /// window. The checks are: duplicate connector names, wire ends naming a connector that is
        /// neither listed nor a joint, duplicate wire names, listed connectors no wire uses, and
        /// wires with an empty connector, MAT or pin id. Nothing is changed.
        /// </summary>
        private void ECDVerification()
        {
            Cursor.Current = Cursors.WaitCursor;
            List<ECDVerificationData> resultList = new List<ECDVerificationData>();
            List<string> wirenamelist = new List<string>();
            List<string> connectnamelist = new List<string>();
            List<string> connectorlist = new List<string>();
            // Gathers each distinct connector name used by any wire end, including empty ones; the
            // check below skips those.
            foreach (MFGWireData wld in _bindingWire)
            {
                if (!connectnamelist.Contains(wld.FROM_CONNECTOR)) connectnamelist.Add(wld.FROM_CONNECTOR);
                if (!connectnamelist.Contains(wld.TO_CONNECTOR)) connectnamelist.Add(wld.TO_CONNECTOR);
            }

            // Each repeat of a name adds one entry, so three connectors named A give two duplicate
            // entries.
            foreach (MFGConnectorData md in _bindingConnector)
            {
                if (!connectorlist.Contains(md.Name)) { connectorlist.Add(md.Name); }
                else
                {
                    string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Duplicate_Error);
                    string causeStr = _lcz.GetCaption(MenuStrings.ECD_ConnectorList_Changed_Name);
                    string resultStr = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Connector);
                    ECDVerificationData rd = new ECDVerificationData(keyWireStr, md.Name, causeStr, resultStr);
                    resultList.Add(rd);
                }
            }


            // Empty names are skipped here because the per-wire loop below reports them.
            foreach (string connectname in connectnamelist)
            {
                if (string.IsNullOrEmpty(connectname)) { }
                else if (!connectorlist.Contains(connectname))
                {
                    // A name missing from the connector list is acceptable when MFGHelper treats
                    // it as a joint.
                    bool isJoint = MFGHelper.IsJointWireByConnName(_design, connectname);
                    if (!isJoint)
                    {
                        string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Unknown_Connector);
                        string causeStr = _lcz.GetCaption(MenuStrings.ECD_ConnectorList_Changed_Name);
                        string resultStr = _lcz.GetCaption(MenuStrings.ECD_Connector_High_Probability_Error);
                        ECDVerificationData rd = new ECDVerificationData(keyWireStr, connectname, causeStr, resultStr);
                        resultList.Add(rd);
                    }
                }
            }

            // Reports each repeated wire name; for example, two rows named W1 give one entry.
            foreach (MFGWireData wdata in _bindingWire)
            {
                if (!wirenamelist.Contains(wdata.WIRE))
                {
                    wirenamelist.Add(wdata.WIRE);
                }
                else
                {
                    string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Duplicate_Error);
                    string causeStr = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Wire);
                    string resultStr = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Wire_Accept);
                    ECDVerificationData rd = new ECDVerificationData(keyWireStr, wdata.WIRE, causeStr, resultStr);
                    resultList.Add(rd);
                }
            }

            // Flags each listed connector name that no wire end refers to.
            foreach (string unusedConnType in connectorlist)
            {
                if (!connectnamelist.Contains(unusedConnType))
                {
                    string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Duplicate_Error);
                    string causeStr = _lcz.GetCaption(MenuStrings.ECD_ConnectorList_Changed_Name);
                    string resultStr = _lcz.GetCaption(MenuStrings.ECD_Connector_Usage_Time);
                    ECDVerificationData rd = new ECDVerificationData(keyWireStr, unusedConnType, causeStr, resultStr);
                    resultList.Add(rd);
                }
            }
            // One wire can add up to three entries: for connector ends, for material, and for pin
            // ids.
            foreach (MFGWireData wdata in _bindingWire)
            {
                if (string.IsNullOrEmpty(wdata.FROM_CONNECTOR) || string.IsNullOrEmpty(wdata.TO_CONNECTOR))
                {
                    string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Null_Error);
                    string causeStr = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Wire);
                    string resultStr = _lcz.GetCaption(MenuStrings.ECD_Wirelist_Value_Caution);
                    ECDVerificationData rd = new ECDVerificationData(keyWireStr, wdata.WIRE, causeStr, resultStr);
                    resultList.Add(rd);
                }
                if (string.IsNullOrEmpty(wdata.MAT))
                {
                    string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Null_Error);
                    string causeStr = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Wire);
                    string resultStr = _lcz.GetCaption(MenuStrings.ECD_Unknown_Error_Value);
                    ECDVerificationData rd = new ECDVerificationData(keyWireStr, wdata.WIRE, causeStr, resultStr);
                    resultList.Add(rd);
                }
                if (string.IsNullOrEmpty(wdata.PIN_ID1) || string.IsNullOrEmpty(wdata.PIN_ID2))
                {
                    string keyWireStr = _lcz.GetCaption(MenuStrings.ECD_Null_Error);
                    string causeStr = _lcz.GetCaption(MenuStrings.ECD_WireList_Changed_Wire);
                    string resultStr = _lcz.GetCaption(MenuStrings.ECD_Unknown_Error_Value);
                    ECDVerificationData rd = new ECDVerificationData(keyWireStr, wdata.WIRE, causeStr, resultStr);
                    resultList.Add(rd);
                }
            }

            // The window is created in code, is not owned by this form and is shown non-modally,
            // so several can be open at once.
            var form = new XtraForm();
            form.Text = "ECD Verification";
            GridControl gridControl = new GridControl();
            form.Controls.Add(gridControl); // 그리드 콘트롤 폼에 추가
            GridView gv = new GridView();
            gridControl.MainView = gv;      // 그리드 콘트롤과 그리드 뷰 연결

            gv.OptionsView.ShowGroupPanel = false;
            gv.OptionsSelection.MultiSelect = true;
            gv.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gv.OptionsBehavior.Editable = false;
            gv.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            gv.IndicatorWidth = 60;
            gv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(Gv_CustomDrawRowIndicator);
            gridControl.Dock = DockStyle.Fill;
            // The grid generates its columns from the ECDVerificationData properties.
            gridControl.DataSource = resultList;
            gv.BestFitColumns();

            form.Size = new Size(800, 700);
            form.TopMost = true;
            form.Show(); // 폼 화면에 출력

            Cursor.Current = Cursors.Default;
        }

        //RowIndex
        private void Gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Numbers the verification rows from 1, the same way the list grids do.
            if (e.RowHandle < 0) return;
            GridView view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            int rowindex = e.RowHandle + 1;
            e.Info.DisplayText = rowindex.ToString();
        }
        #endregion
        #region EXPORT FILE

        /// <summary>
        /// Exports the wire grid; the user picks the format in the save dialog.
        /// </summary>
        private void bti_wirelistdown_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportFile(gridControl_wirelist, "WireList");
        }

        private void bti_connectorlistdown_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportFile(gridControl_connectorlist, "ConnectorList");
        }

        private void bti_downPartnumberlist_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportFile(gridControl_partlist, "PartnumberList");
        }

        /// <summary>
        /// Exports a grid to the format chosen by the file extension, then asks the OS to open the
        /// result. Cancelling the dialog does nothing.
        /// </summary>
        private void ExportFile(GridControl gridcontrol, string fileName)
        {
            using (System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";
                saveFileDialog.FileName = fileName;
                if (!(saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel))
                {
                    string exportFilePath = saveFileDialog.FileName;
                    // The format is chosen from the extension in the chosen path, not from the
                    // filter index.
                    string fileExtenstion = new FileInfo(exportFilePath).Extension;
                    if (gridcontrol == null) return;

                    string msg;
                    // Only .xlsx, .pdf and .html have an export call here.
                    switch (fileExtenstion)
                    {
                        case ".xlsx": gridcontrol.ExportToXlsx(exportFilePath); break;
                        case ".pdf": gridcontrol.ExportToPdf(exportFilePath); break;
                        case ".html": gridcontrol.ExportToHtml(exportFilePath); break;
                    }

                    // Whether the file exists decides the message: if it exists, opening it is
                    // attempted; if not, a save error is shown.
                    if (File.Exists(exportFilePath))
                    {
                        try
                        {
                            // Opening can fail, for example when no program is associated with the
                            // extension; the catch reports the path instead.
                            Process.Start(exportFilePath);
                        }
                        catch
                        {
                            msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;

                            XtraMessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;

                        XtraMessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region PRINT
        /// <summary>
        /// IsPrintingAvailable is false when the DevExpress printing library cannot be loaded; the
        /// user then gets a message instead of a preview.
        /// </summary>
        private void ShowPrintPreview(GridControl grid)
        {
            if (!grid.IsPrintingAvailable)
            {
                XtraMessageBox.Show("Print error.");
                return;
            }
            grid.ShowPrintPreview();
        }
        #endregion

        #region SET UP CONTROL MOUSE
        /// <summary>
        /// Builds a new menu for whichever tab is selected. The three pages are distinct, so only
        /// one block adds items, and the part tab also gets an option-edit entry.
        /// </summary>
        private void InitCTMenu()
        {
            _cxtMenu = new ContextMenu();
            string AddStr = _lcz.GetCaption(MenuStrings.ECD_Menu_Add);
            string DeleteStr = _lcz.GetCaption(MenuStrings.ECD_Menu_Delete);
            string optEditStr = _lcz.GetCaption(MenuStrings.ECD_Menu_Option_Edit);
            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_wirelist))
            {
                _cxtMenu.MenuItems.Add(AddStr, new EventHandler(CxtMenu_WireListAdd_Click));
                _cxtMenu.MenuItems.Add(DeleteStr, new EventHandler(CxtMenu_WireListAddDelete_Click));
            }

            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_conlist))
            {
                _cxtMenu.MenuItems.Add(AddStr, new EventHandler(CxtMenu_ConnListAdd_Click));
                _cxtMenu.MenuItems.Add(DeleteStr, new EventHandler(CxtMenu_ConnListAddDelete_Click));
            }

            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_partlist))
            {
                _cxtMenu.MenuItems.Add(AddStr, new EventHandler(CxtMenu_PartListAdd_Click));
                _cxtMenu.MenuItems.Add(DeleteStr, new EventHandler(CxtMenu_PartListDelete_Click));
                _cxtMenu.MenuItems.Add(optEditStr, new EventHandler(CxtMenu_EditOption_Click));
            }
        }

        /// <summary>
        /// Right click only. The menu is built for the current tab and shown at the click point,
        /// which is in grid coordinates.
        /// </summary>
        private void gridControl_wirelist_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                InitCTMenu();
                _cxtMenu.Show(this.gridControl_wirelist, new Point(e.X, e.Y));
            }
        }

        private void gridControl_connectorlist_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                InitCTMenu();
                _cxtMenu.Show(this.gridControl_connectorlist, new Point(e.X, e.Y));
            }
        }

        private void gridControl_partlist_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                InitCTMenu();
                _cxtMenu.Show(this.gridControl_partlist, new Point(e.X, e.Y));
            }
        }
        #endregion

        #region LIBRARY CONNECTION
        /// <summary>
        /// Keeps the focused connector for the undo in RowUpdated and rebuilds the Library popup so
        /// its find text matches this row.
        /// </summary>
        private void gridView_connectorlist_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView currView = (GridView)gridControl_connectorlist.FocusedView;
            MFGConnectorData data = currView.GetFocusedRow() as MFGConnectorData;
            if (data != null) _currentConnRow = data; // 행 삭제시 undo 위해 백업
            LibraryConnectionPopUp();
        }

        /// <summary>
        /// Builds a popup editor for the Library column, holding a find-enabled grid of all cached
        /// library connectors. The previous lookup view is unhooked and disposed first. Double
        /// click or Enter in the popup copies the chosen library entry into the focused connector
        /// row.
        /// </summary>
        private void LibraryConnectionPopUp()
        {
            if (_currentConnRow == null) return;
            RepositoryItemPopupContainerEdit edit = new RepositoryItemPopupContainerEdit();
            _libConnGridControl = new GridControl();
            BindingList<ConnConnectDataGrid> dataSourceCollection = new BindingList<ConnConnectDataGrid>();
            // One lookup row per cached library connector, built from the values in
            // MFGMemCachedLib.LibConn.
            foreach (KeyValuePair<string, LibraryBasis> item in MFGMemCachedLib.LibConn)
            {
                ConnConnectDataGrid md = new ConnConnectDataGrid(item.Value.Id, item.Value.PARTNo, item.Value.SerialNo, item.Value.Description, item.Value.Type, item.Value.SubType, item.Value.Alias, item.Value.Manufacturer, item.Value.CustomerNo);
                dataSourceCollection.Add(md);
            }

            // The old view's handlers are removed before it is disposed, so the lookup handlers
            // are not attached more than once.
            if (_libConnGridView != null)
            {
                _libConnGridView.ShowingEditor -= _libConnGridView_ShowingEditor;
                _libConnGridView.KeyUp -= _libConnGridView_KeyUp;
                _libConnGridView.DoubleClick -= _libConnGridView_DoubleClick;
                _libConnGridControl.Load -= libConnGridControl_Load;
                _libConnGridView.Dispose();
                _libConnGridView = null;
            }
            // set up the views
            _libConnGridView = new GridView(_libConnGridControl);
            _libConnGridView.BeginInit();
            _libConnGridView.GridControl = _libConnGridControl;
            _libConnGridControl.MainView = _libConnGridView;
            _libConnGridControl.ViewCollection.Add(_libConnGridView);
            _libConnGridControl.Dock = DockStyle.Fill;
            // The find panel is always shown, and its buttons are hidden so the text box is the
            // only control.
            _libConnGridView.OptionsFind.AlwaysVisible = true;
            _libConnGridView.OptionsFind.ShowClearButton = false;
            _libConnGridView.OptionsFind.ShowCloseButton = false;
            _libConnGridView.OptionsFind.ShowFindButton = false;
            _libConnGridView.OptionsView.ShowGroupPanel = false;
            // Pre-filters the lookup to entries matching the row's vendor part number; for
            // example, "12345" leaves only rows containing that text.
            _libConnGridView.FindFilterText = _currentConnRow.VendorPartNumber;
            _libConnGridView.ShowingEditor += _libConnGridView_ShowingEditor;
            _libConnGridView.KeyUp += _libConnGridView_KeyUp;
            _libConnGridView.DoubleClick += _libConnGridView_DoubleClick;
            _libConnGridView.EndInit();


            // The Id column can only be hidden once the grid has created its columns, which
            // happens on Load after binding.
            _libConnGridControl.Load += libConnGridControl_Load;
            _libConnGridControl.DataSource = dataSourceCollection;
            PopupContainerControl peControl = new PopupContainerControl()
            {
                Size = new System.Drawing.Size(1000, 200)
            };
            peControl.Controls.Add(_libConnGridControl);
            edit.PopupControl = peControl;
            edit.EditValueChanged += repPopupContainerEdit_EditValueChanged;
            gridControl_connectorlist.RepositoryItems.Add(edit);

            // Assigning the column editor needs the grid to be bound, otherwise the Library column
            // would not exist.
            if (gridControl_connectorlist.DataSource != null) gridView_connectorlist.Columns["Library"].ColumnEdit = edit;
        }

        /// <summary>
        /// Keeps the popup open while the value changes, selects the matching lookup rows and marks
        /// the form dirty.
        /// </summary>
        private void repPopupContainerEdit_EditValueChanged(object sender, EventArgs e)
        {
            PopupContainerEdit edit = sender as PopupContainerEdit;
            if (!edit.IsPopupOpen) edit.ShowPopup();
            UpdateSelection(edit, _libConnGridView);

            // Flag
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }
        /// <summary>
        /// Selects the rows of the view whose Name matches one of the values held by the editor.
        /// </summary>
        /// <param name="edit">Editor whose EditValue holds comma separated names.</param>
        /// <param name="view">The grid view to select rows in.</param>
        private void UpdateSelection(PopupContainerEdit edit, GridView view)
        {
            // Begin and EndSelection group the clear and the selects into one selection update.
            view.BeginSelection();
            view.ClearSelection();
            if (edit != null)
            {
                if (edit.EditValue != null)
                {
                    edit.Focus();
                    // EditValue is split on ", ", so "A, B" looks up names A and B in the Name
                    // column.
                    List<int> idx = GetSelection(edit.EditValue.ToString().Split(new string[] { ", " }, StringSplitOptions.None), "Name", view);
                    foreach (int i in idx)
                    {
                        view.SelectRow(i);
                    }
                }
            }
            view.EndSelection();
        }

        /// <summary>
        /// Returns the row indexes whose field value equals one of the given values.
        /// </summary>
        /// <param name="values">The values to look for.</param>
        /// <param name="fieldName">The name of the data source field to compare.</param>
        /// <param name="view">The grid view to search.</param>
        /// <returns></returns>
        private List<int> GetSelection(string[] values, string fieldName, GridView view)
        {
            // The outer loop runs over values, so indexes come grouped by value. For example,
            // values A and B against rows A, B, A give [0, 2, 1]; a value that matches several
            // rows adds each of them.
            List<int> list = new List<int>();
            foreach (string s in values)
            {
                for (int i = 0; i < view.RowCount; i++)
                {
                    if (view.GetRowCellValue(i, fieldName).ToString() == s) list.Add(i);
                }
            }
            return list;
        }

        /// <summary>
        /// Applies the focused library entry to the focused connector row: it closes the popup,
        /// then writes Libraryid, the "O" mark, Series and VendorPartNumber through the grid.
        /// </summary>
        void _libConnGridView_DoubleClick(object sender, EventArgs e)
        {
            GridView lookupView = (GridView)_libConnGridControl.FocusedView;
            ConnConnectDataGrid row = lookupView.GetFocusedRow() as ConnConnectDataGrid;
            if (row == null) return;

            // Only an active PopupContainerEdit is closed; any other editor is left as it is.
            if (gridView_connectorlist != null)
            {
                PopupContainerEdit edit = gridView_connectorlist.ActiveEditor as PopupContainerEdit;
                if (edit != null)
                {
                    edit.ClosePopup();
                }
            }
            // Flag를 그리드에 전달
            int a = gridView_connectorlist.FocusedRowHandle;
            MFGConnectorData mg = gridView_connectorlist.GetFocusedRow() as MFGConnectorData;
            // The values go through SetRowCellValue on the focused handle, so the grid updates the
            // cell and its bound MFGConnectorData together.
            gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["Libraryid"], row.Id);
            gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["Library"], "O");
            gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["Series"], row.Series);
            gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["VendorPartNumber"], row.VendorPartNumber);
        }

        /// <summary>
        /// Enter does the same as a double click and also marks the form dirty. The connector grid
        /// is refreshed after any key release.
        /// </summary>
        void _libConnGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                GridView lookupView = (GridView)_libConnGridControl.FocusedView;
                ConnConnectDataGrid row = lookupView.GetFocusedRow() as ConnConnectDataGrid;
                if (row == null) return;

                if (gridView_connectorlist != null)
                {
                    PopupContainerEdit edit = gridView_connectorlist.ActiveEditor as PopupContainerEdit;
                    if (edit != null)
                    {
                        edit.ClosePopup();
                    }
                }
                // Flag를 그리드에 전달
                int a = gridView_connectorlist.FocusedRowHandle;
                MFGConnectorData mg = gridView_connectorlist.GetFocusedRow() as MFGConnectorData;
                gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["Libraryid"], row.Id);
                gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["Library"], "O");
                gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["Series"], row.Series);
                gridView_connectorlist.SetRowCellValue(a, gridView_connectorlist.Columns["VendorPartNumber"], row.VendorPartNumber);
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
            gridView_connectorlist.RefreshData();
        }
        private void _libConnGridControl_Load(object sender, EventArgs e)
        {
            if (_libConnGridView != null) _libConnGridView.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Cancelling every editor makes the lookup grid read-only, so clicks and Enter select a
        /// row instead of editing a cell.
        /// </summary>
        void _libConnGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Attached to each new lookup grid; hides the Id column once Load has generated the
        /// columns from ConnConnectDataGrid.
        /// </summary>
        void libConnGridControl_Load(object sender, EventArgs e)
        {
            if (_libConnGridView != null) _libConnGridView.Columns["Id"].Visible = false;
        }

        #endregion

        #region LIST MENU EVENT
        /// <summary>
        /// Adds a row through the grid, which gets its object from _bindingWire_AddingNew.
        /// </summary>
        private void CxtMenu_WireListAdd_Click(object sender, EventArgs e)
        {
            gridView_wirelist.AddNewRow();
        }

        /// <summary>
        /// The prompt names only the focused wire, but every selected row is deleted. Handles are
        /// deleted from highest to lowest so earlier deletes do not shift later ones; for example,
        /// selected [2, 5] deletes 5 and then 2.
        /// </summary>
        private void CxtMenu_WireListAddDelete_Click(object sender, EventArgs e)
        {
            GridView currView = (GridView)gridControl_wirelist.FocusedView;
            MFGWireData data = currView.GetFocusedRow() as MFGWireData;
            if (data == null) return;
            string str = _lcz.GetCaption(MenuStrings.ECD_Menu_Deactivate_Check);
            if (XtraMessageBox.Show(str + "\r\n(" + data.WIRE + ")", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int[] rowSel = currView.GetSelectedRows();
                foreach (int i in rowSel.OrderByDescending(r => r))
                {
                    currView.DeleteRow(i);
                }
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }

        private void CxtMenu_ConnListAdd_Click(object sender, EventArgs e)
        {
            gridView_connectorlist.AddNewRow();
        }

        /// <summary>
        /// Same as the wire delete: the focused connector is named in the prompt, and all selected
        /// rows are removed from the highest handle down.
        /// </summary>
        private void CxtMenu_ConnListAddDelete_Click(object sender, EventArgs e)
        {
            GridView currView = (GridView)gridControl_connectorlist.FocusedView;
            MFGConnectorData data = currView.GetFocusedRow() as MFGConnectorData;
            if (data == null) return;
            string str = _lcz.GetCaption(MenuStrings.ECD_Menu_Deactivate_Check);
            if (XtraMessageBox.Show(str + "\r\n(" + data.Name + ")", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int[] rowSel = currView.GetSelectedRows();
                foreach (int i in rowSel.OrderByDescending(r => r))
                {
                    currView.DeleteRow(i);
                }
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a new row to the part grid's DataTable; it stays out of the saved list until its
        /// P/NO has a value.
        /// </summary>
        private void CxtMenu_PartListAdd_Click(object sender, EventArgs e)
        {
            GridView currView = (GridView)gridControl_partlist.FocusedView;
            currView.AddNewRow();
        }

        /// <summary>
        /// Deletes only the focused part row. A row with an empty P/NO, such as an unfilled new
        /// row, is deleted without asking, because DBNull.ToString() gives "".
        /// </summary>
        private void CxtMenu_PartListDelete_Click(object sender, EventArgs e)
        {
            string str = _lcz.GetCaption(MenuStrings.ECD_Menu_Deactivate_Check);
            string target = gridView_partlist.GetRowCellValue(gridView_partlist.FocusedRowHandle, "P/NO").ToString();
            bool isDelete = target.Equals("") || XtraMessageBox.Show(str + "\r\n(" + target + ")", "Delete PartNumber", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            if (!isDelete) return;
            gridView_partlist.DeleteRow(gridView_partlist.FocusedRowHandle);
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }
        private void CxtMenu_EditOption_Click(object sender, EventArgs e)
        {
            DataTable dt = gridControl_partlist.DataSource as DataTable;
            if (dt == null) return;

            // The option columns are every table column except the three fixed ones, in table
            // order.
            List<string> OptionList = dt.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn)
                .Where(dataCol => dataCol.ColumnName != "P/NO" && dataCol.ColumnName != "DESCRIPTION" && dataCol.ColumnName != "CIRCUIT")
                .Select(dataCol => dataCol.ColumnName).ToList();

            // The dialog edits the list passed through its _optonList field, and the result is
            // read back from the same field after OK.
            FrmOptionEdit optEditFrm = new FrmOptionEdit();
            optEditFrm._optonList = OptionList;
            optEditFrm.TopMost = true;

            if (optEditFrm.ShowDialog() == DialogResult.OK)
            {
                resetOptList(optEditFrm._optonList);
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the part table with a new set of option columns. Current grid values are kept
        /// by going through GetGrid first. An option a part lacks becomes false, removed options
        /// disappear, and rows with an empty P/NO are dropped. The caller sets isChanged.
        /// </summary>
        private void resetOptList(List<string> OptionList)
        {
            DataTable dt = gridControl_partlist.DataSource as DataTable;
            if (dt == null) return;
            BindingList<MFGPartNumberData> bdData = GetGrid(dt);

            // GridClear
            gridView_partlist.Columns.Clear();
            // Same indicator sizing as in initData, based on the digit count of the surviving
            // rows.
            int cnt = bdData.Count.ToString().Length;
            gridView_partlist.IndicatorWidth = 25 + cnt * 7;

            // Datatable init
            DataTable partTable = new DataTable();
            partTable.Columns.Add("P/NO");
            partTable.Columns.Add("DESCRIPTION");
            partTable.Columns.Add("CIRCUIT");

            // With no rows, the option columns are not added, so the table ends up with the three
            // fixed columns only.
            if (bdData.Count != 0)
            {
                foreach (string optCol in OptionList)
                {
                    partTable.Columns.Add(optCol, typeof(bool));
                }

                foreach (MFGPartNumberData pd in bdData)
                {
                    DataRow row = partTable.NewRow();
                    row["P/NO"] = pd.PartNumber;
                    row["DESCRIPTION"] = pd.Description;
                    row["CIRCUIT"] = pd.NumberOfCircuits;

                    foreach (string optCol in OptionList)
                    {
                        // For example, options [A, D] on a part with {A:true, B:true} give A =
                        // true and D = false; B is no longer shown.
                        row[optCol] = pd.OptionFair.ContainsKey(optCol) && pd.OptionFair[optCol];
                    }
                    partTable.Rows.Add(row);
                }
            }
            // The new table regenerates the grid columns, so the styling is applied again straight
            // after.
            gridControl_partlist.DataSource = partTable;
            gridviewColumnset();
            barButtonItem_designUpdate.Enabled = true;
        }

        // Partnumber GridConvert
        private BindingList<MFGPartNumberData> GetGrid(DataTable dataTable)
        {
            // Turns the part grid's table back into part objects. Rows with an empty P/NO are
            // skipped. An empty CIRCUIT becomes 0, and other values go through Convert.ToInt32,
            // which throws on non-numeric text. Every non-fixed column becomes an OptionFair
            // entry.
            BindingList<MFGPartNumberData> resultList = new BindingList<MFGPartNumberData>();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["P/NO"].ToString() == "") continue;

                // OptionFair is used without being created here, so the parameterless constructor
                // must supply it.
                MFGPartNumberData newrow = new MFGPartNumberData();
                newrow.PartNumber = row["P/NO"].ToString();
                newrow.Description = row["DESCRIPTION"].ToString();
                newrow.NumberOfCircuits = row["CIRCUIT"].ToString() == "" ? 0 : Convert.ToInt32(row["CIRCUIT"].ToString());
                int tempIdx = 0;
                foreach (DataColumn dataCol in dataTable.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn))
                {
                    if (dataCol.ColumnName != "P/NO" && dataCol.ColumnName != "DESCRIPTION" && dataCol.ColumnName != "CIRCUIT")
                    {
                        // A DBNull cell gives "" and becomes false; any other value is cast to
                        // bool, which these bool-typed option columns hold. For example, A = true
                        // and B = DBNull give {A:true, B:false}.
                        bool optbool = row[dataCol.ColumnName].ToString() != "" && (bool)row[dataCol.ColumnName];
                        newrow.OptionFair.Add(dataCol.ColumnName, optbool);
                    }
                    tempIdx++;
                }

                resultList.Add(newrow);
            }
            return resultList;
        }
        #endregion

        #region RIBBON MENU EVENT
        /// <summary>
        /// Previews the wire or connector grid; on the part tab nothing happens.
        /// </summary>
        private void bti_print_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_wirelist)) ShowPrintPreview(gridControl_wirelist);
            else if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_conlist)) ShowPrintPreview(gridControl_connectorlist);
        }

        /// <summary>
        /// Switches to the wire tab first, then asks whether the data comes from a file or from
        /// pasted text. Cancelling either dialog leaves wirelist null and returns.
        /// </summary>
        private void bti_wirelistUpload_ItemClick(object sender, ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex = 0;
            FrmECDUploadType ecdUploadForm = new FrmECDUploadType();
            if (ecdUploadForm.ShowDialog() != DialogResult.OK) return;

            List<MFGWireData> wirelist = null;
            if (ecdUploadForm._isFile) wirelist = MFGExcelHelper.GetMFGWireDataListInExcelForDialog();
            else
            {
                FrmECDPasteClipboard ecdPasteForm = new FrmECDPasteClipboard();
                if (ecdPasteForm.ShowDialog() == DialogResult.OK)
                {
                    DataTable wml = MFGExcelHelper.GetDataTableByClipboardStr(ecdPasteForm.memoEdit1.Text);
                    wirelist = MFGExcelHelper.DataTableToWireList(wml);
                }
            }
            if (wirelist == null) return;
            string str = _lcz.GetCaption(MenuStrings.ECD_Wirelist_Changed);
            // On Yes, the whole wire list is replaced with the uploaded rows and the grid is
            // rebound to the new list.
            if (XtraMessageBox.Show(str, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _bindingWire = new BindingList<MFGWireData>(wirelist);
                gridControl_wirelist.DataSource = _bindingWire;
                gridControl_wirelist.Refresh();
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Same flow as the wire upload, for the connector tab. Yes replaces the connector list and
        /// rebinds its grid.
        /// </summary>
        private void bti_connectorlistUpload_ItemClick(object sender, ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex = 1;

            FrmECDUploadType ecdUploadForm = new FrmECDUploadType();
            if (ecdUploadForm.ShowDialog() != DialogResult.OK) return;

            List<MFGConnectorData> connectorlist = null;
            if (ecdUploadForm._isFile) connectorlist = MFGExcelHelper.GetMFGPlugDataListInExcelForDialog();
            else
            {
                var ecdPasteForm = new FrmECDPasteClipboard();
                if (ecdPasteForm.ShowDialog() == DialogResult.OK)
                {
                    DataTable cdt = MFGExcelHelper.GetDataTableByClipboardStr(ecdPasteForm.memoEdit1.Text);
                    connectorlist = MFGExcelHelper.DataTableToConnectorList(cdt);
                }
            }
            if (connectorlist == null) return;
            string str = _lcz.GetCaption(MenuStrings.ECD_Connectorlist_Changed);
            if (XtraMessageBox.Show(str, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _bindingConnector = new BindingList<MFGConnectorData>(connectorlist);
                gridControl_connectorlist.DataSource = _bindingConnector;
                gridControl_connectorlist.Refresh();
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }
        /// <summary>
        /// Same flow again, for the part tab; the uploaded parts are flattened into a new DataTable
        /// for the grid.
        /// </summary>
        private void bti_partnumberlistUpload_ItemClick(object sender, ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex = 2; //for perfomance

            FrmECDUploadType ecdUploadForm = new FrmECDUploadType();
            if (ecdUploadForm.ShowDialog() != DialogResult.OK) return;

            List<MFGPartNumberData> partnolist = null;
            if (ecdUploadForm._isFile) partnolist = MFGExcelHelper.GetMFGPartnumberDataListInExcelForDialog();
            else
            {
                FrmECDPasteClipboard ecdPasteForm = new FrmECDPasteClipboard();
                if (ecdPasteForm.ShowDialog() == DialogResult.OK)
                {
                    DataTable pdt = MFGExcelHelper.GetDataTableByClipboardStr(ecdPasteForm.memoEdit1.Text);
                    partnolist = MFGExcelHelper.DataTableToPartnumberList(pdt);
                }
            }
            if (partnolist == null) return;
            string str = _lcz.GetCaption(MenuStrings.ECD_Partnumberlist_Changed);
            if (XtraMessageBox.Show(str, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _bindingPartNumber = new BindingList<MFGPartNumberData>(partnolist);
                gridControl_partlist.DataSource = null;
                // The table's option columns come from the first uploaded part, as
                // GetPartnumberDataTable does.
                DataTable dt = GetPartnumberDataTable(_bindingPartNumber);
                gridControl_partlist.DataSource = dt;
                gridView_partlist.RefreshData();
                gridControl_partlist.Update();
                gridControl_partlist.Refresh();
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the selected tab's grid into a DataTable and opens it in a spreadsheet form at
        /// this form's size and position, then closes this form. If there are unsaved edits,
        /// closing shows the save prompt.
        /// </summary>
        private void bti_excelFigureInsert_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Excel Insert
            if (xtraTabControl_parent.SelectedTabPageIndex == 0) //wirelist
            {
                DataTable result = MFGExcelHelper.GetDataTableByGridview(gridView_wirelist);
                FrmSpreadSheet sp = new FrmSpreadSheet(_app, result);
                sp.Size = this.Size;
                sp.Location = this.Location;
                sp.Show();
                this.Close();
            }
            else if (xtraTabControl_parent.SelectedTabPageIndex == 1) //connlist
            {
                DataTable result = MFGExcelHelper.GetDataTableByGridview(gridView_connectorlist);
                FrmSpreadSheet sp = new FrmSpreadSheet(_app, result);
                sp.Size = this.Size;
                sp.Location = this.Location;
                sp.Show();
                this.Close();
            }
            else if (xtraTabControl_parent.SelectedTabPageIndex == 2) //partnolist
            {
                DataTable result = MFGExcelHelper.GetDataTableByGridview(gridView_partlist);
                FrmSpreadSheet sp = new FrmSpreadSheet(_app, result);
                sp.Size = this.Size;
                sp.Location = this.Location;
                sp.Show();
                this.Close();
            }
        }

        /// <summary>
        /// Runs the verification and shows its results.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            ECDVerification();
        }

        /// <summary>
        /// This button only shows a placeholder message.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            XtraMessageBox.Show("Coming soon.");
        }

        /// <summary>
        /// Links connectors to library entries by vendor part number. A connector already marked
        /// "O" whose Libraryid is in the cache is left alone. Otherwise it is linked only when
        /// exactly one cached entry has a SerialNo equal to its VendorPartNumber; with zero or
        /// several matches, its link fields are cleared. Returns the number newly linked.
        /// </summary>
        private int LibraryConnection()
        {
            BindingList<MFGConnectorData> connList = gridControl_connectorlist.DataSource as BindingList<MFGConnectorData>;
            if (connList.Count == 0) return 0;

            int cnt = 0;
            foreach (MFGConnectorData conn in connList)
            {
                // Library O, Id In DB
                if (conn.Library == "O" && !string.IsNullOrEmpty(conn.Libraryid) && MFGMemCachedLib.LibConn.ContainsKey(conn.Libraryid)) { continue; }

                // VendorPartNumber Check
                int dupliCheck = 0;
                string lib = "O";
                string code = string.Empty;

                foreach (LibraryBasis basis in MFGMemCachedLib.LibConn.Values)
                {
                    // All entries are scanned without stopping, so dupliCheck counts every match.
                    // For example, two entries with SerialNo "X" give 2, and the link is cleared.
                    if (basis.SerialNo.Equals(conn.VendorPartNumber))
                    {
                        code = basis.Id;
                        dupliCheck++;
                    }
                }
                if (dupliCheck == 1) { cnt++; }
                else
                {
                    lib = string.Empty;
                    code = string.Empty;
                }
                conn.Library = lib;
                conn.Libraryid = code;
            }
            // The same list is reassigned and refreshed so the grid shows the changed Library and
            // Libraryid values.
            gridControl_connectorlist.DataSource = connList;
            gridControl_connectorlist.RefreshDataSource();
            return cnt;
        }

        /// <summary>
        /// Switches to the connector tab and asks before mapping. The form is marked dirty only
        /// when at least one connector was newly linked, so a run that only clears links leaves the
        /// save button as it was.
        /// </summary>
        private void barButtonItem_ConnectorLibMapping_ItemClick(object sender, ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex = 1;
            string str = _lcz.GetCaption(MenuStrings.ECD_Library_Check);
            if (XtraMessageBox.Show(str + "\r\n(By PartNumber)", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Cursor.Current = Cursors.WaitCursor;
            int connCnt = LibraryConnection();
            Cursor.Current = Cursors.Default;

            if (connCnt != 0)
            {
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
                XtraMessageBox.Show("Complete: " + connCnt.ToString() + " EA");
            }
        }

        /// <summary>
        /// Shows a fixed reference table of the expected wire and connector list columns. Empty
        /// ECDHelpData rows act as separators, and the window is modal over this form.
        /// </summary>
        private void bti_help_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<ECDHelpData> dataList = new List<ECDHelpData>();

            dataList.Add(new ECDHelpData());
            dataList.Add(new ECDHelpData() { Name = "[Wire list]" });
            dataList.Add(new ECDHelpData() { Name = "Item", Description = "Item name", Expression = "Character", ExpressionExample = "MAIN, BATT ..", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "HARN", Description = "Item code", Expression = "Character", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "WIRE", Description = "Wire name", Expression = "Character", ExpressionExample = "WIRE1, WIRE2 ..", Required = "Required" });
            dataList.Add(new ECDHelpData() { Name = "SQUA", Description = "Wire square", Expression = "Number", ExpressionExample = "0.3, 0.5 ..", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "AWG", Description = "American wire gage", Expression = "Number", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "COL", Description = "Wire color", Expression = "Character", ExpressionExample = "R, Y, Br, BrR ..", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "MAT", Description = "Wire material", Expression = "Character", ExpressionExample = "AVS, AVSS ..", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "FROM_CONNECTOR", Description = "From connector name(location)", Expression = "Character", ExpressionExample = "CONN1, CONN2 ..", Required = "Required" });
            dataList.Add(new ECDHelpData() { Name = "PIN_ID1", Description = "From pin number", Expression = "Number", ExpressionExample = "", Required = "Required" });
            dataList.Add(new ECDHelpData() { Name = "T1", Description = "From pin plating (gold terminal, silver terminal)", Expression = "G or V", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "TO_CONNECTOR", Description = "To connector name(location)", Expression = "Character", ExpressionExample = "CONN1, CONN2 ..", Required = "Required" });
            dataList.Add(new ECDHelpData() { Name = "PIN_ID2", Description = "To pin number", Expression = "Number", ExpressionExample = "", Required = "Required" });
            dataList.Add(new ECDHelpData() { Name = "T2", Description = "To pin plating (gold terminal, silver terminal)", Expression = "G or V", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "APPCODE", Description = "Option", Expression = "Character", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "Pair", Description = "Wire bundle (same number in bundle unit)", Expression = "Number", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "WireType", Description = "Wire type", Expression = "TWIST or SHIELD or SHIELDCORE", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData());
            dataList.Add(new ECDHelpData() { Name = "[Connector list]" });
            dataList.Add(new ECDHelpData() { Name = "Library", Description = "Library connection status", Expression = "", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "Item", Description = "Item name", Expression = "Character", ExpressionExample = "MAIN, BATT ..", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "Hareness", Description = "Item code", Expression = "Character", ExpressionExample = "", Required = "" });

            dataList.Add(new ECDHelpData() { Name = "Name", Description = "Connector name(location)", Expression = "Character", ExpressionExample = "CONN1, CONN2 ..", Required = "Required" });
            dataList.Add(new ECDHelpData() { Name = "Series", Description = "Connector alias", Expression = "Character", ExpressionExample = "", Required = "" });
            dataList.Add(new ECDHelpData() { Name = "VendorPartNumber", Description = "Connector partnumber", Expression = "Character", ExpressionExample = "", Required = "Required" });

            XtraForm frm = new XtraForm();
            frm.Text = "ECD Help";
            frm.Size = new System.Drawing.Size(800, 700);
            GridControl gridControl = new GridControl();
            GridView gv = new GridView(gridControl);
            gridControl.MainView = gv;      // 그리드 콘트롤과 그리드 뷰 연결
            gv.OptionsBehavior.Editable = false;
            gv.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            gv.OptionsSelection.MultiSelect = true;
            gv.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gv.OptionsView.ShowGroupPanel = false;
            gv.OptionsView.ColumnAutoWidth = false;
            gv.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gv.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            gridControl.DataSource = dataList;
            frm.Controls.Add(gridControl); // 그리드 콘트롤 폼에 추가
            gridControl.Dock = DockStyle.Fill;
            frm.StartPosition = FormStartPosition.CenterParent;

            gv.BestFitColumns();
            frm.ShowDialog(this); // 폼 화면에 출력
        }

        /// <summary>
        /// The caption holds the current state. A click on "Read Only" makes all three grids
        /// editable and switches the caption to blue "Edit Mode"; a click on "Edit Mode" does the
        /// reverse in red. With any other caption, nothing changes.
        /// </summary>
        private void barButtonItem_EditMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (barButtonItem_EditMode.Caption == "Read Only")
            {
                barButtonItem_EditMode.Caption = "Edit Mode";
                barButtonItem_EditMode.Appearance.ForeColor = Color.Blue;
                gridView_wirelist.OptionsBehavior.Editable = true;
                gridView_connectorlist.OptionsBehavior.Editable = true;
                gridView_partlist.OptionsBehavior.Editable = true;


            }
            else if (barButtonItem_EditMode.Caption == "Edit Mode")
            {
                barButtonItem_EditMode.Caption = "Read Only";
                barButtonItem_EditMode.Appearance.ForeColor = Color.Red;
                gridView_wirelist.OptionsBehavior.Editable = false;
                gridView_connectorlist.OptionsBehavior.Editable = false;
                gridView_partlist.OptionsBehavior.Editable = false;
            }
        }
        #endregion

    }
}
