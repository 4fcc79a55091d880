/*
 * Edits the standard fields of one library part (serial, part number, manufacturer, cost, subtype
 * and so on), a property tree of detailed values and, through an embedded shape panel, its symbols
 * and images, all against `_app.LibraryManager.Data`. Init must run first: it takes the
 * application object from Data, docks the property tree and shapes the form for the part type,
 * after which SetViewModel copies the record into the controls. SetDataFromUserInterface writes
 * the controls back into the record, and CheckInputData then validates that record in a fixed
 * order, leaving `customValue` set for GuideErrorLocation when a tree value is at fault.
 * SetLibraryInfo builds a cache of every library row in the grid, which the duplicate check and
 * the link popup read. RealtimeUpdateData keeps that cache and the grid in step after a save or
 * delete, and both it and OpenPopUp return early until the cache exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Mvc;
using ProjectSystem;
using CircuitDesignPresentor.Helper.Library;
using NetDataPkg;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage;
// using CircuitDesignPackage.Adaptor; (no file declares this namespace)
using CircuitDesignPackage.Library;
using CircuitDesignPackage.Document;
using Gui.Library.Event;
using CircuitDesignMain.Gui.Library.Event;
using CircuitDesignMain.Gui.Editor.Library.UC;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using LocalizationPackage;
using Localization;
using Lemonade;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input
{
    public partial class PnlPartStandardInfo : CircuitDesignPresentor.Mvc.BaseControl
    {
        #region 선언

        /// <summary>
        /// Set only in Init from Data; every other member reads LibraryManager, Localizer or
        /// AuthMgr through it, so they all assume Init has run.
        /// </summary>
        private AboveApp _app;

        /// <summary>
        /// Source of every caption and message text shown by this panel.
        /// </summary>
        private MenuLocalizer _loc;

        /// <summary>
        /// Cache of id, obsolete flag, serial number and part number for each library row, rebuilt
        /// by SetLibraryInfo; RealtimeUpdateData looks rows up in it by id.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Maps each id to part number followed by serial number, e.g. part "A12" and serial "7"
        /// give "A127"; it is the input of the duplicate check.
        /// </summary>
        private Dictionary<string, string> _datas;

        /// <summary>
        /// Content of the link popup; its LinkIds become RelationData.MatchIds when the popup
        /// closes.
        /// </summary>
        private PnlSimpleLibrary _psl;

        /// <summary>
        /// Shape panel whose SymbolMap and SymbolDocumentMap are read by the symbol and hole
        /// checks.
        /// </summary>
        private PnlShapeInfo _psi;

        #endregion

        #region 생성자

        /// <summary>
        /// Puts the shape panel into cell (0,0) of layoutPanel, above the field layout that the
        /// designer placed in row 1, and connects the popup editor to its container so that opening
        /// it builds the list and closing it stores the chosen links.
        /// </summary>
        public PnlPartStandardInfo()
        {
            InitializeComponent();

            _psi = new PnlShapeInfo();
            this.layoutPanel.Controls.Add(_psi, 0, 0);
            _psi.Dock = DockStyle.Fill;

            _psl = new PnlSimpleLibrary(this.popupCtrl_SimpleLibrary);
            this.popupEdit_SimpleLibrary.Properties.PopupControl = this.popupCtrl_SimpleLibrary;
            this.popupEdit_SimpleLibrary.QueryPopUp += popupEdit_SimpleLibrary_QueryPopUp;
            this.popupEdit_SimpleLibrary.Closed += popupEdit_SimpleLibrary_Closed;

            this.cb_SubType.SelectedIndexChanged += cb_SubType_SelectedIndexChanged;
        }

        #endregion

        #region Mvc

        /// <summary>
        /// Does nothing when Data is null, which leaves `_app` null for later calls. The property
        /// tree is moved into detailPanel here and given the library manager before the per-type
        /// layout is applied.
        /// </summary>
        public override void Init()
        {
            if (Data == null) return;

            _app = Data as AboveApp;

            _loc = _app.Localizer;

            this.detailPanel.Controls.Add(this.detailTree);
            this.detailTree.Manager = _app.LibraryManager;
            this.detailTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailTree.TabIndex = 0;
            this.detailTree.TabStop = true;

            this.InitUserInterface();

        }

        /// <summary>
        /// The base class runs first, then the controls are filled from the current record.
        /// </summary>
        public override void SetViewModel()
        {
            base.SetViewModel();

            this.InitDataToUserInterface();
        }

        /// <summary>
        /// Delegates to the shape panel, which owns its radio group.
        /// </summary>
        public override void InitViewInfo()
        {
            _psi.InitRadioGroup();
        }

        /// <summary>
        /// Replaces the record with a fresh LibraryInfo built from the same CopyId, keeps only the
        /// IsNew flag and the type, and clears the link indicator and selection; the Clear button
        /// of the link editor also lands here.
        /// </summary>
        public override void InitLibraryInfo()
        {
            if (this.Exception()) return;

            this.popupEdit_SimpleLibrary.Text = "X";
            _psl.SelectId = string.Empty;
            // Read before the replacement because the new LibraryInfo object does not carry these
            // values over.
            bool isNew = _app.LibraryManager.Data.IsNew;
            string givenType = _app.LibraryManager.Data.LibBase.Type;
            _app.LibraryManager.Data = new CircuitDesignPackage.Data.LibraryInfo(_app.LibraryManager.Data.CopyId);
            _app.LibraryManager.Data.ChangeType = false;
            _app.LibraryManager.Data.IsNew = isNew;
            _app.LibraryManager.Data.SetId();
            _app.LibraryManager.Data.SetType(givenType);

            // Joint parts start with one cavity.
            if (givenType == "Joint")
            {
                _app.LibraryManager.Data.EtcData.CavityNum = 1;
            }

            this.InitDataToUserInterface();
        }

        public override void SetFocus()
        {
            this.dataLayout.FocusHelper.FocusFirst();
        }

        /// <summary>
        /// Runs the checks in order and returns false at the first failure; some report through
        /// errProvider, some through a message box, and some also set `customValue` so
        /// GuideErrorLocation can point at the tree node. Most checks read the record rather than
        /// the controls, so control edits count only after SetDataFromUserInterface has copied
        /// them.
        /// </summary>
        public override bool CheckInputData()
        {
            if (this.Exception()) return false;

            // A record without an id fails with no message.
            if (string.IsNullOrEmpty(_app.LibraryManager.Data.LibBase.Id)) return false;

            // 검증 오류 정보 초기화
            errProvider.ClearErrors();

            string result;

            if (!CheckFrontSymbolData()) //Symbol은 정면이 없는데, 다른쪽에선 그려져 있는 경우
            {
                result = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_CheckFrontSymbol_메세지_출력);
                XtraMessageBox.Show(result);
                return false;
            }

            if (!CheckHoleData())
            {
                result = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckHoleData_메세지_출력);
                XtraMessageBox.Show(result);
                return false;
            }

            // Stored and typed values present, then no duplicate, then a real change against the
            // saved record, then value ranges; the change check and the zero-cost prompt open
            // dialogs, so this order fixes what the user sees first.
            if (!CheckNullData()) return false;

            if (!CheckDuplicatedData()) return false;

            if (!CheckChangedData()) return false;

            if (!CheckValidData()) return false;

            // Looks up the colour map keyed by "Abbreviation" and requires the record's colour to
            // exist for its type; on failure `customValue` names the ETCColor tree node.
            var custDic = CircuitDesignPresentor.Helper.Library.DBCommand.GetColorMap("Abbreviation");
            var type = _app.LibraryManager.Data.LibBase.Type;
            var color = _app.LibraryManager.Data.EtcData.Color;
            bool isValid = BoolQueries.IsExistColor(type, color, custDic);

            if (!isValid)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckInputData_메세지_출력));
                customValue = "ETCColor";
                return false;
            }

            // Range checks between paired tree values; the failing key is left in `customValue`.
            if (!this.ValidateInputValue())
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_ValidateInputValue_메세지_출력));
                return false;
            }

            bool physicalCheck = _app.LibraryManager.Data.PhysicalData.Valid();

            if (!physicalCheck)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckInputData_메세지_출력1));
                return false;
            }

            bool electricityCheck = _app.LibraryManager.Data.ElectricalData.Valid();

            if (!electricityCheck)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckInputData_메세지_출력2));
                return false;
            }

            bool etcCheck = _app.LibraryManager.Data.EtcData.Valid();

            if (!etcCheck)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckInputData_메세지_출력3));
                return false;
            }

            // A null cavity list counts as zero entries. For example CavityNum 4 with 6 cavity
            // entries fails the next check.
            int count = _app.LibraryManager.Data.CavityDatas == null ? 0 : _app.LibraryManager.Data.CavityDatas.Count;


            if (_app.LibraryManager.Data.EtcData.CavityNum < count)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckInputData_메세지_출력4));
                return false;
            }

            if (_app.LibraryManager.Data.CavityDatas != null)
            {
                bool cavityCheck = true;

                // Null entries are skipped and the loop stops at the first invalid cavity, so one
                // bad entry fails the whole check.
                foreach (CavityData item in _app.LibraryManager.Data.CavityDatas)
                {
                    if (item == null) continue;

                    cavityCheck = item.Valid();

                    if (!cavityCheck) break;
                }

                if (!cavityCheck)
                {
                    XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckInputData_메세지_출력5));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Parses cost first, so a non-numeric or empty cost sets an error and returns before any
        /// field of the record is written. Then copies the text fields, maps the obsolete check
        /// box, stores the cavity field by type, and finally reads the property tree back into the
        /// record.
        /// </summary>
        public override bool SetDataFromUserInterface()
        {
            if (this.Exception()) return false;

            double cost = 0;
            bool result = double.TryParse(te_Cost.Text,out cost);
            if (!result)
            {
                errProvider.SetError(te_Cost,_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_errProvider_SetError_숫자_형식이_잘못_되었습니다__));
                return false;
            }

            string type = _app.LibraryManager.Data.LibBase.Type;

            _app.LibraryManager.Data.LibBase.SerialNo = this.te_SerialNo.Text;
            _app.LibraryManager.Data.LibBase.PARTNo = this.te_PartNo.Text;
            _app.LibraryManager.Data.LibBase.Manufacturer = this.te_Manufacturer.Text;
            _app.LibraryManager.Data.LibBase.CustomerNo = this.te_CustomerNo.Text;
            _app.LibraryManager.Data.LibBase.Description = this.te_Description.Text;
            _app.LibraryManager.Data.LibBase.Cost = cost;
            _app.LibraryManager.Data.LibBase.SubType = this.cb_SubType.Text;
            _app.LibraryManager.Data.LibBase.Location = this.te_Location.Text;

            // Only Checked and Unchecked are mapped; an indeterminate box leaves the stored flag
            // as it was.
            if (ce_Obsolete.CheckState == CheckState.Checked)
                _app.LibraryManager.Data.LibBase.Obsolete = true;
            else if (ce_Obsolete.CheckState == CheckState.Unchecked)
                _app.LibraryManager.Data.LibBase.Obsolete = false;

            //3D인 경우에만 적용시키기..
            if (type == "Device" || type == "Housing" || type == "Terminal" || type == "Joint")
            {
                // Device and Terminal keep this number as PinNum, Housing and Joint as CavityNum;
                // text that does not parse leaves both unchanged without an error.
                int value = 0;
                result = int.TryParse(te_Cavity.Text, out value);

                if (result)
                {
                    if (type == "Device" || type == "Terminal")
                    {
                        _app.LibraryManager.Data.EtcData.PinNum = value;
                    }
                    else if (type == "Housing" || type == "Joint")
                    {
                        _app.LibraryManager.Data.EtcData.CavityNum = value;
                    }
                }
            }

            // Refresh and PostEditor commit any cell still being edited so GetTreeData reads the
            // latest tree values into the record.
            this.detailTree.Refresh();
            this.detailTree.PostEditor();

            MainFormEvent.GetTreeData(this.detailTree, _app.LibraryManager.Data, _app.LibraryManager.Data.LibBase.Type);

            return true;
        }

        /// <summary>
        /// Rebuilds the cache from the data table behind the ucNew grid, so Gui.Dataview is
        /// expected to be a ucNew whose grid source is a DataTable. When an id appears more than
        /// once only its first row is kept.
        /// </summary>
        public override void SetLibraryInfo()
        {
            if (this.Exception()) return;

            _dataTable = this.DataTable();

            _datas = new Dictionary<string, string>();

            string type = _app.LibraryManager.Data.LibBase.Type;

            ucNew uc = _app.LibraryManager.Gui.Dataview as ucNew;
            DataTable dt = uc.GridCtrl.DataSource as DataTable;

            int rows = dt.Rows.Count;

            for (int index = 0; index < rows; ++index)
            {
                DataRow row = dt.Rows[index];

                var id = row["Id"].ToString();
                var obsolete = row[CommonCol.Obsolete].ToString();
                var serialNo = row[CommonCol.SerialNo].ToString();
                var partNo = row[CommonCol.PartNo].ToString();

                if (_datas.ContainsKey(id))
                {
                    continue;
                }

                _dataTable.Rows.Add(id, obsolete, serialNo, partNo);
                _datas.Add(id, partNo + serialNo);
            }
        }

        /// <summary>
        /// "Save" adds or updates the cached row and key, and "Del" removes them; other actions
        /// leave the cache alone. When a control is passed, the grid behind it is then updated from
        /// the record: a new record is appended and selected, an existing one is rewritten in place
        /// and its detail views are reloaded.
        /// </summary>
        public override void RealtimeUpdateData(string action, Control control)
        {
            if (this.Exception()) return;

            if (_dataTable == null) return;
            if (_datas == null) return;

            string id = _app.LibraryManager.Data.LibBase.Id;
            // IsNew decides below whether the grid gets a new row or an update of an existing one.
            bool isNew = _app.LibraryManager.Data.IsNew;
            string type = _app.LibraryManager.Data.LibBase.Type;
            bool isObsolete = _app.LibraryManager.Data.LibBase.Obsolete;
            string serialNo = _app.LibraryManager.Data.LibBase.SerialNo;
            string partNo = _app.LibraryManager.Data.LibBase.PARTNo;

            DataRow foundRow = _dataTable.Rows.Find(id);

            if (action == "Save")
            {
                if (foundRow == null)
                {
                    _dataTable.Rows.Add(id, isObsolete, serialNo, partNo);
                }
                else if (foundRow != null)
                {
                    foundRow[CommonCol.Obsolete] = isObsolete;
                    foundRow[CommonCol.SerialNo] = serialNo;
                    foundRow[CommonCol.PartNo] = partNo;
                }

                // The key is recomputed on each save so a changed part or serial number replaces
                // the old pair, e.g. "A127" becoming "A128".
                if (_datas.ContainsKey(id)) _datas[id] = partNo + serialNo;
                else _datas.Add(id, partNo + serialNo);
            }
            else if (action == "Del")
            {
                if (foundRow != null)
                {
                    _dataTable.Rows.Remove(foundRow);
                }

                if (_datas.ContainsKey(id)) _datas.Remove(id);
            }

            if (control == null) return;

            ucNew ucNewControl = control as ucNew;
            var grid = ucNewControl.GridCtrl;
            var gridView = ucNewControl.GridView;
            DataTable dt = grid.DataSource as DataTable;

            if (isNew) //New => Save
            {

                DataRow panelRow = null;

                // When the grid holds exactly one row with an empty part number, that placeholder
                // row is removed and reused for the new record; otherwise a fresh row is created.
                if (dt.Rows.Count == 1)
                {
                    panelRow = dt.Rows[0];

                    var str = dt.Rows[0][CommonCol.PartNo];

                    if (string.IsNullOrEmpty(str.ToString())) dt.Rows.Remove(panelRow);
                    else panelRow = dt.NewRow();
                }
                else
                {
                    panelRow = dt.NewRow();
                }

                // Nothing is added to the grid when filling the row from the record fails.
                bool result = LibrarySetter.SetDataRow(_app.LibraryManager.Data, panelRow);

                if (!result) return;

                dt.Rows.Add(panelRow);
                grid.DataSource = dt;

                var gridView1 = grid.MainView as GridView;

                if (gridView1 == null) return;

                // The new row was appended last, so its data index is Count - 1; it is converted
                // to a view handle before it is selected and focused.
                int row = gridView1.GetRowHandle(dt.Rows.Count - 1);

                gridView1.ClearSelection();
                gridView1.SelectRow(row);
                gridView1.FocusedRowHandle = row;

                ((grid.MainView as GridView)).FocusedRowHandle = row;

            }
            else //Save
            {
                // Sets the Id column as primary key on every call so that Rows.Find can locate the
                // record's row.
                DataColumn[] keyColumn = new DataColumn[1];
                keyColumn[0] = dt.Columns["Id"];
                dt.PrimaryKey = keyColumn;

                DataRow gridRow = dt.Rows.Find(id);

                LibrarySetter.SetDataRow(_app.LibraryManager.Data, gridRow);

                // Reloads the detail, revision and shape views for the focused grid row after its
                // data changed.
                ucNewControl.SetData(gridView.FocusedRowHandle);
                ucNewControl.SetRevisionData(gridView.FocusedRowHandle);
                ucNewControl.SetShapeData(gridView.FocusedRowHandle, true);
            }
        }

        #endregion

        #region Metohd

        /// <summary>
        /// Starts from a neutral state (link item hidden, generic cavity caption, cavity and
        /// subtype disabled), then opens fields per type. Device: cavity only. Housing: link item
        /// shown, housing caption, both enabled. Joint: housing caption, subtype only. Terminal,
        /// Seal, Exterior, ETC and Element: subtype only. Any other type keeps both disabled.
        /// </summary>
        private void InitUserInterface()
        {
            if (this.Exception()) return;

            this.lci_SimpleLibrary.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            this.lci_Cavity.Text = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_Text_setting메세지);

            this.SetEnabled(false, false);

            this.SetSubTypeComboBox();

            string type = _app.LibraryManager.Data.LibBase.Type;

            if (type == "Device")
            {
                this.SetEnabled(true, false);
            }
            else if (type == "Housing")
            {
                this.lci_SimpleLibrary.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.lci_Cavity.Text = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_Text_setting메세지1);
                this.SetEnabled(true, true);
            }
            else if (type == "Joint")
            {
                this.lci_Cavity.Text = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_Text_setting메세지1);
                this.SetEnabled(false, true);
            }
            else if (type == "Terminal")
            {
                this.SetEnabled(false, true);
            }
            else if (type == "Seal")
            {
                this.SetEnabled(false, true);
            }
            else if (type == "Exterior")
            {
                this.SetEnabled(false, true);
            }
            else if (type == "ETC")
            {
                this.SetEnabled(false, true);
            }
            else if (type == "Element")
            {
                this.SetEnabled(false, true);
            }
        }

        /// <summary>
        /// Copies the current record into every control and rebuilds the property tree. The shape
        /// panel is reset and given app, id and type before its symbols and images are loaded, and
        /// shape data is loaded only where present.
        /// </summary>
        private void InitDataToUserInterface()
        {
            if (this.Exception()) return;

            this.popupEdit_SimpleLibrary.Text = "X";

            // "O" marks a record with linked entries, "X" one without.
            if (_app.LibraryManager.Data.RelationData.MatchIds.Count != 0) this.popupEdit_SimpleLibrary.Text = "O";

            // The shape panel becomes editable only when the user holds the "Edit Data Library"
            // right.
            bool enabledByAuth = _app.AuthMgr.EnabledByAuth("Edit Data Library");

            _psi.SetAvailableByAuth(enabledByAuth, false);

            _psi.DataInitialization();

            _psi.App = _app;
            _psi.Id = _app.LibraryManager.Data.LibBase.Id;
            _psi.Type = _app.LibraryManager.Data.LibBase.Type;

            _psi.InitSymbol();

            if (_app.LibraryManager.Data.Shape != null)
            {
                if (_app.LibraryManager.Data.Shape.SymbolIds != null)
                {
                    _psi.SymbolIds = _app.LibraryManager.Data.Shape.SymbolIds;

                    _psi.SetSymbolTrackBar();
                }

                if (_app.LibraryManager.Data.Shape.ImageMap != null)
                {
                    _psi.ImageMap = _app.LibraryManager.Data.Shape.ImageMap;
                    _psi.ImageIds = _app.LibraryManager.Data.Shape.ImageIds;

                    _psi.SetImageTrackBar();
                }
            }

            bool changeType = _app.LibraryManager.Data.ChangeType;

            LibraryBasis lib = _app.LibraryManager.Data.LibBase;
            PhysicalData phs = _app.LibraryManager.Data.PhysicalData;
            ElectricalData elc = _app.LibraryManager.Data.ElectricalData;
            ETCData etc = _app.LibraryManager.Data.EtcData;

            var id = lib.Id;
            var type = lib.Type;

            this.te_SerialNo.Text = lib.SerialNo;
            this.te_PartNo.Text = lib.PARTNo;
            this.te_Manufacturer.Text = lib.Manufacturer;
            this.te_CustomerNo.Text = lib.CustomerNo;
            this.te_Description.Text = lib.Description;
            this.te_Cost.Text = lib.Cost.ToString();
            // An empty subtype selects the first item, which is the blank entry for Joint,
            // Terminal, ETC and Element and the first enum value for Housing, Seal and Exterior.
            if (string.IsNullOrEmpty(lib.SubType)) cb_SubType.SelectedIndex = 0;
            else this.cb_SubType.Text = lib.SubType;
            this.te_Location.Text = lib.Location;

            if (_app.LibraryManager.Data.LibBase.Obsolete) ce_Obsolete.CheckState = CheckState.Checked;
            else if (!_app.LibraryManager.Data.LibBase.Obsolete) ce_Obsolete.CheckState = CheckState.Unchecked;

            this.te_Rev.Text = lib.Rev;

            // Types not listed below show an empty cavity field; Terminal and Joint always show 1
            // whatever is stored.
            this.te_Cavity.Text = string.Empty;

            if (type == "Device")
            {
                this.te_Cavity.Text = etc.PinNum.ToString();
            }
            else if (type == "Housing")
            {
                this.te_Cavity.Text = etc.CavityNum.ToString();
            }
            else if (type == "Terminal")
            {
                this.te_Cavity.Text = "1";
            }
            else if (type == "Joint")
            {
                this.te_Cavity.Text = "1";
            }

            // A type change drops any link selection.
            if (changeType)
            {
                this.popupEdit_SimpleLibrary.Text = "X";
                _psl.SelectId = string.Empty;
            }


            //3D파라미터설정

            this.detailTree.DataSource = null;

            // The tree list is built from the record and type; for Joint the cavity rows are then
            // generated from that list and the record.
            BindingList<CircuitDesignPackage.Data.PropertyData> bindingList = CircuitDesignPresentor.Helper.Library.PropertyTreeData.GetTreeListData(_app.LibraryManager.Data, type,true);

            if (type == "Joint")
            {
                PropertyTreeEvent.AutoCavity(bindingList, _app.LibraryManager.Data);
            }

            // Removing each handler before adding it keeps repeated calls from attaching the same
            // handler twice.
            this.detailTree.ShowingEditor -= detailTree_ShowingEditor;
            this.detailTree.CustomNodeCellEdit -= detailTree_CustomNodeCellEdit;
            this.detailTree.MouseClick -= PropertyTreeEvent.treeList_MouseClick;

            this.detailTree.ShowingEditor += detailTree_ShowingEditor;
            this.detailTree.CustomNodeCellEdit += detailTree_CustomNodeCellEdit;

            this.detailTree.MouseClick += PropertyTreeEvent.treeList_MouseClick;

            this.detailTree.DataSource = bindingList;

            if(detailTree.Columns["Properties"] != null) this.detailTree.Columns["Properties"].OptionsColumn.AllowEdit = false;

            // Stored as "id,type"; CustomNodeCellEdit splits it on the comma and reads the type.
            this.detailTree.Tag = id + "," + type;

            // Opens the tree on the PhysicalSize node with the Value column ready for editing.
            this.detailTree.FocusedNode = this.detailTree.FindNodeByFieldValue("ID", "PhysicalSize");

            this.detailTree.FocusedColumn = this.detailTree.Columns["Value"];

            this.detailTree.ExpandAll();
        }

        /// <summary>
        /// Only the cavity editor and the subtype list are switched here; all other fields stay as
        /// the designer set them.
        /// </summary>
        private void SetEnabled(bool cavityEnable, bool subTypeEnable)
        {
            this.te_Cavity.Enabled = cavityEnable;
            this.cb_SubType.Enabled = subTypeEnable;
        }

        /// <summary>
        /// Fills the subtype list with the enum names for the type. Joint, Terminal, ETC and
        /// Element get a leading blank item so "no subtype" can be chosen; Housing, Seal and
        /// Exterior do not, and other types get an empty list. Names are stored as text, which is
        /// why CheckValidData compares against PlugType.Line.ToString().
        /// </summary>
        private void SetSubTypeComboBox()
        {
            Array values = null;

            this.cb_SubType.Properties.Items.Clear();

            string type = _app.LibraryManager.Data.LibBase.Type;

            if (type == "Housing")
            {
                values = System.Enum.GetValues(typeof(PlugType));
            }

            if (type == "Joint")
            {
                this.cb_SubType.Properties.Items.Add(string.Empty);
                values = System.Enum.GetValues(typeof(JointType));
            }

            if (type == "Terminal")
            {
                this.cb_SubType.Properties.Items.Add(string.Empty);
                values = System.Enum.GetValues(typeof(TerminalType));
            }

            if (type == "Seal")
            {
                values = System.Enum.GetValues(typeof(SealType));
            }

            if (type == "Exterior")
            {
                values = System.Enum.GetValues(typeof(ExteriorType));
            }

            if (type == "ETC")
            {
                this.cb_SubType.Properties.Items.Add(string.Empty);
                values = System.Enum.GetValues(typeof(EtcType));
            }

            if (type == "Element" )
            {
                this.cb_SubType.Properties.Items.Add(string.Empty);
                values = System.Enum.GetValues(typeof(ElementType));
            }

            if (values == null) return;

            foreach (object value in values) this.cb_SubType.Properties.Items.Add(value.ToString());

        }

        private void SetSpecialCase()
        {
        }

        /// <summary>
        /// Returns until SetLibraryInfo has built the cache. Each call clears the container, gives
        /// the list the cache and a copy of the current links in a new list, and adds it back, so
        /// the record's links change only when the popup closes.
        /// </summary>
        private void OpenPopUp(PopupContainerEdit editor)
        {
            if (_dataTable == null) return;

            editor.Properties.ShowPopupCloseButton = false;

            editor.Properties.PopupFormSize = new Size(400, 600);
            editor.Properties.PopupFormMinSize = new Size(400, 600);

            PopupContainerControl cont = this.popupCtrl_SimpleLibrary;

            cont.Controls.Clear();

            List<string> ids = new List<string>();
            ListUtil.Copy(_app.LibraryManager.Data.RelationData.MatchIds, ids);

            _psl.SetDataTable(_dataTable, ids);
            _psl.SetDataInGridControl();
            _psl.Dock = System.Windows.Forms.DockStyle.Fill;
            cont.Controls.Add(_psl);
        }

        /// <summary>
        /// Applies only to Connector and Housing. When the Side or Rear view holds any symbol, the
        /// Front view must exist and hold at least one; for example one Side symbol and no Front
        /// entry fails.
        /// </summary>
        private bool CheckFrontSymbolData()
        {
            Dictionary<SymbolViewType, Dictionary<int, Pair<string, ZenbeNex.BasicFigureContainer>>> symbols = _psi.SymbolMap;

            var type = _app.LibraryManager.Data.LibBase.Type;

            if (type != "Connector" && type != "Housing") return true;

            bool nonFrontYes = false;

            foreach (var key in symbols.Keys)
            {
                if (key == SymbolViewType.Side)
                {
                    if (symbols[SymbolViewType.Side].Count > 0) nonFrontYes = true;
                }

                if (key == SymbolViewType.Rear)
                {
                    if (symbols[SymbolViewType.Rear].Count > 0) nonFrontYes = true;
                }
            }

            if (nonFrontYes)
            {
                if (!symbols.ContainsKey(SymbolViewType.Front)) return false;

                var value = symbols[SymbolViewType.Front];

                if (value.Count == 0) return false;
            }


            return true;
        }

        /// <summary>
        /// With no symbol documents it passes. Otherwise every non-null document must have exactly
        /// CavityNum holes: CavityNum 4 and a document with 3 holes fails.
        /// </summary>
        private bool CheckHoleData()
        {
            if (_psi.SymbolDocumentMap.Count == 0) return true;

            int core = _app.LibraryManager.Data.EtcData.CavityNum;

            SymbolDocument document;

            foreach (var rotation in _psi.SymbolDocumentMap.Keys)
            {
                document = _psi.SymbolDocumentMap[rotation];

                if (document == null) continue;

                if (core != document.Holes.Count) return false;
            }

            return true;
        }

        /// <summary>
        /// Serial and part number must be non-empty both in the record and in the control. The
        /// cavity field is required only for Device and Housing, and a subtype only for Housing and
        /// Exterior.
        /// </summary>
        private bool CheckNullData()
        {
            var type = _app.LibraryManager.Data.LibBase.Type;
            var serialNo = _app.LibraryManager.Data.LibBase.SerialNo;
            var partNo = _app.LibraryManager.Data.LibBase.PARTNo;

            //이 영역에선 Control에서 읽어오는 값은 구분없이 사용해야함!

            //Serial No
            if (string.IsNullOrEmpty(serialNo) || string.IsNullOrEmpty(this.te_SerialNo.Text))
            {
                errProvider.SetError(this.te_SerialNo,_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckNullData_errProvider_SetError_Serial_No는_필수_입력사항입니다_));
                return false;
            }

            //Part No
            if (string.IsNullOrEmpty(partNo) || string.IsNullOrEmpty(this.te_PartNo.Text))
            {
                errProvider.SetError(this.te_PartNo, _loc.GetCaption(MenuStrings.CheckNullDataPartNo_ERr_Msg));
                return false;
            }

            if (string.IsNullOrEmpty(this.te_Cavity.Text))
            {
                if (type == "Device")
                {
                    errProvider.SetError(this.te_Cavity, _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckNullData_errProvider_SetError_핀_개수는_필수_입력사항입니다__1___9999사이의_값을_입력해주세요_));
                    return false;
                }
                
                if (type == "Housing")
                {
                    errProvider.SetError(this.te_Cavity, _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckNullData_errProvider_SetError_Cavity_개수는_필수_입력사항입니다_an_error_occurred_while_processing_the_requested_method_));
                    return false;
                }
            }

            var subType = _app.LibraryManager.Data.LibBase.SubType;

            if (string.IsNullOrEmpty(subType) || string.IsNullOrEmpty(this.cb_SubType.Text))
            {
                if (type == "Housing" || type == "Exterior")
                {
                    errProvider.SetError(this.cb_SubType, _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckNullData_errProvider_SetError_리스트에서_값을_선택하세요));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// `_datas` and the record go to BoolQueries; a true result means the part and serial
        /// number pair already exists, and the error is shown on the part number field.
        /// </summary>
        private bool CheckDuplicatedData()
        {
            var library = _datas;

            bool result = BoolQueries.DuplicatedLibraryData(library, _app.LibraryManager.Data.LibBase);

            if (result)
            {
                errProvider.SetError(this.te_PartNo,_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckDuplicatedData_errProvider_SetError_동일한_Part_No와_Serial_No가_이미_존재합니다__변경후_저장하십시오_));
                return false;
            }

            return true;
        }

        /// <summary>
        /// A record not yet in the database passes. Otherwise the stored record is compared with
        /// the current one, and image ids count as changed when the counts differ or any current id
        /// is missing from the stored list, e.g. stored [a,b] against current [b,c]. An unchanged
        /// record shows a "no change" message and fails.
        /// </summary>
        private bool CheckChangedData()
        {
            var id = _app.LibraryManager.Data.LibBase.Id;
            var type = _app.LibraryManager.Data.LibBase.Type;

            LibraryInfo libData = DBCommand.GetAllDataById(id, type);

            if (libData == null) return true;

            bool imageIdIsChange = false;

            List<string> ids = DBCommand.GetImageIds(id);

            if (this._app.LibraryManager.Data.Shape == null || this._app.LibraryManager.Data.Shape.ImageIds == null)
            {
                if (ids.Count > 0) imageIdIsChange = true;
            }
            else
            {
                if (ids.Count != this._app.LibraryManager.Data.Shape.ImageIds.Count) imageIdIsChange = true;

                foreach(var imageId in this._app.LibraryManager.Data.Shape.ImageIds)
                {
                    if(!ids.Contains(imageId)) imageIdIsChange = true;
                }
            }
        
            if (libData.Equal(_app.LibraryManager.Data) && !imageIdIsChange)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoCheckChangedData_errProvider_SetError_변경사항_없음_));
                return false;
            }

            return true;
        }

        /// <summary>
        /// A cost of zero asks for confirmation and fails unless the user presses OK; a negative
        /// cost is an error. Device pin counts and Housing cavity counts must not be negative.
        /// </summary>
        private bool CheckValidData()
        {
            double cost = _app.LibraryManager.Data.LibBase.Cost;

            if (cost == 0)
            {
                string msg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfo_CostCheck_메세지_출력);
                DialogResult result = XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result != System.Windows.Forms.DialogResult.OK) return false;
            }

            if (cost < 0)
            {
                errProvider.SetError(te_Cost,_loc.GetCaption(MenuStrings.CheckValidDataCost_error));
                return false;
            }

            string type = _app.LibraryManager.Data.LibBase.Type;

            if (type == "Device")
            {
                if (_app.LibraryManager.Data.EtcData.PinNum < 0)
                {
                    errProvider.SetError(te_Cavity,_loc.GetCaption(MenuStrings.CheckValidDataPinNum_Err_Msg));
                    return false;
                }
            }
            else if (type == "Housing")
            {
                if (_app.LibraryManager.Data.EtcData.CavityNum < 0)
                {
                    errProvider.SetError(te_Cavity, _loc.GetCaption(MenuStrings.CheckValidData_Err_Msg));
                    return false;
                }

                //2010.05.21 Plug line도 Distortion 있어서, housing check 함!
                if (_app.LibraryManager.Data.LibBase.SubType == CircuitDesignPackage.Data.PlugType.Line.ToString())
                {
                    // A Housing with subtype Line must have exactly one cavity; 2 fails with the
                    // cavity error.
                    if (_app.LibraryManager.Data.EtcData.CavityNum != 1)
                    {
                        errProvider.SetError(te_Cavity, _loc.GetCaption(MenuStrings.CheckValidData_Err_Msg));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks every pair without stopping, so `customValue` ends with the last failure only.
        /// For example low temperature 80 over high 60 together with MinCSA 2 over MaxCSA 1 leaves
        /// "PhysicalMaxCSA".
        /// </summary>
        private bool ValidateInputValue()
        {
            bool valid = true;

            if (_app.LibraryManager.Data.PhysicalData.AllowableLowTemp > _app.LibraryManager.Data.PhysicalData.AllowableHighTemp)
            {
                valid = false;

                customValue = "PhysicalAllowableHighTemp";
            }

            if (_app.LibraryManager.Data.PhysicalData.SQ_L > _app.LibraryManager.Data.PhysicalData.SQ_H)
            {
                valid = false;

                customValue = "PhysicalSQ_H";
            }

            if (_app.LibraryManager.Data.PhysicalData.MinOutSideDiameter > _app.LibraryManager.Data.PhysicalData.MaxOutSideDiameter)
            {
                valid = false;

                customValue = "PhysicalMaxOutSideDiameter";
            }

            if (_app.LibraryManager.Data.PhysicalData.MinCSA > _app.LibraryManager.Data.PhysicalData.MaxCSA)
            {
                valid = false;

                customValue = "PhysicalMaxCSA";
            }

            if (_app.LibraryManager.Data.CavityDatas != null)
            {
                foreach (CavityData item in _app.LibraryManager.Data.CavityDatas)
                {
                    if (item == null) continue;

                    if (item.AllowLowDiameter > item.AllowHighDiameter)
                    {
                        valid = false;

                        // Builds the cavity node id from the cavity number, e.g. cavity 3 gives
                        // "Cavity3cavityAllowHighDiameter".
                        customValue = "Cavity" + item.CavityNo + "cavityAllowHighDiameter";
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Focuses the tree node whose ID equals `customValue` and sets a matching error on the
        /// Value column. If no node is found it returns before clearing, so `customValue` is still
        /// set for the next call.
        /// </summary>
        public override void GuideErrorLocation()
        {
            if (customValue == null) return;

            TreeListNode selectedNode = this.detailTree.FindNodeByFieldValue("ID", customValue);

            if (selectedNode == null) return;

            string errorMsg = string.Empty;

            if (customValue.ToString() == "PhysicalAllowableHighTemp") errorMsg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoGuideErrorLocation_errorMsg_할당만료_온도1);
            else if (customValue.ToString() == "PhysicalSQ_H") errorMsg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoGuideErrorLocation_errorMsg_유연성2);
            else if (customValue.ToString() == "PhysicalMaxOutSideDiameter") errorMsg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoGuideErrorLocation_errorMsg_외경3);
            else if (customValue.ToString() == "PhysicalMaxCSA") errorMsg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoGuideErrorLocation_errorMsg_도체면적4);
            else if (customValue.ToString().Contains("cavityAllowHighDiameter")) errorMsg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoGuideErrorLocation_errorMsg_할당만료_최대5);
            else if (customValue.ToString() == "ETCColor") errorMsg = _loc.GetCaption(MenuStrings.CircuitDesignMainGuiEditorLibraryUIMvcInputPartStandardInfoGuideErrorLocation_errorMsg_올바른_색상6);

            this.detailTree.SetFocusedNode(selectedNode);
            this.detailTree.SetColumnError(this.detailTree.Columns["Value"], errorMsg);

            //처음에만 체크하고 수정할 일이 없어서, Tag는 set해주지 않음에 유의할 것!

            customValue = null;
        }

        #endregion

        #region 이벤트 핸들러

        private void cb_SubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSpecialCase();
        }

        /// <summary>
        /// Builds the popup content just before the popup opens.
        /// </summary>
        private void popupEdit_SimpleLibrary_QueryPopUp(object sender, CancelEventArgs e)
        {
            PopupContainerEdit edit = sender as PopupContainerEdit;
            this.OpenPopUp(edit);
        }

        /// <summary>
        /// Replaces the record's links with a new list filled from the popup, then updates the
        /// indicator on the owning editor.
        /// </summary>
        private void popupEdit_SimpleLibrary_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            if (this.Exception()) return;

            _app.LibraryManager.Data.RelationData.MatchIds = new List<string>();
            _app.LibraryManager.Data.RelationData.MatchIds.AddRange(_psl.LinkIds);

            this.popupCtrl_SimpleLibrary.OwnerEdit.Text = "X";

            if (_psl.LinkIds.Count != 0) this.popupCtrl_SimpleLibrary.OwnerEdit.Text = "O";
        }

        /// <summary>
        /// "Clear" resets the whole record through InitLibraryInfo, not just its links; "Refresh"
        /// rebuilds the library cache. Either closes an open popup, and buttons without a tag are
        /// ignored.
        /// </summary>
        private void popupEdit_SimpleLibrary_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            object tag = e.Button.Tag;

            if (tag == null) return;

            if (tag.ToString() == "Clear")
            {
                this.InitLibraryInfo();

                if (this.popupEdit_SimpleLibrary.IsPopupOpen) this.popupEdit_SimpleLibrary.ClosePopup();

            }

            if (tag.ToString() == "Refresh")
            {
                this.SetLibraryInfo();

                if (this.popupEdit_SimpleLibrary.IsPopupOpen) this.popupEdit_SimpleLibrary.ClosePopup();
            }
        }

        /// <summary>
        /// Space builds the list and opens the popup from the keyboard.
        /// </summary>
        private void popupEdit_SimpleLibrary_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                PopupContainerEdit editor = this.popupEdit_SimpleLibrary;
                this.OpenPopUp(editor);
                editor.ShowPopup();
            }
        }

        /// <summary>
        /// Clears the cancel flag first, then blocks editing of group headers and structural rows
        /// such as cavity, pin and part numbers; for Wire parts material and color are also locked.
        /// </summary>
        private void detailTree_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeList tree = sender as TreeList;

            if (tree == null) return;

            if (tree.FocusedNode == null) return;

            object propertiesObj = tree.FocusedNode.GetValue("Properties");

            if (propertiesObj == null) return;

            e.Cancel = false;

            string properties = propertiesObj.ToString();

            if (properties == CommonCol.PropertyPhysical ||
                properties == CommonCol.PropertyElectrical ||
                properties == CommonCol.PropertyEtc ||
                properties == CommonCol.PropertyCavities ||
                properties == CommonCol.PropertyPins ||
                properties == CommonCol.PropertySubPart ||
                properties == CommonCol.PropertySubPartNo ||
                properties == CommonCol.PropertyPartType ||
                properties == CommonCol.Cavity ||
                properties == CommonCol.CavityNo ||
                properties == CommonCol.OutsideDiameter ||
                properties == CommonCol.Diameter ||
                properties == CommonCol.Pin ||
                properties == CommonCol.PinNo ||
                properties == CommonCol.Type ||
                properties == CommonCol.PartNo ||
                properties == CommonCol.CSA ||
                properties == CommonCol.SQ ||
                properties == CommonCol.AWG ||
                properties == CommonCol.WaterProof)
            {
                e.Cancel = true;
            }

            if (_app.LibraryManager.Data.LibBase.Type == "Wire")
            {
                if (properties == CircuitDesignPackage.Data.CommonCol.Material ||
                    properties == CircuitDesignPackage.Data.CommonCol.Color) e.Cancel = true;
            }
        }

        /// <summary>
        /// Only the Value column is customized, and column 0 of the node gives the property name.
        /// Each call creates a new editor: fixed-choice lists for Unit, Plate and SealType, and a
        /// numeric mask for measurement fields.
        /// </summary>
        private void detailTree_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            TreeList tree = sender as TreeList;

            if (tree == null) return;

            if (e.Column.FieldName != "Value") return;

            object propertiesObj = e.Node.GetValue(0);

            if (propertiesObj == null) return;

            string properties = propertiesObj.ToString();


            if (properties == CommonCol.Unit)
            {
                var hitInfo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();

                hitInfo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                hitInfo.Items.Add(string.Empty);

                // The unit list depends on the type part of the "id,type" tag: Wire offers M and
                // mm, any other type EA and Kg. Without a tag only the blank item is offered.
                if (tree.Tag != null)
                {
                    string[] info = tree.Tag.ToString().Split(',');

                    if (info[1] == "Wire")
                    {
                        hitInfo.Items.Add("M");
                        hitInfo.Items.Add("mm");
                    }
                    else
                    {
                        hitInfo.Items.Add("EA");
                        hitInfo.Items.Add("Kg");
                    }
                }

                e.RepositoryItem = hitInfo;
            }

            if (properties == CommonCol.Plate)
            {
                var hitInfo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();

                hitInfo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                hitInfo.Items.Add(string.Empty);
                hitInfo.Items.Add("*");
                hitInfo.Items.Add("@");
                hitInfo.Items.Add("B");
                hitInfo.Items.Add("U");

                e.RepositoryItem = hitInfo;
            }

            if (properties == CommonCol.SealType)
            {
                var hitInfo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                // A seal type choice updates the waterproof values in the tree.
                hitInfo.SelectedIndexChanged += ppcb_SelectedIndexChanged;

                hitInfo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                hitInfo.Items.Add(string.Empty);
                hitInfo.Items.Add("W");
                hitInfo.Items.Add("P");

                e.RepositoryItem = hitInfo;
            }

            if (properties == CommonCol.Size ||
                properties == CommonCol.Weight ||
                properties == CommonCol.LowTempRange ||
                properties == CommonCol.HighTempRange ||
                properties == CommonCol.LowHumidityRange ||
                properties == CommonCol.HighHumidityRange ||
                properties == CommonCol.WaterProofCapability ||
                properties == CommonCol.Thickness ||
                properties == CommonCol.Width ||
                properties == CommonCol.Height ||
                properties == CommonCol.Depth ||
                properties == CommonCol.SpecificWeight ||
                properties == CommonCol.InsulatedThickness ||
                properties == CommonCol.CurrentRating ||
                properties == CommonCol.ContactResisTance ||
                properties == CommonCol.InsulationResistance ||
                properties == CommonCol.DieletricStriength ||
                properties == CommonCol.RatedVoltage ||
                properties == CommonCol.VoltageDrop ||
                properties == CommonCol.ConductorResistance ||
                properties == CommonCol.AllowableCurrent ||
                properties == CommonCol.Watt ||
                properties == CommonCol.AllowHighDiameter ||
                properties == CommonCol.AllowLowDiameter ||
                properties == CommonCol.InsertionForce ||
                properties == CommonCol.InsertionSound ||
                properties == CommonCol.SQ ||
                properties == CommonCol.SQ_L ||
                properties == CommonCol.SQ_H ||
                properties == CommonCol.JCSA ||
                properties == CommonCol.MaxDiameter ||
                properties == CommonCol.StandardLength ||
                properties == CommonCol.MinOutSideDiameter ||
                properties == CommonCol.MaxOutSideDiameter ||
                properties == CommonCol.MinCSA ||
                properties == CommonCol.MaxCSA ||
                properties == CommonCol.Strip)
            {
                var hitInfo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                hitInfo.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                hitInfo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // Allows up to thirteen digits before the point and up to eleven after it, and the
                // mask is also used to display the value.
                hitInfo.Mask.EditMask = "############0.#########0";
                hitInfo.Mask.UseMaskAsDisplayFormat = true;
                hitInfo.Name = properties;
                e.RepositoryItem = hitInfo;
            }
        }

        void ppcb_SelectedIndexChanged(object sender, EventArgs e)
        {
            PropertyTreeEvent.SetWaterproof(this.detailTree);
        }

        /// <summary>
        /// Each edit that parses as an integer writes CavityNum at once, whatever the type, so
        /// CheckHoleData sees the typed count before SetDataFromUserInterface runs; text that does
        /// not parse keeps the previous value.
        /// </summary>
        private void te_Cavity_EditValueChanged(object sender, EventArgs e)
        {
            int cavuty = 0;
            bool result = int.TryParse(te_Cavity.Text, out cavuty);

            if (result) _app.LibraryManager.Data.EtcData.CavityNum = cavuty;
        }
    }

    #endregion
}
