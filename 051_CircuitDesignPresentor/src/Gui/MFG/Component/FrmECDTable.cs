/*
 * Gives the active design's wire, connector and part-number lists an editable three-tab grid view,
 * keeps the edits in memory and later writes them back to the design and to the server database.
 * The wire and connector grids are bound directly to binding lists built from the stored records.
 * The part-number grid is bound to a DataTable with one bool column per option, and GetGrid turns
 * that table back into records before any save or export. Edit handlers set isChanged and enable
 * the save button, and SaveAndUpdateDesign clears both. Closing with unsaved changes offers a
 * save. Connector rows can also be matched to the cached connector library, either through a popup
 * grid in the Library column or in bulk by part number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Reflection;
using NetDataAccess;
using NetDataPkg;
using System.Data.OleDb;
using CircuitDesignPresentor.Helper;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.Helper.MFG;
using System.ComponentModel;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmECDTable : XtraForm
    {
        /// <summary>
        /// Host application; the constructor reads its active design, and the save path checks it
        /// again before writing.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Design captured once in the constructor; all reads and the database save go through this
        /// reference, not through the host's current active design.
        /// </summary>
        private ICircuitDesign _design;
        /// <summary>
        /// Caption source for every prompt and verification message, taken from the design's
        /// application.
        /// </summary>
        private MenuLocalizer _lcz;
        
        /// <summary>
        /// Data source of the wire grid; replaced as a whole by a wire upload, and passed to the
        /// managers on save.
        /// </summary>
        private BindingList<MFGWireData> _bindingWire;
        /// <summary>
        /// Data source of the connector grid; replaced as a whole by a connector upload.
        /// </summary>
        private BindingList<MFGConnectorData> _bindingConnector;
        /// <summary>
        /// Not bound to any grid: the part grid shows a DataTable built from this list, and GetGrid
        /// replaces this list from that table before save, export and spreadsheet hand-off.
        /// </summary>
        private BindingList<MFGPartNumberData> _bindingPartNumber;
        /// <summary>
        /// Rebuilt on every right click by InitCTMenu, so its items always match the tab that is
        /// selected at that moment.
        /// </summary>
        private ContextMenu _cxtMenu;
        /// <summary>
        /// Grid view inside the Library popup; it is disposed and recreated each time the focused
        /// connector row changes.
        /// </summary>
        private GridView _libConnGridView;
        private GridControl _libConnGridControl;
        /// <summary>
        /// Assigned in the constructor after data loading; when false the ribbon is disabled,
        /// SaveAndUpdateDesign returns at once and the close prompt is skipped.
        /// </summary>
        private bool isEditable = true;
        /// <summary>
        /// Unsaved-edit marker shared by all edit handlers; it always moves together with the save
        /// button's Enabled state.
        /// </summary>
        private bool isChanged = false;

        /// <summary>
        /// Maps connector Id to the record as loaded from the design (not the grid copy); the first
        /// record wins when Ids repeat. It lets a refused duplicate-name edit restore the loaded
        /// name.
        /// </summary>
        private Dictionary<string, MFGConnectorData> _connectorMap = new Dictionary<string, MFGConnectorData>();
        /// <summary>
        /// Last non-null focused connector row, set by FocusedRowChanged; it supplies the popup's
        /// search text and the row whose name is restored after a rejected edit.
        /// </summary>
        private MFGConnectorData _currentConnRow = null;
        /// <summary>
        /// The wire row being edited and its snapshot from before the first cell change; set in
        /// CellValueChanging and consumed and cleared in RowUpdated.
        /// </summary>
        private MFGWireData _wireEditRow = null;
        private MFGWireData _wireBeforeEdit = null;

        #region init
        /// <summary>
        /// The order matters: components must exist before initData binds grids, and the save
        /// button is disabled after loading so that nothing counts as edited yet.
        /// </summary>
        public FrmECDTable(IApp app, bool editable = true)
        {
            InitializeComponent();
            _app = app;
            _design = _app.ActiveDesign;
            _lcz = _design.App.Localizer;
            initData();

            // Stays disabled until some handler records an edit.
            barButtonItem_designUpdate.Enabled = false;

            // Called with null arguments because the handler reads only the button's caption; it
            // flips the caption between the two modes and sets the three grids' Editable option to
            // match, once at startup.
            barButtonItem_EditMode_ItemClick(null, null);
            
            FormClosing += FrmECDTable_FormClosing;
            // A read-only window keeps its grids and edit-mode state but loses every ribbon
            // command, including save, upload and mapping.
            isEditable = editable;
            if (!isEditable)
            {
                ribbonControl1.Enabled = false;
                ribbonControl1.Minimized = true;
            }

        }

        /// <summary>
        /// Asks only when there are unsaved edits and the window is editable; answering No closes
        /// without saving, and the close is never cancelled.
        /// </summary>
        private void FrmECDTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isChanged && isEditable)
            {
                string actionProceed = _lcz.GetCaption(MenuStrings.ECD_SaveYesNo);
                // Yes runs the full save path, the same one the save button uses, before the
                // window goes away.
                if (XtraMessageBox.Show(actionProceed+"\r\nYes: Save and exit / No: Exit", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SaveAndUpdateDesign();
                }
            }
        }
        /// <summary>
        /// Loads the three lists from the design, wraps each record in a new object made by its
        /// copy constructor, and configures the grids. With no active design or project it returns
        /// at once, leaving the binding lists null and the grids unbound.
        /// </summary>
        private void initData()
        {
            if (_app.ActiveDesign == null || _app.ActiveDesign.Project == null) return;
            IEnumerable<MFGWireData> wireDatas = ReportQueries.FindWireList<MFGWireData>(_design);
            // Materialized to a list because it is counted and then walked twice, once for the Id
            // map and once for the grid copies.
            List<MFGConnectorData> connDatas = ReportQueries.FindConnectorList<MFGConnectorData>(_design).ToList();
            IEnumerable<MFGPartNumberData> partDats = ReportQueries.FindPartList<MFGPartNumberData>(_design);

            _bindingWire = new BindingList<MFGWireData>();
            _bindingConnector = new BindingList<MFGConnectorData>();
            _bindingPartNumber = new BindingList<MFGPartNumberData>();

            // Only the first record for each Id is kept, so a duplicate Id never throws here.
            if(connDatas.Count > 0)
            {
                foreach (MFGConnectorData conn in connDatas)
                {
                    if(!_connectorMap.ContainsKey(conn.Id)) _connectorMap.Add(conn.Id, conn);
                }
            }
            // The grids get new objects built from the loaded records, so _connectorMap keeps the
            // loaded records apart from the grid rows.
            foreach (MFGWireData data in wireDatas)
            {
                MFGWireData copyData = new MFGWireData(data);
                _bindingWire.Add(copyData);
            }
            foreach (MFGConnectorData data in connDatas)
            {
                MFGConnectorData copyData = new MFGConnectorData(data);
                _bindingConnector.Add(copyData);
            }
            foreach (MFGPartNumberData data in partDats)
            {
                MFGPartNumberData copyData = new MFGPartNumberData(data);
                _bindingPartNumber.Add(copyData);
            }

            //binding 설정
            _bindingWire.AddingNew += _bindingWire_AddingNew;
            // New rows added from the grid are created by these handlers as default-constructed
            // records.
            _bindingConnector.AddingNew += _bindingConnector_AddingNew;
            _bindingPartNumber.AddingNew += _bindingPartNumber_AddingNew;
            
            
            // When the design has no part numbers, one row named "FullOption" is seeded whose
            // options are those MFGHelper extracts from the wire list, so the part grid starts
            // with option columns.
            if(partDats.Count() == 0)
            {
                Dictionary<string, bool> option = MFGHelper.OptionExtraction(wireDatas);
                MFGPartNumberData part = new MFGPartNumberData();
                part.PartNumber = "FullOption";
                part.OptionFair = option;
                _bindingPartNumber.Add(part);
            }
            
            gridView_partlist.Columns.Clear();
            gridView_partlist.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;
            // The indicator width grows with the number of digits in the row count: 5 rows gives 1
            // digit and 25 + 7 = 32 pixels, while 120 rows gives 3 digits and 25 + 21 = 46 pixels.
            int partListEA = _bindingPartNumber.Count().ToString().Length;
            gridView_partlist.IndicatorWidth = 25 + (partListEA * 7);

            // The grid columns are generated from this table, so the options become bool columns
            // that the check editor can show.
            DataTable data_source = GetPartnumberDataTable(_bindingPartNumber);

            gridControl_partlist.DataSource = data_source;
            // Styling has to follow the DataSource assignment, because only then do the option
            // columns exist to receive the check editor.
            gridviewColumnset();
           
            // Any committed edit in the part grid marks the form as changed.
            gridView_partlist.RowUpdated += GridView_partlist_RowUpdated;

            //wirelist 설정
            gridControl_wirelist.DataSource = null;
            // Clearing the source first makes the grid rebuild its columns from MFGWireData's
            // properties; the column lookups below depend on that.
            gridControl_wirelist.DataSource = _bindingWire;

            ////hide column
            gridView_wirelist.Columns["DesignId"].Visible = false;
            // Every name here must be a column generated from MFGWireData; each lookup result is
            // used without a null check.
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

            gridView_wirelist.Columns["MULTICORE_LIBID"].Visible = false;
            // Three wire-grid hooks: RowUpdated handles connector renames, CellValueChanging takes
            // the snapshot RowUpdated compares against, and the indicator hook draws row numbers.
            gridView_wirelist.RowUpdated += gridView_wirelist_RowUpdated;
            gridView_wirelist.CellValueChanging += gridView_wirelist_CellValueChanging;
            gridView_wirelist.CustomDrawRowIndicator += gridView_wirelist_CustomDrawRowIndicator;

            //wire type picklist
            RepositoryItemLookUpEdit riluStatus = new RepositoryItemLookUpEdit();
            // Gives the WireType column a drop-down of four fixed wire types instead of free text.
            riluStatus.PopupFormMinSize = new System.Drawing.Size(20, 5);
            riluStatus.DataSource = new List<string>
                { "Twist", "ShieldCore","Shield","HybridCable" };
            gridView_wirelist.Columns["WireType"].ColumnEdit = riluStatus;

            // Auto width is turned off so that BestFitColumns can make columns wider than the
            // visible area, with horizontal scrolling.
            gridView_wirelist.OptionsView.ColumnAutoWidth = false;

            gridView_wirelist.BestFitColumns();
            gridView_wirelist.RefreshData();
            //conn _list 설정
            gridControl_connectorlist.DataSource = null;
            // Rebinding in the same way as the wire grid, so the connector columns named below
            // exist.
            gridControl_connectorlist.DataSource = _bindingConnector;
            ////hide
            gridView_connectorlist.Columns["DesignId"].Visible = false;
            // Hides the connector fields that are kept for the data but are not for editing.
            gridView_connectorlist.Columns["Id"].Visible = false;
            gridView_connectorlist.Columns["QUARIRENPartNumber"].Visible = false;
            gridView_connectorlist.Columns["AddLen"].Visible = false;
            gridView_connectorlist.Columns["AddLen"].Visible = false;

            gridView_connectorlist.Columns["Used"].Visible = false;
            gridView_connectorlist.Columns["Libraryid"].Visible = false;
            gridView_connectorlist.Columns["InlinePair"].Visible = false;
            gridView_connectorlist.Columns["LogicLibraryId"].Visible = false;

            //conn _list- type
            gridView_connectorlist.Columns["Library"].Width = 15;
            gridView_connectorlist.Columns["Library"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridView_connectorlist.Columns["Library"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

            // RowUpdated enforces unique Name and Opt pairs among connectors, and the indicator
            // hook draws row numbers.
            gridView_connectorlist.RowUpdated += gridView_connectorlist_RowUpdated;
            gridView_connectorlist.CustomDrawRowIndicator += gridView_connectorlist_CustomDrawRowIndicator;

            _bindingConnector.AddingNew += _bindingConnector_AddingNew;

            gridView_connectorlist.BestFitColumns();
            gridView_connectorlist.RefreshData();

            ////store gridcontrol
            MFGGuiHelper.ECD_GC_WireList = null;
            // The three grid controls are published through static MFGGuiHelper fields so helper
            // code elsewhere can reach the current grids.
            MFGGuiHelper.ECD_GC_WireList = gridControl_wirelist;
            MFGGuiHelper.ECD_GC_ConnectorList = null;
            MFGGuiHelper.ECD_GC_ConnectorList = gridControl_connectorlist;
            MFGGuiHelper.ECD_GC_PartNumberList = null;
            MFGGuiHelper.ECD_GC_PartNumberList = gridControl_partlist;

        }
        /// <summary>
        /// Builds the part grid's table: fixed P/NO, DESCRIPTION and CIRCUIT columns, then one
        /// column per option key of the first record only. The rows come from the
        /// _bindingPartNumber field, and every caller here passes that same field. exportMode makes
        /// option cells text ("○" or empty) instead of bool.
        /// </summary>
        private DataTable GetPartnumberDataTable(BindingList<MFGPartNumberData> bindingPartNumber, bool exportMode = false)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("P/NO");
            dt.Columns.Add("DESCRIPTION");
            dt.Columns.Add("CIRCUIT");

            // With no part records the table has just the three fixed columns and no rows.
            if (_bindingPartNumber.Count() != 0)
            {
                //option column
                if (_bindingPartNumber[0].OptionFair != null && _bindingPartNumber[0].OptionFair.Count != 0)
                {
                    // Option columns follow the first record's key order; keys that appear only in
                    // later records get no column.
                    foreach (var opt in _bindingPartNumber[0].OptionFair)
                    {
                        if (!dt.Columns.Contains(opt.Key))
                        {
                            if (exportMode) dt.Columns.Add(opt.Key);
                            else dt.Columns.Add(opt.Key,typeof(bool));
                        }
                    }

                }
                //row
                foreach (MFGPartNumberData part in _bindingPartNumber)
                {
                    DataRow row = dt.NewRow();
                    row["P/NO"] = part.PartNumber;
                    row["DESCRIPTION"] = part.Description;
                    row["CIRCUIT"] = part.NumberOfCircuits;
                    // A record fills only the option columns that already exist, so its extra keys
                    // are dropped and its missing keys leave the cell empty.
                    if (_bindingPartNumber[0].OptionFair != null && part.OptionFair.Count != 0)
                    {
                        foreach (var opt in part.OptionFair.Where(opt => dt.Columns.Contains(opt.Key)))
                        {
                            // Example: option A = true gives "○" in export mode and true in the
                            // grid; false gives "" or false.
                            row[opt.Key] = exportMode? (opt.Value ? "○" : "").ToString() : (object)opt.Value;
                        }
                    }
                    dt.Rows.Add(row);
                }
               
            }
            
            return dt;
               
        }
        /// <summary>
        /// The part grid has no per-cell checks; any committed row edit just marks the form as
        /// changed.
        /// </summary>
        private void GridView_partlist_RowUpdated(object sender, RowObjectEventArgs e)
        {
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }
        /// <summary>
        /// Fresh records for new rows, matching the other two grids' AddingNew handlers.
        /// </summary>
        private void _bindingPartNumber_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new MFGPartNumberData();
        }
        /// <summary>
        /// Styles every part column header alike, pins the three fixed columns on the left and
        /// turns every other column (each one an option) into an image check box.
        /// </summary>
        private void gridviewColumnset()
        {
            foreach (GridColumn gridCol in gridView_partlist.Columns)
            {

                gridCol.AppearanceHeader.Options.UseTextOptions = true;
                gridCol.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                gridCol.AppearanceHeader.Options.UseFont = true;
                gridCol.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                switch (gridCol.FieldName)
                {
                    case "P/NO":
                        // P/NO, DESCRIPTION and CIRCUIT stay visible while the option columns
                        // scroll horizontally.
                        gridCol.Fixed = FixedStyle.Left;
                        gridCol.BestFit();
                        break;
                    case "DESCRIPTION":
                        gridCol.Fixed = FixedStyle.Left;
                        gridCol.Width = 100;
                        break;
                    case "CIRCUIT":
                        gridCol.Fixed = FixedStyle.Left;
                        // The circuit count is shown read-only and right-aligned; GetGrid converts
                        // it back to an int.
                        gridCol.OptionsColumn.ReadOnly = true;
                        gridCol.AppearanceCell.Options.UseTextOptions = true;
                        gridCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        gridCol.BestFit();
                        break;
                    default:
                        gridCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        // The shared check editor draws image 0 for true and image 1 for both
                        // false and grayed, so null shows the same as unchecked.
                        gridCol.ColumnEdit = ItemCheckEdit;
                        gridCol.BestFit();
                        break;
                }
            }
            // A final pass after the per-column BestFit calls, so all columns are fitted once
            // more.
            gridView_partlist.BestFitColumns();
        }
        /// <summary>
        /// Draws 1-based row numbers in the part grid's indicator; handle 0 shows "1", and handles
        /// the view rejects keep their default text.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView gv = sender as GridView;
            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            int rowNum = e.RowHandle + 1;
            e.Info.DisplayText = rowNum.ToString();
        }
        private void gridView_connectorlist_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // A negative handle (a special row such as the new-item row) is left unnumbered before
            // the validity check runs.
            if (e.RowHandle < 0) return;

            GridView gv = sender as GridView;
            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            int rowNum = e.RowHandle + 1;
            e.Info.DisplayText = rowNum.ToString();
        }
        private void gridView_wirelist_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Same numbering rule for the wire grid: handle 4 shows "5".
            if (e.RowHandle < 0) return;

            GridView gv = sender as GridView;
            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            int rowNum = e.RowHandle + 1;
            e.Info.DisplayText = rowNum.ToString();
        }
        private void _bindingWire_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new MFGWireData();
        }
        /// <summary>
        /// Takes the snapshot only when the first cell of a different row starts changing; further
        /// changes in the same row keep the original snapshot, so RowUpdated sees the values from
        /// before the whole edit.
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
        /// After a wire row is committed, finds whether its FROM or TO connector name changed and
        /// offers to rename that connector everywhere. Example: W1 was CONN1 to CONN2 and FROM
        /// becomes CONN9, so CONN1 is replaced by CONN9 in every FROM and TO field once the user
        /// answers Yes.
        /// </summary>
        private void gridView_wirelist_RowUpdated(object sender, RowObjectEventArgs e)
        {
            MFGWireData row = e.Row as MFGWireData;
            if (row == null) return;

            string sameFromConn=string.Empty;
            string punFromConn=string.Empty;
            string sameToConn=string.Empty;
            string punToConn=string.Empty;
            // Matching is by WIRE text, and the loop stops at the first match. When that match is
            // the edited row itself, its values from before the edit are compared.
            foreach(MFGWireData mwd in _bindingWire)
            {
                MFGWireData orgData = (mwd == _wireEditRow && _wireBeforeEdit != null) ? _wireBeforeEdit : mwd;
                if (orgData.WIRE.Equals(row.WIRE))
                {
                    if (orgData.FROM_CONNECTOR!=row.FROM_CONNECTOR)
                    {
                        sameFromConn = orgData.FROM_CONNECTOR;
                        punFromConn = row.FROM_CONNECTOR;
                    }
                    if(orgData.TO_CONNECTOR !=row.TO_CONNECTOR)
                    {
                        sameToConn = orgData.TO_CONNECTOR;
                        punToConn = row.TO_CONNECTOR;
                    }
                    break;
                }
            }
            // The snapshot is cleared before any prompt, so the next edit starts a new one even if
            // this handler returns early on a later path.
            _wireEditRow = null;
            _wireBeforeEdit = null;
            // A change to an empty connector name leaves the new-name value empty and so prompts
            // nothing.
            if (!string.IsNullOrEmpty(punFromConn) || !string.IsNullOrEmpty(punToConn))
            {
                string warning1 = _lcz.GetCaption(MenuStrings.ECD_ChangeFromCon);
                string warning2 = _lcz.GetCaption(MenuStrings.ECD_ChangeAll);
                if (XtraMessageBox.Show(warning1 + "\r\n" + warning2, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (MFGWireData data in _bindingWire)
                    {
                        //from
                        if (!string.IsNullOrEmpty(sameFromConn) && data.FROM_CONNECTOR.Equals(sameFromConn)) data.FROM_CONNECTOR = punFromConn;
                        //to
                        if (!string.IsNullOrEmpty(sameFromConn) && data.TO_CONNECTOR.Equals(sameFromConn)) data.TO_CONNECTOR = punFromConn;
                        //from
                        if (!string.IsNullOrEmpty(sameToConn) && data.FROM_CONNECTOR.Equals(sameToConn)) data.FROM_CONNECTOR = punToConn;
                        //to
                        if (!string.IsNullOrEmpty(sameToConn) && data.TO_CONNECTOR.Equals(sameToConn)) data.TO_CONNECTOR = punToConn;
                    }
                    // The rename changes records outside the edited row, so the whole view is
                    // refreshed to show them.
                    gridView_wirelist.RefreshData();
                }
            }

            // The form counts as changed whether or not the rename was accepted.
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }
        /// <summary>
        /// Rejects a connector row whose Name and Opt both equal those of another row. A loaded row
        /// gets its name back from _connectorMap, while a row unknown to the map is deleted. Only
        /// the first collision is handled.
        /// </summary>
        private void gridView_connectorlist_RowUpdated(object sender, RowObjectEventArgs e)
        {
            MFGConnectorData row = e.Row as MFGConnectorData;
            if (row == null) return;

            ColumnView connListView = (ColumnView)gridControl_connectorlist.FocusedView;
            // Saved so that a rejected edit leaves the changed state exactly as it was before this
            // edit.
            bool wasChanged = isChanged;
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;

            foreach (MFGConnectorData orgData in _bindingConnector)
            {
                // The committed row is skipped by Id, so it never matches itself.
                if (orgData.Id.Equals(row.Id)) continue;
                if (orgData.Name.Equals(row.Name))
                {
                    // The same Name with a different Opt is allowed; only an identical pair counts
                    // as a duplicate.
                    if (orgData.Opt.Equals(row.Opt))
                    {
                        string warning1 = _lcz.GetCaption(MenuStrings.ECD_ChangeFromCon);
                        string warning2 = _lcz.GetCaption(MenuStrings.ECD_SameRow);
                        XtraMessageBox.Show(warning1+" ¨"+row.Name+"¨\r\n" + warning2);

                        // The restore acts on the last focused row and uses the name as loaded
                        // from the design, not the last saved grid value.
                        if (_connectorMap.ContainsKey(_currentConnRow.Id))
                        {
                            _currentConnRow.Name = _connectorMap[_currentConnRow.Id].Name;
                        }
                        else
                        {
                            // The list index is turned into a grid row handle because DeleteRow
                            // expects a handle.
                            int rowIndex = _bindingConnector.IndexOf(row);
                            int rowHandle = gridView_connectorlist.GetRowHandle(rowIndex);
                            connListView.DeleteRow(rowHandle);
                        }
                        // The name restore changes the record directly, so the grid is told to
                        // reread its source.
                        gridControl_connectorlist.RefreshDataSource();

                        // After a refused edit the changed flag and the save button go back to
                        // their state before this edit, so earlier pending edits stay marked.
                        isChanged = wasChanged;
                        barButtonItem_designUpdate.Enabled = wasChanged;

                        break;
                    }
                }
            }
        }
        #endregion
        #region designupdate
        /// <summary>
        /// Reads the part grid back into records, pushes all three lists into the document's
        /// managers, then sends all three managers to the server in one update message. The server
        /// reply sets EnforceSaveDirty and writes a success or failure line to the output pane.
        /// </summary>
        private void SaveECDinDB()
        {
            DataTable dt = gridControl_partlist.DataSource as DataTable;
            // Without a part DataTable or a design, nothing is written at all, including the wire
            // and connector lists.
            if (dt == null) return;
            if (_design == null) return;
            // GetGrid drops rows with an empty P/NO, so blank part rows are never saved.
            _bindingPartNumber = GetGrid(dt);

            //ECD data를 DB에 저장
            _design.CDocument.WireListMgr.Update(_bindingWire);
            // The managers are updated in memory first; the network message below is built from
            // these same manager objects.
            _design.CDocument.ConnectorListMgr.Update(_bindingConnector);
            _design.CDocument.PartnumberListMgr.Update(_bindingPartNumber);

            // The message is made for the configured user, and the target database name comes from
            // the configured domain and active module.
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            Design design = _design.CDocument;
            NetObjAdder.AddUpdateContent(msg, dbname, CollectionNames.Report, design.WireListMgr);
            NetObjAdder.AddUpdateContent(msg, dbname, CollectionNames.Report, design.ConnectorListMgr);
            NetObjAdder.AddUpdateContent(msg, dbname, CollectionNames.Report, design.PartnumberListMgr);
            MessageSender ms = new MessageSender(msg);
            // The reply decides the outcome; a failed send leaves EnforceSaveDirty set to true and
            // reports the save failure.
            NetMessage result = ms.Send(true);
            bool isOk = NetObjBool.ProperMsg(result, true);
            if (!isOk)
            {
                _design.EnforceSaveDirty = true;
                _app.AppendOutputTxt("'" + _design.Name + "' ECD " + _app.Localizer.GetCaption(MenuStrings._moldSimForm_SaveFail));
            }
            else
            {
                _design.EnforceSaveDirty = false;
                _app.AppendOutputTxt("'" + _design.Name + "' ECD " + _app.Localizer.GetCaption(MenuStrings.MOD_SaveComplete));
            }
        }
        /// <summary>
        /// Asks before saving; after SaveAndUpdateDesign returns, the completion box appears
        /// whatever the server replied, and that reply only shows up in the output pane.
        /// </summary>
        private void barButtonItem_designUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //update
            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_DBsaveYesNo);
            string reload = _lcz.GetCaption(MenuStrings.ECD_ReloadSheet);
            if (XtraMessageBox.Show(actionProceed + "\r\n("+ reload+")", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No) return;

            SaveAndUpdateDesign();

            XtraMessageBox.Show("ECD save complete.");
        }
        /// <summary>
        /// Full save: database first, then design refresh. SaveECDinDB has to run first because it
        /// rebuilds _bindingPartNumber, which the part tree grid is then bound to.
        /// </summary>
        private void SaveAndUpdateDesign()
        {
            // A read-only window or a missing active design skips everything, leaving isChanged as
            // it was.
            if (!isEditable) return;
            if (_app.ActiveDesign == null) return;
            Cursor.Current = Cursors.WaitCursor;

            // The database result does not stop the steps below; they run even when the save
            // fails.
            SaveECDinDB();

            //Design update
            MFGGuiHelper.Tree_GC_Partnumber.DataSource = _bindingPartNumber;
            // The part-number tree grid is rebound to the freshly rebuilt list before the design
            // is updated.
            MFGGuiHelper.Tree_GC_Partnumber.Refresh();
            MFGHelper.UpdateMFGDesignAndGrid(_app, 1);

            // Joint connectors are derived from the current wire and connector lists before the
            // map and grid update uses them.
            MFGHelper.SetJointConnectorList(_bindingWire.ToList(), _bindingConnector.ToList());
            MFGHelper.UpdateMfgMapAndGrid(_app.ActiveDesign, 1, true, false, null);
            // Updates the cached symbol connectors from the edited connector list.
            MFGHelper.MemCachedSymConnUpdate(_bindingConnector.ToList());

            // The view is redrawn last, after all model updates, so it reflects the saved lists.
            _app.ActiveDesign.Presentor.View.RenderAll(true);
            // Only after the whole sequence is the form treated as saved.
            isChanged = false;
            barButtonItem_designUpdate.Enabled = false;

            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region verification

        /// <summary>
        /// Runs read-only checks on the in-memory lists and shows each finding as a row in a
        /// separate window; it never changes data. The checks are duplicate connector names, wire
        /// connectors that are neither listed nor joints, duplicate wire names, listed connectors
        /// used by no wire, and empty fields in wires.
        /// </summary>
        private void ECDVerification()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Each finding carries title, name, occurrence and detail captions.
            List< ECDVerificationData> errCollection = new List<ECDVerificationData>();

            // Name sets kept as lists, so every membership test is a linear scan.
            List<string> wireNameList = new List<string>();
            List<string> tempConNameList = new List<string>();
            List<string> connNameList = new List<string>();

            //wire connector name (with no duplicate) collection(temp)
            foreach(MFGWireData wire in _bindingWire)
            {
                // Collects each distinct connector name used at either end of a wire; empty names
                // are collected too and skipped later.
                if (!tempConNameList.Contains(wire.FROM_CONNECTOR)) tempConNameList.Add(wire.FROM_CONNECTOR);
                if (!tempConNameList.Contains(wire.TO_CONNECTOR)) tempConNameList.Add(wire.TO_CONNECTOR);
            }
            foreach (MFGConnectorData conn in _bindingConnector)
            {
                // The first row with a name is accepted and every later row with that name adds
                // one finding: three rows named CONN1 give two findings.
                if (!connNameList.Contains(conn.Name))
                {
                    connNameList.Add(conn.Name);
                }
                else
                {
                    //제목, 파일명, 오류사항, 상세
                    string title = _lcz.GetCaption(MenuStrings.ECD_ConnListName);
                    string occ = _lcz.GetCaption(MenuStrings.ECD_Empt);
                    string detail = _lcz.GetCaption(MenuStrings.ECD_ChangeFromCon);
                    ECDVerificationData verifDat = new ECDVerificationData(title, conn.Name, occ, detail);
                    errCollection.Add(verifDat);
                }
            }
            //wirelist의 커넥터이름 not in connlist
            foreach (string wireConn in tempConNameList)
            {
                // An empty connector name is reported by the per-wire check at the end instead.
                if (string.IsNullOrEmpty(wireConn)) continue;
                if (!connNameList.Contains(wireConn))
                {
                    // A name missing from the connector list is accepted when the design treats it
                    // as a joint wire connector.
                    bool isJoint = MFGHelper.IsJointWireByConnName(_design, wireConn);
                    if (!isJoint)
                    {
                        //제목, 파일명, 오류사항, 상세
                        string title = _lcz.GetCaption(MenuStrings.ECD_WireListName);
                        string occ = _lcz.GetCaption(MenuStrings.ECD_Empt);
                        string detail = _lcz.GetCaption(MenuStrings.ECD_ConnWarning);
                        ECDVerificationData verifDat = new ECDVerificationData(title, wireConn, occ, detail);
                        errCollection.Add(verifDat);
                    }
                    
                }
            }
            //wire list의 wire이름 duplicate
            foreach (MFGWireData data in _bindingWire)
            {
                // As with connectors, three wires named W1 produce two duplicate findings.
                if (!wireNameList.Contains(data.WIRE)) 
                {
                    wireNameList.Add(data.WIRE);
                }
                else
                {
                    //제목, 파일명, 오류사항, 상세
                    string title = _lcz.GetCaption(MenuStrings.ECD_ConnListName);
                    string occ = _lcz.GetCaption(MenuStrings.ECD_Dupl);
                    string detail = _lcz.GetCaption(MenuStrings.ECD_WireName);
                    ECDVerificationData verifDat = new ECDVerificationData(title, data.WIRE, occ, detail);
                    errCollection.Add(verifDat);
                }
            }

            //conn list에 있는 conn이 wire list의 harness에 없음
            foreach(string connLibName in connNameList)
            {
                // Compares distinct connector names against the names wires actually use; an
                // unused connector gives one finding.
                if (!tempConNameList.Contains(connLibName))
                {
                    //제목, 파일명, 오류사항, 상세
                    string title = _lcz.GetCaption(MenuStrings.ECD_ConnListName);
                    string occ = _lcz.GetCaption(MenuStrings.ECD_Empt);
                    string detail = _lcz.GetCaption(MenuStrings.ECD_ConnListWireRow);
                    ECDVerificationData verifDat = new ECDVerificationData(title, connLibName, occ, detail);
                    errCollection.Add(verifDat);
                }
            }

            //wirelist 오류
            foreach(MFGWireData wire in _bindingWire)
            {
                // One wire can give up to three findings: a missing connector end, an empty MAT,
                // and a missing pin on either end.
                if (string.IsNullOrEmpty(wire.FROM_CONNECTOR) || string.IsNullOrEmpty(wire.TO_CONNECTOR))
                {
                    //제목, 파일명, 오류사항, 상세
                    string title = _lcz.GetCaption(MenuStrings.ECD_WireLibName);
                    string detail = _lcz.GetCaption(MenuStrings.ECD_Dupl);
                    string error = _lcz.GetCaption(MenuStrings.ECD_ConnName);
                    ECDVerificationData verifDat = new ECDVerificationData(title, wire.WIRE, detail, error);
                    errCollection.Add(verifDat);
                }
                if (string.IsNullOrEmpty(wire.MAT))
                {
                    //제목, 파일명, 오류사항, 상세
                    string title = _lcz.GetCaption(MenuStrings.ECD_WireLibName);
                    string detail = _lcz.GetCaption(MenuStrings.ECD_Dupl);
                    string error = _lcz.GetCaption(MenuStrings.ECD_WireDataEmpt);
                    ECDVerificationData verifDat = new ECDVerificationData(title, wire.WIRE, detail, error);
                    errCollection.Add(verifDat);
                }
                if (string.IsNullOrEmpty(wire.PIN_ID1) || string.IsNullOrEmpty(wire.PIN_ID2))
                {
                    //제목, 파일명, 오류사항, 상세
                    string title = _lcz.GetCaption(MenuStrings.ECD_WireLibName);
                    string detail = _lcz.GetCaption(MenuStrings.ECD_Dupl);
                    string error = _lcz.GetCaption(MenuStrings.ECD_WireDataEmpt);
                    ECDVerificationData verifDat = new ECDVerificationData(title, wire.WIRE, detail, error);
                    errCollection.Add(verifDat);
                }
            }

            // The result window is modeless and topmost, so it stays visible while the user
            // corrects the grids.
            XtraForm form = new XtraForm();
            form.Text = "ECD Verification";
            GridControl gridControl = new GridControl();
            form.Controls.Add(gridControl);
            GridView gridView = new GridView();
            gridControl.MainView = gridView;
            gridView.OptionsView.ShowGroupPanel = false;
            // Cell multi-select with headers excluded from the clipboard lets findings be copied
            // as plain values.
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            gridView.IndicatorWidth = 60;
            gridView.CustomDrawRowIndicator += Gv_CustomDrawRowIndicator;
            gridControl.Dock = DockStyle.Fill;

            // The finding list is bound directly, so the columns come from ECDVerificationData's
            // properties.
            gridControl.DataSource = errCollection;
            
            gridView.BestFitColumns();
            form.Size = new System.Drawing.Size(800, 700);
            form.TopMost = true;
            form.Show();
            Cursor.Current = Cursors.Default;

        }
        #endregion
        #region Excel SaveLoad
        /// <summary>
        /// Row numbers for the verification grid, with the same rules as the main grids.
        /// </summary>
        private void Gv_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0) return;

            GridView gv = sender as GridView;
            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            int rowNum = e.RowHandle + 1;
            e.Info.DisplayText = rowNum.ToString();
        }
        private void bti_wirelistdown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Wire and connector exports go through the grid's own exporters, so they write what
            // the grid shows.
            ExportFile(gridControl_wirelist, "WireList");
        }
        private void bti_connectorlistdown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportFile(gridControl_connectorlist, "ConnectorList");
        }
        /// <summary>
        /// Part export reads the grid table back first, so unsaved edits are included, and builds
        /// an export-mode table so options are written as "○" marks.
        /// </summary>
        private void bti_downPartnumberlist_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable gridTable = gridControl_partlist.DataSource as DataTable;
            if (gridTable != null) _bindingPartNumber = GetGrid(gridTable);
            DataTable dt2 = GetPartnumberDataTable(_bindingPartNumber, true);
            ExportDataTableToExcel(dt2, "PartnumberList");
        }
        /// <summary>
        /// Writes a DataTable through Excel automation: the header goes in row 1 and each data row
        /// i in row i + 2, since Excel cells are 1-based. A table with 4 columns and 2 rows fills
        /// A1:D1 and A2:D3. Every chosen file type goes through the same workbook SaveAs.
        /// </summary>
        private void ExportDataTableToExcel(DataTable dataTable, string fileName)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";
                sfd.FileName = fileName;
                // Any result other than Cancel proceeds to the export.
                if (sfd.ShowDialog() != DialogResult.Cancel)
                {
                    string exportFilePath = sfd.FileName;

                    Excel.Application ExcelApp = new Excel.Application();
                    Excel.Workbook ExcelWorkBook = ExcelApp.Workbooks.Add(System.Reflection.Missing.Value);
                    // Worksheet indexes in Excel automation start at 1, so this is the new
                    // workbook's first sheet.
                    Excel.Worksheet ExcelWorkSheet = ExcelWorkBook.Sheets[1] as Excel.Worksheet;

                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        ExcelWorkSheet.Cells[1, i + 1] = dataTable.Columns[i].ColumnName;
                    }

                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        for (int j = 0; j < dataTable.Columns.Count; j++)
                        {
                            // Cells are written one at a time from the row's values.
                            ExcelWorkSheet.Cells[i + 2, j + 1] = dataTable.Rows[i][j];
                        }
                    }

                    // Only the path is passed; the remaining SaveAs arguments are Missing, which
                    // leaves them at Excel's defaults.
                    ExcelWorkBook.SaveAs(exportFilePath, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                        Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                    // Excel is quit right after saving, before the result is checked.
                    ExcelApp.Quit();

                    // The existence of the file is the only success test; an existing file is then
                    // opened with its associated program.
                    if (System.IO.File.Exists(exportFilePath))
                    {
                        try
                        {
                            Process.Start(exportFilePath);
                        }
                        catch
                        {
                            String msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                            XtraMessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        String msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                        XtraMessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Exports a grid to the chosen path, picking the exporter from the file extension. Only
        /// .xlsx, .pdf and .html have an exporter; for any other extension nothing is written, and
        /// the existence check below decides which message appears.
        /// </summary>
        private void ExportFile(GridControl gridcontrol, string fileName)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";
                sfd.FileName = fileName;
                if (sfd.ShowDialog() != DialogResult.Cancel)
                {
                    string exportFilePath = sfd.FileName;
                    string fileExtenstion = new FileInfo(exportFilePath).Extension;

                    // Checked only after the dialog, so a null grid still shows the dialog and
                    // then does nothing.
                    if (gridcontrol == null) return;

                    switch (fileExtenstion)
                    {
                        case ".xlsx":
                            gridcontrol.ExportToXlsx(exportFilePath);
                            break;
                        case ".pdf":
                            gridcontrol.ExportToPdf(exportFilePath);
                            break;
                        case ".html":
                            gridcontrol.ExportToHtml(exportFilePath);
                            break;
                    }
                    // As in the Excel path, an existing file counts as success and is opened.
                    if (System.IO.File.Exists(exportFilePath))
                    {
                        try
                        {
                            Process.Start(exportFilePath);
                        }
                        catch
                        {
                            string msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                            XtraMessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        string msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                        XtraMessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Shows the preview only when printing is available for the grid, and otherwise a short
        /// error message.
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
        #region gridcontrol
        /// <summary>
        /// Builds a fresh menu for the selected tab: add and delete for wires and connectors, and
        /// add, delete and option editing for part numbers. With none of the three tabs selected
        /// the menu is empty.
        /// </summary>
        private void InitCTMenu()
        {
            _cxtMenu = new ContextMenu();
            string addMenu = _lcz.GetCaption(MenuStrings.ECD_ContextAdd);
            string delMenu = _lcz.GetCaption(MenuStrings.ECD_ContextDelete);
            string optMenu = _lcz.GetCaption(MenuStrings.ECD_ContextOption);
            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_wirelist))
            {
                _cxtMenu.MenuItems.Add(addMenu, new EventHandler(CxtMenu_WireListAdd_Click));
                _cxtMenu.MenuItems.Add(delMenu, new EventHandler(CxtMenu_WireListAddDelete_Click));
            }   
            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_conlist))
            {
                _cxtMenu.MenuItems.Add(addMenu, new EventHandler(CxtMenu_ConnListAdd_Click));
                _cxtMenu.MenuItems.Add(delMenu, new EventHandler(CxtMenu_ConnListAddDelete_Click));
            } 
            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_partlist))
            {
                _cxtMenu.MenuItems.Add(addMenu, new EventHandler(CxtMenu_PartListAdd_Click));
                _cxtMenu.MenuItems.Add(delMenu, new EventHandler(CxtMenu_PartListDelete_Click));
                _cxtMenu.MenuItems.Add(optMenu, new EventHandler(CxtMenu_EditOption_Click));
            }
        }
        private void gridControl_wirelist_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu; it is placed at the click point relative to
            // the grid.
            if (e.Button.Equals(MouseButtons.Right))
            {
                InitCTMenu();
                _cxtMenu.Show(gridControl_wirelist, new System.Drawing.Point(e.X, e.Y));
            }
        }
        private void gridControl_connectorlist_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                InitCTMenu();
                _cxtMenu.Show(gridControl_connectorlist, new System.Drawing.Point(e.X, e.Y));
            }
        }
        private void gridControl_partlist_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                InitCTMenu();
                _cxtMenu.Show(gridControl_partlist, new System.Drawing.Point(e.X, e.Y));
            }
        }
        //connector list RepositoryItemPopupContainerEdit
        private void gridView_connectorlist_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A null focused row (for example no row at all) keeps the previous _currentConnRow,
            // and the popup is still rebuilt for it.
            ColumnView connListView = (ColumnView)gridControl_connectorlist.FocusedView;
            MFGConnectorData conlistData = connListView.GetFocusedRow() as MFGConnectorData;
            if (conlistData != null) _currentConnRow = conlistData;
            LibraryConnectionPopUp();
        }
        /// <summary>
        /// Rebuilds the Library column's popup editor for the current connector row: a read-only
        /// grid of all cached library connectors, pre-filtered by the row's VendorPartNumber
        /// through the find panel. A new grid control, view and repository item are made on every
        /// call, and the previous view is detached and disposed.
        /// </summary>
        private void LibraryConnectionPopUp()
        {
            if(_currentConnRow == null) return;
            // The GridView to be shown within PopupContainerControl.
            var repPopupContainerEdit = new RepositoryItemPopupContainerEdit();
            _libConnGridControl = new GridControl();
            BindingList<ConnConnectDataGrid> data = new BindingList<ConnConnectDataGrid>();

            // Every cached library connector becomes one row in the popup.
            foreach (var item in MFGMemCachedLib.LibConn)
            {
                ConnConnectDataGrid conData = new ConnConnectDataGrid(item.Value.Id,item.Value.InternalNumber,item.Value.PartNumber,
                item.Value.Description,item.Value.Type, item.Value.SubType,item.Value.Manufacturer);
                data.Add(conData);
            }
            // The old view's handlers are removed before disposal so that the popup's events do
            // not reach the disposed view.
            if (_libConnGridView != null)
            {
                _libConnGridView.ShowingEditor -= _libConnGridView_ShowingEditor;
                _libConnGridView.KeyUp -= _libConnGridView_KeyUp;
                _libConnGridView.DoubleClick -= _libConnGridView_DoubleClick;
                _libConnGridControl.Load -= libConnGridControl_Load;
                _libConnGridView.Dispose();
                _libConnGridView = null;
            }
            _libConnGridView = new GridView(_libConnGridControl);
            // BeginInit and EndInit group the view setup so it is applied once.
            _libConnGridView.BeginInit();
            _libConnGridView.GridControl = _libConnGridControl;
            _libConnGridControl.MainView = _libConnGridView;
            _libConnGridControl.ViewCollection.Add(_libConnGridView);
            _libConnGridControl.Dock = DockStyle.Fill;
            _libConnGridView.OptionsFind.AlwaysVisible = true;
            _libConnGridView.OptionsFind.ShowClearButton = false;
            _libConnGridView.OptionsFind.ShowCloseButton = false;
            _libConnGridView.OptionsFind.ShowFindButton = false;
            _libConnGridView.OptionsView.ShowGroupPanel = false;
            // The find panel starts filtered to the current row's vendor part number, so likely
            // matches show first.
            _libConnGridView.FindFilterText = _currentConnRow.VendorPartNumber;
            _libConnGridView.ShowingEditor += _libConnGridView_ShowingEditor;
            _libConnGridView.KeyUp += _libConnGridView_KeyUp;
            _libConnGridView.DoubleClick += _libConnGridView_DoubleClick;

            _libConnGridView.EndInit();
            // The Load handler hides the Id column once the columns exist after binding.
            _libConnGridControl.Load += libConnGridControl_Load;
            _libConnGridControl.DataSource = data;

            // Create a control within which the GridView will be displayed.
            var popupControlContainer = new PopupContainerControl { Size = new System.Drawing.Size(1000, 200) };
            popupControlContainer.Controls.Add(_libConnGridControl);
            repPopupContainerEdit.PopupControl = popupControlContainer;
            // Subscribe to the Edit EditValueChanged event to perform required calculations in the handler.
            repPopupContainerEdit.EditValueChanged += repPopupContainerEdit_EditValueChanged;
            // Assign the Column with RepositoryItemPopupContainerEdit.
            gridControl_connectorlist.RepositoryItems.Add(repPopupContainerEdit);
            // Assigned only when the connector grid is bound, because the Library column exists
            // only then.
            if (gridControl_connectorlist.DataSource != null) gridView_connectorlist.Columns["Library"].ColumnEdit = repPopupContainerEdit;
        }
        /// <summary>
        /// Any change to the Library cell opens the popup if it is closed, syncs the popup grid's
        /// selection to the value, and marks the form as changed.
        /// </summary>
        private void repPopupContainerEdit_EditValueChanged(object sender, EventArgs e)
        {
            var popupContainerEdit = sender as PopupContainerEdit;
            if(!popupContainerEdit.IsPopupOpen)
                popupContainerEdit.ShowPopup();
            UpdateSelection(popupContainerEdit, _libConnGridView);
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }
        /// <summary>
        /// Selects the popup rows whose Name matches any part of the editor's value, split on ", ".
        /// Example: "A, B" selects the rows named A and B. BeginSelection and EndSelection make the
        /// clear and the reselect one update.
        /// </summary>
        private void UpdateSelection(PopupContainerEdit edit, GridView view)
        {
            view.BeginSelection();
            view.ClearSelection();
            if (edit != null)
                if (edit.EditValue != null)
                {
                    edit.Focus();

                    // Focusing the editor first keeps the keyboard in the cell while rows are
                    // selected.
                    var selectionList = GetSelection(edit.EditValue.ToString().Split(new[] { ", " }, System.StringSplitOptions.None),
                        "Name", view);
                    foreach (int handle in selectionList)
                    {
                        view.SelectRow(handle);
                    }
                }
            view.EndSelection();
        }
        /// <summary>
        /// Scans every row for each value, so the result is grouped by value, and a row whose Name
        /// equals two of the values is listed twice.
        /// </summary>
        private List<int> GetSelection(string[] values, string fieldName, GridView view)
        {
            var result = new List<int>();

            foreach (string value in values)
            {
                for (int i = 0; i < view.RowCount; i++)
                {
                    if (view.GetRowCellValue(i, fieldName).ToString() == value) result.Add(i);
                }
            }
            return result;
        }
        /// <summary>
        /// Double-clicking a library row closes the popup and copies its Id, Series and
        /// VendorPartNumber into the focused connector row, marking Library as "O".
        /// </summary>
        private void _libConnGridView_DoubleClick(object sender, EventArgs e)
        {
            ColumnView libView = (ColumnView)_libConnGridControl.FocusedView;
            ConnConnectDataGrid focusedrow = libView.GetFocusedRow() as ConnConnectDataGrid;
            if (focusedrow == null) return;
            if (gridView_connectorlist != null)
            {
                PopupContainerEdit edit = gridView_connectorlist.ActiveEditor as PopupContainerEdit;
                if (edit != null)
                {
                    edit.ClosePopup();
                }
            }

            // The target is the connector grid's focused row, which is the row whose popup was
            // open.
            int selectedrow = gridView_connectorlist.FocusedRowHandle;

            gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["Libraryid"], focusedrow.Id);
            gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["Library"], "O");
            gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["Series"], focusedrow.Series);
            gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["VendorPartNumber"], focusedrow.VendorPartNumber);
            
        }
        /// <summary>
        /// Enter does the same as a double-click and also marks the form as changed; the connector
        /// view is refreshed on every key release.
        /// </summary>
        private void _libConnGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ColumnView libView = (ColumnView)_libConnGridControl.FocusedView;
                ConnConnectDataGrid focusedrow = libView.GetFocusedRow() as ConnConnectDataGrid;
                if (focusedrow == null) return;
                if (gridView_connectorlist != null)
                {
                    PopupContainerEdit edit = gridView_connectorlist.ActiveEditor as PopupContainerEdit;
                    if (edit != null)
                    {
                        edit.ClosePopup();
                    }
                }

                int selectedrow = gridView_connectorlist.FocusedRowHandle;

                gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["Libraryid"], focusedrow.Id);
                gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["Library"], "O");
                gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["Series"], focusedrow.Series);
                gridView_connectorlist.SetRowCellValue(selectedrow, gridView_connectorlist.Columns["VendorPartNumber"], focusedrow.VendorPartNumber);

                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
            gridView_connectorlist.RefreshData();
        }
        private void _libConnGridControl_Load(object sender, EventArgs e)
        {
            if (_libConnGridView != null) _libConnGridView.Columns["Id"].Visible = false;
        }
        //conn라이브러리 수정불가
        private void _libConnGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Cancelling every editor keeps the library grid read-only; rows can only be picked,
            // not edited.
            e.Cancel = true;
        }
        private void libConnGridControl_Load(object sender, EventArgs e)
        {
            if (_libConnGridView != null) _libConnGridView.Columns["Id"].Visible = false;
        }

        //contextMenu
        private void CxtMenu_WireListAdd_Click(object sender, EventArgs e)
        {
            // The new row comes from the AddingNew handler; the form is marked as changed only
            // when RowUpdated fires on commit.
            gridView_wirelist.AddNewRow();
        }
        /// <summary>
        /// The confirmation names only the focused wire, but every selected row is deleted. Handles
        /// are deleted from highest to lowest so earlier deletions do not shift later handles:
        /// selected 2 and 5 deletes 5, then 2.
        /// </summary>
        private void CxtMenu_WireListAddDelete_Click(object sender, EventArgs e)
        {
            ColumnView oriDatView = (ColumnView)gridControl_wirelist.FocusedView;
            MFGWireData orgnData = oriDatView.GetFocusedRow() as MFGWireData;
            if (orgnData == null) return;

            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_DeletQuest);
            if (XtraMessageBox.Show(actionProceed + "\r\n(" + orgnData.WIRE + ")", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int[] selRow = oriDatView.GetSelectedRows();
                foreach (int rowHandle in selRow.OrderByDescending(r => r)) { oriDatView.DeleteRow(rowHandle); }
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }
        private void CxtMenu_ConnListAdd_Click(object sender, EventArgs e)
        {
            gridView_connectorlist.AddNewRow();
        }
        /// <summary>
        /// Same flow for connectors: the prompt shows the focused name, and all selected rows are
        /// deleted in descending handle order.
        /// </summary>
        private void CxtMenu_ConnListAddDelete_Click(object sender, EventArgs e)
        {
            ColumnView connListView = (ColumnView)gridControl_connectorlist.FocusedView;
            MFGConnectorData connListData = connListView.GetFocusedRow() as MFGConnectorData;
            if (connListData == null) return;

            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_DeletQuest);
            if (XtraMessageBox.Show(actionProceed + "\r\n(" + connListData.Name + ")", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                int[] selRow = connListView.GetSelectedRows();
                foreach (int rowHandle in selRow.OrderByDescending(r => r)) { connListView.DeleteRow(rowHandle); }
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;

            }
        }
        
        private void CxtMenu_PartListAdd_Click(object sender, EventArgs e)
        {
            // Adds through the focused view of the part grid, which appends a row to the
            // DataTable.
            ColumnView oriDatView = (ColumnView)gridControl_partlist.FocusedView;
            oriDatView.AddNewRow();
        }
        /// <summary>
        /// Deletes only the focused part row; a row with an empty P/NO, such as an untouched new
        /// row whose DBNull gives "", is deleted without asking.
        /// </summary>
        private void CxtMenu_PartListDelete_Click(object sender, EventArgs e)
        {
            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_DeletQuest);
            string name =  gridView_partlist.GetRowCellValue(gridView_partlist.FocusedRowHandle, "P/NO").ToString();
            bool ok = name.Equals("") || XtraMessageBox.Show(actionProceed + "\r\n(" + name + ")", "Delete PartNumber",
                          MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes;
            if (!ok) return;
            gridView_partlist.DeleteRow(gridView_partlist.FocusedRowHandle);
            isChanged = true;
            barButtonItem_designUpdate.Enabled = true;
        }

        private void CxtMenu_EditOption_Click(object sender, EventArgs e)
        {

            // Current option names are all table columns except the three fixed ones, in column
            // order.
            DataTable data_source = gridControl_partlist.DataSource as DataTable;
            if (data_source == null) return;
            List<string> currentOptions = data_source.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn).Where(dataCol => dataCol.ColumnName != "P/NO"
                && dataCol.ColumnName != "DESCRIPTION" && dataCol.ColumnName != "CIRCUIT").Select(dataCol => dataCol.ColumnName).ToList();

            // The edited list comes back through the same field; only OK applies it.
            FrmOptionEdit frm = new FrmOptionEdit();
            frm._optonList = currentOptions;
            frm.TopMost = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
               resetOptList(frm._optonList);
               isChanged = true;
               barButtonItem_designUpdate.Enabled = true;
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds the part table for a new option list. Existing rows are read back with GetGrid,
        /// then each option is true only if the part had that key set true. Example: options [A, B]
        /// and a part with {A: true, C: true} give A true, B false, and C is dropped.
        /// </summary>
        private void resetOptList(List<string> OptionList)
        {
            DataTable data_source = gridControl_partlist.DataSource as DataTable;
            if (data_source == null) return;
            // GetGrid skips rows with an empty P/NO, so those rows vanish when the options are
            // reset.
            BindingList<MFGPartNumberData> data = GetGrid(data_source);

            gridView_partlist.Columns.Clear();
            // The indicator width uses the same digits-times-seven rule as at load.
            int partListEA = data.Count().ToString().Length;
            gridView_partlist.IndicatorWidth = 25 + (partListEA * 7);

            DataTable dt = new DataTable();

            dt.Columns.Add("P/NO");
            dt.Columns.Add("DESCRIPTION");
            dt.Columns.Add("CIRCUIT");

            // With no part rows even the option columns are left out, so an empty grid loses the
            // edited option list.
            if (data.Count != 0)
            {
                foreach (string opt in OptionList)
                {
                    dt.Columns.Add(opt, typeof(bool));
                }
                foreach (MFGPartNumberData part in data)
                {
                    DataRow row = dt.NewRow();
                    row["P/NO"] = part.PartNumber;
                    row["DESCRIPTION"] = part.Description;
                    row["CIRCUIT"] = part.NumberOfCircuits;
                    foreach (string opt in OptionList)
                    {
                        row[opt] = part.OptionFair.ContainsKey(opt) && part.OptionFair[opt];
                    }
                    dt.Rows.Add(row);
                }
            }

            // Columns were cleared above, so the new table produces fresh columns, which are then
            // styled so the options get check boxes.
            gridControl_partlist.DataSource = dt;
            gridviewColumnset();
            barButtonItem_designUpdate.Enabled = true;
        }
        /// <summary>
        /// Turns the part grid's DataTable back into records. Rows with an empty P/NO are skipped,
        /// an empty CIRCUIT becomes 0, and every non-fixed column becomes an OptionFair entry.
        /// Option cells must hold bool; an empty or DBNull cell gives false. Export-mode tables
        /// hold text and are never passed here.
        /// </summary>
        private BindingList<MFGPartNumberData> GetGrid(DataTable dataTable)
        {
            BindingList<MFGPartNumberData> bindingData = new BindingList<MFGPartNumberData>();
            
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["P/NO"].ToString() == "") continue;
                MFGPartNumberData copyData = new MFGPartNumberData();
                copyData.PartNumber = row["P/NO"].ToString();
                copyData.Description= row["DESCRIPTION"].ToString();
                // Any non-empty CIRCUIT text goes through Convert.ToInt32, so it has to parse as
                // an integer.
                copyData.NumberOfCircuits = row["CIRCUIT"].ToString()==""? 0:Convert.ToInt32(row["CIRCUIT"].ToString());
                foreach (var col in dataTable.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn))
                {
                    if (col.ColumnName != "P/NO" && col.ColumnName != "DESCRIPTION" && col.ColumnName != "CIRCUIT")
                    {
                        bool chek = row[col.ColumnName].ToString() != "" && (bool)row[col.ColumnName];
                        copyData.OptionFair.Add(col.ColumnName, chek);
                    }
                }
                bindingData.Add(copyData);
            }
            return bindingData;
        }

        #region ribbon event
        private void bti_print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Print preview covers the wire and connector tabs; on the part tab the button does
            // nothing.
            if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_wirelist)) ShowPrintPreview(gridControl_wirelist);
            else if (xtraTabControl_parent.SelectedTabPage.Equals(xtraTabPage_conlist)) ShowPrintPreview(gridControl_connectorlist);
        }
        /// <summary>
        /// Replaces the whole wire list from an Excel file or from pasted clipboard data, depending
        /// on the chosen upload type. Nothing changes if the dialogs are cancelled, parsing yields
        /// null, or the user declines.
        /// </summary>
        private void bti_wirelistUpload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wire tab is selected first so the user sees the list that will be replaced.
            xtraTabControl_parent.SelectedTabPageIndex=0;
            FrmECDUploadType frm = new FrmECDUploadType();

            if (frm.ShowDialog() != DialogResult.OK) return;
            List<MFGWireData> myWireList = null;
            if (frm._isFile)
            {
                myWireList = MFGExcelHelper.GetMFGWireDataListInExcelForDialog();
            }
            else
            {
                FrmECDPasteClipboard cbFrm = new FrmECDPasteClipboard("Wire");
                if (cbFrm.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = cbFrm.gridControl1.DataSource as DataTable;
                    if (dt != null) myWireList = MFGExcelHelper.DataTableToWireList(dt);
                }
            }
            if (myWireList == null) return;

            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_UpLoadWireYesNo);
            if (XtraMessageBox.Show(actionProceed, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes) 
            {
                // The parsed wires go through SplicCheckWireList, and its result becomes both the
                // bound list and the list that is saved.
                _bindingWire = MFGExcelHelper.SplicCheckWireList(myWireList);
                gridControl_wirelist.DataSource = _bindingWire;
                gridControl_wirelist.Refresh();
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }

        }
        /// <summary>
        /// Same flow for connectors; the parsed list is wrapped in a new binding list that then
        /// becomes the grid's source.
        /// </summary>
        private void bti_connectorlistUpload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex=1;
            FrmECDUploadType frm = new FrmECDUploadType();

            if (frm.ShowDialog() != DialogResult.OK) return;
            List<MFGConnectorData> myWireList =null;
            if (frm._isFile)
            {
                myWireList = MFGExcelHelper.GetMFGPlugDataListInExcelForDialog();
            }
            else
            {
                FrmECDPasteClipboard cbFrm = new FrmECDPasteClipboard("Connector");
                if (cbFrm.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = cbFrm.gridControl1.DataSource as DataTable;
                    if (dt != null) myWireList = MFGExcelHelper.DataTableToConnectorList(dt);
                }
            }
            if (myWireList == null) return;
            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_UpLoadConnectorYesNo);
            if (XtraMessageBox.Show(actionProceed, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _bindingConnector = new BindingList<MFGConnectorData>(myWireList);
                gridControl_connectorlist.DataSource = _bindingConnector;
                gridControl_connectorlist.Refresh();
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }
        /// <summary>
        /// Same flow for part numbers, but the records are turned into a new DataTable, since the
        /// part grid only binds tables.
        /// </summary>
        private void bti_partnumberlistUpload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex = 2;
            FrmECDUploadType frm = new FrmECDUploadType();

            if (frm.ShowDialog() != DialogResult.OK) return;
            List<MFGPartNumberData> myWireList = null;
            if (frm._isFile)
            {
                myWireList = MFGExcelHelper.GetMFGPartnumberDataListInExcelForDialog();
            }
            else
            {
                FrmECDPasteClipboard cbFrm = new FrmECDPasteClipboard("Partnumber");
                if (cbFrm.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = cbFrm.gridControl1.DataSource as DataTable;
                    if (dt != null) myWireList = MFGExcelHelper.DataTableToPartnumberList(dt);
                }
            }
            if (myWireList == null) return;
            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_UpLoadPartNumberYesNo);
            if (XtraMessageBox.Show(actionProceed, "Yes or No", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _bindingPartNumber = new BindingList<MFGPartNumberData>(myWireList);
                // The source is cleared and the columns are removed before binding, so option
                // columns are regenerated from the uploaded data.
                gridControl_partlist.DataSource = null;
                DataTable data_source = GetPartnumberDataTable(_bindingPartNumber);
                gridView_partlist.Columns.Clear();
                gridControl_partlist.DataSource = data_source;
                gridView_partlist.BestFitColumns();
                gridControl_partlist.Refresh();
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
            }
        }
        /// <summary>
        /// Opens a spreadsheet window with the current tab's data at this window's size and
        /// position, then closes this window. Closing fires the unsaved-changes prompt if there are
        /// edits.
        /// </summary>
        private void bti_excelFigureInsert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (xtraTabControl_parent.SelectedTabPageIndex == 0)
            {
                DataTable dt = MFGExcelHelper.GetDataTableByGridview(gridView_wirelist);
                FrmSpreadSheet form = new FrmSpreadSheet(_app, dt);
                form.Size = Size;
                form.Location = Location;
                form.Show();
                Close();
            }
            else if (xtraTabControl_parent.SelectedTabPageIndex == 1)
            {
                DataTable dt = MFGExcelHelper.GetDataTableByGridview(gridView_connectorlist);
                FrmSpreadSheet form = new FrmSpreadSheet(_app, dt);
                form.Size = Size;
                form.Location = Location;
                form.Show();
                Close();
            }
            else if (xtraTabControl_parent.SelectedTabPageIndex == 2)
            {
                // The part list is first read back from the grid's table, so unsaved edits go
                // along, and is passed in export mode, so the flags are text marks rather than
                // bools.
                DataTable gridTable = gridControl_partlist.DataSource as DataTable;
                if (gridTable != null) _bindingPartNumber = GetGrid(gridTable);
                DataTable dt = GetPartnumberDataTable(_bindingPartNumber, true);
                FrmSpreadSheet form = new FrmSpreadSheet(_app, dt);
                form.Size = Size;
                form.Location = Location;
                form.Show();
                Close();
            }
        }

        /// <summary>
        /// Runs the verification checks and shows the findings window.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ECDVerification();
        }
        /// <summary>
        /// This button is hidden in the designer and only shows a message.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //Empty Fill
            XtraMessageBox.Show("Coming soon.");
        }
        /// <summary>
        /// Links connector rows to the library by vendor part number. Rows already confirmed
        /// (Library "O" with a cached Libraryid) are left alone. Every other row gets "O" and the
        /// Id when exactly one cached connector has that part number, and both fields are cleared
        /// otherwise. The return value counts only newly linked rows.
        /// </summary>
        private int LibraryConnection()
        {
            BindingList<MFGConnectorData> connDatas = gridControl_connectorlist.DataSource as BindingList<MFGConnectorData>;
            // With no connector rows there is nothing to match and 0 is returned.
            if (connDatas.Count == 0)
            {
                return 0;
            }
            else
            {
                int matchCount = 0;
                foreach (MFGConnectorData cd in connDatas)
                {
                    if (cd.Library == "O" && !string.IsNullOrEmpty(cd.Libraryid) && MFGMemCachedLib.LibConn.ContainsKey(cd.Libraryid))
                    {
                        //confirmed
                    }
                    else
                    {
                        int libConnMatchNum = 0;
                        string libcon = "O";
                        string libconid = string.Empty;

                        foreach (NetDataPkg.NewLibData.Connector libconn in MFGMemCachedLib.LibConn.Values)
                        {
                            if (libconn.PartNumber.Equals(cd.VendorPartNumber))
                            {
                                libconid = libconn.Id;
                                //match count
                                libConnMatchNum++;
                            }
                        }

                        // Zero or several matches clear the link: two cache entries with the same
                        // part number leave the row unlinked.
                        if (libConnMatchNum != 1)
                        {
                            libcon = string.Empty;
                            libconid = string.Empty;
                        }
                        else
                        {
                            matchCount++;
                        }

                        cd.Library = libcon;
                        cd.Libraryid = libconid;
                        
                    }
                }
                // Reassigning the same list and refreshing makes the grid redraw the changed
                // Library fields.
                gridControl_connectorlist.DataSource = connDatas;
                gridControl_connectorlist.RefreshDataSource();
                return matchCount;
            }
        }
        /// <summary>
        /// Runs the bulk part-number match after a confirmation, on the connector tab. With zero
        /// new matches no message appears and the form is not marked changed, even if some links
        /// were cleared.
        /// </summary>
        private void barButtonItem_ConnectorLibMapping_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            xtraTabControl_parent.SelectedTabPageIndex= 1;
            string actionProceed = _lcz.GetCaption(MenuStrings.ECD_ConnConfirmation);
            if (XtraMessageBox.Show(actionProceed + "\r\n(By PartNumber)", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Cursor.Current = Cursors.WaitCursor;
            int matchResult = LibraryConnection();
            Cursor.Current = Cursors.Default;

            if (matchResult != 0)
            {
                isChanged = true;
                barButtonItem_designUpdate.Enabled = true;
                XtraMessageBox.Show("Complete: "+matchResult.ToString() +" EA");
            }
        }
        /// <summary>
        /// Shows a fixed reference of the wire and connector list columns in a modal, read-only
        /// grid; rows with empty fields serve as section separators.
        /// </summary>
        private void bti_help_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<ECDHelpData> help = new List<ECDHelpData>();
            help.Add(new ECDHelpData());
            help.Add(new ECDHelpData { Name= "[Wire list]" });
            help.Add(new ECDHelpData { Name = "Item", Description = "Item name", Expression = "Character", ExpressionExample = "MAIN, BATT ..", Required = "" });
            help.Add(new ECDHelpData { Name = "Harness", Description = "Item code", Expression = "Character", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Wire", Description = "Wire name", Expression = "Character", ExpressionExample = "WIRE1, WIRE2 ..", Required = "Required" });
            help.Add(new ECDHelpData { Name = "Sq", Description = "Wire square", Expression = "Number", ExpressionExample = "0.3, 0.5 ..", Required = "" });
            help.Add(new ECDHelpData { Name = "Awg", Description = "American wire gage", Expression = "Number", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Col", Description = "Wire color", Expression = "Character", ExpressionExample = "R, Y, Br, BrR ..", Required = "" });
            help.Add(new ECDHelpData { Name = "Mat", Description = "Wire material", Expression = "Character", ExpressionExample = "AVS, AVSS ..", Required = "" });
            help.Add(new ECDHelpData { Name = "F_Connector", Description = "From connector name(location)", Expression = "Character", ExpressionExample = "CONN1, CONN2 ..", Required = "Required" });
            help.Add(new ECDHelpData { Name = "F_Pin", Description = "From pin number", Expression = "Number", ExpressionExample = "", Required = "Required" });
            help.Add(new ECDHelpData { Name = "F_Plating", Description = "From pin plating (gold terminal, silver terminal)", Expression = "G or V", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "T_Connector", Description = "To connector name(location)", Expression = "Character", ExpressionExample = "CONN1, CONN2 ..", Required = "Required" });
            help.Add(new ECDHelpData { Name = "T_Pin", Description = "To pin number", Expression = "Number", ExpressionExample = "", Required = "Required" });
            help.Add(new ECDHelpData { Name = "T_Plating", Description = "To pin plating (gold terminal, silver terminal)", Expression = "G or V", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Option", Description = "Option", Expression = "Character", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Pair", Description = "Wire bundle (same number in bundle unit)", Expression = "Number", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Type", Description = "Wire type", Expression = "TWIST or SHIELD or SHIELDCORE", ExpressionExample = "", Required = "" });

            help.Add(new ECDHelpData());
            help.Add(new ECDHelpData { Name= "[Connector list]" });
            help.Add(new ECDHelpData { Name = "Library", Description = "Library connection status", Expression = "", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Item", Description = "Item name", Expression = "Character", ExpressionExample = "MAIN, BATT ..", Required = "" });
            help.Add(new ECDHelpData { Name = "Hareness", Description = "Item code", Expression = "Character", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "Name", Description = "Connector name(location)", Expression = "Character", ExpressionExample = "CONN1, CONN2 ..", Required = "Required" });
            help.Add(new ECDHelpData { Name = "Series", Description = "Connector alias", Expression = "Character", ExpressionExample = "", Required = "" });
            help.Add(new ECDHelpData { Name = "PartNumber", Description = "Connector partnumber", Expression = "Character", ExpressionExample = "", Required = "Required" });
            
            XtraForm form = new XtraForm();
            form.Text = "ECD Help";
            form.Size= new System.Drawing.Size(800, 700);
            GridControl gridControl = new GridControl();
            GridView gridView = new GridView(gridControl);
            gridControl.MainView = gridView;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.ShowHorizontalLines= DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            gridControl.DataSource = help;
            form.Controls.Add(gridControl);
            gridControl.Dock = DockStyle.Fill;
            form.StartPosition = FormStartPosition.CenterParent;
            gridView.BestFitColumns();
            // Shown modally with this window as owner and centred on it.
            form.ShowDialog(this);
        }
        #endregion
        #region Editmode
        /// <summary>
        /// The caption holds the mode: "Read Only" switches to Edit Mode with a blue caption and
        /// editable grids, and "Edit Mode" switches back with a red caption. Any other caption
        /// changes nothing.
        /// </summary>
        private void barButtonItem_EditMode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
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
