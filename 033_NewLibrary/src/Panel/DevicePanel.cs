/*
 * Loads the library's devices and manufacturers into two maps, turns each device into a
 * LibDeviceDataGrid row bound to an editable grid, and sends changes back through network
 * messages. The constructor runs InitializeData before InitializeGrid, because UpdateGrid builds
 * its rows from _deviceMap. Edits follow a flag: CellValueChanged sets _isModify, and a later
 * focus change or row validation hands the grid row and its stored Device to the part data
 * manager. The row menu adds, deletes or toggles the status of a device; each sends one message
 * and, for add and delete, updates the map and grid only when the send reports success. _deviceMap
 * is also the source for the Type choices and the part number duplicate check in the edit form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Popup; (no file declares this namespace)
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NetDataAccess;
using NetDataPkg;
using AccessConfigService;
using NetDataPkg.NewLibData;
using CommPackage;
using NewLibrary.Helper;
using DevExpress.XtraBars.Docking;
using CADVizorLibrary.Helper;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using MongoDB.Driver;
using ProjectSystem;
using Device = NetDataPkg.NewLibData.Device;





namespace NewLibrary.Panel
{
    public partial class DevicePanel : UserControl {
        /// <summary>
        /// Devices looked up by Id here and in CreateDevice; the grid rows are separate
        /// LibDeviceDataGrid objects, so a row edit does not change the Device stored here until it
        /// is saved.
        /// </summary>
        public Dictionary<string, Device> _deviceMap = new Dictionary<string, Device>();
        public Dictionary<string, Manufacturer> _mfrMap = new Dictionary<string, Manufacturer>();
        private AboveApp _app;
        public Localization.MenuLocalizer _loc;
        private string _dbName = "";
        /// <summary>
        /// Set by any cell change and cleared after each save, so a focus change only saves a row
        /// that was edited.
        /// </summary>
        private bool _isModify = false;
        /// <summary>
        /// Id of the focused device row; stays empty until a device is loaded or a row is focused.
        /// </summary>
        public string _currentDeviceId = "";
        public List<LibraryRevision> _lrs = null;
        /// <summary>
        /// Revision details, rebuilt as a new list before each revision save in CreateDevice and
        /// StatusEdit.
        /// </summary>
        public List<DetailInfo> _dis = null;
        /// <summary>
        /// Created anew each time the edit form is prepared; stays null until the first edit form
        /// appears.
        /// </summary>
        private UpdateFormDuplicateManager<string, Device> _duplicateManager;
        private PartDataManager<Device, LibDeviceDataGrid> _partDataManager;
        /// <summary>
        /// InitializeComponent must run first so gv_devicemain exists when InitializeGrid
        /// configures it.
        /// </summary>
        public DevicePanel(AboveApp app)
        {
            InitializeComponent();
            _app = app;
            _loc = _app.Localizer;
            InitializeData();
            InitializeGrid();
        }
        private void InitializeData()
        {
            // The database name comes from the configured domain together with the Library app
            // name.
            _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());
            _deviceMap = NetObjGetter.FindDocuments<Device>(_dbName, CollectionNames.PCDevice, null);
            _mfrMap = NetObjGetter.FindDocuments<Manufacturer>(_dbName, CollectionNames.PCManufacturer, null);
            _partDataManager = new PartDataManager<Device, LibDeviceDataGrid>(
            _dbName,
            CollectionNames.PCDevice);
            // Defaults to the first key in dictionary order, which need not be the row shown first
            // once the grid sorts by Status and Type.
            if (_deviceMap.Count() != 0) _currentDeviceId = _deviceMap.First().Key;
        }
        private void InitializeGrid()
        {
            UpdateGrid();
            // Columns are generated from the bound row type; when UpdateGrid bound nothing there
            // are none, and the column lookups below would return null.
            if (gv_devicemain.Columns.Count == 0) return;
            gv_devicemain.Columns["Id"].Visible = false;
            gv_devicemain.Columns["Status"].Visible = false;
            gv_devicemain.Columns["Cost"].Visible = false;
            gv_devicemain.Columns["Weight"].Visible = false;

            // RefreshData calls this method again, so clearing first keeps the sort at exactly
            // Status then Type.
            gv_devicemain.SortInfo.Clear();
            // Ascending text order on Status puts "Live" rows before "Obsolete" rows, and Type
            // orders the rows within each group.
            gv_devicemain.SortInfo.Add(new GridColumnSortInfo(gv_devicemain.Columns[DeviceColumn.Status.ToString()], DevExpress.Data.ColumnSortOrder.Ascending));
            gv_devicemain.SortInfo.Add(new GridColumnSortInfo(gv_devicemain.Columns[DeviceColumn.Type.ToString()], DevExpress.Data.ColumnSortOrder.Ascending));

            gv_devicemain.OptionsView.EnableAppearanceEvenRow = true;
            gv_devicemain.OptionsView.EnableAppearanceOddRow = true;
            gv_devicemain.Appearance.OddRow.BackColor = Color.FromArgb(252, 252, 252);
            gv_devicemain.Appearance.EvenRow.BackColor = Color.FromArgb(248, 248, 248);
            gv_devicemain.OptionsView.ColumnAutoWidth = false;
            gv_devicemain.OptionsView.ShowAutoFilterRow = true;
            // Wide enough for the 1-based row numbers drawn by
            // gv_devicemain_CustomDrawRowIndicator.
            gv_devicemain.IndicatorWidth = 55;
            gv_devicemain.ShowFindPanel();
            gv_devicemain.BestFitColumns();
            // These three handlers are attached in code; the other grid events are wired in
            // InitializeComponent.
            gv_devicemain.RowCellStyle += gv_devicemain_RowCellStyle;
            gv_devicemain.EditFormPrepared += gv_devicemain_EditFormPrepared;
            gv_devicemain.EditFormShowing += gv_devicemain_EditFormShowing;
            // When focus leaves a modified row while its edit form is open, the pending edits are
            // discarded instead of posted.
            gv_devicemain.OptionsEditForm.ActionOnModifiedRowChange = EditFormModifiedAction.Cancel;


            // Each column is checked for null before its localized caption is set, so a property
            // missing from LibDeviceDataGrid is skipped instead of throwing.
            if (gv_devicemain.Columns["PartNumber"] != null) gv_devicemain.Columns["PartNumber"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Part__Number);
            if (gv_devicemain.Columns["InternalNumber"] != null) gv_devicemain.Columns["InternalNumber"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Internal__Number);
            if (gv_devicemain.Columns["CustomerNumber"] != null) gv_devicemain.Columns["CustomerNumber"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Customer__Number);
            if (gv_devicemain.Columns["Manufacturer"] != null) gv_devicemain.Columns["Manufacturer"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Manufacturer);
            if (gv_devicemain.Columns["Description"] != null) gv_devicemain.Columns["Description"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Description);
            if (gv_devicemain.Columns["CurrentRating"] != null) gv_devicemain.Columns["CurrentRating"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Current__Ratings);
            if (gv_devicemain.Columns["RatedVoltage"] != null) gv_devicemain.Columns["RatedVoltage"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Voltage__Ratings);
            if (gv_devicemain.Columns["AllowableCurrent"] != null) gv_devicemain.Columns["AllowableCurrent"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Current__Allowed);
            if (gv_devicemain.Columns["ContactResistance"] != null) gv_devicemain.Columns["ContactResistance"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Contact__Resistance);
            if (gv_devicemain.Columns["UnitResistance"] != null) gv_devicemain.Columns["UnitResistance"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Unit__Resistance);
            if (gv_devicemain.Columns["Watt"] != null) gv_devicemain.Columns["Watt"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Power);
            if (gv_devicemain.Columns["Cost"] != null) gv_devicemain.Columns["Cost"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Cost);
            if (gv_devicemain.Columns["Weight"] != null) gv_devicemain.Columns["Weight"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Net__Weight);
            if (gv_devicemain.Columns["Type"] != null) gv_devicemain.Columns["Type"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Product__Type);
            if (gv_devicemain.Columns["Status"] != null) gv_devicemain.Columns["Status"].Caption = _loc.GetCaption(LocalizationPackage.MenuStrings.Status);

            // Widths are fitted again because the localized captions can be wider than the field
            // names.
            gv_devicemain.BestFitColumns();
        }
        /// <summary>
        /// Builds a new BindingList and a new row object for every device on each call, so rows
        /// that are already bound are replaced rather than updated in place.
        /// </summary>
        private void UpdateGrid()
        {
            BindingList<LibDeviceDataGrid> ds = new BindingList<LibDeviceDataGrid>();

            // On a null or empty map the method returns before DataSource is set, so the grid
            // keeps the data source it already had.
            if (_deviceMap == null) return;
            if (_deviceMap.Count() == 0) return;

            foreach (var item in _deviceMap.Values)
            {
                LibDeviceDataGrid ep = new LibDeviceDataGrid(
                    item.Id,
                    item.PartNumber,
                    item.InternalNumber,
                    item.CustomerNumber,
                    item.Cost,
                    item.CurrentRating,
                    item.RatedVoltage,
                    item.Manufacturer,
                    item.Status,
                    item.AllowableCurrent,
                    item.ContactResistance,
                    item.UnitResistance,
                    item.Description,
                    item.Watt,
                    item.Weight,
                    item.Type);
                // Rows are added in dictionary order; the displayed order comes from the grid's
                // sort.
                ds.Add(ep);
            }
            gc_devicemain.DataSource = ds;
        }
        /// <summary>
        /// Reloads both maps from the database, rebinds and focuses row handle 0, which after
        /// sorting is the first row of the Status then Type order.
        /// </summary>
        public void RefreshData()
        {
            InitializeData();
            InitializeGrid();
            gv_devicemain.FocusedRowHandle = 0;
            var selecteditem = gv_devicemain.GetRow(gv_devicemain.FocusedRowHandle) as LibDeviceDataGrid;
            if (_deviceMap.Count() != 0 && selecteditem != null) _currentDeviceId = selecteditem.Id;
        }

        #region Grid Event
        //Grid row Changed
        private void gv_devicemain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Negative handles (group rows, the auto filter row) carry no device, so they change
            // nothing.
            if (e.FocusedRowHandle < 0) return;
            if (gv_devicemain.GetRow(e.FocusedRowHandle) == null) return;
            // The Id is taken from the newly focused row before the previous row is saved.
            _currentDeviceId = (gv_devicemain.GetRow(e.FocusedRowHandle) as LibDeviceDataGrid).Id;

            // Without a valid previous row or a pending edit there is nothing to save.
            if (e.PrevFocusedRowHandle < 0) return;
            if (!_isModify) return;
            LibDeviceDataGrid deviceData = gv_devicemain.GetRow(e.PrevFocusedRowHandle) as LibDeviceDataGrid;
            CompareAndSaveDevice(deviceData);
        }
        //rowValidate(거의 동일 로직이 남아있음.)
        private void gv_devicemain_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Finds the row to save by matching _currentDeviceId across the whole data source
            // rather than reading e.Row; e.Valid is never changed, so validation never rejects a
            // row.
            var _dataSource = gv_devicemain.DataSource as BindingList<LibDeviceDataGrid>;
            foreach (var item in _dataSource)
            {
                if (item.Id != _currentDeviceId) continue;
                CompareAndSaveDevice(item);
                _isModify = false;
            }
        }
        public void SaveDevice()
        {
            // Nothing is read or saved unless the user answers Yes.
            if (XtraMessageBox.Show("Save selected Device?", "Confirm operation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            int rowHandle = gv_devicemain.FocusedRowHandle;
            LibDeviceDataGrid deviceData = gv_devicemain.GetRow(rowHandle) as LibDeviceDataGrid;
            if (deviceData == null) return;
            CompareAndSaveDevice(deviceData);
            // This is the view's RefreshData, which repaints the grid; it does not reload from the
            // database the way this control's RefreshData does.
            gv_devicemain.RefreshData();
        }
        /// <summary>
        /// The grid row carries the edited values and the map entry the stored ones; both go to the
        /// part data manager together with the map.
        /// </summary>
        private void CompareAndSaveDevice(LibDeviceDataGrid prevDevice)
        {
            // Throws KeyNotFoundException when the row's Id is not in _deviceMap.
            Device currentDevice = _deviceMap[prevDevice.Id];

            // PartDataManager를 사용하여 데이터 저장
            _partDataManager.CompareAndSave(prevDevice, currentDevice, _deviceMap, null);
            _isModify = false;
        }
        private void gv_devicemain_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Shows a 1-based number: row handle 0 is drawn as "1" and handle 4 as "5".
            if (e.RowHandle < 0) return;
            if (gv_devicemain.IsValidRowHandle(e.RowHandle))
            {
                // Indicator number customizing 
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }
        //Grid data Cellvalue changed
        private void gv_devicemain_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            _isModify = true;
        }
        //Grid Box customizing
        private void gv_devicemain_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // The manufacturer editor is rebuilt from _mfrMap on every edit, so manufacturers
            // added since load appear; with typing disabled only a listed name can be chosen.
            if (e.Column.FieldName == "Manufacturer")
            {
                var comboBox = new RepositoryItemComboBox();
                foreach (var mfr in _mfrMap)
                {
                    comboBox.Items.Add(mfr.Value.Name);
                }
                comboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                gv_devicemain.Columns["Manufacturer"].ColumnEdit = comboBox;
                e.RepositoryItem = comboBox;
            }
            if (e.Column.FieldName == "Status")
            {
                var comboBox = new RepositoryItemComboBox();
                // These two strings match the values tested by gv_devicemain_RowCellStyle and
                // toggled by StatusEdit.
                comboBox.Items.AddRange(new string[] { "Live", "Obsolete" });
                comboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                gv_devicemain.Columns["Status"].ColumnEdit = comboBox;
                e.RepositoryItem = comboBox;
            }
            if (e.Column.FieldName == "Type")
            {
                RepositoryItemComboBox cb = new RepositoryItemComboBox();
                // Offers each Type already used by a device once: devices typed A, A and B give
                // the choices A and B. Typing is not disabled here, so a new type can also be
                // entered.
                foreach (var items in _deviceMap)
                {
                    if (!cb.Items.Contains(items.Value.Type))//중복 방지
                    {
                        cb.Items.Add(items.Value.Type);
                    }
                }

                gv_devicemain.Columns["Type"].ColumnEdit = cb;
                e.RepositoryItem = cb;
            }
        }
        #endregion

        #region Grid style
        //Grid Cell color
        private void gv_devicemain_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            // The match is exact and case-sensitive, so only a Status of "Obsolete" greys the row.
            string isObsolete = view.GetRowCellValue(e.RowHandle, "Status") as string;

            if (isObsolete == "Obsolete")
            {
                e.Appearance.BackColor = Color.FromArgb(189, 189, 189);
                e.Appearance.ForeColor = Color.FromArgb(116, 116, 116);
            }
        }
        //Grid Right click event
        private void gv_devicemain_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;

            // Only the row menu is replaced; column header and other menus keep their default
            // items.
            if (e.MenuType == GridMenuType.Row)
            {
                int rowHandle = e.HitInfo.RowHandle;
                e.Menu.Items.Clear();

                DXMenuItem addDevice = new DXMenuItem("New Device", OnControlAdded);
                addDevice.Tag = new RowInfo(view, rowHandle);
                // Both items are enabled only when the click hit a data row or group row.
                addDevice.Enabled = (view.IsDataRow(rowHandle) == true || view.IsGroupRow(rowHandle) == true);

                DXMenuItem deleteDeice = new DXMenuItem("Delete Device", OnDeleteRowClick);
                deleteDeice.Tag = new RowInfo(view, rowHandle);
                deleteDeice.Enabled = (view.IsDataRow(rowHandle) == true || view.IsGroupRow(rowHandle) == true);
                e.Menu.Items.Add(addDevice);
                e.Menu.Items.Add(deleteDeice);

                // The status item follows the focused row, not the right-clicked rowHandle, and
                // StatusEdit acts on that same focused row.
                LibDeviceDataGrid selectedRow = gv_devicemain.GetFocusedRow() as LibDeviceDataGrid;

                if (selectedRow != null)
                {
                    // Compared case-insensitively here, whereas StatusEdit matches "Live" exactly;
                    // a null Status throws at ToLower.
                    if (selectedRow.Status.ToLower() == "live")
                    {
                        DXMenuItem CDisableDevice = new DXMenuItem("Disable Device", OnStatusEdit);
                        e.Menu.Items.Add(CDisableDevice);
                    }
                    else
                    {
                        DXMenuItem CUnDisableDevice = new DXMenuItem("Enable Device", OnStatusEdit);
                        e.Menu.Items.Add(CUnDisableDevice);
                    }
                }
            }
        }
        //Grid Controls always exist
        private void gv_devicemain_EditFormPrepared(object sender, EditFormPreparedEventArgs e)
        {
            // The focused row's part number is the starting value against which duplicates are
            // judged.
            GridView curView = sender as GridView;
            int rowHandle = curView.FocusedRowHandle;
            string currentPN = "";
            if (rowHandle >= 0)
            {
                LibDeviceDataGrid libDevice = curView.GetRow(rowHandle) as LibDeviceDataGrid;
                currentPN = libDevice.PartNumber;
            }
            if (e.BindableControls["PartNumber"] is TextEdit pn)
            {
                // The update button is found in the edit form panel's second child control by its
                // caption, matched in either of two languages.
                SimpleButton update = e.Panel.Controls[1].Controls.OfType<SimpleButton>().FirstOrDefault(btn => btn.Text == "Update" || btn.Text == "저장");
                // The manager is given the update button, the part number editor, the device map
                // and a selector that reads each Device's PartNumber.
                _duplicateManager = new UpdateFormDuplicateManager<string, Device>(update, pn, _deviceMap, device => device.PartNumber);
                _duplicateManager.SetOriginValue(currentPN, "", "", "");

                // Every pending change to the part number is checked against the map before the
                // editor accepts it.
                pn.EditValueChanging += (s, args) =>
                {
                    _duplicateManager.CheckForDuplicate((string)args.NewValue);
                };
            }
        }

        /// <summary>
        /// When the edit form opens again, the manager left by the previous form is reset and given
        /// the part number of the row now focused; on the first opening it is still null and this
        /// is skipped.
        /// </summary>
        private void gv_devicemain_EditFormShowing(object sender, EditFormShowingEventArgs e)
        {
            if (_duplicateManager != null)
            {
                _duplicateManager.ResetToOriginalState();

                GridView curView = sender as GridView;
                int rowHandle = curView.FocusedRowHandle;
                string currentPN = "";
                if (rowHandle >= 0)
                {
                    LibDeviceDataGrid libDevice = curView.GetRow(rowHandle) as LibDeviceDataGrid;
                    currentPN = libDevice.PartNumber;
                }
                _duplicateManager.SetOriginValue(currentPN, "", "", "");
            }
        }
        #endregion

        #region Add Delete Status
        //Add Device
        private class RowInfo
        {
            public GridView View;
            public int RowHandle;
            public RowInfo(GridView view, int rowHandle)
            {
                RowHandle = rowHandle;
                View = view;
            }
        }
        private void OnControlAdded(object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            // The Tag only gates the dialog here; the clicked row handle is not used further.
            RowInfo info = item.Tag as RowInfo;

            if (info != null)
            {
                // The dialog receives the device map, and on OK its _newDevice is created.
                NewDevicePanel newDevicePanel = new NewDevicePanel(_deviceMap, _app);

                if (NewLibraryHelper.ShowFlyoutDialog(this.ParentForm as XtraForm, newDevicePanel) == DialogResult.OK)
                {
                    Device newDevice = newDevicePanel._newDevice;
                    CreateDevice(newDevice);
                }
            }
        }
        /// <summary>
        /// Sends a save request for the new device; only when the send succeeds are its revision
        /// record saved, the map updated, the grid rebuilt and the new row focused.
        /// </summary>
        public void CreateDevice(NetDataPkg.NewLibData.Device newDevice)
        {
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.PCDevice, newDevice);
            bool isOK = false;
            NetObjUtil.Send(msg, false, out isOK);

            if (isOK)
            {
                _dis = new List<DetailInfo>();
                DetailInfo di = RevisionManager.RevisionItemCreate("Device");
                if (di != null)
                    _dis.Add(di);
                RevisionManager.TotalRevisionSave(newDevice, _dis, _dbName, CollectionNames.PCDevice);


                // Dictionary.Add throws if a device with the same Id is already in the map.
                _deviceMap.Add(newDevice.Id, newDevice);
                UpdateGrid();
                var ds = gv_devicemain.DataSource as BindingList<LibDeviceDataGrid>;
                if (ds != null)
                {
                    var itemList = ds.ToList();
                    // The index is the position in the data source; GetRowHandle converts it to
                    // the row handle because sorting can move the row.
                    int index = itemList.FindIndex(w => w.Id == newDevice.Id);
                    if (index >= 0)
                    {
                        gv_devicemain.FocusedRowHandle = gv_devicemain.GetRowHandle(index);
                    }
                }
            }
        }
        //Delete Device
        private void OnDeleteRowClick(object sender, EventArgs e)
        {
            DeleteDevice();
        }
        public void DeleteDevice()
        {
            // Only the RevisionId field of the focused device is read, so its revision record can
            // be deleted in the same message as the device.
            if (XtraMessageBox.Show("Delete selected device ?", "Confirm operation", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            IMongoFields _fieldsRevisionInclude = MongoDB.Driver.Builders.Fields.Include("RevisionId");
            int rowHandle = gv_devicemain.FocusedRowHandle;
            LibDeviceDataGrid deviceRow = gv_devicemain.GetRow(rowHandle) as LibDeviceDataGrid;
            if (deviceRow == null) return;
            string _id = deviceRow.Id;
            string currentRevisionId = NetObjGetter.FindDocument<Device>(_dbName, CollectionNames.PCDevice, _id, _fieldsRevisionInclude).RevisionId;

            // Both deletions go in one message and are sent by one call.
            NetObjAdder.AddDeleteDoc(msg, _dbName, CollectionNames.PCDevice, _id);
            NetObjAdder.AddDeleteDoc(msg, _dbName, CollectionNames.PCRevision, currentRevisionId);

            bool isOK = false;
            NetObjUtil.Send(msg, false, out isOK);

            // The grid row and the map entry are removed only when the send reports success.
            if (isOK)
            {
                gv_devicemain.DeleteRow(rowHandle);
                _deviceMap.Remove(_id);
            }
        }
        //Status Edit
        private void OnStatusEdit(object sender, EventArgs e)
        {
            StatusEdit();
        }
        /// <summary>
        /// Toggles the focused device: "Live" becomes "Obsolete", and any other value becomes
        /// "Live".
        /// </summary>
        public void StatusEdit()
        {
            var libDeviceDataGrid = gv_devicemain.GetFocusedRow() as LibDeviceDataGrid;
            if (libDeviceDataGrid == null) return;

            var isLive = libDeviceDataGrid.Status;
            var isObs = isLive == "Live" ? "Obsolete" : "Live";
            if (XtraMessageBox.Show($"{(isObs == "Obsolete" ? "Disable" : "Enable")} selected device ?", "Confirm operation",
                                    MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Device selectDevice = _deviceMap[libDeviceDataGrid.Id];
            _dis = new List<DetailInfo>();
            // The revision detail records the Status field changing from the old value to the new
            // one, and it is saved before the device itself is sent.
            DetailInfo di = RevisionManager.RevisionSave("Device", "Status", isLive, isObs);
            if (di != null)
                _dis.Add(di);
            RevisionManager.TotalRevisionSave(selectDevice, _dis, _dbName, CollectionNames.PCDevice);

            selectDevice.Status = isObs;

            NetMessage msg = new NetMessage(AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.PCDevice, selectDevice);
            bool isOk = false;
            NetObjUtil.Send(msg, false, out isOk);
            gv_devicemain.RefreshData();
            _deviceMap[libDeviceDataGrid.Id].Status = isObs;
            // The grid row is a separate object from the Device, so its Status is set too.
            libDeviceDataGrid.Status = isObs;
        }
        #endregion

        /// <summary>
        /// Makes the grid read-only and removes the custom row menu; a new delegate with the same
        /// target and method is equal to the one added, so the removal takes effect.
        /// </summary>
        public void ViewerMode()
        {
            gv_devicemain.OptionsBehavior.Editable = false;
            gv_devicemain.PopupMenuShowing -= new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gv_devicemain_PopupMenuShowing);   //mouse right click disable.

        }

        /// <summary>
        /// Only Status and Type are used, through ToString, to name the sort columns, so their
        /// names must match the grid's field names.
        /// </summary>
        private enum DeviceColumn
        {
            PartNumber = 0,
            InternalNumber = 1,
            CustomerNumber = 2,
            Manufacturer = 3,
            Description = 4,
            CurrentRating = 5,
            RatedVoltage = 6,
            AllowableCurrent = 7,
            ContactResistance = 8,
            UnitResistance = 9,
            Watt = 10,
            Cost = 11,
            Weight = 12,
            Type = 13,
            Status = 14,
        }
    }
}
