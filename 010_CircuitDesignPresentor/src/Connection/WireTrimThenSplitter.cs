/*
 * Trims wires against pin figures and rebuilds each trimmed wire as separate pieces. Do asks
 * PointGroupCandidateGetter for the point groups lying between pins, keyed by wire schematic id.
 * It queues deletion of each existing non-shared wire, then builds one replacement wire per point
 * group with WireCreator and queues its creation actions into the shared LinkActionData. Pin links
 * pass through _lad.PinUpdateMap: SetPinUpdateInfo supplies the ids, PinRemoveInfo detaches the
 * old wire and PinAddedInfo attaches each new piece. NameDBUpdator then saves name-creation state,
 * and if that fails _lad is cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
// using Lemonade.Utility; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using ZenbeNex.Helper;
using DevExpress.XtraEditors;
using DevExpress.Mvvm.Native;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.PresentModel;
using GuiLabs.Undo;
using NetDataPkg;
using CircuitDesignPackage.Data;
using LocalizationPackage;
using Prompt = LocalizationPackage.MenuStrings;
using CircuitDesignPresentor.Network;
using CommPackage;

namespace CircuitDesignPresentor.Connection
{
    /// <summary>
    /// 선로에 대하여 Trim 후에, Pin 연결될 수 있는 것은 Splice 되게 한다.
    /// </summary>
    public class WireTrimThenSplitter
    {
        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        /// <summary>
        /// One linker entry is added per created piece; with the five-argument constructor this is
        /// the caller's own list, so the caller sees the entries after Do.
        /// </summary>
        private readonly List<SegmentPointLinkerInfo> _splis;
        /// <summary>
        /// Null when the three-argument constructor is used, in which case Do returns false at
        /// once.
        /// </summary>
        private readonly WireTrimThenSplitterInfo _wtsi;
        /// <summary>
        /// Stays null when the document has no DB code; NameDBUpdator then saves _ocm instead.
        /// </summary>
        protected ProjectDB _pdb;
        protected ObjectCreationManager _ocm;

        /// <summary>
        /// Chains to the three-argument constructor first, which assigns a fresh _splis; this body
        /// then replaces it with the caller's list.
        /// </summary>
        public WireTrimThenSplitter(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, List<SegmentPointLinkerInfo> splis, WireTrimThenSplitterInfo wtsi):this(design, cpm, lad)
        {
            _splis = splis;
            _wtsi = wtsi;
        }

        public WireTrimThenSplitter(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _splis = new List<SegmentPointLinkerInfo>();
            // The project DB is loaded only for documents with a non-empty DB code, the same test
            // NameDBUpdator uses to pick what it saves.
            if (!string.IsNullOrEmpty(design.CDocument.FromDB.Code))
                _pdb = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, design.Project.Id, Apps.Circuit.ToString());
            _ocm = design.Project.ObjectCreationMgrFromDB;
        }

        /// <summary>
        ///  Wire 로 Trim되는 Pin의 처리를 시작한다.
        /// </summary>
        /// <returns>
        /// True가 존재(하나라도 Wires에 의해 Trim돼서 Pin의 Coordinate를 Update해야 하는 경우)하는 경우, 그 외에는 False
        /// </returns>
        public bool Do()
        {
            if (_wtsi == null) return false;
            if (!_wtsi.Executable) return false;
            // BetweenPinContainer returns, per wire schematic id, the point groups of that wire
            // that remain between pins after trimming.
            PointGroupCandidateGetter p = new PointGroupCandidateGetter(_design, _wtsi.WireSchmIds.Values.ToList(), _wtsi.Edges, _wtsi.Box);
            Dictionary<string, List<PointGroup>> pgc = p.BetweenPinContainer();
            if (pgc.Count == 0) return false;

            #region Delete
            // Used as a set of wire schematic ids to delete; the int value is never read.
            Dictionary<string, int> wireSchmIds = new Dictionary<string, int>();
            foreach (var pg in pgc)
            {
                SchmConn wireSchm = CircuitDesignPackage.FindQueries.Schm(_design, pg.Key);

                if (wireSchm == null)
                {
                    // Not Exist..
                }
                else
                {
                    // Delete Logic
                    EntityConn wireCvty = CircuitDesignPackage.FindQueries.Cvty(_design, wireSchm);
                    // A shared wire is skipped here and again in the creation pass, so it is
                    // neither deleted nor rebuilt.
                    if (wireCvty.Shared)
                    {
                        // 공유 Ent 는 삭제하면 안 됨.
                        continue;
                    }
                    if (!wireSchmIds.ContainsKey(wireSchm.Id)) wireSchmIds.Add(wireSchm.Id, 0);
                }
            }
            // When every candidate is missing or shared, nothing has been queued and false is
            // returned.
            if (wireSchmIds.Count == 0) return false;

            // 5. Trim 한 Wire 삭제
            WireDeletor wd = new WireDeletor(_design, _cpm, wireSchmIds.Keys.ToList()){DelEntity=false, UptPinModel = false};
            _lad.EtcActions.AddRange(wd.Do());
            #endregion
            #region Create
            // 5. Trim 부분 특정 WireCvty 추출
            foreach (var pg in pgc)
            {
                // The creation pass repeats the delete pass's null and shared checks, so it
                // rebuilds exactly the wires queued for deletion.
                SchmConn wireSchm = CircuitDesignPackage.FindQueries.Schm(_design, pg.Key);

                if (wireSchm == null)
                {
                    // Not Exist..
                }
                else
                {
                    // Create Logic
                    EntityConn wireCvty = CircuitDesignPackage.FindQueries.Cvty(_design, wireSchm);
                    if (wireCvty.Shared)
                    {
                        continue;
                    }

                    // 1. 원본 Create Wire 정보를 변수에 보관한다.
                    EntityPack wireEnt = CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, wireCvty);
                    // The original entity pack is the template for every piece; without it the
                    // wire is deleted but not rebuilt.
                    if(wireEnt==null) continue;

                    // 2. 연결되어 있는 알박스를 찾는다.
                    Pair<List<SchmConn>, List<IFigure>> segs = CircuitFindHelper.AlinedSegments(_design, wireSchm);
                    // AlinedSegments returns parallel lists of segment schematics and figures; the
                    // first figure is the style source copied onto every new segment, so at least
                    // one figure is required.
                    IFigure figMain = segs.SecondItem.First();

                    List<IFigure> boxs = AlinedPins(segs);

                    // Collects the connectivity ids of the pins at this wire's segment ends;
                    // PinAddedInfo later indexes _lad.PinUpdateMap with these ids.
                    List<string> uptCvtyIds = SetPinUpdateInfo(boxs);

                    // The old wire is detached from those pins before any piece is attached to
                    // them.
                    PinRemoveInfo(wireSchm, wireCvty, uptCvtyIds);

                    // Stays null when the wire has no Name follow text or that figure is not an
                    // IText; it is only used to keep the old text's font.
                    IText wireName = null;
                    if (wireSchm.FollowTexts.ContainsKey("Name"))
                    {
                        string figId = wireSchm.FollowTexts["Name"];
                        IFigure fig = CircuitFindHelper.FindFigure(_design, figId);
                        wireName = fig as IText;
                    }

                    int num = pg.Value.Count;
                    for (int i = 0; i < num; i++)
                    {
                        var points = pg.Value[i];
                        // 3. 1번 Create 정보와 거의 동일하다. 단, Wire, 좌우 링크 포인터에 대한 ID 만 달리 생성한다.
                        EntityPack wireEntity = wireEnt.Copy();
                        // addNewEnt decides three things: whether the piece gets a new name in
                        // SetWireCreationInfo, whether an entity creation action is queued, and
                        // whether the old text font is dropped in CreateWireActions.
                        bool addNewEnt = false;
                        //1.Pin끼리 연결된 선로가 아닌 경우
                        if (points.PointProperties.Last().EdgeIntersect)
                        {
                            //1.Pin과 Pin사이에 존재하는 중간 선로도 원래 선로를 유지하도록 수정                            
                            wireEntity.Id = wireEnt.Id;
                        }
                        else
                        {
                            //2.Pin끼리 연결된 선로인 경우에는 새로운 Wire 추가                            
                            addNewEnt = true;
                        }
                        // Builds the piece's segments, schematics and connectivity from this
                        // group's points.
                        WireCreationInfo wci = SetWireCreationInfo(points, wireEntity, addNewEnt);

                        // 4. Wire 몸체 및 연관 Text 의 Actions 추가
                        CreateWireActions(_lad.EtcActions, wci, wireName, addNewEnt);
                        _lad.AddWireCreateMap(wci);

                        // 그래픽 정보 동기화 
                        foreach (var segSeg in wci.Segments)
                        {
                            GraphicsUtil.CopyStyles(figMain, segSeg.Value);
                        }

                        // Records the owner figures at whichever ends of the group lie on an edge.
                        SegmentPointLinkerInfo spli = SetSegmentPointLinkerInfo(points);

                        //3.FigureMap연동을 위한 Wire CvtyId추가 
                        spli.CreateWireKey = wci.WireCvty.Id;

                        // 5. 차후 처리를 위해 1 번의 데이터 수집 결과를 Add
                        _splis.Add(spli);
                        //4.Box의 Glue Key정보 추가및 각각 Box마다 붙어있는 Wire 정보 추가
                        PinAddedInfo(wci, uptCvtyIds);                                              
                    }
                }
            }
            #endregion
            // 7. Name 에 대한 이력 적용
            if (!NameDBUpdator())
            {
                // The result is then the same false a caller gets when nothing was trimmed.
                _lad.Clear();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Persists name-creation state after pieces have been named. It uses the constructor's
        /// DB-code test, so _pdb is written only when the constructor loaded it. Either failure
        /// writes the history message to the output and returns false.
        /// </summary>
        public bool NameDBUpdator()
        {
            #region Name
            bool res;
            if (!string.IsNullOrEmpty(_design.CDocument.FromDB.Code))
            {
                res = _design.Project.UpdateProjectDB(_pdb);
                if (!res)
                {
                    _design.App.AppendOutputTxt(Prompt.이력관리를사용할수없습니다_이력이업데이트되지않습니다);
                    return false;
                }
            }
            else
            {
                res = _design.Project.UpdateCreationManager(_ocm);
                if (!res)
                {
                    _design.App.AppendOutputTxt(Prompt.이력관리를사용할수없습니다_이력이업데이트되지않습니다);
                    return false;
                }
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Turns a point group into a WireCreationInfo. The edge points are taken in order as the
        /// polyline vertices. WireCreator builds the segment schematics and figures and links
        /// neighbouring segments. Only a new entity gets a fresh name, so a piece keeping the
        /// original id keeps its original name.
        /// </summary>
        public WireCreationInfo SetWireCreationInfo(PointGroup pg, EntityPack wireEnt, bool addNewEnt = false)
        {
            List<PointD> points = new List<PointD>();
            foreach (EdgePoint ep in pg.PointProperties)
                points.Add(ep.Point);
            WireCreator wc = new WireCreator(_design, _cpm, points);

            List<SchmConn> schms = new List<SchmConn>();
            List<IFigure> figs = new List<IFigure>();
            wc.AddSegments(schms, figs);

            wc.SetSegmentLink(schms, figs);
            //1.선로 추가일 경우에만 Wire Name 할당
            if (addNewEnt)
            {
                string name = WireCreator.CreateWireName(_design, _ocm, _pdb);
                    wireEnt.Name = name;
            }
            WireCreationInfo wci = wc.Wci(schms, _ocm, _pdb, wireEnt);
            // Attaches the segment figures, which later steps read through wci.Segments.
            wci.SetSegments(figs);

            return wci;
        }

        /// <summary>
        /// Only the first and last points of the group are examined. An end gets an owner-figure
        /// pair only if it lies on an edge, so an end at a pin leaves that slot unset. For a
        /// one-point group both slots refer to the same point.
        /// </summary>
        public SegmentPointLinkerInfo SetSegmentPointLinkerInfo(PointGroup pg)
        {
            SegmentPointLinkerInfo spli = new SegmentPointLinkerInfo();
            EdgePoint ep = pg.PointProperties.First();
            EdgePoint secondEp= pg.PointProperties.Last();
            Dictionary<string, IFigure> ofs = _wtsi.OwnerFigures;
            if (ep.EdgeIntersect)
            {
                // The owner figure id must be a key in _wtsi.OwnerFigures, or the dictionary
                // indexer throws.
                IFigure ownerFigOne = ofs[ep.EdgeInfo.OwnerFigureId];
                spli.CreatePinOwnerPinOne = new Pair<IFigure, PointD>(ownerFigOne, ep.Point);
            }
            if (secondEp.EdgeIntersect)
            {
                IFigure ownerFigTwo = ofs[secondEp.EdgeInfo.OwnerFigureId];
                spli.CreatePinOwnerPinTwo = new Pair<IFigure, PointD>(ownerFigTwo, secondEp.Point);
            }
            return spli;
        }

        /// <summary>
        /// Deduplicates by pin connectivity id, so two aligned pin figures sharing one connectivity
        /// entity yield a single id.
        /// </summary>
        public List<string> SetPinUpdateInfo(List<IFigure> alinedPins)
        {
            Dictionary<string, string> uptCvityIds = new Dictionary<string, string>();
            foreach (var ap in alinedPins)
            {
                PinUpdateInfo pui = LinkDataGen.Pui(_design, _lad, ap);
                if (!uptCvityIds.ContainsKey(pui.UptCvty.Id))
                    uptCvityIds.Add(pui.UptCvty.Id, pui.UptCvty.Id);
            }
            return uptCvityIds.Values.ToList();
        }

        /// <summary>
        /// Ids without a PinUpdateMap entry are skipped. For the rest the old wire's connectivity
        /// id is removed from the pin's matches, and if the pin schematic has glue, every child id
        /// of the old wire schematic is removed from it.
        /// </summary>
        public void PinRemoveInfo(SchmConn wireSchm, EntityConn wireCvty, List<string> pinCvtyids)
        {
            foreach (var id in pinCvtyids)
            {
                if (!_lad.PinUpdateMap.ContainsKey(id)) continue;
                var pui = _lad.PinUpdateMap[id];
                // unlinktype.wire 는 wire 의 깔끔한 제거를 위해 연결 관계를 아예 없앤다..
                // 여기서 삭체 연산하는 이유는, Wire 삭제 되면서 파장이 가는 연결 정보 삭제 액션보다 후에 실행되는 것을 보장.
                pui.UptCvty.RmvMatchId(wireCvty.Id);
                // Line, 두 개 이상의 연결 확인 - 복수개의 Child 요소가 하나의 Wire 로 연결되는 경우가 있는데 Wire 삭제를 반복문 수행하면 Exception 발생하여 조건문 처리함.
                if (!pui.UptSchm.ExistGluier) continue;
                foreach (var itemGlue in wireSchm.ChildIds)
                {
                    pui.UptSchm.RmvGlueElement(itemGlue.Key);
                }
            }
        }

        /// <summary>
        /// Each end of each new segment is tested against each pin figure. A start point in a pin
        /// on the piece's first segment, or an end point in a pin on its last segment, makes that
        /// pin the piece's pin one or pin two with matches both ways. A hit on an inner segment
        /// goes to SpliceAddedInfo instead. Example: for segments A, B, C, a pin at C's end point
        /// becomes AddPinTwo, while a pin at B's end point is treated as a splice.
        /// </summary>
        public void PinAddedInfo(WireCreationInfo wci, List<string>  pinCvtyids)
        {
            if (wci.Segments == null) return;
            // With a single segment the first and last names are equal, so that segment can link
            // pins at both ends.
            string firstUniqueNm = wci.Segments.Values.First().UniqueName;
            string lastUniqueNm = wci.Segments.Values.Last().UniqueName;
            foreach (var id in pinCvtyids)
            {
                // Unlike PinRemoveInfo this indexes without a check, so each id passed must
                // already be in PinUpdateMap.
                var pui = _lad.PinUpdateMap[id];

                foreach (var seg in wci.Segments.Values)
                {
                    ILineSegment ls = seg as ILineSegment;
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pui.Figure, new PointD(ls.X1, ls.Y1)))
                    {
                        if (seg.UniqueName.Equals(firstUniqueNm))
                        {
                            wci.AddPinOne = pui.UptCvty.Id;
                            wci.WireCvty.AddMatchId(pui.UptCvty.Id);
                            // uptCvty 의 Wire 연결 정보도 같이 업데이트
                            pui.UptCvty.AddMatchId(wci.WireCvty.Id);
                            wci.WireSchm.AddMatchId(pui.UptSchm.Id);
                        }
                        else
                            SpliceAddedInfo(wci, pui);

                        wci.SegmentSchms[seg.UniqueName].AddMatchId(pui.UptSchm.Id);
                        // Every hit glues the segment's start or end to the pin's glue point at
                        // index 0 and adds the pin to the segment schematic's matches.
                        pui.UptSchm.AddGlueElement(new GlueElement(seg.UniqueName, PointType.Start), 0);
                    }
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pui.Figure, new PointD(ls.X2, ls.Y2)))
                    {
                        if (seg.UniqueName.Equals(lastUniqueNm))
                        {
                            wci.AddPinTwo = pui.UptCvty.Id;
                            wci.WireCvty.AddMatchId(pui.UptCvty.Id);
                            // uptCvty 의 Wire 연결 정보도 같이 업데이트
                            pui.UptCvty.AddMatchId(wci.WireCvty.Id);
                            wci.WireSchm.AddMatchId(pui.UptSchm.Id);
                        }
                        else
                            SpliceAddedInfo(wci, pui);

                        wci.SegmentSchms[seg.UniqueName].AddMatchId(pui.UptSchm.Id);
                        pui.UptSchm.AddGlueElement(new GlueElement(seg.UniqueName, PointType.End), 0);
                    }
                }
            }
        }

        /// <summary>
        /// Applies only to newly created wire info, and only when the pin's parent schematic has
        /// type EntityType.다심스프라이스. The parent's pending update is then reparented to the new
        /// wire's schematic and connectivity.
        /// </summary>
        public void SpliceAddedInfo(WireCreationInfo wci, PinUpdateInfo pui)
        {
                if (!wci.IsCreation) return;
                var ownerSchm = FindQueries.Schm(_design, pui.UptSchm.ParentId);
                if (ownerSchm.Type != (int) EntityType.다심스프라이스) return;
                var ownerCvty = FindQueries.Cvty(_design, ownerSchm);
                var poui = LinkDataGen.Poui(_lad, ownerSchm, ownerCvty);
                poui.UptSchmMap[pui.UptSchm.ParentId].ParentId = wci.WireSchm.Id;
                poui.UptCvty.ParentId = wci.WireCvty.Id;
        }

        /// <summary>
        /// Finds the pin figures at segment ends. For each segment with matches, every matched
        /// figure on the Connection layer is tested against the segment's start and end points. The
        /// last matching figure wins for each end. The schematic and figure lists are walked in
        /// parallel by index, so they must be the same length. Results are deduplicated by
        /// UniqueName.
        /// </summary>
        public List<IFigure> AlinedPins(Pair<List<SchmConn>, List<IFigure>> alinedSegs)
        {
            var schms = alinedSegs.FirstItem;
            var segs = alinedSegs.SecondItem;
            int num = segs.Count;
            var layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Connection);
            Dictionary<string, IFigure> boxes = new Dictionary<string, IFigure>();
            for (int i = 0; i < num; i++)
            {
                var schm = schms[i];
                ILineSegment seg = segs[i] as ILineSegment;
                if (!schm.ExistMatchs) continue;
                IFigure targetOne = null;
                IFigure targetTwo = null;
                foreach (var p in schm.MatchIds)
                {
                    var ownerFig = CircuitFindHelper.FindFigure(_design, p.Key, layer);
                    if (ownerFig == null) continue;
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, ownerFig, new PointD(seg.X1, seg.Y1)))
                        targetOne = ownerFig;
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, ownerFig, new PointD(seg.X2, seg.Y2)))
                        targetTwo = ownerFig;
                }
                if (targetOne!=null)
                {
                    if (!boxes.ContainsKey(targetOne.UniqueName))
                        boxes.Add(targetOne.UniqueName, targetOne);
                }
                if (targetTwo != null)
                {
                    if (!boxes.ContainsKey(targetTwo.UniqueName))
                        boxes.Add(targetTwo.UniqueName, targetTwo);
                }
            }
            return boxes.Values.ToList();
        }

        /// <summary>
        /// Queues, in this order, the name text actions, the entity (new pieces only), then
        /// connectivity, schematic, usage, the segment figures on the Wire layer, and the segment
        /// schematics. The usage ties the entity, connectivity and schematic ids together.
        /// </summary>
        public void CreateWireActions(List<AbstractAction> actions, WireCreationInfo wci, IText txt, bool addNewEnt=false)
        {
            if (wci == null) return;
            EntityManager entMgr = _design.CDocument.EntityMgr;
            EntityManager cvtyMgr = _design.CDocument.EntityConnMgr;
            EntityManager schmMgr = _design.CDocument.SchematicConnMgr;
            EntityManager usageMgr = _design.CDocument.UsageMgr;
            ISelectionService selSvc = _design.Presentor.SelectionService;
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire);

            Usage usage = new Usage(wci.Wire.Id, wci.WireCvty.Id, new SchemUsageItem(wci.WireSchm.Id));
            var wireNameComposition = _design.App.Project.Setting.WireNameCompositionOrderPattern;
            // The displayed name is composed from the wire using the project's wire-name
            // composition pattern.
            string name = NameCreationUtil.GetWireNameConsiderVisibleAttr(wci.Wire, wireNameComposition);
            WireTextCreator textCreator = new WireTextCreator(_design, wci.WireSchm, wci.Segments.Values.ToList(), null);

            // 선로번호 원래 것 유지하면서 WireText 유지, Pin and Pin 으로 연결된 PinWire는 선로번호가 유지되나, FontInfo Null 처리..
            FontInfo fi = null;
            // Only a piece that keeps the original entity inherits the old text's colour, font and
            // height; a new piece gets a null font.
            if (!addNewEnt && txt != null)
            {
                fi = new FontInfo()
                {
                    Color = txt.FillColor,
                    FontFamily = txt.FontFamilyName,
                    FontStyle = txt.FontStyle,
                    Height = txt.Height
                };
            }

            actions.AddRange(textCreator.CreateActions(name, "Name", fi));

            //선로 번호 수정인 경우에는 Entity는 기존 것을 사용하기 때문에 Entity Create 아님.
            if (addNewEnt) actions.Add(new CreateEntityAction(entMgr, wci.Wire));
            actions.Add(new CreateEntityAction(cvtyMgr, wci.WireCvty));
            actions.Add(new CreateEntityAction(schmMgr, wci.WireSchm));
            actions.Add(new CreateEntityAction(usageMgr, usage));
            foreach (var seg in wci.Segments.Values) actions.Add(new CreateFigureOnLayerAction(seg, layer, selSvc));
            foreach (var schm in wci.SegmentSchms.Values) actions.Add(new CreateEntityAction(schmMgr, schm));
        }
    }

}
