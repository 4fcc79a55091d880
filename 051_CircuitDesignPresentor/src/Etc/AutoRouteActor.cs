/*
 * Computes an orthogonal polyline between two points that detours around rectangular blocks built
 * from figures on the schematic layers. On construction the blocks are collected once from the
 * diagram, grown by one grid step and snapped to the grid. GetPoints first builds a grid-snapped
 * staircase from start to end and intersects each of its segments with every block's edges. It
 * then orders the hit blocks by distance from the start and walks each one along its perimeter,
 * taking whichever of the clockwise or counterclockwise detours is shorter. Every point passes
 * through AddPathPoints, which drops near-duplicates and inserts bend points between diagonal
 * neighbours.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Etc
{
    public class AutoRouteActor
    {
        /// <summary>
        /// Two points closer than this are treated as the same point in every equality check in
        /// this class.
        /// </summary>
        const double toleranceDistance = 0.0001;

        /// <summary>
        /// Source of the grid step and of the layers that the blocks are built from.
        /// </summary>
        ICircuitDesign _diagram;
        /// <summary>
        /// Selects the ConstructLocalCircuit behaviour: box-in-box pruning is skipped in
        /// OwnerFigureBlocks and done in RemoveBlockInBlock instead.
        /// </summary>
        EntityType _excuteType;
        /// <summary>
        /// One tenth of the horizontal grid step, used to trim segment ends and as the radius when
        /// matching points against edges. A grid step of 10 gives 1.0.
        /// </summary>
        double _largeTor;
        /// <summary>
        /// Built once in the constructor and keyed by the bound rectangle's UniqueName. Each value
        /// pairs a layer category code with the grown, snapped rectangle, so figure changes made
        /// after construction are not seen by this instance.
        /// </summary>
        Dictionary<string, Pair<int, RectangleFigure>> _ownerFigureBlocks;
        /// <summary>
        /// Per-call state that GetPoints clears. It holds only blocks that the staircase actually
        /// crosses, and intersections from several staircase segments accumulate on the same block.
        /// </summary>
        Dictionary<string, RouteBlock> _blocks;
        /// <summary>
        /// Bend points between the call's start and end. They stay empty while the staircase is
        /// built, so AddMiddlePoints inserts raw bends, and are filled before the final path is
        /// assembled so later bends snap to them.
        /// </summary>
        List<PointD> _standardMiddlePoints;

        /// <summary>
        /// The block table depends on the active module and on the type, so both must be set before
        /// any route is requested.
        /// </summary>
        public AutoRouteActor(ICircuitDesign diagram, EntityType type)
        {
            _diagram = diagram;
            _excuteType = type;
            // Computed from the same grid step as MiddlePoints and Bnd, which keeps the tolerance
            // in proportion to the snapped geometry.
            _largeTor = diagram.Sheet.GridStepX * 0.1;
            _ownerFigureBlocks = OwnerFigureBlocks();
            _blocks = new Dictionary<string, RouteBlock>();
            _standardMiddlePoints = new List<PointD>();
        }

        public List<PointD> GetPoints(PointD startPoint, PointD endPoint)
        {
            // Clearing both collections makes each call independent of the previous one; the
            // staircase phase below relies on _standardMiddlePoints being empty.
            _blocks.Clear();
            _standardMiddlePoints.Clear();
            var result = new List<PointD>();
            // Coincident endpoints give an empty list rather than a single point.
            if (GeometryUtil.AreEqual(startPoint, endPoint, toleranceDistance))
                return result;

            var middlePoints = new List<PointD>();
            // With _standardMiddlePoints empty, the second AddPathPoints inserts the two raw
            // bends, so a diagonal pair yields start, two bends and end, while an orthogonal pair
            // yields just start and end.
            AddPathPoints(middlePoints, startPoint);
            AddPathPoints(middlePoints, endPoint);

            var pointsCount = middlePoints.Count;
            var pointId = 1;
            // route block 생성
            for (var i = 0; i < pointsCount; i++)
            { 
                // Visits each consecutive pair once, so a list of n points gives n−1 segments. A
                // single point gives none.
                if (pointId < pointsCount)
                {
                    PointD first = middlePoints[i];
                    PointD second = middlePoints[pointId];
                    
                    SetRouteBlocks(first, second);
                    
                    pointId++;
                }
                else
                {
                    break;
                }
            }
            
            // Args의 시작, 끝 Point 사이에 중간 경유점 설정
            _standardMiddlePoints = MiddlePoints(startPoint, endPoint);
            
            // Only blocks that ReOrderBlocks keeps are detoured; blocks the staircase never
            // crossed were never added to _blocks.
            var orderedBlocks = ReOrderBlocks(startPoint, _blocks.Values);
            // The path is rebuilt from scratch, so bends between the detours are inserted again,
            // this time preferring the standard middle points.
            AddPathPoints(result, startPoint);
            AddBlockPathPoints(result, orderedBlocks);
            AddPathPoints(result, endPoint);
            
            return result;
        }

        /// <summary>
        /// For one staircase segment, records where it crosses the edges of each owner block. It
        /// creates or extends the matching entry in _blocks.
        /// </summary>
        void SetRouteBlocks(PointD pointOne, PointD pointTwo)
        {
            // Ends are offset by _largeTor along the axis, so an endpoint lying on a block edge is
            // not counted as a crossing. Non-orthogonal segments are kept as they are.
            var lineSegment = CvtLineSegment(pointOne, pointTwo, _largeTor);
            
            foreach (var figure in _ownerFigureBlocks)
            {
                var boundary = figure.Value.SecondItem;
                // A fresh RouteBlock is built on each call just to generate the edges; it is
                // discarded when the id is already present.
                var block = new RouteBlock();
                block.Id = boundary.UniqueName;
                block.BoxType = figure.Value.FirstItem;
                block.FitBox = boundary.FitBox;
                block.AddEdges(boundary.UniqueName, boundary.FitBox);
                var sameOrientationPoints = new List<EdgePoint>();
                foreach (var edge in block.Edges)
                {
                    var edgeInfo = edge.Value;
                    var point1 = new PointD(edgeInfo.Edge.X1, edgeInfo.Edge.Y1);
                    var point2 = new PointD(edgeInfo.Edge.X2, edgeInfo.Edge.Y2);
                    var result = IntersectionAlgorithm.SegmentSegment(
                        lineSegment.X1, lineSegment.Y1, lineSegment.X2, lineSegment.Y2,
                        point1.X, point1.Y, point2.X, point2.Y);
                    // Edges the segment does not cross add nothing; a block with no crossings is
                    // skipped entirely.
                    if (result.IsEmpty)
                        continue;
                    var addPoint = new EdgePoint(result, edgeInfo, true);
                    sameOrientationPoints.Add(addPoint);
                }

                if (sameOrientationPoints.Count == 0)
                    continue;
                
                // 순서 정렬하기
                var reOrderedEdges = ReOrderIntersectPoints(new PointD(lineSegment.X1, lineSegment.Y1),
                    sameOrientationPoints);

                // A block crossed by several staircase segments keeps one entry, and the new
                // crossings are appended in segment order.
                if (!_blocks.ContainsKey(block.Id))
                {
                    _blocks.Add(boundary.UniqueName, block);
                    block.AddInterSection(reOrderedEdges);
                }
                else
                {
                    block = _blocks[boundary.UniqueName];
                    block.AddInterSection(reOrderedEdges);
                }
            }    
        }
        
        /// <summary>
        /// Sorts crossings by their distance from the segment start. Distances are rounded to whole
        /// units and used as dictionary keys, so a second crossing that rounds to the same value is
        /// dropped. For example, 3.4 and 2.6 both become 3.
        /// </summary>
        List<EdgePoint> ReOrderIntersectPoints(PointD startPoint, IEnumerable<EdgePoint> edgePoints)
        {
            var result = new List<EdgePoint>();
            var distanceDictionary = new Dictionary<double, EdgePoint>();
            foreach (var edgePoint in edgePoints)
            {
                var distance = GeometryUtil.GetDistance(startPoint, edgePoint.Point);
                var key = Math.Round(distance);
                if (distanceDictionary.ContainsKey(key))
                    continue;
                distanceDictionary.Add(key, edgePoint);
            }
            
            var orderedEdgePoint = from x in distanceDictionary
                orderby x.Key ascending
                select x;
            
            foreach (var ordered in orderedEdgePoint)
            {
                result.Add(ordered.Value);
            }

            return result;
        }
        
        /// <summary>
        /// Keeps blocks for which IsIntersectTwoPoints holds and orders them by the rounded
        /// distance from the route start to their first crossing. A later block whose distance
        /// rounds to the same key is dropped, like in ReOrderIntersectPoints.
        /// </summary>
        List<RouteBlock> ReOrderBlocks(PointD startPoint, IEnumerable<RouteBlock> blocks)
        {
            var result = new List<RouteBlock>();
            var distanceDictionary = new Dictionary<double, RouteBlock>();
            
            foreach (var block in blocks)
            {
                if (block.IsIntersectTwoPoints() == false)
                    continue;
                var first = block.IntersectPoints.First();
                var distance = GeometryUtil.GetDistance(startPoint, first.Point);
                var key = Math.Round(distance);
                if (distanceDictionary.ContainsKey(key))
                    continue;
                distanceDictionary.Add(key, block);
            }
            
            var orderedBlocks = from x in distanceDictionary
                orderby x.Key ascending
                select x;
            
            foreach (var ordered in orderedBlocks)
            {
                result.Add(ordered.Value);
            }
            
            RemoveBlockInBlock(result);

            return result;
        }
        
        /// <summary>
        /// SLD blocks에서 UI Block에 내포된 것은 지워줌
        /// </summary>
        void RemoveBlockInBlock(List<RouteBlock> blocks)
        {
            // Outside ConstructLocalCircuit the equivalent pruning has already been done in
            // OwnerFigureBlocks.
            if(_excuteType != EntityType.ConstructLocalCircuit)
                return;
            
            var uiBlocks = new List<RouteBlock>();
            var sldBlocks = new List<RouteBlock>();
            foreach (var block in blocks)
            {
                if (block.IsIntersectTwoPoints() == false)
                    continue;
                
                // FromTo blocks are neither containers nor candidates for removal.
                if (block.BoxType == LayerCategory.FromTo)
                    continue;
                
                if (block.BoxType == LayerCategory.SchematicLocal)
                    uiBlocks.Add(block);
                else
                    sldBlocks.Add(block);
            }

            var removedSldBlocks = new List<RouteBlock>();
            foreach (var sld in sldBlocks)
            {
                var rect = new RectangleFigure(sld.FitBox);
                var points = GeometryUtil.Get4Points(rect);
                // A box counts as nested only when all four of its corners lie inside the
                // container, so a rectangle that does not yield four corners is never removed.
                if (points.Count() != 4)
                    continue;
                // 다른 sld 박스의 내포 여부 체크
                foreach (var ui in uiBlocks)
                {
                    var blockRect = ui.FitBox;
                    var count = 0;
                    foreach (var point in points)
                    {
                        if (GeometryUtil.IsPointInRectangle(point.X, point.Y, blockRect.Left, blockRect.Right, blockRect.Top, blockRect.Bottom))
                            count++;
                    }

                    if (count == 4)
                    {
                        removedSldBlocks.Add(sld);
                        // One containing UI block is enough; the break also prevents adding the
                        // same block twice.
                        break;
                    }
                }
            }

            // Removal happens after the scan so the list is not changed while it is being
            // enumerated.
            foreach (var removed in removedSldBlocks)
            {
                blocks.Remove(removed);
            }
        }

        /// <summary>
        /// For each ordered block, builds both perimeter detours and appends the shorter one. On a
        /// tie the clockwise detour is used.
        /// </summary>
        void AddBlockPathPoints(List<PointD> points, List<RouteBlock> blocks)
        {
            foreach (var block in blocks)
            {
                var clockwisePoints = new List<PointD>();
                AddBlockPathPoints(clockwisePoints, block, true);
                var clockwiseTotal = TotalDistance(clockwisePoints);
                
                var counterClockwisePoints = new List<PointD>();
                AddBlockPathPoints(counterClockwisePoints, block, false);
                var counterClockwiseTotal = TotalDistance(counterClockwisePoints);

                if (clockwiseTotal <= counterClockwiseTotal)
                {
                    foreach (var e in clockwisePoints)
                    {
                        // Going through AddPathPoints merges a detour's first point with the
                        // previous path end and inserts bends across any diagonal gap.
                        AddPathPoints(points, e);
                    }
                }
                else
                {
                    foreach (var e in counterClockwisePoints)
                    {
                        AddPathPoints(points, e);
                    }
                }

            }
        }
        
        /// <summary>
        /// Walks the block's edges from the edge of the first crossing in the chosen direction.
        /// Corner points are emitted until the edge holding the last crossing is reached.
        /// </summary>
        void AddBlockPathPoints(List<PointD> points, RouteBlock block, bool cw)
        {
            if (block.IsIntersectTwoPoints() == false)
                return;
            
            // The first and last crossings are the entry and exit points of the route through this
            // block.
            var first = block.IntersectPoints.First();
            var second = block.IntersectPoints.Last();

            var nextPoints = block.NextEdges(first.EdgeInfo.Dir, cw);

            foreach (var edgeInfo in nextPoints)
            {
                var edge = edgeInfo.Edge;
                if (edge == null)
                    continue;
                
                var point1 = new PointD(edge.X1, edge.Y1);
                var point2 = new PointD(edge.X2, edge.Y2);
                var inter1 = PointD.Empty;
                var inter2 = PointD.Empty;
                // An edge is matched to a crossing when it passes within _largeTor of that point,
                // which tolerates small rounding in the intersection result.
                var intersect1 = IntersectionAlgorithm.SegmentCircleIntersection(point1, point2, first.Point, _largeTor, ref inter1, ref inter2);
                var intersect2 = IntersectionAlgorithm.SegmentCircleIntersection(point1, point2, second.Point, _largeTor, ref inter1, ref inter2);
                // Both crossings on one edge means entry and exit share a side, so nothing is
                // added for that edge and the walk ends.
                if (intersect1 && intersect2)
                    break;

                if (intersect1)
                {
                    // The walk leaves the entry edge at its far end in the walking direction: the
                    // second endpoint when clockwise, the first when counterclockwise.
                    AddPathPoints(points, first.Point);
                    if (cw)
                        AddPathPoints(points, point2);
                    else
                        AddPathPoints(points,point1);
                }

                if (intersect2)
                {
                    AddPathPoints(points, second.Point);
                    // Reaching the exit edge ends the walk. Edges after it are not visited, and
                    // the route resumes from the exit point.
                    break;
                }

                if (intersect1 == false && intersect2 == false)
                {
                    // An edge touching neither crossing is crossed whole, with its endpoints in
                    // walking order. Duplicated shared corners are collapsed by AddPathPoints.
                    if(cw)
                    {
                        AddPathPoints(points, point1);
                        AddPathPoints(points, point2);
                    }
                    else
                    {
                        AddPathPoints(points, point2);
                        AddPathPoints(points, point1);
                    }
                }
            }
        }
        
        /// <summary>
        /// Central append for every path list: a point within toleranceDistance of the current last
        /// point is ignored. Otherwise any needed bend points go in first, so the list stays
        /// orthogonal where MiddlePoints can make it so.
        /// </summary>
        void AddPathPoints(List<PointD> points, PointD addPoint)
        {
            if (points.Count != 0)
            {
                var last = points.Last();
                if (GeometryUtil.AreEqual(last, addPoint, toleranceDistance))
                    return;
                AddMiddlePoints(points, addPoint);
            }
            
            points.Add(addPoint);
        }
        
        /// <summary>
        /// Picks the bends placed between the last point and a new one. With no standard middle
        /// points, the raw MiddlePoints result is used.
        /// </summary>
        void AddMiddlePoints(List<PointD> points, PointD addPoint)
        {
            if (points.Count == 0)
                return;
            
            var last = points.Last();
            
            if (GeometryUtil.AreEqual(last, addPoint, toleranceDistance))
                return;

            var middle = MiddlePoints(last, addPoint);
            
            // Orthogonal or coincident neighbours need no bends.
            if (middle.Count == 0)
                return;

            if (_standardMiddlePoints.Count == 0)
            {
                points.AddRange(middle);
                return;
            }

            // The four sides of the axis-aligned rectangle with last and addPoint at opposite
            // corners. Any standard middle point lying on one of them is a bend reachable by an
            // orthogonal path.
            var verifyLines = new List<ILineSegment>();
            verifyLines.Add(new LineSegment(last, new PointD(addPoint.X, last.Y)));
            verifyLines.Add(new LineSegment(new PointD(addPoint.X, last.Y), addPoint));
            verifyLines.Add(new LineSegment(addPoint, new PointD(last.X, addPoint.Y)));
            verifyLines.Add(new LineSegment(new PointD(last.X, addPoint.Y), last));

            var intersects = new List<PointD>();
            foreach (var line in verifyLines)
            {
                var point1 = new PointD(line.X1, line.Y1);
                var point2 = new PointD(line.X2, line.Y2);
                var inter1 = PointD.Empty;
                var inter2 = PointD.Empty;
                foreach (var s in _standardMiddlePoints)
                {
                    var result = IntersectionAlgorithm.SegmentCircleIntersection(point1, point2, s, _largeTor, ref inter1, ref inter2);
                    if (result)
                    {
                        // Only a repeat of the most recently added point is skipped. A point found
                        // on two sides is dropped only when no other point was added in between.
                        if (intersects.Count != 0)
                        {
                            var compare = intersects.Last();
                            if (GeometryUtil.AreEqual(compare, s, toleranceDistance))
                                continue;
                        }
                        intersects.Add(s);
                    }
                }
            }

            // Standard bends replace the computed ones, so separate pieces of the route share the
            // same vertical run instead of each forming its own.
            if (intersects.Count == 0)
                points.AddRange(middle);
            else
                points.AddRange(intersects);
        }

        /// <summary>
        /// Returns two bends at the grid-snapped X midpoint, one at each endpoint's snapped Y.
        /// Example with grid step 1 and values on the grid: (0,0) and (10,5) give (5,0) and (5,5).
        /// </summary>
        List<PointD> MiddlePoints(PointD pointOne, PointD pointTwo)
        {
            var result = new List<PointD>();
            if (GeometryUtil.AreEqual(pointOne, pointTwo, toleranceDistance))
                return result;
            
            var direction = DirectionUtil.GetOrthogonalDirection(pointOne, pointTwo);
            if (direction != Direction.None) // default일 때만 중간 점을 추가하도록 처리
                return result;

            var gridStepValue = _diagram.Sheet.GridStepX;

            var middleX = pointOne.X + (pointTwo.X - pointOne.X) / 2;
            var middleSnapX = GeometryUtil.SnapToGrid(middleX, gridStepValue);
            var snapY1 = GeometryUtil.SnapToGrid(pointOne.Y, gridStepValue);
            var snapY2 = GeometryUtil.SnapToGrid(pointTwo.Y, gridStepValue);
            result.Add(new PointD(middleSnapX, snapY1));
            result.Add(new PointD(middleSnapX, snapY2));
            
            return result;
        }

        /// <summary>
        /// Without tor, or for a non-orthogonal pair, the segment is returned unchanged.
        /// </summary>
        ILineSegment CvtLineSegment(PointD pointOne, PointD pointTwo, double tor = 0)
        {
            var direction = DirectionUtil.GetOrthogonalDirection(pointOne, pointTwo);
            if (direction == Direction.East)
                return new LineSegment(pointOne.X + tor, pointOne.Y, pointTwo.X - tor, pointTwo.Y);
            if (direction == Direction.North)
                return new LineSegment(pointOne.X, pointOne.Y - tor, pointTwo.X, pointTwo.Y + tor);
            if (direction == Direction.West)
                return new LineSegment(pointOne.X - tor, pointOne.Y, pointTwo.X + tor, pointTwo.Y);
            if (direction == Direction.South)
                return new LineSegment(pointOne.X, pointOne.Y + tor, pointTwo.X, pointTwo.Y - tor);

            return new LineSegment(pointOne, pointTwo);
        }
        
        /// <summary>
        /// Sums consecutive segment lengths; fewer than two points give 0. Example:
        /// (0,0),(3,0),(3,4) gives 3+4 = 7.
        /// </summary>
        double TotalDistance(List<PointD> points)
        {
            var distance = 0d;
            var pointsCount = points.Count;
            var pointId = 1;

            for (var i = 0; i < pointsCount; i++)
            { 
                if (pointId < pointsCount)
                {
                    PointD first = points[i];
                    PointD second = points[pointId];
                    var d = GeometryUtil.GetDistance(first, second);
                    distance += d;

                    pointId++;
                }
            }

            return distance;
        }

        Dictionary<string, Pair<int, RectangleFigure>> OwnerFigureBlocks()
        {
            var result = new Dictionary<string, Pair<int, RectangleFigure>>();
            // Outside the CircuitRouter module no blocks are collected, so routes never detour and
            // only the staircase bends remain.
            var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            if (activeModule.Equals(CommPackage.Apps.CircuitRouter.ToString()) == false)
                return result;
            
            var schemLayer = AppHelper.GetLayer(_diagram, CircuitLayerCategory.Schem);
            var schmLocalLayer = AppHelper.GetLayer(_diagram, CircuitLayerCategory.SchemLocal);

            var gridStepValue = _diagram.Sheet.GridStepX;

            var figureDic = new Dictionary<string, IFigure>();
            // Each schematic figure that has a Schm record becomes one block covering it and its
            // children found on the local layer. The block is tagged with the record's Type.
            foreach (var figure in schemLayer.Figures)
            {
                var localConn = FindQueries.Schm(_diagram, figure.UniqueName);
                if (localConn is null)
                    continue;
            
                var sameNameFigures = new List<IFigure>();
                sameNameFigures.Add(figure);

                foreach (var child in localConn.ChildIds)
                {
                    var findFigure = schmLocalLayer.FindFigure(child.Key);
                    if (findFigure is null)
                        continue;
                    
                    sameNameFigures.Add(findFigure);
                }

                var bnd = Bnd(sameNameFigures, gridStepValue);
                // Dictionary.Add throws if a bound with the same UniqueName was already added.
                result.Add(bnd.UniqueName, new Pair<int, RectangleFigure>(localConn.Type, bnd));
                
                // Only non-local blocks are candidates for the nesting check below, keyed by bound
                // name and holding the original schematic figure.
                if(localConn.Type == LayerCategory.SchematicLocal)
                    continue;
                if (figureDic.ContainsKey(bnd.UniqueName) == false)
                    figureDic.Add(bnd.UniqueName, figure);
            }

            // Clearing the candidates skips the pruning here; RemoveBlockInBlock handles this case
            // per route instead.
            if(_excuteType == EntityType.ConstructLocalCircuit)
                figureDic.Clear();

            var exceptFigureKey = new Dictionary<string, int>();
            foreach (var kvp in figureDic)
            {
                var schemFigure = kvp.Value;
                // The test uses the figure's own FitBox, not its grown bound, against the other
                // blocks' grown bounds.
                var rect = new RectangleFigure(schemFigure.FitBox);
                var points = GeometryUtil.Get4Points(rect);
                if (points.Count() != 4)
                    continue;
                // 다른 sld 박스의 내포 여부 체크
                foreach (var block in result)
                {
                    if(block.Key.Equals(kvp.Key))
                        continue;
                    
                    var blockRect = block.Value.SecondItem.FitBox;
                    var count = 0;
                    foreach (var point in points)
                    {
                        if (GeometryUtil.IsPointInRectangle(point.X, point.Y, blockRect.Left, blockRect.Right, blockRect.Top, blockRect.Bottom))
                            count++;
                    }

                    if (count == 4)
                    {
                        // Keys are collected first and removed after the loop, because result is
                        // being enumerated.
                        if(exceptFigureKey.ContainsKey(kvp.Key) == false)
                            exceptFigureKey.Add(kvp.Key, 0);
                        break;
                    }
                }
            }

            foreach (var key in exceptFigureKey)
            {
                result.Remove(key.Key);
            }
            
            // SLC와 SLD가 내포관계에 있을 때, SLC는 FROM-TO가 되어야 함.
            var fromToTypes = 3000;
            var fromToKey = new Dictionary<string, int>();
            // Top-level local figures become blocks tagged fromToTypes. Inline figures are grouped
            // with their matches into one bound; other figures get a bound of their own.
            foreach (var figure in schmLocalLayer.Figures)
            {
                var localConn = FindQueries.Schm(_diagram, figure.UniqueName);
                if(localConn is null)
                    continue;
                if (localConn.ExistParent)
                    continue;
                
                // From To 설정
                if(localConn.Inline)
                {
                    // fromToKey marks every id already used in an inline group, so a later inline
                    // figure whose id is marked does not form a second group.
                    if (fromToKey.ContainsKey(localConn.Id))
                        continue;
                    fromToKey.Add(localConn.Id, 0);
                    
                    var checkList = new List<IFigure>();
                    checkList.Add(figure);
                    foreach (var match in localConn.MatchIds)
                    {
                        if (fromToKey.ContainsKey(match.Key))
                            continue;
                        fromToKey.Add(match.Key, 0);
                        var find = schmLocalLayer.FindFigure(match.Key);
                        if (find is null)
                            continue;
                        checkList.Add(find);
                    }
                    
                    var bnd = Bnd(checkList, gridStepValue);
                    result.Add(bnd.UniqueName, new Pair<int, RectangleFigure>(fromToTypes, bnd));
                }
                else
                {
                    var bnd = Bnd(new List<IFigure>(){figure}, gridStepValue);
                    result.Add(bnd.UniqueName, new Pair<int, RectangleFigure>(fromToTypes, bnd));
                }
            }
            
            return result;
        }
        
        /// <summary>
        /// Unions the figures' FitBoxes, grows the union by tor on every side and snaps each side
        /// to the grid. Y grows upward here, since top is taken as the maximum. Example with grid
        /// 1, tor 1 and boxes spanning left 2, right 7, bottom 1, top 4: the result is left 1,
        /// right 8, bottom 0, top 5.
        /// </summary>
        RectangleFigure Bnd(IEnumerable<IFigure> figures, double tor = 0)
        {
            // An empty set gives a zero-size rectangle at the origin.
            if (figures.Count() == 0)
                return new RectangleFigure(0, 0, 0, 0);

            var gridStepValue = _diagram.Sheet.GridStepX;
            var left = double.MaxValue;
            var right = double.MinValue;
            var top = double.MinValue;
            var bottom = double.MaxValue;

            foreach (var figure in figures)
            {
                var l = figure.FitBox.Left;
                var r = figure.FitBox.Right;
                var b = figure.FitBox.Bottom;
                var t = figure.FitBox.Top;
                

                if (l < left) left = l;
                if (r > right) right = r;
                if (b < bottom) bottom = b;
                if (t > top) top = t;
            }

            left = GeometryUtil.SnapToGrid(left - tor, gridStepValue);
            right = GeometryUtil.SnapToGrid(right + tor, gridStepValue);
            top = GeometryUtil.SnapToGrid(top + tor, gridStepValue);
            bottom = GeometryUtil.SnapToGrid(bottom - tor, gridStepValue);

            // RectangleFigure takes left, bottom, right, top in that order.
            return new RectangleFigure(left, bottom, right, top);
        }
    }
}
