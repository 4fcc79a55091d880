// using Lemonade.Geometry.Shape; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Report;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex.Controller;
using DevExpress.XtraPrinting;
using DevExpress.LookAndFeel;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using CircuitDesignPresentor.Controller;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;

namespace ReportResult.Gui {
    [Localizable(true)]
    public partial class PnlSymbolDrawing : XtraUserControl {

        string _blName;
        /// <summary>
        /// Key of the build-list entry whose plugs are listed in the grid; set when a child tree
        /// node gets focus and read by the grid mouse and color handlers.
        /// </summary>
        string _focusHnc;
        DXPopupMenu _dpm;
        /// <summary>
        /// One drawing control per key of the figures map, filled by Do; the tree and grid handlers
        /// use it to find which drawing to show, focus or search.
        /// </summary>
        public Dictionary<string, CadControl> _cadMap { get; private set; }
        public Dictionary<string, ICircuitDesign> _designMapPerHnc { get; private set; }
        ReportDocument _doc;
        ProjectDB _prjDb;
        List<DesignDB> _dgnDbsPerBuildList;
        /// <summary>
        /// Name of the tab page the user last switched to; stays empty until a tab change is
        /// raised.
        /// </summary>
        public string Hnc { get; private set; }
        /// <summary>
        /// Same designs as _designMapPerHnc, but keyed by the generated control Id so key handlers
        /// can find the design from the sender alone.
        /// </summary>
        Dictionary<string, ICircuitDesign> _designMapPerCadId;
        Dictionary<string, List<PlugPlacementInfo>> _ppiMap;
        Dictionary<string, List<IFigure>> _figuresMap;
        Dictionary<string, CompoundFigure> _symMap;
        /// <summary>
        /// Per control Id count of size events, used by cad_SizeChanged to skip the first resize.
        /// </summary>
        Dictionary<string, int> _cadSizeEventOccuredCountMap;
        /// <summary>
        /// Last color value seen by the picker's display-text event; OnColorChanged applies it.
        /// </summary>
        System.Drawing.Color _color;
        FindPlugTool _fpt;
        RepositoryItemColorPickEdit _ricpe;
        InSymbolDrawingMouseDownController _sdmc;

        public PnlSymbolDrawing(ReportDocument doc, List<DesignDB> dgnDbs,
            Dictionary<string, List<IFigure>> figuresMap,
            Dictionary<string, List<PlugPlacementInfo>> ppiMap,
            Dictionary<string, CompoundFigure> symMap) {
            // Must run first: the designer creates dockPropertyPnl, which the mouse-down
            // controller below is given.
            InitializeComponent();

            _dpm = new DXPopupMenu();
            _doc = doc;
            _blName = doc._ri._buildListNm;
            _prjDb = doc._project;
            _dgnDbsPerBuildList = dgnDbs;
            Hnc = string.Empty;
            _cadMap = new Dictionary<string, CadControl>();
            _designMapPerHnc = new Dictionary<string, ICircuitDesign>();
            _designMapPerCadId = new Dictionary<string, ICircuitDesign>();
            _ppiMap = ppiMap;
            _figuresMap = figuresMap;
            _symMap = symMap;
            _cadSizeEventOccuredCountMap = new Dictionary<string, int>();
            _sdmc = new InSymbolDrawingMouseDownController(dockPropertyPnl);
            CheckForIllegalCrossThreadCalls = false;            
            // Do builds the tabs and the maps before SetTreeByBuildList, and both walk the keys of
            // _figuresMap, so every tree child has a matching tab and control.
            Do();
            SetTreeByBuildList();
        }

        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Builds one tab per key of the figures map, each holding a new drawing control that gets
        /// that key's figures and a CircuitDesign wrapping it, and records the control and design
        /// in the lookup maps.
        /// </summary>
        private void Do() {
            List<AbstractAction> aaList = new List<AbstractAction>();
            Dictionary<string, string> hncMap = _doc._hncMap;
            foreach (string hnc in _figuresMap.Keys) {
                ZenbeNex.CadControl cad = new CadControl();
                // A fresh Guid gives every control a distinct Id, so the per-Id maps never collide
                // even when keys repeat across controls.
                cad.Id = Guid.NewGuid().ToString();
                CircuitDesign dgnDoc = new CircuitDesign(cad);                
                foreach (IFigure f in _figuresMap[hnc]) {
                    cad.FigureContainer.AddFigure(f);
                }
                XtraTabPage tabPage = new XtraTabPage();
                tabPage.Name = hnc;
                string tabPageText = hnc;
                // A lone ampersand is doubled so the tab shows the character instead of treating
                // it as a mnemonic prefix.
                if (hnc == "&")
                    tabPageText = hnc + hnc;
                // An empty key would give a tab with no caption, so three spaces keep it visible
                // and clickable.
                tabPage.Text = string.IsNullOrEmpty(tabPageText) ? "   " : tabPageText;
                tabPage.Controls.Add(cad);
                tabPage.Tag = "SymbolDrawing";
                _TabControl.TabPages.Add(tabPage);
                cad.Dock = DockStyle.Fill;
                cad.SelectionService.FigureControllerFactory = new CircuitControllerFactory(dgnDoc);
                cad.SizeChanged += new EventHandler(cad_SizeChanged);
                cad.KeyDown += new KeyEventHandler(cad_KeyDown);
                cad.MouseUp += cad_MouseUp;
                if (!_cadMap.ContainsKey(hnc))
                    _cadMap.Add(hnc, cad);
                if (!_designMapPerHnc.ContainsKey(hnc))
                    _designMapPerHnc.Add(hnc, dgnDoc);
                if (!_designMapPerCadId.ContainsKey(cad.Id))
                    _designMapPerCadId.Add(cad.Id, dgnDoc);
            }
            _TabControl.SelectedPageChanged += _TabControl_SelectedPageChanged;
        }

        private void _TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
            Hnc = e.Page.Name;
        }        

        /// <summary>
        /// Builds a two-level tree: a root for the project and build list, with one child per
        /// figures-map key showing its plug placement count.
        /// </summary>
        private void SetTreeByBuildList() {
            int totCount = 0;
            TreeListNode root = _TreeList.AppendNode(null, null);
            TreeListNode child = null;
            int currCount = 0;
            foreach (string hnc in _figuresMap.Keys) {
                // Keys with no placement list count as zero; e.g. keys A with 3 and B missing give
                // "A (3)", "B (0)" and a root total of 3.
                currCount = _ppiMap.ContainsKey(hnc) ? _ppiMap[hnc].Count : 0;
                totCount += currCount;
                child= _TreeList.AppendNode(null, root);
                child.SetValue("Id", hnc);
                child.SetValue("Name", hnc + " (" + currCount + ")");
                child.Tag = "Child";
            }
            string projName = _prjDb.Name + " [" + _blName + "]";
            root.SetValue("Name", projName + " (" + totCount + ")");
            // The root keeps an empty Id and has no parent, so focusing it only clears the grid in
            // _TreeList_AfterFocusNode.
            root.SetValue("Id", "");
            root.Tag = "Parent";
            root.ExpandAll();            
        }

        /// <summary>
        /// The first size event of a control is ignored and every later one zooms the drawing to
        /// its document area.
        /// </summary>
        private void cad_SizeChanged(object sender, EventArgs e) {
            ZenbeNex.CadControl cad = sender as ZenbeNex.CadControl;
            if (cad == null) return;
            if (!_cadSizeEventOccuredCountMap.ContainsKey(cad.Id))
                _cadSizeEventOccuredCountMap.Add(cad.Id, 0);
            int cnt = _cadSizeEventOccuredCountMap[cad.Id];
            cnt++;
            if (cnt > 3) return;
            // Storing 2 when the count reaches 3 keeps it cycling: event 1 stores 1 with no zoom,
            // event 2 stores 2 and zooms, event 3 computes 3, stores 2 and zooms, and every
            // further event repeats that, so the cnt > 3 branch is never reached.
            _cadSizeEventOccuredCountMap[cad.Id] = cnt == 3 ? 2 : cnt;
            if (cnt >= 2) {
                cad.ZoomDocumentArea();
            }
        }

        /// <summary>
        /// Ctrl+Z and Ctrl+Y undo or redo on the design bound to the control that has focus, then
        /// redraw everything so the view matches the action history.
        /// </summary>
        private void cad_KeyDown(object sender, KeyEventArgs e) {
            ZenbeNex.CadControl cad = sender as ZenbeNex.CadControl;
            if (!_designMapPerCadId.ContainsKey(cad.Id)) return;
            ICircuitDesign dgnDoc = _designMapPerCadId[cad.Id];
            if (e.Control && e.KeyCode == Keys.Z) {
                if (dgnDoc.ActionManager.CanUndo) {
                    dgnDoc.ActionManager.Undo();
                    dgnDoc.Presentor.View.RenderAll(true);
                }
            } else if (e.Control && e.KeyCode == Keys.Y) {
                if (dgnDoc.ActionManager.CanRedo) {
                    dgnDoc.ActionManager.Redo();
                    dgnDoc.Presentor.View.RenderAll(true);
                }
            }
        }

        private void cad_MouseUp(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// On a child node, lists that key's plug placements in the grid and selects its tab; on
        /// the root an empty list is bound. If the key has no placement list or no control, the
        /// method returns early and the grid keeps its previous rows.
        /// </summary>
        private void _TreeList_AfterFocusNode(object sender, NodeEventArgs e) {
            List<PlugInfoInGrid> piigList = new List<PlugInfoInGrid>();
            if (e.Node.ParentNode != null) {
                _focusHnc = e.Node.GetValue("Id").ToString();
                if (!_ppiMap.ContainsKey(_focusHnc)) return;
                if (!_cadMap.ContainsKey(_focusHnc)) return;
                // The tool is created with an empty Id and initialised before any plug is looked
                // up.
                _fpt = new FindPlugTool(_cadMap[_focusHnc], "");
                _fpt.Init();
                List<PlugPlacementInfo> ppiList = _ppiMap[_focusHnc];
                foreach (PlugPlacementInfo ppi in ppiList)
                    piigList.Add(new PlugInfoInGrid(ppi.Pi.Location, ppi.Pi.Id));
                foreach (XtraTabPage page in _TabControl.TabPages) {
                    if (page.Name == _focusHnc)
                        _TabControl.SelectedTabPage = page;
                }
            }
            // Column settings are applied after binding because the grid's columns come from the
            // bound rows; the lookups expect fields named Connector and Id.
            _GridCtrl.DataSource = piigList;
            _GridView.Columns["Connector"].OptionsColumn.AllowEdit = false;
            _GridView.Columns["Connector"].OptionsColumn.ReadOnly = true;
            _GridView.Columns["Id"].Visible = false;
            _GridView.BestFitColumns();
        }

        /// <summary>
        /// A left click jumps to the focused plug in the drawing; a right click on a cell opens a
        /// color menu for that plug's symbol.
        /// </summary>
        private void _GridView_MouseUp(object sender, MouseEventArgs e) {
            GridHitInfo hitInfo = _GridView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            ColumnView view = (ColumnView)_GridCtrl.FocusedView;
            PlugInfoInGrid piig = view.GetFocusedRow() as PlugInfoInGrid;
            if (e.Button == MouseButtons.Left) {
                // Nothing happens until a child node has set _focusHnc and a row is focused.
                if (piig == null || _focusHnc == null || !_cadMap.ContainsKey(_focusHnc)) return;
                foreach (XtraTabPage page in _TabControl.TabPages) {
                    if (page.Name == _focusHnc)
                        page.Show();
                }
                _cadMap[_focusHnc].Focus();
                // A new tool is created each time with the clicked row's Id, and Do locates that
                // plug in the drawing.
                _fpt = new FindPlugTool(_cadMap[_focusHnc], piig.Id);
                _fpt.Do();
            }
            if (e.Button == MouseButtons.Right) {
                if (!hitInfo.InRowCell) return;
                _ricpe = new RepositoryItemColorPickEdit();
                _ricpe.ShowSystemColors = false;
                _ricpe.ShowWebColors = false;
                _ricpe.CustomDisplayText += _ricpe_CustomDisplayText;
                _ricpe.AutomaticColor = System.Drawing.Color.Red;
                _ricpe.AutomaticBorderColor = System.Drawing.Color.Red;
                _ricpe.AutomaticColorButtonCaption = "Red";
                // The menu is reused across clicks, so old items are cleared before the single
                // Color item is added.
                if (_dpm.Items.Count != 0)_dpm.Items.Clear();
                _dpm.Items.Add(new DXEditMenuItem("Color", _ricpe, new System.EventHandler(OnColorChanged), null, null, 150, 0));
                MenuManagerHelper.ShowMenu(_dpm, null, null, _GridCtrl, e.Location);                
            }
        }

        /// <summary>
        /// Keeps the last color the picker displayed in _color, because OnColorChanged reads only
        /// that field and not the editor's value.
        /// </summary>
        private void _ricpe_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            if (e.Value is System.Drawing.Color)
                _color = (System.Drawing.Color)e.Value;
        }

        /// <summary>
        /// Recolors the symbol of the focused grid row through the design's action manager, so the
        /// change can be undone with Ctrl+Z in cad_KeyDown.
        /// </summary>
        void OnColorChanged(object sender, EventArgs e) {
            if (!_cadMap.ContainsKey(_focusHnc)) return;
            ZenbeNex.CadControl cad = _cadMap[_focusHnc];
            ColumnView view = (ColumnView)_GridCtrl.FocusedView;
            PlugInfoInGrid piig = view.GetFocusedRow() as PlugInfoInGrid;
            // The symbol map is keyed by plug Id, the same Id shown in the hidden grid column.
            if (!_symMap.ContainsKey(piig.Id)) return;
            if (!_designMapPerHnc.ContainsKey(_focusHnc)) return;
            CompoundFigure cf = _symMap[piig.Id];
            ICircuitDesign dgnDoc = _designMapPerHnc[_focusHnc];
            dgnDoc.ActionManager.RecordAction(new ChangeColorAction(cf, _color));
            dgnDoc.Presentor.View.RenderAll(true);
            // Focus returns to the drawing so the next Ctrl+Z or Ctrl+Y reaches cad_KeyDown.
            cad.Focus();
        }

    }
}
