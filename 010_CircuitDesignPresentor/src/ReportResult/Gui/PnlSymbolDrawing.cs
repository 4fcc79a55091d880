/*
 * Shows one CAD canvas tab per key of a figure map, beside a tree that lists the same keys and a
 * grid of symbol rows for the focused key. Set builds everything in order: Do creates a CadControl
 * and CircuitDesign per key and fills them with figures, SetTreeByBuildList builds the tree, and
 * SetGridControl fills the grid. The shared field _focusHnc links the three views: the tab and
 * tree handlers update it, and the grid and color handlers read it. Grid row Ids map through
 * _symMap to compound figures. A left click selects and zooms to them, and a right-click menu
 * recolors them as one undoable step. Canvas key and mouse events reach their owning design
 * through _designMapPerCadId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CadControl = ZenbeNex.CadControl;
using IDesign = CircuitDesignPackage.Document.ICircuitDesign;
using IApp = CircuitDesignPackage.Document.IApp;
using CircuitCanvasColorConvertor = CircuitDesignPresentor.Util.CircuitCanvasColorConvertor;

using CircuitControllerFactory = CircuitDesignPresentor.Controller.CircuitControllerFactory;
// using ColorChangeConvertor = CircuitDesignPresentor.Util.ColorChangeConvertor; (no file declares this type, and this file does not use the alias)

using PnlPropertyMainTab = CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab;

using Design = CircuitDesignPackage.Document.Design;
// using PropertyTable = CircuitDesignPackage.Report.PropertyTabler.PropertyTable; (no file declares this type, and this file does not use the alias)
using DevExpress.XtraTab;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Data;
using ZenbeNex.Kernel;
// using ZenbeNex.Extension; (no file declares this namespace)
using ZenbeNex;
using Point = System.Drawing.Point;
using ZenbeNex.Action;
// using ReportResult.Gui.Vlaidation; (no file declares this namespace)
namespace ReportResult.Gui
{
    /// <summary>
    /// Localizable makes the designer keep sizes, texts and positions in the resource file, which
    /// is why InitializeComponent sets them through ApplyResources instead of literal values.
    /// </summary>
    [Localizable(true)]
    public class PnlSymbolDrawing : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraTab.XtraTabControl _TabControl;
       
        private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel;
        private DevExpress.XtraBars.Docking.DockManager dockMgr;

        private System.Windows.Forms.TableLayoutPanel _tblLayOutPnl;
        private DevExpress.XtraTreeList.TreeList _TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;

        private DevExpress.XtraGrid.GridControl _GridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView _GridView;
      
        /// <summary>
        /// Hidden until something shows it; it hosts the property tab added in the constructor and
        /// is also handed to the mouse controller.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel PnlDockProperty;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out an outer table whose column 0 holds an inner table (tree in row 1, grid in row
        /// 2) and whose column 1 holds the tab control that later receives one page per key. The
        /// grid is read-only and allows multi-select, which FindConnector and OnColorChanged depend
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlSymbolDrawing));
            this._TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tblLayOutPnl = new System.Windows.Forms.TableLayoutPanel();
            this._GridCtrl = new DevExpress.XtraGrid.GridControl();
            this._GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();

            this._TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.dockMgr = new DevExpress.XtraBars.Docking.DockManager();
            this.PnlDockProperty = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this._TableLayoutPanel.SuspendLayout();
            this._tblLayOutPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._TabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgr)).BeginInit();
            this.PnlDockProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TableLayoutPanel
            // 
            resources.ApplyResources(this._TableLayoutPanel, "_TableLayoutPanel");
            this._TableLayoutPanel.Controls.Add(this._tblLayOutPnl, 0, 0);
            this._TableLayoutPanel.Controls.Add(this._TabControl, 1, 0);
            this._TableLayoutPanel.Name = "_TableLayoutPanel";
            // 
            // _tblLayOutPnl
            // 
            resources.ApplyResources(this._tblLayOutPnl, "_tblLayOutPnl");
            this._tblLayOutPnl.Controls.Add(this._GridCtrl, 0, 2);
            this._tblLayOutPnl.Controls.Add(this._TreeList, 0, 1);
            this._tblLayOutPnl.Name = "_tblLayOutPnl";
            // 
            // _GridCtrl
            // 
            this._GridCtrl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._GridCtrl, "_GridCtrl");
            this._GridCtrl.MainView = this._GridView;
            this._GridCtrl.Name = "_GridCtrl";
            this._GridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._GridView});
            
            // 
            // _GridView
            // 
            this._GridView.GridControl = this._GridCtrl;
            this._GridView.Name = "_GridView";
            this._GridView.OptionsBehavior.Editable = false;
            this._GridView.OptionsSelection.MultiSelect = true;
            this._GridView.OptionsView.ShowGroupPanel = false;
            this._GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridViewFocusedRowChanged);
            this._GridView.MouseUp += new System.Windows.Forms.MouseEventHandler(gridView_MouseUp);
            // 
            // _TreeList
            //
            this._TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colName, this.colId });
            resources.ApplyResources(this._TreeList, "_TreeList");
            this._TreeList.Name = "_TreeList";
            this._TreeList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(treeList_AfterFocusNode);            
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            // 
            // colId
            // 
            resources.ApplyResources(this.colId, "colId");
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // _TabControl
            // 
            resources.ApplyResources(this._TabControl, "_TabControl");
            this._TabControl.Name = "_TabControl";
            // 
            // dockMgr
            //
            this.dockMgr.Form = this;
            this.dockMgr.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.PnlDockProperty});
            this.dockMgr.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar"});
            // 
            // PnlDockProperty
            // 
            this.PnlDockProperty.Controls.Add(this.controlContainer1);
            this.PnlDockProperty.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.PnlDockProperty.ID = new System.Guid("b6383b74-ede8-43ef-92a6-7c1db24be0ee");
            resources.ApplyResources(this.PnlDockProperty, "PnlDockProperty");
            this.PnlDockProperty.Name = "PnlDockProperty";
            this.PnlDockProperty.OriginalSize = new System.Drawing.Size(250, 200);
            this.PnlDockProperty.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.PnlDockProperty.SavedIndex = 0;
            this.PnlDockProperty.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // PnlSymbolDrawing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._TableLayoutPanel);
            this.Name = "PnlSymbolDrawing";
            this._TableLayoutPanel.ResumeLayout(false);
            this._tblLayOutPnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._TabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgr)).EndInit();
            this.PnlDockProperty.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        ///
        /// Required designer variable.
        /// 
        private System.ComponentModel.IContainer components = null;
        #region 주요 변수
        private IApp _app;
        private string _blName;
        private string _focusHnc;
        private string _projectName;
        private DXPopupMenu _dpm;
        private CircuitDesignPackage.Report.ReportDocument _doc;
        /// <summary>
        /// Keyed by CadControl.Id, so the canvas key and mouse handlers can find the design from
        /// the sender alone.
        /// </summary>
        private Dictionary<string, IDesign> _designMapPerCadId;

        /// <summary>
        /// When non-null, this map drives the grid rows and the per-key counts in the tree; when
        /// null, the grid falls back to symbol-tagged text figures.
        /// </summary>
        private Dictionary<string, List<CircuitDesignPackage.Report.PlugPlacementInfo>> _ppiMap;
        private Dictionary<string, List<IFigure>> _figuresMap;
        /// <summary>
        /// Looked up by grid row Id in FindConnector and OnColorChanged; when null, both grid mouse
        /// handlers return at once.
        /// </summary>
        private Dictionary<string, CompoundFigure> _symMap;

        /// <summary>
        /// Both of these fields hold the same reference passed to the constructor.
        /// </summary>
        private Dictionary<string, Dictionary<string, BasicFigureContainer>> _originSymbolsByHarnesscode;
        private Dictionary<string, Dictionary<string, BasicFigureContainer>> _symbolsByHarnesscode;
        

        private Color _color;
        /// <summary>
        /// For each top-level figure UniqueName, lists the UniqueNames actually placed on a canvas:
        /// the children of a compound figure, or the figure itself. A duplicate UniqueName appends
        /// to the existing list.
        /// </summary>
        private Dictionary<string, List<string>> _compoundFigureIds;
        private RepositoryItemColorPickEdit _ricpe;
        /// <summary>
        /// Overwritten for every key in Do, so after Set it holds the converter of the last key
        /// processed.
        /// </summary>
        private CircuitCanvasColorConvertor _colorConverter;
        private SymbolReportMouseController _sdmc;
        #endregion
        #region 대표 정보 변수
        /// <summary>
        /// The getter returns the map given to the constructor; the setter discards any value
        /// assigned.
        /// </summary>
        public Dictionary<string, Dictionary<string, BasicFigureContainer>> SymbolsByHarnesscode { get => _originSymbolsByHarnesscode; set {; } }
        private Dictionary<string, CadControl> _cadMap1;
        private Dictionary<string, IDesign> _designMapPerHnc1;
        public Dictionary<string, CadControl> _cadMap { get => _cadMap1; private set => _cadMap1 = value; }
        public Dictionary<string, IDesign> _designMapPerHnc { get => _designMapPerHnc1; private set => _designMapPerHnc1 = value; }
        /// <summary>
        /// The key of the tab currently in focus, or empty before Set runs. A key of "&amp;" reads
        /// as "&amp;&amp;" right after Set.
        /// </summary>
        public string Hnc { get { return _focusHnc; } }
        #endregion
        #region 생성자
        /// <summary>
        /// Chains with nulls for app, document, plug map and symbol map, so this form always uses
        /// the figure-tag grid mode and its grid mouse handlers do nothing. The build name is set
        /// after the chain because a null document leaves it unset.
        /// </summary>
        public PnlSymbolDrawing(Dictionary<string, List<IFigure>> figuresMap, string projectName)
            : this(null, null, figuresMap, null, null, null)
        {
            _blName = "-";
            _projectName = projectName;
        }
        public PnlSymbolDrawing(IApp app, CircuitDesignPackage.Report.ReportDocument doc, Dictionary<string, List<IFigure>> figuresMap, Dictionary<string, List<CircuitDesignPackage.Report.PlugPlacementInfo>> ppiMap, Dictionary<string, CompoundFigure> symMap, Dictionary<string, Dictionary<string, BasicFigureContainer>> symbolsByHarnesscode)
        {
            InitializeComponent();
            _dpm = new DXPopupMenu();
            _app = app;
            _doc = doc;
            if (doc != null)
            {
                _blName = doc.BuildName;
                _projectName = doc.Project.Name;
            }
            _cadMap = new Dictionary<string, CadControl>();
            _designMapPerHnc = new Dictionary<string, IDesign>();
            _designMapPerCadId = new Dictionary<string, IDesign>();
            _compoundFigureIds = new Dictionary<string, List<string>>();
            _figuresMap = figuresMap;
            _ppiMap = ppiMap;
            _symMap = symMap;
            _originSymbolsByHarnesscode = symbolsByHarnesscode;
            _symbolsByHarnesscode = symbolsByHarnesscode;
            _focusHnc = string.Empty;
            // The property tab fills the hidden dock panel; the same panel goes to the mouse
            // controller so canvas clicks can act on it.
            var dp = new PnlPropertyMainTab(this.PnlDockProperty) { Dock = DockStyle.Fill };
            this.PnlDockProperty.Controls.Add(dp);
            _sdmc = new SymbolReportMouseController(this.PnlDockProperty);
            // This is a static switch, so it disables cross-thread call checks for every control
            // in the process, not only this panel.
            Control.CheckForIllegalCrossThreadCalls = false;
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
        #endregion
        #region 메소드

        /// <summary>
        /// Does nothing when the figure map is null. An empty map passes Do and the tree build,
        /// then First throws InvalidOperationException. Calling Set more than once adds another set
        /// of tabs and tree nodes.
        /// </summary>
        public void Set()
        {
            if (_figuresMap != null)
            {
                Do();
                SetTreeByBuildList();
                var firstHnc = _figuresMap.Keys.First();

                // A lone "&" key is focused as "&&", the same text Do puts on the tab; the tab
                // Name and the tree Id keep the raw "&".
                if (firstHnc == "&")
                    firstHnc += firstHnc;

                _focusHnc = firstHnc;

                SetGridControl();
            }

        }

        /// <summary>
        /// For each key, builds a fresh canvas and design pair, flattens compound figures into
        /// their children on the canvas, and adds a tab whose Name is the raw key. A null figure or
        /// child is skipped, and existing map entries are never overwritten.
        /// </summary>
        private void Do()
        {
            foreach (var hnc in _figuresMap.Keys)
            {
                var cad = new CadControl();
                var design = new Design();
                var circuitDesign = new CircuitDesignPackage.Document.CircuitDesign(null, design, cad);

                if (_app != null)
                    circuitDesign.Project = _app.Project;

                foreach (var figure in _figuresMap[hnc])
                {
                    if (figure == null) continue;

                    var cf = figure as CompoundFigure;

                    // Created before the compound check, so a plain figure and a compound one both
                    // get an entry.
                    if (!_compoundFigureIds.ContainsKey(figure.UniqueName))
                        _compoundFigureIds.Add(figure.UniqueName, new List<string>());

                    if (cf != null)
                    {
                        foreach (var f in cf.Figures)
                        {
                            if (f == null) continue;
                            _compoundFigureIds[figure.UniqueName].Add(f.UniqueName);
                            cad.FigureContainer.AddFigure(f);
                        }
                    }
                    else
                    {
                        _compoundFigureIds[figure.UniqueName].Add(figure.UniqueName);
                        cad.FigureContainer.AddFigure(figure);
                    }
                }

                var xtabPage = new XtraTabPage();
                xtabPage.Name = hnc;
                var hncText = hnc;

                if (hnc == "&")
                    hncText = hnc + hnc;

                // An empty key gets the tab text "_Empty", while the tab Name stays empty and
                // still matches the key.
                xtabPage.Text = string.IsNullOrEmpty(hncText) ? "_Empty" : hncText;
                xtabPage.Controls.Add(cad);
                xtabPage.Tag = "SymbolDrawing";
                _TabControl.TabPages.Add(xtabPage);
                cad.Dock = DockStyle.Fill;
                cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(circuitDesign);

                cad.SizeChanged += Cad_SizeChanged;
                cad.KeyDown += Cad_KeyDown;
                cad.MouseDown += Cad_MouseDown;
                cad.MouseUp += Cad_MouseUp;
                // The document's background value picks the palette when a document exists;
                // otherwise "Default" is used.
                if (_doc != null)
                    _colorConverter = new CircuitCanvasColorConvertor(circuitDesign, _doc.BackgroundValue, null);
                else
                    _colorConverter = new CircuitCanvasColorConvertor(circuitDesign, "Default", null);

                _colorConverter.DoOther();

                if (!_cadMap.ContainsKey(hnc))
                    _cadMap.Add(hnc, cad);

                if (!_designMapPerHnc.ContainsKey(hnc))
                    _designMapPerHnc.Add(hnc, circuitDesign);

                if (!_designMapPerCadId.ContainsKey(cad.Id))
                    _designMapPerCadId.Add(cad.Id, circuitDesign);


            }
            // Subscribed only after all pages exist, so selection changes while pages are being
            // added never reach the handler.
            _TabControl.SelectedPageChanged += _TabControl_SelectedPageChanged;

        }
        /// <summary>
        /// Takes the key from the page Name and moves tree focus to the node whose Id matches. That
        /// focus change runs treeList_AfterFocusNode, which refreshes the grid as well, and then
        /// the grid is refreshed again here.
        /// </summary>
        private void _TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {

            _focusHnc = e.Page.Name;
            var fndNode = _TreeList.FindNodeByFieldValue("Id", _focusHnc);
            if (fndNode != null)
                _TreeList.FocusedNode = fndNode;

            SetGridControl();

            if (_cadMap.ContainsKey(_focusHnc))
            {
                var cad = _cadMap[_focusHnc];
                cad.Focus();
            }
        }
        /// <summary>
        /// Rebuilds the grid rows for _focusHnc. Each early return leaves the grid showing the
        /// previous key's rows. In plug mode each row takes the location and Id of an entry.
        /// Otherwise only figures whose Tag string equals Tag_Symbol and that are IText become
        /// rows, using their text and UniqueName.
        /// </summary>
        private void SetGridControl()
        {
            List<CircuitDesignPackage.Report.PlugInfoInGrid> datas = new List<CircuitDesignPackage.Report.PlugInfoInGrid>();
            if (_ppiMap != null)
            {
                if (!_ppiMap.ContainsKey(_focusHnc)) return;
                var pis = _ppiMap[_focusHnc];

                foreach (var pi in pis)
                    datas.Add(new CircuitDesignPackage.Report.PlugInfoInGrid(pi.Pi.Location, pi.Pi.Id));
            }
            else
            {
                if (_figuresMap == null) return;

                if (!_figuresMap.ContainsKey(_focusHnc)) return;

                var figures = _figuresMap[_focusHnc];

                foreach (var figure in figures)
                {
                    if (figure.Tag == null) continue;
                    var tagValue = figure.Tag.ToString();

                    if (tagValue != CircuitDesignPackage.Setting.SystemVariables.Tag_Symbol.ToString())
                        continue;

                    IText text = figure as IText;

                    if (text == null)
                        continue;

                    datas.Add(new CircuitDesignPackage.Report.PlugInfoInGrid(text.Text, figure.UniqueName));

                }
            }


            _GridCtrl.DataSource = datas;
            // The grid creates its columns from the row type, so this hides the Id column that
            // FindConnector and OnColorChanged read through GetRow.
            _GridView.Columns["Id"].Visible = false;
            _GridView.BestFitColumns();
        }
        /// <summary>
        /// Builds a single root with one child per key, using the Id field for the key that the tab
        /// and tree handlers match against. For example, plug counts A=3 and B=0 give children "A
        /// (3)" and "B (0)" and a root "Proj [bl] (3)". A total of 0 drops the root's count, though
        /// children still show "(0)".
        /// </summary>
        private void SetTreeByBuildList()
        {
            int totalCount = 0;
            var rootNode = _TreeList.AppendNode(null, null);
            TreeListNode childNode = null;
            int plugCount = 0;

            foreach (var hnc in _figuresMap.Keys)
            {
                childNode = _TreeList.AppendNode(null, rootNode);
                childNode.SetValue("Id", hnc);


                if (_ppiMap != null)
                {
                    plugCount = _ppiMap.ContainsKey(hnc) ? _ppiMap[hnc].Count : 0;
                    totalCount += plugCount;
                    childNode.SetValue("Name", hnc + " (" + plugCount + ")");
                }
                else
                {
                    childNode.SetValue("Name", hnc);
                }
                childNode.Tag = "Child";
            }

            var name = _projectName + " [" + _blName + "]";
            // An empty Id on the root keeps it from matching any real key in FindNodeByFieldValue.
            rootNode.SetValue("Id", "");
            if (totalCount == 0)
                rootNode.SetValue("Name", name);
            else
                rootNode.SetValue("Name", name + " (" + totalCount + ")");

            rootNode.Tag = "Parent";

            rootNode.ExpandAll();
        }
        /// <summary>
        /// Re-fits the whole drawing each time the canvas is resized.
        /// </summary>
        private void Cad_SizeChanged(object sender, EventArgs e)
        {
            var cad = sender as CadControl;
            if (cad == null) return;
            cad.ZoomDocumentArea();
        }
        /// <summary>
        /// Ctrl+Z and Ctrl+Y undo or redo on the design that owns this canvas, then re-render. This
        /// also reverts a whole color change made in OnColorChanged in one step.
        /// </summary>
        private void Cad_KeyDown(object sender, KeyEventArgs e)
        {
            var cad = sender as CadControl;

            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;

            var design = _designMapPerCadId[cad.Id];

            if (e.Control && e.KeyCode == Keys.Z)
            {
                if (design.ActionManager.CanUndo)
                {
                    design.ActionManager.Undo();
                    design.Presentor.View.RenderAll(true);
                }
            }
            else if (e.Control && e.KeyCode == Keys.Y)
            {
                if (design.ActionManager.CanRedo)
                {
                    design.ActionManager.Redo();
                    design.Presentor.View.RenderAll(true);
                }
            }
        }
        /// <summary>
        /// Forwards to the shared mouse controller with this canvas's design; MouseUp below does
        /// the same for the release.
        /// </summary>
        private void Cad_MouseDown(object sender, MouseEventArgs e)
        {
            var cad = sender as CadControl;

            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;

            var design = _designMapPerCadId[cad.Id];

            _sdmc.DownEvent(e, design);
        }
        private void Cad_MouseUp(object sender, MouseEventArgs e)
        {
            var cad = sender as CadControl;

            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;

            var design = _designMapPerCadId[cad.Id];
            _sdmc.UpEvent(e, design);
        }
        /// <summary>
        /// The root has no parent, so focusing it keeps the current key and only refreshes the
        /// grid. A child sets the key from its Id. When no canvas exists for that key, the handler
        /// returns before the grid refresh. Otherwise it selects the matching tab, which runs
        /// _TabControl_SelectedPageChanged when the page changes.
        /// </summary>
        private void treeList_AfterFocusNode(object sender, NodeEventArgs e)
        {
            List<CircuitDesignPackage.Report.PlugInfoInGrid> datas = new List<CircuitDesignPackage.Report.PlugInfoInGrid>();

            if (e.Node.ParentNode != null)
            {
                _focusHnc = e.Node.GetValue("Id").ToString();

                if (!_cadMap.ContainsKey(_focusHnc)) return;

                foreach (XtraTabPage page in _TabControl.TabPages)
                {
                    if (page.Name == _focusHnc) _TabControl.SelectedTabPage = page;
                }
            }

            SetGridControl();
        }

        private void gridViewFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (_symMap == null) return;

            int[] rowIdxs = new int[] { e.FocusedRowHandle };
        }
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (_symMap == null) return;
            // The hit test is taken before the button check, because only a right click on a row
            // cell may open the menu.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = _GridView.CalcHitInfo(new Point(e.X, e.Y));
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)_GridCtrl.FocusedView;
            int[] rowIdxs = view.GetSelectedRows();

            if (e.Button == MouseButtons.Left)
            {
                FindConnector(rowIdxs);
            }
            if (e.Button == MouseButtons.Right)
            {
                if (!hitInfo.InRowCell) return;
                // A fresh editor is built on each right click. Its CustomDisplayText hook is how
                // the chosen color reaches _color before OnColorChanged runs.
                _ricpe = new RepositoryItemColorPickEdit();
                _ricpe.ShowSystemColors = false;
                _ricpe.ShowWebColors = false;
                _ricpe.CustomDisplayText += Ricpe_CustomDisplayText;
                _ricpe.AutomaticColor = Color.Red;
                _ricpe.AutomaticBorderColor = Color.Red;
                _ricpe.AutomaticColorButtonCaption = "Red";

                // Clears the previous click's item so the menu always holds one Color entry.
                if (_dpm.Items.Count != 0) _dpm.Items.Clear();
                _dpm.Items.Add(new DXEditMenuItem("Color", _ricpe, OnColorChanged, null, null, 150, 0));
                MenuManagerHelper.ShowMenu(_dpm, null, null, _GridCtrl, e.Location);
            }
        }
        /// <summary>
        /// Brings the focused key's tab to the front. With more than one row selected it stops
        /// there; otherwise it replaces the canvas selection with the selected row's compound
        /// figure and zooms to a copy of it. Row Ids come from plug entries or figure UniqueNames,
        /// depending on the grid mode, and are all looked up in _symMap.
        /// </summary>
        private void FindConnector(int[] rowIdxs)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)_GridCtrl.FocusedView;

            if (!_cadMap.ContainsKey(_focusHnc)) return;

            foreach (XtraTabPage page in _TabControl.TabPages)
            {
                if (page.Name == _focusHnc) page.Show();
            }

            if (view.SelectedRowsCount > 1) return;
            var cad = _cadMap[_focusHnc];
            cad.SelectionService.SelectionFigures.Clear();
            cad.SelectionService.FigureControllers.Clear();

            List<IFigure> buckets = new List<IFigure>();

            foreach (var rowIdx in rowIdxs)
            {
                var obj = view.GetRow(rowIdx);

                var des = obj as CircuitDesignPackage.Report.PlugInfoInGrid;
                if (des == null) continue;
                if (!_symMap.ContainsKey(des.Id)) continue;
                var figure = _symMap[des.Id];
                if (figure == null) continue;
                cad.SelectionService.AddFigureController(figure);
                buckets.Add(figure.Copy());
            }

            // Returns before zooming when no row resolved to a figure, leaving the selection
            // empty.
            if (buckets.Count == 0) return;

            var zoomAction = new ZoomToFiguresAction(cad.View, buckets, 1);
            zoomAction.Run();


        }
        /// <summary>
        /// Runs whenever the editor formats its value, so _color holds the last color shown, not
        /// only one the user confirmed.
        /// </summary>
        private void Ricpe_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {

            if (e.Value is Color)
                _color = (Color)e.Value;
        }
        /// <summary>
        /// Does nothing until a color has been cached, because Color.Empty is the field's default.
        /// Otherwise it records one ChangeColorAction per selected row that maps through _symMap.
        /// </summary>
        private void OnColorChanged(object sender, EventArgs e)
        {
            if (_color.IsEmpty) return;
            if (!_cadMap.ContainsKey(_focusHnc)) return;
            if (!_designMapPerHnc.ContainsKey(_focusHnc)) return;
            var cad = _cadMap[_focusHnc];
            var design = _designMapPerHnc[_focusHnc];

            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)_GridCtrl.FocusedView;
            int[] rowIdxs = view.GetSelectedRows();
            var am = design.ActionManager;

            // All actions recorded inside the transaction are grouped, so one undo in Cad_KeyDown
            // reverts the color of every row changed here.
            using (var transaction = GuiLabs.Undo.Transaction.Create(am))
            {
                foreach (int rowIdx in rowIdxs)
                {
                    var obj = view.GetRow(rowIdx);

                    var des = obj as CircuitDesignPackage.Report.PlugInfoInGrid;
                    if (des == null) continue;
                    if (!_symMap.ContainsKey(des.Id)) continue;
                    var figure = _symMap[des.Id];
                    var action = new CircuitDesignPresentor.Action.ChangeColorAction(figure, _color);
                    am.RecordAction(action);
                }

            }

            // Renders after the batch rather than per action, then returns focus to the canvas so
            // Ctrl+Z and Ctrl+Y reach Cad_KeyDown.
            design.Presentor.View.RenderAll(true);
            cad.Focus();
        }
        #endregion
    }
}
