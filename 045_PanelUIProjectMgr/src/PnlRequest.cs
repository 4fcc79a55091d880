/*
 * Lets a user build and run a tree of construction requests: a root device, connector and symbol
 * requests below it, shown in a DevExpress TreeList bound to requestManager.treeData, with the
 * focused request's pin mapping shown in a grid underneath. Context-menu and mouse handlers add,
 * rename, relink, share and remove requests, and each change goes through UpdateRequest to
 * RequestEntityUpdator while blRequest is kept in step with treeData. Running the tree copies it
 * into fakeTreeData, splits the symbols into sheet-height groups, and raises symbolCreatorHandler
 * once per group and then netCreatorHandler once. The order of calls matters: construct with an
 * IRequestManager, call Localize to set app and build the menus, call Do to attach the mouse and
 * editor hooks, then CreateRequestTreeMap to bind the data. Subscribers for the three events must
 * exist before any add, change or run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using Localization;
using LocalizationPackage;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.Xml; (no file declares this namespace)
// using CircuitDesignPresentor.Access; (no file declares this namespace)
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
// using CircuitDesignPresentor.Figures; (no file declares this namespace)
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Properties; (no file declares this namespace)
using CommPackage;
using System.Linq;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Update;
using MongoDB.Driver;
using NetDataPkg;

namespace PanelUI.ProjectMgr
{
    public partial class PnlRequest : UserControl
    {
        /// <summary>
        /// Design passed to the selector and creator events; Do sets it and ExecuteFucntion
        /// replaces it with app.ActiveDesign at the start of each run.
        /// </summary>
        ICircuitDesign design;
        /// <summary>
        /// Set only in Localize; UpdateRequest, SetSymbolLibraryList and ExecuteFucntion read it,
        /// so Localize has to run before any edit or run.
        /// </summary>
        IApp app;
        /// <summary>
        /// Supplies every caption; GetCaptionName also compares these captions with the clicked
        /// menu text to find the part type, so menu texts and this localizer must agree.
        /// </summary>
        private MenuLocalizer _lcz;
        /// <summary>
        /// The three column names of the pin-map DataTable built in SetPinMapGridControl; END_INFO
        /// is also the cell that Gc_MouseDown rewrites after its dialog closes.
        /// </summary>
        private readonly string PIN_INFO = "PinInfo";
        private readonly string START_INFO = "StartInfo";
        private readonly string END_INFO = "EndInfo";
        /// <summary>
        /// Built in SetContextMenu; its Opening handler reaches items by position 0 to 5, so the
        /// order of toolItems must not change.
        /// </summary>
        ContextMenuStrip unitCtxm;
        /// <summary>
        /// Shown at the mouse position by EditName when a symbol request is edited, instead of the
        /// inline name editor.
        /// </summary>
        ContextMenuStrip subCtxm = new ContextMenuStrip();
        /// <summary>
        /// IsDuplicateItem checks names against the items of this menu.
        /// </summary>
        ContextMenuStrip sharedCtxm = new ContextMenuStrip();
        /// <summary>
        /// Hit info taken by EditName at the mouse position; TreeList_FocusedNodeChanged uses its
        /// column to restore focus when edit mode ends. TreeList_MouseDown declares its own local
        /// of the same name, which doesn't touch this field.
        /// </summary>
        TreeListHitInfo hitInfo;
        /// <summary>
        /// True while an inline rename or a symbol change is pending; it allows the editor in
        /// TreeList_ShowingEditor, makes TreeList_HiddenEditor commit the name, adds the yellow
        /// outline, and sends the next add-menu click to ChangeRequestSymbol.
        /// </summary>
        bool editMode = false;

        /// <summary>
        /// Library picking tool opened by ButtonEdit_ButtonClick for a connector request.
        /// </summary>
        LibraryDrawTool ldt;

        /// <summary>
        /// Requests marked shared only for one run by ComposeBasicUnit; after nets are built
        /// ExecuteFucntion clears their Shared flag and SharedEntityId again.
        /// </summary>
        public List<GroupRequest> tempSharedList;

        /// <summary>
        /// Singleton helper taken and reset at the start of every run; it holds the progress stage,
        /// an entity snapshot and the grid snapping.
        /// </summary>
        RequestCreateHelper rch;

        #region PPT Presentation (px)
        /// <summary>
        /// Reset to 0 at the start of every run.
        /// </summary>
        public double startPoint = 0;
        #endregion PPT Presentation (px)

        /// <summary>
        /// Number of sheet groups produced by the last SplitSymbolLocation.
        /// </summary>
        public int splitListCount = 0;

        #region Async Delegate
        /// <summary>
        /// Raised synchronously with the request by ref; the caller treats an empty LibraryId
        /// afterwards as a cancelled choice. It is called with Invoke, so raising it with no
        /// subscriber throws NullReferenceException.
        /// </summary>
        public delegate void SymbolSelectorHandler(ICircuitDesign design, PartType partType, ref UnitRequest req);
        public event SymbolSelectorHandler symbolSelectorHandler;

        /// <summary>
        /// Raised once per sheet group with the group and its first request; after each call the
        /// Error field decides whether the run goes on.
        /// </summary>
        public delegate void SymbolCreatorHandler(ICircuitDesign design, BindingList<GroupRequest> gr, GroupRequest r);
        public event SymbolCreatorHandler symbolCreatorHandler;

        /// <summary>
        /// Raised once, only after every group succeeded, with the copied tree in fakeTreeData.
        /// </summary>
        public delegate void NetCreatorHandler(ICircuitDesign design, BindingList<GroupRequest> gr);
        public event NetCreatorHandler netCreatorHandler;
        #endregion

        /// <summary>
        /// Replaced with an empty list at the start of every run.
        /// </summary>
        public List<BindingList<GroupRequest>> requestNetList = new List<BindingList<GroupRequest>>();

        /// <summary>
        /// Shared store for treeData (the bound tree), blRequest (the flat list mirrored from it),
        /// fakeTreeData, groupBlRequest, dataList, figureList and the preview CAD control.
        /// </summary>
        public IRequestManager requestManager;

        /// <summary>
        /// Request whose symbol is being swapped; set by EditName or ButtonEdit_ButtonClick and
        /// read by ChangeRequestSymbol.
        /// </summary>
        UnitRequest changeRequest;

        /// <summary>
        /// External request list grid given through GetRequestListGv; UpdateEditName writes a
        /// renamed device's name into its focused row.
        /// </summary>
        GridView listGv;

        /// <summary>
        /// Set to false at the start of a run and read after each symbolCreatorHandler call; when
        /// true the remaining groups are skipped, nets are not created and the splash is closed.
        /// </summary>
        public bool Error = false;

        /// <summary>
        /// Each value is an index into ImgColl, whose key names are set in this same order 0 to 12
        /// in InitializeComponent; AddSharedConnector uses the number 12 for Shared.
        /// </summary>
        public enum NodeStateImage : int
        {
            Edit,
            Add,
            Cancel,
            Copy,
            Paste,
            Find,
            Apply,
            Refresh,
            Device,
            Connector,
            Symbol,
            Next,
            Shared
        }
        /// <summary>
        /// Does not call InitializeComponent, so every designer control stays null; only the
        /// overload taking an IRequestManager gives a working panel.
        /// </summary>
        public PnlRequest()
        {
        }
        /// <summary>
        /// InitializeComponent has to come before Initialize, because Initialize attaches handlers
        /// to treeList and points it at ImgColl.
        /// </summary>
        public PnlRequest(IRequestManager _irm)
        {
            InitializeComponent();
            requestManager = _irm;
            // New RequestManager 초기화 시 딕셔너리 초기화
            requestManager.treeNodes = new Dictionary<string, TreeListNode>();
            // Attaches the tree handlers; mouse and editor handlers are attached later by Do.
            Initialize();
        }

        /// <summary>
        /// Stores the outside grid view and restyles it: even and odd row appearances on, row font
        /// kept in the same family at size 9, white rows and a gainsboro header.
        /// </summary>
        public void GetRequestListGv(GridView _Gv)
        {
            listGv = _Gv;
            listGv.OptionsView.EnableAppearanceEvenRow = true;
            listGv.OptionsView.EnableAppearanceOddRow = true;
            listGv.Appearance.Row.Font = new Font(listGv.Appearance.Row.Font.FontFamily, 9);
            listGv.Appearance.Row.BackColor = Color.White;
            listGv.Appearance.Row.Options.UseBackColor = true;
            listGv.Appearance.HeaderPanel.BackColor = Color.Gainsboro;
            listGv.Appearance.HeaderPanel.Options.UseFont = true;
        }

        /// <summary>
        /// Editable is turned on, but the designer leaves ReadOnly true, so names only become
        /// typeable when EditName or EditUnitRequestEvent clears ReadOnly.
        /// </summary>
        public void Initialize()
        {
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsBehavior.Editable = true;
            // With ImgColl as the state image list, the StateImageIndex values set in
            // TreeList_NodeChanged pick icons by NodeStateImage value.
            treeList.StateImageList = ImgColl;

            treeList.FocusedNodeChanged += TreeList_FocusedNodeChanged;
            treeList.HiddenEditor += TreeList_HiddenEditor;
            treeList.CustomDrawNodeCell += TreeList_CustomDrawNodeCell;
            treeList.NodeChanged += TreeList_NodeChanged;
            treeList.OptionsView.EnableAppearanceEvenRow = true;
            treeList.OptionsView.EnableAppearanceOddRow = true;
        }

        /// <summary>
        /// Colours connector rows white and every other request row white smoke; the node's record
        /// is cast to GroupRequest.
        /// </summary>
        private void TreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            TreeList tl = sender as TreeList;
            var item = tl.GetDataRecordByNode(e.Node)
                            as GroupRequest;
            if (item.Type == (int)PartType.kRequestConn)
            {
                e.Appearance.BackColor = Color.White;
            }
            else
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
            }
        }

        /// <summary>
        /// Attached in CreateTreeData only after the first fill, so loading the tree doesn't echo
        /// into blRequest; later adds do.
        /// </summary>
        private void TreeData_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // NewIndex is the position of the new item in treeData; it is copied into
                    // blRequest only when not already there, so an item already in the list isn't
                    // added twice.
                    GroupRequest addedItem = requestManager.treeData[e.NewIndex];
                    if (!requestManager.blRequest.Contains(addedItem))
                        requestManager.blRequest.Add(addedItem);
                    break;
                // Nothing to do here; RemoveUnitRequestRow removes deleted requests from blRequest
                // itself.
                case ListChangedType.ItemDeleted: break;
                case ListChangedType.ItemChanged:
                    var updatedItem = requestManager.treeData[e.NewIndex];

                    var matchedItem = requestManager.treeData.FirstOrDefault(x => x.Id == updatedItem.Id);
                    if (matchedItem != null)
                    {
                        matchedItem = updatedItem.Copy();
                        // Rebuilds the pin grid for the changed request so its START_INFO and
                        // END_INFO text follow the edit.
                        SetPinMapGridControl(updatedItem);
                    }

                    break;
            }
        }

        /// <summary>
        /// Picks the node icon from the request kind: connectors get Shared or Connector by their
        /// Shared flag, devices get Device, and every other kind gets Symbol.
        /// </summary>
        private void TreeList_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            TreeList tl = sender as TreeList;
            GroupRequest r = tl.GetDataRecordByNode(e.Node) as GroupRequest;

            if (r != null)
            {
                if (r.Type == (int)PartType.kRequestConn)
                {
                    if (r.Shared) e.Node.StateImageIndex = (int)NodeStateImage.Shared;
                    else if (!r.Shared) e.Node.StateImageIndex = (int)NodeStateImage.Connector;
                }
                else if (r.Type == (int)PartType.kRequestDev) e.Node.StateImageIndex = (int)NodeStateImage.Device;
                else e.Node.StateImageIndex = (int)NodeStateImage.Symbol;
            }
        }

        /// <summary>
        /// Selected nodes are drawn normally first, then outlined with a 2-pixel light blue
        /// rectangle; in edit mode a yellow rectangle is drawn over the same bounds, so the yellow
        /// one shows.
        /// </summary>
        private void TreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeList tl = sender as TreeList;

            if (tl != null && tl.Selection.Contains(e.Node))
            {
                e.DefaultDraw();
                e.Graphics.DrawRectangle(
                    new Pen(Color.LightBlue, 2),
                    e.Bounds);

                if (editMode)
                    e.Graphics.DrawRectangle(
                        new Pen(Color.Yellow, 2),
                        e.Bounds);
            }
        }
        
        /// <summary>
        /// Runs when the inline editor closes; in edit mode it locks the column and tree again and
        /// clears the flag before committing, then reads the typed text from the node's Name cell
        /// into the record and sends it through UpdateEditName.
        /// </summary>
        private void TreeList_HiddenEditor(object sender, EventArgs e)
        {
            if (editMode)
            {
                treeList.FocusedColumn.OptionsColumn.AllowEdit = false;
                treeList.OptionsBehavior.ReadOnly = true;
                editMode = false;

                GroupRequest gr = SelectGroupRequest();
                string name = treeList.FocusedNode.GetValue("Name").ToString();
                gr.Name = name;
                UpdateEditName(gr);
            }
        }

        /// <summary>
        /// Moving focus to another node during edit mode leaves edit mode and puts focus back on
        /// the column recorded when editing began.
        /// </summary>
        private void TreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node != null)
            {
                if (editMode)
                {
                    if (treeList.FocusedColumn != null)
                    {
                        editMode = false;
                        treeList.FocusedColumn.OptionsColumn.AllowEdit = false;
                        treeList.OptionsBehavior.ReadOnly = true;
                        if (hitInfo != null)
                            treeList.FocusedColumn = hitInfo.Column;
                    }
                }
            }
        }

        /// <summary>
        /// Blocks the editor on every column except PartNumber unless edit mode is on, so the
        /// Library button editor still opens while names stay locked.
        /// </summary>
        private void TreeList_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (treeList.FocusedColumn.FieldName != "PartNumber" && !editMode)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Focuses the clicked node, refreshes the pin grid for it, and for a left click on a
        /// column shows the symbol preview or clears it. Attached by Do.
        /// </summary>
        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            TreeList tl = sender as TreeList;

            TreeListHitInfo hitInfo1 = tl.CalcHitInfo(e.Location);
            TreeListColumn column = hitInfo1.Column;
            // Placeholder used when the click misses every node, so the pin grid is rebuilt for an
            // empty request and the type checks below still have a record.
            GroupRequest _req = new GroupRequest();

            Point p = new Point(e.X, e.Y);
            TreeListHitInfo hitInfo = tl.CalcHitInfo(p);

            if (hitInfo.Node != null)
            {
                GroupRequest item = tl.GetDataRecordByNode(hitInfo.Node)
                            as GroupRequest;
                tl.FocusedNode = hitInfo.Node;
                if (item != null)
                {
                    _req = item;
                    // A member of a shared group takes its pin names and pin maps from the request
                    // whose Id equals its SharedEntityId; the same list objects are assigned, so
                    // later changes through either request are seen by both.
                    if (!String.IsNullOrEmpty(_req.SharedEntityId))
                    {
                        var sharedParentReq =
                            requestManager.treeData.FirstOrDefault(
                                x => x.Id == _req.SharedEntityId);
                        if (sharedParentReq == null)
                        {
                            // Without the shared source the method returns before the grid refresh
                            // and preview.
                            MessageBox.Show("PnlRequest,sharedParentReq null");
                            return;
                        }
                        _req.PinName = sharedParentReq.PinName;
                        _req.PinRequest = sharedParentReq.PinRequest;
                    }
                }
            }
            SetPinMapGridControl(_req);

            if (column != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Clicking a connector's Library cell makes the tree editable but read-only,
                    // so the column's button can be pressed while the text can't be typed.
                    bool isConn = _req.Type == (int)PartType.kRequestConn;
                    bool isNode = hitInfo1.Node != null;
                    bool isLibrary = column.Caption == "Library";

                    if (isConn && isNode && isLibrary)
                    {
                        tl.OptionsBehavior.Editable = true;
                        tl.OptionsBehavior.ReadOnly = true;
                    }

                    // Symbol 이 아니면 Preview를 표시하지 않음
                    if (!isConn && _req.Type != (int)PartType.kRequestDev)
                        ShowPreview();
                    else
                    {
                        // Connectors and devices have no symbol, so the preview control is emptied
                        // and redrawn blank.
                        requestManager.symCadView.FigureContainer.Clear();
                        requestManager.symCadView.View.RenderAll(true);
                    }
                }
            }

        }

        /// <summary>
        /// Fills the preview CAD control with the focused request's symbol: the library id is
        /// reduced to its last '/' segment, the figure container is loaded from the store, its
        /// default figures and all layers except Selection, SymbolPin and SymbolDot are put in a
        /// new container for the control, then layers, images, zoom and render are set up. The
        /// control is disabled at the end so the preview can't be edited. Returns with nothing
        /// drawn when no control is set, no node is focused or no container is found.
        /// </summary>
        private void ShowPreview()
        {
            CadControl cadControl = requestManager.symCadView;
            if (cadControl == null) return;

            TreeListNode tn = treeList.FocusedNode;

            if (tn == null) return;
            GroupRequest req = SelectGroupRequest();

            // 2. 현재 SubDocument의 FC -> CadControl의 FC로 복제
            cadControl.FigureContainer.Clear();
            string requestLibraryId = req.LibraryId;
            // Only the id change matters here; the returned document is not used.
            GetSymbolLibraryId(ref requestLibraryId);
            BasicFigureContainer sourceFigureContainer = NetObjGetter.GetSymbolFcBySymbolId(requestLibraryId, null);
            if (sourceFigureContainer == null) return;
            BasicFigureContainer cadBasicFigureContainer = new BasicFigureContainer(cadControl);
            // A new list, but it holds the same figure objects as the source container.
            cadBasicFigureContainer.SaveFigures = new List<IFigure>(sourceFigureContainer.DefaultFigures);
            // 3. CadControl에 Layer 복제 및 생성

            foreach (ILayer layer in sourceFigureContainer.Layers)
            {
                if (layer.Name == CircuitLayerCategory.Selection.ToString())
                { }
                else if (layer.Name == SymbolLayerCategory.SymbolPin.ToString())
                { }
                else if (layer.Name == SymbolLayerCategory.SymbolDot.ToString())
                { }
                else
                    cadBasicFigureContainer.Layers.Add(layer);
            }
        
            cadControl.FigureContainer = cadBasicFigureContainer;
            FigureLoaderHelper.InitLayers(cadControl, cadControl.FigureContainer as BasicFigureContainer);
            IOHelper.SetImagesForSymbol(cadControl);
            cadControl.ZoomDocumentArea();
            cadControl.View.RenderAll(true);
            cadControl.Enabled = false;
        }

        /// <summary>
        /// Renames one request and, when it is shared, every other request with the same non-empty
        /// SharedEntityId, then sends them all to UpdateRequest in one call with the renamed one
        /// first, which UpdateRequest needs to find the owning EntityManager. Both bound lists are
        /// reset so the tree and list redraw.
        /// </summary>
        private void UpdateEditName(GroupRequest _gr)
        {
            List<ICircuitEntity> entities = new List<ICircuitEntity>();
            entities.Add(_gr);
            if (_gr.Shared)
            {
                var list =
                    requestManager.treeData.Where(
                        x => x.SharedEntityId == _gr.SharedEntityId && !String.IsNullOrEmpty(x.SharedEntityId));

                foreach (GroupRequest item in list)
                {
                    if (item.Id == _gr.Id) continue;
                    item.Name = _gr.Name;
                    entities.Add(item);
                }
            }

            UpdateRequest(entities);
            requestManager.treeData.ResetBindings();
            requestManager.blRequest.ResetBindings();

            
            var gv = listGv;
            // For a device the outside list grid's focused row is treated as a DataRowView and its
            // Name column set to the new name.
            if (gv != null && _gr.Type == (int)PartType.kRequestDev)
            {
                var row = gv.GetFocusedRow() as DataRowView;
                row["Name"] = _gr.Name;
            }
        }

        /// <summary>
        /// Finds the EntityManager whose Entities holds the first entity by reference and passes
        /// that group, or null when none holds it, to RequestEntityUpdator.EditUnitRequests on the
        /// active design. Every caller in this class passes at least one entity, which First needs.
        /// </summary>
        private void UpdateRequest(List<ICircuitEntity> circuitEntities)
        {
            if (circuitEntities == null) return;

            EntityManager group = null;
            ICircuitEntity _gr = circuitEntities.First();

            foreach (EntityManager em in requestManager.entities)
            {
                EntityManager item = em;
                KeyValuePair<string, ICircuitEntity> kp = item.Entities.FirstOrDefault(x => x.Value == _gr);
                if (kp.Value != null)
                {
                    group = item;
                    break;
                }
            }

            RequestEntityUpdator.EditUnitRequests(app.ActiveDesign, circuitEntities, group);
        }

        /// <summary>
        /// Toggles the loading splash: closes it when one is open, else opens
        /// FrmProgressPnlLoading; ExecuteFucntion calls it once to open and once to close on both
        /// the error and success paths.
        /// </summary>
        private void SplashScreen()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            else
                SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
        }

        /// <summary>
        /// Starts editing the focused request. Connectors and devices get an inline name editor on
        /// the focused column, or the first column when none is focused; any other kind is
        /// remembered in changeRequest for a symbol change, done at once for an invisible connector
        /// or chosen through subCtxm.
        /// </summary>
        private void EditName()
        {
            TreeListNode tn = treeList.FocusedNode;
            if (tn == null) return;
            GroupRequest req = SelectGroupRequest();
            // Converts the screen mouse position to tree coordinates so CalcHitInfo can find the
            // node and column under the cursor.
            Point p = treeList.PointToClient(Control.MousePosition);
            if (treeList.FocusedColumn == null)
            {
                treeList.FocusedColumn = treeList.Columns[0];
            }
            if (req.Type == (int)PartType.kRequestConn ||
                req.Type == (int)PartType.kRequestDev)
            {
                hitInfo = treeList.CalcHitInfo(p);
                treeList.FocusedColumn.OptionsColumn.AllowEdit = true;
                treeList.OptionsBehavior.Editable = true;
                treeList.OptionsBehavior.ReadOnly = false;
                // Records the request being renamed in the manager.
                requestManager.currentUr = req;
                editMode = true;

                TextEdit textEditor = treeList.ActiveEditor as TextEdit;
                if (textEditor != null)
                {
                    // Moves the caret to the end of the text with nothing selected when an editor
                    // is already active.
                    textEditor.SelectionStart = textEditor.Text.Length;
                    textEditor.SelectionLength = 0;
                }

                treeList.Refresh();
                treeList.ShowEditor();

                // After ShowEditor, focus returns to the node and column found under the mouse.
                treeList.FocusedColumn = hitInfo.Column;
                treeList.FocusedNode = hitInfo.Node;
            }
            else
            {
                changeRequest = req;
                editMode = true;

                Point A = Control.MousePosition;

                if (changeRequest.Type == (int)PartType.kRequestInvisibleConn)
                {
                    // Invisible connectors skip the menu: edit mode is cleared and the symbol
                    // chooser opens straight away.
                    editMode = false;
                    ChangeRequestSymbol(PartType.kRequestInvisibleConn);
                }
                else
                    subCtxm.Show(A.X, A.Y);
            }
        }

        /// <summary>
        /// Swaps the library of changeRequest through symbolSelectorHandler. Connectors are left
        /// alone since their library comes from ButtonEdit_ButtonClick. A cancelled choice (empty
        /// LibraryId) restores the snapshot, and the same LibraryId changes nothing. Otherwise a
        /// new GroupRequest keeps the old Id, ParentId and ChildIds, takes the same place in
        /// treeData, and the parent loses every pin map that pointed to this request, since its
        /// pins may no longer exist.
        /// </summary>
        private void ChangeRequestSymbol(PartType partType)
        {
            if (partType == PartType.kRequestConn) return;
            UnitRequest oldRequest = new UnitRequest(changeRequest);
            symbolSelectorHandler.Invoke(design, partType, ref changeRequest);
            if (string.IsNullOrEmpty(changeRequest.LibraryId))
                changeRequest = oldRequest;
            else
            {
                if (oldRequest.LibraryId == changeRequest.LibraryId) return;

                var gRequest = new GroupRequest(changeRequest, (PartType)changeRequest.Type);
                // The position is found before the replacement so the new record goes exactly
                // where the old one was.
                var changeIdx = requestManager.treeData.
                    IndexOf(requestManager.treeData.FirstOrDefault(x => x.Id == changeRequest.Id));
                gRequest.Id = oldRequest.Id;
                gRequest.ParentId = oldRequest.ParentId;
                gRequest.ChildIds = oldRequest.ChildIds;
                var parentReq =
                    requestManager.treeData.FirstOrDefault(x => x.Id == gRequest.ParentId);

                parentReq.PinRequest.RemoveAll(x => x.ToRequestId == gRequest.Id);

                requestManager.treeData[changeIdx] = gRequest;
                // Both the changed request and its parent are sent, since the parent's pin maps
                // changed too.
                UpdateRequest(new List<ICircuitEntity> { gRequest, parentReq });

                // edit UI List Data
                var blRequest = requestManager.blRequest.FirstOrDefault(x => x.Id == gRequest.Id);
                var blParentReq = requestManager.blRequest.FirstOrDefault(x => x.Id == parentReq.Id);
                // Old copies are taken out of blRequest and the new records added at its end, only
                // for those that were there before.
                requestManager.blRequest.Remove(blRequest);
                requestManager.blRequest.Remove(blParentReq);

                if (blRequest != null)
                {
                    requestManager.blRequest.Add(gRequest);
                }
                if (blParentReq != null)
                {
                    requestManager.blRequest.Add(parentReq);
                }
            }
        }

        #region Do
        /// <summary>
        /// Ignores a null design or one without a CDocument. Each call attaches the mouse and
        /// editor handlers again, so calling it twice runs each handler twice per event.
        /// </summary>
        public void Do(ICircuitDesign _design)
        {
            if (_design == null || _design.CDocument == null) return;
            design = _design;
            treeList.MouseDown += TreeList_MouseDown;
            treeList.ShowingEditor += TreeList_ShowingEditor;

        }
        #endregion

        /// <summary>
        /// Replaces only the flat list; the tree and treeData are not rebuilt.
        /// </summary>
        public void SetRequestData(BindingList<GroupRequest> _blRequest)
        {
            requestManager.blRequest = _blRequest;
        }

        /// <summary>
        /// Stores the app, takes its localizer when it has one, captions both group boxes and
        /// builds the context menus, so it must run before the menus or UpdateRequest are used.
        /// </summary>
        public void Localize(IApp _app)
        {
            app = _app;
            if (app.Localizer != null)
                _lcz = app.Localizer;

            ui_groupControlComposeItem.Text = _lcz.GetCaption(MenuStrings.ConstructionRequest);
            ui_groupControlPinMapping.Text = _lcz.GetCaption(MenuStrings.SYMConnect);
            SetContextMenu();
        }

        #region SetContextMenu
        /// <summary>
        /// Top-level items are Edit (0), Add (1), Remove (2), Run (3), Shared (4) and Convert
        /// Shared (5); the Opening handler depends on this order. Add and Convert Shared have no
        /// click handler of their own and act only through their submenus.
        /// </summary>
        private void SetContextMenu()
        {
            /// EditUnitRequest
            unitCtxm = new ContextMenuStrip();
            ToolStripMenuItem cEdit = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.EditRequest), ImgColl.Images[(int)NodeStateImage.Edit], EditUnitRequestEvent, Keys.F2);
            cEdit.ShowShortcutKeys = true;
            cEdit.Name = _lcz.GetCaption(MenuStrings.EditRequest);

            /// AddUnitRequest
            ToolStripMenuItem tAdd = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Add), ImgColl.Images[(int)NodeStateImage.Add], null, Keys.Control | Keys.Shift | Keys.A);
            tAdd.ShowShortcutKeys = true;
            tAdd.Name = _lcz.GetCaption(MenuStrings.Add);

            /// RemoveUnitRequest
            ToolStripMenuItem cRemove = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Remove), ImgColl.Images[(int)NodeStateImage.Cancel], RemoveUnitRequestEvent, Keys.Delete);
            cRemove.ShowShortcutKeys = true;
            cRemove.Name = _lcz.GetCaption(MenuStrings.Remove);

            /// Run
            ToolStripMenuItem cExecute = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.RunRequest), ImgColl.Images[(int)NodeStateImage.Next], UnitRequestExecution, Keys.F1);
            cExecute.ShowShortcutKeys = true;
            cExecute.Name = _lcz.GetCaption(MenuStrings.RunRequest);

            /// Shared Request
            ToolStripMenuItem cShared = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.SharedRequest), ImgColl.Images[(int)NodeStateImage.Shared], CreateSharedRequest);

            cShared.ShowShortcutKeys = true;
            cShared.Name = _lcz.GetCaption(MenuStrings.SharedRequest);

            ToolStripMenuItem cConvertShared = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.ConvertSharedRequest), ImgColl.Images[(int)NodeStateImage.Shared], null, Keys.F9);
            cConvertShared.ShowShortcutKeys = true;
            cConvertShared.Name = _lcz.GetCaption(MenuStrings.ConvertSharedRequest);


            ToolStripMenuItem[] toolItems = { cEdit, tAdd, cRemove, cExecute, cShared, cConvertShared };

            // Each kind item calls AddUnitRequestEvent, which finds the kind by matching the
            // clicked item's caption in GetCaptionName.
            ToolStripMenuItem tPower = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.PowerSymbol), ImgColl.Images[(int)NodeStateImage.Add], AddUnitRequestEvent, Keys.Control | Keys.Shift | Keys.F)
            { ShowShortcutKeys = true };
            ToolStripMenuItem tRequest = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.ModuleSymbol), ImgColl.Images[(int)NodeStateImage.Add], AddUnitRequestEvent, Keys.Control | Keys.Shift | Keys.R)
            { ShowShortcutKeys = true };
            ToolStripMenuItem tSymbol = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.BasicSymbol), ImgColl.Images[(int)NodeStateImage.Add], AddUnitRequestEvent, Keys.Control | Keys.Shift | Keys.S)
            { ShowShortcutKeys = true };
            ToolStripMenuItem tSheetSymbol = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.SheetSymbol), ImgColl.Images[(int)NodeStateImage.Add], AddUnitRequestEvent, Keys.Control | Keys.Shift | Keys.M)
            { ShowShortcutKeys = true };
            ToolStripMenuItem tConnector = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Connector), ImgColl.Images[(int)NodeStateImage.Add], AddUnitRequestEvent, Keys.Control | Keys.Shift | Keys.C)
            { ShowShortcutKeys = true };
            ToolStripMenuItem tPowerMap = new ToolStripMenuItem(_lcz.GetCaption(MenuStrings.Power), ImgColl.Images[(int)NodeStateImage.Add], AddUnitRequestEvent, Keys.Control | Keys.Shift | Keys.C)
            { ShowShortcutKeys = true };

            // tPowerMap is kept out of this array and is only offered under Add for a device.
            ToolStripMenuItem[] items = { tPower, tRequest, tSymbol, tSheetSymbol, tConnector };

            // Rebuilt on every opening from the focused request's kind, since the same menu serves
            // roots, connectors and symbols.
            unitCtxm.Opening += (sender, e) =>
            {
                // With no focused node (an empty tree) the menu is set up as for a request of no
                // kind, so Add can still make the module.
                GroupRequest gr = SelectGroupRequest() ?? new GroupRequest();

                // For connectors and devices Edit is relabelled as figure properties and the two
                // Shared items are shown, with the convert list refilled from shared requests; for
                // other kinds they are hidden.
                if (gr.Type == (int)PartType.kRequestConn || gr.Type == (int)PartType.kRequestDev)
                {
                    (unitCtxm.Items[0] as ToolStripMenuItem).Text = _lcz.GetCaption(MenuStrings.FigureProperties);
                    (unitCtxm.Items[4] as ToolStripMenuItem).Visible = true;
                    (unitCtxm.Items[5] as ToolStripMenuItem).Visible = true;
                    SharedListCtxmRefresh(cConvertShared);
                } else
                {
                    (unitCtxm.Items[0] as ToolStripMenuItem).Text = _lcz.GetCaption(MenuStrings.EditRequest);
                    (unitCtxm.Items[4] as ToolStripMenuItem).Visible = false;
                    (unitCtxm.Items[5] as ToolStripMenuItem).Visible = false;
                }

                // For symbol kinds Edit gets the kind items as a submenu, so choosing one changes
                // the symbol; RemoveAt(items.Length - 1) removes index 4, taking off the last
                // entry.
                if (gr.Type != (int)PartType.kRequestInvisibleConn && 
                    gr.Type != (int)PartType.kRequestConn &&
                    gr.Type != (int)PartType.kRequestDev)
                {
                    (unitCtxm.Items[0] as ToolStripMenuItem).DropDownItems.AddRange(items);
                    (unitCtxm.Items[0] as ToolStripMenuItem).DropDownItems.RemoveAt(items.Length - 1);
                }
                else
                {
                    (unitCtxm.Items[0] as ToolStripMenuItem).DropDownItems.Clear();
                }

                (unitCtxm.Items[1] as ToolStripMenuItem).DropDownItems.Clear();

                // Add offers only the power map for a device, only a connector under an invisible
                // connector, and new copies of all five kinds otherwise, each calling
                // AddUnitRequestEvent.
                if (gr.Type == (int)PartType.kRequestDev)
                {
                    (unitCtxm.Items[1] as ToolStripMenuItem).DropDownItems.Add(tPowerMap);
                }
                else if (gr.Type == (int)PartType.kRequestInvisibleConn)
                {
                    (unitCtxm.Items[1] as ToolStripMenuItem).DropDownItems.Add(tConnector);
                }
                else
                {
                    tAdd.DropDownItems.AddRange(items.Select(item => new ToolStripMenuItem(item.Text, item.Image, AddUnitRequestEvent)).ToArray());
                }

                // The convert list stays filled only for a connector.
                if (gr == null || gr.Type != (int)PartType.kRequestConn)
                {
                    cConvertShared.DropDownItems.Clear();
                }
            };
            // First fill of the Add submenu so it works before the menu has ever opened.
            tAdd.DropDownItems.AddRange(items.Select(item => new ToolStripMenuItem(item.Text, item.Image, AddUnitRequestEvent)).ToArray());

            unitCtxm.Items.AddRange(toolItems);
            
            treeList.ContextMenuStrip = unitCtxm;
        }

        /// <summary>
        /// True when any item already in sharedCtxm has exactly this text.
        /// </summary>
        private bool IsDuplicateItem(string itemName)
        {
            return sharedCtxm.Items.OfType<ToolStripMenuItem>().Any(item => item.Text == itemName);
        }

        /// <summary>
        /// Refills the given menu with one entry per distinct name among shared requests in
        /// treeData, skipping names already in sharedCtxm; clicking an entry calls
        /// AddSharedConnector.
        /// </summary>
        private void SharedListCtxmRefresh(ToolStripMenuItem cShared)
        {
            cShared.DropDownItems.Clear();

            foreach (GroupRequest item in requestManager.treeData)
            {
                bool isDuplicateName = IsDuplicateItem(item.Name);
                if (item.Shared && !isDuplicateName)
                {

                    ToolStripMenuItem dropDownItem = new ToolStripMenuItem(item.Name,
                        ImgColl.Images[(int)NodeStateImage.Add], AddSharedConnector, string.Empty)
                    { ShowShortcutKeys = true };

                    // Two shared requests with the same name give only one entry, the first found.
                    if (
                        !cShared.DropDownItems.Cast<ToolStripItem>().Any(item1 => item1.Text == dropDownItem.Text))
                        cShared.DropDownItems.Add(dropDownItem);
                }
            }
        }

        /// <summary>
        /// Toggles sharing for the focused request; does nothing when nothing is focused or it
        /// isn't a connector.
        /// </summary>
        public void CreateSharedRequest(object sender, EventArgs e)
        {
            GroupRequest gr = SelectGroupRequest();

            if (gr == null || gr.Type != (int)PartType.kRequestConn) return; // Connection 정보가 아닐 경우

            ChangeSharedStatus(gr);
        }

        /// <summary>
        /// Sharing makes the connector the head of a group by setting SharedEntityId to its own Id,
        /// so others can join it through AddSharedConnector. Unsharing a connector that already has
        /// a library also gives it a new generated name and clears its library, part number and pin
        /// maps, along with the whole pin map list of its parent. Either way the change is saved
        /// and the tree redrawn.
        /// </summary>
        private void ChangeSharedStatus(GroupRequest _gr)
        {
            if (_gr.Shared)
            {
                if (!String.IsNullOrEmpty(_gr.LibraryId))
                {
                    _gr.SharedEntityId = string.Empty;
                    _gr.Name = design.Project.NameByCreationCount((int)EntityType.kEntRootConnector, (int)EntityType.kEntChildConnector, "");
                    _gr.LibraryId = string.Empty;
                    _gr.PartNumber = string.Empty;
                    _gr.PinRequest.Clear();
                    requestManager.treeData.FirstOrDefault(x => x.Id == _gr.ParentId).PinRequest.Clear();
                }
                _gr.Shared = false;
            }
            else
            {
                _gr.SharedEntityId = _gr.Id;
                _gr.Shared = true;

            }
            UpdateRequest(new List<ICircuitEntity> { _gr });
            requestManager.treeData.ResetBindings();
        }

        /// <summary>
        /// Makes the focused request a member of the shared group chosen by menu text: it copies
        /// the shared id, name, library, type, part number, pin names and pin maps (the same list
        /// objects) from the first request with that name and a non-empty SharedEntityId, saves it
        /// and sets the Shared icon.
        /// </summary>
        private void AddSharedConnector(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                // 선택된 Shared Conn의 GroupRequest
                string selectedText = item.Text;
                var sharedCtxmLastItem =
                    requestManager.treeData.FirstOrDefault(
                        x => x.Name == selectedText && !String.IsNullOrEmpty(x.SharedEntityId));

                var gr = SelectGroupRequest();
                if (gr != null)
                {
                    gr.Shared = true;
                    gr.SharedEntityId = sharedCtxmLastItem.SharedEntityId;
                    gr.Name = sharedCtxmLastItem.Name;
                    gr.LibraryId = sharedCtxmLastItem.LibraryId;
                    gr.Type = sharedCtxmLastItem.Type;
                    gr.PartNumber = sharedCtxmLastItem.PartNumber;

                    // pinRequest Object
                    gr.PinRequest = sharedCtxmLastItem.PinRequest;
                    gr.PinName = sharedCtxmLastItem.PinName;

                    UpdateRequest(new List<ICircuitEntity> { gr });
                    treeList.FocusedNode.StateImageIndex = 12; // shared Image Idx
                    requestManager.treeData.ResetBindings();
                }
            }
            // Lets the context menu close again after the click.
            treeList.ContextMenuStrip.AutoClose = true;
        }

        /// <summary>
        /// A click on a cell in visible column 2 (END_INFO, as the table is built PinInfo,
        /// StartInfo, EndInfo) opens FrmRequestInfo for that pin of the request shown; after the
        /// modal dialog closes, the cell is rewritten from that request's current pin maps. Clicks
        /// outside row cells or on other columns do nothing.
        /// </summary>
        private void Gc_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gv = Gc.MainView as GridView;
            if (gv == null) return;

            GridHitInfo hInfo = gv.CalcHitInfo(e.Location);


            if (!hInfo.InRowCell) return;




            int rowIndex = hInfo.RowHandle;

            int columnIndex = hInfo.Column.VisibleIndex;
            

            // Column 0 holds the pin name of the clicked row.
            object o = gv.GetRowCellValue(rowIndex, gv.Columns[0]);
            if (columnIndex != 2) return;
            string recentUnitReqPin = string.Empty;
            string selectPin = string.Empty;

            using (FrmRequestInfo frm = new FrmRequestInfo())
            {
                // SetPinMapGridControl names the table with the request Id, so this finds which
                // request the grid shows.
                recentUnitReqPin = (Gc.DataSource as DataTable).TableName;
                selectPin = o.ToString();
                frm.Do(design, requestManager.treeData, recentUnitReqPin, selectPin);
                frm.ShowDialog();
            }

            GroupRequest gr =
                requestManager.treeData.FirstOrDefault(x => x.Id == recentUnitReqPin);

            // Only maps leaving the clicked pin are formatted, in the same "Name(pin,pin)" form as
            // RowAdd.
            string t = GetRequestPinList(gr.PinRequest.Where(x => x.FromName == selectPin.ToString()).ToList());
            ChangeCellValue(rowIndex, END_INFO, t);
            // Posts the changed value to the grid's data and redraws the row.
            Gv.PostEditor();
            Gv.UpdateCurrentRow();
        }

        /// <summary>
        /// Runs EditName, then queues ShowEditor through BeginInvoke so the editor opens after the
        /// menu click finishes and isn't closed by it. For connectors and devices the edit flags
        /// are set again with a focused column ensured.
        /// </summary>
        private void EditUnitRequestEvent(object sender, EventArgs e)
        {
            EditName();

            BeginInvoke(new Action(delegate
            {
                treeList.ShowEditor();
            }));
            GroupRequest gr = SelectGroupRequest();
            if (gr != null && (gr.Type == (int)PartType.kRequestConn || gr.Type == (int)PartType.kRequestDev))
            {
                if (treeList.FocusedColumn == null)
                {
                    treeList.FocusedColumn = treeList.Columns[0];
                    treeList.FocusedNode = treeList.FocusedNode;
                }

                treeList.FocusedColumn.OptionsColumn.AllowEdit = true;
                treeList.OptionsBehavior.Editable = true;
                treeList.OptionsBehavior.ReadOnly = false;
                editMode = true;
            }
        }

        /// <summary>
        /// Turns the clicked menu item back into a PartType by comparing its string form with each
        /// localized caption. A sender that isn't a menu item, as from CreateRequestInput, gives
        /// kRequestInvisibleConn; an unmatched caption gives (PartType)(-1).
        /// </summary>
        public PartType GetCaptionName(object sender)
        {
            ToolStripMenuItem m = sender as ToolStripMenuItem;
            // Symbols
            if (m == null)
                return PartType.kRequestInvisibleConn;

            if (_lcz.GetCaption(MenuStrings.ModuleSymbol) == m.ToString())
                return PartType.kRequestModuleSym;
            else if (_lcz.GetCaption(MenuStrings.PowerSymbol) == m.ToString())
                return PartType.kRequestPowerSym;
            else if (_lcz.GetCaption(MenuStrings.BasicSymbol) == m.ToString())
                return PartType.kRequestSym;
            else if (_lcz.GetCaption(MenuStrings.SheetSymbol) == m.ToString())
                return PartType.kRequestSheetSym;
            else if (_lcz.GetCaption(MenuStrings.PowerMap) == m.ToString())
                return PartType.kRequestPowerMap;
            else if (_lcz.GetCaption(MenuStrings.Connector) == m.ToString())
                return PartType.kRequestConn;

            return (PartType)(-1);
        }

        /// <summary>
        /// Same as the Add menu but with no menu item as sender, so under a node the new kind
        /// resolves to an invisible connector.
        /// </summary>
        public void CreateRequestInput()
        {
            AddUnitRequestEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Null when no node is focused or its record isn't a GroupRequest.
        /// </summary>
        private GroupRequest SelectGroupRequest()
        {
            return treeList.GetDataRecordByNode(treeList.FocusedNode) as GroupRequest;
        }

        /// <summary>
        /// Makes the proposed connector name unique in treeData: while a request already has it,
        /// the name becomes the first tree entry's name plus an increasing suffix from 2. Example:
        /// with root "Module 1" and "Module 1_1" taken, it tries "Module 1_2", then "Module 1_3"
        /// and so on until unused.
        /// </summary>
        private void CheckRequestConnectorName(ref string _name)
        {
            var conName = _name;
            bool checkEntity = true; // 기존 Enitity 유무 체크
            int checkCount = 2; // conn_(checkCount)
            string moduleName = requestManager.treeData.First().Name;
            while (checkEntity)
            {
                var connectorEntity =
                   requestManager.treeData.FirstOrDefault(x => x.Name == conName);
                if (connectorEntity == null)
                    checkEntity = false;
                else
                {
                    _name = string.Format("{0}_{1}", moduleName, checkCount++);
                    conName = _name;
                }
            }

        }

        /// <summary>
        /// Adds a request under the focused node, or the root device when the tree is empty, then
        /// saves, expands the tree and focuses the new node. Under the root the child is an
        /// invisible connector chosen through the selector; under an invisible connector it is a
        /// uniquely named connector; under anything else it is the kind picked in the menu, checked
        /// against the connector depth limit.
        /// </summary>
        private void AddUnitRequestEvent(object sender, EventArgs e)
        {
            List<ICircuitEntity> entities = new List<ICircuitEntity>();

            UnitRequest req = new UnitRequest();

            // While a symbol change is pending, the kind click means "change to this kind", not
            // "add".
            if (editMode && changeRequest != null)
            {
                editMode = false;
                ChangeRequestSymbol(GetCaptionName(sender));
                return;
            }

            if (treeList.FocusedNode == null)
            {
                // With no focused node a root is only made when the tree is empty; otherwise
                // nothing happens.
                if (requestManager.treeData.Count != 0)
                    return;

                // Nodes.Count is 0 in an empty tree, so the root is named "Module 1".
                req.Name = string.Format("Module {0}", treeList.Nodes.Count + 1);
                req.Type = (int)PartType.kRequestDev;
                req.ParentId = string.Empty;

                // The root is its own group, so GroupId takes its Id; adding it to treeData also
                // reaches blRequest through TreeData_ListChanged once that is attached.
                GroupRequest grR = new GroupRequest(req, EntityType.kEntRootSubdocument);
                grR.GroupId = req.Id;
                requestManager.treeData.Add(grR);
                entities.Add(req);
            }
            else
            {
                PartType partType = GetCaptionName(sender);
                GroupRequest parent = SelectGroupRequest();
                req.ParentId = parent.Id;
                req.Type = (int)partType;
                // An empty ParentId marks the root, so every direct child of the root is an
                // invisible connector.
                if (string.IsNullOrEmpty(parent.ParentId))
                {
                    req.Type = (int)PartType.kRequestInvisibleConn;
                    symbolSelectorHandler.Invoke(design, PartType.kRequestInvisibleConn, ref req);
                }
                else if (parent.Type == (int)PartType.kRequestInvisibleConn)
                {
                    req.Type = (int)PartType.kRequestConn;
                    string checkName = string.Format("{0}_{1}", requestManager.treeData.First().Name, 1);
                    CheckRequestConnectorName(ref checkName);
                    req.Name = checkName;
                }
                else
                {
                    if (partType == PartType.kRequestConn)
                    {
                        if (!CheckCreateConnectorCount(req))
                        {
                            // Shows a message and adds nothing when the connector depth limit is
                            // reached.
                            XtraMessageBox.Show("커넥터 개수 초과.");
                            return;
                        }

                        req.Type = (int)PartType.kRequestConn;
                        string checkName = string.Format("{0}_{1}", requestManager.treeData.First().Name, 1);
                        CheckRequestConnectorName(ref checkName);
                        req.Name = checkName;
                    }
                    else
                    {
                        if (!CheckCreateConnectorCount(req))
                        {
                            // A symbol under too many connectors is refused without a message.
                            return;
                        }
                        symbolSelectorHandler.Invoke(design, partType, ref req);
                    }
                }

                // A cancelled selector leaves LibraryId empty; only connectors may be added
                // without a library.
                if (string.IsNullOrEmpty(req.LibraryId) && req.Type != (int)PartType.kRequestConn)
                {
                    return;
                }

                // The selector may hand back a GroupRequest already; otherwise it is wrapped as a
                // standard subdocument and added to the bound tree.
                GroupRequest gr = req as GroupRequest;
                if (gr == null)
                {
                    gr = new GroupRequest(req, EntityType.kEntStandardSubdocument);
                    requestManager.treeData.Add(gr);
                    req = gr;
                }

                // Links the new request into its parent once, and then the parent is saved as
                // well.
                if (!parent.ChildIds.ContainsKey(req.Id))
                {
                    parent.AddChildId(req.Id);
                    entities.Add(parent);
                }
                entities.Add(req);
            }

            UpdateRequest(entities);
            treeList.ExpandAll();

            // Finds the new node by Id after the binding update so it can be focused.
            var focusedNode = treeList.FindNodeByFieldValue("Id", req.Id);
            if (focusedNode != null) treeList.FocusedNode = focusedNode;
        }

        /// <summary>
        /// Walks up the ancestors of the new request with a budget of 2 connectors; the walk stops
        /// at the root, at a power map ancestor, or when the budget is used up, and returns false
        /// only when it reached 0. Example: ancestors symbol, connector, symbol, invisible
        /// connector, device use 1 of the budget and return true; two connectors on the way return
        /// false.
        /// </summary>
        private bool CheckCreateConnectorCount(UnitRequest _gr)
        {
            bool size = true;// SheetSize Condition
            int maxConnectorCount = 2;

            var currnetRequest = _gr;

            do
            {
                var parent =
                  requestManager.treeData.FirstOrDefault(x => x.Id == currnetRequest.ParentId);

                currnetRequest = parent;

                if (parent == null)
                {
                    size = true;
                    break;
                }
                
                if (parent.Type == (int)PartType.kRequestPowerMap)
                    break;
                
                bool isConnector = parent.Type == (int)PartType.kRequestConn;
                if (isConnector) maxConnectorCount--;
            }
            while (maxConnectorCount > 0);

            if(maxConnectorCount < 1) size = false;

            return size;
        }

        /// <summary>
        /// Remove menu item and Delete shortcut.
        /// </summary>
        private void RemoveUnitRequestEvent(object sender, EventArgs e)
        {
            RemoveUnitRequestRow();
        }

        /// <summary>
        /// Clears only the tree's nodes; treeData is untouched.
        /// </summary>
        private void RefreshUnitRequestEvent(object sender, EventArgs e)
        {
            NodeClear();
        }

        /// <summary>
        /// Run menu item and F1 shortcut.
        /// </summary>
        private void UnitRequestExecution(object sender, EventArgs e)
        {
            ExecuteFucntion();
        }
        #endregion

        #region RequestCreate Method

        #region SetSymbolLibraryList
        /// <summary>
        /// For every request except connectors and devices, loads the symbol document and figure
        /// container for its LibraryId, prepares a copy of the figures for the active CAD control
        /// and stores them in dataList under the request Id. SplitSymbolLocation reads symbol
        /// heights from that store, so this must run after dataList is replaced there.
        /// </summary>
        private void SetSymbolLibraryList()
        {
            CadControl cadControl = design.Presentor as CadControl;
            string domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

            foreach (GroupRequest gr in requestManager.treeData)
            {
                switch (gr.Type)
                {
                    case (int)PartType.kRequestConn:
                    case (int)PartType.kRequestDev:
                        continue;
                }

                string _symbolId = gr.LibraryId;

                SymbolDocument _document = NetObjGetter.FindDocument<SymbolDocument>(domain, CollectionNames.SymbolDocument, _symbolId, null);
                // When the full id finds no document, GetSymbolLibraryId retries with the part
                // after the last '/' and also changes _symbolId for the figure lookup below.
                if (_document == null)
                {
                    _document = GetSymbolLibraryId(ref _symbolId);
                }

                // 동일한 LibraryId인 FC를 생성, 하위 Layer의 Drawign 정보
                BasicFigureContainer figureContainer = NetObjGetter.GetSymbolFcBySymbolId(_symbolId, null);
                var lf = new List<IFigure>(figureContainer.AllFigures);


                FigureLoaderHelper.InitFigure(cadControl, lf);

                // Brings the design's tab to the front for each symbol loaded.
                app.ActivateTab(cadControl);

                requestManager.dataList.SetSymbolData(gr.Id, figureContainer, lf, _document);
            }
        }
        #endregion

        /// <summary>
        /// Splits "lib/sym" into a library id "lib" and a symbol id "sym", passed back by ref, and
        /// looks the symbol up in the SymbolEditor database. Found documents get LibraryIds set to
        /// a single entry mapping the prefix to itself; an id without '/' uses the whole text for
        /// both. Returns null when no document is found.
        /// </summary>
        private static SymbolDocument GetSymbolLibraryId(ref string _symbolId)
        {
            string domain = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

            SymbolDocument doc;

            string libraryId = _symbolId.Split('/').First();
            _symbolId = _symbolId.Split('/').Last();

            doc = NetObjGetter.FindDocument<SymbolDocument>(domain, CollectionNames.SymbolDocument, _symbolId, null);
            if (doc != null)
            {
                doc.LibraryIds = new Dictionary<string, string>() { { libraryId, libraryId }, };
            }

            return doc;
        }

        /// <summary>
        /// Extra height for a symbol's connector children: 26 per connector child minus 26, so 0 or
        /// 1 connector gives 0 and 3 connectors give 52.
        /// </summary>
        private int ChildConnectorHeights(GroupRequest _gr)
        {
            int heights = 0;

            foreach (string childId in _gr.ChildIds.Values)
            {
                GroupRequest child =
                    requestManager.treeData.FirstOrDefault(x => x.Id == childId);
                if (child.Type == (int)PartType.kRequestConn)
                    heights += 26;
            }

            if (heights != 0) heights -= 26;

            return heights;
        }

        /// <summary>
        /// Builds the whole request tree into the active design. State from the last run is reset,
        /// sheet groups are made by SplitSymbolLocation, each group is handed to
        /// symbolCreatorHandler, and on success nets are created, the temporary shared marks
        /// removed, the new figures selected and a move tool made active so the user can place
        /// them.
        /// </summary>
        public void ExecuteFucntion()
        {
            design = app.ActiveDesign;
            Error = false;
            GroupRequest gr = null;
            startPoint = 0;

            requestManager.figureList = new List<IFigure>();
            tempSharedList = new List<GroupRequest>();
            requestNetList = new List<BindingList<GroupRequest>>();

            rch = RequestCreateHelper.Instance;
            rch.Reset();

            if (treeList.FocusedNode != null)
            {
                gr = SelectGroupRequest();
            }
            else
            {
                if (requestManager.treeData != null)
                    gr = requestManager.treeData.FirstOrDefault();
                else return;
            }

            // Runs only when a request is found and the tree has at least 3 nodes.
            if (gr == null || treeList.AllNodesCount < 3) return;


            // Climbs to the request whose ParentId is empty.
            while (true)
            {
                if (gr == null || string.IsNullOrEmpty(gr.ParentId))
                {
                    break;
                }
                gr = requestManager.treeData.FirstOrDefault(x => x.Id == gr.ParentId);
            }

            SplashScreen();

            List<BindingList<GroupRequest>> sheetList = SplitSymbolLocation();

            splitListCount = sheetList.Count;
            // Snapshot of the design's entity usage, copied into a new dictionary before any
            // symbols are created.
            rch.DicEntity = design.CDocument.UsageMgr.Entities.ToDictionary(x => x.Key, x => x.Value);

            foreach (BindingList<GroupRequest> sheetListItem in sheetList)
            {
                // Advances the progress stage once per sheet group.
                rch.ProgressStage++;

                symbolCreatorHandler.Invoke(design, sheetListItem, sheetListItem.First());

                if (Error) break;
            }

            if (Error)
                SplashScreen();
            else
            {
                netCreatorHandler.Invoke(design, requestManager.fakeTreeData);

                foreach (GroupRequest r in tempSharedList)
                {
                    r.Shared = false;
                    r.SharedEntityId = string.Empty;
                }

                SplashScreen();

                // Selects every figure gathered in figureList during creation so the move tool
                // carries them together.
                design.Presentor.SelectionService.Selects(requestManager.figureList);


                SymbolMoveTool tool = new SymbolMoveTool(app.ActiveDesign, design.Sheet.GridStepX);

                // Start point is x 50 and y from the sheet width minus 20, snapped by
                // ChangeGridValue.
                int maxX = rch.ChangeGridValue((int)design.Sheet.Width - 20);
                PointD vp = new PointD(50, maxX);
                IViewHandler view = design.Presentor.View.ViewHandler;
                while (true)
                {
                    // Zooms out step by step until the visible width in CAD units is at least 449.
                    double scale = (view.MaxX - view.MinX);
                    if (scale < 449)
                        (design.Presentor.View as CadControl).ZoomOut();
                    else
                        break;
                }
                tool.SetStartPosition(vp);

                app.ActiveDesign.Presentor.Controller = tool;

                // Clears the helper's running flag once the move tool is in place.
                rch.Execute = false;
            }
        }

        #region Remove Request
        /// <summary>
        /// After a Yes to a localized prompt naming the request, removes the focused request and
        /// all its descendants from treeData, blRequest and the store, and unlinks it from its
        /// parent, dropping the parent's pin maps to it. For the root the confirmation still runs,
        /// but the root stays and only its descendants are removed. The pin grid is cleared
        /// afterwards.
        /// </summary>
        private void RemoveUnitRequestRow()
        {
            if (treeList.FocusedNode == null) return;

            var gr = SelectGroupRequest();

            string message = _lcz.GetCaption(MenuStrings.WillRemoveTreeNode);


            if (XtraMessageBox.Show(string.Format("{0}\r\n({1})", message, gr.Name), "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            BindingList<GroupRequest> bl = new BindingList<GroupRequest>();
            UnitRequest _parent = null;
            if (gr != null)
            {
                // The root is never taken out of treeData.
                if (!string.IsNullOrEmpty(gr.ParentId))
                    requestManager.treeData.Remove(gr);

                bl.Add(gr);
                // Collects descendants depth-first after the request itself and takes them out of
                // treeData.
                RemoveChildRequest(gr, ref bl);
                if (gr != null)
                {
                    _parent =
                        requestManager.blRequest.FirstOrDefault(
                            x => x.Id == gr.ParentId);

                    // Copies the parent's child ids, or the request's own for the root, so entries
                    // can be removed while iterating.
                    Dictionary<string, string> test = new Dictionary<string, string>();
                    if (_parent != null)
                        test = new Dictionary<string, string>(_parent.ChildIds);
                    else
                        test = gr.ChildIds.ToDictionary(x => x.Key, x => x.Value);

                    foreach (var testValue in test.Values)
                    {
                        if (testValue == gr.Id)
                        {
                            // The parent loses the child id in both lists and every pin map that
                            // pointed at the removed request.
                            _parent.RemoveChildId(testValue);
                            requestManager.treeData.FirstOrDefault(x => x.Id == _parent.Id.ToString()).RemoveChildId(testValue);
                            _parent.PinRequest.RemoveAll(x => x.ToRequestId == gr.Id);
                        }
                        else
                        {
                            // Any other id in the copy is dropped from the removed request's own
                            // children.
                            gr.RemoveChildId(testValue);
                        }
                    }
                }
            }
            else return;

            // SharedEntity 를 삭제하면 상위 parent 는 pass (emptyString), 하위 Child는 삭제
            if (String.IsNullOrEmpty(bl.First().ParentId)) bl.RemoveAt(0);

            // Updator RemoveEntity
            var entities = bl.OfType<ICircuitEntity>().ToList();
            // Sends every collected request to the store for removal, then saves the changed
            // parent.
            RequestEntityUpdator.RemoveRequest(design, entities, null);

            // Updator EditEntity
            RequestEntityUpdator.EditUnitRequests(design, new List<ICircuitEntity> { _parent }, null);
            foreach (GroupRequest r in entities)
            {
                requestManager.blRequest.Remove(r);
            }

            RefreshPinMapDataSource();
        }

        /// <summary>
        /// Depth-first: each child found in treeData is added to groups before its own descendants
        /// and then removed from treeData; ids with no match are skipped.
        /// </summary>
        public void RemoveChildRequest(GroupRequest gr, ref BindingList<GroupRequest> groups)
        {
            foreach (var cRequestRowId in gr.ChildIds)
            {
                var childGroupRequest =
                    requestManager.treeData.FirstOrDefault(x => x.Id == cRequestRowId.Value);
                if (childGroupRequest == null)
                    continue;
                groups.Add(childGroupRequest);
                if (childGroupRequest.ChildIds.Count != 0)
                    RemoveChildRequest(childGroupRequest, ref groups);

                requestManager.treeData.Remove(childGroupRequest);
            }
        }

        #endregion

        #region Map Request
        /// <summary>
        /// Adds the children of the request to treeData in depth-first pre-order, taking each
        /// record from blRequest by its ChildIds key.
        /// </summary>
        private void Create(GroupRequest _gr)
        {
            if (_gr == null) return;
            foreach (var req in _gr.ChildIds)
            {
                var gr = requestManager.blRequest.FirstOrDefault(x => x.Id == req.Key);
                requestManager.treeData.Add(gr);
                Create(gr);
            }
        }

        /// <summary>
        /// Starts a new bound list with the given root first, then its descendants, and only then
        /// attaches TreeData_ListChanged.
        /// </summary>
        private void CreateTreeData(GroupRequest _gr)
        {
            requestManager.treeData = new BindingList<GroupRequest>();
            requestManager.treeData.Add(_gr);
            Create(_gr);

            // Go ListChanged eventHandler
            requestManager.treeData.ListChanged += TreeData_ListChanged;
        }

        /// <summary>
        /// Loads a tree: the flat list becomes blRequest, treeData is rebuilt from the root, and
        /// the TreeList shows the hierarchy through the Id and ParentId fields.
        /// </summary>
        public void CreateRequestTreeMap(GroupRequest _gr, BindingList<GroupRequest> bl)
        {
            requestManager.blRequest = bl;
            CreateTreeData(_gr);

            treeList.DataSource = requestManager.treeData;
            treeList.KeyFieldName = "Id";
            treeList.ParentFieldName = "ParentId";
            treeList.ExpandAll();
            AddButtonToLibraryColumn();
        }

        /// <summary>
        /// Gives the Library column (index 1, after Name in the designer's column order) a button
        /// editor on every request except devices, which get no editor; the button is always drawn.
        /// Each call adds another repository item and another editor-selection handler.
        /// </summary>
        private void AddButtonToLibraryColumn()
        {
            RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit();
            buttonEdit.Buttons[0].Caption = "Library";
            buttonEdit.ButtonClick += ButtonEdit_ButtonClick;


            TreeListColumn column = treeList.Columns[1];

            if (column != null)
            {
                treeList.RepositoryItems.Add(buttonEdit);
                treeList.CustomNodeCellEdit += delegate (object sender, GetCustomNodeCellEditEventArgs e)
                {
                    if (e.Column.Caption == "Library")
                    {
                        GroupRequest req = (GroupRequest)treeList.GetDataRecordByNode(e.Node);
                        if (req != null && req.Type != (int)PartType.kRequestDev)
                        {
                            e.RepositoryItem = buttonEdit;
                        }
                        else
                        {
                            e.RepositoryItem = null;
                        }
                    }
                };

                column.OptionsColumn.AllowEdit = true;
                column.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            }
        }

        /// <summary>
        /// The Library button's action: for a connector it opens the library drawing tool in
        /// connector mode, unless DrawHelper already has one open; for every other kind it starts a
        /// symbol change of the same kind through ChangeRequestSymbol.
        /// </summary>
        private void ButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            TreeListNode tn = treeList.FocusedNode;

            if (tn != null)
            {
                GroupRequest gr = (GroupRequest)treeList.GetDataRecordByNode(tn);
                if (gr.Type == (int)PartType.kRequestConn)
                {
                    if (DrawHelper.Instance.Ldt != null) return;

                    ldt = new LibraryDrawTool(app, design, gr, requestManager.treeData);
                    DrawHelper.Instance.Initialize(app, design, null, ldt);
                    ldt.Do(EntityType.kEntRootConnector);
                    // Sets the tool's close flag and makes its type box read-only.
                    ldt.pls.closeFlag = true;
                    ldt.pls.boxType.ReadOnly = true;
                    LibraryDrawTool picking = ldt; // the picked connector part and its pins become the request's
                    ldt.pls.Gv.DoubleClick += (s, a) => { gr.LibraryId = picking.pls.SelectLibraryId; gr.PartNumber = picking.pls.SelectLibraryPartNumber; picking.GetRequestPinName(); picking.UpdateGroupRequestData(); };
                } else
                {
                    changeRequest = gr;
                    ChangeRequestSymbol((PartType)changeRequest.Type);

                }
            }
        }
        #endregion

        #region Clear
        public void NodeClear()
        {
            treeList.Nodes.Clear();
        }
        #endregion

        #region PinMapGridControl Setter/Refresher
        /// <summary>
        /// Rebuilds the pin grid for one request: a new table with the three info columns, named
        /// with the request Id, bound to the grid, with a memo editor on END_INFO so multi-line
        /// target lists wrap. Each call replaces the grid's data source.
        /// </summary>
        public void SetPinMapGridControl(GroupRequest gr)
        {
            System.Data.DataTable table = new DataTable();
            table.Columns.Add(PIN_INFO);
            table.Columns.Add(START_INFO);
            table.Columns.Add(END_INFO);
            table.TableName = gr.Id;

            Gc.DataSource = table;

            RepositoryItemMemoEdit repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            Gv.Columns[END_INFO].ColumnEdit = repositoryItemMemoEdit1;
            DataTable dataTable = Gc.DataSource as DataTable;
            
                
            // _gr(Focusedgroup), _Parent(parent)
            RowAdd(dataTable, gr);

        }

        /// <summary>
        /// Adds one row per pin name of the request. START_INFO shows the parent and the parent pin
        /// mapped into this pin, as "Module 1 (P3)" for parent "Module 1" and pin "P3"; END_INFO
        /// lists where this pin leads. The parent is taken from blRequest by ParentId.
        /// </summary>
        private void RowAdd(DataTable dataTable, GroupRequest gr)
        {
            // Current Group gr(_gr)
            DataRow row;
            Dictionary<string, string> requestPinName = gr.PinName;
            GroupRequest parent = requestManager.blRequest.FirstOrDefault(x => x.Id == gr.ParentId);

            foreach (var pin in requestPinName)
            {
                // 1. Binding data from Model GroupRequest to View GridControl
                List<PinMap> test = gr.PinRequest.Where(x => x.FromName == pin.Key).ToList();
                // A pin whose first outgoing map belongs to another request, as happens for
                // members of a shared group, gets no row here.
                if (test.Count != 0)
                {
                    if ((test.First()).FromRequestId != gr.Id) continue;
                }

                row = dataTable.NewRow();
                row[PIN_INFO] = pin.Key;


                PinMap targetPinRequest = parent.PinRequest.FirstOrDefault(x => x.ToName == pin.Key && x.ToRequestId == gr.Id);

                if (targetPinRequest != null)
                    row[START_INFO] = string.Format("{0} ({1})", parent.Name, targetPinRequest.FromName);


                string appendRow = string.Empty;

                //2. Show Data With Read-Only Cell Kind (Arrangement Information)
                appendRow = GetRequestPinList(test);

                row[END_INFO] = appendRow;

                dataTable.Rows.Add(row);
            }

            Gc.RefreshDataSource();
        }

        /// <summary>
        /// Formats pin maps as target name with pins in brackets, one target per line: maps are
        /// sorted by target Id then pin name, and a new group starts whenever the target name
        /// changes. Example: maps to "R1" pins "2" and "1" and to "R2" pin "5" give "R1(1,2)", a
        /// line break, then "R2(5)". Targets missing from blRequest are skipped, and an empty or
        /// null list gives an empty string.
        /// </summary>
        private string GetRequestPinList(List<PinMap> pinList)
        {
            if (pinList == null || pinList.Count == 0) return string.Empty;

            var orderByPinList = pinList.OrderBy(x => x.ToRequestId).ThenBy(x => x.ToName).ToList();
            StringBuilder appendString = new StringBuilder();
            string tempParent = string.Empty;
            foreach (PinMap pinRequest in orderByPinList)
            {
                GroupRequest request =
                    requestManager.blRequest.FirstOrDefault(x => x.Id == pinRequest.ToRequestId);
                if (request == null) continue;

                if (tempParent != request.Name)
                {
                    if (!String.IsNullOrEmpty(tempParent))
                    {
                        appendString.AppendLine(")");
                    }

                    tempParent = request.Name;
                    appendString.Append(tempParent + "(" + pinRequest.ToName);
                }
                else
                {
                    appendString.Append("," + pinRequest.ToName);
                }
            }
            if (appendString.Length > 0)
                appendString.Append(")");
            return appendString.ToString();
        }

        /// <summary>
        /// Ignores row handles outside 0 to RowCount - 1, such as the negative handles of group or
        /// new rows.
        /// </summary>
        private void ChangeCellValue(int rowIndex, string columnName, object newValue)
        {
            if (rowIndex >= 0 && rowIndex < Gv.RowCount)
            {
                Gv.SetRowCellValue(rowIndex, columnName, newValue);
            }
        }

        /// <summary>
        /// Detaches the grid from its table so the pin grid shows nothing.
        /// </summary>
        public void RefreshPinMapDataSource()
        {
            Gc.DataSource = null;
            Gc.RefreshDataSource();
        }
        #endregion

        #region SetSharedListOrder
        /// <summary>
        /// Splits the requests into sheet-sized groups for creation. treeData is copied item by
        /// item into fakeTreeData, so new shared ids and re-parenting here don't touch the edited
        /// tree. Connector, invisible connector and device requests join the current group; each
        /// symbol adds its height plus 15 and its connector height to a running sum, and when the
        /// sum passes the sheet width minus 50 a new group is started. Every group is then
        /// re-parented so it holds a tree of its own.
        /// </summary>
        private List<BindingList<GroupRequest>> SplitSymbolLocation()
        {
            int symbolItemHeightSum = 0;

            #region Set & Split

            BindingList<GroupRequest> containerList = new BindingList<GroupRequest>();
            requestManager.groupBlRequest = new List<BindingList<GroupRequest>>();
            requestManager.dataList = new RequestDataList();

            // 기존에 작성되었던 treeData를 담을 fakeTreeData 생성
            List<GroupRequest> copyOfGroupRequests = requestManager.treeData.Select(item => item.Copy()).ToList();
            requestManager.fakeTreeData = new BindingList<GroupRequest>(copyOfGroupRequests);

            #region Shared Request
            List<GroupRequest> sharedConnList = new List<GroupRequest>();

            foreach (GroupRequest requestItem in requestManager.treeData)
            {
                if (requestItem.Type != (int)PartType.kRequestConn || !requestItem.Shared)
                    continue;
                if (sharedConnList.Contains(requestItem))
                    continue;

                //같은 sharedEntityId를 가진 Coonnector 조회
                var connWithSameId =
                    requestManager.fakeTreeData.Where(
                        x => x.SharedEntityId == requestItem.SharedEntityId);

                // Each shared group gets one new id, given to every copy that had the old
                // SharedEntityId.
                string newEnt = Generator.NewId();

                connWithSameId.ToList().ForEach(x => x.SharedEntityId = newEnt);

                sharedConnList.AddRange(connWithSameId);
            }
            #endregion

            requestManager.groupBlRequest.Add(containerList);

            // Loads symbol data into the new dataList; heights below come from it.
            SetSymbolLibraryList();
            #endregion

            PointD fp = new PointD();

            Point cp = new Point(0, (int)design.Sheet.Height);
            ViewUtil.ConvertToCadCoord(design.Presentor.View, cp, ref fp);

            // SheetSize
            // 실제측정 기준 50px 한칸 변경
            int maxX = (int)(design.Sheet.Width - 50);

            // Example with a budget of 500: heights 200 and 250 give sums 215 and 480 in one
            // group; a next symbol of 100 gives 595, so a new group starts with sum 115.
            foreach (GroupRequest r in requestManager.fakeTreeData)
            {
                switch (r.Type)
                {
                    case (int)PartType.kRequestConn:
                    case (int)PartType.kRequestInvisibleConn:
                    case (int)PartType.kRequestDev:
                        containerList.Add(r);
                        continue;
                }

                SymbolData _symbol = requestManager.dataList.GetSymbolData(r.Id);
                int symbolHeight = (int)_symbol.LBfc.DocumentArea.ToRectangle2D.Height;

                symbolItemHeightSum += symbolHeight + 15;
                symbolItemHeightSum += ChildConnectorHeights(r);

                // 심볼 한개의 크기가 SheetSize보다 클 경우 문제발생 if (maxX)
                if (symbolItemHeightSum > maxX)
                {
                    // The new group's sum starts from this symbol alone, and its connector and
                    // device ancestors are pulled in before it by ComposeBasicUnit.
                    symbolItemHeightSum = symbolHeight + 15;
                    containerList = new BindingList<GroupRequest>();
                    requestManager.groupBlRequest.Add(containerList);
                    ComposeBasicUnit(r, ref containerList);
                }

                containerList.Add(r);
            }
            
            foreach (BindingList<GroupRequest> blg in requestManager.groupBlRequest)
            {
                FixNewParentId(blg);
            }

            return requestManager.groupBlRequest;
        }

        /// <summary>
        /// Walks from a symbol up to its device root, adding each connector, invisible connector
        /// and the device to the group, skipping symbol ancestors. A connector ancestor found in
        /// any group already built is marked shared with a new id, so nets can join the split
        /// groups later. The group is then sorted by numeric Type.
        /// </summary>
        private void ComposeBasicUnit(GroupRequest _gr, ref BindingList<GroupRequest> _blg)
        {
            int type = _gr.Type;
            GroupRequest req = _gr;

            while (type != (int)PartType.kRequestDev)
            {
                var parent =
                    requestManager.fakeTreeData.FirstOrDefault(x => x.Id == req.ParentId);
                type = parent.Type;

                switch (type)
                {
                    case (int)PartType.kRequestConn:
                    case (int)PartType.kRequestInvisibleConn:
                    case (int)PartType.kRequestDev:
                        if (parent.Type == (int)PartType.kRequestConn)
                        {
                            var group =
                                requestManager.groupBlRequest.SelectMany(bl => bl)
                                    .FirstOrDefault(gr => gr.Id == parent.Id);
                            var sharedId = Generator.NewId();
                            SetShared(group, sharedId);
                            SetShared(parent, sharedId);
                            // Reassigned, not appended to, so after the split it holds the pair
                            // from the last connector ancestor found.
                            tempSharedList = new List<GroupRequest> { group, parent };
                        }
                        _blg.Add(parent);
                        break;
                }

                req = parent;
            }
            if (_blg.Count != 0)
            {
                BindingList<GroupRequest> orderByType = new BindingList<GroupRequest>(_blg.OrderBy(x => x.Type).ToList());
                _blg.Clear();
                foreach (GroupRequest item in orderByType)
                {
                    _blg.Add(item);
                }
            }
        }

        /// <summary>
        /// Gives each non-device request whose parent is outside its group the nearest connector
        /// ancestor as its new parent, adding itself to that connector's children. The walk up
        /// fakeTreeData is capped at its item count.
        /// </summary>
        private void FixNewParentId(BindingList<GroupRequest> _blg)
        {
            foreach (GroupRequest gr in _blg)
            {
                if (gr.Type == (int)PartType.kRequestDev) continue;

                // 1. Parent ID가 현재 그룹에서 찾고있는 경우
                GroupRequest parent = _blg.FirstOrDefault(x => x.Id == gr.ParentId);

                if (parent != null) continue; // Parent가 현 Group에서 찾았을 경우.

                int loopCnt = 0;
                string parentId = gr.ParentId;
                while (loopCnt++ < requestManager.fakeTreeData.Count)
                {
                    var foundParent =
                        requestManager.fakeTreeData.FirstOrDefault(x => x.Id == parentId);

                    if (foundParent.Type == (int)PartType.kRequestConn)
                    {
                        parent = foundParent;
                        break;
                    }

                    parentId = foundParent.ParentId;
                }


                parent.AddChildId(gr.Id);
                gr.ParentId = parent.Id;
            }
        }

        /// <summary>
        /// Marks the request shared under the given id; with no id the SharedEntityId becomes null.
        /// </summary>
        private void SetShared(GroupRequest _gr, string newId = null)
        {
            _gr.SharedEntityId = newId;
            _gr.Shared = true;
        }


        #endregion

        /// <summary>
        /// The designer's execute button runs the same as the Run menu item.
        /// </summary>
        private void btn_Execute_Click(object sender, EventArgs e)
        {
            ExecuteFucntion();
        }
        #endregion




    }
}
