/*
 * Places a splice component on a wire segment or an indicator text and rewires the drawing around
 * it, gathering everything it makes into the EntityOperationInfo that Operate returns.
 * CreatePinAndSplice makes the splice owner and its single pin, registering both in the shared
 * LinkActionData. Then either ExcuteSegmentCenterStrip inserts the pin as a new vertex inside the
 * existing wire, ExcuteSegmentSplit deletes the wire and rebuilds it as two wires meeting at the
 * pin, or ExcuteIndicatorConnection matches the pin to an indicator. The order is fixed: pins
 * first, then wire edits, which fill the wire-update map, then CreatePinOwnerActions and
 * UpdateWireActions, which turn those maps into actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 供開電點元件新增器
    /// </summary>
    public class SpliceTypeCreator
    {
        /// <summary>
        /// Design being edited; the source of grid size, settings, project names and every
        /// FindQueries lookup.
        /// </summary>
        ICircuitDesign _design;
        CacheProjectManager _cpm;
        /// <summary>
        /// Single figure and point handled by the conflict path of Operate; null when the
        /// linker-info path is used.
        /// </summary>
        Pair<IFigure, PointD> _conflictInfo;
        /// <summary>
        /// Splice subtype for the conflict path; -1 makes CreatePinAndSplice return null, so no
        /// splice is created.
        /// </summary>
        int _subType;
        SegmentPointLinkerInfo _spli; // Come from LinkCreator
        WireCreator _wireCreator;
        /// <summary>
        /// Shared scratch data: pin-owner, pin, wire-update and wire-create maps plus extra
        /// actions, filled by this class, LinkDataGen and WireTrimThenSplitter and read by Linker.
        /// </summary>
        LinkActionData _lad;
        /// <summary>
        /// Result handed back by Operate; collects created figures, connectivity records, usages
        /// and every action.
        /// </summary>
        EntityOperationInfo _eoi;
        double _grid;                           // CAD繪圖格線大小
        /// <summary>
        /// Set to one tenth of the grid step and used by EqualPoint for all coordinate comparisons.
        /// </summary>
        double _tor;                            // 通用誤差值

        public SpliceTypeCreator(ICircuitDesign design, CacheProjectManager cpm, Pair<IFigure, PointD> conflicts, int subType, SegmentPointLinkerInfo spli = null)
        {
            _design = design;
            _cpm = cpm;
            // Without a cache manager one is built from the project in memory, so the entity
            // manager used later is never null.
            if (_cpm == null) _cpm = CacheProjectManager.FromMemory(design.Project); // for test
            _conflictInfo = conflicts;
            _subType = subType;
            _spli = spli;
            _wireCreator = new WireCreator(_design, new List<PointD>(), null); // 假電線一個也沒有
            _lad = new LinkActionData();
            _eoi = new EntityOperationInfo();
            _grid = design.Sheet.GridStepX;
            // Example: a grid step of 2.5 gives a tolerance of 0.25 drawing units.
            _tor = _grid * 0.1;
        }

        /// <summary>
        /// Passes no conflict and subtype -1, so Operate takes the linker-info path whenever spli
        /// is non-null.
        /// </summary>
        public SpliceTypeCreator(ICircuitDesign design, CacheProjectManager cpm, SegmentPointLinkerInfo spli)
            : this(design, cpm, null, -1, spli) { }

        /// <summary>
        /// Runs the whole creation and returns _eoi. The linker-info path may create two pins,
        /// stores them back on _spli and returns early; the conflict path creates one pin and then
        /// also runs a Linker over the remaining link data.
        /// </summary>
        public EntityOperationInfo Operate()
        {
            // 作為後續線段調整時的參考使用
            var segToPcrMap = new Dictionary<string, List<PinCreationResult>>();
            // Linker-info path: each of the two optional targets gets its own splice, always with
            // subtype 4002.
            if (_spli != null)
            {
                PinCreationResult pcrOne = null;
                PinCreationResult pcrTwo = null;
                if (_spli.CreateSplicePinOne != null)
                {
                    var segment = _spli.CreateSplicePinOne.FirstItem;
                    var pt = _spli.CreateSplicePinOne.SecondItem;
                    // A wire target gets a pin that is queued by segment, so the later strip step
                    // can insert it into that segment.
                    if (segment.Category == MfgConstant.CT_WIRE) // 切線模式
                    {
                        pcrOne = CreatePinAndSplice(segment, pt, 4002);
                        AddSegmentToPcrMap(segToPcrMap, segment, pcrOne);
                    }
                    else if (segment.Category == (int)CircuitLayerCategory.INDICATOR_TEXT) // 標示物模式
                    {
                        // The figure is not passed here, so the splice is neither parented to a
                        // wire nor named after one; it gets a project-counted name instead.
                        pcrOne = CreatePinAndSplice(null, pt, 4002);
                        ExcuteIndicatorConnection(segment, pcrOne);
                    }
                }

                if (_spli.CreateSplicePinTwo != null)
                {
                    var segment = _spli.CreateSplicePinTwo.FirstItem;
                    var pt = _spli.CreateSplicePinTwo.SecondItem;
                    if (segment.Category == MfgConstant.CT_WIRE)
                    {
                        pcrTwo = CreatePinAndSplice(segment, pt, 4002);
                        AddSegmentToPcrMap(segToPcrMap, segment, pcrTwo);
                    }
                    else if (segment.Category == (int)CircuitLayerCategory.INDICATOR_TEXT)
                    {
                        pcrTwo = CreatePinAndSplice(null, pt, 4002);
                        ExcuteIndicatorConnection(segment, pcrTwo);
                    }
                }

                // Runs once after both pins are queued, so two pins on the same segment are
                // inserted together and in order along it.
                ExcuteSegmentCenterStrip(segToPcrMap);
                _spli.GeneratedPinOne = pcrOne;
                _spli.GeneratedPinTwo = pcrTwo;
                // These two calls copy the pin-owner and wire-update entries into _eoi before the
                // clear below discards the link data.
                CreatePinOwnerActions();
                UpdateWireActions();
                _lad.Clear(); // 使用以下邏輯，連接動作會失效，故以 Clear 去除動作
                return _eoi;
            }
            else if (_conflictInfo != null)
            {
                var segment = _conflictInfo.FirstItem;
                var pt = _conflictInfo.SecondItem;
                // Called even for a null figure; an empty point or subtype -1 yields a null
                // result, which the map helper ignores.
                var pcrTwo = CreatePinAndSplice(segment, pt, _subType);
                if (segment != null)
                {
                    if (segment.Category == MfgConstant.CT_WIRE)
                    {
                        AddSegmentToPcrMap(segToPcrMap, segment, pcrTwo);
                        // Subtype 4002 keeps one wire and adds a vertex; any other subtype splits
                        // the wire into two wires at the pin.
                        if (_subType == 4002) // 電線上的銜接
                        {
                            ExcuteSegmentCenterStrip(segToPcrMap);
                        }
                        else // 銜接點
                        {
                            ExcuteSegmentSplit(segToPcrMap);
                        }
                    }
                    else if (segment.Category == (int)CircuitLayerCategory.INDICATOR_TEXT)
                    {
                        ExcuteIndicatorConnection(segment, pcrTwo);
                    }
                }
            }
            // Entries already turned into actions here are cleared from the maps next, so the
            // Linker built on _lad does not receive them again.
            CreatePinOwnerActions();
            UpdateWireActions();
            _lad.PinOwnerCreateMap.Clear();
            _lad.WireUpdateMap.Clear();
            Linker linker = new Linker(_design, _cpm, _lad);
            _eoi.EtcActions.AddRange(linker.Do());
            return _eoi;
        }

        /// <summary>
        /// Queues a pin under its segment's unique name. When one is already queued, both points
        /// are projected onto the segment and their linear parameters compared, so the pin nearer
        /// the segment start comes first. Example: on (0,0)-(10,0) with a pin queued at (7,0), a
        /// new pin at (3,0) has the smaller parameter and the list becomes [new, existing]. Only
        /// wire segments reach this method, so the cast to ILineSegment holds.
        /// </summary>
        private void AddSegmentToPcrMap(Dictionary<string, List<PinCreationResult>> segToPcrMap, IFigure segment, PinCreationResult pcr)
        { // 如果接得太密集，銜接點的順序會錯亂，因此做以下的判斷
            if (pcr == null) return;
            if (segment == null) return;
            if (segToPcrMap.ContainsKey(segment.UniqueName))
            {
                var existPcr = segToPcrMap[segment.UniqueName].First();
                PointD existPt = existPcr.Pci.Location;
                PointD pt = pcr.Pci.Location;
                var seg = segment as ILineSegment;
                // 前一個點到起點的參數值
                var cp1 = GeometryUtil.ClosestPointOnLineSegment(existPt.X, existPt.Y, seg.X1, seg.Y1, seg.X2, seg.Y2);
                var pl1 = GeometryUtil.LinearParameter(cp1.X, cp1.Y, seg.X1, seg.Y1, seg.X2, seg.Y2);
                // 後一個點到起點的參數值
                var cp2 = GeometryUtil.ClosestPointOnLineSegment(pt.X, pt.Y, seg.X1, seg.Y1, seg.X2, seg.Y2);
                var pl2 = GeometryUtil.LinearParameter(cp2.X, cp2.Y, seg.X1, seg.Y1, seg.X2, seg.Y2);
                if (pl1 > pl2)  // 距離較近者排前
                {
                    // The rebuilt list holds just the new pin and the first queued one.
                    List<PinCreationResult> newList = new List<PinCreationResult>();
                    newList.Add(pcr);
                    newList.Add(existPcr);
                    segToPcrMap[segment.UniqueName] = newList;
                }
                else
                {
                    segToPcrMap[segment.UniqueName].Add(pcr);
                }
            }
            else
            {
                segToPcrMap.Add(segment.UniqueName, new List<PinCreationResult> { pcr });
            }
        }

        /// <summary>
        /// Links a pin to an indicator only when the pin lies, within tolerance, on one of the
        /// indicator's two pivot points; otherwise nothing is recorded.
        /// </summary>
        private void ExcuteIndicatorConnection(IFigure indicator, PinCreationResult pcr)
        { // 標示物連接最為簡單
            if (indicator == null || pcr == null) return;
            var indicatorPivot = GeometryHelper.GetIndicatorPivotPoint(indicator);
            if (indicatorPivot == null) return;
            bool good = false;
            if (EqualPoint(pcr.Pci.Location, indicatorPivot.FirstItem)) good = true;
            if (EqualPoint(pcr.Pci.Location, indicatorPivot.SecondItem)) good = true;
            if (!good) return;
            var schemForPin = pcr.Pci.ParentSchm; // 既有的供開電點
            var schemForIndicator = FindQueries.Schm(_design, indicator.UniqueName); // 既有的標有物
            // The indicator's schematic record is not edited in place: a new SchmConn built from
            // it receives the match, and the old/new pair is queued as an update.
            var schemNewForIndicator = new SchmConn(schemForIndicator);
            // Each side gets the other's id in InnerMatchIds, so the match can be found from
            // either record.
            schemNewForIndicator.InnerMatchIds.Add(schemForPin.Id, schemForPin.Id); // 彼此比對
            schemForPin.InnerMatchIds.Add(schemNewForIndicator.Id, schemNewForIndicator.Id);
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schemForIndicator, schemNewForIndicator));
        }

        /// <summary>
        /// Splits a wire into two wires at the first queued pin. The old wire is deleted without
        /// deleting its entity, pin data is recalculated by WireTrimThenSplitter, and two new wires
        /// are created from the point groups given by SplitPointGroup. When the pin sits on a wire
        /// end, no split happens.
        /// </summary>
        private void ExcuteSegmentSplit(Dictionary<string, List<PinCreationResult>> segToPcrMap)
        {
            if (segToPcrMap.Count == 0) return;
            var wireSchmMap = new Dictionary<string, SchmConn>();
            FindWire(segToPcrMap, wireSchmMap);
            var firstSchm = wireSchmMap.First().Value; // 不管有幾條（預期只有一條）電線都會拆成一樣的線段
            var firstCvty = FindQueries.Cvty(_design, firstSchm);
            if (firstSchm.ExistParent) return; // 已經成為某種專業電路元件的子元件，禁止動作
            if (firstCvty.EntityChar == EntityCharacter.DeviceClip) return; // 屬於設備插接行為，禁止動作
            EntityPack firstEntity = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, firstCvty);
            // Pair of the wire's segment records and their figures, both in order along the wire.
            var alinedSegs = CircuitFindHelper.AlinedSegments(_design, firstSchm);
            // First segment figure; used only as the style source for every new segment.
            var firstSeg = alinedSegs.SecondItem.First();
            // Only this pin takes part in the split, even if more were queued.
            var firstPcr = segToPcrMap.First().Value.First();
            // 找到要更新的線段
            WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, firstSchm, firstCvty);
            // 檢查端點有沒有銜接
            if (EndPointLink(wui, segToPcrMap, alinedSegs)) return;
            // The wire is about to be deleted and recreated, so its pending update entry is
            // dropped so it is not also turned into grip actions.
            _lad.WireUpdateMap.Remove(wui.UptWireCvty.Id);
            // 先刪除
            var wireDeletor = new WireDeletor(_design, _cpm, firstSchm.Id) { DelEntity = false, UptPinModel = false };
            _lad.EtcActions.AddRange(wireDeletor.Do());
            WireTrimThenSplitter wts = new WireTrimThenSplitter(_design, _cpm, _lad);
            var alinedPins = wts.AlinedPins(alinedSegs);
            var pinUpdateInfo = wts.SetPinUpdateInfo(alinedPins);
            wts.PinRemoveInfo(firstSchm, firstCvty, pinUpdateInfo);
            IText text = null;
            // The wire's "Name" follow text, when present, is handed to each new wire's creation
            // actions.
            if (firstSchm.FollowTexts.ContainsKey("Name"))
            {
                var nameSchmId = firstSchm.FollowTexts["Name"];
                var textFig = CircuitFindHelper.FindFigure(_design, nameSchmId);
                text = textFig as IText;
            }
            var newSegPointGroup = SplitPointGroup(segToPcrMap, alinedSegs.SecondItem);
            foreach (var pointGroup in newSegPointGroup)
            {
                // A group with fewer than two points cannot form a segment; this happens when no
                // pin point was found and the first group comes out empty.
                if (pointGroup.PointProperties.Count < 2) continue;               
                var targetEntity = firstEntity.Copy(); // 複製用電設備資訊
                var subSameWithWire = false;
                // 確認端點有沒有接到設備
                if (pointGroup.PointProperties.Last().Intersect) // 端點接上
                {
                    targetEntity.Id = firstEntity.Id; // 完全重用
                }
                else // 端點未接上
                {
                    subSameWithWire = true;
                }               
                var creationInfo = wts.SetWireCreationInfo(pointGroup, targetEntity, subSameWithWire); // 線段設定
                wts.CreateWireActions(_lad.EtcActions, creationInfo, text, subSameWithWire);
                _lad.AddWireCreateMap(creationInfo); // 完善連接期間更動過的部份                
                wts.PinAddedInfo(creationInfo, pinUpdateInfo);
                // Each new wire is matched to the pin at entity and schematic level, whichever
                // group it came from.
                WireToPinLink(creationInfo.WireCvty, creationInfo.WireSchm, firstPcr.Cvty, firstPcr.Schm);
                foreach (var segmentScm in creationInfo.Segments)
                {
                    GraphicsUtil.CopyStyles(firstSeg, segmentScm.Value);
                    // Glues the pin to whichever end of the new segment lies on it and records
                    // that end as the wire's first or second pin.
                    var linkState = SegmentToPinLink(firstPcr, creationInfo.SegmentSchms[segmentScm.Key], segmentScm.Value as ILineSegment);
                    if (linkState == PointType.First) creationInfo.AddPinOne = firstPcr.Pci.Id;
                    if (linkState == PointType.Second) creationInfo.AddPinTwo = firstPcr.Pci.Id;
                }
            }
            // When the name update fails, every collected link action is dropped.
            if (!wts.NameDBUpdator()) _lad.Clear(); // 等名稱更新完畢後再結束動作產生
        }

        /// <summary>
        /// Handles a pin that lands on the start of the first segment or the end of the last one.
        /// Such a pin is glued to an updated copy of that segment, the segment gets the pin as a
        /// match, the wire's add-pin map records the pin id at that end, and the wire and pin are
        /// matched. Returns true when the add-pin map has an entry for either end segment, which
        /// makes the caller skip the split.
        /// </summary>
        private bool EndPointLink(WireUpdateInfo wui, Dictionary<string, List<PinCreationResult>> segToPcrMap, Pair<List<SchmConn>, List<IFigure>> alinedSegs)
        {
            var firstSchm = alinedSegs.FirstItem.First();
            var lastSchm = alinedSegs.FirstItem.Last();
            // The map is keyed by figure unique name; this lookup by schematic id relies on the
            // two being the same string.
            if (segToPcrMap.ContainsKey(firstSchm.Id))
            {
                var lineSeg = alinedSegs.SecondItem.First() as ILineSegment;
                var pcr = segToPcrMap[firstSchm.Id].First();
                if (EqualPoint(new PointD(lineSeg.X1, lineSeg.Y1), pcr.Pci.Location)) // 有連在起點
                {
                    var newSegmentSchm = wui.SegmentSchmUpdator(firstSchm);
                    // A pin keeps its glued segments at its one glue point (0), as the linkers add them.
                    pcr.Schm.AddGlueElement(new GlueElement(newSegmentSchm.Id, PointType.First), 0);
                    newSegmentSchm.AddMatchId(pcr.Schm.Id);
                    wui.SetAddPInMap(newSegmentSchm.Id, LinkDataGen.GenerateNewId(pcr.Pci.Location), null);
                    WireToPinLink(wui.UptWireCvty, wui.UptWireSchmMap[firstSchm.ParentId], pcr.Cvty, pcr.Schm);
                }
            }
            if (segToPcrMap.ContainsKey(lastSchm.Id))
            {
                var lineSeg = alinedSegs.SecondItem.Last() as ILineSegment;
                var pcr = segToPcrMap[lastSchm.Id].First();
                if (EqualPoint(new PointD(lineSeg.X2, lineSeg.Y2), pcr.Pci.Location)) // 有連在終點
                {
                    var newSegmentSchm = wui.SegmentSchmUpdator(lastSchm);
                    pcr.Schm.AddGlueElement(new GlueElement(newSegmentSchm.Id, PointType.Second), 0);
                    newSegmentSchm.AddMatchId(pcr.Schm.Id);
                    wui.SetAddPInMap(newSegmentSchm.Id, null, LinkDataGen.GenerateNewId(pcr.Pci.Location));
                    WireToPinLink(wui.UptWireCvty, wui.UptWireSchmMap[lastSchm.ParentId], pcr.Cvty, pcr.Schm);
                }
            }
            // Entries already in AddPinMap for these segments also count, not just those added
            // above.
            return (wui.AddPinMap.ContainsKey(firstSchm.Id) || wui.AddPinMap.ContainsKey(lastSchm.Id));
        }

        /// <summary>
        /// Turns the wire into an ordered list of edge points and splits it at the first pin. The
        /// list starts at the wire start; then, for each segment in order, it adds the segment's
        /// queued pin, marked as intersecting, and the segment end, skipping any point equal to the
        /// previous one. Example: (0,0)-(10,0) then (10,0)-(10,10) with a pin at (10,4) gives
        /// [(0,0), (10,0), (10,4)*, (10,10)], which splits into [(0,0), (10,0), (10,4)] and
        /// [(10,4), (10,10)].
        /// </summary>
        private List<PointGroup> SplitPointGroup(Dictionary<string, List<PinCreationResult>> segToPcrMap, List<IFigure> segments)
        { // 找到銜接中間銜接點對應的線段（兩兩一組）
            var elements = new List<EdgePoint>();            
            // 起點
            var firstFigure = segments.First();
            var firstLineSeg = firstFigure as ILineSegment;
            elements.Add(new EdgePoint(new PointD(firstLineSeg.X1, firstLineSeg.Y1), null, false));
            // 作為各線段分組的參考點
            foreach (var segment in segments)
            {
                if (segToPcrMap.ContainsKey(segment.UniqueName))
                {
                    // Only the first queued pin of each segment becomes an edge point.
                    PointD pt = segToPcrMap[segment.UniqueName].First().Pci.Location;
                    // 避免前後銜接在一起的情況
                    if (!EqualPoint(elements.Last().Point, pt)) elements.Add(new EdgePoint(pt, null, true));
                    else elements.Last().Intersect = true;
                }
                var lineSeg = segment as ILineSegment;
                // 避免前後銜接在一起的情況
                var endPt = new PointD(lineSeg.X2, lineSeg.Y2);
                // Each segment start is taken to equal the previous end, so only ends are added
                // after the first start.
                if (!EqualPoint(elements.Last().Point, endPt)) elements.Add(new EdgePoint(endPt, null, false));
            }
            // 找相交的點
            int index = elements.FindIndex(m => m.Intersect.Equals(true));
            // The pin point is in both groups, so the two new wires share it as an end.
            var firstPg = elements.Take(index + 1).ToList();
            var secondPg = elements.Skip(index).ToList();
            var pointGroup = new List<PointGroup> { new PointGroup { PointProperties = firstPg }, new PointGroup { PointProperties = secondPg } };
            return pointGroup;
        }

        /// <summary>
        /// Inserts pins as vertices without changing the wire's start. For each distinct parent
        /// wire, its segments are visited in order; ApplyReferenceInfo runs before AddGrip so a
        /// segment whose predecessor was just split is first re-glued to that predecessor's last
        /// new piece.
        /// </summary>
        private void ExcuteSegmentCenterStrip(Dictionary<string, List<PinCreationResult>> segToPcrMap)
        { // 執行線的折線化處理
            if (segToPcrMap.Count == 0) return;
            var wireSchmMap = new Dictionary<string, SchmConn>();
            FindWire(segToPcrMap, wireSchmMap);
            foreach (var firstSchm in wireSchmMap)
            {
                // 存取要拆開的線
                var alinedSegs = CircuitFindHelper.AlinedSegments(_design, firstSchm.Value);
                var count = alinedSegs.FirstItem.Count;
                var firstCvty = FindQueries.Cvty(_design, firstSchm.Value);
                // 找到要更新的線
                WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, firstSchm.Value, firstCvty);
                // 逐條來添加GRIP
                var segToSegLinkInfo = new Dictionary<string, SchmConn>(); // 建立相鄰兩條線段參考
                for (int i = 0; i < count; i++)
                {                  
                    ApplyReferenceInfo(wui, alinedSegs.FirstItem[i], segToSegLinkInfo);
                    AddGrip(wui, segToPcrMap, alinedSegs.FirstItem[i], alinedSegs.SecondItem[i], segToSegLinkInfo);
                }
            }
        }
        /// <summary>
        /// 不更動原來的起點的前提，逐條更新線段，利用 Grip 點添加作業，再設置新線段與原始線段連結關係
        /// </summary>
        private void AddGrip(WireUpdateInfo wui, Dictionary<string, List<PinCreationResult>> segToPcrMap, 
            SchmConn pivotSchm, IFigure pivotSeg, Dictionary<string, SchmConn> segToSegLinkInfo)
        {
            // Only segments with queued pins are changed; a pin sitting exactly on a segment end
            // adds no vertex.
            if (!segToPcrMap.ContainsKey(pivotSchm.Id)) return;
            var pcrs = segToPcrMap[pivotSchm.Id];
            var pivotLineSeg = pivotSeg as ILineSegment;
            var start = new PointD(pivotLineSeg.X1, pivotLineSeg.Y1);
            var end = new PointD(pivotLineSeg.X2, pivotLineSeg.Y2);
            // 取得中間拆解銜接點座標（不包含端點）
            var points = new List<PointD>();
            foreach (var pcr in pcrs)
            {
                if (EqualPoint(start, pcr.Pci.Location)) continue;
                if (EqualPoint(end, pcr.Pci.Location)) continue;
                points.Add(pcr.Pci.Location);
            }
            // 執行新線繪製與連結
            if (points.Count > 0)
            {
                points.Add(end);
                var newSegments = new List<IFigure>();
                var newSegmentSchms = new List<SchmConn>();
                // 取得新的交錯線
                var wireMaker = new WireCreator(_design, points, null);
                wireMaker.AddSegments(newSegmentSchms, newSegments);
                wireMaker.SetSegmentLink(newSegmentSchms, newSegments);
                var wireSchm = wui.UptWireSchmMap[pivotSchm.ParentId];
                // 第一條線
                var firstSeg = wireMaker.Segment(start, points.First(), pivotSeg.UniqueName);
                wireMaker.CopyStyle(pivotSeg, firstSeg);
                wui.SegmentFigureUpdator(pivotSeg.UniqueName, firstSeg);
                var firsSchm = wui.SegmentSchmUpdator(pivotSchm);              
                // 遷移元素
                MigrateSegmentConnectivity(wui, firsSchm, newSegmentSchms);
                foreach (var segSchm in newSegmentSchms)
                {
                    // New segment records become children of the updated wire record, both ways,
                    // before being queued for creation.
                    wireSchm.AddChildId(segSchm);
                    segSchm.ParentId = wireSchm.Id;
                    wui.SegmentSchmCreator(segSchm);
                }
                foreach (var segmentScm in newSegments)
                {
                    wireMaker.CopyStyle(pivotSeg, segmentScm);
                    wui.SegmentFigureCreator(segmentScm);
                }
                // 新舊線段連結操作引用
                SetReferenceInfo(pivotSchm, newSegmentSchms.Last(), segToSegLinkInfo);
                // 新舊線段名稱排序關係維護
                newSegmentSchms.Insert(0, firsSchm);
                newSegments.Insert(0, firstSeg);
                NeighborSegmentToPinLink(wui, newSegmentSchms, newSegments, pcrs);
            }
            else // 獨自線段處理（兩銜接點表同時存在端點）
            {
                // Every pin lies on an end of this segment, so the segment is only queued for
                // update and glued to them.
                var firsSchm = wui.SegmentSchmUpdator(pivotSchm);              
                // 新舊線段名稱排序關係維護
                var updateSchemSegs = new List<SchmConn> { firsSchm };
                NeighborSegmentToPinLink(wui, updateSchemSegs, new List<IFigure>() {pivotSeg}, pcrs);
            }
        }
        /// <summary>
        /// 新線段增加時，銜接點連結關係的遷移 
        /// </summary>
        /// <param name="firstSchm"></param>
        /// <param name="nextSchms"></param>
        private void MigrateSegmentConnectivity(WireUpdateInfo wui, SchmConn firstSchm, List<SchmConn> nextSchms)
        {
            // 線段間關係連結
            firstSchm.GluePoints[1].Glueiers.Clear(); // 清空舊銜接點後點記錄
            firstSchm.GluePoints[1].Glueiers.Add(new GlueElement(nextSchms.First().Id, PointType.First)); // 更新線段銜接記錄，後銜接前
            nextSchms.First().GluePoints[0].Glueiers.Add(new GlueElement(firstSchm.Id, PointType.Second)); // 更新線段銜接記錄，前銜接後
            // 後銜接點遷移（注意：僅有線段的後銜接字號）
            MigratePinGluePoint(wui, firstSchm, nextSchms.Last(), PointType.Second); // 遷移操作銜接點記錄
            // 以下做後銜接端的圖形字體跟線段做遷移
            var nextNameSchms = new Dictionary<string, string>();
            foreach (var followSchm in firstSchm.FollowSchms)
            {
                var schm = FindQueries.Schm(_design, followSchm.Value);
                if (schm == null) continue;
                if (SwapGlueElement(wui, schm, firstSchm, nextSchms.Last(), PointType.Second)) nextNameSchms.Add(followSchm.Key, followSchm.Value);
            }
            foreach (var nextNameSchm in nextNameSchms)
            {
                var followPair = nextNameSchm;
                firstSchm.FollowSchms.Remove(followPair.Key);
                nextSchms.Last().FollowSchms.Add(followPair.Key, followPair.Value);
            }
            var nextTextSchms = new Dictionary<string, string>();
            foreach (var nname in nextNameSchms.Keys) // key:viewRepSchm; value(string):schmId;
            {
                if (!firstSchm.FollowTexts.ContainsKey(nname)) continue;
                var followTextSchmId = firstSchm.FollowTexts[nname];
                var textSchm = FindQueries.Schm(_design, followTextSchmId);
                if (textSchm == null) continue;
                // The text record is edited through an update copy, and only its parent is pointed
                // at the last new piece.
                var uptTextSchm = wui.EtcSchmUpdator(textSchm);
                uptTextSchm.ParentId = nextSchms.Last().Id;
                nextTextSchms.Add(nname, followTextSchmId);
            }
            foreach (var followPair in nextTextSchms)
            {
                var followPair1 = followPair;
                firstSchm.FollowTexts.Remove(followPair1.Key);
                nextSchms.Last().FollowTexts.Add(followPair1.Key, followPair1.Value);
            }
        }
        /// <summary>
        /// 線段銜接點遷移
        /// </summary>
        /// <param name="oldSchm"></param>
        /// <param name="newSchm"></param>
        /// <param name="pt"></param>
        private void MigratePinGluePoint(WireUpdateInfo wui, SchmConn oldSchm, SchmConn newSchm, PointType pt)
        { // 皆是比較、複製用日期最新的那份
            var removeList = new List<string>();
            foreach (var matchPairs in oldSchm.MatchIds)
            {
                var matchSchm = FindQueries.Schm(_design, matchPairs.Value);
                if (matchSchm == null) continue;
                if (SwapGlueElement(wui, matchSchm, oldSchm, newSchm, pt)) removeList.Add(matchSchm.Id);
            }
            oldSchm.RmvMatchIds(removeList);
            newSchm.AddMatchIds(removeList);            
        }
        /// <summary>
        /// 交換銜接記錄
        /// </summary>
        /// <param name="glueSchm"></param>
        /// <param name="oldSchm"></param>
        /// <param name="newSchm"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool SwapGlueElement(WireUpdateInfo wui, SchmConn glueSchm, SchmConn oldSchm, SchmConn newSchm, PointType pt)
        {
            foreach (var gluePoint in glueSchm.GluePoints)
            {
                foreach (var glueElem in gluePoint.Glueiers)
                {
                    if (glueElem.SchemSegmentId.Equals(oldSchm.Id) && glueElem.GluePointType == pt)
                    {
                        var glueSchmCopy = wui.EtcSchmUpdator(glueSchm);
                        glueSchmCopy.RmvGlueElement(oldSchm.Id);
                        glueSchmCopy.AddGlueElement(new GlueElement(newSchm, pt), glueSchm.GluePoints.IndexOf(gluePoint));
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 銜接相鄰兩條線段間的銜接點
        /// </summary>
        /// <param name="wui"></param>
        /// <param name="segSchms"></param>
        /// <param name="segments"></param>
        /// <param name="pcrs"></param>
        private void NeighborSegmentToPinLink(WireUpdateInfo wui, List<SchmConn> segSchms, List<IFigure> segments, List<PinCreationResult> pcrs)
        {
            if (segSchms.Count != segments.Count) return;
            var firstSegmentName = segments.First().UniqueName;
            var lastSegmentName = segments.Last().UniqueName;
            int i = 0;
            foreach (var segment in segments)
            {
                var lineSeg = segment as ILineSegment;
                var segSchm = segSchms[i];
                foreach (var pcr in pcrs)
                {
                    var state = SegmentToPinLink(pcr, segSchm, lineSeg);
                    if (state == PointType.None) continue;
                    // First and last are recognised by unique name, since the list may hold a
                    // single piece that is both.
                    if (state == PointType.First && segment.UniqueName.Equals(firstSegmentName) && segSchm.GluePoints[0].Glueiers.Count > 0)
                    {
                        // 一定來自銜接點的電線銜接
                        var gElem = segSchm.GluePoints[0].Glueiers.First();
                        pcr.Schm.AddGlueElement(gElem, 0);
                        var neighborPartnerSchm = FindQueries.Schm(_design, gElem.SchemSegmentId);
                        var updateNeighborPartner = wui.SegmentSchmUpdator(neighborPartnerSchm);
                        updateNeighborPartner.AddMatchId(pcr.Schm.Id);
                    }
                    if (state == PointType.Second && segment.UniqueName.Equals(lastSegmentName) && segSchm.GluePoints[1].Glueiers.Count > 0)
                    {
                        // 一定來自銜接點的電線銜接
                        var gElem = segSchm.GluePoints[1].Glueiers.First();
                        pcr.Schm.AddGlueElement(gElem, 0);
                        var neighborPartnerSchm = FindQueries.Schm(_design, gElem.SchemSegmentId);
                        var updateNeighborPartner = wui.SegmentSchmUpdator(neighborPartnerSchm);
                        updateNeighborPartner.AddMatchId(pcr.Schm.Id);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Glues the pin to the segment end it lies on, adding a pin glue and a segment match, and
        /// reports which end; the start is tested first, so a zero-length segment reports First.
        /// </summary>
        private PointType SegmentToPinLink(PinCreationResult pcr, SchmConn segSchm, ILineSegment segFig)
        {
            if (segFig == null || pcr == null) return PointType.None;
            PointD s = new PointD(segFig.X1, segFig.Y1);
            PointD e = new PointD(segFig.X2, segFig.Y2);
            if (EqualPoint(s, pcr.Pci.Location))
            {
                pcr.Schm.AddGlueElement(new GlueElement(segSchm.Id, PointType.First), 0);
                segSchm.AddMatchId(pcr.Schm.Id);
                return PointType.First;
            }
            else if (EqualPoint(e, pcr.Pci.Location))
            {
                pcr.Schm.AddGlueElement(new GlueElement(segSchm.Id, PointType.Second), 0);
                segSchm.AddMatchId(pcr.Schm.Id);
                return PointType.Second;
            }
            return PointType.None;
        }

        /// <summary>
        /// Records the match three ways: the wire record lists the pin record, and the two
        /// connectivity records list each other. Does nothing if any of the four is null.
        /// </summary>
        private void WireToPinLink(EntityConn wireCvty, SchmConn wireSchm, EntityConn pinCvty, SchmConn pinSchm)
        { // 事先確定銜接有效性
            if (wireCvty == null || wireSchm == null || pinCvty == null || pinSchm == null) return;
            wireSchm.AddMatchId(pinSchm.Id);
            wireCvty.AddMatchId(pinCvty.Id);
            pinCvty.AddMatchId(wireCvty.Id);
        }

        /// <summary>
        /// Removes the same three matches that WireToPinLink adds.
        /// </summary>
        private void WireToPinUnLink(EntityConn wireCvty, SchmConn wireSchm, EntityConn pinCvty, SchmConn pinSchm)
        { // 事先確定銜接有效性
            if (wireCvty == null || wireSchm == null || pinCvty == null || pinSchm == null) return;
            wireSchm.RmvMatchId(pinSchm.Id);
            wireCvty.RmvMatchId(pinCvty.Id);
            pinCvty.RmvMatchId(wireCvty.Id);
        }

        #region ReferenceHelper
        /// <summary>
        /// When an earlier segment of this wire was split, this segment's start glue is replaced by
        /// a single glue to the end of that segment's last new piece.
        /// </summary>
        private void ApplyReferenceInfo(WireUpdateInfo wui, SchmConn pivotSchm, Dictionary<string, SchmConn> segToSegLinkInfo)
        { // 有效性之前處理過了
            if (!segToSegLinkInfo.ContainsKey(pivotSchm.Id)) return;
            var segSchmId = segToSegLinkInfo[pivotSchm.Id].Id;
            var uptPivotSchm = wui.SegmentSchmUpdator(pivotSchm);
            uptPivotSchm.GluePoints[0].Glueiers.Clear();  // 清除先前的線路連結關係
            uptPivotSchm.GluePoints[0].Glueiers.Add(new GlueElement(segSchmId, PointType.Second));
        }

        /// <summary>
        /// Takes the id of the first segment glued at the pivot's end, glues it to the start of the
        /// new last piece at index 1, and records it so ApplyReferenceInfo fixes that neighbour's
        /// side on its turn. If more than one new piece would claim the same neighbour, the first
        /// one recorded wins.
        /// </summary>
        private void SetReferenceInfo(SchmConn pivotSchm, SchmConn schm, Dictionary<string, SchmConn> segToSegLinkInfo)
        {
            if (pivotSchm.GluePoints[1].Glueiers.Count == 0) return;
            var segSchmId = pivotSchm.GluePoints[1].Glueiers.First().SchemSegmentId;
            schm.AddGlueElement(new GlueElement(segSchmId, PointType.First), 1);
            if (!segToSegLinkInfo.ContainsKey(segSchmId)) segToSegLinkInfo.Add(segSchmId, schm);
        }
        #endregion ReferenceHelper

        #region GeneralHelper
        /// <summary>
        /// Collects the distinct parent wire records of the queued segments, keyed by parent id;
        /// segments that cannot be found or have no parent are skipped.
        /// </summary>
        private void FindWire(Dictionary<string, List<PinCreationResult>> segToPcrMap, Dictionary<string, SchmConn> wireSchmMap)
        {
            if (wireSchmMap == null) return;
            foreach (var list in segToPcrMap)
            {
                var firstSchm = FindQueries.Schm(_design, list.Key);
                if (firstSchm == null) continue;
                if (!firstSchm.ExistParent) continue;
                if (wireSchmMap.ContainsKey(firstSchm.ParentId)) continue;
                var targetSchm = FindQueries.Schm(_design, firstSchm.ParentId);
                wireSchmMap.Add(targetSchm.Id, targetSchm);
            }
        }

        /// <summary>
        /// Checks each axis separately against _tor, so the match area is a square. Example: with a
        /// tolerance of 0.25, (1.0, 1.0) and (1.2, 0.8) count as equal.
        /// </summary>
        private bool EqualPoint(PointD p1, PointD p2)
        {
            if (GeometryUtil.AreEqual(p1.X, p2.X, _tor) && GeometryUtil.AreEqual(p1.Y, p2.Y, _tor)) return true;
            else return false;
        }

        /// <summary>
        /// Subtype 4001 takes its figure from GeometryHelper; any other subtype gets a filled
        /// circle of twice the splice radius, with colour and line style from the plug-colour
        /// settings and category 4000.
        /// </summary>
        private IFigure SpliceFigure(PointD p, int subType)
        {
            IFigure figure = null;
            if (subType == 4001)
            {
                figure = GeometryHelper.ConvertSplitSpliceFigure(_design, p);
            }
            else
            {
                ProjectSetting setting = _design.Project.Setting;
                Color strokeColor = FindSettings.LineColor(setting, SystemVariables.PlugColor.ToString());
                PenDecoration penDeco = FindSettings.LineStyle(setting, SystemVariables.PlugColor.ToString());
                DashStyle dashStyle = SettingUtility.GetDashStyle((short)penDeco.LinePattern);
                Color fillColor = FindSettings.FillColor(setting, SystemVariables.PlugColor.ToString());
                double indicatorParameter = 2.0;
                figure = new FillCircleFigure(p, (indicatorParameter * CircuitAppSettings.SpliceRadius), fillColor) 
                { Category = 4000, StrokeColor = strokeColor, FillColor = fillColor, StrokeThickness = penDeco.LineThickness, StrokeDashStyle = dashStyle };
            }
            return figure;
        }

        /// <summary>
        /// Builds the pin's circle at twice the pin radius, with stroke settings looked up through
        /// the pin category's system variable.
        /// </summary>
        private IFigure PinFigure(PointD p)
        {
            ProjectSetting setting = _design.Project.Setting;
            SystemVariables sv = FindSettings.SystemVariableConvertor(MfgConstant.CT_P);
            Color strokeColor = FindSettings.LineColor(setting, sv.ToString());
            PenDecoration penDeco = FindSettings.LineStyle(setting, sv.ToString());
            DashStyle dashStyle = SettingUtility.GetDashStyle((short)penDeco.LinePattern);
            double indicatorParameter = 2.0; // 圓的放大因數 
            CircleFigure fig = new CircleFigure(p, (indicatorParameter * CircuitAppSettings.SplicePinRadius)) 
            { Category = MfgConstant.CT_P, StrokeColor = strokeColor, StrokeThickness = penDeco.LineThickness, StrokeDashStyle = dashStyle };
            ((BaseFigure)fig).Category = MfgConstant.CT_P; // 非常重要，兩座標將作為 Schem 使用依據
            return fig;
        }

        /// <summary>
        /// Pins are deduplicated by an id generated from their coordinates: a second request at the
        /// same location returns the cached result and creates nothing. A new pin gets a figure, an
        /// entity named "1", connectivity and schematic records, and a usage; it is attached as a
        /// child of the pin owner at both levels.
        /// </summary>
        private PinCreationResult Pcr(LinkActionData lad, PinCreationInfo pci)
        {
            PointD pLoc = pci.Location;
            string sId = LinkDataGen.GenerateNewId(pLoc.X, pLoc.Y);
            if (lad.PinCreateMap.ContainsKey(sId)) return lad.PinCreateMap[sId];
            // 得到新的 ID 之後，建立新的連結出去的資訊
            PinCreationResult pcr = new PinCreationResult();
            string prefix = "1";
            // 1. 建立線段 Schem（圖有兩條，原始 Schem 和增加之後的 Schem）
            pcr.SelfFig = PinFigure(pci.Location);
            // 2. 建立 Entity
            pcr.Enty = new PinEntity() { Name = prefix };
            // 3. 建立 EntityCvty（圖算兩條）
            pcr.Cvty = new EntityConn(pcr.Enty.Id) { EntityChar = pci.ParentCvty.EntityChar };
            // 4. 建立 SchemCvty（圖算兩條）
            pcr.Schm = new SchmConn(pcr.SelfFig.UniqueName, pcr.Cvty.Id) { Type = MfgConstant.CT_P };
            // 5. 建立 Usage
            pcr.Usage = new Usage(pcr.Enty, pcr.Cvty, new SchemUsageItem(pcr.Schm.Id));
            // 6. 串連關係 pinWireCvty, ruleSpanCvty, pinWireSchem, ruleSpanSchem
            pci.ParentSchm.AddChildId(pcr.Schm.Id);
            pci.ParentCvty.AddChildId(pcr.Cvty.Id);
            pcr.Schm.ParentId = pci.ParentSchm.Id;
            pcr.Cvty.ParentId = pci.ParentCvty.Id;
            pcr.Pci = pci;
            lad.PinCreateMap.Add(sId, pcr);
            return pcr;
        }

        /// <summary>
        /// Creates the splice owner entity with one pin at pt and returns that pin, or null for an
        /// empty point or subtype -1. On a wire segment with subtype 4002, the splice is parented
        /// to the wire's rule-span records and takes the wire entity's name; otherwise its name
        /// comes from the project's creation count.
        /// </summary>
        private PinCreationResult CreatePinAndSplice(IFigure segment, PointD pt, int subType)
        {
            bool isEventTime = true;

            if (pt.IsEmpty) return null;
            if (subType == -1) return null;
            IFigure figure = SpliceFigure(pt, subType);
            SpliceEntity entity = new SpliceEntity();
            entity.SubType= subType;
            entity.NumOfPinCreated = 1;
            EntityConn cvty = new EntityConn(entity.Id);
            SchmConn schm = new SchmConn(figure.UniqueName, cvty.Id) { Type = subType };

            // 對於所選線段的名稱，應繼承於所屬線路的名稱（線路可能是假線、可能是真線專業元件）
            string subName = ""; // 子線段名稱
            if (segment != null && segment.Category == MfgConstant.CT_WIRE) // 若是線路線段
            { // pinWire 先建立的情形
                var pinWireSchm = FindQueries.Schm(_design, segment.UniqueName); // 所選線段的 SchemCvty（專屬的 schm）
                var ruleSpanSchm = FindQueries.Schm(_design, pinWireSchm.ParentId); // 所選線段 Schem 對應的 RuleSpan，
                var ruleSpanCvty = FindQueries.Cvty(_design, ruleSpanSchm);
                if (ruleSpanSchm != null && ruleSpanCvty != null)
                {
                    if (subType == 4002) // 作為連線點，其隸屬無需改變
                    {
                        // 附隨於父節點
                        cvty.ParentId = ruleSpanCvty.Id; //ruleSpanCvty 有各種屬性
                        schm.ParentId = ruleSpanSchm.Id;
                        EntityPack entityPack = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, ruleSpanCvty);
                        subName = entityPack.Name; // 子元件名稱
                    }
                }
            }

            // Also covers a wire entity with an empty name, not only non-wire targets.
            if (string.IsNullOrEmpty(subName)) subName = _design.Project.NameByCreationCount(4000, subType, "");
            entity.Name = subName;
            List<EntityPack> entities = new List<EntityPack>() { entity };
            Dictionary<string, int> indexMap = new Dictionary<string, int>();
            // The new name is registered in the project for this design before the owner is
            // queued.
            _design.Project.AddNames(_design.Id, entities, indexMap);
            var pinCreateInfo = new PinOwnerCreationInfo(entity, cvty, schm, figure, Direction.None, false);            
            _lad.AddPinOwnerCreateMap(pinCreateInfo);
            var pci = LinkDataGen.Pci(pinCreateInfo, pt,unchecked((Direction)(-1)),isEventTime); // 表示是沒有資訊的點，也沒有訂定方向的點
            // Pcr caches by location, so two splices created at one point share a pin result.
            PinCreationResult pcr = Pcr(_lad, pci);
            return pcr; // 已引入 pinFigure
        }

        /// <summary>
        /// Turns every pin-owner entry marked as a creation into actions in _eoi: name text, the
        /// figure on the pin-wiring layer, connectivity and schematic records, a usage, and the
        /// entity creation action.
        /// </summary>
        private void CreatePinOwnerActions()
        { // 從兩點所形成的兩線段出發，找出對應到的 PinOwner；注意：pinOwner 可能會存在兩個名稱
            var entityMgr = _design.CDocument.EntityMgr;
            foreach (var pinOwnerCreateInfo in _lad.PinOwnerCreateMap.Values)
            {
                if (!pinOwnerCreateInfo.IsCreation) continue; // 這是一條舊線
                var textCreator = new PinOwnerTextCreator(_design, pinOwnerCreateInfo.Schm, pinOwnerCreateInfo.Figure.FitBox, Direction.None);
                _eoi.EtcActions.AddRange(textCreator.CreateActions(pinOwnerCreateInfo.Entity.Name));
                _eoi.CreateFigures.Add(new Pair<IFigure, string>(pinOwnerCreateInfo.Figure, CircuitLayerCategory.PinWiringCircuit.ToString()));
                _eoi.CreateCvties.Add(pinOwnerCreateInfo.Cvty);
                _eoi.CreateSchemCvties.Add(pinOwnerCreateInfo.Schm);                
                _eoi.CreateUsages.Add(new Usage(pinOwnerCreateInfo.Entity.Id, pinOwnerCreateInfo.Cvty.Id, new SchemUsageItem(pinOwnerCreateInfo.Schm.Id)));
                _eoi.EtcActions.Add(new CreateEntityAction(entityMgr, pinOwnerCreateInfo.Entity));
            }
        }

        /// <summary>
        /// Each pending wire update is converted by a GripCreator into operations that are merged
        /// into _eoi.
        /// </summary>
        private void UpdateWireActions()
        {
            var gripCreator = new GripCreator(_design, null);
            foreach (var wui in _lad.WireUpdateMap.Values)
            {
                _eoi.Merge(gripCreator.Actions(wui));
            }
        }
        #endregion GeneralHelper
    }
}
