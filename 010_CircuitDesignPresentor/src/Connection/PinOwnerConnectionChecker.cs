/*
 * Prunes the plugs offered for a pin-owner link when they cannot attach to their device, by
 * calling RmvPlug on the PinOwnerLinkerInfo objects it was given. Do picks one of two paths from
 * the LinkActionData. If PinOwnerCreateMap has entries, it runs the creation path, which checks
 * only the first info. Otherwise it runs the control path, which checks every info. Both paths
 * resolve a schematic, connectivity and entity for the device and for each plug, then test the
 * geometry. The test shoots rays from the device's circle children toward the pin owner's edge and
 * needs each hit to land inside one of the plug's pin figures.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Linq;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Connection
{
    public class PinOwnerConnectionChecker
    {
        private readonly ICircuitDesign _design;
        private readonly ISelectionService _selSvc;
        private readonly CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        private readonly List<PinOwnerLinkerInfo> _polis;
        private EdgeCollisionChecker _ecc;
        /// <summary>
        /// Read from the sheet on every access, so a grid change applies without rebuilding the
        /// checker.
        /// </summary>
        private double Grid { get { return _design.Sheet.GridStepX; } }
        private double Tor { get { return Grid * 0.1; } }

        /// <summary>
        /// The list is stored by reference, so RmvPlug changes the caller's own info objects;
        /// design.Presentor must be non-null because the selection service is read from it here.
        /// </summary>
        public PinOwnerConnectionChecker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, List<PinOwnerLinkerInfo> splis)
        {
            _design = design;
            _selSvc = design.Presentor.SelectionService;
            _cpm = cpm;
            _lad = lad;
            _polis = splis;
            _ecc = new EdgeCollisionChecker(design, false);
        }

        /// <summary>
        /// Wraps a single info in a one-element list so both paths share the list logic.
        /// </summary>
        public PinOwnerConnectionChecker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerLinkerInfo poli)
            : this(design, cpm, lad, new List<PinOwnerLinkerInfo> { poli }) { }

        public void Do()
        {
            if (_polis == null || _polis.Count == 0) return;
            if (IsPinOwnerCreation()) PinOwnerCreationLink();
            else PinOwnerControlLink();
        }

        private void PinOwnerCreationLink()
        {
            // The creation path looks only at the first info; any further entries are ignored
            // here.
            var poli = _polis.First();
            var poci = LinkDataGen.GetPinOnwerCreationInfo(_lad);

            if (poci == null) return;
            if (poci.Schm.Inline) return;

            if (!poli.Link) return;

            var rmvids = new List<string>();

            // With type code 2000 the created item plays the device and every linked plug is
            // tested against it; with 3002 the roles flip, the created item is the plug and
            // poli.Device is the owner; any other type returns without removing anything.
            if (poci.Schm.Type == 2000)
            {
                foreach (var kv in poli.LinkPlugs)
                {
                    var schm = FindQueries.Schm(_design, kv.Key);
                    var cvty = FindQueries.Cvty(_design, schm);
                    var ent = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, cvty);
                    var dir = DirectionUtil.GetPlugDirection(kv.Value);

                    // Both checks run independently here, so one id can be added twice; the
                    // control path uses else-if instead.
                    if (CanNotAttachConditionOfDeviceChildPin(poci.Schm, ent, schm, kv.Value, dir)) rmvids.Add(schm.Id);
                    if (CanNotAttachConditionOfExistParent(poci.Cvty, cvty)) rmvids.Add(schm.Id);
                }
            }
            else if (poci.Schm.Type == 3002)
            {
                var devSchm = FindQueries.Schm(_design, poli.Device.UniqueName);
                var devCvty = FindQueries.Cvty(_design, devSchm);
                var dir = DirectionUtil.GetPlugDirection(poci.Figure);

                if (CanNotAttachConditionOfDeviceChildPin(devSchm, poci.Entity, poci.Schm, poci.Figure, dir)) rmvids.Add(poci.Schm.Id);
                if (CanNotAttachConditionOfExistParent(devCvty, poci.Cvty)) rmvids.Add(poci.Schm.Id);
            }
            else return;

            poli.RmvPlug(rmvids, true);
        }

        private void PinOwnerControlLink()
        {
            // Both maps are keyed by plug entity id: the first collects the device entity ids it
            // would join, the second the plug schematic ids, so one entity claimed by several
            // devices can be found afterwards.
            var plugGnsMpToDev = new Dictionary<string, List<string>>();
            var plugIdsMpToDev = new Dictionary<string, List<string>>();
            foreach (var poli in _polis)
            {
                if (!poli.Link) continue;

                var rmvids = new List<string>();

                var devSchm = FindQueries.Schm(_design, poli.Device.UniqueName);
                var devCvty = FindQueries.Cvty(_design, devSchm);

                foreach (var kv in poli.LinkPlugs)
                {
                    var plugSchm = FindQueries.Schm(_design, kv.Key);
                    var plugCvty = FindQueries.Cvty(_design, plugSchm);
                    var plugEnt = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, plugCvty);
                    var plugDir = DirectionUtil.GetPlugDirection(kv.Value);

                    // Only plugs that pass both checks reach the else branch; because a null
                    // plugEnt makes the first check return true, plugEnt is non-null there.
                    if (CanNotAttachConditionOfDeviceChildPin(devSchm, plugEnt, plugSchm, kv.Value, plugDir)) rmvids.Add(plugSchm.Id);
                    else if (CanNotAttachConditionOfExistParent(devCvty, plugCvty)) rmvids.Add(plugSchm.Id);
                    else
                    {
                        if (!plugGnsMpToDev.ContainsKey(plugEnt.Id)) plugGnsMpToDev.Add(plugEnt.Id, new List<string> { devCvty.EntityId });
                        else plugGnsMpToDev[plugEnt.Id].Add(devCvty.EntityId);

                        if (!plugIdsMpToDev.ContainsKey(plugEnt.Id)) plugIdsMpToDev.Add(plugEnt.Id, new List<string> { plugSchm.Id });
                        else plugIdsMpToDev[plugEnt.Id].Add(plugSchm.Id);
                    }
                }

                // Failing plugs are removed from this info before the cross-device pass below.
                poli.RmvPlug(rmvids, true);
            }

            foreach (var gnsInfo in plugGnsMpToDev)
            {
                // Duplicates collapse first; for example device ids [D1, D1] give one entry and
                // are kept, while [D1, D2] give two and trigger removal.
                var gns = gnsInfo.Value.Distinct().ToList();
                if (gns.Count() < 2) continue;

                // Every collected schematic id of that entity is removed from every info, so the
                // plug is dropped from all devices, not just one.
                var rmvids = plugIdsMpToDev[gnsInfo.Key].Distinct().ToList();

                foreach (var poli in _polis)
                {
                    poli.RmvPlug(rmvids, true);
                }
            }
        }

        /// <summary>
        /// Returns true when the plug cannot attach. A null device schematic or plug entity counts
        /// as a failure, and a plug entity with no LibraryId passes with no geometry test.
        /// Otherwise it finds device children of type code 1000 whose circle crosses the pin
        /// owner's edge opposite plugDir. From each such centre it shoots a ray along plugDir to
        /// the edge on the plugDir side, and it fails if any hit lies outside all of the plug's
        /// child figures.
        /// </summary>
        private bool CanNotAttachConditionOfDeviceChildPin(SchmConn devSchm, EntityPack plugEnt, SchmConn plugSchm, IFigure plugFig, Direction plugDir)
        {
            if (devSchm == null || plugEnt == null) return true;
            else if (string.IsNullOrEmpty(plugEnt.LibraryId)) return false;

            var layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol.ToString());
            var vh = _design.Presentor.View.ViewHandler;

            // Uses the ghost figure when one is being edited, so the test follows the shape being
            // dragged.
            var pinOwnerFig = RealFigure(plugFig);

            // 핀의 방향에 이전 인접엣지만 검사
            var pinOwnerPrevEdgeInfo = _ecc.Edge(pinOwnerFig, plugDir);

            // 핀의 방향에 이후 인접엣지만 검사 : 광선 발사 시작점을 찾기 위함
            var pinOwnerNextDir = DirectionUtil.ReverseDirection(plugDir);
            var pinOwnerNextEdgeInfo = _ecc.Edge(pinOwnerFig, pinOwnerNextDir);
            var pinOwnerNextEdge = pinOwnerNextEdgeInfo.Edge;

            var morePointStartList = new List<PointD>();

            foreach (var cvid in devSchm.ChildIds.Keys)
            {
                var childSchm = FindQueries.Schm(_design, cvid);
                if (childSchm == null) continue;

                if (childSchm.Type != 1000) continue;

                var child = CircuitFindHelper.FindFigure(_design, childSchm.Id, layer);
                if (child == null) continue;

                var realFig = RealFigure(child);
                var childCircle = realFig as ICircle;
                // The radius is converted from pixels to drawing units by taking the difference of
                // two conversions, which cancels the view offset.
                double dia = vh.XPixelToPosition(childCircle.Radius) - vh.XPixelToPosition(0.0);

                // A non-empty result means the circle touches the far edge, so its centre becomes
                // a ray origin.
                var less5 = IntersectionAlgorithm.CircleSegmentIntersection(childCircle.CenterX, childCircle.CenterY, dia, pinOwnerNextEdge.X1, pinOwnerNextEdge.Y1, pinOwnerNextEdge.X2, pinOwnerNextEdge.Y2);
                if (less5.Count > 0) morePointStartList.Add(new PointD(childCircle.CenterX, childCircle.CenterY));
            }

            var plugChildFigs = new List<IFigure>();
            foreach (var kv in plugSchm.ChildIds)
            {
                var fig = CircuitFindHelper.FindFigure(_design, kv.Key, layer);
                if (fig == null) continue;

                plugChildFigs.Add(RealFigure(fig));
            }

            var pinOwnerPrevEdge = pinOwnerPrevEdgeInfo.Edge;

            foreach (var stpt in morePointStartList)
            {
                var hitPt = GeometryHelper.ShootingRayToSegment(stpt, pinOwnerPrevEdge, plugDir);
                // A ray that misses the edge is skipped rather than counted as a failure.
                if (hitPt.IsEmpty) continue;

                bool isInPin = false;
                foreach (var fig in plugChildFigs)
                {
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, fig, hitPt))
                    {
                        isInPin = true;
                        break;
                    }
                }

                // A single hit outside every pin figure rejects the whole plug.
                if (!isInPin) return true;
            }

            // Reached when there are no qualifying circles or when every ray lands inside a pin.
            return false;
        }

        private bool CanNotAttachConditionOfExistParent(EntityConn devCvty, EntityConn plugCvty)
        {
            return false;
        }

        /// <summary>
        /// Returns the controller's GhostFigure when the selection service has a controller under
        /// the figure's UniqueName, else the figure itself; null in gives null out.
        /// </summary>
        private IFigure RealFigure(IFigure fig)
        {
            if (fig == null) return null;

            var realFig = _selSvc.FigureControllers.ContainsKey(fig.UniqueName) ? _selSvc.FigureControllers[fig.UniqueName].GhostFigure : fig;
            return realFig;
        }

        /// <summary>
        /// Creation mode is chosen purely by a non-empty PinOwnerCreateMap; _lad is read without a
        /// null check, so it must be set.
        /// </summary>
        private bool IsPinOwnerCreation()
        {
            if (_lad.PinOwnerCreateMap.Count == 0) return false;
            return true;
        }
    }
}
