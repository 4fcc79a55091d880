/*
 * A DevExpress user control that shows one canvas tab per key of a figures map, beside a tree that
 * lists the keys and a grid that lists plug entries for the focused key. Set builds the tabs, then
 * the tree, then fills the grid for the first key. After that, tab changes, tree focus and grid
 * clicks keep _focusHnc in step across the three views. Each canvas is paired with a circuit
 * design, found by key or by canvas Id, which receives undo/redo keys, mouse events and undoable
 * color changes. Grid row ids index _symMap for selecting, zooming to and recoloring symbols.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Kernel;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Setting;

using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Util;
#endregion

namespace ReportResult.Gui
{
    /// <summary>
    /// Localizable lets the designer keep layout and text in resources, which InitializeComponent
    /// reads back through ApplyResources.
    /// </summary>
    [System.ComponentModel.Localizable(true)]
    public class PnlSymbolDrawing : DevExpress.XtraEditors.XtraUserControl
    {
        private IApp _app;

        /// <summary>
        /// Shown in square brackets after the project name on the tree's root node.
        /// </summary>
        private string _blName;
        /// <summary>
        /// Key of the tab or tree node in focus; the grid, FindConnector and OnColorChanged all
        /// read it, and it stays empty until Set picks the first key.
        /// </summary>
        private string _focusHnc;
        private string _projectName;

        private DevExpress.Utils.Menu.DXPopupMenu _dpm;

        private CircuitDesignPackage.Report.ReportDocument _doc;
        //instance
        public Dictionary<string,CadControl> _cadMap { get; private set; }
        /// <summary>
        /// One design per key, filled in Do alongside _cadMap under the same key.
        /// </summary>
        public Dictionary<string,ICircuitDesign> _designMapPerHnc { get; private set; }

        /// <summary>
        /// Lets the canvas event handlers, which only get the sender, find the design that belongs
        /// to that canvas.
        /// </summary>
        private Dictionary<string, ICircuitDesign> _designMapPerCadId;
        /// <summary>
        /// When not null, grid rows and tree counts come from this map; when null, they come from
        /// plug-text figures in _figuresMap.
        /// </summary>
        private Dictionary<string, List<PlugPlacementInfo>> _ppiMap;
        private Dictionary<string,List<IFigure>> _figuresMap;
        /// <summary>
        /// Figure id to symbol; the grid mouse handler returns at once when this is null, which
        /// turns off symbol selection and recoloring.
        /// </summary>
        private Dictionary<string,CompoundFigure> _symMap;
        private Dictionary<string,Dictionary<string,BasicFigureContainer>> _originSymbolsByHarnesscode;
        private Dictionary<string, Dictionary<string, BasicFigureContainer>> _symbolsByHarnesscode;
        public Dictionary<string,Dictionary<string,BasicFigureContainer>> SymbolsByHarnesscode
        {
            get { return _originSymbolsByHarnesscode;}
            set
            {
            }
        }
        /// <summary>
        /// Last color shown by the color editor; a default Color is empty, so OnColorChanged does
        /// nothing until the editor has displayed a color.
        /// </summary>
        private System.Drawing.Color _color;

        //추가된 도형들이 각 심볼에서 CompoundFigure아래로 들어가기 때문에 ID를 매핑 시켜둠.
        private Dictionary<string, List<string>> _compoundFigureIds;

        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit _ricpe;

        /// <summary>
        /// Replaced for every tab in Do, so after Set it holds the converter of the last key.
        /// </summary>
        private CircuitCanvasColorConvertor _colorConverter;

        /// <summary>
        /// One controller for all canvases; each mouse event passes it the design of the canvas
        /// that raised it.
        /// </summary>
        private SymbolReportMouseController _sdmc;

        public string Hnc { get { return _focusHnc; } }

        /// <summary>
        /// Without a document, app, plug map or symbol map, grid rows come from plug-text figures
        /// and symbol selection is off; _blName is set here because a null doc leaves it unset in
        /// the chained constructor.
        /// </summary>
        public PnlSymbolDrawing(Dictionary<string, List<IFigure>> figuresMap, string projectName)
            : this(null, null, figuresMap, null, null, null)
        {
            _blName = "-";
            _projectName = projectName;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The maps are stored as given, so this control reads whatever state the caller's
        /// dictionaries hold later.
        /// </summary>
        public PnlSymbolDrawing(IApp app, ReportDocument doc,
            Dictionary<string, List<IFigure>> figuresMap,
            Dictionary<string, List<PlugPlacementInfo>> ppiMap,
            Dictionary<string, CompoundFigure> symMap,
            Dictionary<string, Dictionary<string, BasicFigureContainer>> symbolsByHarnesscode)
        {
            this.InitializeComponent();

            _dpm = new DevExpress.Utils.Menu.DXPopupMenu();

            _app = app;
            _doc = doc;
            if (doc != null)
            {
                _blName = doc.BuildName;
                // The cast throws InvalidCastException if doc.Project is not a CircuitDocument.
                _projectName = ((CircuitDocument)doc.Project).Name;
            }

            _cadMap = new Dictionary<string, CadControl>();
            _designMapPerHnc = new Dictionary<string, ICircuitDesign>();

            _designMapPerCadId = new Dictionary<string, ICircuitDesign>();

            _compoundFigureIds = new Dictionary<string, List<string>>();

            _figuresMap = figuresMap;
            _ppiMap = ppiMap;
            _symMap = symMap;
            _originSymbolsByHarnesscode = symbolsByHarnesscode;
            _symbolsByHarnesscode = symbolsByHarnesscode;
            _focusHnc = string.Empty;

            // The property tab lives in the docked panel, which starts hidden; the mouse
            // controller gets the same panel.
            var pnlPropertyMain = new PnlPropertyMainTab(PnlDockProperty) { Dock = DockStyle.Fill };
            this.PnlDockProperty.Controls.Add(pnlPropertyMain);

            _sdmc = new SymbolReportMouseController(this.PnlDockProperty);

            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Does nothing when no figures map was given; with an empty map, First throws after the
        /// tabs and tree are already built.
        /// </summary>
        public void Set()
        {
            if (_figuresMap != null)
            {
                Do();

                SetTreeByBuildList();

                var firstHnc = _figuresMap.Keys.First();
                if (firstHnc == "&") // &는 EnhancedLabel에서 prefix이므로 도면화면에서 &&로 바꿔줌.
                    firstHnc += firstHnc;
                _focusHnc = firstHnc;

                // Fills the grid for the first key; the tab control's handler is not yet involved
                // here.
                SetGridControl();
            }
        }

        /// <summary>
        /// For each key, builds a canvas and a CircuitDesign bound to it, and loads the figures
        /// into the canvas. A compound figure is flattened: each non-null child goes onto the
        /// canvas, and its id is recorded under the parent's UniqueName.
        /// </summary>
        private void Do()
        {
            foreach (var hnc in _figuresMap.Keys)
            {
                var nCad = new CadControl();

                var design = new Design();

                // The project is attached only when an app was given.
                var nCircuit = new CircuitDesign(null, design, nCad);
                if (_app != null) nCircuit.Project = _app.Project;

                foreach (var figure in _figuresMap[hnc])
                {
                    if (figure == null)
                        continue;

                    var cmpFigure = figure as CompoundFigure;

                    // Figures that share a UniqueName across keys append to one list rather than
                    // replacing it.
                    if (!_compoundFigureIds.ContainsKey(figure.UniqueName))
                        _compoundFigureIds.Add(figure.UniqueName,new List<string>());

                    if (cmpFigure != null)
                        foreach (var sf in cmpFigure.Figures)
                        {
                            if (sf == null)
                                continue;

                            _compoundFigureIds[figure.UniqueName].Add(sf.UniqueName);

                            nCad.FigureContainer.AddFigure(sf);
                        }
                    else
                    {
                        _compoundFigureIds[figure.UniqueName].Add(figure.UniqueName);

                        nCad.FigureContainer.AddFigure(figure);
                    }
                }

                //TabControl Page
                var page = new DevExpress.XtraTab.XtraTabPage();
                page.Name = hnc;
                // The page Name keeps the raw key so tab and tree lookups match it; only the shown
                // text doubles a lone "&" or reads "_Empty" for an empty key.
                var replaceHnc = hnc;
                if (hnc == "&")
                    replaceHnc = hnc + hnc;
                page.Text = string.IsNullOrEmpty(replaceHnc) ? "_Empty" : replaceHnc;
                page.Controls.Add(nCad);
                page.Tag = "SymbolDrawing";
                this._TabControl.TabPages.Add(page);

                //Controller Factory
                nCad.Dock = System.Windows.Forms.DockStyle.Fill;
                // Each canvas's controllers are created against its own design.
                nCad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(nCircuit);
                nCad.SizeChanged += Cad_SizeChanged;
                nCad.KeyDown += Cad_KeyDown;
                nCad.MouseDown += Cad_MouseDown;
                nCad.MouseUp += Cad_MouseUp;

                IOHelper.SetImagesForSymbol(nCad);
                // Background comes from the document when there is one, else "Default"; DoOther
                // runs once per canvas.
                if (_doc != null)
                    _colorConverter = new CircuitCanvasColorConvertor(nCircuit, _doc.BackgroundValue, null);
                else
                    _colorConverter = new CircuitCanvasColorConvertor(nCircuit, "Default", null);
                _colorConverter.DoOther();

                if (!_cadMap.ContainsKey(hnc))
                    _cadMap.Add(hnc, nCad);
                if (!_designMapPerHnc.ContainsKey(hnc))
                    _designMapPerHnc.Add(hnc, nCircuit);

                if (!_designMapPerCadId.ContainsKey(nCad.Id))
                    _designMapPerCadId.Add(nCad.Id, nCircuit);
            }

            // Attached only after every page is added, so adding pages in the loop never triggers
            // the handler.
            this._TabControl.SelectedPageChanged += _TabControl_SelectedPageChanged;
        }

        /// <summary>
        /// Setting FocusedNode to a different node raises AfterFocusNode, which selects the same
        /// tab and refreshes the grid as well.
        /// </summary>
        private void _TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            _focusHnc = e.Page.Name;

            DevExpress.XtraTreeList.Nodes.TreeListNode findNode = this._TreeList.FindNodeByFieldValue("Id", _focusHnc);
            if (findNode != null) _TreeList.FocusedNode = findNode;

            SetGridControl();

            if (_cadMap.ContainsKey(_focusHnc))
            {
                CadControl cadControl = _cadMap[_focusHnc];
                cadControl.Focus();
            }
        }

        /// <summary>
        /// Builds grid rows as name and figure id pairs, either from the plug map or, when that is
        /// null, from text figures whose tag string matches SystemVariables.PlugText.
        /// </summary>
        private void SetGridControl()
        {
            var pciList = new List<PlugInfoInGrid>();
            if (_ppiMap != null)
            {
                // Returns without rebinding, so the grid keeps the previous key's rows.
                if (!_ppiMap.ContainsKey(_focusHnc)) return;

                var ppiList = _ppiMap[_focusHnc];
                foreach (var ppi in ppiList)
                    pciList.Add(new PlugInfoInGrid(ppi.Pi.ConnectorName, ppi.Pi.FigureId));
            }
            else
            {
                if (_figuresMap == null) return;
                if (!_figuresMap.ContainsKey(_focusHnc)) return;

                var figuresList = _figuresMap[_focusHnc];
                foreach (var figure in figuresList)
                {
                    if (figure.Tag == null) continue;

                    var tag = figure.Tag.ToString();
                    if (tag != SystemVariables.PlugText.ToString())
                        continue;

                    var textfigure = figure as IText;
                    if (textfigure == null) continue;

                    pciList.Add(new PlugInfoInGrid(textfigure.Text, figure.UniqueName));
                }
            }

            this._GridCtrl.DataSource = pciList;
            // Id stays in the data for _symMap lookups but is hidden from view.
            this._GridView.Columns["Id"].Visible = false;
            this._GridView.BestFitColumns();
        }

        /// <summary>
        /// Builds a root node with an empty Id and one child per key. With a plug map, children
        /// show counts: keys A with 3 entries and B with none give "A (3)", "B (0)" and a root of
        /// "Proj [bl] (3)". A total of 0 leaves the count off the root.
        /// </summary>
        private void SetTreeByBuildList()
        {
            int totalConnectorCount = 0;

            var parent = this._TreeList.AppendNode(null, null);

            DevExpress.XtraTreeList.Nodes.TreeListNode nd = null;
            int connectorCount = 0;
            foreach (string hnc in _figuresMap.Keys)
            {
                nd = this._TreeList.AppendNode(null, parent);
                nd.SetValue("Id", hnc);
                if (_ppiMap != null)
                {
                    connectorCount = _ppiMap.ContainsKey(hnc) ? _ppiMap[hnc].Count : 0;
                    totalConnectorCount += connectorCount;
                    nd.SetValue("Name", hnc + " (" + connectorCount + ")");
                }
                else
                {
                    nd.SetValue("Name", hnc);
                }
                // "Child" and "Parent" tags mark the two node levels; focus handling tells them
                // apart by ParentNode.
                nd.Tag = "Child";
            }

            string projectDisplay = _projectName + " [" + _blName + "]";
            parent.SetValue("Id", "");
            if (totalConnectorCount == 0)
                parent.SetValue("Name", projectDisplay);
            else
                parent.SetValue("Name", projectDisplay + " (" + totalConnectorCount + ")");
            parent.Tag = "Parent";

            parent.ExpandAll();
        }

        //Canvas 크기변경 시, 중앙에 심볼을 위치시킴.
        private void Cad_SizeChanged(object sender, EventArgs e)
        {
            CadControl cad = sender as CadControl;
            // Skips senders that are not a CadControl.
            if (cad == null) return;

            //ZoomDocumentArea는 도면 전체를 보여줌
            cad.ZoomDocumentArea();
        }

        /// <summary>
        /// Ctrl+Z and Ctrl+Y go to the design's action manager, then the whole view is redrawn so
        /// the change appears.
        /// </summary>
        private void Cad_KeyDown(object sender, KeyEventArgs e)
        {
            CadControl cad = sender as CadControl;
            // Canvases not built by Do have no design and are ignored.
            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;

            ICircuitDesign design = _designMapPerCadId[cad.Id];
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

        private void Cad_MouseDown(object sender, MouseEventArgs e)
        {
            CadControl cad = sender as CadControl;
            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;

            ICircuitDesign design = _designMapPerCadId[cad.Id];
            _sdmc.DownEvent(e, design);
        }

        private void Cad_MouseUp(object sender, MouseEventArgs e)
        {
            CadControl cad = sender as CadControl;
            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;

            ICircuitDesign design = _designMapPerCadId[cad.Id];
            _sdmc.UpEvent(e, design);
        }

        /// <summary>
        /// Only child nodes change the key and select the matching tab, which raises
        /// SelectedPageChanged. Focusing the root keeps the current key but still refreshes the
        /// grid.
        /// </summary>
        private void TreeList_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            var pciList = new List<PlugInfoInGrid>();
            //child만 grid에 그려진다.
            if (e.Node.ParentNode != null)
            {
                _focusHnc = e.Node.GetValue("Id").ToString();

                // Returns before the grid refresh when no canvas exists for the key.
                if (!_cadMap.ContainsKey(this._focusHnc)) return;

                foreach (DevExpress.XtraTab.XtraTabPage page in _TabControl.TabPages)
                {
                    if (page.Name == _focusHnc)
                        _TabControl.SelectedTabPage = page;
                }
            }

            SetGridControl();
        }

        //Grid와 컨넥터, 심볼
        private void GridView_FocusedRowChanged(object sender,
                DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (_symMap == null) return;

            var selectedRowHandles = new int[] { e.FocusedRowHandle };
        }

        /// <summary>
        /// A left click selects and zooms to the selected rows' symbols; a right click on a cell
        /// opens a menu with a color editor.
        /// </summary>
        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (_symMap == null) return;

            var view = this._GridView;
            var hit = view.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            var selectedView =
                (DevExpress.XtraGrid.Views.Base.ColumnView)this._GridCtrl.FocusedView;
            var rowIdxs = selectedView.GetSelectedRows();

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                FindConnector(rowIdxs);
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (!hit.InRowCell) return;

                // A new editor is made on each right-click, and its display-text handler copies
                // the shown color into _color for OnColorChanged. The automatic color is red.
                _ricpe = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
                _ricpe.ShowSystemColors = false;
                _ricpe.ShowWebColors = false;
                _ricpe.CustomDisplayText +=
                    new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(Ricpe_CustomDisplayText);
                _ricpe.AutomaticColor = System.Drawing.Color.Red;
                _ricpe.AutomaticBorderColor = System.Drawing.Color.Red;
                _ricpe.AutomaticColorButtonCaption = "Red";

                // Cleared first so the menu only ever holds the one color item.
                if (_dpm.Items.Count != 0) _dpm.Items.Clear();

                _dpm.Items.Add(
                    new DevExpress.Utils.Menu.DXEditMenuItem(
                    "Color", _ricpe,
                    new EventHandler(this.OnColorChanged), null, null, 150, 0));

                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(_dpm, null, null,
                    this._GridCtrl, e.Location);
            }
        }

        /// <summary>
        /// Shows the focused key's tab, then, for a single selected row, replaces the canvas
        /// selection with that row's symbol and zooms to it.
        /// </summary>
        private void FindConnector(int[] rowIdxs)
        {
            var selectedView =
                (DevExpress.XtraGrid.Views.Base.ColumnView)this._GridCtrl.FocusedView;

            if (!_cadMap.ContainsKey(_focusHnc)) return;

            foreach (DevExpress.XtraTab.XtraTabPage page in this._TabControl.TabPages)
            {
                if (page.Name == _focusHnc)
                    page.Show();
            }

            // With two or more rows selected, the tab is shown but the current canvas selection
            // and zoom are left unchanged.
            if (selectedView.SelectedRowsCount > 1) return;

            CadControl nCad = _cadMap[_focusHnc];
            nCad.SelectionService.SelectionFigures.Clear();
            nCad.SelectionService.FigureControllers.Clear();

            List<IFigure> figures = new List<IFigure>();

            foreach (var rowIdx in rowIdxs)
            {
                var currentRow = selectedView.GetRow(rowIdx);
                var plugInfoInGrid = currentRow as PlugInfoInGrid;
                if (plugInfoInGrid == null) continue;

                if (!_symMap.ContainsKey(plugInfoInGrid.Id)) continue;
                CompoundFigure sym = _symMap[plugInfoInGrid.Id];
                if (sym == null) continue;

                nCad.SelectionService.AddFigureController(sym);

                figures.Add(sym.Copy());
            }

            // No zoom when no selected row maps to a symbol.
            if (figures.Count == 0) return;

            var zoomAction = new ZenbeNex.Action.ZoomToFiguresAction(nCad.View, figures, 1);
            zoomAction.Run();
        }

        /// <summary>
        /// The editor raises this event while showing a value, which is how the chosen color
        /// reaches _color.
        /// </summary>
        private void Ricpe_CustomDisplayText(object sender,
            DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value is System.Drawing.Color)
                _color = (System.Drawing.Color)e.Value;
        }

        /// <summary>
        /// Only reachable from the menu built in GridView_MouseUp, which returns when _symMap is
        /// null, so the map is present here. Recolors the symbol of every selected row.
        /// </summary>
        private void OnColorChanged(Object sender, EventArgs e)
        {
            if (_color.IsEmpty) return;
            if (!_cadMap.ContainsKey(_focusHnc)) return;
            if (!_designMapPerHnc.ContainsKey(_focusHnc)) return;

            CadControl view = _cadMap[_focusHnc];
            ICircuitDesign circuit = _designMapPerHnc[_focusHnc];

            var selectedView =
                (DevExpress.XtraGrid.Views.Base.ColumnView)this._GridCtrl.FocusedView;
            var rowIdxs = selectedView.GetSelectedRows();

            GuiLabs.Undo.ActionManager actionManger = circuit.ActionManager;
            // One transaction groups the changes to all rows, so a single Ctrl+Z in Cad_KeyDown
            // reverts the whole recolor.
            using (GuiLabs.Undo.Transaction.Create(actionManger))
            {
                foreach (var rowIdx in rowIdxs)
                {
                    var currentRow = selectedView.GetRow(rowIdx);
                    var plugInfoInGrid = currentRow as PlugInfoInGrid;
                    if (plugInfoInGrid == null) continue;

                    if (!_symMap.ContainsKey(plugInfoInGrid.Id)) continue;
                    var sym = _symMap[plugInfoInGrid.Id];

                    var colorChangeAction = new CircuitDesignPresentor.Action.ChangeColorAction(sym, _color);
                    actionManger.RecordAction(colorChangeAction);
                }
            }
            // Redraws after the transaction closes so the recorded color actions are shown.
            circuit.Presentor.View.RenderAll(true);

            // Returns focus to the canvas so its undo and redo keys work at once.
            view.Focus();
        }

        /// <summary>
        /// Only the designer's components container is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlSymbolDrawing));
            this._TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._tblLayOutPnl = new System.Windows.Forms.TableLayoutPanel();
            this._GridCtrl = new DevExpress.XtraGrid.GridControl();
            this._GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.dockMgr = new DevExpress.XtraBars.Docking.DockManager(this.components);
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
            resources.ApplyResources(this._GridCtrl, "_GridCtrl");
            this._GridCtrl.Cursor = System.Windows.Forms.Cursors.Default;
            // 
            // 
            // 
            this._GridCtrl.EmbeddedNavigator.AccessibleDescription = resources.GetString("_GridCtrl.EmbeddedNavigator.AccessibleDescription");
            this._GridCtrl.EmbeddedNavigator.AccessibleName = resources.GetString("_GridCtrl.EmbeddedNavigator.AccessibleName");
            this._GridCtrl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("_GridCtrl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this._GridCtrl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_GridCtrl.EmbeddedNavigator.Anchor")));
            this._GridCtrl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_GridCtrl.EmbeddedNavigator.BackgroundImage")));
            this._GridCtrl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("_GridCtrl.EmbeddedNavigator.BackgroundImageLayout")));
            this._GridCtrl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_GridCtrl.EmbeddedNavigator.ImeMode")));
            this._GridCtrl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("_GridCtrl.EmbeddedNavigator.MaximumSize")));
            this._GridCtrl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("_GridCtrl.EmbeddedNavigator.TextLocation")));
            this._GridCtrl.EmbeddedNavigator.ToolTip = resources.GetString("_GridCtrl.EmbeddedNavigator.ToolTip");
            this._GridCtrl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("_GridCtrl.EmbeddedNavigator.ToolTipIconType")));
            this._GridCtrl.EmbeddedNavigator.ToolTipTitle = resources.GetString("_GridCtrl.EmbeddedNavigator.ToolTipTitle");
            this._GridCtrl.MainView = this._GridView;
            this._GridCtrl.Name = "_GridCtrl";
            this._GridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._GridView});
            // 
            // _GridView
            // 
            resources.ApplyResources(this._GridView, "_GridView");
            this._GridView.GridControl = this._GridCtrl;
            this._GridView.Name = "_GridView";
            this._GridView.OptionsBehavior.Editable = false;
            this._GridView.OptionsSelection.MultiSelect = true;
            this._GridView.OptionsView.ShowGroupPanel = false;
            this._GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
            this._GridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseUp);
            // 
            // _TreeList
            // 
            resources.ApplyResources(this._TreeList, "_TreeList");
            this._TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colId});
            this._TreeList.Name = "_TreeList";
            this._TreeList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeList_AfterFocusNode);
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
            resources.ApplyResources(this.PnlDockProperty, "PnlDockProperty");
            this.PnlDockProperty.Controls.Add(this.controlContainer1);
            this.PnlDockProperty.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.PnlDockProperty.ID = new System.Guid("b6383b74-ede8-43ef-92a6-7c1db24be0ee");
            this.PnlDockProperty.Name = "PnlDockProperty";
            this.PnlDockProperty.OriginalSize = new System.Drawing.Size(250, 200);
            this.PnlDockProperty.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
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

        #endregion

        private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel;
        private DevExpress.XtraTab.XtraTabControl _TabControl;
        private System.Windows.Forms.TableLayoutPanel _tblLayOutPnl;
        private DevExpress.XtraTreeList.TreeList _TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraBars.Docking.DockManager dockMgr;
        /// <summary>
        /// Hidden at startup; it hosts the property tab and is handed to the mouse controller.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel PnlDockProperty;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        /// <summary>
        /// Multi-select and read-only; its rows are PlugInfoInGrid items bound in SetGridControl.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _GridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView _GridView;
    }
}
