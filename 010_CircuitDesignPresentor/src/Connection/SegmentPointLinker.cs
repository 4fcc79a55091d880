/*
 * Works out which pins the two ends of a wire segment attach to. It then writes the schematic
 * (SchmConn) and connectivity (EntityConn) links between those pins and the wire. Do drives the
 * whole process: ExcutePinPairInformation gets a PinPairLinker for each end from
 * GetPinPairFromExistPin or GetPinPairFromCreatePin, runs its Link, and collects start and match
 * results, each either an update of an existing pin or a creation result for a new one. The
 * geometric helpers decide where a pin goes on a plug, jack or connector device. They test a
 * circle of radius _minTor against a placement segment and shoot a ray to the opposite device
 * edge. The creation info built in the constructor (_poci, _wci) and the tolerance _minTor are
 * shared by every step.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace CircuitDesignPresentor.Connection
{
    /// <summary>
    /// 연결되어야할 요소(연결할 요소, 기존 요소)를 판단하고 정보를 작성하는 역할.
    /// 그리고 생성할 소자의 연결 정보(Schm, Cvty) 작성.
    /// </summary>
    public class SegmentPointLinker
    {
        /// <summary>
        /// Return codes of LineType; OnSameLine compares X coordinates for VERT and Y coordinates
        /// for HORI.
        /// </summary>
        private const int HORI = 0; // Horizontal 
        private const int VERT = 1; // Vertical 

        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        private readonly SegmentPointLinkerInfo _spli;

        /// <summary>
        /// May be null when the caller omits the argument; it is passed as-is to
        /// CircuitLinkHelper.GetDeviceByDpliPlugId.
        /// </summary>
        private readonly List<PinOwnerLinkerInfo> _polis; // SegmentPoint 하부에 존재하는 DeviceLink 정보.
        private readonly PinOwnerCreationInfo _poci; // SegmentPoint에 연결되어지는 소자 생성 정보,
        private readonly WireCreationInfo _wci; // SegmentPoint를 생성하는 생성 정보.

        /// <summary>
        /// Distance tolerance used for segment-circle tests, pin direction lookup and coordinate
        /// comparisons, set once in the constructor to a tenth of the minimum grid; for example,
        /// MinGrid 5 gives 0.5.
        /// </summary>
        private double _minTor;

        /// <summary>
        /// Both creation infos are derived from the same LinkActionData; whether _wci is null later
        /// decides whether Do glues pins to a new wire or to an existing segment.
        /// </summary>
        public SegmentPointLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, SegmentPointLinkerInfo spli, List<PinOwnerLinkerInfo> polis = null)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _spli = spli;
            _polis = polis;

            _poci = LinkDataGen.GetPinOnwerCreationInfo(lad);
            _wci = LinkDataGen.GetWireCreationInfo(lad, spli.CreateWireKey);

            _minTor = CircuitAppSettings.MinGrid * 0.1; // 1/10 규칙.
        }

        /// <summary>
        /// Stops early when there is no linker info, when neither end is requested, or when no pin
        /// pair could be resolved. Otherwise it publishes the start creation results as outputs and
        /// connects each resolved start pin to the From or To end of the wire.
        /// </summary>
        public void Do()
        {
            if (_spli == null) return;
            if (!_spli.LinkOne && !_spli.LinkTwo) return;

            PinPairInfo ppis = ExcutePinPairInformation();
            if (!ppis.Exist) return;

            // Output 의 PinCreationResult 할당.
            _spli.OutPcrFrom = ppis.PcrStartOne;
            _spli.OutPcrTo = ppis.PcrStartTwo;

            // A non-null _wci means the wire is created in this action, so pins glue to the new
            // segment's From/To Schm records and pin ids go to AddPinOne/AddPinTwo.
            if (_wci != null)
            {
                // Each end is handled twice, first for an updated existing pin and then for a
                // created pin; when both are set, the created pin's id is written last and is the
                // one kept in AddPinOne.
                if (ppis.PuiStartOne != null)
                {
                    PinAndWireSchmUpdator(ppis.PuiStartOne.UptSchm, _wci.SegmentSchmFrom, _wci.WireSchm, PointType.From);
                    PinAndWireCvtyUpdator(ppis.PuiStartOne.UptCvty, _wci.WireCvty);
                    _wci.AddPinOne = ppis.PuiStartOne.UptCvty.Id;
                }
                if (ppis.PcrStartOne != null)
                {
                    PinAndWireSchmUpdator(ppis.PcrStartOne.Schm, _wci.SegmentSchmFrom, _wci.WireSchm, PointType.From);
                    PinAndWireCvtyUpdator(ppis.PcrStartOne.Cvty, _wci.WireCvty);
                    // For a created pin the recorded id comes from LinkDataGen.GenerateNewId on
                    // its creation location, instead of from Cvty.Id as in the update branch.
                    _wci.AddPinOne = LinkDataGen.GenerateNewId(ppis.PcrStartOne.Pci.Location, 1000);
                }
                if (ppis.PuiStartTwo != null)
                {
                    PinAndWireSchmUpdator(ppis.PuiStartTwo.UptSchm, _wci.SegmentSchmTo, _wci.WireSchm, PointType.To);
                    PinAndWireCvtyUpdator(ppis.PuiStartTwo.UptCvty, _wci.WireCvty);
                    _wci.AddPinTwo = ppis.PuiStartTwo.UptCvty.Id;
                }
                if (ppis.PcrStartTwo != null)
                {
                    PinAndWireSchmUpdator(ppis.PcrStartTwo.Schm, _wci.SegmentSchmTo, _wci.WireSchm, PointType.To);
                    PinAndWireCvtyUpdator(ppis.PcrStartTwo.Cvty, _wci.WireCvty);
                    _wci.AddPinTwo = LinkDataGen.GenerateNewId(ppis.PcrStartTwo.Pci.Location, 1000);
                }
            }
            else
            {
                // With no wire to create, the pins attach to the existing segment; nothing happens
                // when there is none or when no WireUpdateInfo can be built for it.
                if (_spli.ExistSegment == null) return;

                SchmConn segSchm = FindQueries.Schm(_design, _spli.ExistSegment.UniqueName);
                WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, segSchm);
                if (wui == null) return;
                // SegmentSchmUpdator runs before the lookups below, which read the updated wire
                // Schm by the segment's ParentId and the updated segment Schm by its own Id; the
                // lookups expect both keys to be present afterwards.
                wui.SegmentSchmUpdator(segSchm);

                EntityConn wireCvty = wui.UptWireCvty;
                SchmConn wireSchm = wui.UptWireSchmMap[segSchm.ParentId];
                SchmConn segmentSchm = wui.UptSegmentSchmMap[segSchm.Id];

                // Ensures a (first, second) pin-id pair exists for this segment before either end
                // writes into it; an existing entry is reused, so a value already stored for an
                // end not touched here survives.
                if (!wui.AddPinMap.ContainsKey(segmentSchm.Id)) wui.AddPinMap.Add(segmentSchm.Id, new Pair<string, string>(null, null));

                // Same four cases as the new-wire path, but both the From and To ends glue to the
                // one updated segment Schm, and ids go into that segment's AddPinMap pair.
                if (ppis.PuiStartOne != null)
                {
                    PinAndWireSchmUpdator(ppis.PuiStartOne.UptSchm, segmentSchm, wireSchm, PointType.From);
                    PinAndWireCvtyUpdator(ppis.PuiStartOne.UptCvty, wireCvty);
                    wui.AddPinMap[segmentSchm.Id].FirstItem = ppis.PuiStartOne.UptCvty.Id;
                }
                if  (ppis.PcrStartOne != null) 
                {
                    PinAndWireSchmUpdator(ppis.PcrStartOne.Schm, segmentSchm, wireSchm, PointType.From);
                    PinAndWireCvtyUpdator(ppis.PcrStartOne.Cvty, wireCvty);
                    wui.AddPinMap[segmentSchm.Id].FirstItem = LinkDataGen.GenerateNewId(ppis.PcrStartOne.Pci.Location, 1000);
                }
                if (ppis.PuiStartTwo != null) 
                {
                    PinAndWireSchmUpdator(ppis.PuiStartTwo.UptSchm, segmentSchm, wireSchm, PointType.To);
                    PinAndWireCvtyUpdator(ppis.PuiStartTwo.UptCvty, wireCvty);
                    wui.AddPinMap[segmentSchm.Id].SecondItem = ppis.PuiStartTwo.UptCvty.Id;
                }
                if  (ppis.PcrStartTwo != null) 
                {
                    PinAndWireSchmUpdator(ppis.PcrStartTwo.Schm, segmentSchm, wireSchm, PointType.To);
                    PinAndWireCvtyUpdator(ppis.PcrStartTwo.Cvty, wireCvty);
                    wui.AddPinMap[segmentSchm.Id].SecondItem = LinkDataGen.GenerateNewId(ppis.PcrStartTwo.Pci.Location, 1000);
                }
            }
        }

        /// <summary>
        /// Glues a pin's Schm to one end of a segment and registers the pin in the match ids of
        /// both the segment and its wire. pt selects which end, From or To, the glue element refers
        /// to. Any null argument or PointType.None makes the call do nothing.
        /// </summary>
        public void PinAndWireSchmUpdator(SchmConn pinSchm, SchmConn segSchm, SchmConn wireSchm, PointType pt)
        {
            if (pinSchm == null || segSchm == null || wireSchm == null || pt == PointType.None) return;

            // A pin has a single glue point, the first.
            pinSchm.AddGlueElement(new GlueElement(segSchm, pt), 0);
            segSchm.AddMatchId(pinSchm);
            wireSchm.AddMatchId(pinSchm);
        }

        /// <summary>
        /// Records the pin and the wire as matching each other in connectivity, adding the link in
        /// both directions so that each side refers to the other; does nothing when either is null.
        /// </summary>
        public void PinAndWireCvtyUpdator(EntityConn pinCvty, EntityConn wireCvty)
        {
            if (pinCvty == null || wireCvty == null) return;

            pinCvty.AddMatchId(wireCvty);
            wireCvty.AddMatchId(pinCvty);
        }

        /// <summary>
        /// Builds a PinPairInfo for both ends. For each end, a linker is taken from an existing pin
        /// or from a pin to create. Its Link returns a pair whose first item becomes the Start
        /// entry (the pin Do glues to the wire) and whose second becomes the Match entry, each
        /// stored as a PinCreationResult or a PinUpdateInfo. Pins already generated by the caller
        /// then replace the Start creation result of their end.
        /// </summary>
        private PinPairInfo ExcutePinPairInformation()
        {
            PinPairInfo ppis = new PinPairInfo();
            PinPairLinker pplink1 = null;
            PinPairLinker pplink2 = null;

            PinPairLinker e1 = GetPinPairFromExistPin(_spli.LinkPinPair.FirstItem, _spli.PinNamePair.FirstItem);
            PinPairLinker e2 = GetPinPairFromExistPin(_spli.LinkPinPair.SecondItem, _spli.PinNamePair.SecondItem);
            PinPairLinker c1 = GetPinPairFromCreatePin(_spli.CreatePinOwnerPinOne, _spli.PinNamePair.FirstItem);
            PinPairLinker c2 = GetPinPairFromCreatePin(_spli.CreatePinOwnerPinTwo, _spli.PinNamePair.SecondItem);

            // Order matters: c1 and c2 are assigned after e1 and e2, so a pin to create overrides
            // an existing pin on the same end.
            if (e1 != null) pplink1 = e1;
            if (c1 != null) pplink1 = c1;
            if (e2 != null) pplink2 = e2;
            if (c2 != null) pplink2 = c2;

            //1
            Pair<object, object> pr1;
            if (pplink1 != null)
            {
                pr1 = pplink1.Link();
                // Link returns untyped objects; each is tested against both result types, so null
                // or any other type leaves the field unset.
                if (pr1.FirstItem is PinCreationResult) ppis.PcrStartOne = pr1.FirstItem as PinCreationResult;
                if (pr1.FirstItem is PinUpdateInfo) ppis.PuiStartOne = pr1.FirstItem as PinUpdateInfo;
                if (pr1.SecondItem is PinCreationResult) ppis.PcrMatchOne = pr1.SecondItem as PinCreationResult;
                if (pr1.SecondItem is PinUpdateInfo) ppis.PuiMatchOne = pr1.SecondItem as PinUpdateInfo;
            }
            //2
            Pair<object, object> pr2;
            if (pplink2 != null)
            {
                pr2 = pplink2.Link();
                if (pr2.FirstItem is PinCreationResult) ppis.PcrStartTwo = pr2.FirstItem as PinCreationResult;
                if (pr2.FirstItem is PinUpdateInfo) ppis.PuiStartTwo = pr2.FirstItem as PinUpdateInfo;
                if (pr2.SecondItem is PinCreationResult) ppis.PcrMatchTwo = pr2.SecondItem as PinCreationResult;
                if (pr2.SecondItem is PinUpdateInfo) ppis.PuiMatchTwo = pr2.SecondItem as PinUpdateInfo;
            }
            //3
            PinCreationResult pcr;
            // Sections 3 and 4 run after the linkers, so a GeneratedPin replaces any PcrStart set
            // above, while a PuiStart from the same end stays set.
            if (_spli.GeneratedPinOne != null)
            {
                pcr = LinkDataGen.Pcr(_lad, _spli.GeneratedPinOne, false);
                ppis.PcrStartOne = pcr;
            }
            //4
            if (_spli.GeneratedPinTwo != null)
            {
                pcr = LinkDataGen.Pcr(_lad, _spli.GeneratedPinTwo, false);
                ppis.PcrStartTwo = pcr;
            }
            return ppis;
        }

        /// <summary>
        /// Creates the linker for an end that lands on a pin already in the design, choosing the
        /// rule by the type of the pin's parent device. Plugs, jacks, connectors, feed-throughs,
        /// device symbols and inline terminal-type devices only update the pin. Non-inline
        /// terminal-type devices also look for an opposite pin through
        /// DevicePinAttachInfoOnConnector. Forced cabling and unlisted types give null, as does a
        /// missing figure or a missing parent Schm.
        /// </summary>
        private PinPairLinker GetPinPairFromExistPin(IFigure pinFig, string pinName)
        {
            if (pinFig == null) return null;

            SchmConn pinSchm = FindQueries.Schm(_design, pinFig.UniqueName); 
            SchmConn devSchm = FindQueries.Schm(_design, pinSchm.ParentId);
            if (devSchm == null) return null;

            // Geometry below is read through GetRealFig, so a ghost figure is used when one is
            // registered.
            IFigure devFig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, devSchm.Id);
            IFigure realDevFig = GetRealFig(devFig);
            IFigure realPinFig = GetRealFig(pinFig);
            switch (devSchm.Type)
            {
                case CircuitSymbolType.Plug: // 플러그, 잭. P2001
                case CircuitSymbolType.Jack: // 플러그, 잭. P2000
                    return new PinPairLinker(_design, _cpm,
                        LinkDataGen.Pui(_design, _lad, pinFig, true), null);
                case CircuitSymbolType.Connector: // 연결자. PinName 을 사전에 지정. P4000
                case CircuitSymbolType.FeedThrough: // 밸런스 저항기. PinName 을 사전에 지정. P4001
                case CircuitSymbolType.DeviceSymbol: // 심볼형소자. PinName 을 사전에 지정. P4002
                    return new PinPairLinker(_design, _cpm,
                        LinkDataGen.Pui(_design, _lad, pinFig, true), null);
                case CircuitSymbolType.TerminalCt: // 단자대. P3000
                case CircuitSymbolType.CalbleForceMajorCt: // 강제 심선대 P3002
                case CircuitSymbolType.PairCalbleForceMajorCt: // 쌍 강제 심선대. Inline P3003
                    if (devSchm.Inline)
                    {
                        return new PinPairLinker(_design, _cpm,
                            LinkDataGen.Pui(_design, _lad, pinFig, true), null);
                    }

                    // For a non-inline terminal-type device, the pin request registered under
                    // pinName on this device, if there is one, supplies the name for a pin created
                    // on the opposite device.
                    RequestPinNameLinker rpln = new RequestPinNameLinker(_design, devSchm.Id);
                    PinRequest pinRequest = rpln.FindPinRequest(pinName);

                    ICircle pinCircle = realPinFig as ICircle;
                    // The existing pin is drawn as a circle; its center is the point used for the
                    // intersection test and the ray shot.
                    PointD sp = new PointD(((ICenter)pinCircle).CenterX, ((ICenter)pinCircle).CenterY);
                    Pair<Direction, object> direcPlug
                        = DevicePinAttachInfoOnConnector(realDevFig, sp, pinRequest);
                    // A miss on the placement segment still yields a linker, only without a match,
                    // whereas the create path returns null in the same case.
                    if (direcPlug == null)
                        return new PinPairLinker(_design, _cpm, LinkDataGen.Pui(_design, _lad, pinFig, true), null);
                    return new PinPairLinker(_design, _cpm,
                        LinkDataGen.Pui(_design, _lad, pinFig, true), direcPlug.SecondItem);
                case CircuitSymbolType.CablingForceMajorCt: // 강제 배선대 P3001.
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Creates the linker for an end where a new pin is made on the owner figure in pinInfo, at
        /// the point pinInfo.SecondItem. When the owner itself is being created, its Schm comes
        /// from _poci (index 0 is the main Schm, 1 the match Schm; any other index leaves it null
        /// and gives null); otherwise it comes from the design. Owners with a non-empty LibraryId
        /// never get new pins. Jack owners get a single pin, and terminal-type owners also get a
        /// counterpart pin from one of the attach helpers.
        /// </summary>
        private PinPairLinker GetPinPairFromCreatePin(Pair<IFigure, PointD> pinInfo, string pinName)
        {
            if (pinInfo == null) return null;

            SchmConn pinSchm = null;
            if (_poci != null && _poci.IsCreation)
            {
                int index = _poci.FindMainSchmKey(pinInfo.FirstItem.UniqueName);
                if (index == 0)
                {
                    pinSchm = _poci.Schm;
                    if (_poci.Entity != null && !string.IsNullOrEmpty(_poci.Entity.LibraryId)) return null; // 라이브러리 소자는 핀 생성 불가.
                }
                if (index == 1)
                {
                    pinSchm = _poci.MatchSchm;
                    if (_poci.MatchEntity != null && !string.IsNullOrEmpty(_poci.MatchEntity.LibraryId)) return null; // 라이브러리 소자는 핀 생성 불가.
                }
            }
            else
                pinSchm = FindQueries.Schm(_design, pinInfo.FirstItem.UniqueName);

            if (pinSchm == null) return null;

            // devFig is the owner figure, read through its ghost figure when one is registered.
            IFigure   devFig = GetRealFig(pinInfo.FirstItem);
            PointD p = pinInfo.SecondItem;

            PinCreationResult pcr = null;
            switch (pinSchm.Type)
            {
                case CircuitSymbolType.Jack: // 플러그, 잭. P2000
                    // 생성되는 핀은 방향과 연결 위치가 정합되어져 있음.
                    Direction direcPin = DirectionUtil.GetPinDirectionFromPinOwner(_design, devFig, p, _minTor);
                    if (direcPin == Direction.None) return null;
                    // When the owner is being created, the pin is built against _poci with an
                    // empty name; otherwise it is added to the existing owner under pinName.
                    if (_poci != null && _poci.IsCreation)
                        pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, p, direcPin, "", true);
                    else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devFig.UniqueName, p, direcPin, pinName, true);
                    return new PinPairLinker(_design, _cpm, pcr, null);
                case CircuitSymbolType.TerminalCt: // 단자대. P3000
                case CircuitSymbolType.CalbleForceMajorCt: // 강제 심선대 P3002
                case CircuitSymbolType.PairCalbleForceMajorCt: // 쌍 강제 심선대. Inline P3003
                    // Inline owners split by type; an inline TerminalCt matches neither branch,
                    // reaches the break and returns null.
                    if (pinSchm.Inline)
                    {
                        if (pinSchm.Type == CircuitSymbolType.CalbleForceMajorCt)
                        {
                            // CalbleForceMajorCt: the start pin is created on the plug side using
                            // the plug direction, and the jack-side pin from the helper becomes
                            // the match.
                            Pair<Direction, object> PlugToPairDirection = JackPinAttachInfoOnPlug(devFig, p, pinName);
                            if (PlugToPairDirection == null)
                                return null;
                            Direction direct = PlugToPairDirection.FirstItem;

                            if (_poci != null && _poci.IsCreation)
                                pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, p, direct, "", true);
                            else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devFig.UniqueName, p, direct, pinName, true);
                            return new PinPairLinker(_design, _cpm, pcr, PlugToPairDirection.SecondItem);
                        }

                        if (pinSchm.Type == CircuitSymbolType.PairCalbleForceMajorCt)
                        {
                            // PairCalbleForceMajorCt: the roles reverse; the helper returns the
                            // reversed plug direction for the start pin and the plug-side pin as
                            // the match.
                            Pair<Direction, object> pairToPlug = PlugPinAttachInfoOnJack(devFig, p, pinName);
                            if (pairToPlug == null)
                                return null;
                            Direction direct = pairToPlug.FirstItem;

                            if (_poci != null && _poci.IsCreation)
                            {
                                // 여기서 Match 에 대한 Pci 를 하나 더 생성해서 넘겨주어야 함.
                                PinCreationInfo matchPci = LinkDataGen.PciToMatch(_poci, p, direct, true);
                                pcr = LinkDataGen.Pcr(_design, _cpm, _lad, matchPci, false, "");
                            }
                            else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devFig.UniqueName, p, direct, pinName, true);
                            return new PinPairLinker(_design, _cpm, pcr, pairToPlug.SecondItem);
                        }
                    }
                    else // 강제 심선대이면서 DA3 등과 같은 프로젝트 단위 생성시
                    {
                        // Non-inline owner: the pin request found under pinName names the match
                        // pin, and a miss on the placement segment returns null.
                        RequestPinNameLinker rpln = new RequestPinNameLinker(_design, pinSchm.Id);
                        PinRequest pinRequest = rpln.FindPinRequest(pinName);

                        Pair<Direction, object> plugToJackDirect = DevicePinAttachInfoOnConnector(devFig, p, pinRequest);
                        if (plugToJackDirect == null) return null;

                        if (_poci != null && _poci.IsCreation)
                            pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, p, plugToJackDirect.FirstItem, "", true);
                        else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devFig.UniqueName, p, plugToJackDirect.FirstItem, pinName, true);
                        return new PinPairLinker(_design, _cpm, pcr, plugToJackDirect.SecondItem);
                    }
                    break;
                case CircuitSymbolType.CablingForceMajorCt: // 강제 배선대 P3001.
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Finds or creates the pin that faces the pin at p on a connector-type device. p must lie
        /// within _minTor of the device's pin placement segment, checked as a segment-circle
        /// intersection; otherwise the result is null. On a hit it returns the plug direction with
        /// a match object that is a PinUpdateInfo, a PinCreationResult, or null when no device pin
        /// could be resolved.
        /// </summary>
        private Pair<Direction, object> DevicePinAttachInfoOnConnector(IFigure f, PointD p, PinRequest pinRequest)
        {
            // Inline Jack/Plug 에 대한 Plug 을 추출.
            SegmentFigure sf = GeometryHelper.ExtractPinPlacementSegmentFromPlug(f) as SegmentFigure;

            PointD p0 = new PointD(sf.X1, sf.Y1);
            PointD p1 = new PointD(sf.X2, sf.Y2);
            PointD lp0 = PointD.Empty;
            PointD lp1 = PointD.Empty;
            // With _minTor 0.5 and a segment from (0,0) to (10,0), p at (4,0.3) lies 0.3 from the
            // segment and intersects; p at (4,0.8) lies 0.8 away, so null is returned.
            if (!IntersectionAlgorithm.SegmentCircleIntersection(p0, p1, p, _minTor, ref lp0, ref lp1))
                return null;

            Direction direction = DirectionUtil.GetPlugDirection(f);
            SchmConn prevDevSchm = null;
            EntityConn prevDevCvty = null;
            if (_poci != null && _poci.IsCreation) // 연결되어지는 핀이 생성되는 소자 핀.
            {
                prevDevSchm = _poci.Schm;
                prevDevCvty = _poci.Cvty;
            }
            else // 연결되어지는 핀이 미리 주어진 소자 핀.
            {
                prevDevSchm = FindQueries.Schm(_design, f.UniqueName);
                prevDevCvty = FindQueries.Cvty(_design, prevDevSchm);
            }

            object pair = null;

            // Link 이미 되어진 Plug 은 JackOwner 을 판단
            IFigure linkedDev = CircuitLinkHelper.GetDeviceByDpliPlugId(_polis, f.UniqueName);
            // A device already linked to this plug through _polis is tried first, unless this
            // device has cabling character and a parent other than the linked device; in that case
            // pair stays null and the parent fallback is used.
            if (linkedDev != null)
            {
                SchmConn linkedDevSchm = FindQueries.Schm(_design, linkedDev.UniqueName);
                EntityConn linkedDevCvty = FindQueries.Cvty(_design, linkedDevSchm);

                if (prevDevCvty.EntityChar == EntityCharacter.Cabling // 생성되어 있는 연결자 소자가 배선 성격이고
                    && prevDevCvty.ExistParent // 배선 성격의 소자인 연결자 소자가 Parent를 가지고
                    && prevDevCvty.ParentId != linkedDevCvty.Id) // 부모와 연결선의 부모가 다르다면
                    pair = null;
                else pair = DeviceMatchPinInfo(linkedDev, p, direction, pinRequest);
            }

            // Not-Link 이거나 같은 부모를 가지는 경우.
            if (pair == null)
            {
                // Fallback: the parent device of this device's Schm, searched in the DeviceSymbol
                // layer; DeviceMatchPinInfo returns null when it is not found.
                IFigure parentDev = CircuitFindHelper.FindFigure(_design, prevDevSchm.ParentId, CircuitLayerCategory.DeviceSymbol);
                pair = DeviceMatchPinInfo(parentDev, p, direction, pinRequest);
            }

            // The direction is returned even when pair is null, so callers get a non-null result
            // that has no match.
            return new Pair<Direction, object>(direction, pair);
        }

        /// <summary>
        /// Projects p onto the device edge facing direct by shooting a ray in the opposite
        /// direction at that edge's first placement segment. If the hit point lies inside one of
        /// the device's pin figures, that pin is updated and a PinUpdateInfo is returned. Otherwise
        /// a new pin is created at the hit point, named after the pin request or left with an empty
        /// name. Returns null when the device is null, has no usable segment, or the ray misses.
        /// </summary>
        private object DeviceMatchPinInfo(IFigure devFig, PointD p, Direction direct, PinRequest pinRequest)
        {
            if (devFig == null) return null;

            IFigure realDevFig = GetRealFig(devFig);
            SchmConn devSchm = FindQueries.Schm(_design, realDevFig.UniqueName);

            // 도면리스트의 선/영역들에서 핀연결이 가능한 도형 세그먼트들 가져온다. 
            List<IFigure> fs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(realDevFig, direct);
            Direction oppDirect = DirectionUtil.ReverseDirection(direct);

            if (fs.Count == 0) return null;
            // Only the first extracted segment is tried; hits on other segments of the same side
            // are not considered.
            PointD lp = GeometryHelper.ShootingRayToSegment(p, fs.First(), oppDirect);

            if (lp.IsEmpty) return null;

            // devFigure 의 하부 소자들 과 checking.
            foreach (string k in devSchm.ChildIds.Keys)
            {
                // Each child id is looked up in the pin layer, and the first pin containing lp in
                // ChildIds key order is used.
                IFigure pFig = CircuitFindHelper.FindFigure(_design, k, CircuitLayerCategory.PinSymbol); // devFigure 하부의 핀.
                IFigure pRealFig = GetRealFig(pFig);

                // A child without a figure trips the debug assertion and is otherwise skipped, so
                // the loop goes on to the next child.
                if (pRealFig == null)
                {
                    Debug.Assert(false, "DXF 도면에 핀 소자 하부에 선, 영역이 없음.");
                }
                else if (CircuitCheckHelper.IsPointInPinFigure(_design, pRealFig, lp))
                    return LinkDataGen.Pui(_design, _lad, pFig, false);
            }

            string matchName = "";
            if (pinRequest != null && !string.IsNullOrEmpty(pinRequest.Name))
                matchName = pinRequest.Name;
            return LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devSchm.Id, lp, direct, matchName, false);
        }

        /// <summary>
        /// For an inline plug/jack pair, creates the jack-side pin opposite a point p on the plug.
        /// The pair comes from _poci when it is inline; otherwise it comes from the plug figure f
        /// and the first id in its MatchIds, with null returned if f's Schm is not inline. p must
        /// lie within _minTor of the plug's placement segment. A ray from p in the reverse of the
        /// plug direction then finds the jack's facing segment. Returns the plug direction together
        /// with the jack pin result.
        /// </summary>
        private Pair<Direction, object> JackPinAttachInfoOnPlug(IFigure f, PointD p, string pinName)
        {
            SchmConn plugSchm = null; 
            IFigure plugFig = null;
            SchmConn jackSchm = null;
            IFigure jackFig = null;
            if (_poci != null && _poci.IsInline)
            {
                plugSchm = _poci.Schm;
                plugFig = _poci.Figure;
                jackSchm = _poci.MatchSchm;
                jackFig = _poci.MatchFigure;
            }
            else
            {
                plugSchm = FindQueries.Schm(_design, f.UniqueName);
                plugFig = f;
                if (!plugSchm.Inline) return null;
                // The jack is taken to be the first match id of the plug; its figure is searched
                // in the Compound_CalbleForceMajorCt layer and read through its ghost figure.
                jackSchm = FindQueries.Schm(_design, plugSchm.MatchIds.Keys.First());
                IFigure realjackFig = CircuitFindHelper.FindFigure(_design, jackSchm.Id, CircuitLayerCategory.Compound_CalbleForceMajorCt);
                jackFig = GetRealFig(realjackFig);
            }
            
            // Inline Jack/Plug 에 대한 Plug 을 추출.
            ILineSegment ls = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig) as ILineSegment;

            PointD p0 = new PointD(ls.X1, ls.Y1);
            PointD p1 = new PointD(ls.X2, ls.Y2);
            PointD lp0 = PointD.Empty;
            PointD lp1 = PointD.Empty;
            if (!IntersectionAlgorithm.SegmentCircleIntersection(p0, p1, p, _minTor, ref lp0, ref lp1))
                return null;

            Direction direct = DirectionUtil.GetPlugDirection(plugFig);
            Direction oppDirect = DirectionUtil.ReverseDirection(direct);

            List<IFigure> fs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(jackFig, oppDirect);
            if (fs.Count == 0) return null;
            PointD lps = GeometryHelper.ShootingRayToSegment(p, fs.First(), oppDirect);
            if (lps.IsEmpty) return null;

            // When creating, the pin is added to _poci's match device (the jack); otherwise it is
            // added to the existing jack by id under pinName, both facing the reversed direction.
            if (_poci != null && _poci.IsCreation)
            {
                PinCreationInfo pci = LinkDataGen.PciToMatch(_poci, lps, oppDirect, true);
                return new Pair<Direction, object>(direct, LinkDataGen.Pcr(_design, _cpm, _lad, pci, false, ""));
            }
            else
                return new Pair<Direction, object>(direct, LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, jackSchm.Id, lps, oppDirect, pinName, true));
        }

        /// <summary>
        /// Mirror of JackPinAttachInfoOnPlug for a point p on the jack. p is tested against the
        /// first placement segment of f that faces against the plug direction. A ray from p along
        /// the plug direction then hits the plug's placement segment, after that segment is fitted
        /// to the plug's FitBox. The plug-side pin is created at the hit point and returned with
        /// the reversed direction.
        /// </summary>
        private Pair<Direction, object> PlugPinAttachInfoOnJack(IFigure f, PointD p, string pinName)
        {
            SchmConn plugSchm = null;
            IFigure plugFig = null;
            SchmConn jackSchm = null;
            IFigure jackFig = null;
            if (_poci != null && _poci.IsInline)
            {
                plugSchm = _poci.Schm;
                plugFig = _poci.Figure;
                jackSchm = _poci.MatchSchm;
                jackFig = _poci.MatchFigure;
            }
            else
            {
                jackSchm = FindQueries.Schm(_design, f.UniqueName);
                jackFig = f;
                if (!jackSchm.Inline) return null;
                plugSchm = FindQueries.Schm(_design, jackSchm.MatchIds.Keys.First());
                IFigure realplugFig = CircuitFindHelper.FindFigure(_design, plugSchm.Id, CircuitLayerCategory.Compound_CalbleForceMajorCt);
                plugFig = GetRealFig(realplugFig);
            }

            Direction direct = DirectionUtil.GetPlugDirection(plugFig);
            Direction oppDirect = DirectionUtil.ReverseDirection(direct);

            // Box 의 선을 추출
            List<IFigure> iSegs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(f, oppDirect);
            if (iSegs.Count == 0) return null;
            ILineSegment sec = iSegs[0] as ILineSegment;
            PointD o = new PointD(sec.X1, sec.Y1);
            PointD t = new PointD(sec.X2, sec.Y2);

            PointD oo = PointD.Empty;
            PointD ot = PointD.Empty;
            if (!IntersectionAlgorithm.SegmentCircleIntersection(o, t, p, _minTor, ref oo, ref ot))
                return null;

            // Plug 
            IFigure plg = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            IRectangle2D r = plugFig.FitBox;

            // The plug segment is adjusted to the plug's FitBox by FitPlugEdge before the ray
            // shot, so the hit point lies on that fitted segment.
            IFigure fitBoxPlg = GeometryHelper.FitPlugEdge(plg , direct, r);
            PointD ps  = GeometryHelper.ShootingRayToSegment(p, fitBoxPlg, direct);
            if (ps.IsEmpty) return null;


            // When creating, the plug is _poci's main device, so Pci is used here, where
            // JackPinAttachInfoOnPlug uses PciToMatch.
            if (_poci != null && _poci.IsCreation)
            {
                PinCreationInfo pci = LinkDataGen.Pci(_poci, ps, direct, true);
                return new Pair<Direction, object>(oppDirect, LinkDataGen.Pcr(_design, _cpm, _lad, pci, false, ""));
            }
            else
                return new Pair<Direction, object>(oppDirect, LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, plugSchm.Id, ps, direct, pinName, true));
        }

        /// <summary>
        /// Classifies a segment. It is HORI only when its vertical extent is below _minTor and its
        /// horizontal extent is above it; everything else is VERT, including a segment shorter than
        /// _minTor in both directions. With _minTor 0.5, (0,0)-(10,0.2) is HORI and (0,0)-(0.2,0.1)
        /// is VERT.
        /// </summary>
        private int LineType(ILineSegment ls)
        {
            double dx = Math.Abs(ls.X2 - ls.X1);
            double dy = Math.Abs(ls.Y2 - ls.Y1);
            if (dy < _minTor && dx > _minTor) return HORI;
            else return VERT;
        }

        /// <summary>
        /// Tests whether two segments lie on one line of the given type by comparing only the first
        /// endpoints' X (VERT) or Y (HORI) within _minTor; whether they overlap along that line is
        /// not checked.
        /// </summary>
        private bool OnSameLine(ILineSegment ls1, ILineSegment ls2, int lineType)
        {
            if (lineType == VERT)
            {
                if (GeometryUtil.AreEqual(ls1.X1, ls2.X1, _minTor))
                    return true;

                return false;
            }
            else
            {
                if (GeometryUtil.AreEqual(ls1.Y1, ls2.Y1, _minTor))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Returns the GhostFigure of the selection service's controller registered under the
        /// figure's UniqueName, or the figure itself when no controller is registered; null stays
        /// null. Pin and device geometry in this class is read through it.
        /// </summary>
        private IFigure GetRealFig(IFigure fig)
        {
            if (fig == null) return null;

            ISelectionService ss
                = _design.Presentor.SelectionService;

            IFigure rfig = ss.FigureControllers.ContainsKey(fig.UniqueName)
                ? ss.FigureControllers[fig.UniqueName].GhostFigure
                : fig;

            return rfig;
        }

    }
}
