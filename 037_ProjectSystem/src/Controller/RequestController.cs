/*
 * Turns a tree of group requests into schematic objects on the current design, driven by three
 * events from the request panel. Symbol selection shows a modal symbol tree with a preview and
 * fills the caller's UnitRequest with the library id, name and pin names of the chosen symbol.
 * Symbol creation walks the group tree from its root with a stack, placing connectors and device
 * symbols, then the enclosing device, then the deferred outgoing connectors, then connector pins
 * for each pin map. Net creation looks up the pin figures registered during symbol creation in the
 * shared RequestDataList and draws a net or wire between each pair. Symbol creation sets rdl, so
 * it must run before net creation. Both handlers diff the hit-testable figures before and after
 * and append the new ones to requestManager.figureList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using LocalizationPackage;

using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Mathmatics;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraSplashScreen;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Foundation;
// using CircuitDesignPackage.GraphicsConfig; (no file declares this namespace)

using CircuitDesignPresentor;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.EntityAction; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;

using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPackage.Manager;
using CircuitDesignCommands;
using Localization;
using PanelUI.ProjectMgr;
using System.Collections;
using DevExpress.XtraEditors;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.Helper;
// using Lemonade.Collections; (no file declares this namespace)
using NetDataPkg;
using CommPackage;
using CircuitDesignPresentor.Network;
using AccessConfigService;
using MongoDB.Bson;
using Ionic.Zip;

namespace ProjectSystem.Controller
{
    public class RequestController
    {
        /// <summary>
        /// Supplies the localizer read in RequestInitialize and the symbol tree whose hit node
        /// gates ShowPreview.
        /// </summary>
        private IApp app;
        /// <summary>
        /// Replaced by each handler; Grid and Tor read design.Sheet, so every placement helper
        /// needs it set first.
        /// </summary>
        private ICircuitDesign design;
        /// <summary>
        /// Keyed by group request id and filled as device symbols are placed; CreateOutConnector
        /// reads the parent's entry to find the height of an outgoing connector.
        /// </summary>
        private Dictionary<string, BasicFigureContainer> symbolCollection;
        /// <summary>
        /// Raises the three events and carries run state: startPoint for split placement,
        /// splitListCount, the Error flag and requestNetList.
        /// </summary>
        private PnlRequest pnlRequest;
        /// <summary>
        /// Built on first showing and set to null when the dialog closes, so each showing gets a
        /// fresh panel with fresh tree handlers.
        /// </summary>
        private PnlSymbol pnlSymbol;

        private const int Margin = 15;

        /// <summary>
        /// Tree inside pnlSymbol; its record columns are read by index in Tl_DoubleClick.
        /// </summary>
        private DevxSymbolMainTree tl;
        /// <summary>
        /// Modal dialog for the current showing; Tl_DoubleClick closes it once a usable node is
        /// picked.
        /// </summary>
        private Form frmSymbol;
        /// <summary>
        /// Set only in RequestInitialize, which runs at the start of each symbol selector showing.
        /// </summary>
        private MenuLocalizer lcz;

        /* request model Tree (list) (심볼 모드 트리) */
        private BindingList<GroupRequest> groups;

        /// <summary>
        /// A connector under a non-power parent is added here on first placement and drawn only
        /// when CreateOutConnector calls CreateRequestObject for it a second time.
        /// </summary>
        BindingList<UnitRequest> outConnector; // 심볼이 그려지고 난 후 커넥터를 생성하기 위한 LIST
        /// <summary>
        /// Holds SymbolMinY at deferral time; CreateOutConnector overwrites it with the connector's
        /// own corner Y during the second placement.
        /// </summary>
        private Dictionary<UnitRequest, double> outConnectorHeightValue = new Dictionary<UnitRequest, double>(); // SYMBOL HEIGHTPOINT VALUE SAVE (아웃커넥터 생성시 사용)
        /// <summary>
        /// Taken from requestManager.dataList in the symbol handler; holds the pin collection,
        /// per-request symbol data and the shared device entity used across split runs.
        /// </summary>
        RequestDataList rdl;
        /// <summary>
        /// Singleton, so DicEntity and UsePinRequest keep their contents between runs;
        /// UsePinRequest stops a pin map from creating pins twice.
        /// </summary>
        RequestCreateHelper rch;

        /// <summary>
        /// Project cache for design.Project, refreshed on each symbol run and passed to pin
        /// creation.
        /// </summary>
        CacheProjectManager _cpm;

        /* SYMBOL ADJUST */
        ZenbeNex.CadControl symbolCadControl;
        /// <summary>
        /// Maps a pin FromName to a column point for the net tool; rebuilt for each group request
        /// during net creation.
        /// </summary>
        Dictionary<string, PointD> centerPoint;
        /// <summary>
        /// Selection result; empty after the dialog closes means no symbol was picked.
        /// </summary>
        string lib;
        string name;

        /// <summary>
        /// Horizontal offset between a connector pin and the matching pin on the connector's
        /// parent, used both to place pins and to match them.
        /// </summary>
        private int ConnWidth = CircuitDesignPackage.RequestObjectInfo.ConnWidth;
        private string debugMsg = string.Empty;

        // 이어서 PIN 연결시
        private bool splitMode = false;

        /// <summary>
        /// Records the FromName of the map whose net is being drawn.
        /// </summary>
        private string pinFromName;

        /// <summary>
        /// Optional in the constructor, but both creation handlers read dataList and figureList
        /// from it, so they need it non-null.
        /// </summary>
        IRequestManager requestManager;

        /// <summary>
        /// 결선 생성시 결선에서 사용되는 PIN이 이미존재할 경우 더이상 PIN을 생성하지 않도록 하기위한 flag
        /// </summary>
        private bool pinExist = false;

        /// <summary>
        /// Only stores the collaborators and subscribes to the panel's selector, create and
        /// create-net events; no design is known until a handler runs.
        /// </summary>
        public RequestController(IApp _app, PnlRequest _pnl, IRequestManager _irm = null)
        {
            pnlRequest = _pnl;
            app = _app;
            requestManager = _irm;

            pnlRequest.symbolSelectorHandler += new PnlRequest.SymbolSelectorHandler(Pnl_symbolSelectorHandler);
            // "Create" Button event
            pnlRequest.symbolCreatorHandler += new PnlRequest.SymbolCreatorHandler(PnlRequest_symbolCreatorHandler);
            // "Create net" Button event
            pnlRequest.netCreatorHandler += new PnlRequest.NetCreatorHandler(PnlRequest_netCreatorHandler);
        }

        /// <summary>
        /// Clears the previous selection so an unchanged lib after the dialog means nothing was
        /// chosen.
        /// </summary>
        public void RequestInitialize()
        {
            lib = string.Empty;
            name = string.Empty;
            lcz = app.Localizer;
        }

        /// <summary>
        ///  "Symbol Selector" Button event call back
        /// </summary>
        public void Pnl_symbolSelectorHandler(CircuitDesignPackage.Document.ICircuitDesign _design, PartType partType, ref UnitRequest req)
        {
            // req is forwarded by ref, so the fields written after the dialog closes reach the
            // panel's own request object.
            ShowSymbolSelectorForm(_design, partType, ref req);
        }

        /// <summary>
        /// Shows the selector modally and, only if a symbol was picked, resets the request's pin
        /// data and fills library id, name, type and pin count.
        /// </summary>
        private void ShowSymbolSelectorForm(CircuitDesignPackage.Document.ICircuitDesign _design, PartType partType, ref UnitRequest req)
        {
            RequestInitialize();
            design = _design;
            // partType is applied only to a new panel and only when it is not Undefined; a panel
            // created earlier keeps its type.
            if (pnlSymbol == null)
            {
                pnlSymbol = new PnlSymbol();
                if (partType != PartType.Undefined)
                    pnlSymbol.PartType = partType;

                pnlSymbol.Localize(app as AboveApp);
                symbolCadControl = pnlSymbol.symCadcontrol;
                tl = pnlSymbol.GetTree();
                // Handlers are attached once per panel instance, which matches the panel's
                // lifetime of a single showing.
                tl.DoubleClick += new EventHandler(Tl_DoubleClick);
                tl.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(tl_FocusedNodeChanged);
            }

            // Centers on the screen holding the cursor: a 1920x1040 working area at (0,0) and an
            // 800x600 form give location (560,220).
            Screen scr = Screen.FromPoint(Cursor.Position);
            Rectangle ScreenSize = scr.WorkingArea;

            frmSymbol = new Form
            {
                Text = lcz.GetCaption(MenuStrings.SymbolSelector),
                TopLevel = true,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ClientSize = pnlSymbol.Size,
                StartPosition = FormStartPosition.Manual
            };

            if (frmSymbol == null) return;

            frmSymbol.Location = new System.Drawing.Point(
                ScreenSize.Left + (ScreenSize.Width - frmSymbol.Width) / 2,
                ScreenSize.Top + (ScreenSize.Height - frmSymbol.Height) / 2);

            frmSymbol.Controls.Add(pnlSymbol);
            frmSymbol.FormClosed += new FormClosedEventHandler(FrmSymbol_FormClosed);
            frmSymbol.TopMost = true;
            // Blocks until the form closes, either from Tl_DoubleClick after lib and name are set
            // or by the user.
            frmSymbol.ShowDialog();

            // The closed form is dropped so the next showing builds a new one.
            frmSymbol = null;
            // Lib이 없는 상태 = 선택하지않고 종료할경우
            if (string.IsNullOrEmpty(lib)) return;

            // Fresh pin containers replace any data from an earlier pick before GetPinCount fills
            // them.
            req.PinName = new Dictionary<string, string>();
            req.NumOfPinCreated = 0;
            req.PinRequest = new List<PinMap>();
            req.LibraryId = lib;
            req.Name = name;
            // The part type is stored as its integer code.
            req.Type = (int)partType;

            // !!! Self Define Symbol이 아닐경우에만 PIN COUNT DIC에 추가
            if (!string.IsNullOrEmpty(req.LibraryId))
                req.NumOfPinCreated = GetPinCount(req);
        }

        /// <summary>
        /// Each focus change redraws the preview for the newly focused node.
        /// </summary>
        private void tl_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            ShowPreview();
        }

        private void Tl_DoubleClick(object sender, EventArgs e)
        {

            // Hit-tests at the mouse position converted to tree client coordinates; a double click
            // on empty space does nothing.
            TreeListHitInfo hi = tl.CalcHitInfo(tl.PointToClient(System.Windows.Forms.Control.MousePosition));
            if (hi.Node != null)
            {

                TreeListNode node = hi.Node;
                // Column 0 of the record is used as library id, column 1 as the name and column 4
                // as the node type.
                ArrayList records = tl.GetDataRecordByNode(node) as ArrayList;
                string libraryId = records[0].ToString();

                // A root node is ignored and the dialog stays open.
                if (hi.Node == hi.Node.RootNode)
                {
                    return;
                }


                string nodeType = records[4].ToString();
                // For connector nodes only the part before the first '/' is kept, and the pick is
                // accepted only if the part library cache has a row for it.
                if (nodeType == "Connector")
                {
                    libraryId = libraryId.Split('/').First();
                    var dtDetailSource = MemCachedPartLib.LstDtDr(libraryId);
                    if (dtDetailSource == null) return;
                }

                // name and lib are written before the form closes so ShowSymbolSelectorForm sees
                // them after ShowDialog returns.
                name = records[1].ToString();

                lib = libraryId;
                // The parent node's column 0 is looked up as a schematic document id in the
                // project database.
                ArrayList r = tl.GetDataRecordByNode(hi.Node.ParentNode) as ArrayList;
                string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Project.ToString());
                CircuitDesignPackage.Document.SymbolDocument pjt = NetObjGetter.FindDocument<CircuitDesignPackage.Document.SymbolDocument>(dbName, CollectionNames.SCHM, r[0].ToString());
                // If that document lists the library id, lib becomes "libraryId/parentId"; for
                // "L7" under parent "P2" lib is "L7/P2", and GetPinCount then looks up "P2", the
                // last segment.
                if (pjt != null && pjt.LibraryIds.ContainsKey(libraryId.Split('/').First().ToString()))
                {
                    lib = string.Format("{0}/{1}", libraryId.Split('/').First(), r[0]);
                }
                // Closing returns control to ShowDialog in ShowSymbolSelectorForm.
                frmSymbol.Close();
            }
        }

        /// <summary>
        /// Drops the panel so the next showing creates and wires a new one.
        /// </summary>
        private void FrmSymbol_FormClosed(object sender, FormClosedEventArgs e)
        {
            pnlSymbol = null;
        }

        /// <summary>
        /// Returns the group name, or the name with "(1)", "(2)" and so on appended. The first
        /// candidate is chosen that is in none of the plug, connector or jack name maps and that no
        /// created entity already uses. The suffix is tried when the plain name clashes with a map
        /// entry or a created entity.
        /// </summary>
        private string ChangeDuplicateConnector(CircuitDesignPackage.Document.ObjectCreationManager _ocm, GroupRequest _gr)
        {
            // The group name is the first candidate; only clashes lead to numbered suffixes.
            string newName = _gr.Name;
            // With no creation manager the name is empty, and GetLogicRequestEntity uses that
            // empty name.
            if (_ocm == null) return string.Empty;
            var plug = _ocm.CreationInfos[EntityType.Plug].NameToEntityInfoMap;
            var conn = _ocm.CreationInfos[EntityType.Connector].NameToEntityInfoMap;
            var jack = _ocm.CreationInfos[EntityType.Jack].NameToEntityInfoMap;
            // Entities already created by the helper also count as clashes.
            ICollection<ICircuitEntity> usageEntities = rch.DicEntity.Values;

            // Example: "J1" and "J1(1)" are both in the plug map, so the loop tries "J1(1)" and
            // returns "J1(2)".
            int num = 1;

            while (IsNameInUse(newName))
            {
                newName = string.Format("{0}({1})", _gr.Name, num++);
            }
            return newName;

            // CheckDuplicateConnector returns false on a match, hence the negation.
            bool IsNameInUse(string candidate)
            {
                return plug.ContainsKey(candidate) || conn.ContainsKey(candidate) || jack.ContainsKey(candidate)
                    || !CheckDuplicateConnector(usageEntities, candidate);
            }
        }

        /// <summary>
        /// Returns false as soon as any entity's first schematic record resolves to an entity pack
        /// with the given name, and true otherwise, including for an empty collection.
        /// </summary>
        private bool CheckDuplicateConnector(ICollection<ICircuitEntity> uEnt, string _sharedConn)
        {
            bool result = true;
            foreach (ICircuitEntity ice in uEnt)
            {
                // First is used, so each entity must have at least one schematic record.
                List<SchmConn> scl = FindQueries.Schms(design, ice.Id);
                EntityPack ep = FindQueries.EntityBySchmId<EntityPack>(design, scl.First().Id);
                bool sharedCheck = _sharedConn == ep.Name;
                if (sharedCheck)
                {
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Zooms the main view in step by step until the visible width is at most 449 world units.
        /// </summary>
        private void SetCadView()
        {
            ZenbeNex.CadControl cc = (design.Presentor.View as ZenbeNex.CadControl);
            IViewHandler vHandler = design.Presentor.View.ViewHandler;
            // The loop ends only because each ZoomIn narrows MaxX minus MinX.
            while (true)
            {
                double width = vHandler.MaxX - vHandler.MinX;
                // 네트 draw 여백을 위하여 450
                if (width > 449)
                    cc.ZoomIn();
                else
                    break;
            }
        }

        /// <summary>
        ///  "Make Symbol" Button event call back
        /// </summary>
        private void PnlRequest_symbolCreatorHandler(ICircuitDesign _design, BindingList<GroupRequest> gr, GroupRequest r = null)
        {
            // Snapshot of the figures present before the run, diffed at the end to find what this
            // run created.
            List<IFigure> originalFigures;

            design = _design;
            List<PointD> realPoint = new List<PointD>();
            this.groups = gr;
            // Layout state shared by every placement step of the run; the split constructor starts
            // it from the panel's saved start point.
            RequestObjectInfo roi = new RequestObjectInfo(_design);
            rdl = requestManager.dataList;
            rch = RequestCreateHelper.Instance;

            // A nonzero saved start point means a continued placement: layout resumes there, and
            // CreateRequestObject skips Unknown and Power requests.
            if (pnlRequest.startPoint != 0)
            {
                roi = new RequestObjectInfo(_design, pnlRequest.startPoint);
                splitMode = true;
            }
            else
                splitMode = false;

            PointD startPoint = roi.StartSymbolPoint;

            // Refreshed per run because pins are created against the current project.
            _cpm = CacheProjectManager.FromMemory(design.Project);
            // Per-run collections are reset here, so deferred connectors and placed symbols never
            // carry over between runs.
            outConnector = new BindingList<UnitRequest>();
            symbolCollection = new Dictionary<string, BasicFigureContainer>();
            outConnectorHeightValue = new Dictionary<UnitRequest, double>();

            // Only a root group request, one with no ParentId, can start a run; a child or null
            // request sets the panel error.
            if (r == null || !string.IsNullOrEmpty(r.ParentId))
            {
                pnlRequest.Error = true;
                return;
            }

            // Finds the entry in groups matching r, so later mutations apply to the list's own
            // object.
            r = groups.FirstOrDefault(x => x == r);

            design.Presentor.SelectionService.ClearAllSelections();
            if (design.Presentor.FigureContainer == null)
            {
                MessageBox.Show("Error : FigureContailer=null");
                pnlRequest.Error = true;
                return;
            }
            else
                originalFigures = design.Presentor.FigureContainer.HitTestableFigures.ToList();

            var sharedEntity = groups.Where(x => string.IsNullOrEmpty(x.SharedEntityId) && x.Shared);

            // Places the whole tree under r; only a duplicate connector name stops the walk early.
            Error err = CreateAndSearch(r, startPoint, roi);
            if (err == Error.DuplicateConnectorName)
            {
                SplashScreen(); // XtraMessageBox die시 이전창확인을 못하므로 EXCEPTION발생시 SPLASHSCREEN을 강제로 닫아줌
                XtraMessageBox.Show(lcz.GetCaption(MenuStrings.DuplicateName) + "( Connector )");
                pnlRequest.Error = true;
            }
            else if (err != Error.None)
            {
                SplashScreen(); // XtraMessageBox die시 이전창확인을 못하므로 EXCEPTION발생시 SPLASHSCREEN을 강제로 닫아줌
                XtraMessageBox.Show("UNKNOWN");
            }
            else
            {
                // The device is drawn after every symbol and connector so roi.MaxX, ConnectorMinY
                // and SymbolMinY already cover them all.
                CreateRequestDevice(roi);

                // The next split run starts right of this device: EndDevicePoint.X 900 plus a
                // SplitWidthMargin of 60 saves 960.
                pnlRequest.startPoint = roi.EndDevicePoint.X + roi.SplitWidthMargin;
                CreateOutConnector(ref startPoint, ref roi, outConnector);
                _design.Presentor.View.RenderAll();

                // Pins are created only after rendering, because pin placement reads the connector
                // figures' fit boxes.
                foreach (GroupRequest _ur in groups)
                {
                    // Groups with no pin maps are skipped unless they are request connectors.
                    bool tempType = _ur.PinRequest.Count == 0;
                    bool tempIsConn = _ur.Type != (int)PartType.kRequestConn;
                    if ((tempType) && (tempIsConn))
                        continue;
                    foreach (PinMap _pinMap in _ur.PinRequest)
                    {
                        pinExist = false;
                        // Only maps whose source is this group are handled, so each map is
                        // processed once, from its source side.
                        if (_pinMap.FromRequestId != _ur.Id) continue;
                        // Shared Connector의 경우 이미 CONNECTOR의 PIN이 존재 할 수 있으므로 PIN이 존재하는 확인한다.
                        if (_ur.SharedEntityId != string.Empty)
                        {
                            // For a shared connector, a pin whose label already equals FromName is
                            // reused: pinExist stops a new pin, and FromId is copied from the
                            // first map with that FromName.
                            var shareScl = FindQueries.Schms(design, _ur.SharedEntityId).First();
                            if (shareScl != null)
                            {
                                var sharedFigure = FindFigure(CircuitLayerCategory.Component.ToString(), shareScl.Id);
                                if (sharedFigure != null)
                                {
                                    var shareDevSchm = FindQueries.Schm(design, sharedFigure.UniqueName);
                                    List<string> shareChildList = new List<string>(shareDevSchm.ChildIds.Values);
                                    // PIN & PIN TEXT
                                    foreach (string shareChildId in shareChildList)
                                    {
                                        SchmConn shareDevChildSchm = FindQueries.Schm(design, shareChildId);
                                        // The last follow-text of a pin record is used as its
                                        // label figure.
                                        string shareDevChildTextId = shareDevChildSchm.FollowTexts.Last().Value;
                                        IFigure pinTxtFigure = FindFigure(CircuitLayerCategory.Annotation.ToString(), shareDevChildTextId);
                                        // Matching is by exact text of the label figure.
                                        if (_pinMap.FromName.ToString() == (pinTxtFigure as BackFillTextFigure).Text)
                                        {
                                            pinExist = true;
                                            var pm = _ur.PinRequest.FirstOrDefault(x => x.FromName == (pinTxtFigure as BackFillTextFigure).Text); ;
                                            _pinMap.FromId = pm.FromId;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Maps pointing at a group not in this list are skipped.
                        GroupRequest toBlock = groups.FirstOrDefault(x => x.Id == _pinMap.ToRequestId);
                        if (toBlock == null) continue;
                        GroupRequest fromBlock = groups.FirstOrDefault(x => x.Id == _pinMap.ToRequestId);

                        // Because rch is a singleton, a map handled in an earlier run is also
                        // skipped.
                        if (rch.UsePinRequest.Contains(_pinMap)) continue;

                        rch.UsePinRequest.Add(_pinMap);

                        // FromRequestObject가 Connector일 경우 PIN을 생성
                        if (_ur.Type == (int)PartType.kRequestConn)
                        {
                            // A connector at the source side gets a pin named after FromName on
                            // its left edge.
                            CreateRequestConnectorPin(_ur, _pinMap, false);
                        }

                        // ToRequestMapping 오브젝트가 커넥터일경우 PIN을 생성
                        if (toBlock != null && toBlock.Type == (int)PartType.kRequestConn)
                        {
                            // A connector at the target side gets a pin on its right edge, except
                            // after a Power source, where the non-target branch with requestType
                            // Power is used instead.
                            bool dir = true;
                            int fromRequestType = _ur.Type;
                            if (_ur.Type == (int)PartType.Power) dir = false;
                            CreateRequestConnectorPin(toBlock, _pinMap, dir, fromRequestType);
                        }
                    }
                }
                _design.Presentor.View.RenderAll();
                gr = groups;
                // The finished group list is added to the panel's net list.
                pnlRequest.requestNetList.Add(gr);

                // Figures not in the start snapshot are the ones this run created.
                var unHitTestedFigures = design.Presentor.FigureContainer.HitTestableFigures;
                var createFigures = unHitTestedFigures.Where(x => !originalFigures.Contains(x)).ToList();
                requestManager.figureList.AddRange(createFigures);

            }
        }

        /// <summary>
        /// Selects and zooms to the device that owns the first pin; if either owner is missing it
        /// instead zooms to the first device symbol whose horizontal span contains the pin's left
        /// edge.
        /// </summary>
        private void ExtensionDevice(IFigure _pin, IFigure _pin2)
        {
            double pinLeft = _pin.FitBox.Left;
            IEnumerable<IFigure> allFigs = design.Presentor.FigureContainer.HitTestableFigures;
            IEnumerable<IFigure> symbolFigs = allFigs.Where(x => x.Category == (int)EntityType.Device);
            IFigure pin1Figure = PinParentFigure(_pin, allFigs);
            IFigure pin2Figure = PinParentFigure(_pin2, allFigs);
            // pin 찾기 부품 찾기 
            design.Presentor.SelectionService.ClearAllSelections();
            // With both owners known, the view zooms to the first owner, then widens until it
            // spans half the second owner's X, then narrows back under 450.
            if (pin1Figure != null && pin2Figure != null)
            {
                IEnumerable<IFigure> selFig = new List<IFigure> { pin1Figure };
                design.Presentor.SelectionService.Selects(selFig);
                if (design.Presentor.SelectionService.SelectionFigures.Count != 0)
                {
                    // 다시 줌 지우고 
                    ZenbeNex.CadControl cc = (design.Presentor.View as ZenbeNex.CadControl);
                    IViewHandler vHandler = design.Presentor.View.ViewHandler;
                    cc.ZoomToFigureArea();
                    // 줌조절 
                    while (true)
                    {
                        // Width is read before ZoomOut, so one extra zoom-out happens after the
                        // threshold is reached.
                        double width = vHandler.MaxX - vHandler.MinX;
                        cc.ZoomOut();
                        //net만큼의 공간이 필요함 
                        if (width >= pin2Figure.FitBox.X / 2)
                        {
                            break;
                        }
                    }
                    // Same narrowing step as SetCadView.
                    while (true)
                    {
                        double width = vHandler.MaxX - vHandler.MinX;
                        // 네트 draw 여백을 위하여 450
                        if (width > 449)
                            cc.ZoomIn();
                        else
                            break;
                    }


                }
            }
            else if (symbolFigs.Count() != 0)
            {
                // Only the first matching device is selected, and the method returns right after.
                foreach (var v in symbolFigs)
                {
                    double fromX = v.FitBox.Left;
                    double toX = v.FitBox.Right;
                    if (pinLeft >= fromX && pinLeft <= toX)
                    {
                        IEnumerable<IFigure> selFig = new List<IFigure> { v };
                        design.Presentor.SelectionService.Selects(selFig);
                        if (design.Presentor.SelectionService.SelectionFigures.Count != 0)
                            (design.Presentor.View as ZenbeNex.CadControl).ZoomToFigureArea();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the device figure that owns a pin, following one extra level when the pin sits
        /// in a device cluster and has a non-empty first inner match id.
        /// </summary>
        private IFigure PinParentFigure(IFigure _pin, IEnumerable<IFigure> hitFigures)
        {
            SchmConn pinConn = FindQueries.Schm(design, _pin.UniqueName);
            SchmConn deviceConn = FindQueries.Schm(design, pinConn.ParentId);
            string pinDev = string.Empty;
            string deviceConnId;

            // 압축된 심볼일 경우 핀 컨테이너는 이중 구조로 구성 되어 있음
            // 이전 핀 컨테이너에서 innerMatch되는 pinContiner의 경우 innerMatchPd를 통해 심볼을 찾아야함
            bool isDeviceCluster = deviceConn.Type == (int)EntityType.Device;
            // In a cluster the pin's own parent is the device record, so the owner is taken from
            // the parent of the inner matched pin instead.
            bool checkPd = pinConn.InnerMatchIds.Any() && !string.IsNullOrEmpty(pinConn.InnerMatchIds.First().Key);
            if (isDeviceCluster && checkPd)
            {
                pinDev = pinConn.InnerMatchIds.First().Key;
                deviceConnId = FindQueries.Schm(design, pinDev).ParentId;
            }
            else
            {
                deviceConnId = pinConn.ParentId;
            }

            SchmConn deviceSchm = FindQueries.Schm(design, deviceConnId);
            // Returns null when the owner has no hit-testable figure.
            IFigure devFigure = hitFigures.FirstOrDefault(x => x.UniqueName == deviceSchm.Id);
            return devFigure;
        }


        /// <summary>
        ///  "Make net" Button event call back
        /// </summary>
        private void PnlRequest_netCreatorHandler(ICircuitDesign _design, BindingList<GroupRequest> gr)
        {
            // Snapshot for the created-figure diff at the end.
            List<IFigure> originalFigures = _design.Presentor.FigureContainer.HitTestableFigures.ToList();
            List<PointD> realPoint = new List<PointD>();

            this.groups = gr;

            // centerPoint is rebuilt per group, so a saved column is shared only among maps of the
            // same group.
            foreach (GroupRequest ur in groups)
            {
                centerPoint = new Dictionary<string, PointD>();
                foreach (PinMap _pinRequest in ur.PinRequest)
                {
                    // Diagnostic output only; a missing pin entry makes pc null, and the resulting
                    // exception is swallowed.
                    try
                    {
                        Console.WriteLine(ur.Name ?? "");
                        DebugHistory.PrintAllFields(_pinRequest);
                        PinCollection pc = rdl.pinCollection.FirstOrDefault(x => x.PinFigure.UniqueName == _pinRequest.FromId);
                        Console.WriteLine("UNIQUENAME: " + pc.PinFigure.UniqueName);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("ERROR PIN");
                    }
                    // With no registered pins nothing can be connected, so the rest of this
                    // group's maps are skipped.
                    if (rdl.pinCollection.Count == 0) break;
                    // A pin figure matches only if both its unique name and its owning request id
                    // equal the map's, so equal pin ids in different requests stay apart.
                    IFigure fromFigure = rdl.pinCollection.FirstOrDefault
                        (x => x.PinFigure.UniqueName == _pinRequest.FromId && x.Ur.Id == _pinRequest.FromRequestId)?.PinFigure;
                    IFigure toFigure = rdl.pinCollection.FirstOrDefault
                        (x => x.PinFigure.UniqueName == _pinRequest.ToId && x.Ur.Id == _pinRequest.ToRequestId)?.PinFigure;

                    // Temp falls back to searching the request's symbol figures by pin name when
                    // the id lookup failed.
                    toFigure = Temp(_design, _pinRequest, toFigure);
                    fromFigure = Temp(_design, _pinRequest, fromFigure, true);
                    if (fromFigure == null || toFigure == null)
                        continue;

                    // CreateNetDraw uses exactly these two points: index 0 is the source center
                    // and index 1 the target center.
                    realPoint.Add(new PointD(fromFigure.FitBox.CenterX, fromFigure.FitBox.CenterY));
                    realPoint.Add(new PointD(toFigure.FitBox.CenterX, toFigure.FitBox.CenterY));

                    // pin group Extension
                    if (DrawHelper.Instance.pinFigure == null) DrawHelper.Instance.pinFigure = new List<HitedInfo>();
                    // Both end pins are appended to the drawing helper's pin list, which keeps
                    // growing across maps and runs.
                    HitedInfo hi = new HitedInfo();
                    hi.Set(fromFigure);
                    DrawHelper.Instance.pinFigure.Add(hi);
                    hi = new HitedInfo();
                    hi.Set(toFigure);
                    DrawHelper.Instance.pinFigure.Add(hi);

                    GroupRequest fromObj = groups.FirstOrDefault(x => x.Id == _pinRequest.FromRequestId);
                    GroupRequest toObj = groups.FirstOrDefault(x => x.Id == _pinRequest.ToRequestId);
                    // Inconnector -> Outconnector 의 경우(전원) 넷생성 경로가 수직으로 생성되어야함
                    bool powerCheck = fromObj.Type == (int)PartType.Power && toObj.Type == (int)PartType.kRequestConn;
                    // A Power source feeding a request connector is drawn as a wire, the other
                    // pairs as nets.
                    if (powerCheck)
                    {
                        CreateNetDraw(realPoint, toFigure, EntityType.Wire, ur, _pinRequest);
                    }
                    else
                    {

                        if (centerPoint.ContainsKey(_pinRequest.FromName))
                        {
                            var vv = centerPoint[_pinRequest.FromName];

                        }


                        // Set just before the draw so it names the map in progress.
                        pinFromName = _pinRequest.FromName;
                        CreateNetDraw(realPoint, toFigure, EntityType.Net, ur, _pinRequest);
                        // Saved after drawing, so the first map with a given FromName draws
                        // without a column and later maps with that FromName get it through
                        // ndt.centerPoint.
                        SaveCenterPoint(ref centerPoint, realPoint, _pinRequest.FromName);
                    }
                    _design.Presentor.View.RenderAll();
                    // A new list per map keeps the next pair at indexes 0 and 1.
                    realPoint = new List<PointD>();
                }
            }

            // Every figure created during net drawing is appended to the request manager's list.
            var unHitTestedFigures = _design.Presentor.FigureContainer.HitTestableFigures;
            var createFigures = unHitTestedFigures.Where(x => !originalFigures.Contains(x)).ToList();
            requestManager.figureList.AddRange(createFigures);
        }

        /// <summary>
        /// Records a column X 10 units right of the source point, at the source Y, once per name;
        /// fewer than two points records nothing.
        /// </summary>
        private void SaveCenterPoint(ref Dictionary<string, PointD> _dic, List<PointD> _pts, string _name)
        {
            if (_pts.Count < 2 || _dic.ContainsKey(_name)) return;
            PointD fromPt = _pts.First();
            PointD toPt = _pts.Last();
            // One unit is taken off when off-grid: source X 100 with grid 10 gives 110 and is
            // kept; source X 103 gives 113, then 112.
            var cPt = _pts[0].X + 10;
            if (cPt % Grid != 0) cPt--;
            PointD column = new PointD(cPt, fromPt.Y);
            _dic.Add(_name, column);
        }


        /// <summary>
        /// Returns the given figure unchanged when non-null; otherwise searches the From or To
        /// request's symbol figures for a pin, returning null if none matches.
        /// </summary>
        private IFigure Temp(ICircuitDesign design, PinMap _pinRequest, IFigure to, bool From = false)
        {
            string requestId = string.Empty;
            string name = string.Empty;
            if (From)
            {
                requestId = _pinRequest.FromRequestId;
                name = _pinRequest.FromName;
            }
            else
            {
                requestId = _pinRequest.ToRequestId;
                name = _pinRequest.ToName;
            }
            // Only pin figures are checked, in LFigures order, against the entity name of their
            // schematic record.
            if (to == null)
            {
                SymbolData sd = rdl.GetSymbolData(requestId);
                if (sd == null) return null;
                List<IFigure> figures = sd.LFigures;
                foreach (IFigure fig in figures)
                {
                    if (fig is CircuitDesignPresentor.ExtendFigure.PinFigure)
                    {
                        string id = fig.UniqueName;
                        SchmConn sc = FindQueries.Schm(design, id);
                        PinEntity pe = FindQueries.EntityBySchmId<PinEntity>(design, sc.Id);
                        // The test is containment: the first pin whose entity name occurs inside
                        // the requested name is returned.
                        if (name.Contains(pe.Name))
                        {
                            to = fig;
                            break;
                        }
                    }
                }
            }
            return to;
        }

        /// <summary>
        /// Toggles the loading splash: closes it if one is open, otherwise shows it.
        /// </summary>
        private void SplashScreen()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            else
                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));
        }

        /// <summary>
        /// Draws a read-only preview of the selected symbol into the selector's CAD control.
        /// </summary>
        private void ShowPreview()
        {
            ZenbeNex.CadControl view = symbolCadControl;
            if (view == null) return;

            TreeListNode hn = app.SymbolTree.HitNode;
            if (hn == null) return;

            // Only third-level tree nodes, SelectedLevel 2, are previewed; other levels leave the
            // last preview in place.
            if (tl.SelectedLevel != 2) return;

            view.FigureContainer.Clear();
            view.View.RenderAll();

            BasicFigureContainer bfc = NetObjGetter.GetSymbolFcBySymbolId(tl.SelectedId);
            if (bfc == null) return;

            // A new container bound to the preview view is filled, so the cached symbol container
            // is not re-bound to it.
            BasicFigureContainer dupBfc = new BasicFigureContainer(view);

            // The figure list is new but holds the same figure objects as the cached container;
            // layers below are also added as the same instances.
            dupBfc.SaveFigures = new List<IFigure>(bfc.DefaultFigures);
            foreach (ILayer ilayer in bfc.Layers)
            {
                if (ilayer.Name == CircuitLayerCategory.Document.ToString())
                {
                    continue;
                }

                else if (ilayer.Name == SymbolLayerCategory.LibAttr.ToString())
                {
                    continue;
                }
                else if (ilayer.Name == SymbolLayerCategory.Figure.ToString())
                {
                    continue;
                }

                dupBfc.Layers.Add(ilayer);
            }

            view.FigureContainer = dupBfc;
            FigureLoaderHelper.InitLayers(view, view.FigureContainer as BasicFigureContainer);

            view.ZoomDocumentArea();

            view.View.RenderAll();

            // Disabling the control blocks mouse editing of the preview.
            view.Enabled = false;
        }

        /// <summary>
        /// Fills req.PinName and returns the pin count, looking the symbol up by the last '/'
        /// segment of the library id.
        /// </summary>
        private int GetPinCount(UnitRequest req)
        {
            // Symbol documents are read from the symbol editor database, not the project database
            // used for selection.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

            string id = req.LibraryId.Split('/').Last();
            SymbolDocument sd = NetObjGetter.FindDocument<SymbolDocument>(dbName, CollectionNames.SymbolDocument, id);

            // Without a symbol document the part library row supplies only a count, and pins are
            // named "1" to "n" with empty ids.
            if (sd == null)
            {
                Pair<System.Data.DataTable, System.Data.DataRow> dtDetailSource = MemCachedPartLib.LstDtDr(req.LibraryId);
                if (dtDetailSource == null) return 0;
                // The seventh column must hold a boxed int; any other value, or a missing row,
                // gives 0 pins.
                var obj = dtDetailSource.SecondItem.ItemArray[6];

                if (obj != null && obj is int)
                {
                    for (int i = 1; i <= (int)obj; i++)
                    {
                        req.PinName.Add(i.ToString(), string.Empty);
                    }
                    // pin name을 받아왓지만 name값이 empty여서 id가 갱신됨..!
                    return (int)obj;
                }
                else return 0;
            }
            // try to find pin container
            int pinCount = 0;
            {
                // Pin and PowerPin entity packs each count once, and their name maps to their id.
                if (sd.EntityMgr.Count != 0)
                {
                    foreach (KeyValuePair<string, ICircuitEntity> kvp in sd.EntityMgr.Entities)
                    {
                        EntityPack pack = kvp.Value as EntityPack;
                        if (pack != null)
                        {
                            if (pack.Type == (int)EntityType.PowerPin
                            || pack.Type == (int)EntityType.Pin)
                            {
                                pinCount += 1;

                                PinEntity pinEntt = pack as PinEntity;
                                // NPin and PPin subtypes get " (-)" or " (+)" appended to the
                                // pack's name in the fetched document before it is used as the
                                // key.
                                if (pinEntt.SubType == (int)EntityType.NPin)
                                {
                                    pack.Name += " (-)";
                                }
                                else if (pinEntt.SubType == (int)EntityType.PPin)
                                {
                                    pack.Name += " (+)";
                                }

                                // Dictionary.Add throws if two pins end with the same name.
                                req.PinName.Add(pack.Name, pack.Id);
                            }
                        }
                    }
                }
                // GET PIN TEXT OR 
                if (pinCount == 0)
                {
                    // Hole numbers are used only when the document has no pin entities.
                    foreach (KeyValuePair<string, CircuitDesignPackage.Foundation.SymbolHoleNumber> kvp in sd.Holes)
                    {
                        pinCount += 1;
                        req.PinName.Add(kvp.Value.Number.ToString(), kvp.Key);
                    }
                }
                return pinCount;
            }
        }


        private Point CenterFormOnScreen()
        {
            Screen scr = Screen.FromControl(pnlSymbol);
            int w = scr.WorkingArea.Width;
            int h = scr.WorkingArea.Height;
            int fw = pnlSymbol.Width;
            int fh = pnlSymbol.Height;
            int x = (w - fw) / 2;
            int y = (h - fh) / 2;
            return new Point(x, y);
        }

        public void ClearSelections()
        {

        }

        /// <summary>
        /// Returns one OutConnectorMarginValue for every other recorded connector with exactly the
        /// same height.
        /// </summary>
        private int AdjustConnectorHeightPoint(UnitRequest _ur)
        {
            int tempVal = 0;
            double height = outConnectorHeightValue[_ur];

            foreach (KeyValuePair<UnitRequest, double> kvp in outConnectorHeightValue)
            {
                // Example: A and B recorded at 300, C at 450; A and B each get one margin, C gets
                // none.
                if (kvp.Value != height || kvp.Key == _ur) continue;
                // 헤이트값이 같으므로 Connector가 겹치는문제가 발생하므로 조정해줌
                tempVal += RequestObjectInfo.OutConnectorMarginValue;
            }
            return tempVal;
        }

        /// <summary>
        /// Draws the deferred outgoing connectors at the device's right edge, each below its parent
        /// symbol's recorded height.
        /// </summary>
        private void CreateOutConnector(ref PointD startPoint, ref RequestObjectInfo roi, BindingList<UnitRequest> blConn)
        {
            double makeConPX = roi.EndDevicePoint.X;
            double makeConPY = roi.EndDevicePoint.Y;
            // A fresh layout replaces roi, and the caller sees it via ref; the old end Y is kept
            // so CreateRequestObject never places these connectors above it.
            roi = new RequestObjectInfo(design);
            roi.oriDevicePointY = makeConPY;
            // 3. 커넥터는 심볼 TEXT의 중간 높이에 위치한다.
            // PIN번호가 존재하면서 OUTCONN에서 출력되는 PIN이 너무 많아질경우 요소는 모두 감소
            foreach (UnitRequest _ur in blConn)
            {
                // CONNECTOR와 연결된 심볼(parent) Id
                string parentKey = _ur.ParentId;
                
                // Symbol의 캐시 info parent이다.
                KeyValuePair<string, BasicFigureContainer> kvp = symbolCollection.FirstOrDefault(x => x.Key == parentKey);

                // A connector whose parent symbol was not placed this run is skipped.
                if (kvp.Key == null) continue;
                // symbolX holds the Y of the parent's document area, used as the end point's Y.
                double symbolX = kvp.Value.DocumentArea.ToRectangle2D.Y;
                // x 좌표는 클릭한 지점을, y 좌표는 심볼 Text 영역의 마진 값을 합한 높이에 위치
                roi.EndDevicePoint = new PointD(makeConPX, symbolX);

                // 2. 커넥터 생성시 디바이스 하단에 디바이스간 PIN 간격 2줄 만큼 여유를 둔 커넥터 위치값에 text높이를 추가
                double draw_ur_y;
                outConnectorHeightValue.TryGetValue(_ur, out draw_ur_y);
                int tempVal = AdjustConnectorHeightPoint(_ur);

                // Recorded height 300 with no clash gives 300 + 15 + 5 = 320.
                double outConnectorY = draw_ur_y + 15 + 5 + tempVal;

                // startPoint is passed by ref, so the caller sees the last connector's start.
                startPoint = new PointD(roi.EndDevicePoint.X, outConnectorY);

                // Connector -> Connection
                CreateRequestObject(_ur, startPoint, roi);
            }
        }

        /// <summary>
        /// Draws the enclosing device box from the run start to just right of every placed object,
        /// at the topmost connector or symbol.
        /// </summary>
        private void CreateRequestDevice(RequestObjectInfo roi)
        {
            DeviceDrawTool ddt;
            if (rdl.sharedDeviceEnt == null)
                ddt = new DeviceDrawTool(design);
            else
                ddt = new DeviceDrawTool(design, rdl.sharedDeviceEnt, true);


            // Example: ConnectorMinY 280 and SymbolMinY 300 give a top Y of 280; the X is MaxX
            // plus DeviceWidthMargin, both snapped.
            double minY = roi.ConnectorMinY < roi.SymbolMinY ? roi.ConnectorMinY : roi.SymbolMinY;
            roi.EndDevicePoint = SnapGridPoints(roi.MaxX + roi.DeviceWidthMargin, minY);
            ddt.CreateRequestDevice(roi.StartDevicePoint, roi.EndDevicePoint);

            // 만약 분리되어있고 shared device가 생성되지 않았을 경우  shared 디바이스를 만든다.
            if (pnlRequest.splitListCount > 1 && rdl.sharedDeviceEnt == null)
            {
                // From the second split on, the newly drawn device is converted to shared and kept
                // in rdl, so later runs build their device tool from that entity.
                EntityPack ep = ddt.GetRequestEntity();
                // Device의 SchmConn Id
                SchmConn sc = FindQueries.Schms(design, ep.Id).First();
                IFigure fig = CircuitFindHelper.FindFigure(design, sc.Id);
                CreateSharedFigure(fig);
                rdl.sharedDeviceEnt = ep;
            }
        }

        /// <summary>
        /// Gives a connector a pin for one end of a pin map, or reuses a matching existing pin, and
        /// writes the chosen pin id back into FromId or ToId.
        /// </summary>
        private void CreateRequestConnectorPin(UnitRequest request, PinMap _pinMap, bool toRequest, int requestType = 0)
        {
            if (request.Type == (int)PartType.kRequestConn)
            {
                // Connector의 Text값에 해당하는 parent의 PIN을 갱신시켜준다.
                IFigure cF = FindFigure(CircuitLayerCategory.Component.ToString(), request.FigureId);
                if (cF == null) return;
                SchmConn sc = FindQueries.Schm(design, cF.UniqueName);
                // The new pin sits above the bottom by one grid per existing pin plus one: fit box
                // Y 100, height 90, grid 15 and 2 children give 145, and the left-side point Y is
                // 141.
                double pinY = cF.FitBox.Y + cF.FitBox.Height - Grid * (sc.ChildIds.Count + 1);
                PointD tmpPoint = new PointD(
                   cF.FitBox.X,
                   pinY - (sc.ChildIds.Count * 2)
                   );

                // Connector의 ChildIds를 가져옴
                List<string> beforePinList = new List<string>(sc.ChildIds.Values);
                string inputPinName = string.Empty;
                // Source side uses FromName at the left edge; source side after Power uses ToName;
                // target side uses ToName at the right edge, ConnWidth further right.
                if (!toRequest && requestType != (int)PartType.Power)
                {
                    inputPinName = _pinMap.FromName;
                }
                else if (!toRequest && requestType == (int)PartType.Power)
                {
                    inputPinName = _pinMap.ToName;
                }
                else
                {
                    tmpPoint = new PointD(cF.FitBox.X + ConnWidth, pinY);
                    inputPinName = _pinMap.ToName;
                }
                // 실제 PIN이추가될 POINT값을 조정하는부분 CONNECTOR는 똑같은 개수의 PIN이 추가됨으로
                // 이미 PIN이 존재 할 경우 예외처리
                foreach (string id in sc.ChildIds.Keys)
                {
                    // Existing pins are checked first so a label equal to either end's name is not
                    // created twice.
                    SchmConn childSchmConn = FindQueries.Schm(design, id);
                    string txtId = childSchmConn.FollowTexts.Last().Value;
                    IFigure fTxt = FindFigure(CircuitLayerCategory.Annotation.ToString(), txtId);

                    IFigure pinFigure = FindFigure(CircuitLayerCategory.Pin.ToString(), childSchmConn.Id);

                    // Labels are compared with both names, so a pin matches whichever end it
                    // carries.
                    bool checkPin1 = _pinMap.FromName.ToString() == (fTxt as BackFillTextFigure).Text;
                    bool checkPin2 = _pinMap.ToName.ToString() == (fTxt as BackFillTextFigure).Text;
                    if (checkPin1 || checkPin2)
                    {
                        // If the parent has a pin exactly ConnWidth to the right at the same
                        // center Y, that parent pin stands in for the connector pin.
                        bool reAssign = false;
                        SchmConn parentSchmConn = FindQueries.Schm(design, sc.ParentId);
                        if (parentSchmConn == null) return;
                        // A missing parent record ends the method with no id written.
                        foreach (string parentId in parentSchmConn.ChildIds.Values)
                        {
                            IFigure parentPinFigure = FindFigure(CircuitLayerCategory.Pin.ToString(), parentId);
                            if (parentPinFigure == null)
                                continue;
                            // Exact double equality is used, so the pins must already be on the
                            // same coordinates.
                            if (pinFigure.FitBox.CenterX + ConnWidth == parentPinFigure.FitBox.CenterX &&
                                pinFigure.FitBox.CenterY == parentPinFigure.FitBox.CenterY)
                            {
                                childSchmConn = FindQueries.Schm(design, parentPinFigure.UniqueName);
                                pinFigure = parentPinFigure;
                                reAssign = true;
                            }
                        }

                        // Same id mapping as at the end of the method: only the plain source side
                        // writes FromId.
                        if (!toRequest && requestType == 0)
                            _pinMap.FromId = childSchmConn.Id;
                        else if (!toRequest && requestType == (int)PartType.Power)
                        {
                            _pinMap.ToId = childSchmConn.Id;
                        }
                        else
                            _pinMap.ToId = childSchmConn.Id;

                        // 이미 커넥터에 존재하는 핀과의 내부 연결(링크)
                        if (rdl.pinCollection.Where(x => x.PinFigure == pinFigure && x.Ur == request).Count() == 0)
                        {
                            // An existing pin not yet registered for this request is registered
                            // and reused, and no new pin is made.
                            rdl.pinCollection.Add(new PinCollection(pinFigure, request));
                            return;
                        }
                        // 링크가 되었다면 더이상 PIN을 추가할 필요가 없으므로 return
                        if(reAssign)
                        {
                            return;
                        }
                    }

                }

                // !!! 핀추가시 결선선이 겸치지 않도록 해줌 여길 만져서 선택한 핀확인
                if (pinExist) return; // Shared Connector와 결선하는 Pin이 이미 존재할 경우 return (핀을 생성하지 않음)


                // BEFORE PIN CREATE
                CreatePin(cF, tmpPoint, inputPinName);
                // Rendering before the reload makes the new pin available to the Pin-layer lookups
                // below.
                design.Presentor.View.RenderAll();

                // Connector의 결선포인트 생성
                sc = FindQueries.Schm(design, cF.UniqueName);
                // The record is read again so ChildIds includes the pin just created.
                if (sc.ChildIds.Count == 0)
                {
                    return;
                }

                // 생성후 Connector의 결선포인트 생성(.)
                // Find Created PIN (New Schm of pin   )
                string semiChild = CompareChildList(sc.ChildIds, beforePinList);
                // The new pin is the first child id that was not present before creation.
                SchmConn schmChildConn = FindQueries.Schm(design, semiChild);
                if (schmChildConn == null)
                {
                    return;
                }
                IFigure pinFig = FindFigure(CircuitLayerCategory.Pin.ToString(), schmChildConn.Id);

                // find parent schm(connector)
                SchmConn parentConn = FindQueries.Schm(design, sc.ParentId);
                if (parentConn == null) return;

                //  find parent
                foreach (string parentCid in parentConn.ChildIds.Keys)
                {
                    // For a target-side connector under a Power parent, the connector's own new
                    // pin is kept.
                    GroupRequest par = groups.FirstOrDefault(x => x.Id == request.ParentId);
                    if (par.Type == (int)PartType.Power && toRequest) break;
                    IFigure tpF = FindFigure(CircuitLayerCategory.Pin.ToString(), parentCid);
                    if (tpF == null) continue;
                    // Source-side pins look ConnWidth to the right for a parent pin, other cases
                    // ConnWidth to the left.
                    int tpInt = !toRequest && requestType == 0 ? ConnWidth : ConnWidth * -1;
                    PointD tpPoint = new PointD(tmpPoint.X + tpInt, tmpPoint.Y);
                    // Manhattan distance on fit box corners: point (330,141) and parent pin at
                    // (330.5,141) give 0.5, so that parent pin is used.
                    double diff = Math.Abs(tpF.FitBox.X - tpPoint.X) + Math.Abs(tpF.FitBox.Y - tpPoint.Y);
                    if (diff <= 1)
                    {
                        pinFig = tpF;
                        break;
                    }
                }
                if (!toRequest && requestType == 0)
                    _pinMap.FromId = pinFig.UniqueName;
                else if (!toRequest && requestType == (int)PartType.Power)
                    _pinMap.ToId = pinFig.UniqueName;
                else
                    _pinMap.ToId = pinFig.UniqueName;

                // 링크가 되었다면 더이상 PIN을 추가할 필요가 없으므로 return
                if (rdl.pinCollection.Where(x => x.PinFigure == pinFig && x.Ur == request).Count() == 0)
                    rdl.pinCollection.Add(new PinCollection(pinFig, request));
            }
        }

        /// <summary>
        /// Returns the first value in dic not found in list, or empty when every value was already
        /// there.
        /// </summary>
        private string CompareChildList(Dictionary<string, string> dic, List<string> list)
        {
            foreach (var keyvalue in dic)
            {
                if (!list.Contains(keyvalue.Value)) return keyvalue.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates one pin on the owner figure at pt with the given name; a null operation creates
        /// nothing, and the caller then finds no new child.
        /// </summary>
        private void CreatePin(IFigure pinOwnerFig, PointD pt, string _selPinName)
        {
            // select no parent object (pin창에서 선택된 핀명)

            EntityOperationInfo eop = CircuitCreationHelper.CreatePinOnOwnerObject(design, _cpm, pinOwnerFig, pt, _selPinName);
            if (eop == null) return;
            CircuitComponentCreation createAction = new CircuitComponentCreation(design, eop);
            createAction.Execute();
            design.Presentor.View.RenderAll();
            // The design's batch action pool is cleared after each pin.
            design.BatchActionPool.ClearAll();
        }

        /// <summary>
        /// Searches only the layer named by category and returns null when the id is not found
        /// there.
        /// </summary>
        private IFigure FindFigure(string category, string _id)
        {
            IFigure val = null;

            ILayer layer = AppHelper.GetLayer(design, category);
            IFigure tempFindResFigure = CircuitFindHelper.FindFigure(design, _id, layer);
            if (tempFindResFigure != null)
            {
                if (tempFindResFigure != null)
                    val = tempFindResFigure;
            }
            return val;
        }

        /// <summary>
        ///  Connector의 경우 컨넥터에 연결된 심볼의 MaxWidth에 따라서 Remove / Add height값이 달라져야한다.
        /// </summary>
        private void CheckConnectorToSymbolCount(UnitRequest _module, RequestObjectInfo _roi)
        {
            // Adds up the pin maps of every child group found in groups.
            int _tempVal = 0;
            foreach (var _id in _module.ChildIds.Values)
            {
                // 연결된 심볼을 가져온다
                GroupRequest count = groups.FirstOrDefault(x => x.Id == _id);
                if (count == null) continue;
                _tempVal += count.PinRequest.Count;
            }
            // Each pin beyond three adds one grid: 5 pins with grid 15 add 30 to
            // FirstSymbolMarginValue.
            int remainder = _tempVal - 3;
            if (remainder > 0)
                // PIN NUM에 따른 PIN OFFSET을 1씩 늘려준다.
                _roi.FirstSymbolMarginValue += (remainder) * (int)Grid;
        }

        /// <summary>
        /// Depth-first placement of a request and all its descendants using an explicit stack; all
        /// share one layout object, so each placement sees the extents left by earlier ones.
        /// </summary>
        private Error CreateAndSearch(UnitRequest ur, PointD startP, RequestObjectInfo roi)
        {
            // A stack instead of recursion; each entry carries its own start point.
            Stack<(UnitRequest ur, PointD startP)> st = new Stack<(UnitRequest, PointD)>();
            st.Push((ur: ur, startP: startP));

            while (st.Count > 0)
            {
                var v = st.Pop();
                UnitRequest ur1 = v.ur;
                PointD startP1 = v.startP;

                // Other errors do not stop the walk; the rest of the tree is still placed.
                Error err = CreateRequestObject(ur1, startP1, roi);

                if (err == Error.DuplicateConnectorName)
                    return err;

                // 심볼이 생성되고 난후 결선을 어떻게 해야할지 팝업 띄울 부분은 여기에
                design.Presentor.View.RenderAll();
                int plusMargin = 0;
                // Children are pushed in reverse, so they are popped and placed in their original
                // ChildIds order.
                List<string> childIds = ur1.ChildIds.Values.ToList().AsEnumerable().Reverse().ToList();

                foreach (string childId in childIds)
                {
                    GroupRequest childUnit = groups.FirstOrDefault(x => x.Id == childId);
                    if (childUnit == null) continue;

                    // Connector의 MARGIN 값 문제가 있을 수 있음
                    if (ur1.Type == (int)PartType.kRequestConn)
                    {
                        // Under a connector, children restart at the click X plus
                        // FirstSymbolMarginValue, and SymbolMinY jumps to ConnectorMinY so they
                        // line up with the connector.
                        plusMargin = roi.FirstSymbolMarginValue;

                        // TEMP FILE START X.
                        startP1.X = roi.ClickPoint.X;
                        roi.SymbolMinY = roi.ConnectorMinY;
                    }
                    else
                    {
                        // Under a symbol, a child starts one grid past the parent's right extent:
                        // LastSymbolWidth 120, grid 15 and start X 200 give 335.
                        plusMargin = roi.LastSymbolWidth + (int)Grid;
                    }

                    // Child Object 는 Parent offsetX의 moveThread위치만큼 움직여야함.
                    PointD tmpStart = new PointD(startP1.X + plusMargin, startP1.Y);
                    st.Push((childUnit, tmpStart));

                }
            }
            // Only a duplicate connector name returns a different result.
            return Error.None;

        }


        /// <summary>
        /// Draws an auto-routed net or wire between the first two points, converted to pixel
        /// coordinates for the draw tools.
        /// </summary>
        private void CreateNetDraw(List<PointD> _points, IFigure endFigure, EntityType _type, UnitRequest _ur, PinMap _pm)
        {
            if (_points.Count < 2) return;
            System.Drawing.Point sp = new System.Drawing.Point();
            System.Drawing.Point ep = new System.Drawing.Point();

            // The draw tools take view pixel positions, so the world centers are converted first.
            ViewUtil.ConvertToPixelCoord(design.Presentor.View, _points[0], ref sp);
            ViewUtil.ConvertToPixelCoord(design.Presentor.View, _points[1], ref ep);

            // Auto-routing is switched on only for this call and switched off after it.
            CircuitAppSettings.OnAutoRoute = true;
            if (_type == EntityType.Net)
            {
                NetDrawTool ndt = new NetDrawTool(design);
                ndt.centerPoint = centerPoint;
                ndt.fromName = _pm.FromName;
                ndt.CreateRequestNet(sp, ep);
            }
            else if (_type == EntityType.Wire)
            {
                WireDrawTool wdt = new WireDrawTool(design);
                wdt.CreateRequestWire(sp, ep);
            }
            // Other entity types only toggle the flag.
            CircuitAppSettings.OnAutoRoute = false;
        }

        /// <summary>
        /// Only the first connector under a Power parent is moved, to the current SymbolMinY; the
        /// result reaches the caller via ref.
        /// </summary>
        public void SetStartPoint(ref PointD _endP, RequestObjectInfo roi, UnitRequest _parent)
        {
            // 처음이며 parent가 전원일 경우
            if (roi.FirstConnector && _parent.Type == (int)PartType.Power)
            {
                _endP.Y = roi.SymbolMinY;
            }
        }

        /// <summary>
        /// Steps X to the next grid line, rightward for East or leftward for West. It is assumed to
        /// reach one. Any other direction loops forever.
        /// </summary>
        private void FixConnectorXPoint(Direction _figDirect, ref PointD pointD)
        {
            // Steps one unit at a time: X 301 with grid 15 becomes 315 for East and 300 for West.
            while (true)
            {
                if (_figDirect == Direction.East)
                {
                    if (pointD.X % Grid != 0) pointD.X += 1;
                    else break;
                }
                else if (_figDirect == Direction.West)
                {
                    if (pointD.X % Grid != 0) pointD.X -= 1;
                    else break;
                }
            }
        }

        /// <summary>
        /// Converts a placed connector or device figure into a shared model object and refreshes
        /// the design tree.
        /// </summary>
        public void CreateSharedFigure(IFigure _figure)
        {
            UpdateActionInfo uai = new UpdateActionInfo(design);
            var Uable = ManagerFactory.UptShareConnMgr(design);

            // A convertor returning null aborts with no actions run; other categories get only the
            // share model action.
            switch ((EntityType)_figure.Category)
            {
                case EntityType.Connector:
                    {
                        SharedConnectorConvertor convertor = new SharedConnectorConvertor(design, Uable, _figure);
                        var r = convertor.Convert();
                        if (r == null)
                        {
                            return;
                        }
                        uai.Actions.AddRange(r);
                        break;
                    }
                case EntityType.Device:
                    {
                        SharedDeviceConvertor convertor = new SharedDeviceConvertor(design, Uable, _figure);
                        var r = convertor.Convert();
                        if (r == null) return;
                        uai.Actions.AddRange(r);
                        break;
                    }
                default: break;
            }

            // The share model action comes after the convertor actions in the batch.
            uai.Actions.Add(new ShareModelAction(design, Uable, 1));

            if (uai.Actions.Count == 0) return;

            // The tree action runs in the same batch, and its result feeds UpdateTreeAction below.
            UpdateRequireTreeAction urt = new UpdateRequireTreeAction(design, false, true, false);
            uai.Actions.Add(urt);
            uai.ExcuteActions();

            // Attach Tree
            UpdateTreeAction updateTreeAction = new UpdateTreeAction(design, urt);
            // Tree attachment is executed separately after the batch.
            updateTreeAction.Execute();
        }

        /// <summary>
        /// Counts distinct pin names at a connector: target names from the parent's maps plus
        /// source names from the connector's own maps whose target group exists.
        /// </summary>
        private int ConnectorPinCount(UnitRequest pr, UnitRequest ur)
        {
            int ret = 0;
            List<string> tmpList = new List<string>();
            foreach (PinMap req in pr.PinRequest)
            {
                string w = req.ToName;
                if (!tmpList.Contains(w))
                {
                    tmpList.Add(w);
                    ret++;
                }
            }
            foreach (PinMap req in ur.PinRequest)
            {
                GroupRequest obj = groups.FirstOrDefault(x => x.Id == req.ToRequestId);
                if (obj == null) continue;
                string w = req.FromName;
                if (!tmpList.Contains(w))
                {
                    tmpList.Add(w);
                    ret++;
                }
            }
            // Under three names gives 0; otherwise 2n - 2, so 4 names give 6.
            if (ret < 3) ret = 0;
            else ret = ret + (ret - 2);
            return ret;

        }

        /// <summary>
        /// Places a connector or device symbol for one request and grows roi.MaxX; a connector
        /// under a non-power parent is deferred on first call and drawn on the second.
        /// </summary>
        private Error CreateRequestObject(UnitRequest ur, PointD startP, RequestObjectInfo roi)
        {
            // In a continued split only connectors and ordinary symbols are placed; Unknown and
            // Power requests return at once.
            if (splitMode)
            {
                if (ur.Type == (int)PartType.Unknown ||
                    ur.Type == (int)PartType.Power)
                    return Error.None;
            }

            RectangleFigure rf = null;
            EntityOperationInfo eop = null;
            // The list's own entry is used for type, library id and FigureId, so results land on
            // it.
            GroupRequest realUnit = groups.FirstOrDefault(x => x.Id == ur.Id);
            int plusMargin = 0;
            PointD tempMargin = new PointD();
            GroupRequest parent = groups.FirstOrDefault(x => x.Id == ur.ParentId);
            // oriWidth is the realUnit type code tested below.
            var oriWidth = realUnit.Type;
            int k = 0;
            int l = 0;
            string libId = realUnit.LibraryId;
            if (ur.Type == (int)PartType.kRequestConn)
            {
                // pinCnt is 0 or at least 4, so the base is 4 grids for 0 and 1 grid otherwise:
                // grid 15 gives 60 for 0 pins and 15 + 60 = 75 for 4.
                int pinCnt = ConnectorPinCount(parent, ur);

                // CadSymbol의 Connector Default Width
                // grid * 4 = 60px
                // Pin가 추가되면 커넥터 크기가 증가됨
                int defaultDir = 4;
                if (pinCnt > 1) defaultDir -= 3;
                plusMargin = (int)Grid * defaultDir + (pinCnt) * (int)Grid;


                // RequestObject(Symbol)의 길이가 다를 수 있으므로, 심볼과 커넥터간 상단 여백을 추가한다.
                // Connector가 Outgoing Line 일경우.
                SetStartPoint(ref startP, roi, parent);

                // 출력부분없는 전원클릭시 CLICK POINT를 커넥터 xpoint로 설정
                if (parent.Type == (int)PartType.Power)
                {
                    // With a Power parent the connector's right corner falls on the click X.
                    startP.X = roi.ClickPoint.X - ConnWidth;
                }
                // tempMargin is the opposite rectangle corner, ConnWidth right of the start.
                tempMargin = new PointD(startP.X + ConnWidth, startP.Y);
            }
            else
            {
                // Row 2 Display symbol path
                if (roi.SymbolMinY != Int32.MaxValue)
                {
                    // Once a symbol exists, the steps below leave Y at SymbolMinY: Y 500, margin
                    // 20, SymbolMinY 300 give 480, plusMargin 180, then Y 300.
                    startP.Y -= roi.ConnectorHeightMargin;
                    plusMargin = (int)(startP.Y - roi.SymbolMinY);
                }
            }
            //심볼이 상한선을 넘어갈 경우 , plusMargin ~ roi.SymbolMinY
            startP = new PointD(startP.X, startP.Y - plusMargin);
            // Outside Power parents nothing goes above the saved device end Y: saved 400 and start
            // 350 shift both corners down by 50.
            if (roi.oriDevicePointY > startP.Y
                && parent.Type != (int)PartType.Power)
            {
                double heightDiff = roi.oriDevicePointY - startP.Y;
                startP.Y += heightDiff;
                tempMargin.Y += heightDiff;
            }



            // 커넥터
            if (oriWidth == (int)EntityType.Connector
                || oriWidth == (int)EntityType.Plug
                || oriWidth == (int)PartType.kRequestConn)
            {
                // Builds the entity with a deduplicated name and any shared id before the
                // rectangle is made.
                EntityPack ep = GetLogicRequestEntity(realUnit, false);
                Direction fDir = Direction.East;
                // The start corner moves right to a grid line; the other corner moves left for
                // non-power parents.
                FixConnectorXPoint(Direction.East, ref startP);
                if (parent.Type != (int)PartType.Power)
                {

                    fDir = Direction.West;
                    FixConnectorXPoint(Direction.West, ref tempMargin);
                    // The first visit only records the height and defers drawing to
                    // CreateOutConnector.
                    if (!outConnector.Contains(ur))
                    {
                        outConnector.Add(ur);
                        // 심볼의 높이가 바뀌므로 아웃커넥터의문제 발생함으로 DIC에 심볼높이포인트를 기록해둠
                        outConnectorHeightValue.Add(ur, roi.SymbolMinY);
                        return Error.None;
                    }
                    else
                    {
                        // 현재 위치의 심볼높이포인트를 갱신 ( 동일 PIN에서 출력되는 CONNECTOR 일경우  CONNECTOR가 달라지므로 덮어씌우기 해줌 )
                        outConnectorHeightValue[ur] = tempMargin.Y;
                    }
                }

                // A higher connector becomes the new ConnectorMinY and marks that a first
                // connector exists.
                if (roi.ConnectorMinY > startP.Y)
                {
                    roi.FirstConnector = true;
                    roi.ConnectorMinY = startP.Y;
                }

                ConnectorDrawTool um = new ConnectorDrawTool(design, ep, false);
                // All four corners are grid-snapped copies of the computed points.
                rf = new RectangleFigure(0, 0, 0, 0);
                rf.X1 = GeometryUtil.SnapToGrid(startP.X, Grid);
                rf.Y1 = GeometryUtil.SnapToGrid(startP.Y, Grid);
                rf.X2 = GeometryUtil.SnapToGrid(tempMargin.X, Grid);
                rf.Y2 = GeometryUtil.SnapToGrid(tempMargin.Y, Grid);
                if (CanDrawFigure(rf, fDir))
                {
                    if (fDir == Direction.West)
                    {
                        // For West, after the size check, corners are ordered so X1 and Y1 are the
                        // smaller values, using the unsnapped values.
                        if (startP.X > tempMargin.X)
                        {
                            rf.X1 = tempMargin.X;
                            rf.X2 = startP.X;
                        }
                        if (startP.Y > tempMargin.Y)
                        {
                            rf.Y1 = tempMargin.Y;
                            rf.Y2 = startP.Y;
                        }
                    }
                }

                // The plug outline (the built GeometryHelper) puts its pin edge on the side opposite the one this code names.
                fDir = CircuitDesignPresentor.Util.DirectionUtil.ReverseDirection(fDir);
                // Shared and plain connectors use different creators on the same direction,
                // rectangle and entity.
                if (ur.Shared)
                {
                    SharedConnectorCreator connectorCreator = new SharedConnectorCreator(design, fDir, rf, ep);
                    eop = connectorCreator.Operate();
                }
                else
                {
                    ConnectorCreator connectorCreator = new ConnectorCreator(design, fDir, rf, ep);
                    eop = connectorCreator.Operate();
                }

                // CreateAndSearch does not stop on this result.
                if (eop == null)
                {
                    MessageBox.Show("CreateConnectorFail:");
                    return Error.CreateConnectorFail;
                }

                CircuitComponentCreation createAction = new CircuitComponentCreation(design, eop);
                createAction.Execute();
                // CreateRequestConnectorPin later finds this connector on the Component layer by
                // this id.
                realUnit.FigureId = eop.CreateSchemCvties.First().Id;
                // SHARED CONNECTOR일때만
                if (ur.Shared)
                {
                    // The first created figure of the operation is converted to shared.
                    IFigure fig = eop.CreateFigures.First().FirstItem;
                    CreateSharedFigure(fig);
                }
            }
            /* Devcie Symbol Create */
            else
            {
                // Symbol data must already be loaded in the request manager for this request id.
                if (design == null || ur.Type == (int)PartType.Unknown)
                    return Error.ObjectNull;

                CadControl cc = design.Presentor as ZenbeNex.CadControl;

                // Symbol document, container and figures all come from that entry.
                SymbolData sd = requestManager.dataList.GetSymbolData(ur.Id);
                if (sd == null)
                    return Error.ObjectNull;

                SymbolDocument symDoc = sd.LSymbolDoc;
                BasicFigureContainer bfc = sd.LBfc;
                List<IFigure> symbols = sd.LFigures;

                if (bfc == null)
                    return Error.ObjectNull;

                k = 0;
                l = 0;
                double offsetX = 0, offsetY = 0;

                if (bfc != null && bfc.DocumentArea != null)
                {
                    // Width k and height l of the symbol's document area, and its origin as
                    // offsets, all truncated to int.
                    k = (int)bfc.DocumentArea.ToRectangle2D.Width;
                    l = (int)bfc.DocumentArea.ToRectangle2D.Height;

                    offsetX = (int)bfc.DocumentArea.ToRectangle2D.X;
                    offsetY = (int)bfc.DocumentArea.ToRectangle2D.Y;


                    //keep Last Xpoint
                    roi.LastSymbolWidth = (int)offsetX + k;

                    //initial offset 0;
                    startP.X -= offsetX;


                    // A Power symbol sits ConnPowerDist plus its height above the topmost
                    // connector: ConnectorMinY 300, distance 40 and height 60 give Y 200, with X
                    // PowerStartPoint minus the width.
                    if (oriWidth == (int)PartType.Power)
                    {
                        int preHeight = 0;
                        // 전원 심볼의 초기 높이만큼 올림
                        if (roi.ConnectorMinY == Int32.MaxValue)
                            preHeight = (int)startP.Y - roi.ConnPowerDist;
                        // NOT FIRST
                        else
                            preHeight = (int)roi.ConnectorMinY - roi.ConnPowerDist;
                        // The height is subtracted so the symbol's bottom, not its top, sits at
                        // that distance.
                        preHeight -= l;
                        startP = new PointD((double)roi.PowerStartPoint - k, (double)preHeight);
                    }
                    else
                    {
                        // 심볼의 맨 위 TEXT값의 
                        if (roi.SymbolMinY == Int32.MaxValue) startP.Y -= 5;
                        // Other symbols rise by their height, 5 more for the first one, and
                        // SymbolMinY is set 15 above.
                        startP.Y -= l;
                        // 맨처음 조정된 iniSymbolHeight , roi.SymbolMinY 
                        roi.SymbolMinY = startP.Y - 15;
                    }
                    // Each connector child after the first lifts SymbolMinY by one
                    // OutConnectorMarginValue: three connector children give two margins.
                    bool firstConnErFun = true;
                    // currentSymbolheight 조정
                    foreach (string _id in ur.ChildIds.Values)
                    {
                        var buffConn = groups.FirstOrDefault(x => x.Id == _id);
                        if (buffConn == null) continue;
                        if (buffConn.Type != (int)PartType.kRequestConn) continue;

                        if (firstConnErFun)
                            firstConnErFun = false;
                        else
                            roi.SymbolMinY -= RequestObjectInfo.OutConnectorMarginValue;
                    }

                    // Keeps ConnectorMinY at least as high as the newest symbol top.
                    if (roi.ConnectorMinY > roi.SymbolMinY)
                    {
                        roi.ConnectorMinY = roi.SymbolMinY;
                    }
                }

                // Only X is snapped here; Y is snapped per figure below.
                startP.X = GeometryUtil.SnapToGrid(startP.X, Grid);

                foreach (IFigure fig in symbols)
                {
                    int _plusVal = 0;
                    if (roi.FirstConnector && ur.Type == (int)PartType.Power) _plusVal = roi.ConnectorHeightMargin;
                    // A Power symbol placed after the first connector moves up by
                    // ConnectorHeightMargin more.
                    double yyy = GeometryUtil.SnapToGrid((int)(startP.Y - offsetY) - _plusVal, Grid);
                    Vector2D before = new Vector2D((int)startP.X, (int)yyy);
                    fig.Move(before);
                    fig.HashId = 0;
                }
                // realUnit goes by ref, so the creator may replace it.
                object pFig = CreateSymbol(symbols, symDoc, bfc.UnvisibleFigureIds, ref realUnit);

                realUnit.FigureId = symDoc.Id;

                // Dictionary.Add throws if the same request id is placed twice in one run.
                symbolCollection.Add(realUnit.Id, bfc);
            }

            // Right extent is X plus symbol width plus margin; connectors add 0 width: X 200,
            // width 120, margin 30 give 350.
            double val = startP.X + k + roi.DeviceWidthMargin;
            if (roi.MaxX < val)
                roi.MaxX = val;
            return Error.None;
        }

        /// <summary>
        /// False when the ghost rectangle has no area or is thinner than two grids less the
        /// tolerance across the connector direction.
        /// </summary>
        private bool CanDrawFigure(RectangleFigure _ghostRectFig, Direction _figDirect)
        {
            if (_ghostRectFig.Width == 0 ||
                _ghostRectFig.Height == 0)
                return false;
            // 여유 공간 또는 기본 Connector 단위 만큼은 확보되어야 커넥터 생성 가능
            double margin = Grid * 2 - Tor;
            // Grid 15 gives a 28.5 minimum: East and West check height, other directions width.
            if (_figDirect == Direction.East || _figDirect == Direction.West)
            {
                // 최소 Grid * 2 이상 여유 공간이 있어야 Connector 생성
                if (_ghostRectFig.Height < margin)     // TOP , BOTTOM
                    return false;
            }
            else
            {
                // 최소 Grid * 2 이상 여유 공간이 있어야 Connector 생성
                if (_ghostRectFig.Width < margin)   // LEFT, RIGHT
                    return false;
            }
            return true;
        }

        /// <summary>
        /// One tenth of the grid: grid 15 gives 1.5.
        /// </summary>
        double Tor
        {
            get
            {
                return Grid * (1 / 10d);
            }
        }
        /// <summary>
        /// Sheet grid step when a sheet exists, otherwise the application's minimum grid; needs
        /// design set.
        /// </summary>
        double Grid
        {
            get
            {
                if (design.Sheet != null)
                    return design.Sheet.GridStepX;
                else
                    return CircuitAppSettings.MinGrid;

            }
        }

        /// <summary>
        /// 조절 그리드에 맞게 조절
        /// </summary>
        /// <param name="x"> </param>
        /// <param name="y"></param>
        /// <returns></returns>
        private PointD SnapGridPoints(double x, double y)
        {
            // Each coordinate is snapped on its own.
            double x1 , y1;
            x1 = GeometryUtil.SnapToGrid(x, Grid);
            y1 = GeometryUtil.SnapToGrid(y, Grid);
            PointD tempPoint = new PointD(x1, y1);
            return tempPoint;
        }

        /// <summary>
        /// Builds a plug-subtype connector entity whose name and id come from the group request.
        /// </summary>
        private EntityPack GetLogicRequestEntity(GroupRequest _gr, bool _sharedExist)
        {
            string name = _gr.Name;

            if (string.IsNullOrEmpty(_gr.LibraryId))
            {
                // Without a library id the project's creation counter names it; otherwise the
                // group name is deduplicated.
                name = design.Project.NameByCreationCount((int)EntityType.Connector
                    , (int)EntityType.Plug);
            }
            else
            {
                ObjectCreationManager ocm = design.Project.ObjectCreationMgrFromDB;
                name = ChangeDuplicateConnector(ocm, _gr);
            }

            if (_gr.Shared)
            {
                // A shared group pointing at another group inherits that group's SharedEntityId,
                // and that id becomes the entity id below.
                if (!string.IsNullOrEmpty(_gr.SharedEntityId))
                {
                    GroupRequest _shared = groups.FirstOrDefault(x => x.Id == _gr.SharedEntityId);
                    // _shared는 sharedAble 커넥터임.
                    if (_shared != null)
                    {
                        _gr.SharedEntityId = _shared.SharedEntityId;
                    }
                }
            }

            // Setting Id from SharedEntityId makes the new connector reuse the shared entity id.
            ConnectorEntity r = new ConnectorEntity();
            if (!string.IsNullOrEmpty(_gr.SharedEntityId))
                r.Id = _gr.SharedEntityId;
            r.Name = name;
            r.LibraryId = _gr.LibraryId;
            r.SubType = (int)EntityType.Plug;


            return r;
        }

        /// <summary>
        /// Recolors the figures against the view background. A symbol with pins in Logic mode goes
        /// through SymbolDeviceCreator, and the pins it returns are registered in
        /// rdl.pinCollection. All other symbols are pasted as they are and return null.
        /// </summary>
        private object CreateSymbol(List<IFigure> _symbols, SymbolDocument _symdoc, Dictionary<string, string> _unvisibleIds, ref GroupRequest _gr)
        {

            // An empty figure list creates nothing and returns null.
            if (_symbols.Count == 0) return null;
            Color viewColor = design.Presentor.View.SurfaceColor;
            bool isConnInCluster = false;
            // Any pin figure marks the symbol as having pins, which decides the creator path
            // below.
            foreach (IFigure i in _symbols)
            {
                if (i is PinFigure)
                    isConnInCluster = true;
                // Stroke, text and fill colors are all derived from the view's surface color; text
                // backgrounds take it directly.
                i.StrokeColor = CircuitDrawingColors.ApplyComplementaryColor(viewColor, i.StrokeColor);
                if (i is IText)
                {
                    IText t = i as IText;
                    t.FillColor = CircuitDrawingColors.ApplyComplementaryColor(viewColor, t.FillColor);
                    BackFillTextFigure bt = i as BackFillTextFigure;
                    if (bt != null) bt.BackgroundColor = viewColor;
                }

                if (i is IFillFigure)
                {
                    IFillFigure fi = i as IFillFigure;
                    fi.FillColor = CircuitDrawingColors.ApplyComplementaryColor(viewColor, fi.FillColor);
                }
            }

            // Only the Logic module goes through the device creator, and only for a symbol
            // document that has pins.
            if (AccessConfigService.AccessConfiguration.ActiveModule.Equals(Apps.Logic.ToString()))
            {
                if (_symdoc != null && isConnInCluster)
                {
                    SymbolDeviceCreator sdc = new SymbolDeviceCreator(design, _symdoc, _symbols, _unvisibleIds);
                    sdc.ur = _gr;
                    sdc.groups = groups;
                    object pAfter = sdc.DoAction();
                    // groups and _gr are read back from the creator, which may have replaced them.
                    groups = sdc.groups; // by ref
                    _gr = sdc.ur as GroupRequest; // by ref
                    sdc.ur = null;
                    List<IFigure> tSymbol = sdc.fig;
                    // Returned pins are registered once each under the request, so net creation
                    // can find them by id and request.
                    foreach (IFigure _pin in tSymbol)
                    {
                        var isPresence = rdl.pinCollection.Find(x => x.PinFigure == _pin);
                        if (isPresence == null) rdl.pinCollection.Add(new PinCollection(_pin, _gr));
                    }
                    return pAfter;
                }
            }

            // Non-pin symbols, or any symbol outside Logic mode, are pasted as figures.
            AbovePasterExternal pe = new AbovePasterExternal(design, _symbols);

            pe.Paste();
            return null;
        }

    }


}
