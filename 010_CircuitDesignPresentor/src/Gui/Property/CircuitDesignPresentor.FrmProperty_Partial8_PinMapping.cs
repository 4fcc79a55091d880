/*
 * Shows a dialog that maps the pins of one schematic's component to the pin labels of a library
 * symbol, and returns the chosen mapping as pairs of a design pin and an edited copy. The
 * constructor fills a DataTable with one row per schematic pin and binds it to the grid. Each
 * row's library pin comes from an existing assignment, or else from the first free symbol hole
 * label or cavity number. The user edits only the library pin column. The OK button checks the
 * entries against the symbol labels and against pins already in use, and only then rebuilds
 * _PinPairs and sets _Event to Execute; any other close sets Cancel and empties _PinPairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CircuitDesignPresentor.Action.DragDrop;
// using CircuitDesignPresentor.Action.History; (no file declares this namespace)
// using CircuitDesignPresentor.Config; (no file declares this namespace)
// using CircuitDesignPresentor.GridStack; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;

using LibForms = CircuitDesignPresentor.Helper.Library;
// using DesignForms = CircuitDesignPresentor.Helper.Design.Form; (no file declares this namespace)

using CircuitDesignPackage;
// using CircuitDesignPackage.Configurations; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using LocalizationPackage;
using GuiLabs.Undo;
using Localization;
using Lemonade;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Result; (no file declares this namespace)
// using Lemonade.Property; (no file declares this namespace)

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CircuitDesignPresentor.Gui.Property
{
    public class FrmPinMapping : DevExpress.XtraEditors.XtraForm
    {
        #region  //DataSet Member------------------------------------

        DataSet _dataSet;
        /// <summary>
        /// Backing table bound to the grid. Its columns hold the schematic row index, the pin
        /// entity id, the schematic pin name, the chosen library pin text and an Enable flag, in
        /// that order, which the Rows.Add calls in FillDataSet follow.
        /// </summary>
        DataTable _dataTable;
        DataColumn _colID;
        DataColumn _colEntId;
        DataColumn _colName;
        DataColumn _colOrder;
        DataColumn _colEnable;
        #endregion

        #region  //Controls Member------------------------------------

        private SplitContainerControl SplitCtrl;

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private SimpleButton BtnOk;
        #endregion

        #region  //Private Member
        private System.ComponentModel.IContainer components = null;
        private CircuitDesignPackage.Document.ICircuitDesign _design = null;
        private CircuitDesignPackage.Connectivity.SchmConn _schm = null;
        /// <summary>
        /// Upper bound of the numbers 1 to _numOfCavities that are suggested when the library
        /// symbol has no text holes.
        /// </summary>
        private int _numOfCavities;
        private String _libraryId;
        /// <summary>
        /// True when library pins are treated as whole numbers. It picks the sort order, the edit
        /// mask, and whether CanExcute compares entries with pin Number or Name. FillDataSet may
        /// change it row by row, so the last row that sets it decides what InitGrid and CanExcute
        /// see.
        /// </summary>
        private bool _isNumber;

        private System.Drawing.Color _cellBackColor = Color.FromArgb(30, Color.DodgerBlue);
        private System.Drawing.Color _orderBackColor = Color.FromArgb(30, Color.Gray);

        /// <summary>
        /// Row from the most recent plain left click, or null; the KeyDown handler reuses it.
        /// </summary>
        private GridHitInfo _downHitInfo = null;
        /// <summary>
        /// Library pin values that design pins already held when the form opened; CanExcute does
        /// not count these as collisions with existing pins.
        /// </summary>
        private Dictionary<string, string> _chkPins = null;
        /// <summary>
        /// Entity ids that already have a pair, so each pin yields at most one entry in _PinPairs.
        /// </summary>
        private Dictionary<string, string> _compPinMap { get; set; }

        GuiLabs.Undo.ActionManager _am = new GuiLabs.Undo.ActionManager();
        BorderXPaint _xPaint = new BorderXPaint();
        NoneDrawBorderXPaint _nPaint = new NoneDrawBorderXPaint();
        #endregion

        #region  //Public Member
            /// <summary>
            /// Result read by the caller: each pair holds a design pin and a copy that carries the
            /// chosen library pin as Name and, for numeric entries, as Number.
            /// </summary>
            public List<Pair<EntityPack, EntityPack>> _PinPairs { get; set; }
            /// <summary>
            /// None while the form is open, Execute after a validated OK, Cancel after any other
            /// close.
            /// </summary>
            public MapEvent _Event { get; set; }
        #endregion

        #region  //Override
        /// <summary>
        /// Release the unmanied resource.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region  //Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPinMapping));
            this.SplitCtrl = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.BtnOk = new DevExpress.XtraEditors.SimpleButton();
            this._dataSet = new System.Data.DataSet();
            this._dataTable = new System.Data.DataTable();
            this._colID = new System.Data.DataColumn();
            this._colEntId = new System.Data.DataColumn();
            this._colName = new System.Data.DataColumn();
            this._colOrder = new System.Data.DataColumn();
            this._colEnable = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).BeginInit();
            this.SplitCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitCtrl
            // 
            resources.ApplyResources(this.SplitCtrl, "SplitCtrl");
            this.SplitCtrl.Horizontal = false;
            this.SplitCtrl.Name = "SplitCtrl";
            // 
            // SplitCtrl.Panel1
            // 
            this.SplitCtrl.Panel1.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.SplitCtrl.Panel1, "SplitCtrl.Panel1");
            // 
            // SplitCtrl.Panel2
            // 
            resources.ApplyResources(this.SplitCtrl.Panel2, "SplitCtrl.Panel2");
            this.SplitCtrl.Panel2.Controls.Add(this.BtnOk);
            this.SplitCtrl.SplitterPosition = 374;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.AllowDrop = true;
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl1.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // BtnOk
            // 
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // _dataSet
            // 
            this._dataSet.DataSetName = "NewDataSet";
            this._dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this._dataTable});
            // 
            // _dataTable
            // 
            this._dataTable.Columns.AddRange(new System.Data.DataColumn[] {
            this._colID,
            this._colEntId,
            this._colName,
            this._colOrder,
            this._colEnable});
            this._dataTable.TableName = "Table1";
            // 
            // _colID
            // 
            this._colID.Caption = "ID";
            this._colID.ColumnName = "_colID";
            this._colID.DataType = typeof(int);
            // 
            // _colEntId
            // 
            this._colEntId.Caption = "Entity ID";
            this._colEntId.ColumnName = "_colEntId";
            // 
            // _colName
            // 
            this._colName.Caption = "디자인 핀"; //*multi
            this._colName.ColumnName = "_colName";
            // 
            // _colOrder
            // 
            this._colOrder.Caption = "라이브러리 핀"; //*multi
            this._colOrder.ColumnName = "_colOrder";
            // 
            // _colEnable
            // 
            this._colEnable.Caption = "Enable";
            this._colEnable.ColumnName = "_colEnable";
            // 
            // FrmPinMapping
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplitCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmPinMapping";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPinMapping_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).EndInit();
            this.SplitCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region //Construction/Initialization/Destruction
        /// <summary>
        /// numOfCav limits the cavity numbers suggested when the symbol has no text holes;
        /// libraryId selects both the symbol and the cavity count shown in the title.
        /// </summary>
        public FrmPinMapping(CircuitDesignPackage.Document.ICircuitDesign dgn, CircuitDesignPackage.Connectivity.SchmConn schm, int numOfCav, String libraryId)
        {
            InitializeComponent();
            _design = dgn;
            _schm = schm;
            _numOfCavities = numOfCav;
            _libraryId = libraryId;

            _chkPins = new Dictionary<String, String>();

            _compPinMap = new Dictionary<string, string>();
            _PinPairs = new List<Pair<EntityPack, EntityPack>>();
            _Event = MapEvent.None;
            _isNumber = false;

            // Runs after the collections are created, because FillDataSet adds to _chkPins,
            // _compPinMap and _PinPairs.
            Init();

            // Attached after the grid is filled; both handlers read _dataTable rows by the clicked
            // row handle.
            gridView1.MouseDown += new MouseEventHandler(gridView1_MouseDown);
            gridView1.KeyDown += new KeyEventHandler(gridView1_KeyDown);
        }

        #region  //Init Member
        private void Init()
        {
            // Replaces the fixed designer captions of the two visible pin columns with localized
            // captions.
            _colName.Caption = _design.App.Localizer.GetCaption(MenuStrings.DesignProperty_Entity); //*multi
            _colOrder.Caption = _design.App.Localizer.GetCaption(MenuStrings.DesignProperty_Order); //*multi

            // Order matters: InitGrid reads _isNumber, which FillDataSet sets, and InitUI hides
            // columns that InitGrid creates.
            FillDataSet();
            InitGrid();
            InitUI();
        }

        /// <summary>
        /// Builds one row per schematic pin that has a matching design pin, proposes a library pin
        /// for each, and records the starting pairs. Any null lookup before the row loop returns
        /// early, leaving no rows.
        /// </summary>
        private void FillDataSet()
        {
            var cvty = CircuitDesignPackage.FindQueries.Cvty(_design, _schm);

            var entity = CircuitDesignPackage.FindQueries.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(_design, cvty);
            if (entity == null)
                return;

            // designPins are all pin entities under the component; schmPins are those placed on
            // this schematic, and rows follow their order.
            var designPins = CircuitDesignPackage.FindQueries.AllDesignChildPinEntities<PinEntity>(_design, _design.Project.ShareEntityMgrFromMemory, cvty);
            if (designPins == null)
                return;

            var schmPins = CircuitDesignPackage.FindQueries.InDesignChildPinEntitiesPerSchm<PinEntity>(_design, _schm);
            if (schmPins == null)
                return;

            //Window Caption Init 
                var etc = LibForms.DBCommand.GetETCDatas(new List<string> { _libraryId })?.Values.FirstOrDefault();
                // Without library data the form gets no rows. Otherwise the title gains the valid
                // range; a CavityNum of 12 appends "  [1 ~ 12]".
                if (etc == null)
                    return;
                this.Text = String.Concat(this.Text, "  [1 ~ ", etc.CavityNum, "]");
            

            string txtPinName = "";
            string txtPinOrder = string.Empty;


            #region Lib Pin 정보
           // exitPin collects the library pins already taken, so suggestions skip them; libPinList
           // holds the distinct texts of the symbol's text holes.
           Dictionary<String, String> exitPin =  new Dictionary<string,string>();;
                    Dictionary<String, String> libPinList = new Dictionary<string, string>();

                    //Symbol Hole Data
                    var symbolFcMap = LibForms.DBCommand.GetMainSymbolFcMapByLibraryId(_libraryId, SymbolViewType.MAIN);    
                    if (symbolFcMap != null)
                    {
                        if(symbolFcMap.Count != 0)
                        {
                            // Only the first symbol of the main view is read.
                            var symbol = symbolFcMap.First();
                            string symbolDataId = symbol.Key;
                            var symbolFc = symbol.Value;
                            SymbolDocument symbolDoc = null;


                            symbolDoc = Network.NetObjGetter.FindOneDocument<SymbolDocument>(NetDataPkg.Tables.table_document, symbolDataId, CommPackage.Apps.LibraryEditor.ToString());
                                
                            
                            foreach (var hole in symbolDoc.Holes)
                            {
                                if(hole.Value == null)
                                    continue;
                               
                                var holeId = hole.Key;
                                if (string.IsNullOrEmpty(holeId))
                                    continue;

                                // The hole's figure is looked up in the symbol's figure
                                // collection; only text figures carry a pin label.
                                var holeFc = symbolFc.FindFigure(holeId);
                                if (holeFc == null)
                                    continue;

                                var txtFc = (holeFc as ZenbeNex.TextFigure);
                                if (txtFc == null)
                                    continue;

                                String txtFcTxt = txtFc.Text; 

                                // This stays true only while every text hole read is a whole
                                // number, so one hole such as "A1" or "GND" gives letter order.
                                _isNumber = (libPinList.Count == 0 || _isNumber) && System.Text.RegularExpressions.Regex.IsMatch(txtFcTxt, @"^[0-9]+$");
                                // Repeated hole texts are kept once, so each label can be
                                // suggested once.
                                if(!libPinList.ContainsKey(txtFcTxt)) libPinList.Add(txtFcTxt, txtFcTxt);
                            }
                        }
                    }

                    IOrderedEnumerable<KeyValuePair<String, String>> pinList = null;
                    // Numeric labels sort by value and others as strings; for "2", "9" and "10"
                    // this gives 2, 9, 10 rather than "10", "2", "9".
                    if (_isNumber)
                        pinList = libPinList.OrderBy(c => Convert.ToInt32(c.Key));
                    else
                        pinList = libPinList.OrderBy(c => c.Key);
                #endregion


                IEnumerable<PinEntity> exitsPins = null;
                // Reserves labels already used by design pins. In number mode this is any pin
                // whose Number is not -1. Otherwise it is pins with Number -1 whose Name is a
                // library label.
                if (_isNumber)
                    exitsPins = designPins.Where(p => p.Number != -1);
                else
                    exitsPins = designPins.Where(p => p.Number == -1 && libPinList.ContainsKey(p.Name ?? ""));

                
                foreach (var exitpin in exitsPins)
                {
                    if (exitpin == null)
                        continue;

                    if (_isNumber)
                        exitPin.Add(exitpin.Number.ToString(), exitpin.Number.ToString());
                    else
                        exitPin.Add(exitpin.Name, exitpin.Name);
                }
           // Each schematic pin takes the first case that applies: an existing Number, a Name that
           // is a library label, or a suggestion from the free labels.
           for (int i = 0; i < schmPins.Count; i++)
           {
                var id = schmPins[i].Id;
                txtPinName = schmPins[i].Name;


                

                #region 핀매칭이 안된경우(AutoMatching)

                // Pins with no entity in designPins get no row and no pair.
                var designpin = designPins.Find(p => p.Id == id);
                if (designpin == null)
                    continue;

                

                // An existing assignment wins over any suggestion. It is recorded in _chkPins and,
                // unless a library hole is not a number, sets _isNumber for the rows that follow.
                if (designpin.Number != -1)
                {
                    txtPinOrder = designpin.Number.ToString();
 
                     _dataTable.Rows.Add(i, id, txtPinName, txtPinOrder, true);
                    _chkPins.Add(txtPinOrder, txtPinOrder);
                    // With no symbol labels, All over the empty key set is true, so number mode is
                    // set.
                    _isNumber = libPinList.Keys.All(k => System.Text.RegularExpressions.Regex.IsMatch(k, @"^[0-9]+$"));
                }
                else if (libPinList.ContainsKey(designpin.Name ?? ""))
                {
                    txtPinOrder = designpin.Name;
                    _dataTable.Rows.Add(i, id, txtPinName, txtPinOrder, true);
                    _chkPins.Add(txtPinOrder, txtPinOrder);
                    _isNumber = false;
                }
                else
                    {
                        // With no text holes, the suggestion is the lowest number from 1 to
                        // _numOfCavities that is not yet reserved. With 1 and 2 reserved and 8
                        // cavities it is 3, which is then reserved for later rows.
                        if (libPinList.Count() == 0)
                        {
                            for (int j = 1; j <= _numOfCavities; j++)
                            {
                                txtPinOrder =j.ToString();
                                if (!exitPin.ContainsKey(txtPinOrder))
                                {
                                    exitPin.Add(txtPinOrder, txtPinOrder);
                                    break;
                                }
                            }

                            _dataTable.Rows.Add(i, id, txtPinName, txtPinOrder, true);
                            // Cavity numbers are numeric, so the pair below stores the suggestion
                            // as a Number.
                            _isNumber = true;
                        }
                        else
                        {
                            if (pinList != null)
                            {
                                // Takes the first free label in pinList order and reserves it.
                                // Suggested values are not put in _chkPins, so CanExcute checks
                                // them against existing pins.
                                foreach (var item in pinList)
                                {
                                    if (!exitPin.ContainsKey(item.Key))
                                    {
                                        txtPinOrder = item.Key;
                                        exitPin.Add(txtPinOrder, txtPinOrder);
                                        break;
                                    }
                                }

                                // A row is added only when some label text is set.
                                if (!string.IsNullOrEmpty(txtPinOrder))
                                {
                                     _dataTable.Rows.Add(i, id, txtPinName, txtPinOrder, true);
                                }
                            }
                        }
                    }
                

                #endregion
                // Records the starting pair for this pin: the design pin and a copy that carries
                // the proposed label. SetPinMapData replaces these pairs on OK, and FormClosing
                // clears them otherwise.
                if (_compPinMap.ContainsKey(id) == false)
                {
                    _compPinMap.Add(id, id);
                    var newPin = new PinEntity(designpin);
                    newPin.Name = txtPinOrder;
                    if (_isNumber) newPin.Number = Convert.ToInt32(txtPinOrder);
                    else newPin.Name = txtPinOrder;

                    _PinPairs.Add(new Pair<EntityPack, EntityPack>() { FirstItem = designpin, SecondItem = newPin });
                }
            }  
            // Marks the filled rows as Unchanged, so the table starts with no pending changes.
            _dataTable.AcceptChanges();
        }

        /// <summary>
        /// Binds the table and builds grid columns from its ColumnName values, which the later
        /// column lookups use as keys.
        /// </summary>
        private void InitGrid()
        {
            gridControl1.DataSource = _dataTable;
            gridView1.PopulateColumns();

            // With sorting off and the group panel hidden, row handles follow the DataTable row
            // order that the mouse and key handlers index by.
            gridView1.OptionsCustomization.AllowSort = false;
            gridView1.OptionsView.ShowGroupPanel = false;

            RepositoryItemTextEdit ed = new RepositoryItemTextEdit();
            // The mask limits edits: in number mode one to three digits such as "7" or "120",
            // otherwise a single capital letter such as "B".
            if(_isNumber)
                ed.Mask.EditMask = @"[0-9]{1,3}";
            else
                ed.Mask.EditMask = @"[A-Z]";

            ed.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;

            // Only the library pin column can be edited; the schematic pin name stays read-only.
            gridView1.Columns[_colOrder.ColumnName].ColumnEdit = ed;
            gridView1.Columns[_colName.ColumnName].OptionsColumn.ReadOnly = true;
            gridView1.Columns[_colOrder.ColumnName].OptionsColumn.ReadOnly = false;
        }

        private void InitUI()
        {
            // ID, entity id and Enable stay in the table for the code but are hidden from the
            // user.
            gridView1.Columns[_colID.ColumnName].Visible = false;
            gridView1.Columns[_colEntId.ColumnName].Visible = false;
            gridView1.Columns[_colEnable.ColumnName].Visible = false;

            gridView1.FocusRectStyle = DrawFocusRectStyle.None;

            gridView1.BestFitColumns();
        }

        #endregion


        /// <summary>
        /// A plain left click on a row remembers that row and asks the application to show the
        /// linked data for the row's pin entity. A modifier key, another button or a click outside
        /// the rows clears the remembered row.
        /// </summary>
        void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            _downHitInfo = null;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (!(ModifierKeys == Keys.None))
                return;

            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                _downHitInfo = hitInfo;

            if (_downHitInfo == null)
                return;

            // The row handle is used directly as the DataTable row index.
            var entId = _dataTable.Rows[_downHitInfo.RowHandle][_colEntId].ToString();
            if (String.IsNullOrEmpty(entId) == false)
                _design.App.ShowLinkData(_design.Id, new List<string>() { entId }, 1000, false);
        }

        /// <summary>
        /// On any key, shows the link again for the row last clicked; it does not follow focus
        /// moved by the keyboard.
        /// </summary>
        void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (_downHitInfo == null)
                return;

            if (_dataTable.Rows[_downHitInfo.RowHandle][_colEntId] == null)
                return;

            string entId = _dataTable.Rows[_downHitInfo.RowHandle][_colEntId].ToString();
            if (String.IsNullOrEmpty(entId) == false)
                _design.App.ShowLinkData(_design.Id, new List<string>() { entId }, 1000, false);
        }

        /// <summary>
        /// _Event must be Execute before Close, so that FormClosing keeps the pairs built by
        /// SetPinMapData. If the check fails, the form stays open.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (CanExcute())
            {
                _Event = MapEvent.Execute;
                SetPinMapData();
                this.Close();
            }
        }
        #endregion

        /// <summary>
        /// Any close not preceded by a validated OK, including the title bar button, marks Cancel
        /// and drops the pairs, so the caller gets an empty list.
        /// </summary>
        private void FrmPinMapping_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_Event != MapEvent.Execute)
            {
                _Event = MapEvent.Cancel;
                _PinPairs = new List<Pair<EntityPack, EntityPack>>();
            }
        }

        /// <summary>
        /// Checks the grid entries before they are applied. It shows an error and returns false on
        /// the first entry that is not a symbol label, or on any collision. It returns false
        /// without a message when the component or its pins cannot be found.
        /// </summary>
        private bool CanExcute()
        {
            var cvty = CircuitDesignPackage.FindQueries.Cvty(_design, _schm);
            if (cvty == null)
                return false;

            var entity = CircuitDesignPackage.FindQueries.EntityById<CircuitDesignPackage.Entity.EntityPack>(_design, cvty.EntityId);
            if (entity == null)
                return false;

            var designPins = CircuitDesignPackage.FindQueries.AllDesignChildPinEntities<PinEntity>(_design, _design.Project.ShareEntityMgrFromMemory, cvty);
            if (designPins == null)
                return false;

            List<string> errList = new List<string>();
            Dictionary<String, String> insPins = new Dictionary<String, String>();

            #region Lib Pin 정보
                // Rebuilds the set of symbol hole labels as FillDataSet does, here accepting any
                // figure that implements IText.
                Dictionary<String, String> libPins = new Dictionary<String, String>();

                //Symbol Hole Data
                var symbolFcMap = LibForms.DBCommand.GetMainSymbolFcMapByLibraryId(_libraryId, SymbolViewType.MAIN);
                if (symbolFcMap != null)
                {
                    if (symbolFcMap.Count != 0)
                    {
                        var symbol = symbolFcMap.First();
                        string symbolDataId = symbol.Key;
                        var symbolFc = symbol.Value;
                       

                        var symbolDoc = Network.NetObjGetter.FindOneDocument<SymbolDocument>(NetDataPkg.Tables.table_document, symbolDataId, CommPackage.Apps.LibraryEditor.ToString());


                        foreach (var hole in symbolDoc.Holes)
                        {
                            String holeId = hole.Key;
                            var holeFc = symbolFc.FindFigure(holeId);
                            var txtFc = (holeFc as ZenbeNex.Kernel.IText);
                            if (txtFc == null) continue;
                            String txtFcTxt = txtFc.Text;
                            if(!libPins.ContainsKey(txtFcTxt)) libPins.Add(txtFcTxt, txtFcTxt);
                        }
                    }
                }
                #endregion

            // Empty entries are skipped, so a pin may be left unmapped.
            for(int i = 0; i< _dataTable.Rows.Count; i++)
            {
                PinEntity desingPin;
                String id = _dataTable.Rows[i][_colEntId].ToString();
                var rowEntity = CircuitDesignPackage.FindQueries.EntityById<CircuitDesignPackage.Entity.EntityPack>(_design, id);
                desingPin = rowEntity as PinEntity;

                #region Pin Matching 확인. Check - Add
                String pinNum = _dataTable.Rows[i][_colOrder].ToString();
                if (String.IsNullOrEmpty(pinNum))
                    continue;


                // With no symbol labels, any entry passes this check.
                if (libPins.Count != 0)
                {
                    if (!libPins.ContainsKey(pinNum))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(_design.App.Localizer.GetCaption(MenuStrings.MSG_LIB_CAVITY_MAPPING) + " [ " + pinNum + " ]", _design.App.Localizer.GetCaption(MenuStrings.Development_Status_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                #endregion
                // A value is taken if a design pin already holds it and it was not among the
                // values loaded into the grid. Entering "5" while a pin that is not on this
                // schematic has Number 5 is a collision.
                if (_isNumber)
                {
                    if (designPins.Exists(pin => pin.Number == Convert.ToInt32(pinNum)))
                    {
                        if (!_chkPins.ContainsKey(pinNum))
                            errList.Add(pinNum);
                    }
                }
                else
                {
                    if (designPins.Exists(pin => pin.Number == -1 && pin.Name == pinNum))
                    {
                        if (!_chkPins.ContainsKey(pinNum))
                            errList.Add(pinNum);
                    }
                }

                // Also flags any value entered on more than one row; two rows with "3" add "3"
                // here once.
                if (insPins.ContainsKey(pinNum))
                    errList.Add(pinNum);
                else
                    insPins.Add(pinNum, pinNum);
            }
            // Collisions are sorted as strings and joined with commas, so "12" and "7" give
            // "12,7". The result is placed into the localized collision message.
            errList.Sort((s1, s2) => { return s1.CompareTo(s2); });
            if (errList.Count > 0)
            {
                String txt = "";
                int j = 1;
                foreach (var item in errList)
                {
                    if (errList.Count == j)
                        txt += item;
                    else
                        txt = txt + item + ",";
                    j++;
                }

                String errMsg = String.Format(_design.App.Localizer.GetCaption(MenuStrings.NOTICE_PIN_COLLISION), txt);

                DevExpress.XtraEditors.XtraMessageBox.Show(errMsg, _design.App.Localizer.GetCaption(MenuStrings.Development_Status_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
                return true;
        }
        
        /// <summary>
        /// Replaces the result with one pair per row that has an entity id, a pin name and a
        /// library pin, using the design pin looked up now as the first item. Rows whose id does
        /// not resolve to a PinEntity are skipped.
        /// </summary>
        private void SetPinMapData()
        {
            _compPinMap = new Dictionary<string, string>();
            _PinPairs = new List<Pair<EntityPack, EntityPack>>();

            for (int i = 0; i < _dataTable.Rows.Count; i++)
            {
                var id = _dataTable.Rows[i][_colEntId].ToString();
                var name = _dataTable.Rows[i][_colName].ToString();
                var order = _dataTable.Rows[i][_colOrder].ToString();

                if (String.IsNullOrEmpty(id) ||
                    String.IsNullOrEmpty(name) ||
                    String.IsNullOrEmpty(order))
                    continue;

                // Only the first row for an entity id is used.
                if (_compPinMap.ContainsKey(id) == false)
                {
                    _compPinMap.Add(id, id);

                    var entity = CircuitDesignPackage.FindQueries.EntityById<CircuitDesignPackage.Entity.EntityPack>(_design, id);
                    PinEntity srcPin = entity as PinEntity;

                    if (srcPin == null)
                        continue;

                    // This is decided per row, independent of _isNumber. "12" sets Number to 12,
                    // and "B" or "A1" leaves Number as it was; either way Name takes the entered text (a pin keeps a letter only as its Name).
                    bool isCheckNumber = System.Text.RegularExpressions.Regex.IsMatch(order, @"^[0-9]+$");
                    var newPin = new PinEntity(srcPin) { Name = order };
                    if (isCheckNumber)
                    {
                        newPin.Number = Convert.ToInt32(order);
                    }
                    else
                        newPin.Name = order;
                
                
                    _PinPairs.Add(new Pair<EntityPack, EntityPack>() { FirstItem = srcPin, SecondItem = newPin });
                }

            }
        }

    }
}
