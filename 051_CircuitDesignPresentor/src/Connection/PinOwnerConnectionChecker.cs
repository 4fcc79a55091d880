/*
 * Filters the plug links held by a set of PinOwnerLinkerInfo objects, so that plugs that cannot
 * attach to their device are dropped before linking. Do picks one of two paths. When the link
 * action data carries pin owner creation entries, it checks only the first info against the
 * creation info. Otherwise it checks every info and also drops any plug entity that more than one
 * device is trying to link. Both paths rely on CanNotAttachConditionOfDeviceChildPin, which
 * compares the device's pin circles with the plug figure's edges and the plug's own pins, and both
 * change the infos in place through RmvPlug.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Connection
{
    public class PinOwnerConnectionChecker
    {
        private readonly CircuitDesignPackage.Document.ICircuitDesign _design;
        private readonly ISelectionService _selSvc;
        private readonly CircuitDesignPackage.Document.CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        /// <summary>
        /// The caller's list itself is kept, so plug removals show up on the same
        /// PinOwnerLinkerInfo objects the caller holds.
        /// </summary>
        private readonly List<PinOwnerLinkerInfo> _polis;
        private CircuitDesignPresentor.Collision.EdgeCollisionChecker _ecc;

        private double Grid { get { return _design.Sheet.GridStepX; } }
        /// <summary>
        /// A tenth of the sheet's horizontal grid step; for a step of 10 it is 1.0.
        /// </summary>
        private double Tor { get { return Grid * 0.1; } }

        public PinOwnerConnectionChecker(CircuitDesignPackage.Document.ICircuitDesign design, CircuitDesignPackage.Document.CacheProjectManager cpm, LinkActionData lad, List<PinOwnerLinkerInfo> splis)
        {
            _design = design;
            _selSvc = design.Presentor.SelectionService;
            _cpm = cpm;
            _lad = lad;

            _polis = splis;
            _ecc = new CircuitDesignPresentor.Collision.EdgeCollisionChecker(design, false);
        }

        /// <summary>
        /// Wraps a single info in a one-element list, which suits the creation path since it reads
        /// only the first entry.
        /// </summary>
        public PinOwnerConnectionChecker(CircuitDesignPackage.Document.ICircuitDesign design, CircuitDesignPackage.Document.CacheProjectManager cpm, LinkActionData lad,
            PinOwnerLinkerInfo poli) : this(design, cpm, lad, new List<PinOwnerLinkerInfo>() { poli })
        {

        }

        public void Do()
        {
            // A null or empty list leaves nothing to filter.
            if (_polis == null || _polis.Count == 0) return;
            if (IsPinOwnerCreation()) PinOwnerCreationLink();
            else PinOwnerControlLink();
        }

        /// <summary>
        /// 夹具 창조는 poli도 하나이기 때문에 이를 체크하는 루틴까지 만든다.
        /// </summary>
        private void PinOwnerCreationLink()
        {
            // Only the first info is used on this path; any further entries are not examined.
            PinOwnerLinkerInfo poli = _polis.First();
            PinOwnerCreationInfo info = LinkDataGen.GetPinOnwerCreationInfo(_lad);
            // Returns without change when no creation info can be built, when the created item is
            // inline, or when the info is not linking.
            if (info == null) return;
            if (info.Schm.Inline) return;
            if (!poli.Link) return;
            List<string> RemoveTargetIds = new List<string>();
            // With type 2000 the created schematic plays the device role and every linked plug is
            // tested against it; with type 3002 the created item is the plug and poli.Device is
            // the device. Any other type leaves the info untouched.
            if (info.Schm.Type == 2000)
            {
                foreach (var link in poli.LinkPlugs)
                {
                    SchmConn pSchm = _design.Schm(link.Key);
                    EntityConn pCvty = _design.Cvty(pSchm);
                    var pEntity = _design.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(_cpm.EntityMgr, pCvty);
                    Direction dir = DirectionUtil.GetPlugDirection(link.Value);
                    if (CanNotAttachConditionOfDeviceChildPin(info.Schm, pEntity, pSchm, link.Value, dir))
                        RemoveTargetIds.Add(pSchm.Id);
                    if (CanNotAttachConditionOfExistParent(info.Cvty, pCvty))
                        RemoveTargetIds.Add(pSchm.Id);
                }
            }
            else if (info.Schm.Type == 3002)
            {
                SchmConn devSchm = _design.Schm(poli.Device.UniqueName);
                EntityConn devCvty = _design.Cvty(devSchm);
                Direction dir = DirectionUtil.GetPlugDirection(info.Figure);
                if (CanNotAttachConditionOfDeviceChildPin(devSchm, info.Entity, info.Schm, info.Figure, dir))
                    RemoveTargetIds.Add(info.Schm.Id);
                if (CanNotAttachConditionOfExistParent(devCvty, info.Cvty))
                    RemoveTargetIds.Add(info.Schm.Id);
            }
            else return;
            // Both tests can add the same id, so the list may hold duplicates, and RmvPlug is
            // called even when the list is empty.
            poli.RmvPlug(RemoveTargetIds, true);
        }

        /// <summary>
        /// 이건 최소화 창조의 형태를 취한다. 그러나 Info는 그래도 여러개가 리스트업 된다.
        /// </summary>
        private void PinOwnerControlLink()
        {
            //1. 여러 에 같은 Select를 Link하려 드는 것을 방지하는 부분이다.
            Dictionary<string, List<string>> CheckSet = new Dictionary<string, List<string>>();
            // CheckSet maps a plug entity id to the device entity ids that try to link it, and
            // RemoveSet maps the same key to the plug schematic ids to drop if that plug turns out
            // to be contested.
            Dictionary<string, List<string>> RemoveSet = new Dictionary<string, List<string>>();
            foreach (PinOwnerLinkerInfo poli in _polis)
            {
                if (!poli.Link) continue;
                List<string> RemoveTargetIds = new List<string>();
                SchmConn devSchm = _design.Schm(poli.Device.UniqueName);
                EntityConn devCvty = _design.Cvty(devSchm);
                foreach (var link in poli.LinkPlugs)
                {
                    SchmConn pSchm = _design.Schm(link.Key);
                    EntityConn pCvty = _design.Cvty(pSchm);
                    var pEntity = _design.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(_cpm.EntityMgr, pCvty);
                    Direction dir = DirectionUtil.GetPlugDirection(link.Value);
                    // A failing plug is skipped before it is recorded, so it cannot make other
                    // devices lose the plug. A null plug entity makes the test return true, which
                    // keeps pEntity.Id from being read on null.
                    if (CanNotAttachConditionOfDeviceChildPin(devSchm, pEntity, pSchm, link.Value, dir))
                    { RemoveTargetIds.Add(pSchm.Id); continue; }
                    if (CanNotAttachConditionOfExistParent(devCvty, pCvty))
                    { RemoveTargetIds.Add(pSchm.Id); continue; }
                    if (!CheckSet.ContainsKey(pEntity.Id)) CheckSet.Add(pEntity.Id, new List<string>() { devCvty.EntityId });
                    else CheckSet[pEntity.Id].Add(devCvty.EntityId);
                    if (!RemoveSet.ContainsKey(pEntity.Id)) RemoveSet.Add(pEntity.Id, new List<string>() { pSchm.Id });
                    else RemoveSet[pEntity.Id].Add(pSchm.Id);
                }
                // Removes this info's failing plugs before the next info is checked.
                poli.RmvPlug(RemoveTargetIds, true);
            }

            foreach (var kv in CheckSet)
            {
                // Example: plug entity P linked from devices A and B gives [A, B], two distinct
                // ids, so P's schematic ids are removed from every info. P linked twice from A
                // alone gives [A] after Distinct and is kept.
                List<string> targetList = kv.Value.Distinct().ToList();
                if (targetList.Count() < 2) continue; //하나이므로 신경않써도 된다.
                List<string> removeList = RemoveSet[kv.Key].Distinct().ToList();
                foreach (PinOwnerLinkerInfo t_poli in _polis)
                {
                    t_poli.RmvPlug(removeList, true);
                }
            }
        }

        /// <summary>
        /// Device에 이미 PlugSchm에서 일정거리 이상 떨어진 자식이 있는 경우
        /// </summary>
        private bool CanNotAttachConditionOfDeviceChildPin(SchmConn devSchm, CircuitDesignPackage.Entity.EntityPack plugEnt, SchmConn plugSchm, IFigure plugFig, Direction plugDir)
        {
            // A missing device or plug entity counts as not attachable; a plug entity with no
            // library id passes without any geometry check.
            if (devSchm == null || plugEnt == null) return true;
            if (string.IsNullOrEmpty(plugEnt.LibraryId)) return false;
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.PinLayer.ToString());
            IViewHandler viewHandler = _design.Presentor.View.ViewHandler;
            // RealFigure swaps in the ghost figure when the plug has a figure controller, so the
            // check uses the ghost's geometry rather than the stored figure.
            IFigure figure = RealFigure(plugFig);
            Direction opDir = plugDir.ReverseDirection();
            // edge1 is the edge for the plug direction and edge2 the one for the opposite
            // direction; device pins are caught on edge2 and rays are shot onto edge1.
            CircuitDesignPackage.Data.EdgeInfo edge1 = _ecc.Edge(figure, plugDir);
            CircuitDesignPackage.Data.EdgeInfo edge2 = _ecc.Edge(figure, opDir);
            ILineSegment EdgeLine = edge2.Edge;

            //1. 싹을 보유한 디바이스 자식 핀들이 Plug 라인보다 모두 안쪽에 존재하는지 체크한다.
            List<PointD> cPoints = new List<PointD>();
            foreach (var cid in devSchm.ChildIds.Keys)
            {
                SchmConn cschm = _design.Schm(cid);
                if (cschm == null) continue;
                if (cschm.Type != 1000) continue; //Pin이 아닌 경우 무시한다.
                IFigure _fig = CircuitFindHelper.FindFigure(_design, cschm.Id, layer);
                if (_fig == null) continue;
                IFigure fig = RealFigure(_fig);
                ICircle sproutCircle = fig as ICircle;
                // The circle radius is in pixels; subtracting the position of pixel 0 removes the
                // view offset and leaves a length in model units. With a mapping of origin plus
                // 0.5 per pixel, a 6 pixel radius becomes 3.
                double Radius = viewHandler.XPixelToPosition(sproutCircle.Radius) - viewHandler.XPixelToPosition(0);
                List<PointD> intersection = IntersectionAlgorithm.CircleSegmentIntersection(sproutCircle.CenterX, sproutCircle.CenterY, Radius, EdgeLine.X1, EdgeLine.Y1, EdgeLine.X2, EdgeLine.Y2);
                // Only the centers of device pins whose circle touches the opposite edge line are
                // kept for the final test.
                if (intersection.Count > 0) cPoints.Add(new PointD(sproutCircle.CenterX, sproutCircle.CenterY));
            }

            //2. plugSchm의 일정 거리 이상 떨어진 Pin들에 조사한다.
            List<IFigure> cFigures = new List<IFigure>(); //끊어진 시작점들 정보 리스트
            // All children of the plug are taken, with no type filter, as long as they have a
            // figure on the pin layer.
            foreach (var cidpara in plugSchm.ChildIds)
            {
                IFigure _fig = CircuitFindHelper.FindFigure(_design, cidpara.Key, layer);
                if (_fig == null) continue;
                IFigure fig = RealFigure(_fig);
                cFigures.Add(fig);
            }

            ILineSegment pLine = edge1.Edge;

            //3. 최종 검사
            foreach (PointD p in cPoints)
            {
                // Each kept center is projected along the plug direction onto edge1; an empty
                // point means the ray misses, and that pin is ignored.
                PointD sp = GeometryHelper.ShootingRayToSegment(p, pLine, plugDir);
                if (sp.IsEmpty) continue;

                bool IsCancelable = false;
                foreach (IFigure fig in cFigures)
                {
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, fig, sp))
                    {
                        IsCancelable = true;
                        break;
                    }
                }
                // A single device pin whose hit point lies in none of the plug's pin figures is
                // enough to refuse the attachment.
                if (!IsCancelable) return true;
            }

            return false; //해당되지 않는 경우 false 반환
        }

        private bool CanNotAttachConditionOfExistParent(EntityConn devCvty, EntityConn plugCvty)
        {
            return false;
        }

        private IFigure RealFigure(IFigure fig)
        {
            if (fig == null) return null;
            // Looks up the figure controller by the figure's UniqueName; a figure without one is
            // returned as is, and null stays null.
            IFigure _fig = _selSvc.FigureControllers.ContainsKey(fig.UniqueName) ? _selSvc.FigureControllers[fig.UniqueName].GhostFigure : fig;
            return _fig;
        }

        private bool IsPinOwnerCreation()
        {
            // Any entry in the link action data's PinOwnerCreateMap selects the creation path in
            // Do.
            return _lad.PinOwnerCreateMap.Count == 0 ? false : true;
        }
    }
}
