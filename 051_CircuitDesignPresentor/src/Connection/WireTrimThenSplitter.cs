/*
 * Splits wires that were trimmed against pin figures into new wires whose ends land on those pins.
 * It also rewires the pin update records held in the shared LinkActionData. Do first asks
 * PointGroupCandidateGetter for point groups lying between pins and queues deletion of each
 * affected unshared wire. Then, for every point group, it builds a WireCreationInfo, queues
 * creation actions, and relinks pins and splices to the new wire. The linker records collected
 * along the way are kept in the supplied list. Name data is written back to the project at the
 * end, and a failure there clears every action queued in the LinkActionData.
 */
#region

using System.Collections.Generic;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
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
using CircuitDesignPresentor.Network;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using LocalizationPackage;
using NetDataPkg;
using CommPackage;

#endregion

namespace CircuitDesignPresentor.Connection
{
    /// <summary>
    ///     선택한 배선들의 끝점을 스프라이스 위치로 이동하고
    ///     해당 스프라이스 위치에 배선을 생성하고
    ///     자기 자신은 삭제하여서 연결 상태를 변경하는 클래스 입니다.
    /// </summary>
    public class WireTrimThenSplitter
    {
        #region Constructor

        /// <summary>
        /// </summary>
        /// <param name="design"></param>
        /// <param name="cpm"></param>
        /// <param name="lad"> Trim행위 전의 LAD를 넘겨줌,PinMatch, PinUpatMap, Wire의 OwnerID같은것들이 넘어옴</param>
        /// <param name="splis"></param>
        /// <param name="wtsi"></param>
        public WireTrimThenSplitter(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad,
            List<SegmentPointLinkerInfo> splis, WireTrimThenSplitterInfo wtsi) : this(design, cpm, lad)
        {
            // The caller's list replaces the empty list made by the chained constructor, so linker
            // records added by Do are visible to the caller.
            _splis = splis;
            _wtsi = wtsi;
        }

        public WireTrimThenSplitter(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            // Without the five-argument constructor _wtsi stays null, and Do returns false at
            // once.
            _splis = new List<SegmentPointLinkerInfo>();

            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Admin.ToString());
            // The project name database is loaded only for documents that carry a database code;
            // otherwise _pdb stays null and NameDBUpdator skips it.
            if (!string.IsNullOrEmpty(design.CDocument.FromDB.Code))
            {
                _pdb = NetObjGetter.FindDocument<ProjectDB>(
                    dbName,
                    CollectionNames.ProjectDB,
                    design.Project.Id);
            }

            // The creation manager is held here so that names generated during Do and the records
            // added in CreateWireActions can be saved together by NameDBUpdator.
            _ocm = design.Project.ObjectCreationMgrFromDB;
        }

        #endregion

        #region Fields

        readonly ICircuitDesign _design;
        readonly CacheProjectManager _cpm;
        readonly LinkActionData _lad;
        /// <summary>
        /// Receives one SegmentPointLinkerInfo per created wire, each keyed by the new wire's
        /// connectivity id.
        /// </summary>
        readonly List<SegmentPointLinkerInfo> _splis;
        /// <summary>
        /// Supplies the wire schematic ids, edges, box and owner figures that drive the split; the
        /// split can only run when it is set.
        /// </summary>
        readonly WireTrimThenSplitterInfo _wtsi;
        /// <summary>
        /// Null when the document has no database code; it is passed through to wire name creation
        /// in that state as well.
        /// </summary>
        protected ProjectDB _pdb;
        protected ObjectCreationManager _ocm;

        #endregion

        #region Methods

        public bool Do()
        {
            // Both checks run before any lookups, so a non-executable request leaves the
            // LinkActionData untouched.
            if (_wtsi == null) return false;

            if (!_wtsi.Executable) return false;

            var pgcg =
                new PointGroupCandidateGetter(_design, _wtsi.WireSchmIds.Values.ToList(), _wtsi.Edges, _wtsi.Box);

            // Each key is a wire schematic id, and each value is the list of point groups that
            // becomes one new wire apiece.
            var inPinPGs = pgcg.BetweenPinContainer();
            if (inPinPGs.Count == 0)
                return false;

            //Trim행위가 일어나면 해당 핀은 LAD의 PinMatch, PinUpdateMap에 등록되어 있을것 이므로 그정보를 이용해서 Wire SchmId를 얻어옴.
            var wireSchmIds = new Dictionary<string, int>();
            // Wires whose connectivity is shared are left alone in both passes, and the dictionary
            // keeps each id once even when several groups name the same wire.
            foreach (var pg in inPinPGs)
            {
                var wireSchm = FindQueries.Schm(_design, pg.Key);
                if (wireSchm == null) continue;

                var wireCvty = FindQueries.Cvty(_design, wireSchm);
                if (wireCvty.Shared)
                    continue;
                if (!wireSchmIds.ContainsKey(wireSchm.Id)) wireSchmIds.Add(wireSchm.Id, 0);
            }

            if (wireSchmIds.Count == 0)
                return false;

            // The old wire's entity is kept (DelEntity = false) so that a new wire can reuse its
            // Id; only its connectivity, schematic and figures are removed.
            var deletor = new WireDeletor(_design, _cpm, wireSchmIds.Keys.ToList()) {DelEntity = false, UptPinModel = false};
            _lad.EtcActions.AddRange(deletor.Do());

            //PinUpdateMap의 key값은 Pin의 CvtyId와 같고, PinOwner의 SchmId와도 같음
            //위에서 PinUpdateMap의 Value값인 LinkDataGen.Pui(_design,_lad,pin,false)를 이용해서
            //PinUpdateMap의 값을 Trim행위에 맞게 수정함.
            foreach (var pg in inPinPGs)
            {
                var wireSchm = FindQueries.Schm(_design, pg.Key);
                if (wireSchm == null) continue;

                var wireCvty = FindQueries.Cvty(_design, wireSchm);
                if (wireCvty.Shared)
                    continue;

                var wireEnt = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, wireCvty);
                if (wireEnt == null) continue;

                // 배선위의 점과 그 점 위에 있는 다른 PIN 심벌들을 찾음
                // 두 결과가 연결된 Connectivity상에서 항상 일치함을 아는데, 각 성분은 이 Connectivity의 순서에 따라 나뉘어지지 않는 상태입니다. 
                var schmCvtySegments = CircuitFindHelper.AlinedSegments(_design, wireSchm);
                // The first aligned segment is the style source for every segment created from
                // this wire.
                var wsSegment = schmCvtySegments.SecondItem.First();
                var alinedPins = AlinedPins(schmCvtySegments);

                // 점 위에 있는 PIN들에 뭐가 연결되어있는지 찾음.
                // 해당 PIN이 다른 PIN*, Junction, Hipin Ferrule, 기타 배선, Node 흔적의 Connectivity에 연결되어있나?
                var pinCvtyIds = SetPinUpdateInfo(alinedPins);

                // PINUPDATE의 UptCvty, UptSchm을 수정
                PinRemoveInfo(wireSchm, wireCvty, pinCvtyIds);

                // The existing name text is looked up only so its font can be carried over to a
                // wire that reuses the entity.
                IText schmText = null;
                if (wireSchm.FollowTexts.ContainsKey("Name"))
                {
                    var schmTxtId = wireSchm.FollowTexts["Name"];
                    var schmTxtFigure = CircuitFindHelper.FindFigure(_design, schmTxtId);
                    schmText = schmTxtFigure as IText;
                }
                //배선의 scht정보로 selected된 배선의 점위에 있는 pin들의 cvty정보들을 넘김.

                var count = pg.Value.Count;
                for (var i = 0; i < count; i++)
                {
                    var wpg = pg.Value[i];
                    var newWireEnt = wireEnt.Copy();
                    var addNewEnt = false;
                    // When the group's last point lies on an edge, the copy takes the original
                    // entity Id; otherwise it is treated as a new entity that gets a fresh name
                    // and its own create action.
                    if (wpg.PointProperties.Last().EdgeIntersect)
                        newWireEnt.Id = wireEnt.Id;
                    else
                        addNewEnt = true;
                    var wci = SetWireCreationInfo(wpg, newWireEnt, addNewEnt);
                    CreateWireActions(_lad.EtcActions, wci, schmText, addNewEnt);
                    _lad.AddWireCreateMap(wci);

                    //Join되는 wireSchm의 SegmentWidth, StyleId는 Creat되는 Wire의 SegmentWidth, StyleId를 따라 가도록
                    foreach (var segment in wci.Segments)
                    {
                        // Copies line width and style from the old wire onto each new segment.
                        GraphicsUtil.CopyStyles(wsSegment, segment.Value);
                    }

                    var spli = SetSegmentPointLinkerInfo(wpg);
                    spli.CreateWireKey = wci.WireCvty.Id;
                    _splis.Add(spli);
                    PinAddedInfo(wci, pinCvtyIds);
                }
            }

            // If saving the name data fails, every action gathered in the LinkActionData is
            // cleared, including those queued before this call, and Do reports failure.
            if (!NameDBUpdator())
            {
                _lad.Clear();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false on the first failed update and writes the export failure message to the
        /// output window.
        /// </summary>
        public bool NameDBUpdator()
        {
            // With a database code, the project database is updated before the creation manager;
            // without one, only the creation manager is updated.
            if (!string.IsNullOrEmpty(_design.CDocument.FromDB.Code))
            {
                var isSuccess = _design.Project.UpdateProjectDB(_pdb);

                if (!isSuccess)
                {
                    _design.App.AppendOutputTxt(MenuStrings.ExportNameDataFail);
                    return false;
                }

                isSuccess = _design.Project.UpdateCreationManager(_ocm);

                if (!isSuccess)
                {
                    _design.App.AppendOutputTxt(MenuStrings.ExportNameDataFail);
                    return false;
                }
            }
            else
            {
                var isSuccess = _design.Project.UpdateCreationManager(_ocm);

                if (!isSuccess)
                {
                    _design.App.AppendOutputTxt(MenuStrings.ExportNameDataFail);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///     Breakage 행위를 위해서, pg(하나의 그룹)의 시작점과 끝점에 대한 border에 대한 정보를
        ///     이용해서 WireCreationInfo(배선을 만들기 위해 필요한 객체정보를 담고 있는 클래스)를 생성함.
        /// </summary>
        /// <param name="pg">
        ///     PointGroup, Breakage행위를 위해서, 점위의 Border에 대한 정보를 이용해서 시작점과 끝점을 구함.
        /// </param>
        /// <param name="wireEnt">drillID가 셋팅 되어있음</param>
        public WireCreationInfo SetWireCreationInfo(PointGroup pg, EntityPack wireEnt, bool addNewEnt = false)
        {
            // The point order of the group is kept, so the first and last points become the wire's
            // two ends.
            var points = new List<PointD>();
            foreach (var ep in pg.PointProperties)
                points.Add(ep.Point);
            var creator = new WireCreator(_design, _cpm, points);

            var segmentSchms = new List<SchmConn>();
            var segments = new List<IFigure>();
            creator.AddSegments(segmentSchms, segments);
            // Segment schematics must exist before they can be linked, so AddSegments runs before
            // SetSegmentLink.
            creator.SetSegmentLink(segmentSchms, segments);

            //breakWireEnt인 경우 wire name이 있을 것 임. 있는걸 그대로 사용해야 함. wireEnt에 name이 있으면 그것을 그대로 사용
            if (addNewEnt) //Do시 DelEnt=false, breakWireEnt = true
            {
                // Only a new entity gets a generated name; a reused entity keeps the name it
                // already had.
                var wireName = WireCreator.CreateWireName(_design, _ocm, _pdb);
                wireEnt.Name = wireName;
            }

            //wci에다가 Segments를 set함 wireEnt(Entity).schts도 셋팅
            var wci = creator.Wci(segmentSchms, _ocm, _pdb, wireEnt);
            wci.SetSegments(segments);

            return wci;
        }

        public SegmentPointLinkerInfo SetSegmentPointLinkerInfo(PointGroup pg)
        {
            var spli = new SegmentPointLinkerInfo();
            // Only an end that hit an edge records its owner figure. Pin one pairs with the first
            // point and pin two with the last, and an end with no intersection leaves its pair
            // unset.
            var firstEp = pg.PointProperties.First();
            var lastEp = pg.PointProperties.Last();
            var ownerFigures = _wtsi.OwnerFigures;
            if (firstEp.EdgeIntersect)
            {
                // The owner figure must be present in _wtsi.OwnerFigures under the edge's owner
                // id.
                var ownerFigure = ownerFigures[firstEp.EdgeInfo.OwnerFigureId];
                spli.CreatePinOwnerPinOne = new Pair<IFigure, PointD>(ownerFigure, firstEp.Point);
            }

            if (lastEp.EdgeIntersect)
            {
                var ownerFigure = ownerFigures[lastEp.EdgeInfo.OwnerFigureId];
                spli.CreatePinOwnerPinTwo = new Pair<IFigure, PointD>(ownerFigure, lastEp.Point);
            }

            return spli;
        }

        /// <summary>
        ///     점 위에 있는 PIN들에 뭐가 연결되어있는지 찾음. return값은 pin이 속한 cvty가 리턴.
        ///     해당 PIN이 다른 PIN*, Junction, Hipin Ferrule, 기타 배선, Node 흔적의 Connectivity에 연결되어있나?
        ///     <see cref="LinkDataGen.Pui(CircuitDesignPackage.ICircuitDesign,CircuitDesignPackage.Manager.LinkActionData,ZenbeNex.IFigure,bool)" />
        /// </summary>
        /// <param name="alinedPins"></param>
        /// <returns></returns>
        public List<string> SetPinUpdateInfo(List<IFigure> alinedPins)
        {
            // The dictionary serves as a set, so pins sharing one connectivity yield a single id.
            var pinCvtyIds = new Dictionary<string, string>();
            foreach (var ip in alinedPins)
            {
                var pui = LinkDataGen.Pui(_design, _lad, ip, false);
                if (!pinCvtyIds.ContainsKey(pui.UptCvty.Id)) pinCvtyIds.Add(pui.UptCvty.Id, pui.UptCvty.Id);
            }

            return pinCvtyIds.Values.ToList();
        }

        /// <summary>
        /// </summary>
        /// <param name="wireSchm"></param>
        /// <param name="wireCvty"></param>
        /// <param name="pinCvtyids"></param>
        public void PinRemoveInfo(SchmConn wireSchm, EntityConn wireCvty, List<string> pinCvtyids)
        {
            // Ids with no entry in PinUpdateMap are skipped.
            foreach (var id in pinCvtyids)
            {
                if (!_lad.PinUpdateMap.ContainsKey(id)) continue;

                var pui = _lad.PinUpdateMap[id];
                // Removes the old wire from the pin's match list; its glue elements go only if the
                // pin schematic has any.
                pui.UptCvty.RmvMatchId(wireCvty.Id);
                if (!pui.UptSchm.ExistGluier)
                    continue;
                foreach (var wireSchmWireId in wireSchm.ChildIds)
                {
                    pui.UptSchm.RmvGlueElement(wireSchmWireId.Key, true);
                }
            }
        }

        /// <summary>
        /// Every id in pinCvtyids must already be a key in PinUpdateMap; SetPinUpdateInfo supplies
        /// ids produced through LinkDataGen.Pui.
        /// </summary>
        public void PinAddedInfo(WireCreationInfo wci, List<string> pinCvtyids)
        {
            if (wci.Segments == null) return;
            // Only the first segment can set pin one and only the last can set pin two. A pin
            // touching an inner joint goes through SpliceAddedInfo instead. For example, with
            // segments A, B and C, a pin at B's end and C's start makes two SpliceAddedInfo calls.
            var firstFigureName = wci.Segments.Values.First().UniqueName;
            var lastFigureName = wci.Segments.Values.Last().UniqueName;
            foreach (var pinCvtyId in pinCvtyids)
            {
                //Trim연산을 하며 만들어진 PinUpdateMap
                var pui = _lad.PinUpdateMap[pinCvtyId];
                foreach (IFigure f in wci.Segments.Values)
                {
                    var line = f as ILineSegment;

                    //DB에는 컨넥터 코드도 저장하지 않기 때문에, LAD안에서만 관리되는 계산임.
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pui.Figure, new PointD(line.X1, line.Y1)))
                    {
                        if (f.UniqueName.Equals(firstFigureName))
                        {
                            wci.AddPinOne = pui.UptCvty.Id;
                            // The match is recorded on both sides, from wire to pin and from pin
                            // to wire, so either connectivity can find the other.
                            wci.WireCvty.AddMatchId(pui.UptCvty.Id);
                            pui.UptCvty.AddMatchId(wci.WireCvty.Id);

                            //이렇게 해줘야 CheckDisplayPinMarking에서 Pin작도 가능
                            wci.WireSchm.AddMatchId(pui.UptSchm.Id);
                        }
                        else
                            SpliceAddedInfo(wci, pui);

                        wci.SegmentSchms[f.UniqueName].AddMatchId(pui.UptSchm.Id);
                        pui.UptSchm.AddGlueElement(new GlueElement(f.UniqueName, PointType.Terminal), 0);
                    }

                    // Start and end are tested separately, so a single segment can attach to the
                    // pin at both ends.
                    if (!CircuitCheckHelper.IsPointInPinFigure(_design, pui.Figure, new PointD(line.X2, line.Y2)))
                        continue;
                    if (f.UniqueName.Equals(lastFigureName))
                    {
                        wci.AddPinTwo = pui.UptCvty.Id;
                        wci.WireCvty.AddMatchId(pui.UptCvty.Id);
                        pui.UptCvty.AddMatchId(wci.WireCvty.Id);

                        //이렇게 해줘야 CheckDisplayPinMarking에서 Pin작도 가능
                        wci.WireSchm.AddMatchId(pui.UptSchm.Id);
                    }
                    else
                        SpliceAddedInfo(wci, pui);

                    wci.SegmentSchms[f.UniqueName].AddMatchId(pui.UptSchm.Id);
                    pui.UptSchm.AddGlueElement(new GlueElement(f.UniqueName, PointType.Splicing), 0);
                }
            }
        }

        public void SpliceAddedInfo(WireCreationInfo wci, PinUpdateInfo pui)
        {
            // Only wires flagged as creations are handled, and only when the pin's parent
            // schematic is a centre strip splice.
            if (!wci.IsCreation) return;
            var piSchm = FindQueries.Schm(_design, pui.UptSchm.ParentId);
            if (piSchm.Type != MfgConstant.CT_CENTERSTRIP_SPLICE) return;
            var piCvty = FindQueries.Cvty(_design, piSchm);
            var boui = LinkDataGen.Poui(_lad, piSchm, piCvty);
            // Reparents the splice's schematic and connectivity to the new wire in the parent
            // update record.
            boui.UptSchmMap[pui.UptSchm.ParentId].ParentId = wci.WireSchm.Id;
            boui.UptCvty.ParentId = wci.WireCvty.Id;
        }

        /// <summary>
        ///     public static Pair&lt;List&lt;SchmConn&gt;, List&lt;ZenbeNex.IFigure&gt;&gt; <see cref="CircuitDesignPresentor.Helper.CircuitFindHelper.AlinedSegments(CircuitDesignPackage.ICircuitDesign,CircuitDesignPackage.Connectivity.SchmConn)" />
        ///     메서드의 리턴값을 인수로 받음. 해당 메서드의 리턴값 Pair.FirstItem와 Pair.SecondItem은 인덱스가 서로 대응됨.
        ///     즉 같은 String Id를 공유함.<br />
        ///     이제 Schm(FirstItem)에 포인트가 연결되어 있으면 연결된 mtch 심볼(세번째 foreach문)을가져와서 해당 심볼 위에 점(두번째
        ///     foreach문)이 포함되는지 이용해서 심볼 찾아내고 리스트에 담아서 리턴해줌.
        /// </summary>
        /// <param name="alinedSegs">
        ///     Pair.FirstItem의 cvty의 MatchId에 Secondtem에 ID가 있으면 루프 돌면서 Cvty의 Id를 이용해서 Entity찾고,
        ///     Entity의 figureId로 IFigure를 Figure찾음.
        /// </param>
        /// <returns></returns>
        public List<IFigure> AlinedPins(Pair<List<SchmConn>, List<IFigure>> alinedSegs)
        {
            var firstSchms = alinedSegs.FirstItem;
            var secondFigures = alinedSegs.SecondItem;
            // FirstItem and SecondItem are read in parallel by index, and the count is taken from
            // SecondItem.
            var count = secondFigures.Count;

            var pinLay = AppHelper.GetLayer(_design, CircuitLayerCategory.PinSymbol);
            var result = new Dictionary<string, IFigure>();
            for (var i = 0; i < count; i++)
            {
                var firstSchm = firstSchms[i];
                var secondLine = secondFigures[i] as ILineSegment;
                if (!firstSchm.ExistMatchs) continue;

                IFigure startFigure = null;
                IFigure endFigure = null;

                foreach (var matchId in firstSchm.MatchIds)
                {
                    // Match ids are looked up only on the pin symbol layer, so matches that are
                    // not pin figures are skipped.
                    var matchedFigure = CircuitFindHelper.FindFigure(_design, matchId.Key, pinLay);
                    if (matchedFigure == null) continue;

                    // When several matched figures hold the same end point, the last one checked
                    // wins.
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, matchedFigure,
                        new PointD(secondLine.X1, secondLine.Y1))) startFigure = matchedFigure;
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, matchedFigure,
                        new PointD(secondLine.X2, secondLine.Y2))) endFigure = matchedFigure;
                }

                // Results are keyed by UniqueName, so a pin touched by two segments is returned
                // once.
                if (startFigure != null)
                    if (!result.ContainsKey(startFigure.UniqueName))
                        result.Add(startFigure.UniqueName, startFigure);
                if (endFigure != null)
                    if (!result.ContainsKey(endFigure.UniqueName))
                        result.Add(endFigure.UniqueName, endFigure);
            }

            return result.Values.ToList();
        }

        /// <summary>
        /// </summary>
        public void CreateWireActions(List<GuiLabs.Undo.AbstractAction> actions, WireCreationInfo wci, IText txt,
            bool addNewEnt = false)
        {
            // A null creation info queues nothing.
            if (wci == null)
                return;

            //Wire 볼륨 정보를가짐.
            var entMgr = _design.CDocument.EntityMgr;
            var cvtyMgr = _design.CDocument.EntityConnMgr;
            var schmMgr = _design.CDocument.SchematicConnMgr;
            var usageMgr = _design.CDocument.UsageMgr;

            var selector = _design.Presentor.SelectionService;
            var wireLay = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire);

            // The usage ties the new wire's entity, connectivity and schematic together.
            var usage = new Usage(wci.Wire.Id, wci.WireCvty.Id,
                new SchemUsageItem(wci.WireSchm.Id));
            var wireNameComOrder = _design.App.Project.Setting.WireNameCompositionOrderPattern;
            var wireName = NameCreationUtil.GetWireNameConsiderVisibleAttr(wci.Wire, wireNameComOrder);
            var wct = new WireTextCreator(_design, wci.WireSchm, wci.Segments.Values.ToList());
            FontInfo fi = null;
            // The old text's font is reused only when the entity is reused and a name text was
            // found; otherwise the text creator gets a null font.
            if (!addNewEnt && txt != null)
            {
                fi = new FontInfo
                {
                    Color = txt.FillColor,
                    FontFamily = txt.FontFamilyName,
                    FontStyle = txt.FontStyle,
                    Height = txt.Height
                };
            }

            actions.AddRange(wct.CreateActions(wireName, CircuitText.NameId, fi));
            // A reused entity survived the WireDeletor call, so it is not created again.
            if(addNewEnt)
                actions.Add(new CreateEntityAction(entMgr, wci.Wire));
            actions.Add(new CreateEntityAction(cvtyMgr, wci.WireCvty));
            actions.Add(new CreateEntityAction(schmMgr, wci.WireSchm));
            actions.Add(new CreateEntityAction(usageMgr, usage));
            // Segment figures are placed on the wire layer through the selection service, followed
            // by their schematic connections.
            foreach (var figure in wci.Segments.Values)
                actions.Add(new CreateFigureOnLayerAction(figure, wireLay, selector));
            foreach (var schm in wci.SegmentSchms.Values)
                actions.Add(new CreateEntityAction(schmMgr, schm));

            //Rewirable/Off 객체의 Wire에 관해서, Name값만 넣어줌.
            if (_ocm.CreationInfos.ContainsKey(EntityType.Wire))
            {
                var on = new ObjectName();
                on.Name = wci.Wire.Name;
                on.Id = wci.Wire.Id;
                on.DesignId = _design.Id;
                on.Option = wci.Wire.OptionExpression;
                on.HarnessCode = wci.Wire.HarnessCode;
                on.Type = EntityType.Wire;
                _ocm.CreationInfos[EntityType.Wire].AddItem(on);
            }
        }

        #endregion
    }
}
