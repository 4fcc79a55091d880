/*
 * Hosts the symbol editing panel: a tree of symbol projects, a property dock, and tiles for
 * drawing and editing commands. The constructor gets the symbol database name from the access
 * domain and loads the tree structure document from that database. It then builds the controls,
 * wires the tree events, and publishes the tree and the property dock on the shared app object.
 * Right-clicking the tree chooses a context menu from the level of the selected node. Those menu
 * items start project actions, or start design creation keyed by the root project's id.
 * RefreshData repeats the database and tree loading steps later.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using Localization;
using ZenbeNex;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;

using ProjectSystem.Action;

using CommPackage;
using NetDataPkg;
using ProjectSystem.Util;
using ProjectSystem.UI;
using DevExpress.XtraBars.Docking;
using CircuitDesignCommands;
using AccessConfigService;
// using CircuitDesignCommands.EditCommands; (no file declares this namespace)
using CircuitDesignPresentor.Gui.PropertyM;
using ProjectSystem.Controller;

namespace ProjectSystem
{
    public partial class PnlNewSymbol : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shared app state. This control reads the localizer and Guis from it and also writes its
        /// tree and property dock references into it.
        /// </summary>
        private AboveApp _app;
        private ICircuitDesign _activeDesign;
        /// <summary>
        /// Created once in the constructor with a null argument and never reassigned, since the
        /// field is readonly.
        /// </summary>
        private readonly CmdPool _commandPool;
        private Dictionary<string, ICircuitDesign> _symbolLiveDesigns = new Dictionary<string, ICircuitDesign>();
        /// <summary>
        /// Set in the constructor and reset by RefreshData. The tree's KeyDown lambda reads this
        /// field live, so it always sees the latest value.
        /// </summary>
        private string _dbName = "";
        private bool _closeSuccess = true;

        private Form _frm;
        private CopyPasteMgr _editCmds;
        private NewSymbolReportMouseController _sdmc;

        private PnlPropertyMainTab _pnlProperty;
        private bool _isMaster = false;

        /// <summary>
        /// Tree structure document loaded from _dbName. RefreshData replaces it.
        /// </summary>
        private CVTreeStructure _cvt;
        private FrmSymbolFind _frmSymbolFind;



        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;

        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private Digitalis.GUI.Controls.InteractiveToolTip toolTip;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;

        private ControlContainer dockPanel1_Container;

        private SymbolBatchEditor symbolBatch;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DockPanel dockPanel2;
        private ControlContainer dockPanel2_Container;
        private DockPanel dockPanel1;
        private DevExpress.XtraEditors.TileControl tileControl1;
        private DevExpress.XtraEditors.TileGroup tileGroup1;
        private DevExpress.XtraEditors.TileItem tile_btn_pin_add;
        private DevExpress.XtraEditors.TileItem tile_btn_pin_num;
        private DevExpress.XtraEditors.TileItem tile_btn_region_view;
        private DevExpress.XtraEditors.TileItem tile_btn_num_check;
        private DevExpress.XtraEditors.TileItem tile_btn_temp;
        private DevExpress.XtraEditors.TileItem tile_btn_leader_line;
        private DevExpress.XtraEditors.TileItem tile_btn_dimen_line;
        private DevExpress.XtraEditors.TileItem tile_btn_text;
        private DevExpress.XtraEditors.TileItem tile_btn_table;
        private DevExpress.XtraEditors.TileItem tile_btn_image;
        private DevExpress.XtraEditors.TileItem tile_btn_origin_position;
        private DevExpress.XtraEditors.TileItem tile_btn_move;
        private DevExpress.XtraEditors.TileItem tile_btn_scale;
        private DevExpress.XtraEditors.TileItem tile_btn_rotate;
        private DevExpress.XtraEditors.TileItem tile_btn_find;
        private DevExpress.XtraEditors.TileItem tile_btn_print;
        private DevExpress.XtraEditors.TileGroup tileGroup3;
        private DevExpress.XtraEditors.TileItem tile_btn_line;
        private DevExpress.XtraEditors.TileItem tile_btn_polyline;
        private DevExpress.XtraEditors.TileItem tile_btn_arc;
        private DevExpress.XtraEditors.TileItem tile_btn_3point_arc;
        private DevExpress.XtraEditors.TileItem tile_btn_circle;
        private DevExpress.XtraEditors.TileItem tile_btn_ellipse;
        private DevExpress.XtraEditors.TileItem tile_btn_rect;
        private DevExpress.XtraEditors.TileItem tile_btn_polygon;
        private DevExpress.XtraEditors.TileItem tile_btn_curve;
        private DevExpress.XtraEditors.TileItem tile_btn_text_drawing;
        private DevxSymbolMainTree SymbolMainTree;
        private ZenbeNex.CadControl CadControl;
        private DockPanel docpanel_property;
        private ControlContainer dockPanel3_Container;
        private DockPanel dockPanel3;
        private DockPanel test;
        private DevExpress.XtraEditors.TileItem tile_btn_dwg_import;
        private DockPanel dock_pnl_property;
        private ControlContainer dockPanel4_Container;
        private DevExpress.XtraEditors.TileItem tile_btn_mirror;
        private DevExpress.XtraEditors.TileItem tile_btn_group;
        private DevExpress.XtraEditors.TileItem tile_btn_ungroup;
        private DevExpress.XtraEditors.TileItem tileItem3;
        private DevExpress.XtraEditors.TileItem tile_btn_property;
        private DevExpress.Utils.ImageCollection ImgList;
        private DevExpress.XtraEditors.TileGroup tileGroup4;
        private DevExpress.XtraEditors.TileGroup tileGroup2;
        private DevExpress.XtraEditors.TileItem tile_btn_exportDxf;
        private DevExpress.XtraEditors.TileItem tileItem2;
        private DevExpress.XtraEditors.TileItem tileItem1;
        private DevExpress.XtraEditors.TileItem tile;
        private DevExpress.XtraEditors.TileItem tile_exportDxf;
        private DevExpress.XtraEditors.TileItem tileItem4;
        private DevExpress.XtraEditors.TileItem tile_btn_importSymbol;
        private DevExpress.XtraEditors.TileItem tile_btn_exportSymbol;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs setup in a fixed order. The database name must exist before the tree structure
        /// document is fetched. The designer controls must exist before events are wired and the
        /// tree is built. The property panel and mouse controller are created only after the dock
        /// panels they receive exist.
        /// </summary>
        public PnlNewSymbol(AboveApp app, bool isMaster)
        {
            this._app = app;
            this._isMaster = isMaster;
            // Gives the app a fresh tree object before any controls exist. InitializeComponent,
            // InitCommands and the tree build all run while the app still holds this object, and
            // it is replaced afterwards by the tree this control displays.
            _app.SymbolProjectTree = new DevxSymbolMainTree();

            this._commandPool = new CmdPool(null);

            // The name depends on the current access domain, so the same call in RefreshData can
            // yield a different database.
            this._dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // Fetches the tree structure document named SymbolTree from that database. The same
            // _cvt is later handed to the batch editor.
            this._cvt = NetObjGetter.FindDocument<CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree", null);

            // Passes false here, while RefreshData makes the same call with true.
            MemCachedPartLib.LoadLatestsAsModule(Apps.SymbolDesign.ToString(), false);

            InitializeComponent();

            InitCommands();

            InitTreeEvent();

            InitPnlEvent();

            SymbolMainTree.StateImageList = ImgList;
            SymbolTreeBuilder();
            // Replaces the placeholder set at the top of the constructor with this control's own
            // tree. From here on, HitNode and GetLevel calls on the app's tree reach the displayed
            // tree.
            _app.SymbolProjectTree = this.SymbolMainTree;
            AppGuis Guis = _app.Guis;
            // Publishes the designer dock panel on the app's Guis. RefreshData republishes the
            // same panel.
            Guis.NewSymboldockPanel = this.docpanel_property;
            // The property tab fills the dock panel it is given and is added as that panel's
            // child. LibraryPageSelect is called only after the panel is in place.
            _pnlProperty = new PnlPropertyMainTab(this.dock_pnl_property)
            { Dock = DockStyle.Fill };
            this.dock_pnl_property.Controls.Add(_pnlProperty);
            _pnlProperty.LibraryPageSelect();

            // The mouse controller receives the same dock panel that hosts the property tab.
            _sdmc = new NewSymbolReportMouseController(app, this.dock_pnl_property);
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            // The lambda reads _dbName each time a key is pressed, so after RefreshData the
            // handler uses the new name. Its last argument is always an empty string.
            this.SymbolMainTree.KeyDown += (e, s) => JWSymbolTestCode.SymbolMainTree_KeyDown(e, s, _app, _dbName, "");
            // Receives _cvt and _dbName as they are at construction time.
            symbolBatch = new SymbolBatchEditor(_app, _cvt, _dbName);

            // Called after InitializeComponent, so the split container's height and panel minimums
            // are the ones in effect at that point.
            SetTreeViewSIze();

            // The import and export symbol tiles are made visible only when the current access
            // user equals one hard-coded name. For every other user, this code leaves their
            // visibility untouched.
            if(AccessConfiguration.User == "user0001")
            {
                tile_btn_importSymbol.Visible = true;
                tile_btn_exportSymbol.Visible = true;
            }

            // Captions and tooltips are applied last, once every tile exists.
            Localization();
        }

        /// <summary>
        /// Each listed tile gets a localized caption and a two-part tooltip, both looked up through
        /// the app's MenuLocalizer. The DWG import tile gets only a tooltip here, because this
        /// method never sets its Text.
        /// </summary>
        private void Localization()
        {
            MenuLocalizer l = _app.Localizer;

            this.tile_btn_pin_add.Text = l.GetCaption(MenuStrings.AddPin);
            this.tile_btn_num_check.Text = l.GetCaption(MenuStrings.PinallocateNumberCheck);
            this.tile_btn_leader_line.Text = l.GetCaption(MenuStrings.LeaderLine);
            this.tile_btn_dimen_line.Text = l.GetCaption(MenuStrings.DimensionLine);
            this.tile_btn_text.Text = l.GetCaption(MenuStrings.Text);
            this.tile_btn_find.Text = l.GetCaption(MenuStrings.SearchSymbol);
            this.tile_btn_image.Text = l.GetCaption(MenuStrings.Picture);
            this.tile_btn_move.Text = l.GetCaption(MenuStrings.Move);
            this.tile_btn_scale.Text = l.GetCaption(MenuStrings.Scale);
            this.tile_btn_rotate.Text = l.GetCaption(MenuStrings.Rotate);
            this.tile_btn_mirror.Text = l.GetCaption(MenuStrings.FlipVertical);
            this.tile_btn_group.Text = l.GetCaption(MenuStrings.Group);
            this.tile_btn_ungroup.Text = l.GetCaption(MenuStrings.Ungroup);
            this.tile_btn_line.Text = l.GetCaption(MenuStrings.Line);
            this.tile_btn_polyline.Text = l.GetCaption(MenuStrings.Polyline);
            this.tile_btn_arc.Text = l.GetCaption(MenuStrings.Arc);
            this.tile_btn_3point_arc.Text = l.GetCaption(MenuStrings.ThreePointArc);
            this.tile_btn_circle.Text = l.GetCaption(MenuStrings.Circle);
            this.tile_btn_ellipse.Text = l.GetCaption(MenuStrings.Ellipse);
            this.tile_btn_rect.Text = l.GetCaption(MenuStrings.Rectangle);
            this.tile_btn_polygon.Text = l.GetCaption(MenuStrings.Polygon);
            this.tile_btn_curve.Text = l.GetCaption(MenuStrings.Curve);
            this.tile_btn_text_drawing.Text = l.GetCaption(MenuStrings.GrahicText);
            this.tile_btn_print.Text = l.GetCaption(MenuStrings.Print);

            this.tile_btn_pin_add.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.AddPin_Title), l.GetCaption(MenuStrings.AddPin_Context));
            this.tile_btn_num_check.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.PinNumCheck_Title), l.GetCaption(MenuStrings.PinNumCheck_Context));
            this.tile_btn_leader_line.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.LeaderLine_Title), l.GetCaption(MenuStrings.LeaderLine_Context));
            this.tile_btn_dimen_line.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.DimensionLine_Title), l.GetCaption(MenuStrings.DimensionLine_Context));
            this.tile_btn_text.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Text_Title), l.GetCaption(MenuStrings.Text_Context));
            this.tile_btn_find.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.SymbolSearch_Title), l.GetCaption(MenuStrings.SymbolSearch_Context));
            this.tile_btn_image.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Image_Title), l.GetCaption(MenuStrings.Image_Context));
            this.tile_btn_move.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Move_Title), l.GetCaption(MenuStrings.Move_Context));
            this.tile_btn_scale.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Scale_Title), l.GetCaption(MenuStrings.Scale_Context));
            this.tile_btn_rotate.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Rotate_Title), l.GetCaption(MenuStrings.Rotate_Context));
            this.tile_btn_mirror.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Flip_Title), l.GetCaption(MenuStrings.Flip_Context));
            this.tile_btn_group.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Group_Title), l.GetCaption(MenuStrings.Group_Context));
            this.tile_btn_ungroup.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Group_Title), l.GetCaption(MenuStrings.Group_Context));
            this.tile_btn_line.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Line_Title), l.GetCaption(MenuStrings.Line_Context));
            this.tile_btn_polyline.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Polyline_Title), l.GetCaption(MenuStrings.Polyline_Context));
            this.tile_btn_arc.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Arc_Title), l.GetCaption(MenuStrings.Arc_Context));
            this.tile_btn_3point_arc.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.ThreePointArc_Title), l.GetCaption(MenuStrings.ThreePointArc_Context));
            this.tile_btn_circle.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Circle_Title), l.GetCaption(MenuStrings.Circle_Context));
            this.tile_btn_ellipse.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Ellipse_Title), l.GetCaption(MenuStrings.Ellipse_Context));
            this.tile_btn_rect.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Rect_Title), l.GetCaption(MenuStrings.Rect_Context));
            this.tile_btn_polygon.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Polygon_Title), l.GetCaption(MenuStrings.Polygon_Context));
            this.tile_btn_curve.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Curve_Title), l.GetCaption(MenuStrings.Curve_Context));
            this.tile_btn_text_drawing.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Text_Title1), l.GetCaption(MenuStrings.Text_Context1));
            this.tile_btn_print.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.Print_Title), l.GetCaption(MenuStrings.Print_Context));
            this.tile_btn_dwg_import.SuperTip = CreateSuperTip(l.GetCaption(MenuStrings.DwgImport_Title), l.GetCaption(MenuStrings.DwgImport_Context));
        }

        /// <summary>
        /// Builds a new tooltip on every call. The title item is added before the content item, so
        /// the title comes first.
        /// </summary>
        private DevExpress.Utils.SuperToolTip CreateSuperTip(string title, string content)
        {
            DevExpress.Utils.SuperToolTip retST = new DevExpress.Utils.SuperToolTip();
            retST.Items.AddTitle(title);
            retST.Items.Add(content);

            return retST;
        }
        /// <summary>
        /// Places the splitter so the second panel gets about 100 pixels, clamped between the first
        /// panel's minimum height and the largest position that still leaves the second panel its
        /// minimum. Example: height 600, Panel2 minimum 50 and Panel1 minimum 0 give a maximum of
        /// 550 and a position of 500. With height 120, Panel1 minimum 80 and Panel2 minimum 50, the
        /// position first rises from 20 to 80 and then falls to 70. The upper clamp is checked
        /// last, so it wins.
        /// </summary>
        private void SetTreeViewSIze()
        {
            int minHeight = 100;
            int maxSplitterPos = splitContainerControl1.Height - splitContainerControl1.Panel2.MinimumSize.Height;
            int newPos = this.splitContainerControl1.Height - minHeight;
            if (newPos < this.splitContainerControl1.Panel1.MinimumSize.Height)
                newPos = this.splitContainerControl1.Panel1.MinimumSize.Height;
            if (newPos > maxSplitterPos)
                newPos = maxSplitterPos;
            this.splitContainerControl1.SplitterPosition = newPos;

        }

        /// <summary>
        /// Repeats the constructor's loading steps for a possibly changed domain: new database
        /// name, new tree structure document, module reload with the flag true, tree rebuild, and
        /// republishing of the tree and property dock on the app. The property panel, mouse
        /// controller and batch editor built in the constructor are not recreated here.
        /// </summary>
        public void RefreshData()
        {
            _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            _cvt = NetObjGetter.FindDocument<CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree", null);
            
            MemCachedPartLib.LoadLatestsAsModule(Apps.SymbolDesign.ToString(), true);

            SymbolMainTree.StateImageList = ImgList;
            SymbolTreeBuilder();
            _app.SymbolProjectTree = this.SymbolMainTree;
            AppGuis Guis = _app.Guis;
            Guis.NewSymboldockPanel = this.docpanel_property;
        }

        /// <summary>
        /// Called once from the constructor. Each extra call would add another subscription, so the
        /// handlers would then run more than once per event.
        /// </summary>
        private void InitTreeEvent()
        {
            this.SymbolMainTree.Paint += new PaintEventHandler(SymbolMainTree_Paint);
            this.SymbolMainTree.MouseDown += new MouseEventHandler(SymbolMainTree_MouseDown);
            this.SymbolMainTree.MouseDoubleClick += new MouseEventHandler(SymbolMainTree_MouseDoubleClick);
            this.SymbolMainTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(SymbolMainTree_FocusedNodeChanged);
        }

        void SymbolMainTree_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Re-selection runs for every mouse button, before the right-button check returns early.
        /// </summary>
        private void SymbolMainTree_MouseDown(object sender, MouseEventArgs e)
        {
            DevxGuiUtil.ReSelectionOnCxtMenu(SymbolMainTree, e.Location);

            if (e.Button != MouseButtons.Right)
                return;

            DevExpress.Utils.Menu.DXPopupMenu strip = null;
            // The menu builder is picked from the selected node's level: 0 gives the project menu,
            // and 1 or 2 give the design menu. Any other level leaves strip null, so no menu
            // appears. The builders then choose their items from HitNode rather than from the
            // selection.
            int level = SymbolMainTree.SelectedLevel;
            if (level == 0)
                strip = CreatePrjCxtMenu();
            if (level == 1)
                strip = CreateDesignCxtMenu();
            if (level == 2)
                strip = CreateDesignCxtMenu();

            // A non-null but empty strip is still passed to ShowMenu.
            if (strip != null)
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(strip, null, null, SymbolMainTree, e.Location);
        }
        /// <summary>
        /// Builds items from the hit node's level. When nothing was hit or the level is -1, the
        /// menu holds only a new-project item. A hit node at level 0 gets the project items, level
        /// 1 gets the folder items, and any other level gets an empty menu.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreatePrjCxtMenu()
        {
            var strip = new DevExpress.Utils.Menu.DXPopupMenu();
            var Guis = _app.Guis;
            var projectImgCollection = Guis.ProjectNodeImgList;

            MenuLocalizer l = _app.Localizer;

            TreeListNode node = _app.SymbolProjectTree.HitNode;
            int level = _app.SymbolProjectTree.GetLevel(node);
            // Checks node for null before reading Expanded, because the null check in the next
            // statement comes too late to guard this read.
            bool expanded = node != null && node.Expanded;
            if (node == null || level == -1)
            {
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.NewProject), NewProject_Click, projectImgCollection.Images[2]));
                return strip;
            }
            if (level.Equals(0))
            {
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.NewProject), NewProject_Click, projectImgCollection.Images[2]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.Edit), EditProject_Click, projectImgCollection.Images[4]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.Delete), DeleteProject_Click, projectImgCollection.Images[3]));
                // This item toggles with the node's state: a collapsed project node offers
                // expand-all and an expanded one offers collapse-all. Both act on the whole tree.
                if (!expanded)
                    strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.FolderOpen), OpenAllCategory, projectImgCollection.Images[1]));
                else
                    strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.FolderClose), CloseAllCategory, projectImgCollection.Images[16]));

                // BeginGroup starts a new group at the design item, setting it apart from the
                // project commands above it.
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_app.Localizer.GetCaption(MenuStrings.NewSymbolDesign), NewDesign_Click, projectImgCollection.Images[11]) { BeginGroup = true });
            }
            // At folder level, the menu repeats the folder items of the design menu and adds the
            // new-design item.
            if (level.Equals(1))
            {
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.NewFolder), NewFolder_Click, projectImgCollection.Images[10]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.Edit), EditFolder_Click, projectImgCollection.Images[15]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.Delete), DeleteFolder_Click, projectImgCollection.Images[12]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetCaption(MenuStrings.NewSymbolDesign), NewDesign_Click, projectImgCollection.Images[11]) { BeginGroup = true });
            }

            return strip;
        }
        /// <summary>
        /// Returns null when there is no hit node or no root above it, and MouseDown treats null as
        /// no menu. Level 1 gets folder items, level 2 gets edit and delete for the design, and any
        /// other level gets an empty menu.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateDesignCxtMenu()
        {
            var Guis = _app.Guis;
            var projectImgCollection = Guis.ProjectNodeImgList;
            TreeListNode orgNode = _app.SymbolProjectTree.HitNode;
            if (orgNode == null)
                return null;
            // The root lookup serves only as a guard here, confirming that the hit node sits under
            // a project.
            TreeListNode project = FindTreeNodes.RootNode(orgNode);
            if (project == null)
                return null;

            int level = _app.SymbolProjectTree.GetLevel(orgNode);
            var strip = new DevExpress.Utils.Menu.DXPopupMenu();
            if (level.Equals(1))
            {

                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_app.Localizer.GetCaption(MenuStrings.NewFolder), NewFolder_Click, projectImgCollection.Images[10]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Edit), EditFolder_Click, projectImgCollection.Images[15]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Delete), DeleteFolder_Click, projectImgCollection.Images[12]));
            }
            if (level.Equals(2))
            {

                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Edit), EditDesign_Click, projectImgCollection.Images[14]));
                strip.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_app.Localizer.GetCaption(MenuStrings.Delete), DeleteDesign_Click, projectImgCollection.Images[13]));
            }
            return strip;
        }
        /// <summary>
        /// Each project handler builds a fresh action object bound to the app on every click and
        /// runs its Do method.
        /// </summary>
        private void NewProject_Click(object sender, EventArgs e)
        {
            var symbolProjectCreator = new SymbolProjectCreator(_app);
            symbolProjectCreator.Do();
        }
        private void EditProject_Click(object sender, EventArgs e)
        {
            var symlbolProjectEditor = new SymbolProjectEditor(_app);
            var result = symlbolProjectEditor.Do();
        }
        private void DeleteProject_Click(object sender, EventArgs e)
        {
            var symbolProjectDeletor = new SymbolProjectDeletor(_app);
            var result = symbolProjectDeletor.Do();
        }

        /// <summary>
        /// Expands every node in the tree, not only the clicked project.
        /// </summary>
        private void OpenAllCategory(object sender, EventArgs e)
        {
            SymbolMainTree.ExpandAll();
        }
        /// <summary>
        /// Collapses every node in the tree, not only the clicked project.
        /// </summary>
        private void CloseAllCategory(object sender, EventArgs e)
        {
            SymbolMainTree.CollapseAll();
        }
        private void NewFolder_Click(object sender, EventArgs e)
        {
        }

        private void DeleteFolder_Click(object sender, EventArgs e)
        {
        }

        private void EditFolder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works from either a project node or a folder node, because it climbs to the root first.
        /// The id passed on is always the root project's id. Nothing happens if no node was hit or
        /// no root is found.
        /// </summary>
        private void NewDesign_Click(object sender, EventArgs e)
        {
            TreeListNode orgNode = _app.SymbolProjectTree.HitNode;
            if (orgNode == null)
                return;
            TreeListNode project = FindTreeNodes.RootNode(orgNode);
            if (project == null)
                return;

            string prjId = _app.SymbolProjectTree.GetId(project);

            NewSymbolDesignCreator(prjId);
        }

        private void EditDesign_Click(object sender, EventArgs e)
        {
            SymbolDiagramEditor(null);
        }
    }
}
