/*
 * Clamps a plug contact's proposed (ghost) bounding box and builds the undo actions that carry the
 * resize to the figures linked to it. Do first rejects invalid boxes. SetMinMaxBndArea then widens
 * the ghost box so the plug's own pins stay inside with a one-grid margin. SetMaxBndAreaFromParent
 * limits the box to the parent device's pin-placement edge and stops it short of neighbouring
 * plugs and pins. AddLinkedCircuitMoveActions then appends actions for text, connectivity, the
 * shared symbol, child pins, the parent pin owner and the matched jack. Every step reads the same
 * _ghostBndBox, which is changed in place, and every move vector runs from the base's _orgBndBox
 * to that clamped box.
 */
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Figures;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Update.SizeChange
{
    ///<summary>
    /// Plug의 크기 변경시 발생하는 변경을 갱신하는 Updator
    /// 
    /// - 최대 영역 제한 체크
    ///   . 회로에서 devSchm의 pin위치까지만 크기변경이 가능(pin 포함)
    ///   . 층전체에서 devSchm의 pin위치까지만 크기변경이 가능(pin 포함)
    /// - Move 연결된 도형들의 크기변경 갱신
    ///   . Pin Place
    ///   . Sub Circuit 
    ///   . 매칭
    /// - 텍스트 위치, Schm 갱신
    /// - sharedSymbol이면 symbol fig 크기변경
    /// </summary>
    public class PlugResizingUpdator : PinOwnerResizingUpdator
    {
        /// <summary>
        /// The caller's own proposed box, kept by reference and not copied: the clamping in
        /// SetMinMaxBndArea rewrites its coordinates, so the caller sees the limited box after Do
        /// returns.
        /// </summary>
        private RectangleFigure _ghostBndBox;

        /// <summary>
        /// A null ghost box is accepted here. Do then returns false without adding any action.
        /// </summary>
        public PlugResizingUpdator(ICircuitDesign design, IFigure figure,
            RectangleFigure ghostBndBox)
            : base(design, figure)
        {
            _ghostBndBox = ghostBndBox;

            // Refreshes the box's cached bounds before any query reads them, since the caller may
            // have set its coordinates directly.
            if (_ghostBndBox != null)
                _ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// Undo연산 리턴순서
        ///   1) Text
        ///   2) Connectivity(Schm)
        ///   3) Sharedsymbol Fig
        ///   4) Child
        ///   5) Parent
        ///   6) Matched Circuit
        /// </summary>
        public bool Do(List<AbstractAction> actions)
        {
            // Only plug contacts are handled. For any other device type the list is left untouched
            // and false is returned.
            if (_schm.Type != DeviceType.PlugContact)
                return false;

            if (CanDo() == false || _ghostBndBox == null)
                return false;

            // A box for which the base's IsMirroredBndBox or IsMinBndBox holds is refused before
            // any clamping, so the ghost box stays as the caller left it.
            if (IsMirroredBndBox(_ghostBndBox) || IsMinBndBox(_ghostBndBox))
                return false;

            // Must run before the actions are built, because GetMoveVectors and
            // ConvertPlugConnectorFigure read _ghostBndBox. Building the actions first would move
            // linked figures to the unclamped size.
            SetMinMaxBndArea();

            #region Linked 회로 변경

            AddLinkedCircuitMoveActions(actions);

            #endregion

            // Also reached when AddLinkedCircuitMoveActions bails out early for a missing
            // connectivity entry or ghost figure, so true does not guarantee that actions were
            // added.
            return true;
        }

        /// <summary>
        /// Appends every follow-up action to the caller's list in a fixed order: text,
        /// connectivity, shared symbol, children, parent, matched circuit. This is the order listed
        /// in Do's summary.
        /// </summary>
        private void AddLinkedCircuitMoveActions(List<AbstractAction> actions)
        {
            EntityConn cvty = FindQueries.Cvty(_design, _schm);

            // Without a connectivity entry nothing is added at all, not even the text or
            // connectivity movers.
            if (cvty == null)
                return;

            IFigure ghostFig = GetGhostFigure(_figure);

            if (ghostFig == null)
                return;

            Direction direction = DirectionUtil.GetPlugDirection(_figure);

            // Builds the plug shape from the already clamped ghost box, keeping the plug's current
            // facing direction.
            PlugFigure newFig = GeometryHelper.ConvertPlugConnectorFigure(_design, _ghostBndBox, direction, false);

            // Writes the new shape into the ghost figure and refreshes its bounds, so the movers
            // below compare the current figure against the resized shape.
            ghostFig.Save(newFig);
            ghostFig.SetBoundBoxes();

            #region Text

            // The text and connectivity movers receive both the current figure and the resized
            // ghost, and derive their own moves from those two shapes.
            FollowTextMoverByPivotPoint textMover
                = new FollowTextMoverByPivotPoint(_design, _figure, ghostFig, null);

            actions.AddRange(textMover.Do());

            #endregion

            #region Schm connectivity

            FollowSchmMoverByPivotPoint schmMover
                = new FollowSchmMoverByPivotPoint(_design, _figure, ghostFig, null);

            actions.AddRange(schmMover.Do());

            #endregion

            #region shared symbol fig

            // Only a device marked as shared has a separate symbol figure to resize.
            if (cvty.EntityChar == EntityCharacter.SharedDeviceMark)
                actions.AddRange(GetSharedSymbolUpdateActions(_schm, ghostFig, direction));

            #endregion

            #region Sub circuit

            actions.AddRange(GetChildCircuitMoveActions());

            #endregion

            #region Super circuit

            actions.AddRange(GetParentCircuitMoveActions());

            #endregion

            #region Mathced Circuit

            actions.AddRange(GetMatchedCircuitMoveActions());

            #endregion
        }

        /// <summary>
        /// Moves each of the plug's own pins that sits on a side of the original box by the vector
        /// of the side that moved. Pins on unchanged sides, and pins touching no side, are left
        /// alone.
        /// </summary>
        private List<AbstractAction> GetChildCircuitMoveActions()
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Device_Outer);
            List<AbstractAction> actions = new List<AbstractAction>();

            if (_schm.ExistChilds == false)
                return actions;

            // One vector per side that changed between the original and ghost boxes. When this is
            // empty, no pin needs to move.
            Dictionary<Direction, Vector2D> moveVecs
                = GetMoveVectors(_orgBndBox, _ghostBndBox);

            if (moveVecs.Count == 0)
                return actions;

            // Pins are tested against the original box, because they still sit on its old edges.
            PointD[] points = GeometryUtil.Get4Points(_orgBndBox);
            PointD p1 = PointD.Empty, p2 = PointD.Empty;

            foreach (KeyValuePair<string, string> kv in _schm.ChildIds)
            {
                string childId = kv.Key;

                IFigure childFig = groupLayer.FindFigure(childId);

                if (childFig != null)
                {
                    ICircle childCircle = childFig as ICircle;

                    if (childCircle == null)
                        continue;

                    PointD pt = new PointD(childCircle.CenterX, childCircle.CenterY);

                    #region Direction 계산

                    // Starts at -1, which is not one of the four sides assigned below. A pin
                    // touching no side is looked up under this value.
                    Direction direction = (Direction)(-1);

                    // Each test uses a circle of radius _minTor around the pin centre against one
                    // side segment; the segment-to-side mapping follows Get4Points's corner order.
                    // The tests do not stop at the first hit, so a corner pin touching two sides
                    // takes the last match (Down, then Up, then Right, then Left).
                    if (IntersectionAlgorithm.SegmentCircleIntersection(
                            points[2], points[3], pt, _minTor, ref p1, ref p2))
                        direction = Direction.Left;

                    if (IntersectionAlgorithm.SegmentCircleIntersection(
                            points[0], points[1], pt, _minTor, ref p1, ref p2))
                        direction = Direction.Right;

                    if (IntersectionAlgorithm.SegmentCircleIntersection(
                            points[1], points[2], pt, _minTor, ref p1, ref p2))
                        direction = Direction.Up;

                    if (IntersectionAlgorithm.SegmentCircleIntersection(
                            points[3], points[0], pt, _minTor, ref p1, ref p2))
                        direction = Direction.Down;

                    #endregion

                    // Pins whose side did not move have no vector and are skipped.
                    if (moveVecs.ContainsKey(direction) == false)
                        continue;

                    Vector2D moveVec = moveVecs[direction];

                    #region Pin

                    actions.AddRange(GetPinMoveActions(childFig, moveVec));

                    #endregion
                }
            }

            return actions;
        }

        /// <summary>
        /// Moves the parent device's pin owner by the movement of the plug side that faces the
        /// parent.
        /// </summary>
        private List<AbstractAction> GetParentCircuitMoveActions()
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Super_Device);
            List<AbstractAction> actions = new List<AbstractAction>();

            if (_schm.ExistParent == false)
                return actions;

            Dictionary<Direction, Vector2D> moveVecs
                = GetMoveVectors(_orgBndBox, _ghostBndBox);

            if (moveVecs.Count == 0)
                return actions;

            IFigure parentFig = groupLayer.FindFigure(_schm.ParentId);

            if (parentFig == null)
                return actions;

            Direction plugDir = DirectionUtil.GetPlugDirection(_figure);
            // The parent lies on the side opposite the plug's facing.
            Direction parentDir = DirectionUtil.ReverseDirection(plugDir);

            #region Direction 계산

            // For example, a plug facing Left gives parentDir Right, so only moveVecs[Right] is
            // applied to the parent. Movement of any other side is ignored here.
            Direction direction = parentDir;

            if (moveVecs.ContainsKey(direction) == false)
                return actions;

            Vector2D moveVec = moveVecs[direction];

            #endregion

            #region PinOwner

            actions.AddRange(GetPinOwnerMoveActions(parentFig, moveVec));

            #endregion

            return actions;
        }

        /// <summary>
        /// Resizes the matched jack so that it keeps abutting the plug on its facing side. It then
        /// moves the jack's text, connectivity, shared symbol and child pins.
        /// </summary>
        private List<AbstractAction> GetMatchedCircuitMoveActions()
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Enclosed_Device);
            List<AbstractAction> actions = new List<AbstractAction>();

            if (_schm.ExistMatchs == false)
                return actions;

            #region 매칭 소자 찾기

            // Only the first matched id is used; any further matches are not resized.
            string matchedCktId = _schm.MatchIds.Keys.First();

            IFigure matchedFig = groupLayer.FindFigure(matchedCktId);

            SchmConn matchedSchm = FindQueries.Schm(_design, matchedCktId);
            EntityConn matchedCvty = FindQueries.Cvty(_design, matchedSchm);

            // A missing figure, schematic or connectivity entry for the match adds nothing.
            if (matchedFig == null || matchedSchm == null || matchedCvty == null)
                return actions;

            #endregion

            Direction plugDir = DirectionUtil.GetPlugDirection(_figure);

            #region 바운드영역 변경

            // The matched figure's original depth (w or h) is kept. Only its extent across the
            // plug side follows the ghost box.
            RectangleFigure orgMBox = GetOrgBndBox(matchedFig, matchedSchm.Type);

            double w = orgMBox.X2 - orgMBox.X1;
            double h = orgMBox.Y2 - orgMBox.Y1;

            RectangleFigure gMBox = null;

            // For example, with ghost X1 = 100, Y1 = 0, Y2 = 40 and w = 20, a Left plug gives a
            // matched box from (80, 0) to (100, 40), touching the ghost box's left edge.
            if (plugDir == Direction.Left)
                gMBox = new RectangleFigure(
                               _ghostBndBox.X1 - w, _ghostBndBox.Y1,
                               _ghostBndBox.X1, _ghostBndBox.Y2);

            if (plugDir == Direction.Right)
                gMBox = new RectangleFigure(
                               _ghostBndBox.X2, _ghostBndBox.Y1,
                               _ghostBndBox.X2 + w, _ghostBndBox.Y2);

            // Up places the matched box at smaller Y than the ghost's Y1, and Down at larger Y
            // than Y2.
            if (plugDir == Direction.Up)
                gMBox = new RectangleFigure(
                               _ghostBndBox.X1, _ghostBndBox.Y1 - h,
                               _ghostBndBox.X2, _ghostBndBox.Y1);

            if (plugDir == Direction.Down)
                gMBox = new RectangleFigure(
                               _ghostBndBox.X1, _ghostBndBox.Y2,
                               _ghostBndBox.X2, _ghostBndBox.Y2 + h);

            #endregion

            #region Matched 회로 갱신

            #region Matched Schm

            Direction matchedDir = DirectionUtil.ReverseDirection(plugDir);

            // The jack faces back toward the plug, so its direction is the reverse of the plug's.
            IFigure matchedNewFig = GeometryHelper.ConvertJackConnectorFigureByInnerBnd(_design, gMBox, matchedDir, false);

            if (matchedNewFig == null)
                return actions;

            // The matched figure's geometry change goes into the list before its text and
            // connectivity followers.
            actions.Add(new ChangeGeometryAction(matchedFig, matchedNewFig));

            #region Text

            FollowTextMoverByPivotPoint textMover
                = new FollowTextMoverByPivotPoint(_design, matchedFig, matchedNewFig, null);

            actions.AddRange(textMover.Do());

            #endregion

            #region Schm connectivity

            FollowSchmMoverByPivotPoint schmMover
                = new FollowSchmMoverByPivotPoint(_design, matchedFig, matchedNewFig, null);

            actions.AddRange(schmMover.Do());

            #endregion

            #region shared symbol fig

            if (matchedCvty.EntityChar == EntityCharacter.SharedDeviceMark)
                actions.AddRange(GetSharedSymbolUpdateActions(matchedSchm, matchedNewFig, matchedDir));

            #endregion

            #endregion

            #region Matched Child

            ILayer childLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Device_Outer);
            Dictionary<Direction, Vector2D> matchedMoveVecs
                = GetMoveVectors(orgMBox, gMBox);

            // Only the movement of the side facing the plug is applied. If that side did not move,
            // the child-pin moves are skipped but the actions gathered so far are still returned.
            if (matchedMoveVecs.ContainsKey(matchedDir) == false)
                return actions;

            Vector2D matchedMoveVec = matchedMoveVecs[matchedDir];

            // Unlike GetChildCircuitMoveActions, every child pin of the matched device gets the
            // same vector, with no test of which side it sits on.
            foreach (KeyValuePair<string, string> kv in matchedSchm.ChildIds)
            {
                string childId = kv.Key;

                IFigure childFig = childLayer.FindFigure(childId);

                if (childFig != null)
                    actions.AddRange(GetPinMoveActions(childFig, matchedMoveVec));
            }

            #endregion

            #endregion

            return actions;
        }

        /// <summary>
        /// Widens the ghost box so that the plug's own pins on the original edges stay inside it,
        /// one grid step from the box ends. It then applies the parent's limits if the plug has a
        /// parent.
        /// </summary>
        private void SetMinMaxBndArea()
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Device_Outer);

            List<PointD> leftLockedPins = new List<PointD>();
            List<PointD> topLockedPins = new List<PointD>();

            PointD[] points = GeometryUtil.Get4Points(_orgBndBox);
            PointD p1 = PointD.Empty, p2 = PointD.Empty;

            #region Pin 중심을 구한다.

            // Pins are circle figures on the outer device layer. Any other child figure is
            // ignored.
            foreach (KeyValuePair<string, string> kv in _schm.ChildIds)
            {
                string childId = kv.Key;

                IFigure childFig = groupLayer.FindFigure(childId);

                if (childFig != null)
                {
                    ICircle childCircle = childFig as ICircle;

                    if (childCircle == null)
                        continue;

                    PointD pt = new PointD(childCircle.CenterX, childCircle.CenterY);

                    // Pins on the segments mapped to Up and Down lie along horizontal edges, so
                    // they limit the X range (leftLockedPins). Pins on the Left and Right segments
                    // limit the Y range (topLockedPins). A corner pin can land in both lists.
                    if (IntersectionAlgorithm.SegmentCircleIntersection(
                            points[1], points[2], pt, _minTor, ref p1, ref p2)
                        ||
                        IntersectionAlgorithm.SegmentCircleIntersection(
                            points[3], points[0], pt, _minTor, ref p1, ref p2))
                    {
                        leftLockedPins.Add(pt);
                    }

                    if (IntersectionAlgorithm.SegmentCircleIntersection(
                            points[2], points[3], pt, _minTor, ref p1, ref p2)
                        ||
                        IntersectionAlgorithm.SegmentCircleIntersection(
                            points[0], points[1], pt, _minTor, ref p1, ref p2))
                    {
                        topLockedPins.Add(pt);
                    }
                }
            }

            #endregion

            #region 최대/최소 영역 구한다.

            #region X 좌표

            // The ghost box's corners are always candidates. Pin-derived candidates are added only
            // when locked pins exist.
            List<PointD> xPoints = new List<PointD>();
            xPoints.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            xPoints.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));

            List<PointD> leftPins = GetMinMaxPoints(leftLockedPins, Coordinate.X);

            if (leftPins.Count != 0)
            {
                PointD minP = leftPins.First();
                PointD maxP = leftPins.Last();

                // For example, with grid 10 and locked pins at x = 110 and x = 150, the candidates
                // are snap(100) and snap(160).
                xPoints.Add(AppHelper.GetSnapPoint(new PointD(minP.X - _grid, minP.Y), _grid));
                xPoints.Add(AppHelper.GetSnapPoint(new PointD(maxP.X + _grid, maxP.Y), _grid));
            }

            // The code treats First and Last of GetMinMaxPoints as the smallest and largest
            // values. A ghost X range of 100..140 therefore grows to 100..160 in the example
            // above, and the box can only widen here.
            List<PointD> xs = GetMinMaxPoints(xPoints, Coordinate.X);
            double newX1 = xs.First().X;
            double newX2 = xs.Last().X;

            #endregion

            #region Y 좌표

            List<PointD> yPoints = new List<PointD>();
            yPoints.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            yPoints.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));

            List<PointD> topPins = GetMinMaxPoints(topLockedPins, Coordinate.Y);

            if (topPins.Count != 0)
            {
                PointD minP = topPins.First();
                PointD maxP = topPins.Last();

                yPoints.Add(AppHelper.GetSnapPoint(new PointD(minP.X, minP.Y - _grid), _grid));
                yPoints.Add(AppHelper.GetSnapPoint(new PointD(maxP.X, maxP.Y + _grid), _grid));
            }

            List<PointD> ys = GetMinMaxPoints(yPoints, Coordinate.Y);
            double newY1 = ys.First().Y;
            double newY2 = ys.Last().Y;

            #endregion

            // Written back into the caller's box before the parent limits are computed, because
            // SetMaxBndAreaFromParent starts from these values.
            _ghostBndBox.X1 = newX1;
            _ghostBndBox.Y1 = newY1;

            _ghostBndBox.X2 = newX2;
            _ghostBndBox.Y2 = newY2;

            _ghostBndBox.SetBoundBoxes();

            #endregion

            // The parent limits run last and overwrite edges set above, so they take precedence
            // over the pin margins.
            if (_schm.ExistParent)
                SetMaxBndAreaFromParent();
        }

        /// <summary>
        /// Limits the ghost box, across the plug's facing axis, to the parent's pin-placement
        /// segment. It also stops the box at the nearest same-facing plug contacts and one grid
        /// step short of the nearest pins beyond the original box.
        /// </summary>
        private void SetMaxBndAreaFromParent()
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Super_Device);
            SchmConn parentSchm = FindQueries.Schm(_design, _schm.ParentId);

            if (parentSchm == null)
                return;

            IFigure parentFig = groupLayer.FindFigure(parentSchm.Id);

            if (parentFig == null)
                return;

            Direction plugDir = DirectionUtil.GetPlugDirection(_figure);
            // Only the first extracted segment for the plug's direction is used. Without one, or
            // if it is not a line segment, the box is left as set by SetMinMaxBndArea.
            List<IFigure> pinSegs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(parentFig, plugDir);

            if (pinSegs.Count == 0)
                return;

            ILineSegment pinSeg = pinSegs[0] as ILineSegment;

            if (pinSeg == null)
                return;

            double edgeX1, edgeX2, edgeY1, edgeY2;

            edgeX1 = _ghostBndBox.X1;
            edgeX2 = _ghostBndBox.X2;
            edgeY1 = _ghostBndBox.Y1;
            edgeY2 = _ghostBndBox.Y2;

            PointD pinSegP1 = new PointD(pinSeg.X1, pinSeg.Y1);
            PointD pinSegP2 = new PointD(pinSeg.X2, pinSeg.Y2);

            // Left and Right plugs are clamped in Y between the segment's endpoints, sorted so
            // that pinSegP1 holds the smaller Y. Up and Down plugs are clamped the same way in X.
            if (plugDir == Direction.Left || plugDir == Direction.Right)
            {
                if (pinSegP1.Y > pinSegP2.Y)
                    GeometryUtil.Swap(ref pinSegP1, ref pinSegP2);

                if (edgeY2 > pinSegP2.Y)
                    edgeY2 = pinSegP2.Y;

                if (edgeY1 < pinSegP1.Y)
                    edgeY1 = pinSegP1.Y;
            }

            if (plugDir == Direction.Up || plugDir == Direction.Down)
            {
                if (pinSegP1.X > pinSegP2.X)
                    GeometryUtil.Swap(ref pinSegP1, ref pinSegP2);

                if (edgeX2 > pinSegP2.X)
                    edgeX2 = pinSegP2.X;

                if (edgeX1 < pinSegP1.X)
                    edgeX1 = pinSegP1.X;
            }

            // An empty point means no neighbouring plug on that side. Otherwise the edge may reach
            // the neighbour's contact end exactly, with no grid gap.
            Pair<PointD, PointD> plugPoints = GetNearestPlugEdgePointsFromDevice(parentSchm, plugDir);
            PointD plugEdgeLeftTopPoint = plugPoints.FirstItem;
            PointD plugEdgeRightBottomPoint = plugPoints.SecondItem;

            if (plugDir == Direction.Left || plugDir == Direction.Right)
            {
                if (plugEdgeLeftTopPoint.IsEmpty == false)
                {
                    if (edgeY2 > plugEdgeLeftTopPoint.Y)
                        edgeY2 = plugEdgeLeftTopPoint.Y;
                }

                if (plugEdgeRightBottomPoint.IsEmpty == false)
                {
                    if (edgeY1 < plugEdgeRightBottomPoint.Y)
                        edgeY1 = plugEdgeRightBottomPoint.Y;
                }
            }

            if (plugDir == Direction.Up || plugDir == Direction.Down)
            {
                if (plugEdgeLeftTopPoint.IsEmpty == false)
                {
                    if (edgeX2 > plugEdgeLeftTopPoint.X)
                        edgeX2 = plugEdgeLeftTopPoint.X;
                }

                if (plugEdgeRightBottomPoint.IsEmpty == false)
                {
                    if (edgeX1 < plugEdgeRightBottomPoint.X)
                        edgeX1 = plugEdgeRightBottomPoint.X;
                }
            }

            // Neighbouring pins leave a one-grid gap, but the edge never moves inside the original
            // box.
            Pair<PointD, PointD> pinPoints = GetNearestPinEdgePointsFromDevice(parentSchm, plugDir, pinSeg);
            plugEdgeLeftTopPoint = pinPoints.FirstItem;
            plugEdgeRightBottomPoint = pinPoints.SecondItem;

            PointD snapPt1;
            PointD snapPt2;

            if (plugDir == Direction.Left || plugDir == Direction.Right)
            {
                if (plugEdgeLeftTopPoint.IsEmpty == false)
                {
                    if (edgeY2 > plugEdgeLeftTopPoint.Y)
                    {
                        // For example, with _orgBndBox.Y2 = 100, grid 10 and a pin at Y 130, an
                        // edgeY2 of 150 becomes snap(120) = 120. A pin at Y 105 gives snap(95),
                        // which is not above 100, so edgeY2 falls back to 100.
                        snapPt1 = AppHelper.GetSnapPoint(new PointD(plugEdgeLeftTopPoint.X, plugEdgeLeftTopPoint.Y - _grid), _grid);

                        if (snapPt1.Y > _orgBndBox.Y2)
                            edgeY2 = snapPt1.Y;
                        else
                            edgeY2 = _orgBndBox.Y2;
                    }
                }

                if (plugEdgeRightBottomPoint.IsEmpty == false)
                {
                    if (edgeY1 < plugEdgeRightBottomPoint.Y)
                    {
                        snapPt2 = AppHelper.GetSnapPoint(new PointD(plugEdgeRightBottomPoint.X, plugEdgeRightBottomPoint.Y + _grid), _grid);

                        if (snapPt2.Y < _orgBndBox.Y1)
                            edgeY1 = snapPt2.Y;
                        else
                            edgeY1 = _orgBndBox.Y1;
                    }
                }
            }

            if (plugDir == Direction.Up || plugDir == Direction.Down)
            {
                if (plugEdgeLeftTopPoint.IsEmpty == false)
                {
                    if (edgeX2 > plugEdgeLeftTopPoint.X)
                    {
                        snapPt1 = AppHelper.GetSnapPoint(new PointD(plugEdgeLeftTopPoint.X - _grid, plugEdgeLeftTopPoint.Y), _grid);

                        if (snapPt1.X > _orgBndBox.X2)
                            edgeX2 = snapPt1.X;
                        else
                            edgeX2 = _orgBndBox.X2;
                    }
                }

                if (plugEdgeRightBottomPoint.IsEmpty == false)
                {
                    if (edgeX1 < plugEdgeRightBottomPoint.X)
                    {
                        snapPt2 = AppHelper.GetSnapPoint(new PointD(plugEdgeRightBottomPoint.X + _grid, plugEdgeRightBottomPoint.Y), _grid);

                        if (snapPt2.X < _orgBndBox.X1)
                            edgeX1 = snapPt2.X;
                        else
                            edgeX1 = _orgBndBox.X1;
                    }
                }
            }

            // Overwrites all four coordinates of the caller's box, including those the checks
            // above left unchanged.
            _ghostBndBox.X1 = edgeX1;
            _ghostBndBox.Y1 = edgeY1;
            _ghostBndBox.X2 = edgeX2;
            _ghostBndBox.Y2 = edgeY2;

            _ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// Finds the contact segments of the parent's other plugs that face the same way. FirstItem
        /// is the nearest contact start at or beyond the original box's far end (larger
        /// coordinate). SecondItem is the nearest contact end at or before its near end. Plugs
        /// overlapping the box's span are ignored.
        /// </summary>
        private Pair<PointD, PointD> GetNearestPlugEdgePointsFromDevice(SchmConn devSchm, Direction edgedir)
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Enclosed_Device);

            Pair<PointD, PointD> retVal = new Pair<PointD, PointD>(PointD.Empty, PointD.Empty);

            // double.MaxValue serves as the "not yet found" marker, so any candidate, including one
            // at distance 0, is taken first and only a strictly nearer one replaces it.
            double lDis = double.MaxValue;
            double tDis = double.MaxValue;

            foreach (KeyValuePair<string, string> kv in devSchm.ChildIds)
            {
                string childId = kv.Key;

                // The plug being resized is excluded so that it does not limit itself.
                if (childId.Equals(_figure.UniqueName))
                    continue;

                IFigure childFig = groupLayer.FindFigure(childId);

                if (childFig == null)
                    continue;

                Direction plugDir = DirectionUtil.GetPlugDirection(childFig);

                // Plugs facing another way lie on other sides of the parent and cannot collide
                // along this edge.
                if (edgedir.Equals(plugDir) == false)
                    continue;

                IFigure pinSeg = GeometryHelper.ExtractContactSegmentFromPlug(childFig);

                if (pinSeg == null)
                    continue;

                ILineSegment contactSeg = pinSeg as ILineSegment;

                if (contactSeg == null)
                    continue;

                PointD p1 = new PointD(contactSeg.X1, contactSeg.Y1);
                PointD p2 = new PointD(contactSeg.X2, contactSeg.Y2);

                if (edgedir == Direction.Left || edgedir == Direction.Right)
                {
                    if (p1.Y > p2.Y)
                        GeometryUtil.Swap(ref p1, ref p2);

                    // b1 and b2 share p1's X, so the distances below are purely along Y.
                    PointD b1 = new PointD(p1.X, _orgBndBox.Y1);
                    PointD b2 = new PointD(p1.X, _orgBndBox.Y2);

                    if (b1.Y > b2.Y)
                        GeometryUtil.Swap(ref b1, ref b2);

                    // The neighbour starts beyond the far end or touches it within _minTor. A
                    // closer such neighbour replaces the stored one.
                    if (p1.Y > b2.Y || GeometryUtil.AreEqual(p1, b2, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b2, p1);

                        if (lDis > dis)
                        {
                            lDis = dis;
                            retVal.FirstItem = p1;
                        }
                    }

                    if (p2.Y < b1.Y || GeometryUtil.AreEqual(p2, b1, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b1, p2);

                        if (tDis > dis)
                        {
                            tDis = dis;
                            retVal.SecondItem = p2;
                        }
                    }
                }

                // Same search along X for plugs facing Up or Down.
                if (edgedir == Direction.Up || edgedir == Direction.Down)
                {
                    if (p1.X > p2.X)
                        GeometryUtil.Swap(ref p1, ref p2);

                    PointD b1 = new PointD(_orgBndBox.X1, p1.Y);
                    PointD b2 = new PointD(_orgBndBox.X2, p1.Y);

                    if (b1.X > b2.X)
                        GeometryUtil.Swap(ref b1, ref b2);

                    if (p1.X > b2.X || GeometryUtil.AreEqual(p1, b2, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b2, p1);

                        if (lDis > dis)
                        {
                            lDis = dis;
                            retVal.FirstItem = p1;
                        }
                    }

                    if (p2.X < b1.X || GeometryUtil.AreEqual(p2, b1, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b1, p2);

                        if (tDis > dis)
                        {
                            tDis = dis;
                            retVal.SecondItem = p2;
                        }
                    }
                }
            }

            // Either item stays PointD.Empty when no neighbour was found on that side. The caller
            // checks IsEmpty before using it.
            return retVal;
        }

        /// <summary>
        /// Among pins whose _minTor circle meets edgeLine, finds the nearest one at or beyond the
        /// original box's far end (FirstItem) and the nearest at or before its near end
        /// (SecondItem). Each result is projected onto edgeLine's first endpoint coordinate.
        /// </summary>
        private Pair<PointD, PointD> GetNearestPinEdgePointsFromDevice(
            SchmConn devSchm, Direction edgedir, ILineSegment edgeLine)
        {
            ILayer groupLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Figure_Device_Outer);

            Pair<PointD, PointD> retVal = new Pair<PointD, PointD>(PointD.Empty, PointD.Empty);

            // Here 0.0 marks a slot with nothing stored yet: the AreEqual checks below let the
            // first candidate fill it, and the > check lets a strictly nearer one replace it.
            double lDis = 0.0;
            double tDis = 0.0;

            PointD p1 = PointD.Empty, p2 = PointD.Empty;
            PointD lp = new PointD(edgeLine.X1, edgeLine.Y1);
            PointD lp1 = new PointD(edgeLine.X2, edgeLine.Y2);

            foreach (KeyValuePair<string, string> kv in devSchm.ChildIds)
            {
                string childId = kv.Key;

                IFigure childFig = groupLayer.FindFigure(childId);

                if (childFig == null)
                    continue;

                ICircle childCircle = childFig as ICircle;

                if (childCircle == null)
                    continue;

                PointD pt = new PointD(childCircle.CenterX, childCircle.CenterY);

                // Only pins lying on the parent's pin-placement segment can limit the plug.
                if (IntersectionAlgorithm.SegmentCircleIntersection(lp, lp1,
                    pt, _minTor, ref p1, ref p2) == false)
                    continue;

                if (edgedir == Direction.Left || edgedir == Direction.Right)
                {
                    PointD b1 = new PointD(lp.X, _orgBndBox.Y1);
                    PointD b2 = new PointD(lp.X, _orgBndBox.Y2);

                    if (b1.Y > b2.Y)
                        GeometryUtil.Swap(ref b1, ref b2);

                    if (pt.Y > b2.Y || GeometryUtil.AreEqual(pt, b2, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b2, pt);

                        if (GeometryUtil.AreEqual(lDis, 0.0, 0.0001))
                        {
                            lDis = dis;
                            // The stored point takes the segment's X with the pin's Y, so the
                            // caller's snap and grid offset work along Y on the segment line.
                            retVal.FirstItem = new PointD(lp.X, pt.Y);
                        }

                        if (lDis > dis)
                        {
                            lDis = dis;
                            retVal.FirstItem = new PointD(lp.X, pt.Y);
                        }
                    }

                    if (pt.Y < b1.Y || GeometryUtil.AreEqual(pt, b1, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b1, pt);

                        if (GeometryUtil.AreEqual(tDis, 0.0, 0.0001))
                        {
                            tDis = dis;
                            retVal.SecondItem = new PointD(lp.X, pt.Y);
                        }

                        if (tDis > dis)
                        {
                            tDis = dis;
                            retVal.SecondItem = new PointD(lp.X, pt.Y);
                        }
                    }
                }

                if (edgedir == Direction.Up || edgedir == Direction.Down)
                {
                    // Same search along X for plugs facing Up or Down, projecting onto the
                    // segment's Y.
                    PointD b1 = new PointD(_orgBndBox.X1, lp.Y);
                    PointD b2 = new PointD(_orgBndBox.X2, lp.Y);

                    if (b1.X > b2.X)
                        GeometryUtil.Swap(ref b1, ref b2);

                    if (pt.X > b2.X || GeometryUtil.AreEqual(pt, b2, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b2, pt);

                        if (GeometryUtil.AreEqual(lDis, 0.0, 0.0001))
                        {
                            lDis = dis;
                            retVal.FirstItem = new PointD(pt.X, lp.Y);
                        }

                        if (lDis > dis)
                        {
                            lDis = dis;
                            retVal.FirstItem = new PointD(pt.X, lp.Y);
                        }
                    }

                    if (pt.X < b1.X || GeometryUtil.AreEqual(pt, b1, _minTor))
                    {
                        double dis = GeometryUtil.GetDistance(b1, pt);

                        if (GeometryUtil.AreEqual(tDis, 0.0, 0.0001))
                        {
                            tDis = dis;
                            retVal.SecondItem = new PointD(pt.X, lp.Y);
                        }

                        if (tDis > dis)
                        {
                            tDis = dis;
                            retVal.SecondItem = new PointD(pt.X, lp.Y);
                        }
                    }
                }
            }

            return retVal;
        }
    }
}
