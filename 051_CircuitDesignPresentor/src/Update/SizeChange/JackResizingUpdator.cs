/*
 * Resizes a jack-type connector from a dragged ghost rectangle and records the results as undoable
 * actions, including moving the plug it is matched with. Do checks the item type and the inherited
 * guards. SetMinMaxBndArea then widens the ghost rectangle to keep the terminal circles on the
 * original edges inside it. AddLinkedCircuitMoveActions rebuilds the jack from that rectangle and
 * appends text, schematic, shared-symbol, child-terminal and matched-plug actions. The matched
 * plug is rebuilt against the opposite side of the widened jack with its old width or height, its
 * terminals are shifted by the vector for that side, and the caller's ghost rectangle is changed
 * in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.MovedInfo;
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
using CircuitDesignPresentor.ExtendFigure.FigureGroup;
using CircuitDesignPackage.Document.History;

namespace CircuitDesignPresentor.Update.SizeChange
{
    /// <summary>
    /// Follows the same flow as the device updater, but with no plug children, with a schematic
    /// follower and with matched-circuit handling.
    /// </summary>
    public class JackResizingUpdator : PinOwnerResizingUpdator
    {
        /// <summary>
        /// Caller's rectangle, held by reference, which SetMinMaxBndArea overwrites.
        /// </summary>
        private RectangleFigure _ghostBndBox;

        public JackResizingUpdator(ICircuitDesign design, IFigure figure, RectangleFigure ghostBndBox)
            : base(design, figure)
        {
            _ghostBndBox = ghostBndBox;

            if (_ghostBndBox != null)
                _ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// Returns false when the type is not 3003, CanDo fails, or the ghost is null, mirrored or
        /// at its minimum size. The ghost is widened before any action is built, and true is
        /// returned even if those steps add nothing.
        /// </summary>
        public bool Do(List<AbstractAction> actions)
        {
            if (_schm.Type != 3003)
                return false;

            if (CanDo() == false || _ghostBndBox == null)
                return false;

            if (IsMirroredBndBox(_ghostBndBox) || IsMinBndBox(_ghostBndBox))
                return false;

            SetMinMaxBndArea();

            AddLinkedCircuitMoveActions(actions);

            return true;
        }
        /// <summary>
        /// Appends in this order: text follow, schematic follow, shared-symbol update for the jack,
        /// child terminal moves, then the matched plug and its terminals. A missing entity or ghost
        /// ends the method with no actions added.
        /// </summary>
        private void AddLinkedCircuitMoveActions(List<AbstractAction> actions)
        {
            EntityConn entity = FindQueries.Cvty(_design, _schm);
            if (entity == null)
                return;

            IFigure ghost = GetGhostFigure(_figure);
            if (ghost == null)
                return;

            // The jack's facing side is read from the unchanged _figure and reused for the
            // shared-symbol update. GetMatchedCircuitMoveActions reads it again the same way.
            Direction jackDir = DirectionUtil.GetJackDirection(_design, _figure, true);

            // The jack shape is regenerated with the widened rectangle as its inner bound and
            // saved into the ghost.
            IFigure jackFigure = GeometryHelper.ConvertJackConnectorFigureByInnerBnd(_design, _ghostBndBox, jackDir, false);
            ghost.Save(jackFigure);
            ghost.SetBoundBoxes();

            FollowTextMoverByPivotPoint followText = new FollowTextMoverByPivotPoint(_design, _figure, ghost);
            actions.AddRange(followText.Do());

            FollowSchmMoverByPivotPoint followSchm = new FollowSchmMoverByPivotPoint(_design, _figure, ghost);
            actions.AddRange(followSchm.Do());

            if (entity.EntityChar == EntityCharacter.Shared)
                actions.AddRange(GetSharedSymbolUpdateActions(_schm, ghost, jackDir));

            actions.AddRange(GetChildCircuitMoveActions());

            actions.AddRange(GetMatchedCircuitMoveActions());
        }
        /// <summary>
        /// Moves child terminals only. Each circle's side is found against the original box edges
        /// in the order Right, Left, Top, Bottom, so the last edge hit wins, and its vector comes
        /// from GetMoveVectors. Terminals with no matching vector stay put.
        /// </summary>
        private List<AbstractAction> GetChildCircuitMoveActions()
        {
            ILayer terminalLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Terminal);

            List<AbstractAction> childActions = new List<AbstractAction>();

            if (_schm.ExistChilds == false)
                return childActions;

            // move info
            Dictionary<Direction, Vector2D> moveInfos = GetMoveVectors(_orgBndBox, _ghostBndBox);

            if (moveInfos.Count == 0)
                return childActions;

            // Original-box corners, because the terminals still sit on the old edges.
            PointD[] points = GeometryUtil.Get4Points(_orgBndBox);

            PointD tanPt1 = PointD.Empty;
            PointD tanPt2 = PointD.Empty;

            foreach (var kv in _schm.ChildIds)
            {
                String childId = kv.Key;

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

                        Direction dir = Direction.None;

                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[2], points[3], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Right;
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[0], points[1], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Left;
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[1], points[2], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Top;
                        if (IntersectionAlgorithm.SegmentCircleIntersection(points[3], points[0], center, _minTor, ref tanPt1, ref tanPt2))
                            dir = Direction.Bottom;

                        // Directions with no entry in moveInfos are skipped.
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
        /// Rebuilds the first matched plug so it sits against the widened jack box on the side
        /// opposite the jack direction, keeping its original width or height, and then moves its
        /// child terminals. Returns nothing when there are no matches or when the plug figure, its
        /// schematic or its entity cannot be found.
        /// </summary>
        private List<AbstractAction> GetMatchedCircuitMoveActions()
        {
            ILayer plugLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);

            List<AbstractAction> matchedActions = new List<AbstractAction>();

            if (_schm.ExistMatchs == false)
                return matchedActions;

            // Only the first key of MatchIds is used.
            String matchedId = _schm.MatchIds.Keys.First();

            IFigure matchedFigure = plugLayer.FindFigure(matchedId);
            SchmConn matchedSchm = FindQueries.Schm(_design, matchedId);
            EntityConn matchedEntity = FindQueries.Cvty(_design, matchedSchm);

            if (matchedFigure == null || matchedSchm == null || matchedEntity == null)
                return matchedActions;

            Direction dir = DirectionUtil.GetJackDirection(_design, _figure, true);

            RectangleFigure orgMatchedBnd = GetOrgBndBox(matchedFigure, matchedSchm.Type);

            // Original extent of the matched plug from GetOrgBndBox: oldH is its span along X and
            // oldV its span along Y.
            double oldH = orgMatchedBnd.X2 - orgMatchedBnd.X1; ;
            double oldV = orgMatchedBnd.Y2 - orgMatchedBnd.Y1;

            RectangleFigure inMatchedBnd = null;

            // The new plug box shares the ghost's span on the other axis and lies just outside the
            // ghost edge. Example: jack direction Right, ghost X1 100 and oldH 30 give a plug box
            // from X 70 to 100 over the ghost's Y range. For any other direction value,
            // inMatchedBnd stays null.
            if (dir == Direction.Right) inMatchedBnd = new RectangleFigure(_ghostBndBox.X1 - oldH, _ghostBndBox.Y1, _ghostBndBox.X1, _ghostBndBox.Y2);
            if (dir == Direction.Left) inMatchedBnd = new RectangleFigure(_ghostBndBox.X2, _ghostBndBox.Y1, _ghostBndBox.X2 + oldH, _ghostBndBox.Y2);
            if (dir == Direction.Top) inMatchedBnd = new RectangleFigure(_ghostBndBox.X1, _ghostBndBox.Y1 - oldV, _ghostBndBox.X2, _ghostBndBox.Y1);
            if (dir == Direction.Bottom) inMatchedBnd = new RectangleFigure(_ghostBndBox.X1, _ghostBndBox.Y2, _ghostBndBox.X2, _ghostBndBox.Y2 + oldV);

            // The plug faces back toward the jack, so it is built and updated with the reversed
            // direction.
            Direction reverseDir = DirectionUtil.ReverseDirection(dir);

            PlugFigure convertedFig = GeometryHelper.ConvertPlugConnectorFigure(_design, inMatchedBnd, reverseDir, false);

            // If the plug figure cannot be built, no plug, text, schematic or terminal actions are
            // returned for the match.
            if (convertedFig == null)
                return matchedActions;

            // The plug's change is recorded as an action, whereas the jack's ghost was modified
            // directly.
            matchedActions.Add(new ChangeGeometryAction(matchedFigure, convertedFig));

            FollowTextMoverByPivotPoint followText = new FollowTextMoverByPivotPoint(_design, matchedFigure, convertedFig);
            matchedActions.AddRange(followText.Do());

            FollowSchmMoverByPivotPoint followSchm = new FollowSchmMoverByPivotPoint(_design, matchedFigure, convertedFig);
            matchedActions.AddRange(followSchm.Do());

            if (matchedEntity.EntityChar == EntityCharacter.Shared)
                matchedActions.AddRange(GetSharedSymbolUpdateActions(matchedSchm, convertedFig, reverseDir));

            // child-matched
            ILayer terminalLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Terminal);

            // Every child terminal of the matched plug moves by the single vector for the reversed
            // side, computed from the plug's old and new boxes. Without such a vector the
            // terminals stay where they are, but the plug actions above are still returned.
            Dictionary<Direction, Vector2D> moveInfos = GetMoveVectors(orgMatchedBnd, inMatchedBnd);

            if (moveInfos.ContainsKey(reverseDir) == false)
                return matchedActions;

            Vector2D vector = moveInfos[reverseDir];

            foreach (var kv in matchedSchm.ChildIds)
            {
                String childId = kv.Key;

                IFigure childFigure = terminalLayer.FindFigure(childId);
                if (childFigure == null) continue;

                matchedActions.AddRange(GetPinMoveActions(childFigure, vector));
            }

            return matchedActions;
        }
        /// <summary>
        /// Widens _ghostBndBox to cover terminals only; plug contacts are not considered. The ghost
        /// corners plus one grid step beyond the outermost circle centres on the original
        /// points[1]-points[2] and points[3]-points[0] edges set the X range, and the other two
        /// edges set the Y range.
        /// </summary>
        private void SetMinMaxBndArea()
        {
            ILayer terminalLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Terminal);

            List<PointD> hPinPtLst = new List<PointD>();
            List<PointD> vPinPtLst = new List<PointD>();

            PointD[] points = GeometryUtil.Get4Points(_orgBndBox);

            PointD tanPt1 = PointD.Empty;
            PointD tanPt2 = PointD.Empty;

            foreach (var kv in _schm.ChildIds)
            {
                String childId = kv.Key;

                IFigure childFigure = terminalLayer.FindFigure(childId);
                if (childFigure != null)
                {
                    ICircle circle = childFigure as ICircle;

                    if (circle == null)
                    {
                        continue;
                    }

                    PointD center = new PointD(circle.CenterX, circle.CenterY);

                    // A circle near a corner can touch edges from both pairs and then widens both
                    // axes.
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

            // Starting from the ghost corners keeps the list non-empty, so at worst the X range
            // stays the ghost's own.
            List<PointD> hmoved = new List<PointD>();
            hmoved.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            hmoved.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));

            List<PointD> hExtendPt = GetMinMaxPoints(hPinPtLst, Coordinate.X);

            if (hExtendPt.Count != 0)
            {
                PointD min = hExtendPt.First();
                PointD max = hExtendPt.Last();

                // Example: terminal centres at X 10 and 50 with _grid 10 add 0 and 60 before
                // snapping, so a ghost from 20 to 40 becomes 0 to 60.
                hmoved.Add(AppHelper.GetSnapPoint(new PointD(min.X - _grid, min.Y), _grid));
                hmoved.Add(AppHelper.GetSnapPoint(new PointD(max.X + _grid, max.Y), _grid));
            }

            List<PointD> xMinMax = GetMinMaxPoints(hmoved, Coordinate.X);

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

                // Same rule along Y: the grid step is taken off the lowest centre and added to the
                // highest.
                vmoved.Add(AppHelper.GetSnapPoint(new PointD(min.X, min.Y - _grid), _grid));
                vmoved.Add(AppHelper.GetSnapPoint(new PointD(max.X, max.Y + _grid), _grid));
            }

            List<PointD> yMinMax = GetMinMaxPoints(vmoved, Coordinate.Y);

            double minY = yMinMax.First().Y;
            double maxY = yMinMax.Last().Y;

            // The widened bounds replace the ghost's corners, and SetBoundBoxes refreshes it
            // before AddLinkedCircuitMoveActions rebuilds the jack from it.
            _ghostBndBox.X1 = minX;
            _ghostBndBox.Y1 = minY;
            _ghostBndBox.X2 = maxX;
            _ghostBndBox.Y2 = maxY;
            _ghostBndBox.SetBoundBoxes();
        }
    }
}
