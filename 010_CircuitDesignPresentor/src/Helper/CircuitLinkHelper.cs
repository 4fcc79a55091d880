/*
 * Static helpers that record and resolve links between device figures, their plugs, pins and wire
 * segments. AddDeviceAndPlugLinkerActions gathers plug figures per device, keyed by the device's
 * unique name, and GetDpliByPlugId and GetDeviceByDpliPlugId search such entries by plug id. The
 * pin-and-wire methods read the hit segments, segment end points and end pins from an
 * EdgeCollisionChecker. For each segment id they build or update a SegmentPointLinkerInfo that
 * holds either a found pin owner or an owner figure and point where a pin is still to be created.
 * The closed-loop checks and ShowPinMapper then work on those entries, the latter settling pending
 * pins through a pin-selector dialog or dropping them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;

using Lemonade.Mathmatics;
using ZenbeNex;

using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Collision;
using System.Windows.Forms;

using Lemonade;
using LocalizationPackage;

namespace CircuitDesignPresentor.Helper {
    public class CircuitLinkHelper {

        /// <summary>
        /// Returns the first entry, in list order, whose LinkPlugs contains plugId. Entries with
        /// null LinkPlugs are skipped, and a null list or no match gives null.
        /// </summary>
        public static CircuitDesignPackage.Data.PinOwnerLinkerInfo GetDpliByPlugId(List<CircuitDesignPackage.Data.PinOwnerLinkerInfo> dplis, string plugId) {
            if(dplis == null)
                return null;

            foreach(CircuitDesignPackage.Data.PinOwnerLinkerInfo dpli in dplis) {
                if(dpli.LinkPlugs == null) {
                    continue;
                }
                if(!dpli.LinkPlugs.ContainsKey(plugId)) {
                    continue;
                }

                return dpli;
            }

            return null;
        }

        /// <summary>
        /// Runs the same search as GetDpliByPlugId but returns the matching entry's Device, so a
        /// null result can mean either no match or a match whose Device is null.
        /// </summary>
        public static ZenbeNex.IFigure GetDeviceByDpliPlugId(List<CircuitDesignPackage.Data.PinOwnerLinkerInfo> dplis, string plugId) {
            if(dplis == null)
                return null;

            foreach(CircuitDesignPackage.Data.PinOwnerLinkerInfo dpli in dplis) {
                if(dpli.LinkPlugs == null) {
                    continue;
                }
                if(!dpli.LinkPlugs.ContainsKey(plugId)) {
                    continue;
                }

                return dpli.Device;
            }

            return null;
        }

        /// <summary>
        /// Merges connFigs into the entry for devFig under devFig.UniqueName, creating that entry
        /// on the first call for a device, so repeated calls for one device pile up through
        /// AddPlug. A null devFig or an empty connFigs leaves the map untouched; connFigs itself
        /// must not be null, since Count is read first.
        /// </summary>
        public static void AddDeviceAndPlugLinkerActions(CircuitDesignPackage.Document.ICircuitDesign design ,Dictionary<string, CircuitDesignPackage.Data.PinOwnerLinkerInfo> dplis, ZenbeNex.IFigure devFig, List<ZenbeNex.IFigure> connFigs, bool linkInfo = true) {
            if(devFig == null)
                return;
            if(connFigs.Count == 0)
                return;

            if(!dplis.ContainsKey(devFig.UniqueName)) {
                CircuitDesignPackage.Data.PinOwnerLinkerInfo dp = new CircuitDesignPackage.Data.PinOwnerLinkerInfo();
                dp.Device = devFig;
                dp.AddPlug(connFigs, linkInfo);
                dplis.Add(devFig.UniqueName, dp);
            }
            else {
                CircuitDesignPackage.Data.PinOwnerLinkerInfo dp = dplis[devFig.UniqueName];
                dp.AddPlug(connFigs, linkInfo);
            }
        }

        /// <summary>
        /// Builds a fresh segment map for a single owner figure; the assignment to ecc compiles
        /// only because PinOwnerCollisionChecker is an EdgeCollisionChecker.
        /// </summary>
        public static Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> GetPinAndWireLinkerActions(CircuitDesignPackage.Document.ICircuitDesign design, PinOwnerCollisionChecker pocc, ZenbeNex.IFigure ownerFig) {
            Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> splim = new Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo>();

            EdgeCollisionChecker ecc = pocc;

            Dictionary<string, IFigure> ownerFigMap = new Dictionary<string, IFigure>();
            // End points are resolved to their owner through this map by EdgeInfo.OwnerFigureId,
            // so an end point whose owner id is not a key here makes the indexer throw
            // KeyNotFoundException.
            ownerFigMap.Add(ownerFig.UniqueName, ownerFig);

            AddPinAndWireLinkerActions(design, splim, ecc, ownerFigMap);

            return splim;
        }

        /// <summary>
        /// Single-owner overload that adds into the caller's splim, so results from several
        /// checkers can be collected in one map.
        /// </summary>
        public static void AddPinAndWireLinkerActions(CircuitDesignPackage.Document.ICircuitDesign design,
            Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> splim, EdgeCollisionChecker ecc, IFigure ownerFig) {
            Dictionary<string, IFigure> ownerFigMap = new Dictionary<string, IFigure>();
            ownerFigMap.Add(ownerFig.UniqueName, ownerFig);

            AddPinAndWireLinkerActions(design, splim, ecc, ownerFigMap);
        }

        public static void AddPinAndWireLinkerActions(CircuitDesignPackage.Document.ICircuitDesign design,
            Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> splim,
            EdgeCollisionChecker ecc,
            Dictionary<string, IFigure> ownerFigMap) {
            // Each hit segment is keyed by its segment id; when the checker has no end points or
            // end pins for that id, both sides stay null and nothing is recorded for them.
            foreach(KeyValuePair<string, ZenbeNex.IFigure> pair in ecc.HitSegments) {
                CircuitDesignPackage.Data.EdgePoint endPoint1 = null, endPoint2 = null;
                if(ecc.SegmentEndPoints.ContainsKey(pair.Key)) {
                    endPoint1 = ecc.SegmentEndPoints[pair.Key].FirstItem;
                    endPoint2 = ecc.SegmentEndPoints[pair.Key].SecondItem;
                }

                ZenbeNex.IFigure pinOwner1 = null, pinOwner2 = null;
                if(ecc.SegmentEndPins.ContainsKey(pair.Key)) {
                    pinOwner1 = ecc.SegmentEndPins[pair.Key].FirstItem;
                    pinOwner2 = ecc.SegmentEndPins[pair.Key].SecondItem;
                }

                // An existing entry is updated rather than replaced. Example: on a first pass end
                // 1 has no pin, so CreatePinOwnerPinOne becomes (owner, point); on a later pass a
                // pin is found there, so LinkPinPair.FirstItem is set and the pending point is
                // cleared.
                if(splim.ContainsKey(pair.Key)) {
                    CircuitDesignPackage.Data.SegmentPointLinkerInfo spli = splim[pair.Key];
                    // A pending point is only added when no pin is found now and none was linked
                    // before, so an earlier link is never downgraded to a pending creation.
                    if(pinOwner1 == null && spli.LinkPinPair.FirstItem == null && endPoint1 != null && endPoint1.IsExist){
                        var owner = ownerFigMap[endPoint1.EdgeInfo.OwnerFigureId];
                        spli.CreatePinOwnerPinOne = new Pair<IFigure, PointD>(owner, endPoint1.Point);
                    }
                    if(pinOwner2 == null && spli.LinkPinPair.SecondItem == null && endPoint2 != null && endPoint2.IsExist) {
                        var owner = ownerFigMap[endPoint2.EdgeInfo.OwnerFigureId];
                        spli.CreatePinOwnerPinTwo = new Pair<IFigure, PointD>(owner, endPoint2.Point);
                    }
                    // A found pin always wins over a pending point for the same side.
                    if(pinOwner1 != null) {
                        spli.LinkPinPair.FirstItem = pinOwner1;
                        spli.CreatePinOwnerPinOne = null;
                    }
                    if(pinOwner2 != null) {
                        spli.LinkPinPair.SecondItem = pinOwner2;
                        spli.CreatePinOwnerPinTwo = null;
                    }
                }
                else {
                    // New entry: each side gets either the found pin owner or, if the end point
                    // exists, a pending (owner, point) pair; a side with neither stays null in
                    // both.
                    Pair<IFigure, IFigure> linkPinPair = new Pair<IFigure, IFigure>();
                    Pair<IFigure, PointD> point1 = null, point2 = null;
                    if(pinOwner1 == null && endPoint1 != null && endPoint1.IsExist) {
                        var owner = ownerFigMap[endPoint1.EdgeInfo.OwnerFigureId];
                        point1 = new Pair<IFigure, PointD>(owner, endPoint1.Point);
                    }
                    if(pinOwner2 == null && endPoint2 != null && endPoint2.IsExist) {
                        var owner = ownerFigMap[endPoint2.EdgeInfo.OwnerFigureId];
                        point2 = new Pair<IFigure, PointD>(owner, endPoint2.Point);
                    }
                    if(pinOwner1 != null)
                        linkPinPair.FirstItem = pinOwner1;
                    if(pinOwner2 != null)
                        linkPinPair.SecondItem = pinOwner2;

                    // pair.Value is the hit segment figure itself, stored with the entry.
                    CircuitDesignPackage.Data.SegmentPointLinkerInfo spli = new CircuitDesignPackage.Data.SegmentPointLinkerInfo(linkPinPair, point1, point2, pair.Value);
                    splim.Add(pair.Key, spli);
                }
            }
        }

        /// <summary>
        /// True only when the wire's share connectivity has a usage item for the given pin
        /// schematic id; empty ids or a failed lookup give false.
        /// </summary>
        public static bool IsClosedLoopWireByShareConnection(CircuitDesignPackage.Document.ICircuitDesign design, string wireEntId, string pinSchmId) {
            if(string.IsNullOrEmpty(wireEntId))
                return false;
            if(string.IsNullOrEmpty(pinSchmId))
                return false;

            var conductorShareConn = FindQueries.ShareConnectivity(design, wireEntId);
            if(conductorShareConn == null)
                return false;
            var connItem = conductorShareConn.FindConductorConnUsageItem(pinSchmId);
            if(connItem == null)
                return false;
            return true;
        }

        public static bool IsClosedLoopWireBySegmentPoint(CircuitDesignPackage.Document.ICircuitDesign design, Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> splis,
            CircuitDesignPackage.Data.SegmentPointLinkerInfo comparator) {
            // Pending creation points are compared within a tenth of the horizontal grid step; a
            // grid step of 10 gives a tolerance of 1.0.
            double tolorance = design.Sheet.GridStepX * 0.1;

            if(string.IsNullOrEmpty(comparator.SegmentId))
                return false;

            var segmentConn = FindQueries.Schm(design, comparator.SegmentId);
            if(segmentConn == null)
                return false;
            // A segment that has a parent is checked against the parent's connectivity, so
            // MatchIds below come from the parent.
            if(segmentConn.ExistParent) {
                segmentConn = FindQueries.Schm(design, segmentConn.ParentId);
                if(segmentConn == null)
                    return false;
            }

            var linPair = comparator.LinkPinPair;
            var createPinOwnerPinOne = comparator.CreatePinOwnerPinOne;
            var createPinOwnerTwo = comparator.CreatePinOwnerPinTwo;

            // First test: a pin owner already linked at either end is listed in the segment
            // connectivity's MatchIds.
            if(linPair.FirstItem != null){
                string key = linPair.FirstItem.UniqueName;
                if(segmentConn.MatchIds.ContainsKey(key))
                    return true;
            }
            if(linPair.SecondItem != null){
                string key = linPair.SecondItem.UniqueName;
                if(segmentConn.MatchIds.ContainsKey(key))
                    return true;
            }

            // Second test over the other entries, skipping the comparator's own key: a match is
            // any pin owner with the same unique name on either side, or any pending creation
            // point lying within tolerance of one of the comparator's pending points. Comparator
            // points whose IsExist is false take no part.
            bool findFlag = false;
            foreach(var item in splis) {
                if(item.Key.Equals(comparator.SegmentId))
                    continue;

                if(item.Value.LinkPinPair.FirstItem != null) {
                    string key = item.Value.LinkPinPair.FirstItem.UniqueName;
                    if(linPair.FirstItem != null && linPair.FirstItem.UniqueName.Equals(key))
                        findFlag=true;
                    if(linPair.SecondItem != null && linPair.SecondItem.UniqueName.Equals(key))
                        findFlag = true;
                }
                if(item.Value.LinkPinPair.SecondItem != null) {
                    string key = item.Value.LinkPinPair.SecondItem.UniqueName;
                    if(linPair.FirstItem!= null && linPair.FirstItem.UniqueName.Equals(key))
                        findFlag = true;
                    if(linPair.SecondItem != null && linPair.SecondItem.UniqueName.Equals(key))
                        findFlag = true;
                }
                if(item.Value.CreatePinOwnerPinOne != null) {
                    PointD p = item.Value.CreatePinOwnerPinOne.SecondItem;
                    if(createPinOwnerPinOne != null && createPinOwnerPinOne.SecondItem.IsExist && ZenbeNex.Util.GeometryUtil.AreEqual(createPinOwnerPinOne.SecondItem, p, tolorance))
                        findFlag = true;
                    if(createPinOwnerTwo != null && createPinOwnerTwo.SecondItem.IsExist && ZenbeNex.Util.GeometryUtil.AreEqual(createPinOwnerTwo.SecondItem, p, tolorance))
                        findFlag = true;
                }
                if(item.Value.CreatePinOwnerPinTwo != null) {
                    PointD p = item.Value.CreatePinOwnerPinTwo.SecondItem;
                    if(createPinOwnerPinOne != null && createPinOwnerPinOne.SecondItem.IsExist && ZenbeNex.Util.GeometryUtil.AreEqual(createPinOwnerPinOne.SecondItem, p, tolorance))
                        findFlag = true;
                    if(createPinOwnerTwo != null && createPinOwnerTwo.SecondItem.IsExist && ZenbeNex.Util.GeometryUtil.AreEqual(createPinOwnerTwo.SecondItem, p, tolorance))
                        findFlag = true;
                }
                // The flag is only ever set, so the first matching entry ends the search with
                // true.
                if(findFlag) {
                    return true;
                }
            }

            return false;
        }

        public static void ShowPinMapper(CircuitDesignPackage.Document.ICircuitDesign design, CircuitDesignPackage.Data.SegmentPointLinkerInfo spli){
            // Groups pending pin creations by connectivity id; each Triple holds how many pins are
            // wanted and whether side one and side two asked for them.
            Dictionary<string, Lemonade.Triple<int, bool, bool>> map = new Dictionary<string, Triple<int, bool, bool>>();

            if(spli.CreatePinOwnerPinOne != null) {
                var item1Id = spli.CreatePinOwnerPinOne.FirstItem.UniqueName;
                var item1Schm = FindQueries.Schm(design, item1Id);
                if(item1Schm == null)
                    return;
                var item1Cvty = FindQueries.Cvty(design, item1Schm);
                if(item1Cvty == null)
                    return;

                if(map.ContainsKey(item1Cvty.Id)) {
                    map[item1Cvty.Id].FirstItem += 1;
                    map[item1Cvty.Id].SecondItem = true;
                }
                else {
                    map.Add(item1Cvty.Id, new Triple<int,bool, bool>(1, true, false));
                }
            }

            if(spli.CreatePinOwnerPinTwo != null) {
                var item2Id = spli.CreatePinOwnerPinTwo.FirstItem.UniqueName;
                var item2Schm = FindQueries.Schm(design, item2Id);
                // Any failed lookup returns at once, leaving the entry's pending points as they
                // are and showing no dialog.
                if(item2Schm == null)
                    return;
                var item2Cvty = FindQueries.Cvty(design, item2Schm);
                if(item2Cvty == null)
                    return;

                // When both pending owners share one connectivity, the entry becomes (2, true,
                // true), so one dialog asks for two pins.
                if(map.ContainsKey(item2Cvty.Id)) {
                    map[item2Cvty.Id].FirstItem += 1;
                    map[item2Cvty.Id].ThirdItem = true;
                }
                else {
                    map.Add(item2Cvty.Id, new Triple<int,bool, bool>(1, false, true));
                }
            }

            foreach(var item in map) {
                var num = item.Value.FirstItem;
                var bool1 = item.Value.SecondItem;
                var bool2 = item.Value.ThirdItem;

                // A failed lookup here also returns, so later map entries are not handled.
                var cvty = FindQueries.Cvty(design, item.Key);
                if(cvty == null)
                    return;
                var ent = FindQueries.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(design, cvty);
                if(ent == null)
                    return;

                // Entries with no library id get no dialog. The warning path drops the pending
                // pins only when the inline-connector and library checks both pass, and then goes
                // on to the other entries.
                if(string.IsNullOrEmpty(ent.LibraryId)) {
                    if(BoolQueries.InlineConnector(ent, cvty)){
                        string caption = design.App.Localizer.GetCaption(MenuStrings.mapping_box_warn);
                        CircuitDesignPackage.Entity.EntityPack foundEnt = null;
                        if(LibraryCheckHelper.IsMatchObjConnectedLibrary(design, cvty, out foundEnt)) {
                            if(bool1)
                                spli.CreatePinOwnerPinOne = null;
                            if(bool2)
                                spli.CreatePinOwnerPinTwo = null;
                            // The warning text shown in the output carries the entity name in
                            // brackets.
                            caption = caption + "(" + ent.Name + ")";
                            design.App.AppendOutputTxt(caption);
                            continue;
                        }
                    }
                }
                else {
                    // The dialog is told how many pins to pick, taken from the count built above.
                    Gui.Etc.FrmPinSelector fps = new Gui.Etc.FrmPinSelector(design, cvty, num);
                    // When the dialog reports it cannot run, the pending points for the sides of
                    // this connectivity are dropped without showing it.
                    if(!fps.Excuteable(false)) {
                        if(bool1)
                            spli.CreatePinOwnerPinOne = null;
                        if(bool2)
                            spli.CreatePinOwnerPinTwo = null;
                        continue;
                    }

                    fps.ShowDialog();
                    // On confirmation side one takes the first selected pin and side two the last,
                    // so with two pending sides and two picks each side gets its own name; the
                    // pending points themselves are kept.
                    if(fps._canCreate) {
                        if(bool1)
                            spli.PinNamePair.FirstItem = fps._selPins.First();
                        if(bool2)
                            spli.PinNamePair.SecondItem = fps._selPins.Last();
                    }
                    else {
                        // Closing the dialog without confirming drops the pending points for the
                        // sides that asked.
                        if(bool1)
                            spli.CreatePinOwnerPinOne = null;
                        if(bool2)
                            spli.CreatePinOwnerPinTwo = null;
                    }
                }
            }
        }
    }
}
