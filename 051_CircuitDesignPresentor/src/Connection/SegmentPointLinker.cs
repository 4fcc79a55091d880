/*
 * Links one or both ends of a wire segment to pins on schematic parts. Each end becomes either an
 * update of an existing pin or a newly created pin, and the pin and the wire are then
 * cross-registered through glue elements and match ids. Do is the entry point:
 * ExcutePinPairInformation turns the linker info into a PinPairInfo by running a PinPairLinker per
 * end. GetPinPairFromExistPin and GetPinPairFromCreatePin build those linkers by switching on the
 * owner's entity type, and for connectors they locate the attach point geometrically with
 * segment/circle tests and ray shooting. Results go into the WireCreationInfo derived from the
 * link data when there is one, otherwise into the WireUpdateInfo of the existing segment. _poci
 * decides whether owner schematics come from pending creation data or from the design, and _minTor
 * is the tolerance used by every geometric test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex.Document;
using ZenbeNex.Util;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.LogicalSchematic;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Data;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor.Connection
{
    /// <summary>
    /// Apart from _minTor, no field changes after construction. Do reports its results by writing
    /// into the objects it holds: the output fields of the linker info, and the wire creation or
    /// update info.
    /// </summary>
    public class SegmentPointLinker
    {
        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        private readonly SegmentPointLinkerInfo _spli;
        /// <summary>
        /// Optional and may be null. It is only handed to CircuitLinkHelper.GetDeviceByDpliPlugId
        /// to find a jack already linked to a plug.
        /// </summary>
        private readonly List<PinOwnerLinkerInfo> _polis;

        /// <summary>
        /// When non-null and IsCreation is set, owner schematics and figures are read from this
        /// info instead of being looked up in the design. IsInline selects its plug/jack pair in
        /// the connector helpers.
        /// </summary>
        private readonly PinOwnerCreationInfo _poci;
        /// <summary>
        /// A non-null value makes Do glue pins to a wire being created. Null makes it update the
        /// existing segment named in the linker info.
        /// </summary>
        private readonly WireCreationInfo _wci;

        /// <summary>
        /// Tolerance for all point and segment tests in this class, set once to a tenth of the
        /// minimum grid. For example, MinGrid 5 gives 0.5.
        /// </summary>
        private double _minTor;

        /// <summary>
        /// Classification codes returned by LineType and read by OnSameLine.
        /// </summary>
        private const int HORI = 0;
        private const int VERT = 1;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="design"></param>
        /// <param name="cpm"></param>
        /// <param name="lad"></param>
        /// <param name="spli"></param>
        public SegmentPointLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, SegmentPointLinkerInfo spli, List<PinOwnerLinkerInfo> polis = null)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _spli = spli;
            _polis = polis;

            // Both infos are derived once, before Do runs. A null wire creation info is what later
            // selects the existing-segment path.
            _poci = LinkDataGen.GetPinOnwerCreationInfo(lad);
            _wci = LinkDataGen.GetWireCreationInfo(lad, spli.CreateWireKey);         

            _minTor = CircuitAppSettings.MinGrid * 0.1;
        }

        /// <summary>
        /// execute segment point link
        /// </summary>
        public void Do()
        {
            // There is nothing to do unless at least one end of the segment is flagged for
            // linking.
            if (_spli == null) return;
            if (!_spli.LinkOne && !_spli.LinkTwo) return;

            PinPairInfo ppi = ExcutePinPairInformation();

            // If no pin could be resolved for either end, nothing is written, including the output
            // fields.
            if (!ppi.Exist) return;

            // The caller receives the creation results for both ends. These stay null for an end
            // that was resolved to an update of an existing pin.
            _spli.OutPcrFrom = ppi.PcrStartOne;
            _spli.OutPcrTo = ppi.PcrStartTwo;

            if (_wci != null)
            {
                // An end can hold both an update (Pui) and a creation result (Pcr) when a
                // generated pin was also supplied. Both are glued, and AddPinOne keeps the
                // creation id because that block runs second.
                if (ppi.PuiStartOne != null)
                {
                    // The first end is glued to the From segment at its START point, and the
                    // second end is glued to the To segment at END.
                    PinAndWireSchmUpdator(ppi.PuiStartOne.UptSchm, _wci.SegmentSchmFrom, _wci.WireSchm, PointType.START);
                    PinAndWireCvtyUpdator(ppi.PuiStartOne.UptCvty, _wci.WireCvty);
                    _wci.AddPinOne = ppi.PuiStartOne.UptCvty.Id;
                }

                if (ppi.PcrStartOne != null)
                {
                    PinAndWireSchmUpdator(ppi.PcrStartOne.Schm, _wci.SegmentSchmFrom, _wci.WireSchm, PointType.START);
                    PinAndWireCvtyUpdator(ppi.PcrStartOne.Cvty, _wci.WireCvty);
                    // A created pin's id comes from LinkDataGen.GenerateNewId applied to its
                    // creation location, not from an entity id as in the update branch above.
                    _wci.AddPinOne = LinkDataGen.GenerateNewId(ppi.PcrStartOne.Pci.Location, 1000d);
                }

                if (ppi.PuiStartTwo != null)
                {
                    PinAndWireSchmUpdator(ppi.PuiStartTwo.UptSchm, _wci.SegmentSchmTo, _wci.WireSchm, PointType.END);
                    PinAndWireCvtyUpdator(ppi.PuiStartTwo.UptCvty, _wci.WireCvty);
                    _wci.AddPinTwo = ppi.PuiStartTwo.UptCvty.Id;
                }

                if (ppi.PcrStartTwo != null)
                {
                    PinAndWireSchmUpdator(ppi.PcrStartTwo.Schm, _wci.SegmentSchmTo, _wci.WireSchm, PointType.END);
                    PinAndWireCvtyUpdator(ppi.PcrStartTwo.Cvty, _wci.WireCvty);
                    _wci.AddPinTwo = LinkDataGen.GenerateNewId(ppi.PcrStartTwo.Pci.Location, 1000d);
                }
            }
            else
            {
                // The update path needs an existing segment; without one, the resolved pins are
                // left unglued.
                if (_spli.ExistSegment == null) return;

                SchmConn segSchmOld = FindQueries.Schm(_design, _spli.ExistSegment.UniqueName);
                WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, segSchmOld);

                if (wui == null) return;

                // Called before the map lookups below, which are keyed by the old segment's parent
                // id and its own id.
                wui.SegmentSchmUpdator(segSchmOld);

                EntityConn wireCvty = wui.UptWireCvty;
                SchmConn wireSchmNew = wui.UptWireSchmMap[segSchmOld.ParentId];
                SchmConn segSchmNew = wui.UptSegmentSchmMap[segSchmOld.Id];

                // Makes sure a pin-pair slot exists for the new segment. An end that is not linked
                // below keeps null in its slot.
                if (!wui.AddPinMap.ContainsKey(segSchmNew.Id)) wui.AddPinMap.Add(segSchmNew.Id, new Pair<string, string>(null, null));

                if (ppi.PuiStartOne != null)
                {
                    // Both ends are glued to the same updated segment and are told apart only by
                    // START and END.
                    PinAndWireSchmUpdator(ppi.PuiStartOne.UptSchm, segSchmNew, wireSchmNew, PointType.START);
                    PinAndWireCvtyUpdator(ppi.PuiStartOne.UptCvty, wireCvty);
                    wui.AddPinMap[segSchmNew.Id].FirstItem = ppi.PuiStartOne.UptCvty.Id;
                }
                    
                if (ppi.PcrStartOne != null)
                {
                    PinAndWireSchmUpdator(ppi.PcrStartOne.Schm, segSchmNew, wireSchmNew, PointType.START);
                    PinAndWireCvtyUpdator(ppi.PcrStartOne.Cvty, wireCvty);
                    wui.AddPinMap[segSchmNew.Id].FirstItem = LinkDataGen.GenerateNewId(ppi.PcrStartOne.Pci.Location, 1000d);
                }

                if (ppi.PuiStartTwo != null)
                {
                    PinAndWireSchmUpdator(ppi.PuiStartTwo.UptSchm, segSchmNew, wireSchmNew, PointType.END);
                    PinAndWireCvtyUpdator(ppi.PuiStartTwo.UptCvty, wireCvty);
                    wui.AddPinMap[segSchmNew.Id].SecondItem = ppi.PuiStartTwo.UptCvty.Id;
                }

                if (ppi.PcrStartTwo != null)
                {
                    PinAndWireSchmUpdator(ppi.PcrStartTwo.Schm, segSchmNew, wireSchmNew, PointType.END);
                    PinAndWireCvtyUpdator(ppi.PcrStartTwo.Cvty, wireCvty);
                    wui.AddPinMap[segSchmNew.Id].SecondItem = LinkDataGen.GenerateNewId(ppi.PcrStartTwo.Pci.Location, 1000d);
                }
            }
        }

        /// <summary>
        /// update schematic instance by schm of pin and schm of wire
        /// </summary>
        /// <param name="pinSchm"></param>
        /// <param name="segSchm"></param>
        /// <param name="wireSchm"></param>
        /// <param name="pt"></param>
        public void PinAndWireSchmUpdator(SchmConn pinSchm, SchmConn segSchm, SchmConn wireSchm, PointType pt)
        {
            // Does nothing if any argument is missing or the point type is UNKNOWN, so a partially
            // resolved end is skipped without error.
            if (pinSchm == null || segSchm == null || wireSchm == null || pt == PointType.UNKNOWN) return;
            
            // The pin records which segment end it is glued to, and both the segment and its wire
            // record the pin in their match ids.
            pinSchm.AddGlueElement(new GlueElement(segSchm, pt));
            segSchm.AddMatchId(pinSchm);
            wireSchm.AddMatchId(pinSchm);
        }

        /// <summary>
        /// update entity instance by schm of pin and schm of wire
        /// </summary>
        /// <param name="pinCvty"></param>
        /// <param name="wireCvty"></param>
        public void PinAndWireCvtyUpdator(EntityConn pinCvty, EntityConn wireCvty)
        {
            if (pinCvty == null || wireCvty == null) return;
            // Registers the link in both directions at entity level, mirroring what the schematic
            // updater does.
            pinCvty.AddMatchId(wireCvty);
            wireCvty.AddMatchId(pinCvty);
        }

        #region link information

        /// <summary>
        /// Resolves the two ends into a PinPairInfo. The StartOne/StartTwo fields hold each end's
        /// own pin, and the MatchOne/MatchTwo fields hold the pin on the matching connector side
        /// returned by each linker.
        /// </summary>
        private PinPairInfo ExcutePinPairInformation()
        {
            PinPairInfo ppi = new PinPairInfo();

            PinPairLinker ppl1 = null;
            PinPairLinker ppl2 = null;

            // All four candidate linkers are built; any of them may be null when the corresponding
            // input is absent or unsupported.
            PinPairLinker ppl3 = GetPinPairFromExistPin(_spli.LinkPinPair.FirstItem, _spli.PinNamePair.FirstItem);
            PinPairLinker ppl4 = GetPinPairFromExistPin(_spli.LinkPinPair.SecondItem, _spli.PinNamePair.SecondItem);
            PinPairLinker ppl5 = GetPinPairFromCreatePin(_spli.CreatePinOwnerPinOne, _spli.PinNamePair.FirstItem);
            PinPairLinker ppl6 = GetPinPairFromCreatePin(_spli.CreatePinOwnerPinTwo, _spli.PinNamePair.SecondItem);

            // Assignment order sets priority: for each end, a pin to create overrides an existing
            // pin when both are given.
            if (ppl3 != null) ppl1 = ppl3;            
            if (ppl5 != null) ppl1 = ppl5;
            if (ppl4 != null) ppl2 = ppl4;
            if (ppl6 != null) ppl2 = ppl6;

            if (ppl1 != null)
            {
                // Link returns the end's own pin first and the matching pin second. Each item is
                // type-tested, so an item of any other type, or null, leaves the field unset.
                Pair<object, object> ppl1bri = ppl1.Link();

                if (ppl1bri.FirstItem is PinCreationResult) ppi.PcrStartOne = ppl1bri.FirstItem as PinCreationResult;
                if (ppl1bri.FirstItem is PinUpdateInfo) ppi.PuiStartOne = ppl1bri.FirstItem as PinUpdateInfo;

                if (ppl1bri.SecondItem is PinCreationResult) ppi.PcrMatchOne = ppl1bri.SecondItem as PinCreationResult;
                if (ppl1bri.SecondItem is PinUpdateInfo) ppi.PuiMatchOne = ppl1bri.SecondItem as PinUpdateInfo;
            }

            if (ppl2 != null)
            {
                Pair<object, object> ppl2bri = ppl2.Link();

                if (ppl2bri.FirstItem is PinCreationResult) ppi.PcrStartTwo = ppl2bri.FirstItem as PinCreationResult;
                if (ppl2bri.FirstItem is PinUpdateInfo) ppi.PuiStartTwo = ppl2bri.FirstItem as PinUpdateInfo;

                if (ppl2bri.SecondItem is PinCreationResult) ppi.PcrMatchTwo = ppl2bri.SecondItem as PinCreationResult;
                if (ppl2bri.SecondItem is PinUpdateInfo) ppi.PuiMatchTwo = ppl2bri.SecondItem as PinUpdateInfo;
            }

            // Pre-generated pins replace whatever creation result the linkers produced for that
            // end. Any update result for the same end is left in place.
            if (_spli.GeneratedPinOne != null)
            {
                PinCreationResult pcr = LinkDataGen.Pcr(_lad, _spli.GeneratedPinOne);
                ppi.PcrStartOne = pcr;
            }

            if (_spli.GeneratedPinTwo != null)
            {
                PinCreationResult pcr = LinkDataGen.Pcr(_lad, _spli.GeneratedPinTwo);
                ppi.PcrStartTwo = pcr;
            }

            return ppi;
        }

        /// <summary>
        /// Returns null when the pin figure or its schematic, or the owner schematic (the pin's
        /// parent), cannot be found. The same happens when the owner type is not handled below.
        /// </summary>
        private PinPairLinker GetPinPairFromExistPin(IFigure pinFig, string pinName)
        {
            if (pinFig == null) return null;

            SchmConn schmSource = null;

            //pin
            SchmConn schmPin = FindQueries.Schm(_design, pinFig.UniqueName);

            if (schmPin == null)
            {                
                return null;
            }

            //schematic
            schmSource = FindQueries.Schm(_design, schmPin.ParentId);

            if (schmSource == null) return null;

            // The owner figure and the pin figure are both swapped for their ghost versions when
            // the selection service controls them.
            IFigure relationFig = Helper.CircuitFindHelper.FindFigure(_design, schmSource.Id);
            IFigure realFig = GetRealFig(relationFig);
            IFigure realPinFig = GetRealFig(pinFig);

            switch (schmSource.Type)
            {
                // For breaks and plain terminals, the existing pin is simply updated; no matching
                // pin is resolved.
                case EntityType.CIRCUIT_BREAK:
                case EntityType.TERMINAL:
                    {
                        return new PinPairLinker(_design, _cpm, LinkDataGen.Pui(_design, _lad, pinFig, true));
                    }
                case EntityType.COMPOUND_DEVICE://complex
                case EntityType.PLUG:
                case EntityType.JACK:
                    {
                        // An inline connector is treated like a terminal: its existing pin is
                        // updated without a match.
                        if (schmSource.Inline)
                        {
                            return new PinPairLinker(_design, _cpm, LinkDataGen.Pui(_design, _lad, pinFig, true));
                        }

                        //request peek
                        RequestPinNameLinker rpnl = new RequestPinNameLinker(_design, schmSource.Id);
                        // The named pin request is passed on so that a pin created on the device
                        // can take its name.
                        CircuitDesignPackage.Entity.Request.PinRequest pinRequest = rpnl.FindPinRequest(pinName);

                        // The pin figure is used as a circle, and its centre is the point
                        // projected onto the device.
                        ZenbeNex.Kernel.ICircle connCir = realPinFig as ZenbeNex.Kernel.ICircle;
                        var iPoint = new PointD(connCir.CenterX, connCir.CenterY);

                        var pinInfo = DevicePinAttachInfoOnConnector(realFig, iPoint, pinRequest);

                        // When no attach information is found on the device, the link falls back
                        // to updating the pin alone.
                        if (pinInfo == null) return new PinPairLinker(_design, _cpm, LinkDataGen.Pui(_design, _lad, pinFig, true));

                        // The second item of the attach result is a device pin update or creation
                        // result, passed as the matching side. It can still be null when the
                        // device has no pin segment facing the connector.
                        return new PinPairLinker(_design, _cpm, LinkDataGen.Pui(_design, _lad, pinFig, true), pinInfo.SecondItem);
                    }
                case EntityType.TERMINAL_CROSS:
                case EntityType.TERMINAL_ELOC:
                case EntityType.TERMINAL_FLOC:
                    {
                        return new PinPairLinker(_design, _cpm, LinkDataGen.Pui(_design, _lad, pinFig, true));
                    }
                // Any other owner type yields null, so that end is not linked from an existing
                // pin.
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// The pair holds the owner figure that gets the new pin and the point where the pin is
        /// placed.
        /// </summary>
        private PinPairLinker GetPinPairFromCreatePin(Pair<IFigure, PointD> pinInfo, string pinName)
        {
            if (pinInfo == null) return null;

            SchmConn schmSource = null;

            if (_poci != null && _poci.IsCreation)
            {
                // Index 0 means the figure is the main owner being created, and 1 means it is the
                // matching owner. Any other index leaves the source null, and the method returns
                // null.
                int indexMatch = _poci.FindMainSchmKey(pinInfo.FirstItem.UniqueName);
                if (indexMatch == 0)
                {
                    schmSource = _poci.Schm;

                    // An owner being created with a non-empty LibraryId gets no pin from this
                    // path.
                    if (_poci.Entity != null && !string.IsNullOrEmpty(_poci.Entity.LibraryId)) return null;
                }

                if (indexMatch == 1)
                {
                    schmSource = _poci.MatchSchm;

                    if (_poci.MatchEntity != null && !string.IsNullOrEmpty(_poci.MatchEntity.LibraryId)) return null;
                }
            }
            else
            {
                schmSource = FindQueries.Schm(_design, pinInfo.FirstItem.UniqueName);
            }            

            if (schmSource == null) return null;

            //get real figure
            IFigure realFig = GetRealFig(pinInfo.FirstItem);
            PointD firstPoint = pinInfo.SecondItem;

            PinCreationResult pcr = null;

            switch (schmSource.Type)
            {
                case EntityType.CIRCUIT_BREAK:
                    {
                        // The pin direction is derived from the owner's outline at the point,
                        // within tolerance. If no direction can be derived, this end is skipped.
                        var direction = Util.DirectionUtil.GetPinDirectionFromPinOwner(_design, realFig, firstPoint, _minTor);
                        if (direction == Direction.Null) return null;

                        // While owners are being created, the pin is added through the creation
                        // info. Otherwise it is added to the existing owner, named by pinName.
                        if (_poci != null && _poci.IsCreation) pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, firstPoint, direction);
                        else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, realFig.UniqueName, firstPoint, direction, pinName); 
                        
                        return new PinPairLinker(_design, _cpm, pcr);
                    }                    
                case EntityType.COMPOUND_DEVICE://complex
                case EntityType.PLUG:
                case EntityType.JACK:
                    {
                        if (schmSource.Inline)
                        {
                            //inline plug - parent
                            if (schmSource.Type == EntityType.PLUG)
                            {
                                // The point must lie on the plug's pin placement segment. The
                                // returned pair carries the plug direction for this pin and, as
                                // its second item, the pin on the jack side.
                                var pinInfo2 = JackPinAttachInfoOnPlug(realFig, firstPoint, pinName);
                                if (pinInfo2 == null) return null;

                                Direction directionA2 = pinInfo2.FirstItem;

                                if (_poci != null && _poci.IsCreation) pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, firstPoint, directionA2);
                                else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, realFig.UniqueName, firstPoint, directionA2, pinName);

                                return new PinPairLinker(_design, _cpm, pcr, pinInfo2.SecondItem);
                            }

                            //inline jack - parent
                            if (schmSource.Type == EntityType.JACK)
                            {
                                var pinInfo2 = PlugPinAttachInfoOnJack(realFig, firstPoint, pinName);
                                if (pinInfo2 == null) return null;

                                Direction directionA2 = pinInfo2.FirstItem;

                                // While creating, the jack's own pin is added to the matching
                                // owner of the creation info rather than to its main owner.
                                if (_poci != null && _poci.IsCreation)
                                {
                                    PinCreationInfo pci = LinkDataGen.PciToMatch(_poci, firstPoint, directionA2);
                                    pcr = LinkDataGen.Pcr(_design, _cpm, _lad, pci);
                                }
                                else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, realFig.UniqueName, firstPoint, directionA2, pinName);
                                
                                return new PinPairLinker(_design, _cpm, pcr, pinInfo2.SecondItem);
                            }
                        }
                        else
                        {
                            //request peek
                            RequestPinNameLinker rpnl = new RequestPinNameLinker(_design, schmSource.Id);
                            CircuitDesignPackage.Entity.Request.PinRequest pinRequest = rpnl.FindPinRequest(pinName);

                            // For a non-inline connector, the pin request name is used by
                            // DeviceMatchPinInfo if a device pin must be created.
                            var pinInfo2 = DevicePinAttachInfoOnConnector(realFig, firstPoint, pinRequest);
                            if (pinInfo2 == null) return null;

                            if (_poci != null && _poci.IsCreation) pcr = LinkDataGen.PcrToParentCreator(_design, _cpm, _lad, _poci, firstPoint, pinInfo2.FirstItem);
                            else pcr = LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, realFig.UniqueName, firstPoint, pinInfo2.FirstItem, pinName);

                            return new PinPairLinker(_design, _cpm, pcr, pinInfo2.SecondItem);
                        }

                        // Reached only for an inline COMPOUND_DEVICE, which matches neither the
                        // plug nor the jack branch, so the method returns null.
                        break;
                    }
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns null unless p lies on the connector's pin placement segment. Otherwise it
        /// returns the plug direction paired with the device pin found or created for p, which
        /// itself may be null.
        /// </summary>
        private Pair<Direction, object> DevicePinAttachInfoOnConnector(IFigure f, PointD p, PinRequest pinRequest)
        {
            //extract segment
            IFigure f1 = GeometryHelper.ExtractPinPlacementSegmentFromPlug(f);
            SegmentFigure ls = f1 as SegmentFigure;

            PointD firstPoint = new PointD(ls.X1, ls.Y1);
            PointD lastPoint = new PointD(ls.X2, ls.Y2);

            //intersection
            PointD ip1 = PointD.Empty;
            PointD ip2 = PointD.Empty;

            // The segment is tested against a circle of radius _minTor around p. With a tolerance
            // of 0.5, a point 0.3 off the segment intersects, while one 0.7 off is rejected.
            if (!IntersectionAlgorithm.SegmentCircleIntersection(firstPoint, lastPoint, p, _minTor, ref ip1, ref ip2)) return null;

            //direction of plug
            Direction direction = Util.DirectionUtil.GetPlugDirection(f);

            SchmConn plugSchm = null;
            EntityConn plugCvty = null;

            // When the connector is inline and pending creation, its schematic and entity exist
            // only in the creation info, so they are not looked up in the design.
            if (_poci != null && _poci.IsInline)
            {
                plugSchm = _poci.Schm;
                plugCvty = _poci.Cvty;
            }
            else
            {
                plugSchm = FindQueries.Schm(_design, f.UniqueName);
                plugCvty = FindQueries.Cvty(_design, plugSchm);
            }
            
            //jack has already attached on the plug or not. If not, find target point onto the device schm or inline plug schm
            object pinInfo = null; 

            //connected jack
            IFigure jack = Helper.CircuitLinkHelper.GetDeviceByDpliPlugId(_polis, f.UniqueName);
            //has connected jack
            if (jack != null)
            {
                SchmConn jackSchm = FindQueries.Schm(_design, jack.UniqueName);
                EntityConn jackCvty = FindQueries.Cvty(_design, jackSchm);

                //self-connected jack entity
                if (plugCvty.EntityChar == EntityCharacter.JCT && plugCvty.ExistParent && plugCvty.ParentId != jackCvty.Id) pinInfo = null;
                else pinInfo = DeviceMatchPinInfo(jack, p, direction, pinRequest);
            }
            
            // The fallback uses the FPI-layer figure of the plug schematic's parent: the device,
            // or the owner of an inline plug.
            if (pinInfo == null)
            {
                //connect device (device creation - just plug) or inline plug
                IFigure devFpi = Helper.CircuitFindHelper.FindFigure(_design, plugSchm.ParentId, CircuitDesignPackage.CircuitLayerCategory.FPI);
                pinInfo = DeviceMatchPinInfo(devFpi, p, direction, pinRequest);
            }

            // The pin info is either a PinUpdateInfo or a PinCreationResult, or null when the
            // device has no usable pin segment.
            return new Pair<Direction, object>(direction, pinInfo);            
        }

        /// <summary>
        /// Casts a ray from p, against the connector's direction, onto the device's first pin
        /// segment on that side. An existing pin containing the hit point is reused. Otherwise a
        /// pin is created there, named from the request when it has a name. If the device has no
        /// pin segments on that side, null is returned.
        /// </summary>
        private object DeviceMatchPinInfo(IFigure devFig, PointD p, Direction direct, PinRequest pinRequest)
        {
            if (devFig == null) return null;

            IFigure fig = GetRealFig(devFig);
            // The schematic is looked up from the ghost figure's name, and its child pins are
            // searched below.
            SchmConn devSchm = FindQueries.Schm(_design, fig.UniqueName);
            List<IFigure> segmentsOfDevies = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(fig, direct);
            if (segmentsOfDevies.Count == 0) return null;
            Direction reverseCurrDirection = DirectionUtil.ReverseDirection(direct);
            // The ray is shot against the connector direction. For example, a connector facing
            // right shoots left from p onto the device's first pin segment on that side.
            PointD cp = GeometryHelper.ShootingRayToSegment(p, segmentsOfDevies.First(), reverseCurrDirection);
            if (cp.IsEmpty) return null;

            // Child pins are checked in key order, and the first one whose PAI figure contains the
            // hit point is reused. Children with no figure are skipped.
            foreach (string key in devSchm.ChildIds.Keys)
            {
                IFigure currTex = Helper.CircuitFindHelper.FindFigure(_design, key, CircuitDesignPackage.CircuitLayerCategory.PAI);
                IFigure realTex = GetRealFig(currTex);
                if (realTex == null) continue;

                if (Helper.CircuitCheckHelper.IsPointInPinFigure(_design, realTex, cp))
                {
                    return LinkDataGen.Pui(_design, _lad, currTex, false);
                }
            }

            // With no request, or a request without a name, the created pin receives an empty
            // name.
            string defTreePinName = "";
            if (pinRequest != null && !string.IsNullOrEmpty(pinRequest.Name)) defTreePinName = pinRequest.Name;
            // The new pin is placed at the hit point on the device schematic, facing the connector
            // direction rather than the reversed ray direction.
            return LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, devSchm.Id, cp, direct, defTreePinName, false);
        }

        /// <summary>
        /// use to get attaching point from connector inline plug or inline jack
        /// use p project to connector, and find the originial direction
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        /// <param name="pinName"></param>
        /// <returns></returns>
        private Pair<Direction, object> JackPinAttachInfoOnPlug(IFigure f, PointD p, string pinName)
        {
            SchmConn plugSchm = null;
            IFigure plugFpi = null;

            SchmConn jackSchm = null;
            IFigure jackFpi = null;

            // In the inline creation case, the plug and the jack both come from the creation info.
            if (_poci != null && _poci.IsInline)
            {
                plugSchm = _poci.Schm;
                plugFpi = _poci.Figure;

                jackSchm = _poci.MatchSchm;
                jackFpi = _poci.MatchFigure;
            }
            else
            {
                jackSchm = FindQueries.Schm(_design, f.UniqueName);
                jackFpi = f;
                // The figure is looked up as the jack. If that schematic is not inline, no attach
                // information is produced.
                if (!jackSchm.Inline) return null;

                // The first match id of the jack schematic is taken as its plug, and the plug's
                // TIE-layer figure, swapped for its ghost, supplies the geometry.
                plugSchm = FindQueries.Schm(_design, jackSchm.MatchIds.Keys.First());
                IFigure r = Helper.CircuitFindHelper.FindFigure(_design, plugSchm.Id, CircuitDesignPackage.CircuitLayerCategory.TIE);
                plugFpi = GetRealFig(r);
            }

            //get all segment of pin point
            IFigure plugSeg = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFpi);
            LineSegment lsA = plugSeg as LineSegment;

            PointD firstPoint = new PointD(lsA.X1, lsA.Y1);
            PointD lastPoint = new PointD(lsA.X2, lsA.Y2);

            PointD ip1 = PointD.Empty;
            PointD ip2 = PointD.Empty;

            // p must lie within _minTor of the plug's pin placement segment; otherwise null is
            // returned.
            if (!IntersectionAlgorithm.SegmentCircleIntersection(firstPoint, lastPoint, p, _minTor, ref ip1, ref ip2)) return null;

            //get plug direction
            Direction directionA = Util.DirectionUtil.GetPlugDirection(plugFpi);
            // The jack faces the opposite way from the plug, so its pin segments are taken on the
            // reversed side and the ray from p travels in that reversed direction.
            Direction directionB = Util.DirectionUtil.ReverseDirection(directionA);

            List<IFigure> jackSegs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(jackFpi, directionB);
            if (jackSegs.Count == 0) return null;

            PointD pp = GeometryHelper.ShootingRayToSegment(p, jackSegs.First(), directionB);
            if (pp.IsEmpty) return null;

            // While creating, the jack pin is built through the matching owner's creation info.
            // Otherwise it is added to the existing jack schematic under pinName.
            if (_poci != null && _poci.IsCreation)
            {
                PinCreationInfo pci = LinkDataGen.PciToMatch(_poci, pp, directionB);
                return new Pair<Direction, object>(directionA, (object)LinkDataGen.Pcr(_design, _cpm, _lad, pci));
            }

            // The plug direction is returned for the caller's own pin, while the jack pin uses the
            // reversed direction.
            return new Pair<Direction, object>(directionA, (object)LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, jackSchm.Id, pp, directionB, pinName));
        }

        private Pair<Direction, object> PlugPinAttachInfoOnJack(IFigure f, PointD p, string pinName)
        {
            SchmConn plugSchm = null;
            IFigure plugFpi = null;

            SchmConn jackSchm = null;
            IFigure jackFpi = null;

            if (_poci != null && _poci.IsInline)
            {
                plugSchm = _poci.Schm;
                plugFpi = _poci.Figure;

                jackSchm = _poci.MatchSchm;
                jackFpi = _poci.MatchFigure;
            }
            else
            {
                jackSchm = FindQueries.Schm(_design, f.UniqueName);
                jackFpi = f;
                if (!jackSchm.Inline) return null;

                plugSchm = FindQueries.Schm(_design, jackSchm.MatchIds.Keys.First());
                IFigure p1 = Helper.CircuitFindHelper.FindFigure(_design, plugSchm.Id, CircuitDesignPackage.CircuitLayerCategory.TIE);
                plugFpi = GetRealFig(p1);
            }

            //direction of plug
            Direction directionA = Util.DirectionUtil.GetPlugDirection(plugFpi);
            Direction directionB = Util.DirectionUtil.ReverseDirection(directionA);

            // Jack pin segments are read from f itself on the side opposite the plug. Only the
            // first one is tested against p.
            List<IFigure> jackSegs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(f, directionB);
            if (jackSegs.Count == 0) return null;

            LineSegment ls = jackSegs[0] as LineSegment;

            PointD firstPoint = new PointD(ls.X1, ls.Y1);
            PointD lastPoint = new PointD(ls.X2, ls.Y2);

            PointD ip1 = PointD.Empty;
            PointD ip2 = PointD.Empty;

            // p must lie within _minTor of that first jack segment; otherwise null is returned.
            if (!IntersectionAlgorithm.SegmentCircleIntersection(firstPoint, lastPoint, p, _minTor, ref ip1, ref ip2)) return null;

            //get all segment of pin point
            IFigure plugSeg = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFpi);
            // The plug's placement segment is fitted to a plug edge using the plug's fit box. The
            // ray from p then travels in the plug direction onto that edge to place the plug pin.
            Rectangle2D plugFpfBox = plugFpi.FitBox as Rectangle2D;
            IFigure segementEdge = GeometryHelper.FitPlugEdge(plugSeg, directionA, plugFpfBox);
            PointD pp = GeometryHelper.ShootingRayToSegment(p, segementEdge, directionA);
            if (pp.IsEmpty) return null;

            // While creating, the plug pin is built from the main owner's creation info, unlike
            // the jack variant, which uses the matching owner.
            if (_poci != null && _poci.IsCreation)
            {
                PinCreationInfo pci = LinkDataGen.Pci(_poci, pp, directionA);
                return new Pair<Direction, object>(directionB, (object)LinkDataGen.Pcr(_design, _cpm, _lad, pci));
            }

            // The reversed direction is returned for the caller's jack pin, while the plug pin
            // uses the plug direction.
            return new Pair<Direction, object>(directionB, (object)LinkDataGen.PcrToParentUpdator(_design, _cpm, _lad, plugSchm.Id, pp, directionA, pinName));
        }

        #endregion

        #region help

        /// <summary>
        /// A segment counts as horizontal only if its Y spread is under tolerance and its X spread
        /// is over it. For example, (0,0)-(10,0.01) with tolerance 0.5 is HORI, and a zero-length
        /// segment falls through to VERT.
        /// </summary>
        private int LineType(ILineSegment ls)
        {
            double detX = Math.Abs(ls.X2 - ls.X1);
            double detY = Math.Abs(ls.Y2 - ls.Y1);

            if (detY < _minTor && detX > _minTor) return HORI; //horizontal
            return VERT; //vertical
        }

        /// <summary>
        /// Only the first endpoints are compared: X for vertical lines and Y for horizontal ones,
        /// within tolerance. This tests collinearity, not overlap.
        /// </summary>
        private bool OnSameLine(ILineSegment ls1, ILineSegment ls2, int lineType)
        {
            if (lineType == VERT)
            {
                if (GeometryUtil.AreEqual(ls1.X1, ls2.X1, _minTor)) return true;
                else return false;
            }
            else
            {
                if (GeometryUtil.AreEqual(ls1.Y1, ls2.Y1, _minTor)) return true;
                else return false;
            }
        }

        /// <summary>
        /// Null passes through. A figure with a controller in the selection service is replaced by
        /// that controller's GhostFigure; any other figure is returned unchanged.
        /// </summary>
        private IFigure GetRealFig(IFigure fig)
        {
            if (fig == null) return null;
            var service = _design.Presentor.SelectionService;
            var target = service.FigureControllers.ContainsKey(fig.UniqueName) ? service.FigureControllers[fig.UniqueName].GhostFigure : fig;
            return target;
        }

        #endregion
    }
}
