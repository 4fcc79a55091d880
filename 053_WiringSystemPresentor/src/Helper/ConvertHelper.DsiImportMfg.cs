/*
 * Imports a DSI file into the given harness design and returns it, or returns null when the file
 * name is empty or the parsed data has no wires, segments or connectors. The parsed pack drives
 * everything in a fixed order. First, segments and their end nodes are built into the topology.
 * Connectors are then placed at their contact nodes with slots, cavities and sub-materials,
 * followed by clips on nodes and tubes on segments. Library lookup failures are collected in one
 * ErrorContainer and shown together, so a bad part is skipped rather than aborting the import.
 * Finally the revision's wire and part lists are saved, the circuit and BOM trees rebuilt, and the
 * view re-rendered while the wait form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui;
// using WiringSystem.Presentor.HandlingTools; (no file declares this namespace)
// using WiringSystem.Presentor.HandlingTools.Modify; (no file declares this namespace)
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Management.HandlingDBs; (no file declares this namespace)
using WiringSystem.Presentor.Report;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using ZenbeNex.Kernel;
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;
using Microsoft.Win32;
using MongoDB.Bson;
using MongoRepository;
using Newtonsoft.Json;
using WiringSystem.Presentor.Report.Data;
using Point = System.Drawing.Point;

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        /// <summary>
        /// DSI 파일 가져오기
        /// </summary>
        public static IHarnessDesign DSI_Import_MFG(IHarnessDesign m_Design, CacheDB cacheDB, TreeList tl_Circuit,
            TreeList tl_bomTree, string fileName)
        {
            // fileName : 파일명
            if (string.IsNullOrEmpty(fileName)) return null;

            // Any wait form already open is closed first so that the loading panel shown next is
            // the one that SplashScreenManager.Default, and every later CloseForm call, refers to.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof (LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("DSI Import...");


            // nodeLyr and nRadius are class-level fields, not locals, so they are set here from
            // this design before any node figure is created below and keep these values after the
            // method returns.
            nodeLyr = AppHelper.GetLayer(m_Design, HarnessLayerType.Node);
            nRadius = AppHelper.GetNodeRadius(m_Design);

            // The pack supplies every collection read below: wireList, segmentList, connDic,
            // nodeDic, clipDic, tubeDic and partList.
            dsiPack dp = DSI_Convert.getDSIdataPack(fileName, false);

            // The checks run in this order, so a pack missing several collections reports only the
            // first one; each branch closes the wait form before the message box so it does not
            // stay open after returning null.
            if (dp.wireList.Count == 0)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show("DSI 파일에서 회로정보를 찾을 수 없습니다.");
                return null;
            }

            else if (dp.segmentList.Count == 0)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show("DSI 파일에서 와이어 경로를 찾을 수 없습니다.");
                return null;
            }

            else if (dp.connDic.Count == 0)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show("DSI 파일에서 커넥터를 찾을 수 없습니다.");
                return null;
            }

            // Library failures for connectors, clips and tubes are added here instead of stopping
            // the import; the failing item is skipped and all errors are displayed together once
            // every part has been processed.
            ErrorContainer _errors = new ErrorContainer();

            // Segment, Node 생성
            // NodeModel과 NodeFigure의 연결도 같이 처리
            foreach (Model.Topology.Segment seg_model in dp.segmentList)
            {
                // Setting
                // 첫번째 노드
                var startNodeId = seg_model.StartNodeId;
                // Every segment end id is expected to be a key of nodeDic, which maps node ids to
                // their points.
                var startNodePt = dp.nodeDic[startNodeId];
                // In the returned pair, FirstItem is used as a segment end figure and SecondItem's
                // UniqueName serves as the node model id.
                var spair = setNodeFig(m_Design , startNodeId , startNodePt);

                // 두번째 노드
                var endNodeId = seg_model.EndNodeId;
                var endNodePt = dp.nodeDic[endNodeId];
                var epair = setNodeFig(m_Design, endNodeId, endNodePt);

                #region Assign NodeModel
                // NodeModel couple switching.
                var st_node_model = GetNodeModelByNodeId(m_Design, spair.SecondItem.UniqueName);
                // The lookup runs before creation, so a node shared by several segments gets only
                // one node model; later segments touching it reuse the existing one.
                if (st_node_model == null)
                {
                    // NodeModel 생성
                    st_node_model = new Model.Topology.Node();
                    st_node_model.Id = spair.SecondItem.UniqueName;
                    st_node_model.Category = (int)ItemCategory.Node;
                    m_Design.Document.Topologies.AddItem(st_node_model);
                }

                var en_node_model = GetNodeModelByNodeId(m_Design, epair.SecondItem.UniqueName);
                if (en_node_model == null)
                {
                    // NodeModel 생성
                    en_node_model = new Model.Topology.Node();
                    en_node_model.Id = epair.SecondItem.UniqueName;
                    en_node_model.Category = (int)ItemCategory.Node;

                    m_Design.Document.Topologies.AddItem(en_node_model);
                }
                #endregion

                // Make Info. of SegmentFigure (ID, LayerID, Category)
                Model.Topology.Segment seg = new Model.Topology.Segment(seg_model);
                // Add SegmentFigure
                SegmentFigure seg_fig = new SegmentFigure(spair.FirstItem, epair.FirstItem);
                // A white, 1-unit stroke is applied to every imported segment figure regardless of
                // the DSI data.
                seg_fig.StrokeColor = System.Drawing.Color.White;
                seg_fig.StrokeThickness = 1f;
                seg_fig.Category = (int)ItemCategory.Segment;

                // The composite action receives both node pairs, the copied segment model and its
                // figure; this loop finishes for all segments before any connector is placed, and
                // connector placement reads the contact node's ConnectedSegments.
                CompositeAction.NodeWithSegmentCreation action = new CompositeAction.NodeWithSegmentCreation(m_Design
                                                                                                            , spair
                                                                                                            , epair
                                                                                                            , seg
                                                                                                            , seg_fig);
                action.Execute();
            }

            // DSI Connector Library
            var mftLibList = cacheDB.connMap;
            // Connector numbering starts at 1 and increments only after an assignment is built, so
            // connectors skipped for missing library data or symbols do not use up a number.
            var linenum = 1;
            Dictionary<string, ConnectorHousing> mftLibDic = new Dictionary<string, ConnectorHousing>();
            foreach (ConnectorHousing mftlib in mftLibList.Values)
            {
                // Each housing is keyed by manufacturer number, or by internal number when that is
                // empty; on duplicate keys the first housing enumerated from connMap wins. Lookups
                // below use the DSI part's manufacturer number, so an internal-number key matches
                // only when a manufacturer number equals it.
                var key = string.IsNullOrEmpty(mftlib.ManufacturerNumber) ? mftlib.InternalNumber : mftlib.ManufacturerNumber;
                if (mftLibDic.ContainsKey(key)) continue;
                mftLibDic.Add(key, mftlib);
            }

            // Each connDic entry pairs a contact node key with the parts placed at that node;
            // every part in the list is placed separately against the same node.
            foreach (var index in dp.connDic)
            {
                foreach (EtcPart conn in index.Value)
                {
                    // Conn Library Data from Excel
                    ConnectorHousing connLib;

                    // An empty manufacturer number or one absent from the library records a
                    // Library error naming the part and skips it.
                    if(string.IsNullOrEmpty(conn.ManufacturerNumber) || !mftLibDic.ContainsKey(conn.ManufacturerNumber))
                    {
                        _errors.AddError(CheckerType.Library, conn.Name, "커넥터 정보를 찾을 수 없습니다." + "(" + conn.ManufacturerNumber + ")");
                        continue;
                    }
                    else
                    {
                        connLib = mftLibDic[conn.ManufacturerNumber];
                    }

                    // symbol figure container ( entire connector build )
                    BasicFigureContainer konIco;

                    // Without a symbol container for the housing's SymbolId the connector is also
                    // skipped with a Library error.
                    konIco = getBfc(connLib.SymbolId);
                    if (konIco == null)
                    {    
                            _errors.AddError(CheckerType.Library, conn.Name, "커넥터 심볼을 찾을 수 없습니다." + "(" + conn.ManufacturerNumber + ")");
                        continue;
                    }

                    var contactPointKey = index.Key;
                    var contactPoint = dp.nodeDic[contactPointKey];
                    // neighboring point of connector point        

                    var comFig = GetFigureInDesignByNodePt(m_Design, contactPoint, 0.5, false);

                    // 연결된 노러에 대한 driection을 계산
                    // 1. 해당 노드에 연결된 전선 중 하나의 전선을 선택
                    // 2. 첫번째와 두번째 마스터 노드를 검사하여 그 반대쪽 노드 정보를 검출
                    var matchedNode = m_Design.Document.Topologies.FindItem<Model.Topology.Node>(contactPointKey);
                    // Direction comes from the first segment connected to the contact node, so
                    // that node must have at least one connected segment; the other end of it is
                    // the neighbouring point. Example: segment from A to B with contact node B
                    // gives neighbour A.
                    Model.Topology.Segment seg = m_Design.Document.Topologies.FindItem<Model.Topology.Segment>(matchedNode.ConnectedSegments[0].SegmentId);
                    var neighboringPointKey = seg.StartNodeId == contactPointKey ? seg.EndNodeId : seg.StartNodeId;
                    var neighboringPoint = dp.nodeDic[neighboringPointKey];

                    #region BOM Process: Flag=True
                    // 템플릿에 있는 심볼 목록
                    var konLst = getConnFigures(konIco);
                    // 템플릿에서 Clip 으로각각 지정된 리스트
                    var slotLst = getSlotFigures(konIco);
                    // 템플릿에 있는 Cavity 목록
                    var cavLst  = getCavityFigures(konIco);
                    // 커넥터 테이블에 대한 정보 리스트
                    var assign_connector = new List<PartAdditionInfo>();
                    // 캐비디 테이블에 대한 정보 리스트
                    var assign_cavity = new List<PartAdditionInfo>();
                    // Fresh GUIDs make the names of this placement's figures differ from those of
                    // other connectors built from the same symbol.
                    foreach (var ff in konLst) ff.UniqueName = Guid.NewGuid().ToString();

                    // SetConnectColor 에서 처리가 바껴서, 여기도 바껴야한다.
                    changeFigureColor(konLst, false, false, connLib.InternalNumber);

                    // The compound figure's FitBox gives the width and height used to compute the
                    // insertion point and the centre that is moved onto it.
                    var konComFig = new CompoundFigure(konLst);

                    // connPoint 찾기
                    // 1. FitBox의 중앙에 connPoint가 놓인다고 가정
                    var insPoint = connInsPoint(konComFig.FitBox.Width, konComFig.FitBox.Height, contactPoint, neighboringPoint);

                    // The translation moves the FitBox centre onto insPoint. Example: centre (10,
                    // 5) and insPoint (40, 20) give (30, 15). Cavity figures are not in the
                    // compound, so they get the same vector in the loop below to stay aligned with
                    // the body.
                    var tr = new Vector2D(insPoint.X - konComFig.FitBox.CenterX, insPoint.Y - konComFig.FitBox.CenterY);
                    konComFig.Move(tr);
                    // Bounds are refreshed after the move because cavity FitBox centres are later
                    // tested against slot FitBoxes.
                    konComFig.SetBoundBoxes();

                    foreach (var f in cavLst)
                    {
                        f.Move(tr);
                        f.SetBoundBoxes();
                    }

                    // 커넥터 도면

                    var bom = HarnessAppSettings.PartDB;
                    {
                        // The housing's cavities, grouped by housing as connInsertion of the drawing
                        // import does; only etc parts among them would be recorded as blanks, and a cavity
                        // is no etc part, so Blanks stays empty there as here.
                        var _cavitys = bom.Parts<Cavity>(p => p.ParentConnectorId.Equals(connLib.Id))
                                .GroupBy(h => h.ParentConnectorId).Where(h => h.Count() > 1);

                        var _tempPartDB = new List<string>();
                        if (_cavitys != null)
                        {
                            _tempPartDB = new List<string>();
                            var _cavitys_B = _cavitys.Where(h => h.Count() > 1).Select(h => h.Last());
                            foreach (EtcPart c in _cavitys_B.OfType<EtcPart>().Where(p => !string.IsNullOrEmpty(p.InternalNumber)))
                                _tempPartDB.Add(c.InternalNumber);
                        }

                        #region Connector
                        // Only Name comes from the DSI part; part id and numbers come from the
                        // library housing, and Numbering takes the current counter value.
                        var connAssignment = new ConnectorAssignment
                        {
                            Name = conn.Name,
                            InternalNumber = connLib.InternalNumber,
                            PartId = connLib.Id,
                            ManufactureNumber = connLib.ManufacturerNumber,
                            Blanks = _tempPartDB,
                            Numbering = linenum
                        };
                        linenum++;

                        // OwnerId is the contact node key, which attaches the connector assignment
                        // to that topology node.
                        var connAction = new PartAdditionInfo
                        {
                            OwnerId = contactPointKey,
                            AssignmentItem = connAssignment,
                            AssignmentFigure = konComFig
                        };

                        // This list of cavity parts for the housing is what FindIndexCavityName
                        // and GetCavityPartId search to turn a cavity label's text into a part id.
                        var cavities = GetAttachOnCavities(connAssignment.PartId);

                        TextFigure refTX = null;
                        var cavLst_cnt = cavLst.Count;

                        // With slot figures, a cavity whose centre lies inside a slot becomes a
                        // child of that slot and the rest belong to the connector; without slots
                        // every cavity belongs directly to the connector.
                        if (slotLst.Count > 0)
                        {
                            // Assignment 종류에 따라서 어떻게 리스트 할건지.......
                            // SlotAssignmetn --> DSI 와는(?) 관계없다. 커넥트에 꽂는건 Clip 되어잇는게 아니라 장착되는 것이다.
                            foreach (var slot in slotLst)
                            {
                                slot.StrokeColor = System.Drawing.Color.Green;

                                // assign_connector ends up holding only slot actions, each owned
                                // by the connector assignment's Id.
                                var slotAssignment = new SlotAssignment
                                {
                                    ParentAssignmentConnector = connAssignment.Id,
                                };

                                var slotAction = new PartAdditionInfo
                                {
                                    OwnerId = connAssignment.Id,
                                    AssignmentItem = slotAssignment,
                                    AssignmentFigure = slot,
                                };

                                assign_connector.Add(slotAction);
                            }

                            for (var ii = 0; ii < cavLst_cnt; ii++)
                            {
                                // Every cavity figure is handled as a text label: coloured
                                // magenta, with its bound box recomputed from the rendered text
                                // through the view handler.
                                refTX = cavLst[ii] as TextFigure;
                                refTX.FillColor = System.Drawing.Color.Magenta;
                                var aa = FigureItemUtil.GetTextBoundBox(refTX, m_Design.Presentor.View.ViewHandler);
                                refTX.SetBoundBoxes(aa);

                                // CavityAssignment
                                var cavityAssignment = new CavityAssignment();
                                var idx = FindIndexCavityName(((TextFigure)cavLst[ii]).Text, cavities);
                                // When the returned index is 9999 the label gets no
                                // CavityAssignment and is not passed to the connector addition.
                                if (idx == 9999)
                                {
                                    continue;
                                }
                                else { 
                                    cavityAssignment.PartId = GetCavityPartId(idx, cavities);
                                    cavityAssignment.Name = ((TextFigure)cavLst[ii]).Text;
                                }

                                // The test uses the cavity FitBox centre; if slots overlap, the
                                // first slot in slotLst containing that centre is chosen.
                                if (slotLst.Any(slotFig => { return slotFig.FitBox.Contains(cavLst[ii].FitBox.CenterX, cavLst[ii].FitBox.CenterY); }))
                                {
                                    String slotUniqueName = slotLst.First(slotFigure => slotFigure.FitBox.Contains(cavLst[ii].FitBox.CenterX, cavLst[ii].FitBox.CenterY)).UniqueName;

                                    // Every slot in slotLst received an action in the loop above,
                                    // so the matching action is found by the slot figure's
                                    // UniqueName.
                                    var correspondingSlot = assign_connector.First(slotAction => slotAction.AssignmentFigure.UniqueName.Equals(slotUniqueName));
                                    var correspondingSlotId = correspondingSlot.AssignmentItem.Id;
                                    // A slotted cavity records its slot both as
                                    // ParentSlotAssignment and as the action's OwnerId.
                                    cavityAssignment.ParentSlotAssignment = correspondingSlotId;

                                    var cavityAction = new PartAdditionInfo
                                    {
                                        OwnerId = correspondingSlotId,
                                        AssignmentItem = cavityAssignment,
                                        AssignmentFigure = refTX,
                                    };

                                    assign_cavity.Add(cavityAction);
                                }
                                else
                                {
                                    // A cavity whose centre lies in no slot falls back to the
                                    // connector as owner, as in the branch without slots.
                                    var cavityAction = new PartAdditionInfo
                                    {
                                        OwnerId = connAssignment.Id,
                                        AssignmentItem = cavityAssignment,
                                        AssignmentFigure = refTX,
                                    };

                                    assign_cavity.Add(cavityAction);
                                }
                            }
                        }
                        else
                        {
                            // Cavities are labelled and matched as in the slot branch, but all of
                            // them are owned by the connector.
                            for (int ii = 0; ii < cavLst_cnt; ii++)
                            {
                                refTX = cavLst[ii] as TextFigure;
                                refTX.FillColor = System.Drawing.Color.Magenta;
                                var aa = FigureItemUtil.GetTextBoundBox(refTX, m_Design.Presentor.View.ViewHandler);
                                refTX.SetBoundBoxes(aa);

                                var cavityAssignment = new CavityAssignment();
                                var idx = FindIndexCavityName(((TextFigure)cavLst[ii]).Text, cavities);
                                if (idx == 9999)
                                {
                                    continue;
                                }
                                else { 
                                    cavityAssignment.PartId = GetCavityPartId(idx, cavities);
                                    cavityAssignment.Name = ((TextFigure)cavLst[ii]).Text;
                                }

                                var cavityAction = new PartAdditionInfo
                                {
                                    OwnerId = connAssignment.Id,
                                    AssignmentItem = cavityAssignment,
                                    AssignmentFigure = refTX,
                                };
                                assign_cavity.Add(cavityAction);

                                // Debug 및 사실성 확인
                                System.Console.WriteLine("General 커넥터 / SlotFigure 미존재"); 
                            }
                        }

                        #region Retainer, 서브자재 등
                        // Every retainer or sub-part id that passes all lookups appends one figure
                        // to _refFigures and one entry to _subMaterial, so the two lists stay the
                        // same length and order.
                        List<SubMaterialInfo> _subMaterial = new List<SubMaterialInfo>();
                        List<IFigure> _refFigures = new List<IFigure>();

                        #region 리테이너
                        //커넥터가 보유한 리테이너 정보 추출SubMaterial
                        if (connLib.RetainerIds.Count != 0)
                        {
                            // 1. 리테이너 도면 조회                                
                            foreach (String mId in connLib.RetainerIds)
                            {
                                // 2. 리테이너 부품정보 조회
                                EtcPart _partInfo = HarnessAppSettings.PartDB.FindPart<EtcPart>(mId);                            

                                // An id not found in the part DB is skipped without recording an
                                // error.
                                if(_partInfo == null)
                                    continue;

                                //3. 리테이너 도면에 대한 정보 읽어오기
                                var path = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(s => s.Name.Equals("SUB_ETC"));
                                if (path == null)
                                    continue;

                                var _fileNameWithPath = path.SymbolId;
                                var _tempmfr = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(_fileNameWithPath);
                                if (_tempmfr == null)
                                    continue;

                                // TypeNameHandling.Objects lets Json.NET restore the concrete
                                // figure types stored in the symbol content behind the
                                // IFigureContainer interface.
                                var preContainer = JsonConvert.DeserializeObject<IFigureContainer>(_tempmfr.Content, new JsonSerializerSettings 
                                { TypeNameHandling = TypeNameHandling.Objects });

                                // Each deserialized copy gets new GUIDs, so several retainers on
                                // one connector have distinct figure names.
                                foreach (var ff in preContainer.DefaultFigures) ff.UniqueName = Guid.NewGuid().ToString();
                                _refFigures.Add(new CompoundFigure(preContainer.DefaultFigures));

                                // 4. 부품 정보 입력
                                var _tempSubMateial = new SubMaterialInfo();
                                _tempSubMateial.InternalNumber = _partInfo.InternalNumber;
                                _tempSubMateial.Qty = 1;
                                // The type is chosen by the first character of the internal
                                // number: "R..." gives SUB_RETAINER and anything else SUB_ETC; Qty
                                // is always 1, so a repeated id gives repeated entries.
                                if (_partInfo.InternalNumber.Substring(0, 1).Equals("R"))
                                    _tempSubMateial.Type = "SUB_RETAINER";
                                else
                                    _tempSubMateial.Type = "SUB_ETC";
                                _subMaterial.Add(_tempSubMateial);
                            }
                        }
                        #endregion

                        #region 서브자재
                        //커넥터가 보유한 리테이너 정보 추출SubMaterial
                        if (connLib.SubPartIds.Count != 0)
                        {
                            // 1. 리테이너 도면 조회                                
                            foreach (String mId in connLib.SubPartIds)
                            {
                                // 2. 리테이너 부품정보 조회
                                EtcPart _partInfo = HarnessAppSettings.PartDB.FindPart<EtcPart>(mId);

                                // As for retainers, an id missing from the part DB is skipped
                                // without an error.
                                if(_partInfo == null)
                                    continue;

                                //3. 리테이너 도면에 대한 정보 읽어오기
                                var  path = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(s => s.Name.Equals("SUB_ETC"));
                                if (path == null)
                                    continue;

                                var _fileNameWithPath = path.SymbolId;
                                var _tempmfr = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(_fileNameWithPath);
                                if (_tempmfr == null)
                                    continue;

                                var preContainer = JsonConvert.DeserializeObject<IFigureContainer>(_tempmfr.Content, new JsonSerializerSettings 
                                    { TypeNameHandling = TypeNameHandling.Objects });

                                foreach (var ff in preContainer.DefaultFigures) ff.UniqueName = Guid.NewGuid().ToString();

                                _refFigures.Add(new CompoundFigure(preContainer.DefaultFigures));

                                // 4. 부품 정보 입력
                                var _tempSubMateial = new SubMaterialInfo();
                                _tempSubMateial.InternalNumber = _partInfo.InternalNumber;
                                _tempSubMateial.Qty = 1;
                                // This branch uses the same first-character rule, so a sub-part
                                // whose internal number starts with "R" is also typed
                                // SUB_RETAINER.
                                if(_partInfo.InternalNumber.Substring(0,1).Equals("R"))
                                    _tempSubMateial.Type = "SUB_RETAINER";
                                else
                                    _tempSubMateial.Type = "SUB_ETC";
                                _subMaterial.Add(_tempSubMateial);
                            }
                        }
                        #endregion

                        #endregion

                        // The connector action, slot and cavity actions, insertion point and
                        // sub-material figures and infos are handed over together, and Execute
                        // adds them to the design.
                        var connAddition = new PartAdditionOnConnector<Model.Topology.Node>(m_Design, connAction, assign_connector, assign_cavity
                                                                            , insPoint, _refFigures, _subMaterial
                                                                            , connAction.AssignmentItem as PartAssignment);
                        connAddition.Execute();
                        #endregion
                    }
                    #endregion
                }
            }

            // DSI Clip Library
            var otherMap = cacheDB.etcMap;
            // The B_CABLE symbol is looked up once for all clips, so both lookups must succeed
            // before the loop; each clip deserializes its own copy of the content, so no figures
            // are shared.
            var symbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals("B_CABLE"));
            var clipSymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(symbolmanager.SymbolId));
            foreach (var clip in dp.clipDic)
            {
                // Clips are matched against etcMap values by manufacturer number with ordinal
                // string comparison; a miss records a Library error keyed by that number and skips
                // the clip.
                if (!otherMap.Any(kvp => string.Equals(kvp.Value.ManufacturerNumber, clip.Value.ManufacturerNumber)))
                {
                    _errors.AddError(CheckerType.Library, clip.Value.ManufacturerNumber, "클립 정보를 찾을 수 없습니다.");
                    continue;
                }

                var mftNum = otherMap.First(kvp => string.Equals(kvp.Value.ManufacturerNumber, clip.Value.ManufacturerNumber)).Value;

                var clipContainer = JsonConvert.DeserializeObject<IFigureContainer>(clipSymbol.Content, new JsonSerializerSettings 
                    { TypeNameHandling = TypeNameHandling.Objects });

                var clipFig_a = new CompoundFigure(new List<IFigure>(clipContainer.DefaultFigures));
                
                // ScaleAt returns the figure used from here on, scaled by 3 about its own FitBox
                // centre so it stays in place before the move below.
                var clipFig_n = clipFig_a.ScaleAt(3, new PointD(clipFig_a.FitBox.CenterX, clipFig_a.FitBox.CenterY));
                var new_clipAssignment = new ClipAssignment { Category = (int)ItemCategory.ClipAssignment };

                // PartNumber and InternalNumber are both set from the library part's internal
                // number.
                new_clipAssignment.PartNumber = mftNum.InternalNumber;
                new_clipAssignment.InternalNumber = mftNum.InternalNumber;
                new_clipAssignment.ManufactureNumber = mftNum.ManufacturerNumber;

                new_clipAssignment.RazorType = "B_CABLE";
                var clipAssignment = new_clipAssignment;

                // Setting the figure's UniqueName to the assignment Id links the clip figure to
                // its assignment.
                clipFig_n.UniqueName = clipAssignment.Id;
                var clipAction = new PartAdditionInfo
                {
                    OwnerId = clip.Key,
                    AssignmentItem = clipAssignment,
                    AssignmentFigure = clipFig_n,
                };

                // The clip is centred on the design figure found at the node point (tolerance
                // 0.5). Example: figure centre (100, 50) and clip centre (2, 3) give a move of
                // (98, 47).
                var pt = dp.nodeDic[clip.Key];                                                                // add on node contact point
                var fig = GetFigureInDesignByNodePt(m_Design, pt, 0.5, false);               
                clipFig_n.Move(new Vector2D((fig.FitBox.CenterX - clipFig_n.FitBox.CenterX), (fig.FitBox.CenterY - clipFig_n.FitBox.CenterY)));

                // The clip addition receives the found figure as its target, with 0 and an empty
                // point as the remaining arguments.
                var cliplAddition = new PartAdditionOnClip<Model.Topology.Node>(m_Design, clipAction, fig, 0, new PointD());
                cliplAddition.Execute();

            }

            var tubeDic = dp.tubeDic;
            // The tube library is read once, and tube keys are looked up as figure names in the
            // segment layer.
            var tubeLib = HarnessAppSettings.PartDB.Parts<Tube>();
            var segLayer = AppHelper.GetLayer(m_Design, HarnessLayerType.Segment);
            foreach (var tube in tubeDic)
            {
                var segFig = segLayer.FindFigure(tube.Key);
                // Tubes are matched by internal number against the whole tube library. A missing
                // tube is recorded as a library error and skipped.
                var tubeInfo = tubeLib.FirstOrDefault(t => t.InternalNumber == tube.Value.InternalNumber);
                var lineType = 1;

                // A tube whose internal number is missing from the library records a Library error
                // and is skipped; otherwise its line type replaces the default of 1.
                if (tubeInfo == null)
                {
                    _errors.AddError(CheckerType.Library, tube.Value.InternalNumber, "Tube Library is not Exist");
                    continue;
                }
                else 
                { 
                    lineType = tubeInfo.LineType;
                }


                var alias = tubeInfo.Alias;

                var symbols = LoadTubeSymbol(tubeInfo.SymbolId);

                // A tube whose symbol fails to load is skipped without recording an error.
                if (symbols == null)
                    continue;

                var tubeSymbol = new CompoundFigure(symbols);

                var tubeAssignment = new TubeAssignment
                {
                    Alias = alias,
                    PartId = tubeInfo.Id,
                    Description = tubeInfo.Description,
                };

                //  multi cable name rule ( white to be changed )
                var parameters = new List<string> { "0", "x", "0", "", "", "" };
                var _color_list = m_Design.Document.PartAssignments.GetItems<TubeAssignment>();

                // Names count the tube assignments already in the document. Example: with two
                // present, this tube is named Tube_3; the Id is a new ObjectId.
                var cnt_multi = _color_list.Count + 1;
                tubeAssignment.Id = ObjectId.GenerateNewId().ToString();
                tubeAssignment.Name = "Tube_" + cnt_multi;

                // OwnerId is the segment figure's UniqueName, which attaches the tube to that
                // segment.
                var tubeAction = new PartAdditionInfo
                {
                    OwnerId = segFig.UniqueName,
                    AssignmentItem = tubeAssignment,
                    AssignmentFigure = tubeSymbol,
                };

                // The rotation angle of the segment's line is passed to the tube addition together
                // with the line type and parameters.
                var spot = AppHelper.GetLineSegment(segFig);
                var rad = AppHelper.GetRotationAngleOnSegment(spot);

                var tubeAddition = new PartAdditionOnTube<Model.Topology.Segment>(m_Design, tubeAction, parameters, segFig, rad , lineType, new PointD());
                tubeAddition.Execute();
            }

            // The error form opens only when Library errors were recorded; Show does not block, so
            // the revision is saved and the trees rebuilt while it is open.
            if (_errors._Errors[CheckerType.Library].Count() > 0)
            {
                FrmBomError fBE = new FrmBomError();
                fBE.SetErrInfoInListView(_errors._Errors);
                fBE.Show();
            }

            // The design's revision takes the DSI wire and part lists and is written back through
            // MongoRepository; both trees are then built from this updated revision.
            var rivision = HarnessProjectHelper.GetRevisionByDesignId(m_Design.Id);
            rivision.WireList = dp.wireList;            
            rivision.PartList = dp.partList;
            var projectDb = HarnessAppSettings.ProjectAddress;
            var _newrivisionDB = new MongoRepository<Revision>(projectDb);
            _newrivisionDB.Update(rivision);

            // Tree 설정
            HarnessProjectHelper.InitCircuitTree(tl_Circuit, m_Design, rivision);

            HarnessProjectHelper.InitBomTree(tl_bomTree, rivision);

            // The view is rendered once after all additions, and the wait form is closed last,
            // just before returning the design.
            m_Design.Presentor.View.RenderAll(true);
            m_Design.Presentor.View.RestoreSelectionMode();
            SplashScreenManager.CloseForm();

            return m_Design;
        }

    }
}
