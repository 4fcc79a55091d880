/*
 * Property panel for a symbol document. Do chooses what to show: the pin reached through the
 * selection when the public flag is set, the document itself when no figure is given, or a single
 * pin figure. It then fills a general key/value/visibility grid and two pin-table grids for the On
 * and Off linked-pin lists. Edits are written straight into the bound view-model lists, and each
 * edit asks the parent tab to run IsChanged, which compares those lists with the document's
 * entities. Save copies the edits into a working copy of the device entity and turns the
 * differences into undoable actions. Do must run first, because it sets the design, the figure
 * list and the cached device data that IsChanged and Save read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using System.ComponentModel;

using ZenbeNex;
using ZenbeNex.Kernel;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex.Controller;
using System.Data;
using LocalizationPackage;
using Localization;
using ZenbeNex.Command;
using GuiLabs.Undo;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.ExtendFigure;
using DevExpress.XtraEditors.Controls;
using static Localization.LocalizerUtil;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTab.ViewInfo;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralSymbol : DevExpress.XtraEditors.XtraUserControl, IPropertyPnl
    {
        /// <summary>
        /// Figure category that marks a pin figure; Do, UpdatePin and IsChangedEntityRow compare
        /// Figure.Category with it to choose the pin path.
        /// </summary>
        const int PinLayerCategory = -5000;
        /// <summary>
        /// Category given to the name text figure that NewTextFigure builds for the symbol.
        /// </summary>
        const int SymbolAttributeLayerCategory = -4999;
        /// <summary>
        /// Type written into a newly created SchmConn for the symbol document in DeviceSchmActions.
        /// </summary>
        const int SymDiagramAttributesType = -2000;

        /// <summary>
        /// Nearest PnlPropertyMainTab ancestor, found by Do; the edit handlers call its IsChanged
        /// after each change.
        /// </summary>
        PnlPropertyMainTab _parent;
        /// <summary>
        /// Symbol type whose library table is loaded in _dbTable; the table is fetched again only
        /// when the document category differs from it.
        /// </summary>
        SymbolType _oldSymbolType;
        ICircuitDesign _design;
        /// <summary>
        /// Figures passed to the last Do; an empty list means the document itself is being edited,
        /// which changes what IsChanged, CacheDataUpdate and Save examine.
        /// </summary>
        List<IFigure> _figures;
        MenuLocalizer _lz;
        /// <summary>
        /// Part library table for the current symbol type, searched by library id in
        /// GetReferenceNumber and in the library combo handler; null when no table applies.
        /// </summary>
        DataTable _dbTable;
        /// <summary>
        /// Maps the reference number shown in the library combo back to the library id it came
        /// from.
        /// </summary>
        Dictionary<string, string> _selectedLibIds;
        /// <summary>
        /// Rows of the general grid, each with a primary key, caption, value and visibility flag;
        /// grid edits are written into these objects directly.
        /// </summary>
        BindingList<EntityViewManager> _evm;
        /// <summary>
        /// Text rows of the On and Off pin-table grids; SetPinTableData refills these same
        /// instances, so the grids stay bound to them while rows are added or edited.
        /// </summary>
        BindingList<PinTableViewManager> _pvmOn;
        BindingList<PinTableViewManager> _pvmOff;

        DateTime lastPressTime;
        /// <summary>
        /// Working copy of the device entity; Save writes the edited name and the parsed pin tables
        /// into it before turning it into actions.
        /// </summary>
        DeviceEntity _cacheDevEnt;
        /// <summary>
        /// The symbol's SchmConn when one exists, otherwise a fresh one; DeviceSchmActions adds
        /// follow-text ids to it.
        /// </summary>
        SchmConn _cacheDevSchm;
        /// <summary>
        /// One selector dialog, reused for every pin pick made from the Pins editor.
        /// </summary>
        FrmPropertyDataSelector _dataSelector;
        /// <summary>
        /// Set by the caller before Do; when true, the general grid shows the pin found through the
        /// current selection instead of the document.
        /// </summary>
        public bool _pinPropertyVisible = false;

        public PnlGeneralSymbol()
        {
            // The controls must exist before the event wiring and editor setup below touch them.
            InitializeComponent();
            // Any symbol type other than -1 counts as a change, so the first SetDocumentContents
            // loads the library table.
            _oldSymbolType = (SymbolType)(-1);
            _lz = LocalizerUtil.GetMenuLocalizer();
            _dataSelector = new FrmPropertyDataSelector();
            _selectedLibIds = new Dictionary<string, string>();
            _evm = new BindingList<EntityViewManager>();
            _pvmOn = new BindingList<PinTableViewManager>();
            _pvmOff = new BindingList<PinTableViewManager>();
            InitEventSettings();
            InitUISettings();
        }

        /// <summary>
        /// Attaches handlers in addition to those wired in the designer file: editor choice and
        /// edit locking for the general grid, and editor choice for both pin grids.
        /// </summary>
        void InitEventSettings()
        {
            GvGenSymbolData.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(GvGenSymbolData_CustomRowCellEdit);
            GvGenSymbolData.ShowingEditor += new CancelEventHandler(GvGenSymbolData_ShowingEditor);

            GvOnPinTable.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(GvPinTable_CustomRowCellEdit);
            GvOffPinTable.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(GvPinTable_CustomRowCellEdit);

            // Combo selection changes; the library handler fills the part data rows from _dbTable.
            libraryIdsRepoItemComboBox.SelectedIndexChanged += new EventHandler(libraryIdsRepoItemComboBox_SelectedIndexChanged);
            viewTypeRepoItemComboBox.SelectedIndexChanged += new EventHandler(viewTypeRepoItemComboBox_SelectedIndexChanged);
            categoryRepoItemComboBox.SelectedIndexChanged += new EventHandler(categoryRepoItemComboBox_SelectedIndexChanged);
            pinTypeRepoItemComboBox.SelectedIndexChanged += new EventHandler(pinTypeRepoItemComboBox_SelectedIndexChanged);
            // Tab header buttons add or remove rows of whichever pin table is showing.
            TcPinTable.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(PinTableButtonClick);
        }

        /// <summary>
        /// Public entry for the one-time editor setup, run from the constructor.
        /// </summary>
        public void InitUISettings()
        {
            InitUIGcPinTable();
        }

        /// <summary>
        /// Configures the Pins editor. The designer already adds one button and the AddRange below
        /// adds a second, so Buttons[0] and Buttons[1] both exist. Their Tag strings are what the
        /// ButtonClick handler switches on.
        /// </summary>
        void InitUIGcPinTable()
        {
            pintableRepoItemButtonEdit.BestFitWidth = 200;
            pintableRepoItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            pintableRepoItemButtonEdit.LookAndFeel.UseDefaultLookAndFeel = true;
            pintableRepoItemButtonEdit.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            pintableRepoItemButtonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            pintableRepoItemButtonEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pintableRepoItemButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            //button add settings
            pintableRepoItemButtonEdit.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            // Images 0 and 1 of the collection carry the keys add.png and cancel.png in the
            // designer file.
            pintableRepoItemButtonEdit.Buttons[0].Image = imageCollection1.Images[0];
            // With this tag, pintableRepoItemButtonEdit_ButtonClick opens the pin selector.
            pintableRepoItemButtonEdit.Buttons[0].Tag = "Add";
            //button clear settings
            pintableRepoItemButtonEdit.Buttons[1].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            pintableRepoItemButtonEdit.Buttons[1].Image = imageCollection1.Images[1];
            // With this tag, the focused row's pin text is emptied.
            pintableRepoItemButtonEdit.Buttons[1].Tag = "Clear";
        }

        /// <summary>
        /// Returns true when pin-table or general data was shown, so the caller may refresh its
        /// menu. Returns false when no parent tab is found or more than one figure is selected, and
        /// leaves the grids untouched in that case.
        /// </summary>
        public bool Do(ICircuitDesign design, Dictionary<string, IFigure> figures)
        {
            //1.find pnl parent
            _parent = FindParent(this);
            if (_parent == null) return false;
            _design = design;
            _figures = figures.Values.ToList();
            // A design without a project is passed on as the symbol-module flag; in
            // SetDocumentContents this keeps the previous library table when the symbol type has
            // no library.
            bool ext = _design.Project == null ? true : false;
            // Rebuilds the working device copy on every call, so unsaved pin-table edits from an
            // earlier Do are dropped.
            SetCacheData();

            bool updateMenu = false;
            // pin or text has bee clicked
            if (_pinPropertyVisible)
            {
                SetSelectedPinContents(ext);
                SetPinTableContents();
                updateMenu = true;
                // The general grid's Tag records which kind of rows it holds; the document path
                // clears it.
                GvGenSymbolData.Tag = "PinInfo";
            }
            // document has bee clicked
            else if (figures.Count == 0)
            {
                // Document view: general rows come from the symbol document, then both pin tables
                // are filled.
                SetDocumentContents(ext);
                SetPinTableContents();
                updateMenu = true;
                GvGenSymbolData.Tag = "";
            }
            // figure has bee clicked
            else
            {
                // Multiple selected figures are not shown; returning false means no menu update.
                if (figures.Count > 1) return false;
                IFigure figure = figures.Values.First();
                if (figure.Category == PinLayerCategory)
                { 
                    SetSymbolPinContents(figure);
                    SetPinTableContents();
                    updateMenu = true;
                }
                else
                {
                    // Figures that are neither pins nor text fall through with no grid change, and
                    // updateMenu stays false.
                    IText t = figure as IText;
                    if (t != null) SetTextContents(figure);
                }
            }

            // Column options are applied to all three grids after binding, whichever branch ran.
            PropertyGridStyleHelper.SetGridColumnOptions(GvGenSymbolData);
            PropertyGridStyleHelper.SetGridColumnOptions(GvOnPinTable);
            PropertyGridStyleHelper.SetGridColumnOptions(GvOffPinTable);
            return updateMenu;
        }

        /// <summary>
        /// Unbinds all three grids; the view-model lists themselves keep their rows.
        /// </summary>
        public void Clear()
        {
            if (GcGenSymbolData != null) GcGenSymbolData.DataSource = null;
            if (GcOnPinTable != null) GcOnPinTable.DataSource = null;
            if (GcOffPinTable != null) GcOffPinTable.DataSource = null;
        }

        /// <summary>
        /// Pin tables are checked first. The general rows are then compared against the document
        /// when no figure was given, or against the first figure otherwise.
        /// </summary>
        public bool IsChanged()
        {
            bool isChg = IsChangedPinTable();
            if (isChg) return true;

            bool res = false;
            if (_figures.Count == 0) res = IsChangedEntity();
            else res = IsChangedEntity(_figures.First());
            if (res) return true;

            return false;
        }

        /// <summary>
        /// Does nothing without a symbol document or for a category that SkipSymbolType excludes.
        /// CacheDataUpdate must run before DeviceEntityAction, because it writes the edited name,
        /// pin start number and parsed pin tables into _cacheDevEnt, which the actions copy. The
        /// name text figure is handled only in the document view when a Name row exists. In the
        /// figure view, each changed pin figure gets its own UpdatePin actions.
        /// </summary>
        public void Save()
        {
            if (_design == null) return;
            if (_design.SymDocument == null) return;
            if (SkipSymbolType((int)_design.SymDocument.Category)) return;

            List<AbstractAction> actions = new List<AbstractAction>();
            SymbolDocument symDocument = _design.SymDocument;
            CadControl ctrl = _design.Presentor as CadControl;
            IFigureContainer figContainer = ctrl.FigureContainer;
            ISelectionService selService = ctrl.SelectionService;

            // Rows are keyed by primary key, so each key must appear only once in _evm for
            // ToDictionary to succeed.
            Dictionary<string, object> cacheDataRows = _evm.ToDictionary(d => d.PrimaryKey, d => d.Value);
            Dictionary<string, bool> cacheDataVisible = _evm.ToDictionary(d => d.PrimaryKey, d => d.Visible);
            CacheDataUpdate(cacheDataRows);

            actions.AddRange(DeviceEntityAction());
            if (_figures.Count == 0 && cacheDataVisible.ContainsKey("Name")) actions.AddRange(DeviceSchmActions(cacheDataVisible));
            if (_figures.Count != 0)
            {
                foreach (IFigure fig in _figures)
                {
                    bool isChg = IsChangedEntity(fig);
                    if (isChg) actions.AddRange(UpdatePin(fig));
                }
            }
            // The collected actions, possibly none, are handed on in one call.
            PropertyUpdateFactory.AddEtcActions(actions);
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first control, starting with the given one,
        /// that is a PnlPropertyMainTab; returns null when the chain ends without one.
        /// </summary>
        PnlPropertyMainTab FindParent(Control childCtrl)
        {
            if (childCtrl == null) return null;
            PnlPropertyMainTab thisPnl = childCtrl as PnlPropertyMainTab;
            if (thisPnl != null)
            {
                return thisPnl;
            }
            if (childCtrl.Parent == null) return null;
            PnlPropertyMainTab pnlRes = FindParent(childCtrl.Parent);
            if (pnlRes != null) return pnlRes;
            return null;
        }

        /// <summary>
        /// Builds a fresh working copy on each call. The pin tables are new lists, so adding or
        /// removing cached rows leaves the entity's own lists alone, but the LinkedPinData objects
        /// inside are shared with the entity. Without a device entity, only the id and name come
        /// from the document.
        /// </summary>
        void SetCacheData()
        {
            _cacheDevEnt = new DeviceEntity();
            _cacheDevSchm = new SchmConn();
            SymbolDocument symbolDoc = _design.SymDocument;
            DeviceEntity dev = symbolDoc.EntityMgr.Find<DeviceEntity>(symbolDoc.Id);
            if (dev == null)
            {
                _cacheDevEnt.Id = symbolDoc.Id;
                _cacheDevEnt.Name = symbolDoc.Name;
            }
            else
            {
                _cacheDevEnt.Id = dev.Id;
                _cacheDevEnt.Name = dev.Name;
                _cacheDevEnt.OnPinTable = new List<LinkedPinData>(dev.OnPinTable);
                _cacheDevEnt.OffPinTable = new List<LinkedPinData>(dev.OffPinTable);
            }
            // Keeps the document's SchmConn when one exists; otherwise _cacheDevSchm stays the
            // empty one created above.
            SchmConn devSchm = symbolDoc.SchematicConnMgr.Find<SchmConn>(symbolDoc.Id);
            if (devSchm == null) _cacheDevEnt.Id = symbolDoc.Id;
            else _cacheDevSchm = devSchm;
        }

        /// <summary>
        /// Shows the document's own properties: name with the visibility of its name text,
        /// category, view type, pin name prefix and next pin number. It also fills the three combo
        /// lists. Returns early without touching the grid when the design is incomplete or the
        /// document's parent node is not in the symbol project tree.
        /// </summary>
        void SetDocumentContents(bool symbolModule=false)
        {
            // initializations
            if (SymbolDiagramNullChecker()) return;
            TreeListNode node = _design.App.SymbolProjectTree.GetNodeById(_design.SymDocument.ParentId);
            if (node == null) return;
            // Category of the tree node that holds the document; the values 1000 and -1 are
            // treated separately below.
            int cat = _design.App.SymbolProjectTree.GetCategory(node);
            SymbolDocument symbolDoc = _design.SymDocument;
            SymbolType symbolType = symbolDoc.Category;
            // The table is reloaded only on a category change. When the new type maps to no
            // library type (-1), the table is dropped, except in the symbol module, where the
            // previous table is kept. _oldSymbolType is not updated in either of those cases.
            if (!_oldSymbolType.Equals(symbolType))
            {
                int libType = TypeUtil.GetEntityTypeFromSymbolType(symbolType);
                if (libType != -1)
                {
                    _dbTable = MemCachedPartLib.LstDt(libType);
                    _oldSymbolType = symbolType;
                }
                else
                {
                    if (!symbolModule) _dbTable = null;
                }
            }

            // name properties
            _evm.Clear();
            string pk = "Name";
            string vk = _lz.GetCaption(MenuStrings.Name);
            bool vs = FindFollowTextVisible("Name");
            _evm.Add(new EntityViewManager(pk, vk, symbolDoc.Name, vs));
            // The tree category overwrites the document category before the Category row is added,
            // so the row shows the corrected value; 1000 and -1 never overwrite it.
            if (cat != (int)symbolDoc.Category && cat != 1000 && cat != -1)
                symbolDoc.Category = (SymbolType)cat;

            pk = "Category";
            vk = _lz.GetCaption(MenuStrings.Category);
            _evm.Add(new EntityViewManager(pk, vk, symbolDoc.Category, false));
           
            pk = "ViewType";
            vk = _lz.GetCaption(MenuStrings.NOTATIONVIEW);
            _evm.Add(new EntityViewManager(pk, vk, symbolDoc.ViewType, false));

            pk = "DefaultPinName";
            vk = _lz.GetCaption(MenuStrings.PREFIX);
            _evm.Add(new EntityViewManager(pk, vk, symbolDoc.PrefixPinName, false));

            pk = "PinStartNumber";
            vk = _lz.GetCaption(MenuStrings.PinStartNumber);
            // Shows the number the next pin would get: with 12 pins created, the row shows 13.
            _evm.Add(new EntityViewManager(pk, vk, symbolDoc.NumOfPinCreated + 1, false));

            GcGenSymbolData.DataSource = _evm;
            // The Visible column is hidden for the document rows, although the Name row carries a
            // visibility value.
            if (GvGenSymbolData.Columns["Visible"] != null) GvGenSymbolData.Columns["Visible"].Visible = false;

            // library dropbox items
            libraryIdsRepoItemComboBox.Items.Clear();
            _selectedLibIds.Clear();
            // Library ids come from the document, and each is shown as its reference number from
            // _dbTable. When two ids share a reference number, both empty included, both appear in
            // the combo, but the dictionary keeps only the later id.
            foreach (string key in symbolDoc.LibraryIds.Keys)
            {
                // Keyed by reference number, the text the combo shows; the selection handler maps
                // that text back to the library id through this dictionary.
                _selectedLibIds[GetReferenceNumber(key)] = key;
                libraryIdsRepoItemComboBox.Items.Add(GetReferenceNumber(key));
            }
            // view type dropbox items
            viewTypeRepoItemComboBox.Items.Clear();
            viewTypeRepoItemComboBox.Items.Add(SymbolViewType.Filled);
            viewTypeRepoItemComboBox.Items.Add(SymbolViewType.Wire);
            viewTypeRepoItemComboBox.Items.Add(SymbolViewType.BySchematic);
            // category dropbox items
            categoryRepoItemComboBox.Items.Clear();
            // The category list is filled only when the tree category is 1000 or -1, and then
            // lists every SymbolType that SkipSymbolType does not exclude; otherwise it stays
            // empty.
            if (cat == 1000 || cat == -1)
            {
                Array symbolTypes = Enum.GetValues(typeof(SymbolType));
                foreach (var v in symbolTypes)
                {
                    if (SkipSymbolType((int)v)) continue;
                    categoryRepoItemComboBox.Items.Add((SymbolType)v);
                }
            }
        }

        /// <summary>
        /// Shows the name, type and number of the pin reached through the current selection. When
        /// no pin is found, it returns after clearing _evm, without rebinding the grid.
        /// </summary>
        void SetSelectedPinContents(bool symbolModule=false)
        {
            // initializations
            if (SymbolDiagramNullChecker()) return;
            SymbolDocument symbolDoc = _design.SymDocument;
            PinEntity pin = FindSelectedPinEntity();

            // name properties
            _evm.Clear();
            if (pin == null) return;
            string pk = "PinName";
            string vk = _lz.GetCaption(MenuStrings.PinName);
            _evm.Add(new EntityViewManager(pk, vk, pin.Name, false));

            pk = "PinType";
            vk = _lz.GetCaption(MenuStrings.PINTYPE);
            // The pin type is stored here as its name string, while SetSymbolPinContents stores
            // the enum value; IsChangedEntityRow compares both forms through ToString.
            _evm.Add(new EntityViewManager(pk, vk, ((EntityType)pin.SubType).ToString(), false));

            pk = "PinNumber";
            vk = _lz.GetCaption(MenuStrings.PINNUMBER);
            _evm.Add(new EntityViewManager(pk, vk, pin.Number, false));

            // The pin type combo offers ten EntityType values, and UpdatePin maps the chosen name
            // back onto the same ten.
            pinTypeRepoItemComboBox.Items.Clear();
            pinTypeRepoItemComboBox.Items.Add(EntityType.Unknown);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Input);
            pinTypeRepoItemComboBox.Items.Add(EntityType.ThrowSource);
            pinTypeRepoItemComboBox.Items.Add(EntityType.ConvectSource);
            pinTypeRepoItemComboBox.Items.Add(EntityType.RadiationSource);
            pinTypeRepoItemComboBox.Items.Add(EntityType.MidHeat);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Output);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Bidirection);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Power);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Ground);

            GcGenSymbolData.DataSource = _evm;
            if (GvGenSymbolData.Columns["Visible"] != null) GvGenSymbolData.Columns["Visible"].Visible = false;
        }

        /// <summary>
        /// Shows a pin figure's name and number, each with the visibility of its follow text, plus
        /// its type. Returns without change when the figure is not a known pin entity.
        /// </summary>
        void SetSymbolPinContents(IFigure figure)
        {
            // initializations
            if (SymbolDiagramNullChecker()) return;
            if (figure == null) return;
            SymbolDocument symbolDoc = _design.SymDocument;
            if (!symbolDoc.EntityMgr.Entities.ContainsKey(figure.UniqueName)) return;
            PinEntity pin = symbolDoc.EntityMgr.Find<PinEntity>(figure.UniqueName);
            if (pin == null) return;

            // name properties
            string pk = string.Empty;
            string vk = string.Empty;
            bool vs = false;
            // A new list instance replaces _evm here instead of being cleared, and the grid is
            // rebound to it at the end.
            _evm = new BindingList<EntityViewManager>();
            pk = "PinName";
            vk = _lz.GetCaption(MenuStrings.Name);
            vs = FindFollowTextVisible("Name", figure);
            _evm.Add(new EntityViewManager(pk, vk, pin.Name, vs));

            pk = "PinNumber";
            vk = _lz.GetCaption(MenuStrings.NUMBER);
            vs = FindFollowTextVisible("Number", figure);
            _evm.Add(new EntityViewManager(pk, vk, pin.Number, vs));

            pk = "PinType";
            vk = _lz.GetCaption(MenuStrings.PinType);
            _evm.Add(new EntityViewManager(pk, vk, (EntityType)pin.SubType, false));
            
            pinTypeRepoItemComboBox.Items.Clear();
            pinTypeRepoItemComboBox.Items.Add(EntityType.Unknown);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Input);
            pinTypeRepoItemComboBox.Items.Add(EntityType.ThrowSource);
            pinTypeRepoItemComboBox.Items.Add(EntityType.ConvectSource);
            pinTypeRepoItemComboBox.Items.Add(EntityType.RadiationSource);
            pinTypeRepoItemComboBox.Items.Add(EntityType.MidHeat);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Output);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Bidirection);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Power);
            pinTypeRepoItemComboBox.Items.Add(EntityType.Ground);

            GcGenSymbolData.DataSource = _evm;
        }

        void SetTextContents(IFigure figure)
        {
            if (SymbolDiagramNullChecker()) return;
            if (figure == null)
            {
            }
        }

        /// <summary>
        /// Fills both pin grids from the cached device tables, so SetCacheData must have run first.
        /// </summary>
        void SetPinTableContents()
        {
            if (SymbolDiagramNullChecker()) return;
            BindingList<PinTableViewManager> vm = SetPinTableData(_pvmOn, _cacheDevEnt.OnPinTable);
            GcOnPinTable.DataSource = vm;         
            vm = SetPinTableData(_pvmOff, _cacheDevEnt.OffPinTable);
            GcOffPinTable.DataSource = vm;
        }

        /// <summary>
        /// Turns each LinkedPinData into one text row. For a directed row with a reference pin, the
        /// text starts with that pin's name and ' &gt; ', followed by the member pin names joined
        /// by ', '. For reference pin A and pins B and C, the row reads 'A &gt; B, C'. A row whose
        /// reference pin no longer resolves is left out entirely, and member pins that do not
        /// resolve are dropped from the text.
        /// </summary>
        BindingList<PinTableViewManager> SetPinTableData(BindingList<PinTableViewManager> vm, List<LinkedPinData> pinTable)
        {
            // initializations
            SymbolDocument symbolDoc = _design.SymDocument;

            // The passed list is cleared and refilled rather than replaced, so its grid binding
            // and the field that points to it stay valid.
            vm.Clear();
            foreach (LinkedPinData pintable in pinTable)
            {
                string rowdata = string.Empty;
                if (pintable.Direction)
                {
                    if (!string.IsNullOrEmpty(pintable.ReferencePin))
                    {
                        PinEntity entity = symbolDoc.EntityMgr.Find<PinEntity>(pintable.ReferencePin);
                        if (entity == null)
                        {
                            continue;
                        }
                        rowdata = entity.Name + " > ";
                    }
                }
                List<string> pinrows = new List<string>();
                foreach (var row in pintable.Pins)
                {
                    PinEntity entity = symbolDoc.EntityMgr.Find<PinEntity>(row);
                    if (entity == null)
                    {
                        continue;
                    }
                    pinrows.Add(entity.Name);
                }
                rowdata += string.Join(','.ToString() + ' '.ToString(), pinrows.ToArray());
                vm.Add(new PinTableViewManager(pintable.Direction, rowdata));
            }
            return vm;
        }

        /// <summary>
        /// Creates the device entity from the working copy when the document has none yet.
        /// Otherwise it builds an update from the current entity to a copy of the cache.
        /// </summary>
        List<AbstractAction> DeviceEntityAction()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            SymbolDocument symbolDoc = _design.SymDocument;
            DeviceEntity dev = symbolDoc.EntityMgr.Find<DeviceEntity>(symbolDoc.Id);
            if (dev == null)
            { 
                DeviceEntity newEntity = new DeviceEntity(_cacheDevEnt);
                actions.Add(new CreateEntityAction(symbolDoc.EntityMgr, newEntity));
                return actions;
            }
            if (dev.OnPinTable == _cacheDevEnt.OnPinTable && dev.OffPinTable == _cacheDevEnt.OffPinTable) return actions;
            DeviceEntity newEntity2 = new DeviceEntity(_cacheDevEnt);
            actions.Add(new UpdateEntityAction(symbolDoc.EntityMgr, dev, newEntity2));
            return actions;
        }

        /// <summary>
        /// Keeps the symbol's name text figure in step with the edited name, in three cases. With
        /// no SchmConn yet, a new text figure is created, along with a new SchmConn that points to
        /// it under 'Name'. With a SchmConn but no Name text, a figure is created and the cached
        /// SchmConn records its id. With an existing text, the text is renamed when it differs and
        /// is shown or hidden according to the Name row.
        /// </summary>
        List<AbstractAction> DeviceSchmActions(Dictionary<string, bool> visibleData)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            SymbolDocument symbolDoc = _design.SymDocument;
            CadControl ctrl = _design.Presentor as CadControl;
            IFigureContainer figContainer = ctrl.FigureContainer;
            ISelectionService selService = ctrl.SelectionService;

            IFigure f;
            SchmConn devSchm = symbolDoc.SchematicConnMgr.Find<SchmConn>(symbolDoc.Id);
            if (devSchm == null)
            {
                FontInfo fi = GetFontInfo();
                f = NewTextFigure(_cacheDevEnt.Name, fi);
                // NewTextFigure returns null for an empty name, so neither a text figure nor a
                // SchmConn is created then.
                if (f == null) return actions;
                actions.Add(new CreateFigureAction(f, figContainer, selService, -1));
                actions.AddRange(DeviceFollowTextVisibleAction(f, visibleData, "Name"));

                // The new SchmConn is a copy of the cached one, given the attribute type and the
                // new text's id under Name.
                SchmConn newDevSchm = new SchmConn(_cacheDevSchm);
                newDevSchm.Type = SymDiagramAttributesType;
                newDevSchm.FollowTexts.Add("Name", f.UniqueName);
                actions.Add(new CreateEntityAction(symbolDoc.SchematicConnMgr, newDevSchm));
            }
            else
            {
                string textId = devSchm.GetFollowTextId("Name");
                if (string.IsNullOrEmpty(textId))
                {
                    FontInfo fi = GetFontInfo();
                    f = NewTextFigure(_cacheDevEnt.Name, fi);
                    if (f == null) return actions;
                    actions.Add(new CreateFigureAction(f, figContainer, selService, -1));
                    actions.AddRange(DeviceFollowTextVisibleAction(f, visibleData, "Name"));

                    _cacheDevSchm.FollowTexts.Add("Name", f.UniqueName);
                    actions.Add(new UpdateEntityAction(symbolDoc.SchematicConnMgr, devSchm, _cacheDevSchm));
                }
                
                // When no figure is found for textId, no rename or visibility action is added for
                // it.
                IFigure deviceAttribute = ctrl.FigureContainer.FindFigure(textId);
                if (deviceAttribute != null)
                {
                    IText t = deviceAttribute as IText;
                    // Renames only when the text differs; otherwise only the show or hide action
                    // is added.
                    if (!_cacheDevEnt.Name.Equals(t.Text))
                    {
                        TextUpdator updator = new TextUpdator(null, null);
                        IFigure copyAttribute = updator.ChangeName(ctrl.ViewHandler, deviceAttribute, _cacheDevEnt.Name);
                        // When renaming fails, every action built so far in this method is
                        // dropped, so neither the text nor its visibility changes.
                        if (copyAttribute == null)
                        {
                            actions.Clear();
                            return actions;
                        }
                        // A controller tied to the text, if there is one, is carried over so the
                        // changed figure keeps it.
                        IFigureController controller = AppHelper.Controller(_design, deviceAttribute.UniqueName);
                        ControllerMaintainAction cma1 = null;

                        if (controller != null)
                            cma1 = new ControllerMaintainAction(selService, controller, deviceAttribute, copyAttribute);

                        actions.Add(new ChangeFigureAction(deviceAttribute, copyAttribute, null, selService, figContainer) { ControllerMaintainAction = cma1 });
                        actions.AddRange(DeviceFollowTextVisibleAction(copyAttribute, visibleData, "Name"));
                    }
                    else
                    {
                        actions.AddRange(DeviceFollowTextVisibleAction(deviceAttribute, visibleData, "Name"));
                    }
                }
            }
            return actions;
        }

        /// <summary>
        /// Adds a show or hide action for the figure when the visibility map contains the given
        /// key.
        /// </summary>
        List<AbstractAction> DeviceFollowTextVisibleAction(IFigure f, Dictionary<string, bool> visibleData, string key)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (visibleData.ContainsKey(key))
            {
                if (visibleData["Name"]) actions.Add(new ShowFigureAction(_design, f));
                else actions.Add(new HideFigureAction(_design, f));
            }
            return actions;
        }

        /// <summary>
        /// Builds a renamed copy of a text figure through TextUpdator and wraps the swap in a
        /// ChangeFigureAction on the text's own layer. Returns no action when the figure is
        /// missing, the new text is empty, or renaming yields null.
        /// </summary>
        List<AbstractAction> AddAttributeTextUpdateActions(IFigure textFig, string reName)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (textFig == null || string.IsNullOrEmpty(reName)) return actions;
            IViewHandler view = _design.Presentor.View.ViewHandler;
            TextUpdator updator = new TextUpdator(null, null);
            IFigure copyAttribute = updator.ChangeName(view, textFig, reName);
            if (copyAttribute == null) return actions;

            ISelectionService selService = _design.Presentor.SelectionService;
            string layerCategory = AppHelper.GetLayerCategory(textFig);
            ILayer layer = AppHelper.GetLayer(_design, layerCategory);
            IFigureContainer figContainer = _design.Presentor.FigureContainer;
            IFigureController controller = AppHelper.Controller(_design, textFig.UniqueName);
            ControllerMaintainAction cma1 = null;
            if (controller != null)
                cma1 = new ControllerMaintainAction(selService, controller, textFig, copyAttribute);
            actions.Add(new ChangeFigureAction(textFig, copyAttribute, layer, selService, figContainer) { ControllerMaintainAction = cma1 });

            return actions;
        }

        /// <summary>
        /// Builds the actions that apply the general grid's pin rows to one pin figure: rename its
        /// name text and show or hide it, renumber its number text and show or hide it, and set its
        /// type. These end in one UpdateEntityAction from the stored pin to an edited copy. Figures
        /// outside the pin category produce nothing.
        /// </summary>
        List<AbstractAction> UpdatePin(IFigure selFig)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            SymbolDocument symbolDoc = _design.SymDocument;

            Dictionary<string, object> cacheDataRows = _evm.ToDictionary(d => d.PrimaryKey, d => d.Value);
            Dictionary<string, bool> cacheDataVisible = _evm.ToDictionary(d => d.PrimaryKey, d => d.Visible);

             // 핀 속성 업데이트(핀 팔레트)
            if (selFig != null)
            {
                if (selFig.Category == PinLayerCategory)
                {
                    // 인스턴스 생성
                    PinEntity pin = symbolDoc.EntityMgr.Find<PinEntity>(selFig.UniqueName);
                    List<IFigure> pinFigs = FindPinFigures();

                    // db에서 이름이 겨친다면 에러처리
                    string txtName = cacheDataRows["PinName"].ToString();
                    string txtNumber = cacheDataRows["PinNumber"].ToString();
                    // Collects the names of every other pin on the Pin layer. The edited name must
                    // match none of them, so renaming a pin to its own current name passes.
                    Dictionary<string, string> allPins = new Dictionary<string, string>();
                    foreach (IFigure fig in pinFigs)
                    {
                        PinEntity p = symbolDoc.EntityMgr.Find<PinEntity>(fig.UniqueName);
                        if (fig.UniqueName != selFig.UniqueName) allPins.Add(p.Name, fig.UniqueName);
                    }
                    // On a name clash a message is shown and no actions are returned, so nothing
                    // about this pin is saved.
                    if (allPins.ContainsKey(txtName))
                    {
                        XtraMessageBox.Show("'" + txtName + "'가 이미 존재합니다.");
                        return actions;
                    }
                    PinEntity newPin = new PinEntity(pin);
                    SchmConn schmConn = symbolDoc.SchematicConnMgr.Find<SchmConn>(selFig.UniqueName);
                    if (cacheDataRows.ContainsKey("PinName"))
                    {
                        // The pin's SchmConn links its name and number text figures under the keys
                        // Name and Number.
                        string txtUpdateId = schmConn.FollowTexts["Name"];
                        IFigure txtUpdateFig = _design.Presentor.FigureContainer.FindFigure(txtUpdateId);
                        actions.AddRange(AddAttributeTextUpdateActions(txtUpdateFig, txtName));
                        newPin.Name = txtName;

                        if (cacheDataVisible.ContainsKey("PinName"))
                        {
                            if (cacheDataVisible["PinName"]) actions.Add(new ShowFigureAction(_design, txtUpdateFig));
                            else actions.Add(new HideFigureAction(_design, txtUpdateFig));
                        }
                    }
                    if (cacheDataRows.ContainsKey("PinNumber"))
                    {
                        string txtUpdateId = schmConn.FollowTexts["Number"];
                        IFigure txtUpdateFig = _design.Presentor.FigureContainer.FindFigure(txtUpdateId);
                        actions.AddRange(AddAttributeTextUpdateActions(txtUpdateFig, txtNumber));
                        // An empty number keeps the old value. Otherwise Convert.ToInt32 parses
                        // the text, and TextInputLimiter limits key presses in the pin number
                        // editor to digits and backspace.
                        if (!string.IsNullOrEmpty(txtNumber)) newPin.Number = Convert.ToInt32(txtNumber);

                        if (cacheDataVisible.ContainsKey("PinNumber"))
                        {
                            if (cacheDataVisible["PinNumber"]) actions.Add(new ShowFigureAction(_design, txtUpdateFig));
                            else actions.Add(new HideFigureAction(_design, txtUpdateFig));
                        }
                    }
                    if (cacheDataRows.ContainsKey("PinType"))
                    {
                        // The type row's value is matched by name against each offered EntityType;
                        // a name that matches none leaves SubType unchanged.
                        string cbCat = cacheDataRows["PinType"].ToString();
                        if (cbCat == EntityType.Unknown.ToString()) newPin.SubType = (int)EntityType.Unknown;
                        if (cbCat == EntityType.Input.ToString()) newPin.SubType = (int)EntityType.Input;
                        if (cbCat == EntityType.ThrowSource.ToString()) newPin.SubType = (int)EntityType.ThrowSource;
                        if (cbCat == EntityType.ConvectSource.ToString()) newPin.SubType = (int)EntityType.ConvectSource;
                        if (cbCat == EntityType.RadiationSource.ToString()) newPin.SubType = (int)EntityType.RadiationSource;
                        if (cbCat == EntityType.MidHeat.ToString()) newPin.SubType = (int)EntityType.MidHeat;
                        if (cbCat == EntityType.Output.ToString()) newPin.SubType = (int)EntityType.Output;
                        if (cbCat == EntityType.Bidirection.ToString()) newPin.SubType = (int)EntityType.Bidirection;
                        if (cbCat == EntityType.Power.ToString()) newPin.SubType = (int)EntityType.Power;
                        if (cbCat == EntityType.Ground.ToString()) newPin.SubType = (int)EntityType.Ground;
                    }
                    actions.Add(new UpdateEntityAction(symbolDoc.EntityMgr, pin, newPin));
                }
            }
            return actions;
        }

        /// <summary>
        /// Parses both pin-table grids back into LinkedPinData lists of pin unique names and stores
        /// them in _cacheDevEnt. Returns false, leaving the cache unchanged, as soon as any name
        /// does not match a pin on the Pin layer.
        /// </summary>
        bool UpdatePinTable()
        {
            string symId = _design.Id;
            SymbolDocument symDoc = _design.SymDocument;
            char[] delimiterChars = { ',', '>' };

            // Key 0 selects the On view rows and the On output list; key 1 selects the Off ones.
            Dictionary<int, List<LinkedPinData>> nameCaches = new Dictionary<int, List<LinkedPinData>>(){
                    {0, _cacheDevEnt.OnPinTable},
                    {1, _cacheDevEnt.OffPinTable}
            };

            // 줄단위로 처리
            List<LinkedPinData> nameUpdateOnPin = new List<LinkedPinData>();
            List<LinkedPinData> nameUpdateOffPin = new List<LinkedPinData>();
            // A missing Pin layer counts as no pins, so any non-empty row then fails the parse.
            List<IFigure> pinFigs = FindPinFigures() ?? new List<IFigure>();
            Dictionary<string, string> allPins = new Dictionary<string, string>();
            foreach (IFigure fig in pinFigs)
            {
                PinEntity p = symDoc.EntityMgr.Find<PinEntity>(fig.UniqueName);
                // Maps pin name to figure unique name; pins need distinct names for this Add.
                allPins.Add(p.Name, fig.UniqueName);
            }
            // 엔터티 속성 업데이트
            foreach (KeyValuePair<int, List<LinkedPinData>> kv in nameCaches)
            {
                BindingList<PinTableViewManager> pintableView = new BindingList<PinTableViewManager>();
                List<LinkedPinData> nameUpdate = new List<LinkedPinData>();

                if (kv.Key == 0)
                {
                    pintableView = _pvmOn;
                    nameUpdate = nameUpdateOnPin;
                }
                else if (kv.Key == 1)
                {
                    pintableView = _pvmOff;
                    nameUpdate = nameUpdateOffPin;
                }

                foreach (PinTableViewManager p in pintableView)
                {
                    // Rows with empty text are dropped from the table.
                    if(string.IsNullOrEmpty(p.Pins)) continue;
                    string before  = p.Pins;
                    // Spaces are removed and the text is split on both ',' and '>', so 'A > B, C'
                    // becomes A, B, C; a repeated name keeps only its first position.
                    string after = before.Replace(" ", string.Empty);
                    List<string> pins = after.Split(delimiterChars).ToList();
                    List<string> pinrows = new List<string>();
                    // 중복 데이터 제거
                    pins = pins.Distinct().ToList();

                    foreach (var pin in pins)
                    {
                        // Empty parts, such as those left by a trailing comma, are skipped.
                        if(pin == string.Empty) continue;
                        if (!allPins.ContainsKey(pin))
                        {
                            return false;
                        }
                        pinrows.Add( allPins[pin]);
                    }

                    string direction = string.Empty;
                    // For a directed row, the first resolved name becomes the reference pin and
                    // the rest are its members: in 'A > B, C', A becomes ReferencePin and B, C
                    // become Pins.
                    if (p.Direction)
                    { 
                        direction = pinrows.First();
                        pinrows.RemoveAt(0);
                    }
                    LinkedPinData namesArr = new LinkedPinData();
                    namesArr.Direction = p.Direction;
                    namesArr.ReferencePin = direction;
                    namesArr.Pins = pinrows;
                    nameUpdate.Add(namesArr);
                }
            }
            // 디바이스 엔터티 업데이트
            DeviceEntity originalDev = symDoc.EntityMgr.Find<DeviceEntity>(symDoc.Id);
            // Both tables are replaced only after every row of both grids has parsed.
            _cacheDevEnt.OnPinTable = new List<LinkedPinData>(nameUpdateOnPin);
            _cacheDevEnt.OffPinTable = new List<LinkedPinData>(nameUpdateOffPin);
            return true;
        }

        /// <summary>
        /// In the document view, copies the edited name and pin start number into the working copy.
        /// It then reparses the pin tables only when they differ from the cache; a parse failure
        /// shows a message and keeps the old tables.
        /// </summary>
        void CacheDataUpdate(Dictionary<string, object> valueData)
        {
            if (_figures.Count == 0)
            {
                if (valueData.ContainsKey("Name")) _cacheDevEnt.Name = valueData["Name"].ToString();
                if (valueData.ContainsKey("PinStartNumber")) _cacheDevEnt.NumOfPinCreated = Convert.ToInt32(valueData["PinStartNumber"]);
            }
            bool updatePin = IsChangedPinTable();
            if(updatePin && !UpdatePinTable()) XtraMessageBox.Show(_lz.GetCaption(MenuStrings.NoPinExist));
        }
        /// <summary>
        /// Text height defaults to 2.2 and is replaced by the sheet's X grid step times the font
        /// scale when a symbol document exists.
        /// </summary>
        FontInfo GetFontInfo()
        {
            FontInfo fi = new FontInfo() { Height = 2.2 };
            if (_design.SymDocument != null)
            {
                fi.Height = _design.SymDocument.Sheet.GridStepX * fi.Scale;
            }
            return fi;
        }

        /// <summary>
        /// Returns null for an empty name or when the creator yields no figure. The figure is only
        /// created and positioned here; the caller's CreateFigureAction adds it to the container.
        /// </summary>
        IFigure NewTextFigure(string name, FontInfo fi)
        {
            if (string.IsNullOrEmpty(name)) return null;

            CadControl ctrl = (_design.Presentor as CadControl);
            Rectangle2D mostTopBox = new Rectangle2D(0, 0, 0, 0);
            ILayer symbolAttributeLayer = ctrl.FigureContainer.GetLayer(SymbolLayerCategory.SymbolAttribute.ToString());
            List<IFigure> symbolFigList = new List<IFigure>(symbolAttributeLayer.Figures);
            // With no attribute figures, the box stays all zero, so the text is placed around the
            // origin.
            if (symbolFigList.Count != 0) mostTopBox = FigureItemUtil.GetBoundBox(symbolFigList.ToArray());

            GeneralTextCreator creator = new GeneralTextCreator(ctrl);
            IFigure nameFigure = creator.NewBackFillText(name, fi);
            if (nameFigure == null) return null;

            IFigureContainer figContainer = ctrl.FigureContainer;
            ISelectionService selService = ctrl.SelectionService;
            // Centres the text on the box: a box at X 10 with HalfWidth 5 and a text with
            // HalfWidth 2 give a target X of 13. The move vector is the target minus the text's
            // current FitBox X and Y, with the target Y at the box Top.
            double moveX = mostTopBox.X + mostTopBox.HalfWidth - nameFigure.FitBox.HalfWidth;
            double moveY = mostTopBox.Top;
            Vector2D moveDis = new Vector2D(moveX - nameFigure.FitBox.X, moveY - nameFigure.FitBox.Y);
            nameFigure.Move(moveDis);
            // Category and Tag mark the text as a symbol attribute figure.
            nameFigure.Category = SymbolAttributeLayerCategory;
            nameFigure.Tag = "SymbolDiagramAttributes";

            return nameFigure;
        }

        /// <summary>
        /// Replaces the value of the first row (Name in the document view, PinName in the pin
        /// views) and rebinds so the grid shows it.
        /// </summary>
        public void UpdatePropertyName(string newName)
        {
            _evm[0].Value = newName;
            GcGenSymbolData.DataSource = null;
            GcGenSymbolData.DataSource = _evm;
        }

        /// <summary>
        /// Returns a copy of the figures on the layer named Pin, or null when no such layer exists;
        /// callers must handle null.
        /// </summary>
        List<IFigure> FindPinFigures()
        {
            IList<ILayer> layers = _design.Presentor.FigureContainer.Layers;
            foreach (ILayer layer in layers)
            {
                if (layer.Name == SymbolLayerCategory.Pin.ToString()) return layer.Figures.ToList();
            }
            return null;
        }

        /// <summary>
        /// Resolves the pin for the first selected figure. A PinFigure is looked up by its unique
        /// name; any other figure is looked up through its SchmConn's ParentId, as for a pin's
        /// attached text. Returns null when nothing is selected or no link is found.
        /// </summary>
        PinEntity FindSelectedPinEntity()
        {
            TreeListNode node = _design.App.SymbolProjectTree.GetNodeById(_design.SymDocument.ParentId);
            if (node == null) return null;
            int cat = _design.App.SymbolProjectTree.GetCategory(node);
            SymbolDocument symbolDoc = _design.SymDocument;
            IDictionary<string, IFigure> figuresure = _design.Presentor.SelectionService.SelectionFigures;
            // case 1: 없다
            if (figuresure.Values == null || figuresure.Values.Count <= 0) return null;
            // case 2: 하나다
            IFigure figure = figuresure.Values.First();
            PinEntity ent = new PinEntity();
            // This is an exact type match, so subclasses of PinFigure take the SchmConn path.
            if (figure.GetType() == typeof(PinFigure))
            {
                if (!symbolDoc.EntityMgr.Entities.ContainsKey(figure.UniqueName)) return null;
                ent = symbolDoc.EntityMgr.Find<PinEntity>(figure.UniqueName);
            }
            else
            {
                SchmConn conn = null;
                SymbolDocument doc = _design.SymDocument;
                if (doc != null)
                {
                    conn = doc.SchematicConnMgr.Find<SchmConn>(figure.UniqueName);
                }

                if (conn == null) return null;
                ent = symbolDoc.EntityMgr.Find<PinEntity>(conn.ParentId);
            }

            return ent;
        }

        /// <summary>
        /// True only when the SchmConn (of the figure, or of the document when no figure is given)
        /// names a follow text for attName and that text's id is not among the container's
        /// hidden-figure ids; any missing link gives false.
        /// </summary>
        bool FindFollowTextVisible(string attName, IFigure fig=null)
        {
            SchmConn devSchm = new SchmConn();
            SymbolDocument symbolDoc = _design.SymDocument;
            if (fig != null) devSchm = _design.SymDocument.SchematicConnMgr.Find<SchmConn>(fig.UniqueName);
            else devSchm = _design.SymDocument.SchematicConnMgr.Find<SchmConn>(symbolDoc.Id);
            if (devSchm == null) return false;
            string textId = devSchm.GetFollowTextId(attName);
            if (string.IsNullOrEmpty(textId)) return false;
            Dictionary<string, string> unvisibleFigureIds = _design.Presentor.FigureContainer.UnvisibleFigureIds;
            if (unvisibleFigureIds == null) return false;
            if (unvisibleFigureIds.ContainsKey(textId)) return false;
            return true;
        }

        /// <summary>
        /// Reports a change as soon as one row differs. Values and flags are compared as strings,
        /// with a null value passed on as null.
        /// </summary>
        bool IsChangedEntity(IFigure fig=null)
        {
            bool res = false;
            foreach (EntityViewManager data in _evm)
            {
                string primaryKey = data.PrimaryKey;
                string value = data.Value?.ToString();
                string visible = data.Visible.ToString();
                res = IsChangedEntityRow(fig, primaryKey, value, visible);
                if (res) return true;
            }
            return false;
        }

        /// <summary>
        /// Compares one row with the stored data. For a pin figure, it checks the name and number
        /// with their text visibility, and the type; without a figure, it checks the document rows.
        /// When the selected-pin flag is set, it also compares the pin rows with the selected pin.
        /// Keys that match no branch count as unchanged.
        /// </summary>
        bool IsChangedEntityRow(IFigure fig, string primaryKey, string value, string visible)
        {
            SymbolDocument symbolDoc = _design.SymDocument;

            if (fig != null)
            {
                if (fig.Category == PinLayerCategory)
                {
                    PinEntity pin = _design.SymDocument.EntityMgr.Find<PinEntity>(fig.UniqueName);
                    if (primaryKey == "PinName")
                    {
                        if (value != pin.Name) return true;
                        bool hid = FindFollowTextVisible("Name", fig);
                        // bool.ToString gives True or False, which matches the ToString of the
                        // row's Visible flag.
                        if (visible != hid.ToString()) return true;
                    }
                    else if (primaryKey == "PinNumber")
                    {
                        if (value != pin.Number.ToString()) return true;
                        bool hid = FindFollowTextVisible("Number", fig);
                        if (visible != hid.ToString()) return true;
                    }
                    else if (primaryKey == "PinType")
                    {
                        if (value != ((EntityType)pin.SubType).ToString()) return true;
                    }
                }
            }
            else
            {  
                if (primaryKey == "Name")
                {
                    bool vis = FindFollowTextVisible("Name");
                    if (visible != vis.ToString()) return true;

                    DeviceEntity dev = symbolDoc.EntityMgr.Find<DeviceEntity>(symbolDoc.Id);
                    // Without a device entity, only the Name row's visibility is compared, not its
                    // value.
                    if (dev == null) return false;
                    if (dev.Name != value) return true;
                }
                if (primaryKey == "Category")
                {
                    if ( symbolDoc.Category.ToString() != value) return true;
                }
                if (primaryKey == "DefaultPinName")
                {
                    if ( symbolDoc.PrefixPinName != value) return true;
                }
                if (primaryKey == "PinStartNumber")
                {
                    // The row shows NumOfPinCreated + 1, so it is compared with that value rather
                    // than the raw count.
                    if ((symbolDoc.NumOfPinCreated + 1).ToString() != value) return true;
                }
            }

            if (_pinPropertyVisible)
            {
                PinEntity pin = FindSelectedPinEntity();
                if (primaryKey == "PinName")
                {
                    if (value != pin.Name) return true;
                }
                else if (primaryKey == "PinType")
                {
                    if (value != ((EntityType)pin.SubType).ToString()) return true;
                }
                else if (primaryKey == "PinNumber")
                {
                    if (value != pin.Number.ToString()) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reports a change in three cases: a table's row count differs from the cache, a row's
        /// direction differs, or a row's pin names differ in order or content from the cached
        /// names. Names are taken after removing spaces and splitting on ',' and '&gt;'. For a
        /// cached reference A with pins B and C, the text 'A &gt; B, C' gives [A, B, C] on both
        /// sides, so there is no change. Cached pins that no longer resolve are left out of the
        /// comparison.
        /// </summary>
        bool IsChangedPinTable()
        {
            SymbolDocument symbolDoc = _design.SymDocument;
            bool res = false;
            char[] delimiterChars = { ',', '>' };

            if (_cacheDevEnt.OnPinTable.Count != _pvmOn.Count || _cacheDevEnt.OffPinTable.Count != _pvmOff.Count) return true;
            
            Dictionary<string, List<LinkedPinData>> cacheDevPins = new Dictionary<string, List<LinkedPinData>>(){    
                { "On", _cacheDevEnt.OnPinTable }, 
                { "Off", _cacheDevEnt.OffPinTable }
            };

            foreach (KeyValuePair<string, List<LinkedPinData>> kv in cacheDevPins)
            {
                // Pairs each cached entry with its index so the view row at the same position is
                // compared; the count check above keeps that index in range.
                foreach (var item in kv.Value.Select((value, index) => new { value, index }))
                {
                    BindingList<PinTableViewManager> pintable = new BindingList<PinTableViewManager>();

                    if (kv.Key == "On") pintable = _pvmOn;
                    else if (kv.Key == "Off") pintable = _pvmOff;

                    bool vmDirection = pintable[item.index].Direction;
                    string vmPins = pintable[item.index].Pins;

                    bool cacheDirection = item.value.Direction;

                    // direction compare
                    res = vmDirection.Equals(cacheDirection);
                    if (!res)
                    {  
                        return true;
                    }
                    // pins text compare 
                    string after = vmPins.Replace(" ", string.Empty);
                    List<string> afterArr = after.Split(delimiterChars).ToList();
                    List<string> beforeArr = new List<string>();
                    if (cacheDirection)
                    { 
                        PinEntity pin = symbolDoc.EntityMgr.Find<PinEntity>(item.value.ReferencePin);
                        if (pin != null) beforeArr.Add(pin.Name);
                    }

                    foreach (var itemrow in item.value.Pins)
                    {
                        PinEntity pin = symbolDoc.EntityMgr.Find<PinEntity>(itemrow);
                        if (pin == null)
                        {
                           continue;
                        }
                        beforeArr.Add(pin.Name);
                    }
                    res = afterArr.SequenceEqual(beforeArr);
                    if (!res)
                    {   
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when the design, its app or its symbol document is missing; callers return early in
        /// that case.
        /// </summary>
        bool SymbolDiagramNullChecker()
        {
            if ( _design == null || _design.App == null  || _design.SymDocument == null ) return true;
            return false;
        }

        /// <summary>
        /// Returns the library row's part number, falling back to the series and then to the
        /// customer number when the earlier value is empty. Returns an empty string when there is
        /// no table or row. A row with no part number but a series gives the series.
        /// </summary>
        string GetReferenceNumber(string key)
        {
            string reNumber = ""; // RefNumber, Series, CustomerNumber순으로 3순위 처리
            if (_dbTable == null) return reNumber;
            DataRow row = _dbTable.Rows.Find(key);
            if (row == null) return reNumber;
            reNumber = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.PartNumber);
            string series = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Series);
            string cusNumber = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.CustomerNumber);
            if (string.IsNullOrEmpty(reNumber)) reNumber = series;
            if (string.IsNullOrEmpty(reNumber)) reNumber = cusNumber;
            return reNumber;
        }

        /// <summary>
        /// Limits key presses by mode, through Handled. Free or None: letters for which
        /// IsUpperEnglish holds, digits and backspace are allowed. Lowercase letters are still
        /// refused, a letter is refused once the text has more than one character, and a digit is
        /// refused while the text holds such a letter. Alphabet: such letters and backspace, under
        /// the same length limit. Number: digits and backspace only, and nothing while the text
        /// holds such a letter.
        /// </summary>
        void TextInputLimiter(string allowText, object sender, KeyPressEventArgs e)
        {
            string txt = allowText;
            TextEdit edit = sender as TextEdit;
            
            if (txt == "Free" || txt == "None")
            {
                //Allow input english upper and number
                if (!e.KeyChar.IsUpperEnglish() && !char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
                {
                    e.Handled = true;
                }
                else
                {
                    if (e.KeyChar.IsUpperEnglish())
                    {
                        if (char.IsLower(e.KeyChar)) e.Handled = true;
                        if (edit.Text.Length > 1) e.Handled = true;
                    }
                    if (char.IsDigit(e.KeyChar))
                    {
                        char[] chars = edit.Text.ToCharArray();
                        foreach (char c in chars)
                        {
                            if (c.IsUpperEnglish()) e.Handled = true;
                        }
                    }
                }
            }
            //Allow input only upper alphabet
            else if (txt == "Alphabet")
            {
                //Allow backspace and upper only
                if (!e.KeyChar.IsUpperEnglish() && e.KeyChar != 8) e.Handled = true;
                if (char.IsLower(e.KeyChar)) e.Handled = true;
                if (edit.Text.Length > 1) e.Handled = true;
            }
            //Allow input only digits
            else if (txt == "Number")
            {
                // Allow backspace only
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8) e.Handled = true;
                char[] chars = edit.Text.ToCharArray();
                foreach (char c in chars)
                {
                    if (c.IsUpperEnglish()) e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Categories 200 and 1100 are kept out of the category list, make Save return at once, and
        /// lock the Name value.
        /// </summary>
        bool SkipSymbolType(int category)
        {
            if (category == 200 || category == 1100)
                return true;
            return false;
        }

        /// <summary>
        /// Chooses the editor for a Value cell by the row's primary key; keys without an entry keep
        /// the grid's default editor. It also selects all the text of an open text editor and
        /// leaves LabelName cells alone.
        /// </summary>
        void GvGenSymbolData_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;
            TextEdit editor = view.ActiveEditor as TextEdit;
            if (editor != null) editor.Select(0, editor.Text.Length);
            if (e.Column.FieldName == "LabelName") return;
            string primaryKey = view.GetRowCellValue(e.RowHandle, view.Columns["PrimaryKey"]).ToString();
            if (primaryKey == null) return;
            if (e.Column.FieldName == "Value")
            {
                if (primaryKey == "Name") e.RepositoryItem = nameRepoItemText;
                else if (primaryKey == "Category") e.RepositoryItem = categoryRepoItemComboBox;
                else if (primaryKey == "ViewType") e.RepositoryItem = viewTypeRepoItemComboBox;
                else if (primaryKey == "DefaultPinName") e.RepositoryItem = defaultPinNameRepoItemText;
                else if (primaryKey == "PinStartNumber") e.RepositoryItem = pinStartNumRepoItemText;
                else if (primaryKey == "Library") e.RepositoryItem = libraryIdsRepoItemComboBox;
                else if (primaryKey == "PartNumber") e.RepositoryItem = partNumberRepoItemText;
                else if (primaryKey == "Series") e.RepositoryItem = seriesRepoItemText;
                else if (primaryKey == "CustomerNumber") e.RepositoryItem = customerNumberRepoItemText;
                else if (primaryKey == "Manufacturer") e.RepositoryItem = manufacturerRepoItemText;
                else if (primaryKey == "CavityCount") e.RepositoryItem = cavityCountRepoItemText;
                else if (primaryKey == "Revision") e.RepositoryItem = revisionRepoItemText;
                else if (primaryKey == "PinName") e.RepositoryItem = pinNameRepoItemText;
                else if (primaryKey == "PinNumber") e.RepositoryItem = pinNumberRepoItemText;
                else if (primaryKey == "PinType") e.RepositoryItem = pinTypeRepoItemComboBox;
            }
        }

        /// <summary>
        /// Decides which cells may open an editor. In the Value column, the name is locked for
        /// skipped categories, and the category, view type, library and part data rows are
        /// read-only. In the Visible column, only Name can be edited among the document rows, and
        /// pin rows are not blocked.
        /// </summary>
        void GvGenSymbolData_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            GridColumn column = view.FocusedColumn;
            object keyValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["PrimaryKey"]);
            string primaryKey = keyValue.ToString();
            object cellValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Value"]);

            if (column.FieldName.Equals("Value"))
            {
                if (primaryKey == "Name")
                {
                    SymbolDocument symbolDoc = _design.SymDocument;
                    SymbolType symbolType = symbolDoc.Category;
                    if (SkipSymbolType((int)symbolType)) e.Cancel = true;
                }
                else if (primaryKey == "Category" || primaryKey == "ViewType" || primaryKey == "PartNumber" || primaryKey == "Series"
                    || primaryKey == "CustomerNumber" || primaryKey == "Manufacturer" || primaryKey == "CavityCount" || primaryKey == "Revision"
                    || primaryKey == "Library")
                    e.Cancel = true;
            }
            if (column.FieldName.Equals("Visible"))
            {
                if (primaryKey == "Name") e.Cancel = false;
                else if (primaryKey == "Category" || primaryKey == "ViewType" || primaryKey == "DefaultPinName" || primaryKey == "PinStartNumber"
                    || primaryKey == "PartNumber" || primaryKey == "Series" || primaryKey == "CustomerNumber" || primaryKey == "Manufacturer"
                    || primaryKey == "CavityCount" || primaryKey == "Revision" || primaryKey == "Library")
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Direction cells get the check editor, and Pins cells get the button editor, whose Add
        /// and Clear buttons edit the pin text.
        /// </summary>
        void GvPinTable_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;
            TextEdit editor = view.ActiveEditor as TextEdit;
            if (editor != null) editor.Select(0, editor.Text.Length);
            if (e.Column.FieldName == "Direction") e.RepositoryItem = pintableRepoItemCheckEdit;
            if (e.Column.FieldName == "Pins") e.RepositoryItem = pintableRepoItemButtonEdit;
        }

        /// <summary>
        /// Maps the shown reference number back to its library id. It then fills any PartNumber,
        /// Series, CustomerNumber, CavityCount, Manufacturer and Revision rows in _evm from that
        /// table row; other rows stay as they are. Nothing changes when the table row is missing.
        /// </summary>
        void libraryIdsRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit combo = (ComboBoxEdit)sender;
            string libId = _selectedLibIds[(string)combo.SelectedItem];
            DataRow row = _dbTable.Rows.Find(libId);
            if (row == null) return;

            // The index runs alongside the foreach so the matching row can be set through the
            // indexer.
            int index = 0;
            foreach (EntityViewManager data in _evm)
            {
                if (data.PrimaryKey == "PartNumber") _evm[index].Value = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.PartNumber);
                else if (data.PrimaryKey == "Series") _evm[index].Value = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Series);
                else if (data.PrimaryKey == "CustomerNumber") _evm[index].Value = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.CustomerNumber);
                else if (data.PrimaryKey == "CavityCount") _evm[index].Value = MemCachedPartLib.CellValue<int>(_dbTable, row, CommonCol.CavityCount);
                else if (data.PrimaryKey == "Manufacturer") _evm[index].Value = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Manufacturer);
                else if (data.PrimaryKey == "Revision") _evm[index].Value = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Rev);
                index++;
            }
            GvGenSymbolData.RefreshData();
        }

        void viewTypeRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void categoryRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void pinTypeRepoItemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the typed value into the bound row while the cell is still being edited, so the
        /// parent's IsChanged, called at the end, sees the new value. The row handle is used
        /// directly as the index into _evm. Value is stored as its string form and Visible as a
        /// bool.
        /// </summary>
        void GensymbolDataGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;
            GridControl grid = view.GridControl;
            if (grid == null) return;
            string fieldName = e.Column.FieldName;
            int rowHandle = e.RowHandle;
            if (fieldName == "Value") _evm[rowHandle].Value = e.Value.ToString();
            else if (fieldName == "Visible") _evm[rowHandle].Visible = (bool)e.Value;
            _parent.IsChanged();
        }

        /// <summary>
        /// Pin-table counterpart of the general grid handler: the sender's name picks _pvmOn or
        /// _pvmOff, and the row handle indexes it. Direction or Pins is written before the parent
        /// re-checks for changes.
        /// </summary>
        void GvPinTable_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            string fieldName = e.Column.FieldName;
            int rowHandle = e.RowHandle;
            if (view.Name == GvOnPinTable.Name)
            {
                if (fieldName == "Direction") _pvmOn[rowHandle].Direction = (bool)e.Value;
                else if (fieldName == "Pins") _pvmOn[rowHandle].Pins = (string)e.Value;
            }
            else if (view.Name == GvOffPinTable.Name)
            {
                if (fieldName == "Direction") _pvmOff[rowHandle].Direction = (bool)e.Value;
                else if (fieldName == "Pins") _pvmOff[rowHandle].Pins = (string)e.Value;
            }
            _parent.IsChanged();
        }

        void pinNumberRepoItemText_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextInputLimiter("Number", sender, e);
        }

        /// <summary>
        /// Header buttons act on the pin table of the selected tab. Add appends an undirected empty
        /// row, Delete removes the focused row when there is one, and DeleteAll empties the table.
        /// The BindingList change updates the grid, then the parent re-checks for changes.
        /// </summary>
        void PinTableButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            if (e == null) return;
            if (e.Button == null) return;
            if (e.Button.Tag == null) return;
            string tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag)) return;

            BindingList<PinTableViewManager> pintable = new BindingList<PinTableViewManager>();
            GridView view = new GridView();
            string pageName = TcPinTable.SelectedTabPage.Name;
            if (pageName == TpOnPinTable.Name)
            {
                pintable = _pvmOn;
                view = GvOnPinTable;
            }
            else if (pageName == TpOffPinTable.Name)
            {
                pintable = _pvmOff;
                view = GvOffPinTable;
            }

            if (tag == "Add")
            {
                pintable.Add(new PinTableViewManager(false, string.Empty));
            }
            else if (tag == "Delete")
            {
                int rowHandle = view.FocusedRowHandle;
                if (rowHandle > -1) pintable.RemoveAt(rowHandle);
            }
            else if (tag == "DeleteAll")
            {
                pintable.Clear();
            }
            if (_parent == null) return;
            _parent.IsChanged();
        }

        /// <summary>
        /// Runs when a Pins cell button is pressed; when the Pin layer is missing or empty, a
        /// message is shown and nothing else happens.
        /// </summary>
        void pintableRepoItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            List<IFigure> pinFigs = FindPinFigures();
            if (pinFigs == null)
            {
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NoPinExist));
                return;
            }
            if (pinFigs.Count == 0)
            {
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NoPinExist));
                return;
            }

            EditorButton button = e.Button;
            if (button == null) return;
            object tag = button.Tag;
            if (tag == null) return;

            BindingList<PinTableViewManager> pintable = new BindingList<PinTableViewManager>();
            GridView view = new GridView();
            string pageName = TcPinTable.SelectedTabPage.Name;
            if (pageName == TpOnPinTable.Name)
            {
                pintable = _pvmOn;
                view = GvOnPinTable;
            }
            else if (pageName == TpOffPinTable.Name)
            {
                pintable = _pvmOff;
                view = GvOffPinTable;
            }

            if (tag.ToString() == "Add")
            {
                // The current text is passed to the selector together with every pin name, so it
                // can preset the choice.
                string pins = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Pins"]) as string;
                List<string> pinNames = new List<string>();
                foreach (IFigure fig in pinFigs)
                {
                    PinEntity pin = _design.SymDocument.EntityMgr.Find<PinEntity>(fig.UniqueName);
                    pinNames.Add(pin.Name);
                }
                _dataSelector.Do(pinNames, pins, _lz.GetCaption(MenuStrings.SelectPin));
                if (_dataSelector.ShowDialog() == DialogResult.OK)
                {
                    // On a directed row, the first comma of the chosen text becomes '>' so the
                    // first pin reads as the reference pin: 'A,B,C' becomes 'A>B,C', which
                    // UpdatePinTable parses back into reference A and pins B, C.
                    if (pintable[view.FocusedRowHandle].Direction)
                    {
                        int index = _dataSelector.DataStr.IndexOf(',');
                        if (index != -1)
                        {
                            _dataSelector.DataStr = _dataSelector.DataStr.Remove(index, 1);
                            _dataSelector.DataStr = _dataSelector.DataStr.Insert(index, '>'.ToString());
                        }
                    }
                    pintable[view.FocusedRowHandle].Pins = _dataSelector.DataStr;
                }
            }
            else if (tag.ToString() == "Clear")
            {
                pintable[view.FocusedRowHandle].Pins = string.Empty;
            }
            // Redraws the focused row, because the text was set on the row object rather than
            // through the grid.
            view.RefreshRow(view.FocusedRowHandle);
            _parent.IsChanged();
        }

        /// <summary>
        /// Stores the time of the latest key press in the general grid or the On pin grid.
        /// </summary>
        void GenSymbolGridView_KeyDown(object sender, KeyEventArgs e)
        {
            lastPressTime = DateTime.Now;
        }
    }
}
