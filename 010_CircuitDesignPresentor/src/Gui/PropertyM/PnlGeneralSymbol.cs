/*
 * Edits the properties of a symbol document, or of one selected pin, through a key/value grid and
 * two pin-table grids, and turns the edits into actions. Do finds the enclosing PnlPropertyMainTab
 * and copies the document's device entity and schematic connection into cache fields. It then
 * fills the grid rows for either the document (no figures) or a single pin figure, and rebuilds
 * both pin tables from the cache. Grid edits land in the bound lists _evm, _pvmOn and _pvmOff, and
 * each edit calls the parent's IsChanged. IsChanged compares those lists with the stored entities,
 * and Save turns them into entity and figure actions passed to
 * PropertyUpdateFactory.AddEtcActions; Do must run first, because every later step reads the
 * fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraLayout.Utils;
using DevExpress.LookAndFeel;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
// using Lemonade.Utility; (no file declares this namespace)
using GuiLabs.Undo;
using CircuitDesignPackage;
using System.Drawing;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using Lemonade.Mathmatics;
using LocalizationPackage;
using Localization;


namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Implements the IPropertyPnl contract (InitUISettings, Do, IsChanged, Save, Clear). Its
    /// parent tab drives it, and its grid events report back through _parent.IsChanged.
    /// </summary>
    public class PnlGeneralSymbol : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
    {
        #region Variable
        /// <summary>
        /// Set on every Do by walking up the control tree. Do returns false when no such ancestor
        /// exists, and the grid handlers call IsChanged on it without a null check.
        /// </summary>
        private PnlPropertyMainTab _parent;                     // General Symbol 가 포함되는 Parent
        /// <summary>
        /// Starts as the out-of-range value -1 so the first SetDocumentContents always loads
        /// _dbTable. It is updated only when an entity type is found, so a type with no library is
        /// looked up again on the next call.
        /// </summary>
        private SymbolType _oldSymbolType;                      // Symbol 타입 변경에 따른 Combobox 상태 갱신을 위한 변수

        /// <summary>
        /// Stored by Do; Save, IsChanged, the pin helpers and the null checks all read the design,
        /// its SymDocument and its Presentor from here.
        /// </summary>
        private ICircuitDesign _design;                          // Property 화면에서 현재 설정된 Design
        /// <summary>
        /// A list copy of the values passed to Do. A count of zero means document mode and a count
        /// of one means pin mode in IsChanged, Save and CacheDataUpdate.
        /// </summary>
        private List<IFigure> _figures;                          // Property 화면에서 현재 설정된 Figures
        /// <summary>
        /// Looked up only with Rows.Find, which in System.Data requires the table to have a primary
        /// key. It is null when the symbol type has no matching entity type.
        /// </summary>
        private DataTable _dbTable;                             // Symbol 의 Lib Id 에 대한 정보를 담고 있는 DataTable   
        private Localization.MenuLocalizer _lz;

        /// <summary>
        /// Keyed by the displayed reference number, so two library ids that show the same reference
        /// number (including the empty string when _dbTable is null) keep only the last id.
        /// </summary>
        private Dictionary<string, string> _selectedLibIds;     // 화면에 표시되는 Combobox 에 표시되는 Reference No 와 실제 Key 인 Lib ID 를 연결해 주는 Dictionary
        /// <summary>
        /// Each row has a PrimaryKey such as "Name" or "PinName". Save and UpdatePin build
        /// dictionaries from it with ToDictionary, so the keys in one list must be unique.
        /// </summary>
        private BindingList<EntityViewManager> _evm;            // General Symbol tab 에 표시되는 Row 와 연동하는 데이터
        /// <summary>
        /// Row order matches _cacheDevEnt.OnPinTable after SetPinTableContents. IsChangedPinTable
        /// compares the two lists index by index, so rows must not be reordered relative to the
        /// cache.
        /// </summary>
        private BindingList<PinTableViewManager> _pvmOn;      // PNL Symbol tab 에 표시되는 Row 와 연동하는 데이터
        /// <summary>
        /// The off-table counterpart of _pvmOn, paired index by index with
        /// _cacheDevEnt.OffPinTable.
        /// </summary>
        private BindingList<PinTableViewManager> _pvmOff;     // PNL Symbol tab 에 표시되는 Row 와 연동하는 데이터       

        private DateTime lastPressTime;                         // Listview 1ms 연타 보정을 위한 검사 시간
        /// <summary>
        /// Working copy of the device entity, rebuilt on each Do. Its pin-table lists are replaced
        /// by UpdatePinTable and its Name by CacheDataUpdate before Save builds a new DeviceEntity
        /// from it.
        /// </summary>
        private DeviceEntity _cacheDevEnt;                      // General Symbol 의 Entity 정보 캐쉬
        /// <summary>
        /// Either a new SchmConn carrying the document id, or the very instance returned by
        /// SchematicConnMgr. In the second case, changes to its FollowTexts change that stored
        /// object too.
        /// </summary>
        private SchmConn _cacheDevSchm;                         // General Symbol 의 Connectivity 정보 캐쉬
        /// <summary>
        /// Created once and reused for every pin pick; Do fills it before each ShowDialog.
        /// </summary>
        private FrmPropertyDataSelector _dataSelector;			// PNL Symbol 에 의해 Shoe되는 Dialog
        #endregion

        /// <summary>
        /// 생성    
        /// </summary>
        public PnlGeneralSymbol()
        {
            // Must come first: the event wiring and UI setup below touch grid views and repository
            // items that only exist after the designer code has run.
            InitializeComponent();

            // No real SymbolType equals this value, so the "type changed" test in
            // SetDocumentContents is true on the first load.
            _oldSymbolType = (SymbolType)(-1);
            _lz = LocalizerUtil.GetMenuLocalizer();
            _dataSelector = new FrmPropertyDataSelector();

            _selectedLibIds = new Dictionary<string, string>();
            _evm = new BindingList<EntityViewManager>();
            _pvmOn = new BindingList<PinTableViewManager>();
            _pvmOff = new BindingList<PinTableViewManager>();

            // Handlers are attached once per instance; Do may run many times without adding them
            // again.
            InitEventSettings();
            // Relies on InitializeComponent having already put one button into
            // pintableRepoItemButtonEdit, because InitUIGcPinTable configures Buttons[1].
            InitUISettings();
        }

        #region Set Event Settings
        /// <summary>
        /// GridView Control 에 대한 이벤트를 등록한다
        /// </summary>
        private void InitEventSettings()
        {
            // The general grid shows every property in a single Value column, so the editor is
            // chosen per row from the row's PrimaryKey.
            GvGenSymbolData.CustomRowCellEdit += new CustomRowCellEditEventHandler(GvGenSymbolData_CustomRowCellEdit);
            // Cancels editing for rows that are display-only, based on the focused column and row
            // key.
            GvGenSymbolData.ShowingEditor += new System.ComponentModel.CancelEventHandler(GvGenSymbolData_ShowingEditor);

            // Both pin grids share one handler, which selects the editor by column name only.
            GvOnPinTable.CustomRowCellEdit += new CustomRowCellEditEventHandler(GvPinTable_CustomRowCellEdit);
            GvOffPinTable.CustomRowCellEdit += new CustomRowCellEditEventHandler(GvPinTable_CustomRowCellEdit);

            // Copies the chosen library's catalog fields into the display rows; the other three
            // combo handlers have empty bodies.
            this.libraryIdsRepoItemComboBox.SelectedIndexChanged += new EventHandler(libraryIdsRepoItemComboBox_SelectedIndexChanged);
            this.viewTypeRepoItemComboBox.SelectedIndexChanged += new EventHandler(viewTypeRepoItemComboBox_SelectedIndexChanged);
            this.categoryRepoItemComboBox.SelectedIndexChanged += new EventHandler(categoryRepoItemComboBox_SelectedIndexChanged);
            this.pinTypeRepoItemComboBox.SelectedIndexChanged += new EventHandler(pinTypeRepoItemComboBox_SelectedIndexChanged);

            // Header buttons on the pin tab control add, delete or clear rows of whichever pin
            // table page is selected.
            TcPinTable.CustomHeaderButtonClick += PinTableButtonClick;
        }
        #endregion

        #region IPropertyPnl 구현

        #region Init UI Settings
        /// <summary>
        /// PNL Symbol 탭의 해당하는 GridView Control 에 대한 정보를 화면 상에 표시한다
        /// </summary>
        public void InitUISettings()
        {
            // Only the pin-table button editor needs code-side setup; every other editor comes
            // from the designer and resources.
            InitUIGcPinTable();
        }

        /// <summary>
        /// GridView Control 의 DataRow 에 대한 기본 정보를 화면상에 표시한다
        /// </summary>
        private void InitUIGcPinTable()
        {
            #region Pin Table
            // Fixes the preferred column width used when the grid best-fits the Pins column.
            pintableRepoItemButtonEdit.BestFitWidth = 200;
            // Adds a second button next to the one from InitializeComponent, so the editor has
            // exactly two buttons, indexed 0 and 1 below.
            pintableRepoItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]  { new DevExpress.XtraEditors.Controls.EditorButton() });
            pintableRepoItemButtonEdit.LookAndFeel.UseDefaultLookAndFeel = true;
            pintableRepoItemButtonEdit.LookAndFeel.Style = LookAndFeelStyle.Skin;
            pintableRepoItemButtonEdit.ButtonsStyle = BorderStyles.Office2003;
            pintableRepoItemButtonEdit.BorderStyle = BorderStyles.Default;
            pintableRepoItemButtonEdit.TextEditStyle = TextEditStyles.Standard;
            pintableRepoItemButtonEdit.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            // Index 0 of imageCollection1 is the image keyed "add.png" in InitializeComponent.
            pintableRepoItemButtonEdit.Buttons[0].Image = imageCollection1.Images[0];
            // The Tag string is what pintableRepoItemButtonEdit_ButtonClick compares against to
            // open the pin selector.
            pintableRepoItemButtonEdit.Buttons[0].Tag = "Add";
            pintableRepoItemButtonEdit.Buttons[1].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            // Index 1 is the image keyed "cancel.png".
            pintableRepoItemButtonEdit.Buttons[1].Image = imageCollection1.Images[1];
            // The "Clear" tag empties the focused row's Pins text in the button-click handler.
            pintableRepoItemButtonEdit.Buttons[1].Tag = "Clear";
            #endregion
        }
        #endregion

        #region IsDo
        /// <summary>
        /// PnlGeneralMain 에서 IPropertyPnl.Do() 를 호출했을 때 PNL Symbol 을 표시하는 Tabpage 에 대해 수행해야할 작업을 정의한다
        /// </summary>
        /// <param name="design">Symbol Document</param>
        /// <param name="figures">Symbol 방에 선택된 Figure 목록</param>
        public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
        {
            // Parent 가 있는지 확인
            _parent = FindParent(this);
            // Without a PnlPropertyMainTab ancestor nothing is loaded, and later calls still see
            // the previous _design and _figures.
            if (_parent == null) return false;

            _design = design;
            // Takes a snapshot of the selection as a list, so later changes to the caller's
            // dictionary do not affect IsChanged or Save.
            _figures = figures.Values.ToList();

            // 캐쉬 데이터 설정
            SetCacheData();

            // The return value tells the caller whether the pin-table grids were filled by this
            // call.
            bool pinTableContents = false;

            // No selection means the document itself is being edited: document rows plus both pin
            // tables.
            if (figures.Count == 0)
            {
                SetDocumentContents();
                SetPinTableContents();
                pinTableContents = true;
            }
            else
            {
                // A multi-selection loads nothing new, though the caches above have already been
                // refreshed.
                if (figures.Count > 1) return false;

                IFigure fig = figures.Values.First();

                // Only a symbol pin gets the pin rows; the pin tables are refilled alongside them
                // so both tabs show current data.
                if (fig.Category == (int)SymbolFigureCategory.SYMBOL_PIN)
                {
                    SetSymbolPinContents(fig);
                    SetPinTableContents();
                    pinTableContents = true;
                }
                else if (fig is IText)
                {
                    // Text figures leave the grids as they were, and Do returns false.
                    SetTextContents(fig);
                }
            }

            // Column options are applied to all three grids on every successful pass, after the
            // data sources are bound.
            PropertyGridStyleHelper.SetGridColumnOptions(GvGenSymbolData);
            PropertyGridStyleHelper.SetGridColumnOptions(GvOnPinTable);
            PropertyGridStyleHelper.SetGridColumnOptions(GvOffPinTable);

            // For example, a single selected pin returns true, a single text figure returns false,
            // and an empty selection returns true.
            return pinTableContents;
        }
        #endregion

        #region Clear
        /// <summary>
        /// Event 발생 or PropertyPanel Close 에 의한 GridView Control 에 대한 호출 이후 작업을 수행한다
        /// </summary>
        public void Clear()
        {

        }
        #endregion   

        #region IsChanged
        /// <summary>
        /// General Symbol 및 PNL Symbol 탭에서 데이터 변경 여부를 확인한다
        /// </summary>
        /// <returns>True/False</returns>
        public bool IsChanged()
        {
            // Pin-table changes are checked first because they apply in both document and pin
            // mode.
            bool isChanged = false;

            // Pin Table 변경 확인
            isChanged = IsChangedPinTable();
            if (isChanged) return true;

            // Document mode compares the document rows; pin mode compares the rows of the first
            // (and, after Do, only) selected figure.
            if (_figures.Count == 0)
                isChanged = IsChangedEntity();
            else
                isChanged = IsChangedEntity(_figures.First());
            
            if (isChanged) return true;

            return false;
        }
        #endregion

        #region Save
        /// <summary>
        /// 데이터 저장을 수행 한다
        /// </summary>
        public void Save()
        {
            // Save exits quietly when Do never bound a design or the design has no symbol
            // document.
            if (_design == null) return;
            if (_design.SymDocument == null) return;

            // Sheet technical and title documents produce no actions at all.
            if (SkipSymbolType((int)_design.SymDocument.Category)) return;
            
            // Action 담기
            List<AbstractAction> actions = new List<AbstractAction>();
            SymbolDocument doc = _design.SymDocument;
            CadControl cad = _design.Presentor as CadControl;
            IFigureContainer figContainer = cad.FigureContainer;
            ISelectionService selectionService = cad.SelectionService;

            //// <key, value>, <key, visibleValue> Collection 생성
            var valueData = _evm.ToDictionary(d => d.PrimaryKey, d => d.Value);
            // The visibility of each row, passed to DeviceSchmActions to show or hide the symbol
            // name text.
            var visibleData = _evm.ToDictionary(d => d.PrimaryKey, d => d.Visible);

            //// Symbol Name 캐쉬에 저장
            CacheDataUpdate(valueData);

            // Figure Count = 0 : Project TreeNode 를 선택했을 때
            actions.AddRange(DeviceEntityAction());
            // Added after the device entity actions, so applying the actions in list order creates
            // or updates the entity before the name text and connection.
            actions.AddRange(DeviceSchmActions(visibleData));

            // Figure Count > 0 : Symbol Pin Figure 가 하나만 선택되었을 때
            if (_figures.Count != 0)
            {
                // Pin Entity 가 변경되었는지 확인 하기 (Name, Number, Type)
                bool isChangedEntity;
                // In pin mode only pins whose grid rows differ from their entity produce UpdatePin
                // actions.
                foreach (IFigure fig in _figures)
                {
                    isChangedEntity = IsChangedEntity(fig);
                    if (isChangedEntity) actions.AddRange(UpdatePin(fig));
                }
            }

            // The collected list is handed off here; Save itself applies nothing to the document.
            PropertyUpdateFactory.AddEtcActions(actions);
        }
        #endregion
        #endregion       

        #region Custom Function

        /// <summary>
        /// 해당 Parent 를 찾아준다
        /// </summary>
        /// <param name="childCtrl">Control 타입</param>
        /// <returns>PnlPropertyMainType</returns>
        private PnlPropertyMainTab FindParent(Control childCtrl)
        {
            // Recursively walks Control.Parent, returning the first PnlPropertyMainTab including
            // the control itself, or null at the top of the tree.
            if (childCtrl == null)
                return null;
            PnlPropertyMainTab control = childCtrl as PnlPropertyMainTab;
            if (control != null)
            {
                return control;
            }
            else if (childCtrl.Parent == null)
                return null;
            // Each recursion step moves one level up, so the depth equals the nesting depth of the
            // control.
            PnlPropertyMainTab parentControl = FindParent(childCtrl.Parent);
            if (parentControl != null)
                return parentControl;
            return null;
        }

        /// <summary>
        /// PNL Symbol 탭 안에서 Cache 데이터를 정의한다
        /// </summary>
        private void SetCacheData()
        {
            // A fresh cache on every Do throws away unsaved edits from an earlier selection.
            _cacheDevEnt = new DeviceEntity();
            _cacheDevSchm = new SchmConn();

            SymbolDocument doc = _design.SymDocument;

            // The device entity shares the document's id, so at most one exists per symbol
            // document.
            DeviceEntity devEnt = doc.EntityMgr.Find<DeviceEntity>(doc.Id);
            if (devEnt == null)
            {
                // No device entity yet: only the id and name are taken from the document, and Save
                // will later create the entity from this cache.
                _cacheDevEnt.Id = doc.Id;
                _cacheDevEnt.Name = doc.Name;
            }
            else
            {
                _cacheDevEnt.Id = devEnt.Id;
                _cacheDevEnt.Name = devEnt.Name;
                // Copies the lists (not their LinkedPinData items), so replacing cache tables
                // never alters the entity's own lists before an action runs.
                _cacheDevEnt.OnPinTable = new List<LinkedPinData>(devEnt.OnPinTable);
                _cacheDevEnt.OffPinTable = new List<LinkedPinData>(devEnt.OffPinTable);
            }

            // The document-level connection, also keyed by the document id, holds the follow-text
            // id of the symbol name.
            SchmConn schmConn = doc.SchematicConnMgr.Find<SchmConn>(doc.Id);
            if (schmConn == null)
                _cacheDevSchm.Id = doc.Id;
            else
                _cacheDevSchm = schmConn;
        }

        /// <summary>
        /// General Symbol 탭의 내용을 설정한다 (Document Selection 인 경우)
        /// </summary>
        private void SetDocumentContents()
        {
            if (SymbolDiagramNullChecker()) return;

            // The document's parent node in the symbol project tree decides which category the
            // document may have.
            var parentNode = _design.App.SymbolProjectTree.GetNodeById(_design.SymDocument.ParentId);
            if (parentNode == null) return;

            // -1 and SYMBOL_FILE mean the parent does not fix a category; any other value is
            // forced onto the document below.
            int pCategory = _design.App.SymbolProjectTree.GetCategory(parentNode);
            SymbolDocument doc = _design.SymDocument;
            SymbolType symType = doc.Category;

            int entType;
            // The part library table is reloaded only when the symbol type differs from the last
            // loaded one.
            if (!_oldSymbolType.Equals(symType))
            {
                // -1 marks a symbol type with no library entity type; all library-derived rows
                // then stay empty strings.
                entType = CircuitDesignPackage.TypeUtil.GetEntityTypeFromSymbolType(symType);
                if (entType != -1)
                {

                    // MemCachedPartLib.LstDt supplies the table for that entity type, keyed so
                    // that Rows.Find works with a library id.
                    _dbTable = MemCachedPartLib.LstDt(entType);
                    _oldSymbolType = symType;
                }
                else
                {
                    // _oldSymbolType stays as it was here, so the lookup is tried again on the
                    // next load.
                    _dbTable = null;
                }
            }

            // Clears the existing list rather than making a new one, so a grid already bound to
            // _evm keeps the same source.
            _evm.Clear();

            string key = "Name";
            string caption = _lz.GetCaption(MenuStrings.PropertyGeneral_NameCaption);
            object value = _cacheDevEnt.Name;
            // Visible is true only when the document's "Name" follow-text figure exists and is not
            // in the hidden-figure set.
            bool visible = FindFollowTextVisible("Name");
            _evm.Add(new EntityViewManager(key, caption, value, visible));

            // Writes the parent folder's category straight into the document, outside the action
            // list, whenever the folder is typed and disagrees.
            if (pCategory != (int)doc.Category && pCategory != (int)SymbolType.SYMBOL_FILE && pCategory != -1)
                doc.Category = (SymbolType)pCategory;

            key = "Category";
            caption = _lz.GetCaption(MenuStrings.Symbol_ProjectTree_SymbolType_Header);
            value = doc.Category;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "ViewType";
            caption = _lz.GetCaption(MenuStrings.SymbolSingle_TitlePopupMenu_SymbolView);
            value = doc.ViewType;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "DefaultPinName";
            caption = _lz.GetCaption(MenuStrings.SymbolSingle_Property_PrefixPinName);
            value = doc.PrefixPinName;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "PinStartNumber";
            caption = _lz.GetCaption(MenuStrings.SymbolSingle_Property_StartNumber);
            // Shows the next pin number to be created, e.g. 4 pins created so far gives 5.
            int startNum = doc.NumOfPinCreated + 1;
            value = startNum;
            _evm.Add(new EntityViewManager(key, caption, value));

            string referenceNo = "";
            string serialNumber = "";
            string manufacturer = "";
            string partNumber = "";
            string customerNumber = "";
            string cavityCount = "";
            string revision = "";

            // Only the first library id drives the catalog rows; the others appear only in the
            // library combo box.
            if (_dbTable != null && doc.LibraryIds.Count != 0)
            {
                string libraryId = doc.LibraryIds.Keys.First();
                // A library id missing from the table leaves every catalog row as an empty string.
                DataRow dr = _dbTable.Rows.Find(libraryId);
                if (dr != null)
                {
                    referenceNo = GetReferenceNumber(libraryId);
                    serialNumber = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.SerialNo);
                    manufacturer = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.Manufacturer);
                    partNumber = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.PartNo);
                    customerNumber = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.CustomerNo);
                    // The cavity count is read as int and shown as text, e.g. 12 becomes "12".
                    cavityCount = MemCachedPartLib.CellValue<int>(_dbTable, dr, CommonCol.CavityCount).ToString();
                    revision = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.Rev);
                }
            }

            key = "Library";
            caption = _lz.GetCaption(MenuStrings.SymbolSingle_Property_ReferenceNumber);
            value = referenceNo;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "SerialNumber";
            caption = _lz.GetCaption(MenuStrings.DBLibModel_SerialNumber_Header);
            value = serialNumber;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "Manufacturer";
            caption = _lz.GetCaption(MenuStrings.DBLibModel_ManufactureCode_Header);
            value = manufacturer;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "PartNumber";
            caption = _lz.GetCaption(MenuStrings.SymbolSingle_Property_PartNumber);
            value = partNumber;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "CustomerNumber";
            caption = _lz.GetCaption(MenuStrings.DBLibModel_CustomerNo_Header);
            value = customerNumber;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "CavityCount";
            caption = _lz.GetCaption(MenuStrings.DBLibModel_CavityCount_Header);
            value = cavityCount;
            _evm.Add(new EntityViewManager(key, caption, value));

            key = "Revision";
            caption = _lz.GetCaption(MenuStrings.DBLibModel_Rev_Header);
            value = revision;
            _evm.Add(new EntityViewManager(key, caption, value));

            // Rebinding is needed when the previous call was in pin mode, which replaced _evm with
            // a new list.
            this.GcGenSymbolData.DataSource = _evm;

            // The combo box and the reference-to-id map are rebuilt together so the handler can
            // map a chosen item back to its id.
            libraryIdsRepoItemComboBox.Items.Clear();
            _selectedLibIds.Clear();
            foreach (string libId in doc.LibraryIds.Keys)
            {
                // When several ids share a reference number, the map keeps the last id while the
                // combo box lists the text once per id.
                _selectedLibIds[GetReferenceNumber(libId)] = libId;
                libraryIdsRepoItemComboBox.Items.Add(GetReferenceNumber(libId));
            }

            // The fixed set of view types, repopulated on every document load.
            viewTypeRepoItemComboBox.Items.Clear();
            viewTypeRepoItemComboBox.Items.Add(SymbolViewType.Undefined);
            viewTypeRepoItemComboBox.Items.Add(SymbolViewType.Alternate);
            viewTypeRepoItemComboBox.Items.Add(SymbolViewType.MainView);

            categoryRepoItemComboBox.Items.Clear();
            // The category list is filled only when the parent folder leaves the category open;
            // otherwise the combo box stays empty.
            if (pCategory == (int)SymbolType.SYMBOL_FILE || pCategory == -1)
            {
                System.Array items = Enum.GetValues(typeof(SymbolType));
                foreach (var item in items)
                {
                    // Sheet technical and title types are never offered as choices.
                    if (SkipSymbolType((int)item)) continue;
                    categoryRepoItemComboBox.Items.Add((SymbolType)item);
                }
            }
        }

        /// <summary>
        /// General Symbol 탭의 내용을 설정한다 (Pin Selection 인 경우)
        /// </summary>
        /// <param name="figure"></param>
        private void SetSymbolPinContents(IFigure figure)
        {
            // Pin mode needs the design, the app and the document, plus a non-null figure.
            if (SymbolDiagramNullChecker()) return;
            if (figure == null) return;

            SymbolDocument doc = _design.SymDocument;

            // The figure must already have an entity under its UniqueName; a pin without one shows
            // nothing.
            if (!doc.EntityMgr.Entities.ContainsKey(figure.UniqueName)) return;

            PinEntity ent = doc.EntityMgr.Find<PinEntity>(figure.UniqueName);
            if (ent == null) return;

            string key = string.Empty;
            string caption = string.Empty;
            object value;
            bool visible = false;

            // A new list instance, not a Clear, so the grid must be rebound at the end of this
            // method.
            _evm = new BindingList<EntityViewManager>();

            key = "PinName";
            caption = _lz.GetCaption(MenuStrings.PropertyGeneral_NameCaption);
            value = ent.Name;
            // The visibility comes from the pin's own connection follow text "Name", not the
            // document's.
            visible = FindFollowTextVisible("Name", figure);
            _evm.Add(new EntityViewManager(key, caption, value, visible));

            key = "PinNumber";
            caption = _lz.GetCaption(MenuStrings.SymbolControl_DisplayNumber_Detail);
            value = ent.Number;
            // The pin number's follow text is keyed "Number" in the pin's connection.
            visible = FindFollowTextVisible("Number", figure);
            _evm.Add(new EntityViewManager(key, caption, value, visible));

            key = "PinType";
            caption = _lz.GetCaption(MenuStrings.SymbolSingle_Property_PinType);
            // Stored as an EntityType so the combo box shows enum names, which IsChangedEntityRow
            // and UpdatePin compare as strings.
            value = (EntityType)ent.SubType;
            _evm.Add(new EntityViewManager(key, caption, value));

            // The ten pin types offered; a SubType outside these can still be shown but not picked
            // again.
            pinTypeRepoItemComboBox.Items.Clear();
            pinTypeRepoItemComboBox.Items.Add(EntityType._NONE);
            pinTypeRepoItemComboBox.Items.Add(EntityType.BIDI);
            pinTypeRepoItemComboBox.Items.Add(EntityType.INPUT);
            pinTypeRepoItemComboBox.Items.Add(EntityType.OUTPUT);
            pinTypeRepoItemComboBox.Items.Add(EntityType.GROUND);
            pinTypeRepoItemComboBox.Items.Add(EntityType.POWER);
            pinTypeRepoItemComboBox.Items.Add(EntityType.TRISTATE);
            pinTypeRepoItemComboBox.Items.Add(EntityType.ODRAIN);
            pinTypeRepoItemComboBox.Items.Add(EntityType.OSOURCE);
            pinTypeRepoItemComboBox.Items.Add(EntityType.INTRISTATE);

            this.GcGenSymbolData.DataSource = _evm;
        }

        /// <summary>
        /// General Symbol 탭의 내용을 설정한다 (Text Selection 인 경우)
        /// </summary>
        /// <param name="figure"></param>
        private void SetTextContents(IFigure figure)
        {
            if (SymbolDiagramNullChecker()) return;
        }

        /// <summary>
        /// PNL Symbol 탭의 내용을 설정한다
        /// </summary>
        private void SetPinTableContents()
        {
            // Both pin tables are rebuilt from the cached device entity, not from the entity
            // manager.
            if (SymbolDiagramNullChecker()) return;

            // The same BindingList instances are reused, so handlers that index _pvmOn and _pvmOff
            // stay valid.
            BindingList<PinTableViewManager> vm = SetPinTableData(_pvmOn, _cacheDevEnt.OnPinTable);
            GcOnPinTable.DataSource = vm;

            vm = SetPinTableData(_pvmOff, _cacheDevEnt.OffPinTable);
            GcOffPinTable.DataSource = vm;
        }

        /// <summary>
        /// List 의 데이터를 BindingList 에 추가한다
        /// </summary>
        private BindingList<PinTableViewManager> SetPinTableData(BindingList<PinTableViewManager> vm, List<LinkedPinData> pinTable)
        {
            // Turns each LinkedPinData into one display row whose text is the pin names,
            // optionally led by a reference pin.
            SymbolDocument doc = _design.SymDocument;

            // Clears the existing rows so the list mirrors pinTable exactly before rows are added
            // again.
            vm.Clear();
            foreach (var pinData in pinTable)
            {
                string refPin = string.Empty;
                // Direction rows get the reference pin's name followed by " > " ahead of the other
                // names.
                if (pinData.Direction)
                {
                    if (!string.IsNullOrEmpty(pinData.ReferencePin))
                    {
                        PinEntity pin = doc.EntityMgr.Find<PinEntity>(pinData.ReferencePin);
                        // A directed row whose reference pin entity is gone is dropped from the
                        // grid, so the grid holds fewer rows than the cached table.
                        if (pin == null) { continue; }
                        refPin = pin.Name + " " + '>' + " ";
                    }
                }
                List<string> pins = new List<string>();
                foreach (var pin in pinData.Pins)
                {
                    var pinEnt = doc.EntityMgr.Find<PinEntity>(pin);
                    // Missing pin entities are left out of the text, but the row is still shown.
                    if (pinEnt == null) continue;
                    pins.Add(pinEnt.Name);
                }
                // Char plus string concatenates to ", ", e.g. reference P1 with pins P2 and P3
                // gives "P1 > P2, P3".
                refPin += string.Join(',' + ' '.ToString(), pins.ToArray());
                vm.Add(new PinTableViewManager(pinData.Direction, refPin));
            }
            return vm;
        }

        /// <summary>
        /// Device Entity 정보를 변경하는 Action 리스트 추가
        /// </summary>
        /// <returns>Action List</returns>
        private List<AbstractAction> DeviceEntityAction()
        {
            // Returns at most one action: create the device entity from the cache, or update the
            // existing one to match it.
            List<AbstractAction> actions = new List<AbstractAction>();

            SymbolDocument doc = _design.SymDocument;

            var existEnt = doc.EntityMgr.Find<DeviceEntity>(doc.Id);
            DeviceEntity devEnt;
            if (existEnt == null)
            {
                // A copy of the cache is added, so later changes to _cacheDevEnt do not alter the
                // action's entity.
                devEnt = new DeviceEntity(_cacheDevEnt);
                actions.Add(new CreateEntityAction(doc.EntityMgr, devEnt));
            }
            else
            {
                // The two == tests compare list references, so the update is skipped only when the
                // cache holds the entity's own list objects.
                if (existEnt.OnPinTable == _cacheDevEnt.OnPinTable && existEnt.OffPinTable == _cacheDevEnt.OffPinTable) return actions;

                devEnt = new DeviceEntity(_cacheDevEnt);
                actions.Add(new UpdateEntityAction(doc.EntityMgr, existEnt, devEnt));
            }
            return actions;
        }

        /// <summary>
        /// Device Schematic Connectivity 정보를 변경하는 Action 리스트 추가
        /// </summary>
        /// <param name="visibleData">Follow Text 표시 여부</param>
        /// <returns>Action List</returns>
        private List<AbstractAction> DeviceSchmActions(Dictionary<string, bool> visibleData)
        {
            // Makes sure a "Name" follow-text figure exists for the document and that its text and
            // visibility match the grid.
            List<AbstractAction> actions = new List<AbstractAction>();

            SymbolDocument doc = _design.SymDocument;
            CadControl cad = _design.Presentor as CadControl;
            IFigureContainer figContainer = cad.FigureContainer;
            ISelectionService selectionService = cad.SelectionService;

            // The connection is keyed by the document id, the same key used in SetCacheData.
            var existConn = doc.SchematicConnMgr.Find<SchmConn>(doc.Id);
            if (existConn == null)
            {
                // Figure 생성은 Connectivity Connect 에 의해 이루어지기 때문에 셋의 순서를 바꾸면 안됨
                FontInfo fi = GetFontInfo();
                // NewTextFigure gives null for an empty name, in which case no figure, visibility
                // or connection action is produced.
                IFigure fig = NewTextFigure(_cacheDevEnt.Name, fi);
                if (fig == null) return actions;
                actions.Add(new CreateFigureAction(fig, figContainer, selectionService, -1));
                actions.AddRange(DeviceFollowTextVisibleAction(fig, visibleData, "Name"));

                SchmConn conn = new SchmConn(_cacheDevSchm);
                // The type code is set on the new connection before it is registered.
                conn.Type = -2000;
                // Links the "Name" follow text to the new figure so FindFollowTextVisible can
                // locate it later.
                conn.FollowTexts.Add("Name", fig.UniqueName);

                actions.Add(new CreateEntityAction(doc.SchematicConnMgr, conn));
            }
            else
            {
                // An existing connection may still lack a "Name" follow text, e.g. when it was
                // created without one.
                string symNameFigId = existConn.GetFollowTextId("Name");
                if (string.IsNullOrEmpty(symNameFigId))
                {
                    // Figure 생성은 Connectivity Connect 에 의해 이루어지기 때문에 셋의 순서를 바꾸면 안됨
                    FontInfo fi = GetFontInfo();
                    IFigure fig = NewTextFigure(_cacheDevEnt.Name, fi);
                    if (fig == null) return actions;
                    actions.Add(new CreateFigureAction(fig, figContainer, selectionService, -1));
                    actions.AddRange(DeviceFollowTextVisibleAction(fig, visibleData, "Name"));

                    // Records the new figure id in the cached connection passed as the updated
                    // entity.
                    _cacheDevSchm.FollowTexts.Add("Name", fig.UniqueName);
                    actions.Add(new UpdateEntityAction(doc.SchematicConnMgr, existConn, _cacheDevSchm));
                }

                // Looks up the name figure recorded in the existing connection to compare its text
                // with the cached name.
                IFigure symNameFig = cad.FigureContainer.FindFigure(symNameFigId);
                if (symNameFig != null)
                {
                    IText text = symNameFig as IText;
                    // Text differing from the cached name triggers a rename; otherwise only the
                    // visibility is applied.
                    if (_cacheDevEnt.Name != text.Text)
                    {
                        TextUpdator textUpdator = new TextUpdator(null, null);
                        // ChangeName builds a replacement figure carrying the new text; the
                        // original is swapped for it by ChangeFigureAction.
                        IFigure changeF = textUpdator.ChangeName(cad.ViewHandler, symNameFig, _cacheDevEnt.Name);
                        if (changeF == null)
                        {
                            // A failed rename drops every action this method collected, including
                            // any just added above.
                            actions.Clear();
                            return actions;
                        }

                        IFigureController controller = AppHelper.Controller(_design, symNameFig.UniqueName);
                        ControllerMaintainAction cacheEle = null;
                        // When the old figure has a controller, this action carries it over to the
                        // replacement figure.
                        if (controller != null) cacheEle = new ControllerMaintainAction(selectionService, controller, symNameFig, changeF);

                        actions.Add(new ChangeFigureAction(symNameFig, changeF, null, selectionService, figContainer) { ControllerMaintainAction = cacheEle });
                        // Visibility is applied to the replacement figure, since that is the one
                        // that stays in the container.
                        actions.AddRange(DeviceFollowTextVisibleAction(changeF, visibleData, "Name"));
                    }
                    else
                    {
                        actions.AddRange(DeviceFollowTextVisibleAction(symNameFig, visibleData, "Name"));
                    }
                }
            }
            return actions;
        }

        /// <summary>
        /// Device Follow Text Visible Action 추가
        /// </summary>
        /// <param name="f">매치 Figure</param>
        /// <param name="visibleData">매치 데이터</param>
        /// <param name="key">키</param>
        /// <returns>Action List</returns>
        private List<AbstractAction> DeviceFollowTextVisibleAction(IFigure f, Dictionary<string, bool> visibleData, string key)
        {
            // Produces one show or hide action for the figure when visibleData has the given key,
            // and none otherwise.
            List<AbstractAction> actions = new List<AbstractAction>();
            if (visibleData.ContainsKey(key))
            {
                // Reads the "Name" entry; every call in this class passes "Name" as the key.
                if (visibleData["Name"])
                    actions.Add(new ShowFigureAction(_design, f));
                else
                    actions.Add(new HideFigureAction(_design, f));
            }
            return actions;
        }

        /// <summary>
        /// Attribute 추가
        /// </summary>
        /// <param name="textFig">편집할 Figure (Pin Name, Number 등)</param>
        /// <param name="reName">변경할 이름</param>
        /// <returns></returns>
        private List<AbstractAction> AddAttributeTextUpdateActions(IFigure textFig, string reName)
        {
            // Returns a single ChangeFigureAction that renames a pin's attribute text, or nothing
            // for a null figure or an empty name.
            List<AbstractAction> actions = new List<AbstractAction>();
            if (textFig == null || string.IsNullOrEmpty(reName)) return actions;

            var viewHandler = _design.Presentor.View.ViewHandler;

            TextUpdator tu = new TextUpdator(null, null);
            // A null result from ChangeName means no rename is possible, so no action is produced.
            var re = tu.ChangeName(viewHandler, textFig, reName);
            if (re == null) return actions;

            ISelectionService selectionService = _design.Presentor.SelectionService;
            string layerCategory = AppHelper.GetLayerCategory(textFig);
            // The replacement figure goes to the layer matching the original figure's layer
            // category.
            ILayer layer = AppHelper.GetLayer(_design, layerCategory);
            IFigureContainer figureContainer = _design.Presentor.FigureContainer;
            var controller = AppHelper.Controller(_design, textFig.UniqueName);
            ControllerMaintainAction cacheEle = null;
            // Keeps the text figure's controller bound when the old figure is replaced.
            if (controller != null) cacheEle = new ControllerMaintainAction(selectionService, controller, textFig, re);
            actions.Add(new ChangeFigureAction(textFig, re, layer, selectionService, figureContainer) { ControllerMaintainAction = cacheEle });

            return actions;
        }

        /// <summary>
        /// Figure 정보 변경 Action 리스트 추가
        /// </summary>
        /// <param name="selFig">선택된 Figure</param>
        private List<AbstractAction> UpdatePin(IFigure selFig)
        {
            // Builds actions for one pin: rename and show or hide its name and number texts, then
            // update its entity.
            List<AbstractAction> actions = new List<AbstractAction>();

            SymbolDocument doc = _design.SymDocument;

            // In pin mode _evm holds the PinName, PinNumber and PinType rows that
            // SetSymbolPinContents created.
            var valueData = _evm.ToDictionary(d => d.PrimaryKey, d => d.Value);
            var visibleData = _evm.ToDictionary(d => d.PrimaryKey, d => d.Visible);

            if (selFig == null) return actions;
            if (selFig.Category == (int)SymbolFigureCategory.SYMBOL_PIN)
            {
                // The pin entity shares the figure's UniqueName as its id.
                PinEntity ent = doc.EntityMgr.Find<PinEntity>(selFig.UniqueName);

                // Every figure on the pin layer, used to check the new name against the names of
                // the other pins.
                List<IFigure> figs = FindPinFigures();
                string cachePinName = valueData["PinName"].ToString();
                string cachePinNumber = valueData["PinNumber"].ToString();

                // Maps each other pin's name to its figure id; the selected pin is left out so
                // keeping its own name is allowed.
                Dictionary<string, string> cachePinNames = new Dictionary<string, string>();
                foreach (IFigure fig in figs)
                {
                    PinEntity pin = doc.EntityMgr.Find<PinEntity>(fig.UniqueName);
                    if (fig.UniqueName != selFig.UniqueName)
                        cachePinNames.Add(pin.Name, fig.UniqueName);
                }

                // A name already used by another pin cancels every change for this pin, e.g.
                // renaming B to "A" when pin A exists.
                if (cachePinNames.ContainsKey(cachePinName))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("'" + cachePinName + "'가 이미 존재합니다.");
                    return actions;
                }

                // Works on a copy so the entity manager's instance changes only through the
                // UpdateEntityAction.
                PinEntity cacheEnt = new PinEntity(ent);
                // The pin's own connection holds the ids of its "Name" and "Number" follow-text
                // figures.
                SchmConn conn = doc.SchematicConnMgr.Find<SchmConn>(selFig.UniqueName);

                // 캐쉬된 Value 에 "Name" 항목이 존재하는지
                if (valueData.ContainsKey("PinName"))
                {
                    // Looks up the text figure that displays this pin's name.
                    string pinNameFigKey = conn.FollowTexts["Name"];
                    IFigure attributeFig = _design.Presentor.FigureContainer.FindFigure(pinNameFigKey);
                    actions.AddRange(AddAttributeTextUpdateActions(attributeFig, cachePinName));
                    // The entity name is set even when AddAttributeTextUpdateActions produced
                    // nothing for an empty name.
                    cacheEnt.Name = cachePinName;

                    if (visibleData.ContainsKey("PinName"))
                    {
                        if (visibleData["PinName"])
                            actions.Add(new ShowFigureAction(_design, attributeFig));
                        else
                            actions.Add(new HideFigureAction(_design, attributeFig));
                    }
                }

                if (valueData.ContainsKey("PinNumber"))
                {
                    // The pin number text has its own follow-text id under "Number".
                    string pinNumberFigKey = conn.FollowTexts["Number"];
                    IFigure attributeFig = _design.Presentor.FigureContainer.FindFigure(pinNumberFigKey);
                    actions.AddRange(AddAttributeTextUpdateActions(attributeFig, cachePinNumber));
                    // The KeyPress filter limits the field to digits, so "12" becomes 12; an empty
                    // field keeps the old number.
                    if (!string.IsNullOrEmpty(cachePinNumber)) cacheEnt.Number = Convert.ToInt32(cachePinNumber);

                    if (visibleData.ContainsKey("PinNumber"))
                    {
                        if (visibleData["PinNumber"])
                            actions.Add(new ShowFigureAction(_design, attributeFig));
                        else
                            actions.Add(new HideFigureAction(_design, attributeFig));
                    }
                }

                // Maps the stored text back to a SubType by enum name; text that matches none of
                // the ten names leaves SubType unchanged.
                if (valueData.ContainsKey("PinType"))
                {
                    string cachePinType = valueData["PinType"].ToString();
                    if (cachePinType == (EntityType._NONE).ToString()) cacheEnt.SubType = (int)EntityType._NONE;
                    if (cachePinType == (EntityType.BIDI).ToString()) cacheEnt.SubType = (int)EntityType.BIDI;
                    if (cachePinType == (EntityType.INPUT).ToString()) cacheEnt.SubType = (int)EntityType.INPUT;
                    if (cachePinType == (EntityType.OUTPUT).ToString()) cacheEnt.SubType = (int)EntityType.OUTPUT;
                    if (cachePinType == (EntityType.GROUND).ToString()) cacheEnt.SubType = (int)EntityType.GROUND;
                    if (cachePinType == (EntityType.POWER).ToString()) cacheEnt.SubType = (int)EntityType.POWER;
                    if (cachePinType == (EntityType.TRISTATE).ToString()) cacheEnt.SubType = (int)EntityType.TRISTATE;
                    if (cachePinType == (EntityType.ODRAIN).ToString()) cacheEnt.SubType = (int)EntityType.ODRAIN;
                    if (cachePinType == (EntityType.OSOURCE).ToString()) cacheEnt.SubType = (int)EntityType.OSOURCE;
                    if (cachePinType == (EntityType.INTRISTATE).ToString()) cacheEnt.SubType = (int)EntityType.INTRISTATE;
                }

                // One entity update per pin, added after its text and visibility actions.
                actions.Add(new UpdateEntityAction(doc.EntityMgr, ent, cacheEnt));
            }
            return actions;
        }

        /// <summary>
        /// PNL Symbol 탭의 캐쉬 데이터 업데이트
        /// </summary>
        /// <returns></returns>
        private bool UpdatePinTable()
        {
            string libraryId = _design.Id;
            SymbolDocument doc = _design.SymDocument;
            // The separators in pin-table text: "," between pins and ">" after a reference pin.
            char[] symbol = new char[] { ',', '>' };

            // Key 0 pairs with the on table and key 1 with the off table; the loop below picks the
            // grid list by the same keys.
            Dictionary<int, List<LinkedPinData>> cachePinTables = new Dictionary<int, List<LinkedPinData>>() 
            { 
                { 0, _cacheDevEnt.OnPinTable }, 
                { 1, _cacheDevEnt.OffPinTable } 
            };

            List<LinkedPinData> newOnPinTable = new List<LinkedPinData>();
            List<LinkedPinData> newOffPinTable = new List<LinkedPinData>();
            // A missing pin layer is treated as no pins, so any non-empty row then fails to parse.
            List<IFigure> pinFigs = FindPinFigures();
            if (pinFigs == null) pinFigs = new List<IFigure>();
            Dictionary<string, string> pinNames = new Dictionary<string, string>();

            // Builds a name-to-figure-id map, because grid rows hold pin names while LinkedPinData
            // stores figure ids.
            foreach (IFigure fig in pinFigs)
            {
                PinEntity pin = doc.EntityMgr.Find<PinEntity>(fig.UniqueName);
                pinNames.Add(pin.Name, fig.UniqueName);
            }

            foreach (KeyValuePair<int, List<LinkedPinData>> pinKv in cachePinTables)
            {
                BindingList<PinTableViewManager> cachePinTable = new BindingList<PinTableViewManager>();

                List<LinkedPinData> list = new List<LinkedPinData>();
                // Rows of _pvmOn go into newOnPinTable and rows of _pvmOff into newOffPinTable.
                if (pinKv.Key == 0) { cachePinTable = _pvmOn; list = newOnPinTable; }
                else if (pinKv.Key == 1) { cachePinTable = _pvmOff; list = newOffPinTable; }

                foreach (var pinItem in cachePinTable)
                {
                    // Empty rows are dropped, so the rebuilt table can be shorter than the grid.
                    if (string.IsNullOrEmpty(pinItem.Pins)) continue;

                    string pins = pinItem.Pins;

                    // Spaces are removed before splitting, e.g. "P1 > P2, P3" becomes "P1>P2,P3"
                    // and then ["P1", "P2", "P3"].
                    string replacedRaw = pins.Replace(" ", string.Empty);
                    List<string> rawList = replacedRaw.Split(symbol).ToList();

                    List<string> pinFigKeys = new List<string>();
                    // Repeated names in one row are kept only once.
                    rawList = rawList.Distinct().ToList();
                    foreach (string pin in rawList)
                    {
                        // Empty fragments from text such as "P1,,P2" are ignored.
                        if (pin == string.Empty) continue;
                        if (!pinNames.ContainsKey(pin))
                        {
                            // One unknown name aborts the whole parse before the cache is touched,
                            // so both cached tables stay as they were.
                            return false;
                        }

                        pinFigKeys.Add(pinNames[pin]);
                    }

                    // Direction
                    string refer = string.Empty;
                    // In a directed row the first name becomes the reference pin and the rest stay
                    // as linked pins.
                    if (pinItem.Direction)
                    {
                        refer = pinFigKeys.First();
                        pinFigKeys.RemoveAt(0);
                    }

                    // Both the reference and the pins are stored as figure ids, the form
                    // SetPinTableData and IsChangedPinTable resolve again.
                    LinkedPinData pinData = new LinkedPinData() { Direction = pinItem.Direction, ReferencePin = refer, Pins = pinFigKeys };
                    list.Add(pinData);
                }
            }

            var existEnt = doc.EntityMgr.Find<DeviceEntity>(doc.Id);

            // Both tables are replaced together only after every row of both grids has parsed.
            _cacheDevEnt.OnPinTable = new List<LinkedPinData>(newOnPinTable);
            _cacheDevEnt.OffPinTable = new List<LinkedPinData>(newOffPinTable);

            return true;
        }

        /// <summary>
        /// 캐쉬 데이터 Refresh
        /// </summary>
        /// <param name="valueData"></param>
        private void CacheDataUpdate(Dictionary<string, object> valueData)
        {
            // The grid's "Name" row belongs to the document only in document mode; pin mode leaves
            // the cached device name alone.
            if (_figures.Count == 0)
            {
                if (valueData.ContainsKey("Name"))
                    _cacheDevEnt.Name = valueData["Name"].ToString();
            }

            // The pin tables are re-parsed only when the grid differs from the cache. A parse
            // failure leaves the cache unchanged and is reported.
            bool updateChanged = IsChangedPinTable();
            if (updateChanged && !UpdatePinTable()) XtraMessageBox.Show(_lz.GetCaption(MenuStrings.NoPinExist));
        }

        /// <summary>
        /// FontInfo 반환
        /// </summary>
        /// <returns></returns>
        private FontInfo GetFontInfo()
        {
            // 2.2 is the height used when there is no document.
            FontInfo fi = new FontInfo() { Height = 2.2 };
            if (_design.SymDocument != null)
            {
                // Height follows the sheet grid, e.g. a grid step of 2 with Scale 1.5 gives 3.
                fi.Height = _design.SymDocument.Sheet.GridStepX * fi.Scale;
            }
            return fi;
        }

        /// <summary>
        /// Text Object 생성 후 반환
        /// </summary>
        /// <param name="name">Symbol 명</param>
        /// <returns></returns>
        private IFigure NewTextFigure(string name, FontInfo fi)
        {
            // An empty name produces no figure, which makes DeviceSchmActions return without
            // adding any action.
            if (string.IsNullOrEmpty(name)) return null;

            CadControl cad = _design.Presentor as CadControl;
            // With an empty symbol layer the box stays at the origin with zero size, so the text
            // is placed around the origin.
            Rectangle2D box = new Rectangle2D(0, 0, 0, 0);

            // The symbol layer is found by the numeric value of SymbolLayerCategory.SYMBOL as a
            // string.
            ILayer layer = cad.FigureContainer.GetLayer(((int)SymbolLayerCategory.SYMBOL).ToString());

            List<IFigure> figures = new List<IFigure>(layer.Figures);
            // The bounding box of all symbol figures is the reference for placing the name.
            if (figures.Count != 0)
                box = FigureItemUtil.GetBoundBox(figures.ToArray());

            GeneralTextCreator creator = new GeneralTextCreator(cad);
            // Builds a text figure with a filled background from the name and font info.
            IFigure fig = creator.NewBackFillText(name, fi);
            if (fig == null) return null;

            IFigureContainer figureContainer = cad.FigureContainer;
            ISelectionService selectionService = cad.SelectionService;

            // Centers the text on the box, e.g. box X 0 and half-width 10 with text half-width 3
            // gives moveX 7, so the text spans 7 to 13.
            double moveX = box.X + box.HalfWidth - fig.FitBox.HalfWidth;
            double topY = box.Top;
            // The move vector takes the text's fit box corner to (moveX, box.Top).
            Vector2D v1 = new Vector2D(moveX - fig.FitBox.X, topY - fig.FitBox.Y);

            fig.Move(v1);
            // Categorizes and tags the text as a symbol attribute so it is treated like other
            // attribute texts.
            fig.Category = (int)SymbolFigureCategory.SYMBOL_ATTRIBUTE_PIN;
            fig.Tag = "SymbolDiagramAttributes";
            
            return fig;
        }

        /// <summary>
        /// Pin Figure 리스트 확인
        /// </summary>
        /// <returns></returns>
        private List<IFigure> FindPinFigures()
        {
            // Scans the layers for the one named by the numeric value of
            // SymbolLayerCategory.SYMBOL_PIN.
            var layers = _design.Presentor.FigureContainer.Layers;

            foreach (var layer in layers)
            {
                if (layer.Name == ((int)SymbolLayerCategory.SYMBOL_PIN).ToString())
                    return layer.Figures.ToList();
            }
            // Null means no pin layer exists, which callers handle apart from an empty layer.
            return null;
        }

        /// <summary>
        /// Follow Text 가 Visible 인지 확인
        /// </summary>
        /// <param name="attName">찾는 이름</param>
        /// <param name="fig">선택된 Figure</param>
        /// <returns>True/False</returns>
        private bool FindFollowTextVisible(string attName, IFigure fig = null)
        {
            // With a figure the pin's connection is used, otherwise the document's.
            SchmConn conn = new SchmConn();
            SymbolDocument doc = _design.SymDocument;
            if (fig != null)
                conn = _design.SymDocument.SchematicConnMgr.Find<SchmConn>(fig.UniqueName);
            else
                conn = _design.SymDocument.SchematicConnMgr.Find<SchmConn>(doc.Id);

            // No connection means no follow text, which counts as not visible.
            if (conn == null) return false;

            string followTextId = conn.GetFollowTextId(attName);
            // attName selects which follow text to check, such as "Name" or "Number".
            if (string.IsNullOrEmpty(followTextId)) return false;

            var unvisibleFigs = _design.Presentor.FigureContainer.UnvisibleFigureIds;
            // Without a hidden-figure set the text is reported as not visible.
            if (unvisibleFigs == null) return false;

            // A follow text is visible only when it exists and its id is not among the hidden
            // figure ids.
            if (unvisibleFigs.ContainsKey(followTextId)) return false;

            return true;
        }

        /// <summary>
        /// General Symbol Tab 안에서 Entity 가 변경되었는지 확인하는 함수
        /// </summary>
        /// <param name="fig"></param>
        /// <returns></returns>
        private bool IsChangedEntity(IFigure fig = null)
        {
            // Compares the grid rows one by one with the stored entities and stops at the first
            // difference.
            bool isChanged = false;
            foreach (var gridRow in _evm)
            {
                string primaryKey = gridRow.PrimaryKey;
                // Values and visibility flags are compared as strings, e.g. a bool becomes "True"
                // or "False".
                string value = gridRow.Value.ToString();
                string visible = gridRow.Visible.ToString();

                isChanged = IsChangedEntityRow(fig, primaryKey, value, visible);
                if (isChanged) return isChanged;
            }
            return false;
        }

        /// <summary>
        /// Decides whether one grid row differs from its stored value. Only PinName, PinNumber and
        /// PinType in pin mode, and Name and Category in document mode, can report a change; every
        /// other key returns false.
        /// </summary>
        private bool IsChangedEntityRow(IFigure fig, string primaryKey, string value, string visible)
        {
            SymbolDocument doc = _design.SymDocument;
            bool isChanged;

            if (fig != null)
            {
                if (fig.Category == (int)SymbolFigureCategory.SYMBOL_PIN)
                {
                    // The pin entity is read fresh from the entity manager instead of from any
                    // cached copy.
                    PinEntity ent = _design.SymDocument.EntityMgr.Find<PinEntity>(fig.UniqueName);

                    if (primaryKey == "PinName")
                    {
                        // An exact string match is needed, so case or spacing differences count as
                        // a change.
                        if (value != ent.Name) return true;

                        isChanged = FindFollowTextVisible("Name", fig);
                        if (visible != isChanged.ToString()) return true;
                    }
                    else if (primaryKey == "PinNumber")
                    {
                        // The number is compared in text form, e.g. entity 7 against grid "07"
                        // counts as a change.
                        if (value != ent.Number.ToString()) return true;

                        isChanged = FindFollowTextVisible("Number", fig);
                        if (visible != isChanged.ToString()) return true;
                    }
                    else if (primaryKey == "PinType")
                    {
                        // Compared by enum name, the same form the grid stores after an edit.
                        if (value != ((EntityType)ent.SubType).ToString()) return true;
                    }
                }
            }
            else
            {
                if (primaryKey == "Name")
                {
                    // Visibility is checked before the name, so a visibility change alone is
                    // enough.
                    isChanged = FindFollowTextVisible("Name");
                    if (visible != isChanged.ToString()) return true;


                    DeviceEntity devEnt = _design.SymDocument.EntityMgr.Find<DeviceEntity>(doc.Id);
                    // With no device entity yet, a changed name is not reported here.
                    if (devEnt == null) return false;
                    if (devEnt.Name != value) return true;
                }

                if (primaryKey == "Category")
                {
                    // The document category is compared by enum name.
                    if (_design.SymDocument.Category.ToString() != value) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// PNL Symbol Tab 안에서 Entity 가 변경되었는지 확인하는 함수
        /// </summary>
        /// <returns></returns>
        private bool IsChangedPinTable()
        {
            // Reports whether either pin-table grid differs from the cached device entity tables,
            // row by row and pin by pin.
            SymbolDocument doc = _design.SymDocument;
            bool isChanged = false;
            char[] symbol = new char[] { ',', '>' };

            // A different row count in either table is a change, e.g. a row added through the
            // header button.
            if (_cacheDevEnt.OnPinTable.Count != _pvmOn.Count || _cacheDevEnt.OffPinTable.Count != _pvmOff.Count)
                return true;

            Dictionary<string, List<LinkedPinData>> cacheEntries = new Dictionary<string, List<LinkedPinData>>() { { "On", _cacheDevEnt.OnPinTable }, { "Off", _cacheDevEnt.OffPinTable } };
            foreach (KeyValuePair<string, List<LinkedPinData>> ent in cacheEntries)
            {
                // Pairs each cached entry with its index so the grid row at the same position can
                // be fetched.
                var dataGridEntries = ent.Value.Select((value, index) => new { value, index });
                foreach (var data in dataGridEntries)
                {
                    BindingList<PinTableViewManager> cacheList = new BindingList<PinTableViewManager>();
                    if (ent.Key == "On") cacheList = _pvmOn;
                    else if (ent.Key == "Off") cacheList = _pvmOff;

                    bool cacheDirection = cacheList[data.index].Direction;
                    string cachePin = cacheList[data.index].Pins;

                    bool direction = data.value.Direction;
                    // Equal directions set isChanged true, so the negated test returns on a
                    // mismatch.
                    isChanged = cacheDirection.Equals(direction);
                    if (!isChanged) return true;

                    // Splits the grid text the same way as UpdatePinTable, so "P1 > P2, P3"
                    // becomes ["P1", "P2", "P3"].
                    string replacedRaw = cachePin.Replace(" ", string.Empty);
                    List<string> cacheList2 = replacedRaw.Split(symbol).ToList<string>();
                    List<string> list = new List<string>();
                    // A directed entry lists its reference pin's name first, matching the text
                    // built by SetPinTableData.
                    if (direction)
                    {
                        PinEntity refPin = doc.EntityMgr.Find<PinEntity>(data.value.ReferencePin);
                        if (refPin != null)
                            list.Add(refPin.Name);
                    }
                    foreach (var pinFig in data.value.Pins)
                    {
                        PinEntity pinEnt = doc.EntityMgr.Find<PinEntity>(pinFig);
                        // Missing pin entities are skipped here just as SetPinTableData skips
                        // them, so untouched rows compare equal.
                        if (pinEnt == null) continue;
                        list.Add(pinEnt.Name);
                    }

                    // Order-sensitive: cached [P2, P3] against grid text "P3, P2" counts as a
                    // change.
                    isChanged = cacheList2.SequenceEqual(list);
                    if (!isChanged) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Symbol Design 및 Document 에 대해 Null 체크
        /// </summary>
        /// <returns>True/False</returns>
        private bool SymbolDiagramNullChecker()
        {
            // True means something is missing and the caller should stop.
            if (_design == null ||
                _design.App == null ||
                _design.SymDocument == null) return true;

            return false;
        }

        /// <summary>
        /// Library 가 속해있는 Reference 번호 반환
        /// </summary>
        /// <param name="key">Library Key</param>
        /// <returns>Serial Number or Part Number</returns>
        private string GetReferenceNumber(string key)
        {
            // Picks the label for a library id: serial number first, then part number, then
            // customer number.
            string referenceNo = "";
            // Returns the empty string when there is no table or no row for the key.
            if (_dbTable == null) return referenceNo;

            DataRow dr = _dbTable.Rows.Find(key);
            if (dr == null) return referenceNo;

            referenceNo = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.SerialNo);
            string partNumber = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.PartNo);
            string customerNumber = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.CustomerNo);
            // E.g. an empty serial with part number "PN-1" gives "PN-1"; if both are empty, the
            // customer number is used.
            if (string.IsNullOrEmpty(referenceNo)) referenceNo = partNumber;
            if (string.IsNullOrEmpty(referenceNo)) referenceNo = customerNumber;
            return referenceNo;
        }

        /// <summary>
        /// TextBox 에 대한 Limit 설정
        /// </summary>
        /// <param name="allowText">제한해야할 텍스트</param>
        /// <param name="sender">Object 형태로 전달되는 TextBox 객체</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void TextInputLimiter(string allowText, object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Sets e.Handled to drop the pressed key according to the mode in allowText; this
            // class calls it only with "Number".
            string limitText = allowText;
            DevExpress.XtraEditors.TextEdit t = sender as DevExpress.XtraEditors.TextEdit;

            // "Free" and "None" accept digits, backspace and characters accepted by
            // BoolQueries.IsUpperEnglish, with further limits below.
            if (limitText == "Free" || limitText == "None")
            {
                if (!BoolQueries.IsUpperEnglish(e.KeyChar) &&
                    !char.IsDigit(e.KeyChar) &&
                    e.KeyChar != Convert.ToChar(Keys.Back))
                {
                    e.Handled = true;
                }
                else
                {
                    if (BoolQueries.IsUpperEnglish(e.KeyChar))
                    {
                        if (char.IsLower(e.KeyChar)) e.Handled = true;
                        // Such a letter is refused once the text already holds more than one
                        // character.
                        if (t.Text.Length > 1) e.Handled = true;
                    }
                    if (char.IsDigit(e.KeyChar))
                    {
                        foreach (var item in t.Text.ToCharArray())
                        {
                            // A digit is refused when the current text contains any character
                            // accepted by IsUpperEnglish.
                            if (BoolQueries.IsUpperEnglish(item)) e.Handled = true;
                        }
                    }
                }
            }
            else if (limitText == "Alphabet")
            {
                // "Alphabet" accepts only IsUpperEnglish characters and backspace.
                if (!BoolQueries.IsUpperEnglish(e.KeyChar) && e.KeyChar != (char)Keys.Back) e.Handled = true;
                if (char.IsLower(e.KeyChar)) e.Handled = true;
                if (t.Text.Length > 1) e.Handled = true;
            }
            else if (limitText == "Number")
            {
                // "Number" accepts only digits and backspace.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back) e.Handled = true;
                // Any key is also refused while the text contains a character accepted by
                // IsUpperEnglish.
                foreach (var item in t.Text.ToCharArray())
                {
                    if (BoolQueries.IsUpperEnglish(item)) e.Handled = true;
                }
            }
        }

        /// <summary>
        /// General Symbol 에 대해 Value 에 대한 콤보 박스 허용여부 판별
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        private bool SkipSymbolType(int category)
        {
            // Technical and title sheet documents are excluded from saving, from the category list
            // and from name editing.
            if (category == (int)CircuitDesignPackage.SymbolType.SYMBOL_SHEET_TECH ||
                category == (int)CircuitDesignPackage.SymbolType.SYMBOL_SHEET_TITLE) return true;
            return false;
        }
        #endregion

        #region ET Event
        /// <summary>
        /// 선택된 Row 의 PrimaryKey 에 대해, Value 컬럼의 Control 의 속성을 대체한다
        /// </summary>
        /// <param name="sender">GridView Object Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void GvGenSymbolData_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView gv = sender as GridView;
            DevExpress.XtraEditors.TextEdit te = gv.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            // Selects all text in the active editor so typing replaces the old value.
            if (te != null) te.Select(0, te.Text.Length);

            // The caption column keeps the grid's default editor.
            if (e.Column.FieldName == "LabelName") return;

            // The row's PrimaryKey picks the editor; rows without one keep the default.
            var fig = gv.GetRowCellValue(e.RowHandle, gv.Columns["PrimaryKey"]);
            if (fig == null) return;

            string primaryItem = fig.ToString();
            if (e.Column.FieldName == "Value")
            {
                // Keys not listed below keep the default editor for the Value column.
                if (primaryItem == "Name") e.RepositoryItem = nameRepoItemText;
                else if (primaryItem == "Category") e.RepositoryItem = categoryRepoItemComboBox;
                else if (primaryItem == "ViewType") e.RepositoryItem = viewTypeRepoItemComboBox;
                else if (primaryItem == "DefaultPinName") e.RepositoryItem = defaultPinNameRepoItemText;
                else if (primaryItem == "PinStartNumber") e.RepositoryItem = pinStartNumRepoItemText;
                else if (primaryItem == "Library") e.RepositoryItem = libraryIdsRepoItemComboBox;
                else if (primaryItem == "SerialNumber") e.RepositoryItem = serialNumberRepoItemText;
                else if (primaryItem == "Manufacturer") e.RepositoryItem = manufacturerRepoItemText;
                else if (primaryItem == "PartNumber") e.RepositoryItem = partNumberRepoItemText;
                else if (primaryItem == "CustomerNumber") e.RepositoryItem = customerNumberRepoItemText;
                else if (primaryItem == "CavityCount") e.RepositoryItem = cavityCountRepoItemText;
                else if (primaryItem == "Revision") e.RepositoryItem = revisionRepoItemText;

                else if (primaryItem == "PinName") e.RepositoryItem = pinNameRepoItemText;
                else if (primaryItem == "PinNumber") e.RepositoryItem = pinNumberRepoItemText;
                else if (primaryItem == "PinType") e.RepositoryItem = pinTypeRepoItemComboBox;
            }
        }

        /// <summary>
        /// Gridview 안의 셀 클릭 이벤트
        /// </summary>
        /// <param name="sender">GridView Object Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void GvGenSymbolData_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridView gv = sender as GridView;

            GridColumn focusedCol = gv.FocusedColumn;

            object primaryKey = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["PrimaryKey"]);
            // The focused row is assumed to have a PrimaryKey, since ToString is called on it
            // without a null check.
            string primaryItem = primaryKey.ToString();
            object value = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Value"]);

            if (focusedCol.FieldName.Equals("Value"))
            {
                // The document name can be edited except on technical and title sheets.
                if (primaryItem == "Name")
                {
                    SymbolDocument symDoc = _design.SymDocument;

                    SymbolType sType = symDoc.Category;
                    if (SkipSymbolType((int)sType)) e.Cancel = true;
                }
                else if (primaryItem == "Category" ||
                        primaryItem == "ViewType" ||
                        primaryItem == "DefaultPinName" ||
                        primaryItem == "PinStartNumber" ||
                        primaryItem == "SerialNumber" ||
                        primaryItem == "Manufacturer" ||
                        primaryItem == "PartNumber" ||
                        primaryItem == "CustomerNumber" ||
                        primaryItem == "CavityCount" ||
                        primaryItem == "Revision" ||
                        primaryItem == "Library") e.Cancel = true;
            }

            // In the Visible column only the name row and the pin rows can be toggled.
            if (focusedCol.FieldName.Equals("Visible"))
            {
                if (primaryItem == "Name") e.Cancel = false;
                else if (primaryItem == "Category" ||
                        primaryItem == "ViewType" ||
                        primaryItem == "DefaultPinName" ||
                        primaryItem == "PinStartNumber" ||
                        primaryItem == "SerialNumber" ||
                        primaryItem == "Manufacturer" ||
                        primaryItem == "PartNumber" ||
                        primaryItem == "CustomerNumber" ||
                        primaryItem == "CavityCount" ||
                        primaryItem == "Revision" ||
                        primaryItem == "Library") e.Cancel = true;
            }
        }

        /// <summary>
        /// PNL Symbol 탭 Row 표시
        /// </summary>
        /// <param name="sender">GridView Object Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void GvPinTable_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView gv = sender as GridView;
            DevExpress.XtraEditors.TextEdit te = gv.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            // Selects all text in the active pin editor, as in the general grid.
            if (te != null) te.Select(0, te.Text.Length);

            // Direction cells use a check box and Pins cells use the button editor that opens the
            // pin selector.
            if (e.Column.FieldName == "Direction")
                e.RepositoryItem = pintableRepoItemCheckEdit;
            if (e.Column.FieldName == "Pins")
                e.RepositoryItem = pintableRepoItemButtonEdit;
        }

        /// <summary>
        /// Library Ids 에 대한 Reference No 선택 시
        /// </summary>
        /// <param name="sender">Control Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void libraryIdsRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = (ComboBoxEdit)sender;
            object obj = cb.SelectedItem;
            // Maps the chosen reference number back to its library id via the map built in
            // SetDocumentContents.
            string key = _selectedLibIds[obj.ToString()];

            // The id is looked up in the currently loaded part library table.
            DataRow dr = _dbTable.Rows.Find(key);

            if (dr != null)
            {
                // rowIndex follows the foreach position so each matching row is updated in place.
                int rowIndex = 0;
                foreach (var viewItem in _evm)
                {
                    if (viewItem.PrimaryKey == "SerialNumber")
                        _evm[rowIndex].Value = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.SerialNo);
                    else if (viewItem.PrimaryKey == "Manufacturer")
                        _evm[rowIndex].Value = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.Manufacturer);
                    else if (viewItem.PrimaryKey == "PartNumber")
                        _evm[rowIndex].Value = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.PartNo);
                    else if (viewItem.PrimaryKey == "CustomerNumber")
                        _evm[rowIndex].Value = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.CustomerNo);
                    else if (viewItem.PrimaryKey == "CavityCount")
                        _evm[rowIndex].Value = MemCachedPartLib.CellValue<int>(_dbTable, dr, CommonCol.CavityCount);
                    else if (viewItem.PrimaryKey == "Revision")
                        _evm[rowIndex].Value = MemCachedPartLib.CellValue<string>(_dbTable, dr, CommonCol.Rev);
                    rowIndex++;
                }
                // These rows are for display: IsChangedEntityRow and Save read no library-related
                // key, so nothing is stored.
                this.GvGenSymbolData.RefreshData();
            }
        }

        /// <summary>
        /// View Type 에 대한 콤보 박스 선택 시
        /// </summary>
        /// <param name="sender">Control Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void viewTypeRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Category 에 대한 콤보 박스 선택 시
        /// </summary>
        /// <param name="sender">Control Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void categoryRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pin Type 에 대한 콤보 박스 선택 시
        /// </summary>
        /// <param name="sender">Control Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void pinTypeRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region EC Event
        // EC Event for General Symbol tab
        /// <summary>
        /// General Symbol 데이터 GridView Value Changing 이벤트 핸들러
        /// </summary>
        /// <param name="sender">GridView Object Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void GensymbolDataGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Event sender 를 GridView 로 변환하여 사용
            var gv = sender as GridView;
            // The handler only acts when the sender is a GridView attached to a GridControl.
            if (gv == null) return;

            // GridView 를 사용하여 GridControl 를 연결하고, GridControl 존재 여부 확인
            GridControl gc = gv.GridControl;
            if (gc == null) return;

            // GridView 의 value 가 변경된 이벤트를 택하여 Field 정보를 string 으로 반환
            string gridField = e.Column.FieldName;
            // 해당 GridView 의 Row Handle 을 택하여 index 로 변환함
            int gridRowHandle = e.RowHandle;

            // Row 변경 시, Field 정보와 Index 를 판별하여 현 Row 에 변경된 Field 타입으로 값을 변경
            if (gridField == "Value") _evm[gridRowHandle].Value = e.Value.ToString();
            else if (gridField == "Visible") _evm[gridRowHandle].Visible = (bool)e.Value;

            // General Symbol Tab 에 대한 Changed 상태 설정
            _parent.IsChanged();
        }

        // EC Event for PNL Symbol tab
        /// <summary>
        /// Pin Table 데이터 GridView Value Changing 이벤트 핸들러
        /// </summary>
        /// <param name="sender">GridView Object Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void GvPinTable_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Routes the edit to _pvmOn or _pvmOff by comparing the view's Name with the two pin
            // grids.
            var gv = sender as GridView;

            string gridField = e.Column.FieldName;
            int gridRowHandle = e.RowHandle;

            // The row handle is used directly as the index into the bound list.
            if (gv.Name == GvOnPinTable.Name)
            {
                if (gridField == "Direction")
                {
                    // A direction change only alters how UpdatePinTable reads the row; the Pins
                    // text is left as it is.
                    _pvmOn[gridRowHandle].Direction = (bool)e.Value;
                }
                else if (gridField == "Pins")
                {
                    // Raw text is stored and only parsed into pin ids when Save calls
                    // UpdatePinTable.
                    _pvmOn[gridRowHandle].Pins = (string)e.Value;
                }
            }
            else if (gv.Name == GvOffPinTable.Name)
            {
                if (gridField == "Direction")
                {
                    _pvmOff[gridRowHandle].Direction = (bool)e.Value;
                }
                else if (gridField == "Pins")
                {
                    _pvmOff[gridRowHandle].Pins = (string)e.Value;
                }
            }

            // PNL Symbol Tab 에 대한 Changed 상태 설정
            _parent.IsChanged();
        }
        #endregion

        #region PreviewCheck
        // PreviewCheck
        /// <summary>
        /// PinNumber 컨트롤에 대한 키보드 리미트 설정
        /// </summary>
        /// <param name="sender">제한해야할 텍스트</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void pinNumberRepoItemText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pin numbers accept only digits and backspace, which lets UpdatePin convert them with
            // Convert.ToInt32.
            TextInputLimiter("Number", sender, e);
        }

        // PreviewCheck
        /// <summary>        
        /// PNL Symbol 탭의 UI 에 대해 Button Clicked 이벤트 처리
        /// </summary>
        /// <param name="sender">Control Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>                                                                                  
        private void PinTableButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            // Header buttons without a string Tag are ignored.
            if (e == null) return;
            if (e.Button == null) return;
            if (e.Button.Tag == null) return;

            string tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag)) return;

            // Placeholders, replaced by the list and view of the selected page below.
            BindingList<PinTableViewManager> vm = new BindingList<PinTableViewManager>();
            GridView gv = new GridView();

            string pageName = TcPinTable.SelectedTabPage.Name;
            if (pageName == TpOnPinTable.Name) { vm = _pvmOn; gv = GvOnPinTable; }
            else if (pageName == TpOffPinTable.Name) { vm = _pvmOff; gv = GvOffPinTable; }

            // A new row starts undirected with no pins, and the row-count test in
            // IsChangedPinTable then reports a change.
            if (tag.ToString() == "Add") { vm.Add(new PinTableViewManager(false, string.Empty)); }
            else if (tag.ToString() == "Delete")
            {
                int row = gv.FocusedRowHandle;
                // Negative handles mean no data row is focused, so nothing is removed.
                if (row > -1) vm.RemoveAt(row);
            }
            else if (tag.ToString() == "DeleteAll") { vm.Clear(); }
            // The parent is notified after every button, even when nothing changed.
            _parent.IsChanged();
        }

        // PreviewCheck
        /// <summary>
        /// PNL Symbol 탭의 무한 리스트뷰에 대한 버튼 클릭 이벤트 처리
        /// </summary>
        /// <param name="sender">Control Event 입력 받음</param>
        /// <param name="e">예외 이벤트 처리</param>
        private void pintableRepoItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Picking pins is refused when the pin layer is missing or empty, with the same
            // message for both cases.
            List<IFigure> figs = FindPinFigures();
            if (figs == null) 
            { 
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Symbol_ProjectTree_Property_ErrNonPinMsg));
                return; 
            }
            if (figs.Count == 0) 
            { 
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Symbol_ProjectTree_Property_ErrNonPinMsg));
                return; 
            }

            EditorButton bt = e.Button;
            if (bt == null) return;

            object bType = bt.Tag;
            if (bType == null) return;

            // Placeholders, replaced below by the list and view of the selected pin table page.
            BindingList<PinTableViewManager> vm = new BindingList<PinTableViewManager>();
            GridView gv = new GridView();
            
            string pageName = TcPinTable.SelectedTabPage.Name;
            if (pageName == TpOnPinTable.Name) { vm = _pvmOn; gv = GvOnPinTable; }
            else if (pageName == TpOffPinTable.Name) { vm = _pvmOff; gv = GvOffPinTable; }

            if (bType.ToString() == "Add")
            {
                // The cell's current text is passed to the selector as the existing selection.
                string pinString = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Pins"]) as string;
                List<string> pinNames = new List<string>();
                // Collects the name of every pin on the pin layer as the choices for the selector.
                foreach (var fig in figs)
                {
                    PinEntity pinEnt = _design.SymDocument.EntityMgr.Find<PinEntity>(fig.UniqueName);
                    pinNames.Add(pinEnt.Name);
                }

                // The selector is prepared with the choices, current text and caption before it is
                // shown.
                _dataSelector.Do(pinNames, pinString, _lz.GetCaption(MenuStrings.Symbol_ProjectTree_Property_SelectFigCommandKey));
                if (_dataSelector.ShowDialog() == DialogResult.OK)
                {
                    // A directed row swaps the first comma for ">", e.g. "P1,P2,P3" becomes
                    // "P1>P2,P3", making P1 the reference pin.
                    if (vm[gv.FocusedRowHandle].Direction)
                    {
                        int index = _dataSelector.DataStr.IndexOf(',');
                        if (index != -1)
                        {
                            _dataSelector.DataStr = _dataSelector.DataStr.Remove(index, 1);
                            _dataSelector.DataStr = _dataSelector.DataStr.Insert(index, '>'.ToString());
                        }
                    }
                    // The result is written into the bound list, which bypasses the
                    // CellValueChanging handler.
                    vm[gv.FocusedRowHandle].Pins = _dataSelector.DataStr;
                }
            }
            else if (bType.ToString() == "Clear") { vm[gv.FocusedRowHandle].Pins = string.Empty; }

            // Redraws the row because the list was changed directly rather than through the
            // editor.
            gv.RefreshRow(gv.FocusedRowHandle);
            _parent.IsChanged();
        }


        #endregion

        #region KD Event
        // KD Event for General Symbol tab
        /// <summary>
        /// KeyDown 
        /// </summary>
        /// <param name="sender">이벤트 발생인자</param>
        /// <param name="e">이벤트</param>
        private void GenSymbolGridView_KeyDown(object sender, KeyEventArgs e)
        {
            DateTime now = DateTime.Now;

            lastPressTime = now;
        }
        #endregion

        #region Component Designer generated code
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl GcGenSymbolData;
        private DevExpress.XtraGrid.Views.Grid.GridView GvGenSymbolData;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit defaultPinNameRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pinStartNumRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox libraryIdsRepoItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit serialNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit manufacturerRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit partNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit customerNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit cavityCountRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit revisionRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox viewTypeRepoItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pinNameRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pinNumberRepoItemText;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit pintableRepoItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit pintableRepoItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox categoryRepoItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox pinTypeRepoItemComboBox;
        private DevExpress.XtraTab.XtraTabControl TcPinTable;
        private DevExpress.XtraTab.XtraTabPage TpOnPinTable;
        private DevExpress.XtraTab.XtraTabPage TpOffPinTable;
        private DevExpress.XtraGrid.GridControl GcOnPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOnPinTable;
        private DevExpress.XtraGrid.GridControl GcOffPinTable;
        private DevExpress.XtraGrid.Views.Grid.GridView GvOffPinTable;
        /// <summary>
        /// Holds the two glyphs, indexed 0 and 1, that InitUIGcPinTable assigns to the pin editor
        /// buttons.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;

        /// <summary>
        /// Container for components that need disposal, such as imageCollection1; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 리소스를 정리한다
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit Dispose and only if it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a 24-pixel-high top panel, the general grid and the pin-table tab
        /// control stacked vertically. Texts, sizes and the three tab header buttons come from
        /// resources; this code also wires CellValueChanging, KeyDown, KeyPress and ButtonClick
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGeneralSymbol));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.TcPinTable = new DevExpress.XtraTab.XtraTabControl();
            this.TpOnPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOnPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOnPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TpOffPinTable = new DevExpress.XtraTab.XtraTabPage();
            this.GcOffPinTable = new DevExpress.XtraGrid.GridControl();
            this.GvOffPinTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.GcGenSymbolData = new DevExpress.XtraGrid.GridControl();
            this.GvGenSymbolData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.defaultPinNameRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pinStartNumRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.libraryIdsRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.serialNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.manufacturerRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.partNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.customerNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.cavityCountRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.revisionRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.viewTypeRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pinNameRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pinNumberRepoItemText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.pinTypeRepoItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.pintableRepoItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.pintableRepoItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).BeginInit();
            this.TcPinTable.SuspendLayout();
            this.TpOnPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).BeginInit();
            this.TpOffPinTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GcGenSymbolData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvGenSymbolData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPinNameRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinStartNumRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryIdsRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturerRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cavityCountRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisionRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNameRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNumberRepoItemText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinTypeRepoItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panelControl3);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.TcPinTable);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // TcPinTable
            // 
            this.TcPinTable.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons"))), resources.GetString("TcPinTable.CustomHeaderButtons1"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TcPinTable.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("TcPinTable.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("TcPinTable.CustomHeaderButtons7"), resources.GetString("TcPinTable.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons9"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons11"))), resources.GetString("TcPinTable.CustomHeaderButtons12"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons13"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons14"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TcPinTable.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("TcPinTable.CustomHeaderButtons17"))), serializableAppearanceObject2, resources.GetString("TcPinTable.CustomHeaderButtons18"), resources.GetString("TcPinTable.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons20"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons21")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TcPinTable.CustomHeaderButtons22"))), resources.GetString("TcPinTable.CustomHeaderButtons23"), ((int)(resources.GetObject("TcPinTable.CustomHeaderButtons24"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons25"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons26"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TcPinTable.CustomHeaderButtons27"))), ((System.Drawing.Image)(resources.GetObject("TcPinTable.CustomHeaderButtons28"))), serializableAppearanceObject3, resources.GetString("TcPinTable.CustomHeaderButtons29"), resources.GetString("TcPinTable.CustomHeaderButtons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TcPinTable.CustomHeaderButtons31"))), ((bool)(resources.GetObject("TcPinTable.CustomHeaderButtons32"))))});
            resources.ApplyResources(this.TcPinTable, "TcPinTable");
            this.TcPinTable.Name = "TcPinTable";
            this.TcPinTable.SelectedTabPage = this.TpOnPinTable;
            this.TcPinTable.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TpOnPinTable,
            this.TpOffPinTable});
            // 
            // TpOnPinTable
            // 
            this.TpOnPinTable.Controls.Add(this.GcOnPinTable);
            this.TpOnPinTable.Name = "TpOnPinTable";
            resources.ApplyResources(this.TpOnPinTable, "TpOnPinTable");
            // 
            // GcOnPinTable
            // 
            resources.ApplyResources(this.GcOnPinTable, "GcOnPinTable");
            this.GcOnPinTable.MainView = this.GvOnPinTable;
            this.GcOnPinTable.Name = "GcOnPinTable";
            this.GcOnPinTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvOnPinTable});
            // 
            // GvOnPinTable
            // 
            this.GvOnPinTable.GridControl = this.GcOnPinTable;
            resources.ApplyResources(this.GvOnPinTable, "GvOnPinTable");
            this.GvOnPinTable.Name = "GvOnPinTable";
            this.GvOnPinTable.OptionsView.ShowGroupPanel = false;
            this.GvOnPinTable.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GvPinTable_CellValueChanging);
            this.GvOnPinTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GenSymbolGridView_KeyDown);
            // 
            // TpOffPinTable
            // 
            this.TpOffPinTable.Controls.Add(this.GcOffPinTable);
            this.TpOffPinTable.Name = "TpOffPinTable";
            resources.ApplyResources(this.TpOffPinTable, "TpOffPinTable");
            // 
            // GcOffPinTable
            // 
            resources.ApplyResources(this.GcOffPinTable, "GcOffPinTable");
            this.GcOffPinTable.MainView = this.GvOffPinTable;
            this.GcOffPinTable.Name = "GcOffPinTable";
            this.GcOffPinTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvOffPinTable});
            // 
            // GvOffPinTable
            // 
            this.GvOffPinTable.GridControl = this.GcOffPinTable;
            resources.ApplyResources(this.GvOffPinTable, "GvOffPinTable");
            this.GvOffPinTable.Name = "GvOffPinTable";
            this.GvOffPinTable.OptionsView.ShowGroupPanel = false;
            this.GvOffPinTable.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GvPinTable_CellValueChanging);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.GcGenSymbolData);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // GcGenSymbolData
            // 
            resources.ApplyResources(this.GcGenSymbolData, "GcGenSymbolData");
            this.GcGenSymbolData.MainView = this.GvGenSymbolData;
            this.GcGenSymbolData.Name = "GcGenSymbolData";
            this.GcGenSymbolData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameRepoItemText,
            this.defaultPinNameRepoItemText,
            this.pinStartNumRepoItemText,
            this.libraryIdsRepoItemComboBox,
            this.serialNumberRepoItemText,
            this.manufacturerRepoItemText,
            this.partNumberRepoItemText,
            this.customerNumberRepoItemText,
            this.cavityCountRepoItemText,
            this.revisionRepoItemText,
            this.viewTypeRepoItemComboBox,
            this.pinNameRepoItemText,
            this.pinNumberRepoItemText,
            this.categoryRepoItemComboBox,
            this.pinTypeRepoItemComboBox});
            this.GcGenSymbolData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GvGenSymbolData});
            // 
            // GvGenSymbolData
            // 
            this.GvGenSymbolData.GridControl = this.GcGenSymbolData;
            this.GvGenSymbolData.Name = "GvGenSymbolData";
            this.GvGenSymbolData.OptionsView.ShowGroupPanel = false;
            this.GvGenSymbolData.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GensymbolDataGridView_CellValueChanging);
            this.GvGenSymbolData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GenSymbolGridView_KeyDown);
            // 
            // nameRepoItemText
            // 
            resources.ApplyResources(this.nameRepoItemText, "nameRepoItemText");
            this.nameRepoItemText.Name = "nameRepoItemText";
            // 
            // defaultPinNameRepoItemText
            // 
            resources.ApplyResources(this.defaultPinNameRepoItemText, "defaultPinNameRepoItemText");
            this.defaultPinNameRepoItemText.Name = "defaultPinNameRepoItemText";
            // 
            // pinStartNumRepoItemText
            // 
            resources.ApplyResources(this.pinStartNumRepoItemText, "pinStartNumRepoItemText");
            this.pinStartNumRepoItemText.Name = "pinStartNumRepoItemText";
            // 
            // libraryIdsRepoItemComboBox
            // 
            resources.ApplyResources(this.libraryIdsRepoItemComboBox, "libraryIdsRepoItemComboBox");
            this.libraryIdsRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("libraryIdsRepoItemComboBox.Buttons"))))});
            this.libraryIdsRepoItemComboBox.Name = "libraryIdsRepoItemComboBox";
            this.libraryIdsRepoItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // serialNumberRepoItemText
            // 
            resources.ApplyResources(this.serialNumberRepoItemText, "serialNumberRepoItemText");
            this.serialNumberRepoItemText.Name = "serialNumberRepoItemText";
            // 
            // manufacturerRepoItemText
            // 
            resources.ApplyResources(this.manufacturerRepoItemText, "manufacturerRepoItemText");
            this.manufacturerRepoItemText.Name = "manufacturerRepoItemText";
            // 
            // partNumberRepoItemText
            // 
            resources.ApplyResources(this.partNumberRepoItemText, "partNumberRepoItemText");
            this.partNumberRepoItemText.Name = "partNumberRepoItemText";
            // 
            // customerNumberRepoItemText
            // 
            resources.ApplyResources(this.customerNumberRepoItemText, "customerNumberRepoItemText");
            this.customerNumberRepoItemText.Name = "customerNumberRepoItemText";
            // 
            // cavityCountRepoItemText
            // 
            resources.ApplyResources(this.cavityCountRepoItemText, "cavityCountRepoItemText");
            this.cavityCountRepoItemText.Name = "cavityCountRepoItemText";
            // 
            // revisionRepoItemText
            // 
            resources.ApplyResources(this.revisionRepoItemText, "revisionRepoItemText");
            this.revisionRepoItemText.Name = "revisionRepoItemText";
            // 
            // viewTypeRepoItemComboBox
            // 
            resources.ApplyResources(this.viewTypeRepoItemComboBox, "viewTypeRepoItemComboBox");
            this.viewTypeRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("viewTypeRepoItemComboBox.Buttons"))))});
            this.viewTypeRepoItemComboBox.Name = "viewTypeRepoItemComboBox";
            this.viewTypeRepoItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // pinNameRepoItemText
            // 
            resources.ApplyResources(this.pinNameRepoItemText, "pinNameRepoItemText");
            this.pinNameRepoItemText.Name = "pinNameRepoItemText";
            // 
            // pinNumberRepoItemText
            // 
            resources.ApplyResources(this.pinNumberRepoItemText, "pinNumberRepoItemText");
            this.pinNumberRepoItemText.Name = "pinNumberRepoItemText";
            this.pinNumberRepoItemText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pinNumberRepoItemText_KeyPress);
            // 
            // categoryRepoItemComboBox
            // 
            resources.ApplyResources(this.categoryRepoItemComboBox, "categoryRepoItemComboBox");
            this.categoryRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("categoryRepoItemComboBox.Buttons"))))});
            this.categoryRepoItemComboBox.Name = "categoryRepoItemComboBox";
            // 
            // pinTypeRepoItemComboBox
            // 
            resources.ApplyResources(this.pinTypeRepoItemComboBox, "pinTypeRepoItemComboBox");
            this.pinTypeRepoItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("pinTypeRepoItemComboBox.Buttons"))))});
            this.pinTypeRepoItemComboBox.Name = "pinTypeRepoItemComboBox";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(386, 604);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl1;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(213, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(366, 24);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl2;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(366, 280);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.panelControl3;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 304);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(366, 280);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // pintableRepoItemCheckEdit
            // 
            resources.ApplyResources(this.pintableRepoItemCheckEdit, "pintableRepoItemCheckEdit");
            this.pintableRepoItemCheckEdit.Name = "pintableRepoItemCheckEdit";
            // 
            // pintableRepoItemButtonEdit
            // 
            resources.ApplyResources(this.pintableRepoItemButtonEdit, "pintableRepoItemButtonEdit");
            this.pintableRepoItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pintableRepoItemButtonEdit.Name = "pintableRepoItemButtonEdit";
            this.pintableRepoItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.pintableRepoItemButtonEdit_ButtonClick);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "add.png");
            this.imageCollection1.Images.SetKeyName(1, "cancel.png");
            // 
            // PnlGeneralSymbol
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "PnlGeneralSymbol";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TcPinTable)).EndInit();
            this.TcPinTable.ResumeLayout(false);
            this.TpOnPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOnPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOnPinTable)).EndInit();
            this.TpOffPinTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcOffPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvOffPinTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GcGenSymbolData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvGenSymbolData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPinNameRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinStartNumRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.libraryIdsRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manufacturerRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.partNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cavityCountRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisionRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewTypeRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNameRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinNumberRepoItemText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinTypeRepoItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pintableRepoItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
