/*
 * Places splice figures that each carry one pin onto wire segments or indicator figures, and
 * returns the edit as an EntityOperationInfo. Operate takes one of two paths: a two-point path
 * driven by a SegmentPointLinkerInfo, or a single-point path driven by a conflict figure and a pin
 * subtype. Each point goes through CreatePinAndSplice, which writes the splice owner and its pin
 * into the shared LinkActionData. Pins are then grouped per segment. Center pins cut the segment
 * run in place; other subtypes delete the wire and rebuild it as pieces on either side of the pin.
 * Finally the collected pin-owner and wire-update data become actions on _eoi, and the
 * single-point path also runs a Linker.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GuiLabs.Undo;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;

using CircuitDesignPackage;
using CircuitDesignPackage.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Creation;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Segment;
using CircuitDesignPackage.Setting;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Move;
using CircuitDesignPresentor.Persistent;
using CircuitDesignPresentor.Restore;

using Newtonsoft.Json;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Each instance owns one LinkActionData and one EntityOperationInfo, and Operate adds to both.
    /// A second Operate call on the same instance appends to the same _eoi.
    /// </summary>
    public class SpliceTypeCreator
    {
        private ICircuitDesign _design;
        private CacheProjectManager _cpm;
        /// <summary>
        /// Holds the figure (a segment or an indicator) and the point where the single-point path
        /// places its splice. It is null on the two-point path.
        /// </summary>
        private Pair<IFigure, PointD> _conflictInfo;
        /// <summary>
        /// A PinSubType value stored as an int. The value -1 makes CreatePinAndSplice return null,
        /// so no splice is created.
        /// </summary>
        private int _subType;
        /// <summary>
        /// When this is set, Operate takes the two-point path and ignores _conflictInfo and
        /// _subType.
        /// </summary>
        private SegmentPointLinkerInfo _spli;
        
        private WireCreator _wireCreator;

        /// <summary>
        /// Collects pin owners, pins, wire updates and extra actions from every step. Later steps
        /// read and clear it.
        /// </summary>
        private LinkActionData _lad;
        /// <summary>
        /// The result returned by Operate. CreatePinOwnerActions, UpdateWireActions and
        /// ExcuteIndicatorConnection append to it.
        /// </summary>
        private EntityOperationInfo _eoi;
        private double _grid;
        private double _tor;

        public SpliceTypeCreator(ICircuitDesign design, CacheProjectManager cpm, Pair<IFigure, PointD> conflicts, int subType, SegmentPointLinkerInfo spli = null)
        {
            _design = design;

            _cpm = cpm;
            // A missing manager is rebuilt from the design's project, because CreatePinAndSplice
            // and ExcuteSegmentSplit read _cpm.EntityMgr.
            if (_cpm == null) _cpm = CacheProjectManager.FromMemory(design.Project);

            _conflictInfo = conflicts;
            _subType = subType;
            _spli = spli;
            _wireCreator = new WireCreator(_design, new List<PointD>(), null);

            _lad = new LinkActionData();
            _eoi = new EntityOperationInfo();
            _grid = design.Sheet.GridStepX;
            // EqualPoint compares each axis within a tenth of the sheet's horizontal grid step.
            // With GridStepX = 5 the tolerance is 0.5.
            _tor = _grid * 0.1;
        }

        /// <summary>
        /// Passes no conflict figure and subtype -1, so Operate can only do real work through spli.
        /// </summary>
        public SpliceTypeCreator(ICircuitDesign design, CacheProjectManager cpm, SegmentPointLinkerInfo spli)
            : this(design, cpm, null, -1, spli)
        {
        }

        public EntityOperationInfo Operate()
        {
            // Keyed by a segment figure's UniqueName. Each list holds the pins on that segment,
            // ordered along it. Later methods look the same key up as a schm id.
            Dictionary<string, List<PinCreationResult>> segToPcrMap = new Dictionary<string, List<PinCreationResult>>();
            if (_spli != null)
            {
                PinCreationResult pcrOne = null;
                PinCreationResult pcrTwo = null;

                if (_spli.CreateSplicePinOne != null)
                {
                    IFigure segmentOne = _spli.CreateSplicePinOne.FirstItem;
                    PointD point = _spli.CreateSplicePinOne.SecondItem;
                    if (segmentOne.Category == CircuitCategory.Segment)
                    {
                        // Both points on this path always get center pins, whatever _subType
                        // holds.
                        pcrOne = CreatePinAndSplice(segmentOne, point, (int)PinSubType.CenterPin);
                        AddSegmentToPcrMap(segToPcrMap, segmentOne, pcrOne);
                    }
                    else if (segmentOne.Category == CircuitCategory.Indicator)
                    {
                        // No segment is passed for an indicator, so the splice gets no parent wire
                        // and its name comes from the project's creation count.
                        pcrOne = CreatePinAndSplice(null, point, (int)PinSubType.CenterPin);
                        ExcuteIndicatorConnection(segmentOne, pcrOne);
                    }
                }

                if (_spli.CreateSplicePinTwo != null)
                {
                    IFigure segmentTwo = _spli.CreateSplicePinTwo.FirstItem;
                    PointD point = _spli.CreateSplicePinTwo.SecondItem;
                    if (segmentTwo.Category == CircuitCategory.Segment)
                    {
                        pcrTwo = CreatePinAndSplice(segmentTwo, point, (int)PinSubType.CenterPin);
                        AddSegmentToPcrMap(segToPcrMap, segmentTwo, pcrTwo);
                    }
                    else if (segmentTwo.Category == CircuitCategory.Indicator)
                    {
                        pcrTwo = CreatePinAndSplice(null, point, (int)PinSubType.CenterPin);
                        ExcuteIndicatorConnection(segmentTwo, pcrTwo);
                    }
                }

                // Both pins are handled in one pass. When they fall on the same segment, AddGrip
                // cuts that segment at both points.
                ExcuteSegmentCenterStrip(segToPcrMap);

                // The caller receives the pins through the info object. Either one stays null if
                // its point was missing or empty, or if its figure was neither a segment nor an
                // indicator.
                _spli.GeneratedPinOne = pcrOne;
                _spli.GeneratedPinTwo = pcrTwo;
                
                CreatePinOwnerActions();
                UpdateWireActions();
                // This path turns pin owners and wire updates into actions, then clears all link
                // data without running a Linker.
                _lad.Clear();

                return _eoi;
            }

            if (_conflictInfo != null)
            {
                IFigure segment = _conflictInfo.FirstItem;
                PointD point = _conflictInfo.SecondItem;
                // The splice is created before the null check on the figure. With a null figure it
                // is still built, just without a parent wire.
                PinCreationResult pcrM = CreatePinAndSplice(segment, point, _subType);

                if (segment != null)
                {
                    if (segment.Category == CircuitCategory.Segment)
                    {
                        AddSegmentToPcrMap(segToPcrMap, segment, pcrM);

                        // Center pins cut the segment run in place; every other subtype goes
                        // through the wire split.
                        if (_subType == (int)PinSubType.CenterPin)
                        {
                            ExcuteSegmentCenterStrip(segToPcrMap);
                        }
                        else
                        {
                            ExcuteSegmentSplit(segToPcrMap);
                        }
                    }
                    else if (segment.Category == CircuitCategory.Indicator)
                    {
                        ExcuteIndicatorConnection(segment, pcrM);
                    }
                }
            }

            CreatePinOwnerActions();
            UpdateWireActions();

            // These two maps have already become actions above. Clearing them leaves the rest of
            // _lad, such as PinCreateMap, the wire creation data and EtcActions, for the Linker.
            _lad.PinOwnerCreateMap.Clear();
            _lad.WireUpdateMap.Clear();

            Linker linker = new Linker(_design, _cpm, _lad);
            _eoi.EtcActions.AddRange(linker.Do());

            return _eoi;
        }

        /// <summary>
        /// Keeps each segment's pin list ordered by LinearParameter along the segment, smallest
        /// first. AddGrip depends on that order to chain new segments outward from the segment's
        /// start. Null pins or segments are ignored.
        /// </summary>
        private void AddSegmentToPcrMap(Dictionary<string, List<PinCreationResult>> segToPcrMap, IFigure segment, PinCreationResult pcr)
        {
            if (pcr == null) return;
            if (segment == null) return;

            if (segToPcrMap.ContainsKey(segment.UniqueName))
            {
                PinCreationResult item = segToPcrMap[segment.UniqueName].First();
                PointD itemPoint = item.Pci.Location;
                PointD newPoint = pcr.Pci.Location;

                ILineSegment line = segment as ILineSegment;

                // Both pins are projected onto the segment before their parameters are compared,
                // so pins lying slightly off the line still sort by position along it.
                PointD itemClosedPoint = GeometryUtil.ClosestPointOnLineSegment(itemPoint.X, itemPoint.Y, line.X1, line.Y1, line.X2, line.Y2, 1e-08);
                double itemParameter = GeometryUtil.LinearParameter(itemClosedPoint.X, itemClosedPoint.Y, line.X1, line.Y1, line.X2, line.Y2);

                PointD newClosedPoint = GeometryUtil.ClosestPointOnLineSegment(newPoint.X, newPoint.Y, line.X1, line.Y1, line.X2, line.Y2, 1e-08);
                double newParameter = GeometryUtil.LinearParameter(newClosedPoint.X, newClosedPoint.Y, line.X1, line.Y1, line.X2, line.Y2);

                // Example on a segment from (0,0) to (10,0): the stored pin is at (7,0) and a new
                // one arrives at (3,0). The new pin has the smaller parameter, so the list becomes
                // [new, stored]. This branch builds a fresh two-item list from the new pin and the
                // current first pin.
                if (itemParameter > newParameter)
                {
                    List<PinCreationResult> list = new List<PinCreationResult>();
                    list.Add(pcr);
                    list.Add(item);

                    segToPcrMap[segment.UniqueName] = list;
                }
                else
                {
                    segToPcrMap[segment.UniqueName].Add(pcr);
                }
            }
            else
            {
                segToPcrMap.Add(segment.UniqueName, new List<PinCreationResult>() { pcr });
            }
        }

        /// <summary>
        /// Connects a splice to an indicator only when the pin lies within tolerance of one of the
        /// indicator's two pivot points. Otherwise it does nothing.
        /// </summary>
        private void ExcuteIndicatorConnection(IFigure indicator, PinCreationResult pcr)
        {
            if (indicator == null || pcr == null) return;

            Pair<PointD, PointD> pivots = indicator.GetIndicatorPivotPoint();
            if (pivots == null) return;

            bool findMatched = false;
            if (EqualPoint(pcr.Pci.Location, pivots.FirstItem)) findMatched = true;
            if (EqualPoint(pcr.Pci.Location, pivots.SecondItem)) findMatched = true;

            if (!findMatched) return;

            // This is the pin's parent schm taken from its creation info, not the pin schm itself.
            SchmConn pinSchm = pcr.Pci.ParentSchm;

            SchmConn indicatorSchm = _design.Schm(indicator.UniqueName);
            // The match is written on a new SchmConn built from the indicator's schm. The
            // (original, modified) pair goes into UpdateSchemCvties, and each side's InnerMatchIds
            // records the other's id.
            SchmConn indicatorSchmM = new SchmConn(indicatorSchm);

            indicatorSchmM.InnerMatchIds.Add(pinSchm.Id, pinSchm.Id);
            pinSchm.InnerMatchIds.Add(indicatorSchmM.Id, indicatorSchmM.Id);

            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(indicatorSchm, indicatorSchmM));
        }

        /// <summary>
        /// Replaces the first wire found under the pinned segments with wire pieces split at the
        /// first pin. When the pin lies on an end of the wire's run, it is glued there instead.
        /// </summary>
        private void ExcuteSegmentSplit(Dictionary<string, List<PinCreationResult>> segToPcrMap)
        {
            if (segToPcrMap.Count == 0) return;

            Dictionary<string, SchmConn> schemMap = new Dictionary<string, SchmConn>();
            FindWire(segToPcrMap, schemMap);

            // Only the first wire in the map is handled, even when pins landed on several wires.
            SchmConn pivotSchm = schemMap.First().Value;
            EntityConn pivotCvty = _design.Cvty(pivotSchm);

            // In either of these cases the splice and pin created earlier remain, but no segment
            // is changed.
            if (pivotSchm.ExistParent) return;
            if (pivotCvty.EntityChar == EntityCharacter.Wire) return;

            EntityPack entity = _design.EntityByCvty<EntityPack>(_cpm.EntityMgr, pivotCvty);

            Pair<List<SchmConn>, List<IFigure>> linedSegInfo = CircuitFindHelper.AlinedSegments(_design, pivotSchm);
            // The first segment of the aligned run supplies the line style for every new segment.
            IFigure pivotSegment = linedSegInfo.SecondItem.First();
            
            // Only the first pin of the first mapped segment is linked to the new pieces.
            PinCreationResult pivotPcr = segToPcrMap.First().Value.First(); //first of enumerable
            WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, pivotSchm, pivotCvty);

            // If the pin matches the start of the first segment or the end of the last segment,
            // the wire is updated in place and the method stops here.
            if (EndPointLink(wui, segToPcrMap, linedSegInfo)) return; //  점하나 일치

            // From here on the wire is replaced rather than updated. Its entry leaves
            // WireUpdateMap, which UpdateWireActions reads, and the WireDeletor's actions are
            // queued with entity deletion and pin-model updates turned off.
            _lad.WireUpdateMap.Remove(wui.UptWireCvty.Id);
            WireDeletor wireDeletor = new WireDeletor(_design, _cpm, pivotSchm.Id) { DelEntity = false, UptPinModel = false };
            _lad.EtcActions.AddRange(wireDeletor.Do());

            WireTrimThenSplitter wts = new WireTrimThenSplitter(_design, _cpm, _lad);
            // Records the pins that sit on the run so they can be reassigned to whichever piece
            // holds them, and removed from the deleted wire.
            List<IFigure> alinedPins = wts.AlinedPins(linedSegInfo);
            List<string> pinIds = wts.SetPinUpdateInfo(alinedPins);
            wts.PinRemoveInfo(pivotSchm, pivotCvty, pinIds);

            IText text = null;
            // The wire's "Name" text, if any, is looked up once and handed to every piece's
            // creation actions.
            if (pivotSchm.FollowTexts.ContainsKey("Name"))
            {
                String textId = pivotSchm.FollowTexts["Name"];
                IFigure tmp = CircuitFindHelper.FindFigure(_design, textId);
                text = tmp as IText;
            }

            List<PointGroup> splitedSegments = SplitPointGroup(segToPcrMap, linedSegInfo.SecondItem);

            foreach (PointGroup splitedSegment in splitedSegments)
            {
                // Groups with fewer than two points cannot form a segment. For example, the empty
                // first group produced when no point was marked as an intersection is skipped
                // here.
                if (splitedSegment.PointProperties.Count < 2) continue;

                EntityPack entity2 = entity.Copy();
                bool createEntity = false;
                // The group that ends at the pin is the leading piece: it keeps the original
                // entity id. The trailing piece gets a copied entity and is created as a new one.
                if (splitedSegment.PointProperties.Last().Intersect)
                {
                    entity2.Id = entity.Id;
                }
                else
                {
                    createEntity = true;
                }

                WireCreationInfo creationInfo = wts.SetWireCreationInfo(splitedSegment, entity2, createEntity);
                wts.CreateWireActions(_lad.EtcActions, creationInfo, text, createEntity);

                _lad.AddWireCreateMap(creationInfo);

                wts.PinAddedInfo(creationInfo, pinIds);
                // Every piece is matched to the pivot pin at both the connectivity level and the
                // schm level.
                WireToPinLink(creationInfo.WireCvty, creationInfo.WireSchm, pivotPcr.Cvty, pivotPcr.Schm);


                foreach (KeyValuePair<string, IFigure> seg in creationInfo.Segments)
                {
                    GraphicsUtil.CopyStyles(pivotSegment, seg.Value);
                    // Glues the pin to whichever end of the new segment it lies on. That end's pin
                    // id is recorded on the creation info as pin one or pin two.
                    PointType ptM = SegmentToPinLink(pivotPcr, creationInfo.SegmentSchms[seg.Key], seg.Value as ILineSegment);
                    if (ptM == PointType.P1) creationInfo.AddPinOne = pivotPcr.Pci.Id;
                    if (ptM == PointType.P2) creationInfo.AddPinTwo = pivotPcr.Pci.Id;
                }
            }

            // If the name database update fails, the link data collected so far in _lad is
            // discarded.
            if (!wts.NameDBUpdator()) _lad.Clear();
        }

        /// <summary>
        /// Returns true when the start or end segment of the run now has an added pin entry. When
        /// that happens, the pin was glued to that end of the wire instead of splitting it.
        /// </summary>
        private bool EndPointLink(WireUpdateInfo wui, Dictionary<string, List<PinCreationResult>> segToPcrMap, Pair<List<SchmConn>, List<IFigure>> alinedSegs)
        {
            SchmConn segStartSchm = alinedSegs.FirstItem.First();
            SchmConn segEndSchm = alinedSegs.FirstItem.Last();

            if (segToPcrMap.ContainsKey(segStartSchm.Id))
            {
                ILineSegment segStart = alinedSegs.SecondItem.First() as ILineSegment;
                PinCreationResult pcrStart = segToPcrMap[segStartSchm.Id].First();

                if (EqualPoint(new PointD(segStart.X1, segStart.Y1), pcrStart.Pci.Location))
                {
                    SchmConn uptSchm = wui.SegmentSchmUpdator(segStartSchm);

                    // The pin is glued to P1 of the run's first segment, and the updated segment
                    // schm lists the pin in its match ids.
                    pcrStart.Schm.AddGlueElement(new GlueElement(uptSchm.Id, PointType.P1));
                    uptSchm.AddMatchId(pcrStart.Schm.Id);

                    // An id derived from the pin location fills the start slot; the end branch
                    // below fills the second slot instead.
                    wui.SetAddPInMap(uptSchm.Id, LinkDataGen.GenerateNewId(pcrStart.Pci.Location, 1000));

                    WireToPinLink(wui.UptWireCvty, wui.UptWireSchmMap[segStartSchm.ParentId], pcrStart.Cvty, pcrStart.Schm);
                }
            }

            if (segToPcrMap.ContainsKey(segEndSchm.Id))
            {
                ILineSegment segEnd = alinedSegs.SecondItem.Last() as ILineSegment;
                PinCreationResult pcrEnd = segToPcrMap[segEndSchm.Id].First();

                if (EqualPoint(new PointD(segEnd.X2, segEnd.Y2), pcrEnd.Pci.Location))
                {
                    SchmConn uptSchm = wui.SegmentSchmUpdator(segEndSchm);

                    pcrEnd.Schm.AddGlueElement(new GlueElement(uptSchm.Id, PointType.P2));
                    uptSchm.AddMatchId(pcrEnd.Schm.Id);

                    wui.SetAddPInMap(uptSchm.Id, null, LinkDataGen.GenerateNewId(pcrEnd.Pci.Location, 1000));

                    WireToPinLink(wui.UptWireCvty, wui.UptWireSchmMap[segEndSchm.ParentId], pcrEnd.Cvty, pcrEnd.Schm);
                }
            }

            // Checks AddPinMap rather than a local flag. Any existing entry for either end segment
            // also counts as a match.
            if (wui.AddPinMap.ContainsKey(segStartSchm.Id) || wui.AddPinMap.ContainsKey(segEndSchm.Id)) return true;

            return false;
        }

        /// <summary>
        /// Builds one polyline of points from the run's start through every segment end, marking
        /// each pin location as an intersection. The polyline is cut at the first mark into two
        /// groups that share that point.
        /// </summary>
        private List<PointGroup> SplitPointGroup(Dictionary<string, List<PinCreationResult>> segToPcrMap, List<IFigure> segments)
        {
            List<EdgePoint> list = new List<EdgePoint>();

            IFigure firstSegment = segments.First();
            ILineSegment lineSegment = firstSegment as ILineSegment;

            list.Add(new EdgePoint(new PointD(lineSegment.X1, lineSegment.Y1), null, false));
            foreach (IFigure segment in segments)
            {
                if (segToPcrMap.ContainsKey(segment.UniqueName))
                {
                    PointD point = segToPcrMap[segment.UniqueName].First().Pci.Location;

                    // A pin that coincides with the previous point marks that point instead of
                    // adding a duplicate.
                    if (!EqualPoint(list.Last().Point, point))
                        list.Add(new EdgePoint(point, null, true));
                    else
                        list.Last().Intersect = true;
                }

                ILineSegment line = segment as ILineSegment;
                PointD point2 = new PointD(line.X2, line.Y2);
                if (!EqualPoint(list.Last().Point, point2))
                    list.Add(new EdgePoint(point2, null, false));
            }

            // Example with segments (0,0)-(10,0) and (10,0)-(10,10) and a pin at (10,5). The list
            // is (0,0), (10,0), (10,5)*, (10,10), so the index is 2. The first group is the first
            // three points; the second is (10,5), (10,10).
            int index = list.FindIndex(m => m.Intersect.Equals(true));

            // With no marked point the index is -1. The first group is then empty and the second
            // holds every point.
            List<EdgePoint> first = list.Take(index + 1).ToList();
            List<EdgePoint> remain = list.Skip(index).ToList();

            List<PointGroup> reval = new List<PointGroup>() { new PointGroup() { PointProperties = first }, new PointGroup() { PointProperties = remain } };

            return reval;
        }

        /// <summary>
        /// For each wire touched by a pin, walks its aligned segments in order and cuts each pinned
        /// segment at its interior pins.
        /// </summary>
        private void ExcuteSegmentCenterStrip(Dictionary<string, List<PinCreationResult>> segToPcrMap)
        {
            if (segToPcrMap.Count == 0) return;

            Dictionary<string, SchmConn> schemMap = new Dictionary<string, SchmConn>();
            FindWire(segToPcrMap, schemMap);

            foreach (KeyValuePair<string, SchmConn> schm in schemMap)
            {
                Pair<List<SchmConn>, List<IFigure>> linedSegInfo = CircuitFindHelper.AlinedSegments(_design, schm.Value);
                int segmentCount = linedSegInfo.FirstItem.Count;

                EntityConn pivotCvty = _design.Cvty(schm.Value);
                WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, schm.Value, pivotCvty);

                Dictionary<string, SchmConn> segToSegLinkInfo = new Dictionary<string, SchmConn>();
                // The order matters. AddGrip on segment i records, through SetReferenceInfo, which
                // new piece the next segment must glue back to. ApplyReferenceInfo on segment i+1
                // then rewrites that segment's start glue, so it has to run before AddGrip on the
                // same segment.
                for (int i = 0; i < segmentCount; i++)
                {
                    ApplyReferenceInfo(wui, linedSegInfo.FirstItem[i], segToSegLinkInfo);
                    AddGrip(wui, segToPcrMap, linedSegInfo.FirstItem[i], linedSegInfo.SecondItem[i], segToSegLinkInfo);
                }
            }                    
        }

        /// <summary>
        /// Cuts one segment at its interior pins: the original figure is shortened to end at the
        /// first pin, and new segments cover the rest up to the original end. Pins lying on an
        /// existing end are not used as cut points, but they are still glued.
        /// </summary>
        private void AddGrip(WireUpdateInfo wui, Dictionary<string, List<PinCreationResult>> segToPcrMap, SchmConn pivotSchm, IFigure pivotSeg, Dictionary<string, SchmConn> segToSegLinkInfo)
        {
            if (!segToPcrMap.ContainsKey(pivotSchm.Id)) return;

            List<PinCreationResult> pcrs = segToPcrMap[pivotSchm.Id]; 

            ILineSegment pivotLineSeg = (pivotSeg as ILineSegment);

            PointD startPoint = new PointD(pivotLineSeg.X1, pivotLineSeg.Y1);
            PointD endPoint = new PointD(pivotLineSeg.X2, pivotLineSeg.Y2);

            List<PointD> points = new List<PointD>();
            foreach (PinCreationResult pcr in pcrs)
            {
                if (!EqualPoint(startPoint, pcr.Pci.Location) && !EqualPoint(endPoint, pcr.Pci.Location))
                    points.Add(pcr.Pci.Location);
            }

            // Example: a segment from (0,0) to (10,0) with pins at (4,0) and (7,0). The points
            // become [(4,0),(7,0),(10,0)], and the pivot figure becomes (0,0)-(4,0).
            if (points.Count > 0)
            {
                points.Add(endPoint);

                List<IFigure> segments = new List<IFigure>();
                List<SchmConn> segSchms = new List<SchmConn>();

                WireCreator segCreator = new WireCreator(_design, points, null);
                segCreator.AddSegments(segSchms, segments);
                segCreator.SetSegmentLink(segSchms, segments);

                // New segment schms are children of the wire's updated schm, which was prepared
                // when the WireUpdateInfo was built.
                SchmConn rptSchm = wui.UptWireSchmMap[pivotSchm.ParentId];

                // Reuses the pivot's UniqueName, so the existing figure is updated in place rather
                // than deleted.
                IFigure newPivotSeg = segCreator.Segment(startPoint, points.First(), pivotSeg.UniqueName);
                segCreator.CopyStyle(pivotSeg, newPivotSeg);
                wui.SegmentFigureUpdator(pivotSeg.UniqueName, newPivotSeg);

                SchmConn newPivotSchm = wui.SegmentSchmUpdator(pivotSchm);

                // Must run before the new schms are registered: it moves everything glued at the
                // old end of the pivot onto the last new piece.
                MigrateSegmentConnectivity(wui, newPivotSchm, segSchms);
                
                foreach (SchmConn schm in segSchms)
                {
                    rptSchm.AddChildId(schm);
                    schm.ParentId = rptSchm.Id;
                    wui.SegmentSchmCreator(schm);
                }

                foreach (IFigure fig in segments)
                {
                    segCreator.CopyStyle(pivotSeg, fig);
                    wui.SegmentFigureCreator(fig);                    
                }
                
                //genetate reference info
                SetReferenceInfo(pivotSchm, segSchms.Last(), segToSegLinkInfo);
                
                // The shortened pivot is put back at the front so that pins at the junctions are
                // glued across the whole run.
                segSchms.Insert(0, newPivotSchm);
                segments.Insert(0, newPivotSeg);
                
                NeighborSegmentToPinLink(wui, segSchms, segments, pcrs);
            }
            else
            {
                // All pins are on the segment's ends, so the geometry is unchanged and only the
                // pin glue is added.
                SchmConn newPivotSchm = wui.SegmentSchmUpdator(pivotSchm);
                NeighborSegmentToPinLink(wui, new List<SchmConn>() { newPivotSchm }, new List<IFigure>() { pivotSeg }, pcrs);
            }
        }

        /// <summary>
        /// Hands the pivot's old end connections to the last new piece, and joins the pivot's end
        /// to the first new piece.
        /// </summary>
        private void MigrateSegmentConnectivity(WireUpdateInfo wui, SchmConn firstSchm, List<SchmConn> nextSchms)
        {
            // The pivot's end glue is replaced, not extended. From now on it touches only the
            // first new piece.
            firstSchm.GluePoints[1].Glueiers.Clear();
            firstSchm.GluePoints[1].Glueiers.Add(new GlueElement(nextSchms.First().Id, PointType.P1));
            nextSchms.First().GluePoints[0].Glueiers.Add(new GlueElement(firstSchm.Id, PointType.P2));

            MigratePinGluePoint(wui, firstSchm, nextSchms.Last(), PointType.P2);

            Dictionary<string, string> filtered = new Dictionary<string, string>();
            // Follow schms glued at the pivot's P2 move to the last piece. They are collected
            // first because FollowSchms cannot be changed while it is being enumerated.
            foreach (KeyValuePair<string, string> schmRef in firstSchm.FollowSchms)
            {
                SchmConn s = _design.Schm(schmRef.Value);
                if (s == null) continue;

                if (SwapGlueElement(wui, s, firstSchm, nextSchms.Last(), PointType.P2))
                    filtered.Add(schmRef.Key, schmRef.Value);
            }

            foreach(KeyValuePair<string,string> item in filtered)
            {
                firstSchm.FollowSchms.Remove(item.Key);
                nextSchms.Last().FollowSchms.Add(item.Key, item.Value);
            }

            Dictionary<string, string> filtered2 = new Dictionary<string, string>();
            // A follow text moves only when it shares a key with a follow schm that moved. Its
            // schm is re-parented to the last piece.
            foreach (string key in filtered.Keys)
            {
                if (!firstSchm.FollowTexts.ContainsKey(key)) continue;
                string schmId = firstSchm.FollowTexts[key];
                
                SchmConn s = _design.Schm(schmId);
                if (s==null) continue;

                SchmConn uptSchm = wui.EtcSchmUpdator(s);
                uptSchm.ParentId = nextSchms.Last().Id;

                filtered2.Add(key, schmId);                
            }

            foreach (KeyValuePair<string, string> item in filtered2)
            {
                firstSchm.FollowTexts.Remove(item.Key);
                nextSchms.Last().FollowTexts.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Every matched schm glued to oldSchm at the given end is re-glued to newSchm, and its id
        /// moves between the two match lists.
        /// </summary>
        private void MigratePinGluePoint(WireUpdateInfo wui, SchmConn oldSchm, SchmConn newSchm, PointType pt)
        {
            List<string> removed = new List<string>();
            foreach (KeyValuePair<string, string> matchId in oldSchm.MatchIds)
            {
                SchmConn schm = _design.Schm(matchId.Value);
                if (schm == null) continue;

                if (SwapGlueElement(wui, schm, oldSchm, newSchm, pt))
                    removed.Add(schm.Id);
            }

            oldSchm.RmvMatchIds(removed);
            newSchm.AddMatchIds(removed);
        }

        /// <summary>
        /// Only the first glue element that refers to oldSchm at the given end is swapped, on the
        /// updated copy returned by EtcSchmUpdator. The method returns true once that element is
        /// found.
        /// </summary>
        private bool SwapGlueElement(WireUpdateInfo wui, SchmConn glueSchm, SchmConn oldSchm, SchmConn newSchm, PointType pt)
        {
            foreach (GluePoint gluePoint in glueSchm.GluePoints)
            {
                foreach (GlueElement glue in gluePoint.Glueiers)
                {
                    if (glue.SchemSegmentId.Equals(oldSchm.Id) && glue.GluePointType == pt)
                    {
                        SchmConn uptGlueSchm = wui.EtcSchmUpdator(glueSchm);
                        uptGlueSchm.RmvGlueElement(oldSchm.Id, true);
                        uptGlueSchm.AddGlueElement(new GlueElement(newSchm, pt));

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Glues each pin to every segment end it lies on. A pin at the outer start of the first
        /// segment, or the outer end of the last one, is also glued to the neighbour already
        /// attached there. Lists of unequal length are ignored.
        /// </summary>
        private void NeighborSegmentToPinLink(WireUpdateInfo wui, List<SchmConn> segSchms, List<IFigure> segments, List<PinCreationResult> pcrs)
        {
            if (segSchms.Count != segments.Count) return;
            
            string firstSegId = segments.First().UniqueName;
            string lastSegId = segments.Last().UniqueName;
            int i = 0;
            foreach (IFigure segment in segments)
            {
                ILineSegment lineSeg = segment as ILineSegment;
                SchmConn segSchm = segSchms[i];

                foreach (PinCreationResult pcr in pcrs)
                {
                    PointType pt = SegmentToPinLink(pcr, segSchm, lineSeg);
                    if (pt == PointType.None) continue;

                    // Only the first glue element at that end is used as the neighbour. The
                    // neighbour's updated schm records the pin in its match ids.
                    if (pt == PointType.P1 && segment.UniqueName.Equals(firstSegId) && segSchm.GluePoints[0].Glueiers.Count > 0)
                    {
                        GlueElement oppSeg = segSchm.GluePoints[0].Glueiers.First();
                        pcr.Schm.AddGlueElement(oppSeg);

                        SchmConn oppTgtSchm = _design.Schm(oppSeg.SchemSegmentId);
                        SchmConn oppUptSchm = wui.SegmentSchmUpdator(oppTgtSchm);
                        oppUptSchm.AddMatchId(pcr.Schm.Id);                        
                    }

                    if (pt == PointType.P2 && segment.UniqueName.Equals(lastSegId) && segSchm.GluePoints[1].Glueiers.Count > 0)
                    {
                        GlueElement oppSeg = segSchm.GluePoints[1].Glueiers.First();
                        pcr.Schm.AddGlueElement(oppSeg);
                        
                        SchmConn oppTgtSchm = _design.Schm(oppSeg.SchemSegmentId);
                        SchmConn oppUptSchm = wui.SegmentSchmUpdator(oppTgtSchm);
                        oppUptSchm.AddMatchId(pcr.Schm.Id);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// P1 is tested before P2, so on a segment shorter than the tolerance the pin is glued to
        /// P1 only. Returns None, with no change, when the pin is on neither end.
        /// </summary>
        private PointType SegmentToPinLink(PinCreationResult pcr, SchmConn segSchm, ILineSegment segFig)
        {
            if (segFig == null || pcr == null) return PointType.None;

            PointD start = new PointD(segFig.X1, segFig.Y1);
            PointD end = new PointD(segFig.X2, segFig.Y2);

            if (EqualPoint(start, pcr.Pci.Location))
            {
                pcr.Schm.AddGlueElement(new GlueElement(segSchm.Id, PointType.P1));
                segSchm.AddMatchId(pcr.Schm.Id);

                return PointType.P1;
            }
            else if (EqualPoint(end, pcr.Pci.Location))
            {
                pcr.Schm.AddGlueElement(new GlueElement(segSchm.Id, PointType.P2));
                segSchm.AddMatchId(pcr.Schm.Id);

                return PointType.P2;
            }
            else
            {
                return PointType.None;
            }
        }

        /// <summary>
        /// Records the match in one direction between the wire and pin schms, and in both
        /// directions between their connectivities. The call is skipped if any of the four is null.
        /// </summary>
        private void WireToPinLink(EntityConn wireCvty, SchmConn wireSchm, EntityConn pinCvty, SchmConn pinSchm)
        {
            if (wireCvty == null || wireSchm == null || pinCvty == null || pinSchm == null) return;

            wireSchm.AddMatchId(pinSchm.Id);
            wireCvty.AddMatchId(pinCvty.Id);
            pinCvty.AddMatchId(wireCvty.Id);
        }

        /// <summary>
        /// The reverse of WireToPinLink: it removes the same three match ids.
        /// </summary>
        private void WireToPinUnLink(EntityConn wireCvty, SchmConn wireSchm, EntityConn pinCvty, SchmConn pinSchm)
        {
            if (wireCvty == null || wireSchm == null || pinCvty == null || pinSchm == null) return;

            wireSchm.RmvMatchId(pinSchm.Id);
            wireCvty.RmvMatchId(pinCvty.Id);
            pinCvty.RmvMatchId(wireCvty.Id);
        }

        /// <summary>
        /// If an earlier segment in the run was split, replaces this segment's start glue with one
        /// pointing at P2 of that split's last new piece.
        /// </summary>
        private void ApplyReferenceInfo(WireUpdateInfo wui, SchmConn pivotSchm, Dictionary<string, SchmConn> segToSegLinkInfo)
        {
            if (!segToSegLinkInfo.ContainsKey(pivotSchm.Id)) return;
            
            string fromId = segToSegLinkInfo[pivotSchm.Id].Id;
            SchmConn uptSchm = wui.SegmentSchmUpdator(pivotSchm);

            uptSchm.GluePoints[0].Glueiers.Clear();
            uptSchm.GluePoints[0].Glueiers.Add(new GlueElement(fromId, PointType.P2));                
        }

        /// <summary>
        /// Glues the new last piece's end to the start of the segment that followed the pivot, and
        /// remembers the piece under that segment's id. Only the first entry for a given segment is
        /// kept.
        /// </summary>
        private void SetReferenceInfo(SchmConn pivotSchm, SchmConn schm, Dictionary<string, SchmConn> segToSegLinkInfo)
        {
            if (pivotSchm.GluePoints[1].Glueiers.Count == 0) return;
            
            string toId = pivotSchm.GluePoints[1].Glueiers.First().SchemSegmentId;
            schm.AddGlueElement(new GlueElement(toId, PointType.P1), 1);
            if(!segToSegLinkInfo.ContainsKey(toId)) segToSegLinkInfo.Add(toId, schm);
        }

        /// <summary>
        /// Collects each distinct parent wire schm of the mapped segments, keyed by wire id.
        /// Segments with no schm or no parent are skipped.
        /// </summary>
        private void FindWire(Dictionary<string, List<PinCreationResult>> segToPcrMap, Dictionary<string, SchmConn> wireSchmMap)
        {
            if (wireSchmMap == null) return;

            foreach (KeyValuePair<string, List<PinCreationResult>> segmentInfo in segToPcrMap)
            {
                SchmConn segmentSchm = _design.Schm(segmentInfo.Key);
                if (segmentSchm == null) continue;

                if (!segmentSchm.ExistParent) continue;
                if (wireSchmMap.ContainsKey(segmentSchm.ParentId)) continue;

                SchmConn wireSchm = _design.Schm(segmentSchm.ParentId);
                wireSchmMap.Add(wireSchm.Id, wireSchm);
            }
        }

        /// <summary>
        /// Example with _tor = 0.5: (5,5) and (5.4,4.6) are equal, while (5,5) and (5.6,5) are not.
        /// </summary>
        private bool EqualPoint(PointD p1, PointD p2)
        {
            if (GeometryUtil.AreEqual(p1.X, p2.X, _tor) && GeometryUtil.AreEqual(p1.Y, p2.Y, _tor))
                return true;

            return false;
        }

        /// <summary>
        /// Split splices take their figure from the design. Every other subtype gets a filled
        /// circle of size 2 × SpliceRadius, styled from the DefaultSplice settings.
        /// </summary>
        private IFigure SpliceFigure(PointD p, int subType)
        {
            IFigure fig = null;
            if (subType == (int)PinSubType.SplitSplice)
            {
                fig = _design.ConvertSplitSpliceFigure(p);
            }
            else
            {
                ProjectSetting setting = _design.Project.Setting;
                System.Drawing.Color strokeColor = setting.LineColor(SystemVariables.DefaultSplice.ToString());
                PenDecoration pen = setting.LineStyle(SystemVariables.DefaultSplice.ToString());
                System.Drawing.Drawing2D.DashStyle dash = SettingUtility.GetDashStyle((short)pen.LinePattern);

                System.Drawing.Color fillColor = setting.FillColor(SystemVariables.DefaultSplice.ToString());

                double k = 2;
                fig = new FillCircleFigure(p, k * CircuitAppSettings.SpliceRadius, fillColor)
                    {
                        Category = CircuitCategory.Splice,
                        StrokeColor = strokeColor,
                        FillColor = fillColor,
                        StrokeThickness = pen.LineThickness,
                        StrokeDashStyle = dash
                    };
            }

            return fig;
        }

        /// <summary>
        /// Builds the pin's circle, of size 2 × SplicePinRadius, styled from the settings mapped to
        /// the Pin subtype.
        /// </summary>
        private IFigure PinFigure(PointD p)
        {
            ProjectSetting setting = _design.Project.Setting;

            SystemVariables sv = FindSettings.SystemVariableConvertor((int)PinSubType.Pin);
            System.Drawing.Color strokeColor = setting.LineColor(sv.ToString());
            PenDecoration pen = setting.LineStyle(sv.ToString());
            System.Drawing.Drawing2D.DashStyle dash = SettingUtility.GetDashStyle((short)pen.LinePattern);

            double k = 2;
            CircleFigure fig = new CircleFigure(p, k * CircuitAppSettings.SplicePinRadius)
            {
                Category = CircuitCategory.Pin,
                StrokeColor = strokeColor,
                StrokeThickness = pen.LineThickness,
                StrokeDashStyle = dash
            };

            fig.Category = CircuitCategory.Pin;

            return fig;
        }

        /// <summary>
        /// Creates the pin under the owner given in pci, or returns the pin already in PinCreateMap
        /// under the same location-derived id. Two requests at one point therefore share a single
        /// pin.
        /// </summary>
        private PinCreationResult Pcr(LinkActionData lad, PinCreationInfo pci)
        {
            PointD p = pci.Location;
            string id = LinkDataGen.GenerateNewId(p.X, p.Y, 1000);

            if (lad.PinCreateMap.ContainsKey(id)) return lad.PinCreateMap[id];

            PinCreationResult pcr = new PinCreationResult();
            // Every pin created here is named "1".
            string name = "1";
            
            pcr.SelfFig = PinFigure(pci.Location);
            pcr.Enty = new PinEntity { Name = name };
            pcr.Cvty = new EntityConn(pcr.Enty.Id) { EntityChar = pci.ParentCvty.EntityChar };
            pcr.Schm = new SchmConn(pcr.SelfFig.UniqueName, pcr.Cvty.Id) { Type = (int)PinSubType.Pin };
            pcr.Usage = new Usage(pcr.Enty, pcr.Cvty, new SchemUsageItem(pcr.Schm.Id));

            // The parent links are written in both directions, for the schms and for the
            // connectivities.
            pci.ParentSchm.AddChildId(pcr.Schm.Id);
            pci.ParentCvty.AddChildId(pcr.Cvty.Id);
            
            pcr.Schm.ParentId = pci.ParentSchm.Id;
            pcr.Cvty.ParentId = pci.ParentCvty.Id;
            
            pcr.Pci = pci;

            lad.PinCreateMap.Add(id, pcr);

            return pcr;
        }

        
        /// <summary>
        /// Builds a splice entity, its connectivity, schm and figure, and queues it as a pin owner
        /// in _lad. Its single pin then comes from Pcr. Returns null for an empty point or subtype
        /// -1.
        /// </summary>
        private PinCreationResult CreatePinAndSplice(IFigure segment, PointD pt, int subType)
        {
            if (pt.IsEmpty) return null;
            if (subType == -1) return null;

            IFigure sf = SpliceFigure(pt, subType);

            SpliceEntity entity = new SpliceEntity { SubType = subType };
            entity.NumOfPinCreated = 1;

            EntityConn eConn = new EntityConn(entity.Id);
            SchmConn schm = new SchmConn(sf.UniqueName, eConn.Id) { Type = subType };

            string name = "";
            // Only center pins on a segment are parented to the segment's wire and named after the
            // wire's entity.
            if (segment != null && segment.Category == CircuitCategory.Segment)
            {
                SchmConn segmentSchm = _design.Schm(segment.UniqueName);
                SchmConn wireSchm = _design.Schm(segmentSchm.ParentId);
                EntityConn wireCvty = _design.Cvty(wireSchm);
                if (wireSchm != null && wireCvty != null)
                {
                    if (subType == (int)PinSubType.CenterPin)
                    {
                        eConn.ParentId = wireCvty.Id;
                        schm.ParentId = wireSchm.Id;

                        EntityPack ep = _design.EntityByCvty<EntityPack>(_cpm.EntityMgr, wireCvty);
                        name = ep.Name;
                    }
                }
            }

            // Example: wire "W1" has two children named W1_1 and W1_3. The candidate "W1_3" is
            // taken, so the largest numeric suffix (3) is incremented and the name becomes "W1_4".
            // If the candidate is free it is used as is.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(eConn.ParentId) && subType == (int)PinSubType.CenterPin)
            {
                List<string> re = new List<string>();
                List<EntityConn> childs = _design.Cvties(eConn.ParentId);
                foreach (EntityConn child in childs)
                {
                    EntityPack ep = _design.EntityByCvty<EntityPack>(_cpm.EntityMgr, child);
                    re.Add(ep.Name);
                }

                int count = childs.Count() + 1;
                string tn = name + "_" + count;
                if (re.Contains(tn))
                {
                    List<int> source = new List<int>();
                    foreach (string item in re)
                    {
                        int n = 0;
                        string numberStr = item.Split('_').Last();
                        bool capture = int.TryParse(numberStr, out n);
                        if (!capture) continue;
                        source.Add(n);
                    }

                    int nnn = source.OrderBy(d => d).Last();
                    name = name + "_" + (nnn + 1);
                }
                else
                    name = tn;
            }
            
            // Any splice still without a name gets one from the project's creation count.
            if (string.IsNullOrEmpty(name)) name = _design.Project.NameByCreationCount((int)PinSubType.CenterPin, subType);
            entity.Name = name;


            List<EntityPack> names = new List<EntityPack>() { entity };
            Dictionary<string, int> countMap = new Dictionary<string, int>();
            // Registers the new name with the project right away, so later splices in the same run
            // see it.
            _design.Project.AddNames(_design.Id, names, countMap);            
            

            PinOwnerCreationInfo poi = new PinOwnerCreationInfo(entity, eConn, schm, sf, unchecked((Direction)(-1)), false);
            _lad.AddPinOwnerCreateMap(poi);
            
            PinCreationInfo pci = LinkDataGen.Pci(poi, pt, unchecked((Direction)(-1)), true);

            PinCreationResult pcr = Pcr(_lad, pci);
            
            return pcr;
        }

        /// <summary>
        /// Turns each queued pin owner that is marked for creation into actions: a name text, its
        /// figure on the common layer, its connectivity, schm, usage, and an entity creation.
        /// </summary>
        private void CreatePinOwnerActions()
        {
            EntityManager entityMgr = _design.CDocument.EntityMgr;

            foreach(PinOwnerCreationInfo poi in _lad.PinOwnerCreateMap.Values)
            {
                if (!poi.IsCreation) continue;

                Text.PinOwnerTextCreator textCreator = new Text.PinOwnerTextCreator(_design, poi.Schm, poi.Figure.FitBox, Direction.Undecided);
                _eoi.EtcActions.AddRange(textCreator.CreateActions(poi.Entity.Name, "Name", null));

                _eoi.CreateFigures.Add(new Pair<IFigure, string>(poi.Figure, CircuitLayerCategory.Common_Layer.ToString()));
                _eoi.CreateCvties.Add(poi.Cvty);
                _eoi.CreateSchemCvties.Add(poi.Schm);
                _eoi.CreateUsages.Add(new Usage(poi.Entity.Id, poi.Cvty.Id, new SchemUsageItem(poi.Schm.Id)));

                _eoi.EtcActions.Add(new CreateEntityAction(entityMgr, poi.Entity));
            }
        }

        /// <summary>
        /// Each pending wire update is converted by GripCreator, and the resulting operations are
        /// merged into _eoi.
        /// </summary>
        private void UpdateWireActions()
        {
            GripCreator gripCreator = new GripCreator(_design, null);
            foreach (WireUpdateInfo wui in _lad.WireUpdateMap.Values)
            {
                _eoi.Merge(gripCreator.Actions(wui));
            }
        }
    }
}
