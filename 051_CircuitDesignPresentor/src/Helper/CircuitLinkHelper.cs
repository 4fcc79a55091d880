using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
// using ZenbeNex.Figures; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Collision;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Helper
{
    public class CircuitLinkHelper
    {
        /// <summary>
        /// Returns the first info whose LinkPlugs contains plugId, or null. If a plug is linked in
        /// more than one info, the list order decides which one is returned.
        /// </summary>
        public static PinOwnerLinkerInfo GetDpliByPlugId(List<PinOwnerLinkerInfo> dplis, string plugId)
        {
            if (dplis == null) return null;

            foreach (var dpli in dplis)
            {
                if (dpli.LinkPlugs == null) continue;
                if (!dpli.LinkPlugs.ContainsKey(plugId)) continue;
                return dpli;
            }

            return null;
        }

        public static IFigure GetDeviceByDpliPlugId(List<PinOwnerLinkerInfo> dplis, string plugId)
        {
            if (dplis == null) return null;

            foreach (var dpli in dplis)
            {
                if (dpli.LinkPlugs == null) continue;
                if (!dpli.LinkPlugs.ContainsKey(plugId)) continue;
                return dpli.Device;
            }

            return null;
        }

        /// <summary>
        /// Merges connFigs into the info stored under the device's UniqueName and creates that info
        /// the first time. A null device or an empty list changes nothing. A null connFigs throws.
        /// </summary>
        public static void AddDeviceAndPlugLinkerActions(ICircuitDesign design, Dictionary<string, PinOwnerLinkerInfo> dplis, IFigure devFig, List<IFigure> connFigs, bool linkInfo = true)
        {
            if (devFig == null) return;
            if (connFigs.Count == 0) return;
            if (!dplis.ContainsKey(devFig.UniqueName))
            {
                PinOwnerLinkerInfo newItem = new PinOwnerLinkerInfo();
                newItem.Device = devFig;
                newItem.AddPlug(connFigs, linkInfo);
                dplis.Add(devFig.UniqueName, newItem);
            }
            else
            {
                PinOwnerLinkerInfo dpl = dplis[devFig.UniqueName];
                dpl.AddPlug(connFigs, linkInfo);
            }
        }

        /// <summary>
        /// Same as AddDeviceAndPlugLinkerActions, but the owner is a plug figure. It shares the
        /// same map, so one UniqueName key holds one info whether the owner is a device or a plug.
        /// </summary>
        public static void AddPlugAndPlugLinkerActions(ICircuitDesign design, Dictionary<string, PinOwnerLinkerInfo> dplis, IFigure plugFig, List<IFigure> connFigs, bool linkInfo = true)
        {
            if (plugFig == null) return;
            if (connFigs.Count == 0) return;
            if (!dplis.ContainsKey(plugFig.UniqueName))
            {
                PinOwnerLinkerInfo newItem = new PinOwnerLinkerInfo();
                newItem.Device = plugFig;
                newItem.AddPlug(connFigs, linkInfo);
                dplis.Add(plugFig.UniqueName, newItem);
            }
            else
            {
                PinOwnerLinkerInfo dpl = dplis[plugFig.UniqueName];
                dpl.AddPlug(connFigs, linkInfo);
            }
        }

        /// <summary>
        /// Runs the pin/wire link pass for a single owner figure and returns a new map of the
        /// results. The PinOwnerCollisionChecker is used through its EdgeCollisionChecker base.
        /// </summary>
        public static Dictionary<string, SegmentPointLinkerInfo> GetPinAndWireLinkerActions(ICircuitDesign design, PinOwnerCollisionChecker pocc, IFigure ownerFig)
        {
            Dictionary<string, SegmentPointLinkerInfo> splim = new Dictionary<string, SegmentPointLinkerInfo>();
            EdgeCollisionChecker ecc = pocc;
            Dictionary<string, IFigure> ownerFigMap = new Dictionary<string, IFigure>();
            ownerFigMap.Add(ownerFig.UniqueName, ownerFig);
            CircuitLinkHelper.AddPinAndWireLinkerActions(design, splim, ecc, ownerFigMap);
            return splim;
        }

        public static void AddPinAndWireLinkerActions(ICircuitDesign design, Dictionary<string, SegmentPointLinkerInfo> splim, EdgeCollisionChecker ecc, IFigure ownerFig)
        {
            Dictionary<string, IFigure> ownerFigMap = new Dictionary<string, IFigure>();
            ownerFigMap.Add(ownerFig.UniqueName, ownerFig);
            CircuitLinkHelper.AddPinAndWireLinkerActions(design, splim, ecc, ownerFigMap);
        }

        /// <summary>
        /// Builds or updates one SegmentPointLinkerInfo per hit segment. A segment end that hit a
        /// pin links that pin; an end that hit only an owner's edge records the owner and point so
        /// a pin can be created there later.
        /// </summary>
        public static void AddPinAndWireLinkerActions(ICircuitDesign design, Dictionary<string, SegmentPointLinkerInfo> splim, EdgeCollisionChecker ecc, Dictionary<string, IFigure> ownerFigMap)
        {
            foreach (KeyValuePair<string, IFigure> segItem in ecc.HitSegments)
            {
                EdgePoint edpFirst = null;
                EdgePoint edpSecond = null;
                IFigure pinFirst = null;
                IFigure pinSecond = null;
                if (ecc.SegmentEndPoints.ContainsKey(segItem.Key))
                {
                    edpFirst = ecc.SegmentEndPoints[segItem.Key].FirstItem;
                    edpSecond = ecc.SegmentEndPoints[segItem.Key].SecondItem;
                }

                if (ecc.SegmentEndPins.ContainsKey(segItem.Key))
                {
                    pinFirst = ecc.SegmentEndPins[segItem.Key].FirstItem;
                    pinSecond = ecc.SegmentEndPins[segItem.Key].SecondItem;
                }

                // A segment that is already in splim is updated in place. A found pin always wins,
                // and a new pin to create at an end is kept only where no pin is linked there.
                if (splim.ContainsKey(segItem.Key))
                {
                    SegmentPointLinkerInfo spli = splim[segItem.Key];
                    if (pinFirst == null && spli.LinkPinPair.FirstItem == null && edpFirst != null && edpFirst.IsExist)
                    {
                        // Throws KeyNotFoundException if the edge's OwnerFigureId is not a key in
                        // ownerFigMap, so the map must hold every owner the checker was run
                        // against.
                        IFigure edpFirstOwnerFig = ownerFigMap[edpFirst.EdgeInfo.OwnerFigureId];
                        spli.CreatePinOwnerPinOne = new Pair<IFigure, PointD>(edpFirstOwnerFig, edpFirst.Point);
                    }

                    if (pinSecond == null && spli.LinkPinPair.SecondItem == null && edpSecond != null && edpSecond.IsExist)
                    {
                        IFigure edpSecondOwnerFig = ownerFigMap[edpSecond.EdgeInfo.OwnerFigureId];
                        spli.CreatePinOwnerPinTwo = new Pair<IFigure, PointD>(edpSecondOwnerFig, edpSecond.Point);
                    }

                    if (pinFirst != null)
                    {
                        spli.LinkPinPair.FirstItem = pinFirst;
                        spli.CreatePinOwnerPinOne = null;
                    }
                    if (pinSecond != null)
                    {
                        spli.LinkPinPair.SecondItem = pinSecond;
                        spli.CreatePinOwnerPinTwo = null;
                    }
                }
                else
                {
                    Pair<IFigure, IFigure> pinPair = new Pair<IFigure, IFigure>();
                    Pair<IFigure, PointD> createFirst = null;
                    Pair<IFigure, PointD> createSecond = null;
                    if (pinFirst == null && edpFirst != null && edpFirst.IsExist)
                    {
                        IFigure edpFirstOwnerFig = ownerFigMap[edpFirst.EdgeInfo.OwnerFigureId];
                        createFirst = new Pair<IFigure, PointD>(edpFirstOwnerFig, edpFirst.Point);
                    }

                    if (pinSecond == null && edpSecond != null && edpSecond.IsExist)
                    {
                        IFigure edpSecondOwnerFig = ownerFigMap[edpSecond.EdgeInfo.OwnerFigureId];
                        createSecond = new Pair<IFigure, PointD>(edpSecondOwnerFig, edpSecond.Point);
                    }

                    if (pinFirst != null) pinPair.FirstItem = pinFirst;
                    if (pinSecond != null) pinPair.SecondItem = pinSecond;
                    SegmentPointLinkerInfo spli = new SegmentPointLinkerInfo(pinPair, createFirst, createSecond, segItem.Value);
                    splim.Add(segItem.Key, spli);
                }
            }
        }

        /// <summary>
        /// The wire counts as closing a loop when its shared connectivity already has a conductor
        /// usage for the pin. Empty ids or a missing connectivity give false.
        /// </summary>
        public static bool IsClosedLoopWireByShareConnection(ICircuitDesign design, string wireEntId, string pinSchmId)
        {
            if (string.IsNullOrEmpty(wireEntId)) return false;
            if (string.IsNullOrEmpty(pinSchmId)) return false;
            ShareConn shaCvty = FindQueries.ShareConnectivity(design, wireEntId);
            if (shaCvty == null) return false;

            ConductorConnUsageItem ccui = shaCvty.FindConductorConnUsageItem(pinSchmId);
            if (ccui == null) return false;

            return true;
        }

        /// <summary>
        /// Reports a loop when the new segment's parent schematic already matches one of its linked
        /// pins, or when another segment in splis shares a linked pin or a pin-creation point with
        /// it. The comparator's own entry is skipped by SegmentId so it never matches itself.
        /// </summary>
        public static bool IsClosedLoopWireBySegmentPoint(ICircuitDesign design, Dictionary<string, SegmentPointLinkerInfo> splis, SegmentPointLinkerInfo comparator)
        {
            // Pin-creation points count as equal within a tenth of a grid step; with GridStepX =
            // 5.0 the tolerance is 0.5.
            double error = design.Sheet.GridStepX * 0.1;
            if (string.IsNullOrEmpty(comparator.SegmentId)) return false;
            SchmConn schematic = FindQueries.Schm(design, comparator.SegmentId);
            if (schematic == null) return false;
            // A segment that belongs to a parent schematic is checked against the parent's
            // MatchIds, because the pins are recorded there rather than on the segment.
            if (schematic.ExistParent)
            {
                schematic = FindQueries.Schm(design, schematic.ParentId);
                if (schematic == null) return false;
            }

            Pair<IFigure, IFigure> pinPairComparator = comparator.LinkPinPair;
            Pair<IFigure, PointD> createPinOwnerPinOne = comparator.CreatePinOwnerPinOne;
            Pair<IFigure, PointD> createPinOwnerPinTwo = comparator.CreatePinOwnerPinTwo;
            if (pinPairComparator.FirstItem != null)
            {
                string figId = pinPairComparator.FirstItem.UniqueName;
                if (schematic.MatchIds.ContainsKey(figId)) return true;
            }

            if (pinPairComparator.SecondItem != null)
            {
                string figId = pinPairComparator.SecondItem.UniqueName;
                if (schematic.MatchIds.ContainsKey(figId)) return true;
            }

            // result may be set by several checks in one pass; the loop stops after the first
            // entry that set it.
            bool result = false;
            foreach (var splisItem in splis)
            {

                if (splisItem.Key.Equals(comparator.SegmentId)) continue;
                if (splisItem.Value.LinkPinPair.FirstItem != null)
                {
                    string figId = splisItem.Value.LinkPinPair.FirstItem.UniqueName;
                    if (pinPairComparator.FirstItem != null && pinPairComparator.FirstItem.UniqueName.Equals(figId)) result = true;
                    if (pinPairComparator.SecondItem != null && pinPairComparator.SecondItem.UniqueName.Equals(figId)) result = true;
                }
                if (splisItem.Value.LinkPinPair.SecondItem != null)
                {
                    string figId = splisItem.Value.LinkPinPair.SecondItem.UniqueName;
                    if (pinPairComparator.FirstItem != null && pinPairComparator.FirstItem.UniqueName.Equals(figId)) result = true;
                    if (pinPairComparator.SecondItem != null && pinPairComparator.SecondItem.UniqueName.Equals(figId)) result = true;
                }

                if (splisItem.Value.CreatePinOwnerPinOne != null)
                {
                    PointD other = splisItem.Value.CreatePinOwnerPinOne.SecondItem;
                    // Only points with IsExist are compared, so an unset creation point never
                    // matches another segment's point.
                    if (createPinOwnerPinOne != null && createPinOwnerPinOne.SecondItem.IsExist && GeometryUtil.AreEqual(createPinOwnerPinOne.SecondItem, other, error)) result = true;
                    if (createPinOwnerPinTwo != null && createPinOwnerPinTwo.SecondItem.IsExist && GeometryUtil.AreEqual(createPinOwnerPinTwo.SecondItem, other, error)) result = true;
                }
                if (splisItem.Value.CreatePinOwnerPinTwo != null)
                {
                    PointD other = splisItem.Value.CreatePinOwnerPinTwo.SecondItem;
                    if (createPinOwnerPinOne != null && createPinOwnerPinOne.SecondItem.IsExist && GeometryUtil.AreEqual(createPinOwnerPinOne.SecondItem, other, error)) result = true;
                    if (createPinOwnerPinTwo != null && createPinOwnerPinTwo.SecondItem.IsExist && GeometryUtil.AreEqual(createPinOwnerPinTwo.SecondItem, other, error)) result = true;
                }

                if (result) { break; }
            }
            return result;
        }

        /// <summary>
        /// Asks for pins for each end that needs a new pin. The two ends are grouped by
        /// connectivity entity, so one dialog serves both ends when they land on the same part;
        /// checkNumber is then 2.
        /// </summary>
        public static void ShowPinMapper(ICircuitDesign design, SegmentPointLinkerInfo spli)
        {
            Dictionary<string, Triple<int, bool, bool>> check = new Dictionary<string, Triple<int, bool, bool>>();
            if (spli.CreatePinOwnerPinOne != null)
            {
                string scmId = spli.CreatePinOwnerPinOne.FirstItem.UniqueName;
                SchmConn schm = FindQueries.Schm(design, scmId);
                // Any lookup failure leaves the method at once, so no dialog is shown for either
                // end.
                if (schm == null) return;
                EntityConn entCvty = FindQueries.Cvty(design, schm);
                if (entCvty == null) return;
                if (check.ContainsKey(entCvty.Id))
                {
                    check[entCvty.Id].FirstItem += 1;
                    check[entCvty.Id].SecondItem = true;
                }
                else
                {
                    // The Triple holds the number of ends on this entity, whether end one lands on
                    // it, and whether end two lands on it.
                    check.Add(entCvty.Id, new Triple<int, bool, bool>(1, true, false));
                }
            }

            if (spli.CreatePinOwnerPinTwo != null)
            {
                string scmId = spli.CreatePinOwnerPinTwo.FirstItem.UniqueName;
                SchmConn schm = FindQueries.Schm(design, scmId);
                if (schm == null) return;
                EntityConn entCvty = FindQueries.Cvty(design, schm);
                if (entCvty == null) return;
                if (check.ContainsKey(entCvty.Id))
                {
                    check[entCvty.Id].FirstItem += 1;
                    check[entCvty.Id].ThirdItem = true;
                }
                else
                {
                    check.Add(entCvty.Id, new Triple<int, bool, bool>(1, false, true));
                }
            }

            foreach (var item in check)
            {
                int checkNumber = item.Value.FirstItem;
                bool first = item.Value.SecondItem;
                bool second = item.Value.ThirdItem;

                EntityConn entCvty = FindQueries.Cvty(design, item.Key);
                // return, not continue: a failed lookup for one entity also skips any entity still
                // left in check.
                if (entCvty == null) return;


                EntityPack entPack = FindQueries.EntityByCvty<EntityPack>(design, entCvty);
                if (entPack == null) return;
                // An entity without a library id is handled only when it is an inline connector
                // that is matched to a connected library. Those ends are cleared and a message is
                // written to the output; otherwise nothing is changed.
                if (string.IsNullOrEmpty(entPack.LibraryId))
                {
                    //라이브러리연결검사 메서드 호출
                    if (BoolQueries.InlineConnector(entPack, entCvty))
                    {
                        string str = design.App.Localizer.GetCaption(MenuStrings.InLineConnectorInfo);
                        EntityPack connLibraryEnt = null;
                        if (LibraryCheckHelper.IsMatchObjConnectedLibrary(design, entCvty, out connLibraryEnt))
                        {
                            if (first) spli.CreatePinOwnerPinOne = null;
                            if (second) spli.CreatePinOwnerPinTwo = null;
                            str = str + "(" + entPack.Name + ")";
                            design.App.AppendOutputTxt(str);
                            continue;
                        }
                    }
                }
                else
                {
                    FrmPinSelector dlgPinSelector = new FrmPinSelector(design, entCvty, checkNumber);
                    // When the selector cannot run, the creation request for the affected ends is
                    // dropped, so no pin is created there.
                    if (!dlgPinSelector.Excuteable(false))
                    {
                        if (first) spli.CreatePinOwnerPinOne = null;
                        if (second) spli.CreatePinOwnerPinTwo = null;
                        continue;
                    }
                    dlgPinSelector.ShowDialog();
                    if (dlgPinSelector._canCreate)
                    {
                        // End one takes the first selected pin and end two takes the last, so with
                        // both ends on one part the two ends get different pins only if more than
                        // one pin was selected.
                        if (first) spli.PinNamePair.FirstItem = dlgPinSelector._selPins.First();
                        if (second) spli.PinNamePair.SecondItem = dlgPinSelector._selPins.Last();
                    }
                    else
                    {
                        if (first) spli.CreatePinOwnerPinOne = null;
                        if (second) spli.CreatePinOwnerPinTwo = null;
                    }
                }
            }
        }
    }

#if DUPLICATE_COPY // PinConnWiresInfo builds from 010_CircuitDesignPresentor/src/Helper/PinConnWiresInfo.cs
    public class PinConnWiresInfo
    {
        public EntityPack Pin { get; set; }
        public List<EntityPack> Wires { get; set; }
        public string DiagramId { get; set; }
        public string DiagramName { get; set; }
    }
#endif
}
