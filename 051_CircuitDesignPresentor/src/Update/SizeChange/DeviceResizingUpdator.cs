/*
 * Resizes a device-type schematic item from a dragged ghost rectangle and records the follow-up
 * edits as undoable actions. Do first checks the item type and the inherited guards.
 * SetMinMaxBndArea then widens the ghost rectangle so that it still covers the child plug contacts
 * and the terminal circles on the original box edges. Only after that does
 * AddLinkedCircuitMoveActions rebuild the ghost figure from the widened rectangle and append text,
 * shared-symbol and child moves. The ghost rectangle is the caller's object and is changed in
 * place, so the caller sees the widened bounds once Do returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.MovedInfo; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Util;
using GuiLabs.Undo;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Util;
// using CircuitDesignPresentor.ExtendFigure.FigureGroup; (no file declares this namespace)
// using CircuitDesignPackage.Document.History; (no file declares this namespace)

namespace CircuitDesignPresentor.Update.SizeChange
{
    /// <summary>
    /// Keeps the ghost rectangle next to the inherited state (_schm, _figure, _orgBndBox, _minTor,
    /// _grid) that its methods read.
    /// </summary>
    public class DeviceResizingUpdator : PinOwnerResizingUpdator
    {
        /// <summary>
        /// Rectangle the user dragged, held by reference, so SetMinMaxBndArea writes its widened
        /// bounds back into the caller's object.
        /// </summary>
        private RectangleFigure _ghostBndBox;

        public DeviceResizingUpdator(ICircuitDesign design, IFigure figure, RectangleFigure ghostBndBox)
            : base(design, figure)
        {
            _ghostBndBox = ghostBndBox;

            // A null ghost is accepted here, and Do then returns false instead of failing.
            if (_ghostBndBox != null)
                _ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// Returns false, adding no actions, when the item type is not 2000, when CanDo fails, when
        /// there is no ghost, or when the ghost is mirrored or at its minimum size. Otherwise it
        /// returns true, even if the action step adds nothing.
        /// </summary>
        public bool Do(List<AbstractAction> actions)
        {
            if (_schm.Type != 2000)
                return false;

            if (CanDo() == false || _ghostBndBox == null)
                return false;

            if (IsMirroredBndBox(_ghostBndBox) || IsMinBndBox(_ghostBndBox))
                return false;

            // Must run before the actions are built, because they read the widened _ghostBndBox.
            SetMinMaxBndArea();

            AddLinkedCircuitMoveActions(actions);

            return true;
        }
        /// <summary>
        /// Appends to the caller's list in a fixed order: text following the ghost, shared-symbol
        /// updates, then child moves. It stops without adding anything when the connectivity entity
        /// or the ghost figure cannot be found.
        /// </summary>
        private void AddLinkedCircuitMoveActions(List<AbstractAction> actions)
        {
            EntityConn entity = FindQueries.Cvty(_design, _schm);
            if (entity == null)
                return;

            IFigure ghost = GetGhostFigure(_figure);
            if (ghost == null)
                return;

            // The device orientation comes from the figure's rotation angle, and the device shape
            // is regenerated from the rectangle in that direction.
            Direction dir = DirectionUtil.GetDirectionFromAngle(_figure.RotationAngle);

            IFigure deviceFigure = GeometryHelper.GetDeviceFigure(_design, _ghostBndBox, dir, false);
            // The ghost is overwritten with the regenerated shape and its bound boxes are
            // refreshed before the text mover compares it with _figure.
            ghost.Save(deviceFigure);
            ghost.SetBoundBoxes();

            FollowTextMoverByPivotPoint followText = new FollowTextMoverByPivotPoint(_design, _figure, ghost);
            actions.AddRange(followText.Do());

            // Entities whose character is not Shared skip the symbol update step.
            if (entity.EntityChar == EntityCharacter.Shared)
                actions.AddRange(GetSharedSymbolUpdateActions(_schm, ghost, Direction.None));

            actions.AddRange(GetChildCircuitMoveActions());
        }
        /// <summary>
        /// Builds move actions for both plug and terminal children, using one vector per side taken
        /// from GetMoveVectors on the original and ghost boxes. Returns an empty list when there
        /// are no children or no side has a vector.
        /// </summary>
        private List<AbstractAction> GetChildCircuitMoveActions()
        {
            ILayer plugLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            ILayer terminalLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Terminal);

            List<AbstractAction> childActions = new List<AbstractAction>();

            if (_schm.ExistChilds == false)
                return childActions;

            // move info
            Dictionary<Direction, Vector2D> moveInfos = GetMoveVectors(_orgBndBox, _ghostBndBox);

            if (moveInfos.Count == 0)
                return childActions;

            // Corners of the original box: children have not moved yet, so they are matched
            // against the old edges.
            PointD[] points = GeometryUtil.Get4Points(_orgBndBox);

            PointD tanPt1 = PointD.Empty;
            PointD tanPt2 = PointD.Empty;

            // Each child id is searched first on the plug layer, then on the terminal layer. A
            // continue inside the plug block moves straight on to the next child without the
            // terminal search.
            foreach (var kv in _schm.ChildIds)
            {
                String childId = kv.Key;

                {
                    IFigure childFigure = plugLayer.FindFigure(childId);
                    if (childFigure != null)
                    {
                        // A plug's side comes from its own direction, and a plug whose side has no
                        // entry in moveInfos stays where it is.
                        Direction dir = DirectionUtil.GetPlugDirection(childFigure);

                        if (moveInfos.ContainsKey(dir) == false)
                        {
                            continue;
                        }

                        Vector2D vector = moveInfos[dir];

                        childActions.AddRange(GetPinOwnerMoveActions(childFigure, vector));
                    }
                }

                {
                    IFigure childFigure = terminalLayer.FindFigure(childId);
                    if (childFigure != null)
                    {
                        // Terminal figures that are not circles are skipped.
                        ICircle circle = childFigure as ICircle;

                        if (circle == null)
                        {
                            continue;
                        }

                        PointD center = new PointD(circle.CenterX, circle.CenterY);

                        // The circle, with radius _minTor, is tested against the four edges in
                        // turn and the last hit wins. For example, a circle touching both the
                        // points[2]-points[3] edge and the points[1]-points[2] edge ends up as
                        // Top. If no edge is hit, the direction stays None.
                        Direction dir = Direction.None;

                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[2], points[3], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Right;
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[0], points[1], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Left;
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[1], points[2], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Top;
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[3], points[0], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Bottom;

                        // Directions with no entry in moveInfos leave the terminal unmoved.
                        if (moveInfos.ContainsKey(dir) == false)
                        {
                            continue;
                        }

                        Vector2D vector = moveInfos[dir];

                        childActions.AddRange(GetPinMoveActions(childFigure, vector));
                    }
                }
            }

            return childActions;
        }
        /// <summary>
        /// Widens _ghostBndBox so it does not cut off children. The X range spans the ghost
        /// corners, the endpoints of plug contacts whose coordinate is X, and one grid step beyond
        /// the outermost terminals on the points[1]-points[2] and points[3]-points[0] edges. Y is
        /// handled the same way with Y contacts and the other two edges.
        /// </summary>
        private void SetMinMaxBndArea()
        {
            ILayer plugLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            ILayer terminalLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Terminal);

            List<PointD> hPtLst = new List<PointD>();
            List<PointD> vPtLst = new List<PointD>();
            List<PointD> hPinPtLst = new List<PointD>();
            List<PointD> vPinPtLst = new List<PointD>();

            PointD[] points = GeometryUtil.Get4Points(_orgBndBox);

            PointD tanPt1 = PointD.Empty;
            PointD tanPt2 = PointD.Empty;

            foreach (var kv in _schm.ChildIds)
            {
                String childId = kv.Key;

                {
                    IFigure childFigure = plugLayer.FindFigure(childId);
                    if (childFigure != null)
                    {
                        // Only plugs whose contact part is a line segment contribute, and any
                        // other plug ends this child's iteration before the terminal check.
                        IFigure contact = GeometryHelper.ExtractContactSegmentFromPlug(childFigure);
                        if (contact == null)
                        {
                            continue;
                        }

                        ILineSegment ls = contact as ILineSegment;
                        if (ls == null)
                        {
                            continue;
                        }

                        // Both endpoints are kept, so the whole contact length stays inside the
                        // new box on that axis.
                        Coordinate coord = DirectionUtil.GetCoordinateFromSegment(ls);

                        if (coord == Coordinate.X)
                        {
                            hPtLst.Add(new PointD(ls.X1, ls.Y1));
                            hPtLst.Add(new PointD(ls.X2, ls.Y2));
                        }
                        if (coord == Coordinate.Y)
                        {
                            vPtLst.Add(new PointD(ls.X1, ls.Y1));
                            vPtLst.Add(new PointD(ls.X2, ls.Y2));
                        }
                    }
                }

                {
                    IFigure childFigure = terminalLayer.FindFigure(childId);
                    if (childFigure != null)
                    {
                        ICircle circle = childFigure as ICircle;

                        if (circle == null)
                        {
                            continue;
                        }

                        PointD center = new PointD(circle.CenterX, circle.CenterY);

                        // Terminal centres are tested against the original box edges, so a circle
                        // near a corner can land in both lists.
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[1], points[2], center, _minTor, ref tanPt1, ref tanPt2) ||
                            IntersectionAlgorithm.SegmentCircleIntersection(points[3], points[0], center, _minTor, ref tanPt1, ref tanPt2))
                        {
                            hPinPtLst.Add(center);
                        }

                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[2], points[3], center, _minTor, ref tanPt1, ref tanPt2) ||
                            IntersectionAlgorithm.SegmentCircleIntersection(points[0], points[1], center, _minTor, ref tanPt1, ref tanPt2))
                        {
                            vPinPtLst.Add(center);
                        }
                    }
                }
            }

            // Seeded with both ghost corners, so GetMinMaxPoints is never given an empty list here
            // and the result at least spans the ghost's own X range.
            List<PointD> hmoved = new List<PointD>();
            hmoved.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            hmoved.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));

            List<PointD> hExtendPt = GetMinMaxPoints(hPinPtLst, Coordinate.X);

            if (hExtendPt.Count != 0)
            {
                PointD min = hExtendPt.First();
                PointD max = hExtendPt.Last();

                // Example: terminal X values 10 and 50 with _grid 10 give candidates 0 and 60
                // before snapping, so a ghost spanning 20 to 40 widens to 0 through 60.
                hmoved.Add(AppHelper.GetSnapPoint(new PointD(min.X - _grid, min.Y), _grid));
                hmoved.Add(AppHelper.GetSnapPoint(new PointD(max.X + _grid, max.Y), _grid));
            }

            hmoved.AddRange(hPtLst);

            List<PointD> xMinMax = GetMinMaxPoints(hmoved, Coordinate.X);

            // GetMinMaxPoints results are read as minimum first and maximum last, here and for the
            // terminal extents above.
            double minX = xMinMax.First().X;
            double maxX = xMinMax.Last().X;

            List<PointD> vmoved = new List<PointD>();

            vmoved.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            vmoved.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));

            List<PointD> vExtendPt = GetMinMaxPoints(vPinPtLst, Coordinate.Y);

            if (vExtendPt.Count != 0)
            {
                PointD min = vExtendPt.First();
                PointD max = vExtendPt.Last();

                vmoved.Add(AppHelper.GetSnapPoint(new PointD(min.X, min.Y - _grid), _grid));
                vmoved.Add(AppHelper.GetSnapPoint(new PointD(max.X, max.Y + _grid), _grid));
            }

            vmoved.AddRange(vPtLst);

            List<PointD> yMinMax = GetMinMaxPoints(vmoved, Coordinate.Y);

            double minY = yMinMax.First().Y;
            double maxY = yMinMax.Last().Y;

            // The corners are rewritten from the min and max values, and SetBoundBoxes refreshes
            // the figure before the action-building step reads it.
            _ghostBndBox.X1 = minX;
            _ghostBndBox.Y1 = minY;
            _ghostBndBox.X2 = maxX;
            _ghostBndBox.Y2 = maxY;
            _ghostBndBox.SetBoundBoxes();
        }
    }
}
