/*
 * Turns a resize of a device's ghost bounding box into actions for the figures attached to the
 * device. Do rejects non-device schematics, failed CanDo checks, a missing ghost box, and mirrored
 * or too-small boxes. It then widens the ghost box in SetMinMaxBndArea so the box still reaches
 * the device's plug contacts and the wire circles on its edges. AddLinkedCircuitMoveActions
 * rebuilds the ghost device figure from that box and appends follow-text moves, shared symbol
 * updates and the child moves from GetChildCircuitMoveActions. Child figures are found by id on
 * the Plug and Wire2D layers, and each is assigned to the edge of the original box that it
 * touches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;

namespace CircuitDesignPresentor.Update.SizeChange
{
    /// <summary>
    /// Component이 Flopping되면서, 크기가 변경될 때, 연관 법 설정
    /// Device의 Move Action에서 사용함.
    /// </summary>
    public class DeviceResizingUpdator : PinOwnerResizingUpdator
    {
        // 크기변경된 Device의 Ghost 바운딩 박스.
        private RectangleFigure _ghostBndBox;

        /// <summary>
        /// A null ghost box is accepted here, and Do then returns false. Otherwise the box's bound
        /// boxes are computed right away, before any check in Do reads the box.
        /// </summary>
        public DeviceResizingUpdator(ICircuitDesign design, IFigure figure, RectangleFigure ghostBndBox) : 
            base(design, figure)
        {
            _ghostBndBox = ghostBndBox;

            if (_ghostBndBox != null)
                _ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// Returns false and leaves actions untouched when any guard fails. True means the ghost
        /// box was adjusted and actions were appended, though possibly none if no connectivity or
        /// ghost figure is found.
        /// </summary>
        public bool Do(List<AbstractAction> actions)
        {
            if (_schm.Type != CircuitDevice.Device)
                return false;

            if (!CanDo() || _ghostBndBox == null)
                return false;

            // Resize 범위를 벗어난 경우
            if (IsMirroredBndBox(_ghostBndBox) || IsMinBndBox(_ghostBndBox))
                return false;

            // Must run before AddLinkedCircuitMoveActions, because that method builds the device
            // figure and the move vectors from _ghostBndBox, so the widened box has to be in place
            // first.
            SetMinMaxBndArea();
            AddLinkedCircuitMoveActions(actions);

            return true;
        }

        /// <summary>
        /// Connectivty 를 계산애서 역순회 하지 않으면, 실행할 필요가 없다.
        /// 
        /// > 다른 도착지가 존재한다면 추가해줄 필요가 없다.
        /// </summary>
        private void AddLinkedCircuitMoveActions(List<AbstractAction> actions)
        {
            var entCvty = FindQueries.Cvty(_design, _schm);
            if (entCvty == null)
                return;

            // Find Ghost plug, 넘버링 완료한 element
            var ghostFig = GetGhostFigure(_figure);
            if (ghostFig == null)
                return;

            // Reset coordinate
            var dir = DirectionUtil.GetDirectionFromAngle(_figure.RotationAngle);
            // The ghost box and the direction taken from the figure's current rotation give the
            // new device geometry, which is saved into the ghost figure.
            var devFig = GeometryHelper.GetDeviceFigure(_design, _ghostBndBox, dir);

            // Update bnd box
            ghostFig.Save(devFig);
            
            // Bound boxes are refreshed after Save so that the ghost figure handed to
            // FollowTextMoverByPivotPoint carries the saved geometry's extents.
            ghostFig.SetBoundBoxes();

            // Link to childs
            var util = new FollowTextMoverByPivotPoint(_design, _figure, ghostFig);
            actions.AddRange(util.Do());
            
            if (entCvty.EntityChar == EntityCharacter.Shared)
                actions.AddRange(GetSharedSymbolUpdateActions(_schm, ghostFig, Direction.MAX));
            
            actions.AddRange(GetChildCircuitMoveActions());
        }

        /// <summary>
        /// Get plugs and wires moving vector action
        /// </summary>
        private List<AbstractAction> GetChildCircuitMoveActions()
        {
            var plugLyr = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            var w2dLyr  = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitLayerCategory.Wire2D);
            var actions = new List<AbstractAction>();
            if (!_schm.ExistChilds)
                return actions;

            // Empty일 수 있다.
            var moveVecs = GetMoveVectors(_orgBndBox, _ghostBndBox);
            // An empty map ends the method with an empty list before any child is looked up.
            if (moveVecs.Count == 0)
                return actions;
            
            // These are the four corners of the original box, and consecutive pairs form its
            // edges. Below, [0]-[1] is tested as West, [1]-[2] as North, [2]-[3] as East and
            // [3]-[0] as South.
            var segs = GeometryUtil.Get4Points(_orgBndBox);
            PointD p1 = PointD.Empty;
            PointD p2 = PointD.Empty;

            // plug이 연결된 wire2d가 없는 경우, Device와 Plug의 연결선 이룸.
            foreach (var pair in _schm.ChildIds)
            {
                // Each child id is looked up on both layers, so one id can yield both a plug move
                // and a pin move.
                var id = pair.Key;

                // Plug
                var plugFig = plugLyr.FindFigure(id);
                if (plugFig != null)
                {
                    var dir   = DirectionUtil.GetPlugDirection(plugFig);
                    // A plug facing a direction with no vector is skipped, and this continue also
                    // skips the Wire2D lookup for the same id.
                    if (!moveVecs.ContainsKey(dir))
                        continue;

                    var vec   = moveVecs[dir];
                    var segFigs = GetPinOwnerMoveActions(plugFig, vec);
                    actions.AddRange(segFigs);
                }

                // Wire2D
                var cirFig = w2dLyr.FindFigure(id);
                if (cirFig != null)
                {
                    var cir = cirFig as ICircle;
                    if (cir == null)
                        continue;

                    var cp  = new PointD(cir.CenterX, cir.CenterY);
                    // Direction.MAX marks a circle that touches none of the edges within _minTor,
                    // and such a circle moves only if moveVecs holds a MAX entry. The tests run in
                    // order and a later hit overwrites an earlier one, so a circle at a corner
                    // touching both the East and North edges is filed under North.
                    var dir = Direction.MAX;

                    if (IntersectionAlgorithm.SegmentCircleIntersection(segs[2], segs[3], cp, _minTor, ref p1, ref p2))
                        dir = Direction.East;
                    if (IntersectionAlgorithm.SegmentCircleIntersection(segs[0], segs[1], cp, _minTor, ref p1, ref p2))
                        dir = Direction.West;
                    if (IntersectionAlgorithm.SegmentCircleIntersection(segs[1], segs[2], cp, _minTor, ref p1, ref p2))
                        dir = Direction.North;
                    if (IntersectionAlgorithm.SegmentCircleIntersection(segs[3], segs[0], cp, _minTor, ref p1, ref p2))
                        dir = Direction.South;

                    if (!moveVecs.ContainsKey(dir))
                        continue;

                    var vec = moveVecs[dir];
                    var pinFig = GetPinMoveActions(cirFig, vec);
                    actions.AddRange(pinFig);
                }
            }

            return actions;
        }

        /// <summary>
        /// Resize정보를 Ghost figure에 저정한다.
        /// plug regen, bndbox regen때, resize정보를 참조한다.
        /// </summary>
        private void SetMinMaxBndArea()
        {
            var plugLyr  = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitLayerCategory.Plug);
            var w2dLyr   = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitLayerCategory.Wire2D);

            var upPnts   = new List<PointD>();
            var downPnts = new List<PointD>();
            var leftPnts = new List<PointD>();
            var rightPnts = new List<PointD>();

            var segs     = GeometryUtil.Get4Points(_orgBndBox);
            PointD p1    = PointD.Empty;
            PointD p2    = PointD.Empty;
            
            foreach (var pair in _schm.ChildIds)
            {
                var id = pair.Key;

                // Plug
                var plugFig = plugLyr.FindFigure(id);
                if (plugFig != null)
                {
                    var contactFig = GeometryHelper.ExtractContactSegmentFromPlug(plugFig);
                    if (contactFig == null)
                        continue;

                    var contactLine = contactFig as ILineSegment;
                    if (contactLine == null)
                        continue;

                    // Contact segments classed as Width add both endpoints to upPnts, and those
                    // classed as Height add them to rightPnts. These points later join the box
                    // extent directly, without a grid offset.
                    var co = DirectionUtil.GetCoordinateFromSegment(contactLine);
                    if (co == Coordinate.Width)
                    {
                        upPnts.Add(new PointD(contactLine.X1, contactLine.Y1));
                        upPnts.Add(new PointD(contactLine.X2, contactLine.Y2));
                    }
                    if (co == Coordinate.Height)
                    {
                        rightPnts.Add(new PointD(contactLine.X1, contactLine.Y1));
                        rightPnts.Add(new PointD(contactLine.X2, contactLine.Y2));
                    }
                }

                // Wire2D
                var w2dFig = w2dLyr.FindFigure(id);
                if (w2dFig != null)
                {
                    var cir = w2dFig as ICircle;
                    if (cir == null)
                        continue;

                    var cp = new PointD(cir.CenterX, cir.CenterY);

                    // Circles on the North or South edges go to downPnts and widen the box
                    // horizontally. Circles on the East or West edges go to leftPnts and widen it
                    // vertically.
                    if (IntersectionAlgorithm.SegmentCircleIntersection(segs[1], segs[2], cp, _minTor, ref p1, ref p2) ||
                        IntersectionAlgorithm.SegmentCircleIntersection(segs[3], segs[0], cp, _minTor, ref p1, ref p2))
                    {
                        downPnts.Add(cp);
                    }

                    if (IntersectionAlgorithm.SegmentCircleIntersection(segs[2], segs[3], cp, _minTor, ref p1, ref p2) ||
                        IntersectionAlgorithm.SegmentCircleIntersection(segs[0], segs[1], cp, _minTor, ref p1, ref p2))
                    {
                        leftPnts.Add(cp);
                    }
                }
            }

            // Reset bounding box
            var attcPnts = new List<PointD>();
            attcPnts.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            attcPnts.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));
            attcPnts.AddRange(upPnts);
            var widMinMaxs   = GetMinMaxPoints(downPnts, Coordinate.Width);
            if (widMinMaxs.Count != 0)
            {
                var oMin = widMinMaxs.First();
                var oMax = widMinMaxs.Last();

                // Each outermost circle is pushed one _grid outward before snapping. For example,
                // with _grid 5 and circles at x 10 and x 40, the points x 5 and x 45 are passed to
                // GetSnapPoint, and the snapped results join the width range.
                attcPnts.Add(CircuitDesignPackage.AppHelper.GetSnapPoint(new PointD(oMin.X - _grid, oMin.Y), _grid));
                attcPnts.Add(CircuitDesignPackage.AppHelper.GetSnapPoint(new PointD(oMax.X + _grid, oMax.Y), _grid));
            }
            
            var minMaxs  = GetMinMaxPoints(attcPnts, Coordinate.Width);
            // attcPnts always holds the two ghost corners, so the width range is never taken from
            // an empty list. First and Last are read as the minimum and maximum x.
            var minWid = minMaxs.First().X;
            var maxWid = minMaxs.Last().X;

            // Reset bounding box
            var attcPntLefts = new List<PointD>();
            attcPntLefts.Add(new PointD(_ghostBndBox.X1, _ghostBndBox.Y1));
            attcPntLefts.Add(new PointD(_ghostBndBox.X2, _ghostBndBox.Y2));
            attcPntLefts.AddRange(rightPnts);
            var heiMinMaxs = GetMinMaxPoints(leftPnts, Coordinate.Height);
            if (heiMinMaxs.Count != 0)
            {
                var oMin = heiMinMaxs.First();
                var oMax = heiMinMaxs.Last();

                attcPntLefts.Add(CircuitDesignPackage.AppHelper.GetSnapPoint(new PointD(oMin.X, oMin.Y - _grid), _grid));
                attcPntLefts.Add(CircuitDesignPackage.AppHelper.GetSnapPoint(new PointD(oMax.X, oMax.Y + _grid), _grid));
            }

            var minHeiMaxs = GetMinMaxPoints(attcPntLefts, Coordinate.Height);
            var minHei = minHeiMaxs.First().Y;
            var maxHei = minHeiMaxs.Last().Y;
            // X1 and Y1 receive the First values and X2 and Y2 the Last ones. SetBoundBoxes then
            // refreshes the box from these new corners.
            _ghostBndBox.X1 = minWid;
            _ghostBndBox.Y1 = minHei;
            _ghostBndBox.X2 = maxWid;
            _ghostBndBox.Y2 = maxHei;

            _ghostBndBox.SetBoundBoxes();
        }
    }
}
