using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendLayer;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Routes a wire on a grid by flooding step counts outward from the start cell, then walking
    /// back from the end cell to ever lower counts, keeping only the cells where the direction
    /// changes.
    /// </summary>
#if DUPLICATE_COPY // GridMapPathFinder builds from 051_CircuitDesignPresentor/src/Etc/GridMapPathFinder.cs
    public class GridMapPathFinder
    {
        readonly ICircuitDesign _diagram;
        readonly Dictionary<string, IFigure> _circuitBlocks;
        readonly Dictionary<string, IFigure> _collisionBlocks;

        KeyValuePair<PointD, PointD> _refPoints;
        PointD _roiLT;
        PointD _roiRB;
        double _grid;
        int[,] _gridMap;
        GMPoint _startGridPoint;
        GMPoint _endGridPoint;

        public GridMapPathFinder(ICircuitDesign diagram)
        {
            _diagram = diagram;
            _grid = _diagram.Sheet.GridStepX;
            _circuitBlocks = new Dictionary<string, IFigure>();
            _collisionBlocks = new Dictionary<string, IFigure>();

            SetCircuitBlocks();
        }

        /// <summary>
        /// Gathers device, symbol and circuit figures keyed by unique name; when a name appears on
        /// more than one layer, the first layer wins.
        /// </summary>
        private void SetCircuitBlocks()
        {
            var deviceFigures = AppHelper.GetLayer(_diagram, CircuitLayerCategory.Device).Figures;
            var symsFigures = AppHelper.GetLayer(_diagram, CircuitLayerCategory.Symbol).Figures;
            var circuitFigures = AppHelper.GetLayer(_diagram, CircuitLayerCategory.Circuit).Figures;

            foreach (var f in deviceFigures)
            {
                if (_circuitBlocks.ContainsKey(f.UniqueName)) continue;
                _circuitBlocks.Add(f.UniqueName,f);
            }
            foreach (var f in symsFigures)
            {
                if (_circuitBlocks.ContainsKey(f.UniqueName)) continue;
                _circuitBlocks.Add(f.UniqueName, f);
            }
            foreach (var f in circuitFigures)
            {
                if (_circuitBlocks.ContainsKey(f.UniqueName)) continue;
                _circuitBlocks.Add(f.UniqueName, f);
            }
        }


        /// <summary>
        /// Returns an empty list when the end point lies inside any block, or when the view grid is
        /// coarser than 8; otherwise returns the corner points from start to end in drawing
        /// coordinates.
        /// </summary>
        public List<PointD> Do(PointD startPoint, PointD endPoint)
        {
            var ret = new List<PointD>();
            _refPoints = new KeyValuePair<PointD, PointD>(startPoint, endPoint);
            // A route may not end inside a block.
            if (IsPointInBlock(endPoint)) return ret;

            const double fixSight = 8;
            var viewGrid = GetViewGrid();
            // A missing grid layer yields -1, which passes this check.
            if( viewGrid >fixSight ) return ret;

            // Collision blocks must be known before the ROI is sized, because the ROI grows to
            // enclose them.
            GetCollisionBlocks();

            int rowCount=0, columnCount=0;
            GetRoiSize(ref rowCount, ref columnCount);
            _gridMap = new int[rowCount,columnCount];
            // Rows count downward from the ROI's top edge while drawing Y grows upward, so the row
            // is (top - y) / grid. Convert.ToInt32 rounds to the nearest even cell.
            _startGridPoint = new GMPoint(
                System.Convert.ToInt32((_roiLT.Y - startPoint.Y)/_grid),
                System.Convert.ToInt32((startPoint.X - _roiLT.X)/_grid), (Direction) (-1));

            _endGridPoint = new GMPoint(
                System.Convert.ToInt32((_roiLT.Y - endPoint.Y)/_grid),
                System.Convert.ToInt32((endPoint.X - _roiLT.X)/_grid), (Direction) (-1));

            // Blocked cells are marked -1 before weighting so the flood never enters them.
            AddCollisionBolckToGridMap();
            AddGridWeight();

            var gridPoints = new List<GMPoint>();
            // The end cell is seeded into the result so FindPath has a last direction to compare
            // against.
            gridPoints.Add(_endGridPoint);
            FindPath(gridPoints, _endGridPoint);
            ret.AddRange(ConvertPoints(gridPoints));
            return ret;
        }


        bool IsPointInBlock(PointD pt)
        {
            foreach (var f in _circuitBlocks.Values)
            {
                var rf = f.FitBox;
                if(GeometryUtil.IsPointInRectangle(pt.X,pt.Y,rf.Left,rf.Right,rf.Top,rf.Bottom)) return true;
            }
            return false;
        }


        /// <summary>
        /// The figure's box grown by one grid step on every side, leaving room to route around the
        /// block.
        /// </summary>
        IRect GetVirtualRect(IFigure f)
        {
            var ret = new RectangleFigure(f.FitBox);
            var grid = _diagram.Sheet.GridStepX;
            ret.X1 -= grid;
            ret.Y1 -= grid;
            ret.X2 += grid;
            ret.Y2 += grid;
            return ret;
        }

        double GetViewGrid()
        {
            var layer = _diagram.Presentor.FigureContainer.GetLayer("CircuitGridLayer");
            if (layer == null) return -1;
            var cgl = layer as CircuitGridLayer;
            if (cgl == null) return -1;
            return cgl.ViewGridX;
        }
        
        /// <summary>
        /// Inverse of the cell mapping in Do. For example, with grid 10 and ROI top-left (0, 100),
        /// cell (2, 3) maps to (30, 80).
        /// </summary>
        List<PointD> ConvertPoints(List<GMPoint> gps)
        {
            var ret = new List<PointD>();
            foreach (var p in gps)
            {
                var x = p.Column*_grid + _roiLT.X;
                var y = _roiLT.Y - p.Row*_grid;
                ret.Add(new PointD(x,y));
            }
            return ret;
        }

        /// <summary>
        /// Recurses one cell per call, so deep recursion follows long routes. A cell is added only
        /// when the direction changes, which leaves just the corner points.
        /// </summary>
        void FindPath(List<GMPoint> gridPoints, GMPoint gp)
        {
            if (gp.Row == _startGridPoint.Row && gp.Column == _startGridPoint.Column) return;
            var directions = GetDirectionMap();
            var newGp = new GMPoint();

            // A cell outside the map ends the walk, and the path found so far stays unfinished.
            if (gp.Row >= _gridMap.GetLength(0) ||
                gp.Column >= _gridMap.GetLength(1)) return;
            var val = _gridMap[gp.Row, gp.Column];
            int minVal = val;
            foreach (var direction in directions)
            {
                var ngp = FindNeighborGridPoint(gp, direction);
                if (ngp.Row < 0 || ngp.Column < 0) continue;
                var nVal = _gridMap[ngp.Row, ngp.Column];
                // Skips blocked cells (-1) and any cell that does not bring the walk closer to the
                // start.
                if (nVal == -1 || nVal >= val) continue;
                // Keeps the first valid neighbour, any strictly lower one, or one that carries on
                // in the current direction, so straight runs are preferred.
                if (minVal > nVal || newGp.Direction == (Direction) (-1) || gp.Direction == newGp.Direction)
                {
                    newGp.Row = ngp.Row;
                    newGp.Column = ngp.Column;
                    newGp.Direction = direction;
                }
            }

            // No lower neighbour means the start cannot be reached, so no route is returned.
            if (newGp.Direction == (Direction) (-1))
            {
                gridPoints.Clear();
                return;
            }
            if (newGp.Direction != gridPoints.Last().Direction) gridPoints.Add(gp);
            var w = new
            {
                R = System.Math.Abs(newGp.Row - _startGridPoint.Row),
                C = System.Math.Abs(newGp.Column - _startGridPoint.Column)
            };
            if (newGp.Row == _startGridPoint.Row && newGp.Column == _startGridPoint.Column)
            {
                gridPoints.Add(newGp);
                // The path was collected from end to start, so it is reversed here to run from the
                // start.
                gridPoints.Reverse();
            }
            else FindPath(gridPoints, newGp);
        }

        /// <summary>
        /// Returns row and column -1 when the step would leave the map, and callers test for this.
        /// </summary>
        GMPoint FindNeighborGridPoint(GMPoint gp, Direction dir)
        {
            var ret = new GMPoint(-1,-1,(Direction)(-1));
            if( dir == Direction.W && gp.Column >0)//left
            {
                ret.Row = gp.Row;
                ret.Column = gp.Column -1;
            }
            if (dir == Direction.N && gp.Row > 0 ) //top
            {
                ret.Row = gp.Row - 1;
                ret.Column = gp.Column;
            }
            if (dir == Direction.E && gp.Column < _gridMap.GetLength(1) - 1) //right
            {
                ret.Row = gp.Row;
                ret.Column = gp.Column + 1;
            }
            if (dir == Direction.S && gp.Row < _gridMap.GetLength(0) -1)//bottom
            {
                ret.Row = gp.Row + 1;
                ret.Column = gp.Column;
            }
            return ret;
        }

        List<Direction> GetDirectionMap()
        {
            return new List<Direction>() { Direction.W, Direction.N, Direction.E, Direction.S };
        }
        
        void AddGridWeight()
        {
            var refPt = _refPoints.Key;
            var list = new List<GMPoint>();
            list.Add(_startGridPoint);
            AddGridWeight(list);
        }

        /// <summary>
        /// Breadth-first flood, one ring per call. A cell holding 0 counts as unvisited, so the
        /// start cell, which also holds 0, is excluded explicitly. Each step sets a cell to its
        /// neighbour's value plus 1.
        /// </summary>
        void AddGridWeight(List<GMPoint> list)
        {
            if (list.Count == 0) return;
            var newList = list.ToList();
            list.Clear();
            foreach (var gp in newList)
            {
                if (gp.Row > 0)
                {
                    var top = new GMPoint(gp.Row - 1, gp.Column, (Direction)(-1));
                    if ((top.Row != _startGridPoint.Row || top.Column != _startGridPoint.Column))
                    {
                        if (_gridMap[top.Row, top.Column] == 0)
                        {
                            _gridMap[top.Row, top.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(top);
                        }
                    }
                }

                if (gp.Row < _gridMap.GetLength(0) - 1)
                {
                    var bottom = new GMPoint(gp.Row + 1, gp.Column, (Direction)(-1));
                    if ((bottom.Row != _startGridPoint.Row || bottom.Column != _startGridPoint.Column))
                    {
                        if (_gridMap[bottom.Row, bottom.Column] == 0)
                        {
                            _gridMap[bottom.Row, bottom.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(bottom);
                        }
                    }
                }

                if (gp.Column > 0)
                {
                    var left = new GMPoint(gp.Row, gp.Column - 1, (Direction)(-1));
                    if ((left.Row != _startGridPoint.Row || left.Column != _startGridPoint.Column))
                    {
                        if (_gridMap[left.Row, left.Column] == 0)
                        {
                            _gridMap[left.Row, left.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(left);
                        }
                    }
                }

                if (gp.Column < _gridMap.GetLength(1) - 1)
                {
                    var right = new GMPoint(gp.Row, gp.Column + 1, (Direction)(-1));
                    if ((right.Row != _startGridPoint.Row || right.Column != _startGridPoint.Column))
                    {
                        if (_gridMap[right.Row, right.Column] == 0)
                        {
                            _gridMap[right.Row, right.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(right);
                        }
                    }
                }
            }

            if( list.Count != 0 ) AddGridWeight(list);
        }

        /// <summary>
        /// Marks every cell a block's box covers as -1. The box is not padded here; padding only
        /// widens the ROI.
        /// </summary>
        void AddCollisionBolckToGridMap()
        {
            foreach (var f in _collisionBlocks.Values)
            {
                var rect = new RectangleFigure(f.FitBox);
                var fLeft = System.Convert.ToInt32((rect.X1 - _roiLT.X) / _grid);
                var fTop = System.Convert.ToInt32((_roiLT.Y - rect.Y2) / _grid);
                var fRight = System.Convert.ToInt32((rect.X2 - _roiLT.X) / _grid);
                var fBottom = System.Convert.ToInt32((_roiLT.Y - rect.Y1) / _grid);
                for (var r = fTop; r <= fBottom; ++r)
                {
                    for (var c = fLeft; c <= fRight; ++c)
                    {
                        _gridMap[r, c] = -1;
                    }
                }
            }
            // A start on a block (a pin on its edge) keeps its cell free, so the flood starts there.
            _gridMap[_startGridPoint.Row, _startGridPoint.Column] = 0;
        }

        /// <summary>
        /// Sets the ROI from the two reference points, with the top-left corner at the higher Y,
        /// then widens it to hold every padded collision block. For example, a span of 95 with grid
        /// 10 gives Convert.ToInt32(9.5) + 1 = 11 cells.
        /// </summary>
        void GetRoiSize(ref int rowCount, ref int columnCount)
        {
            if ( _refPoints.Key.X > _refPoints.Value.X)
            {
                _roiLT.X = _refPoints.Value.X;
                _roiRB.X = _refPoints.Key.X;
            }
            else
            {
                _roiLT.X = _refPoints.Key.X;
                _roiRB.X = _refPoints.Value.X;
            }
            if (_refPoints.Key.Y > _refPoints.Value.Y)
            {
                _roiLT.Y = _refPoints.Key.Y;
                _roiRB.Y = _refPoints.Value.Y;
            }
            else
            {
                _roiLT.Y = _refPoints.Value.Y;
                _roiRB.Y = _refPoints.Key.Y;
            }
            rowCount = System.Convert.ToInt32((_roiLT.Y-_roiRB.Y)/_grid) + 1;
            columnCount = System.Convert.ToInt32((_roiRB.X-_roiLT.X)/_grid) + 1;

            // With no blocks in the way, the ROI is just the bounding box of the two points.
            if (_collisionBlocks.Count == 0) return;
            var mrect = new RectangleFigure(_collisionBlocks.Values.First().FitBox);
            foreach (var f in _collisionBlocks.Values)
            {
                var rect = GetVirtualRect(f);
                if (rect.X1 < mrect.X1) mrect.X1 = rect.X1;
                if (rect.Y1 < mrect.Y1) mrect.Y1 = rect.Y1;
                if(rect.X2 > mrect.X2) mrect.X2 = rect.X2;
                if(rect.Y2 > mrect.Y2) mrect.Y2 = rect.Y2;
            }
            if (mrect.X1 < _roiLT.X) _roiLT.X = mrect.X1;
            if (mrect.X2 > _roiRB.X) _roiRB.X = mrect.X2;
            if (mrect.Y1 < _roiRB.Y) _roiRB.Y = mrect.Y1;
            if (mrect.Y2 > _roiLT.Y) _roiLT.Y = mrect.Y2;

            rowCount = System.Convert.ToInt32((_roiLT.Y - _roiRB.Y) / _grid) + 1;
            columnCount = System.Convert.ToInt32((_roiRB.X - _roiLT.X) / _grid) + 1;
        }

        /// <summary>
        /// A block collides when it overlaps the box spanned by the two points, found by a corner
        /// or edge test.
        /// </summary>
        void GetCollisionBlocks()
        {
            var roi = GetRoi();
            foreach (var f in _circuitBlocks)
            {
                if (_collisionBlocks.ContainsKey(f.Key)) continue;
                var fRect = new RectangleFigure(f.Value.FitBox);
                var result = IsRecPointsInRec(roi, fRect);
                if (!result) continue;
                _collisionBlocks.Add(f.Key,f.Value);
            }
        }
        /// <summary>
        /// True if any corner of rec lies inside refRec or any edge of rec crosses it. A rec that
        /// fully encloses refRec is caught only through the edge tests.
        /// </summary>
        bool IsRecPointsInRec(IRect refRec, IRect rec)
        {
            var lt = new PointD(rec.X1, rec.Y1);
            var lb = new PointD(rec.X1, rec.Y2);
            var rb = new PointD(rec.X2, rec.Y2);
            var rt = new PointD(rec.X2, rec.Y1);
            var ltRes = GeometryUtil.IsPointInRectangle(lt.X,lt.Y,refRec.X1,refRec.X2,refRec.Y2,refRec.Y1);
            if (ltRes == true) return true;
            var lbRes = GeometryUtil.IsPointInRectangle(lb.X, lb.Y, refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);
            if (lbRes == true) return true;
            var rbRes = GeometryUtil.IsPointInRectangle(rb.X, rb.Y, refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);
            if (rbRes == true) return true;
            var rtRes = GeometryUtil.IsPointInRectangle(rt.X, rt.Y, refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);
            if (rtRes == true) return true;
            var lineLTLBRes = GeometryUtil.IsRectIntersectWithSegment(refRec, lt, lb);
            if (lineLTLBRes == true) return true;
            var lineLBRBRes = GeometryUtil.IsRectIntersectWithSegment(refRec, lb, rb);
            if (lineLBRBRes == true) return true;
            var lineRBRTRes = GeometryUtil.IsRectIntersectWithSegment(refRec, rb, rt);
            if (lineRBRTRes == true) return true;
            var lineRTLTRes = GeometryUtil.IsRectIntersectWithSegment(refRec, rt, lt);
            if (lineRTLTRes == true) return true;
            return false;
        }

        IRect GetRoi()
        {
            var ret = new RectangleFigure();
            var pt1 = _refPoints.Key;
            var pt2 = _refPoints.Value;
            if (pt1.X < pt2.X)
            {
                ret.X1 = pt1.X;
                ret.X2 = pt2.X;
            }
            else
            {
                ret.X1 = pt2.X;
                ret.X2 = pt1.X;
            }

            if (pt1.Y < pt2.Y)
            {
                ret.Y1 = pt1.Y;
                ret.Y2 = pt2.Y;
            }
            else
            {
                ret.Y1 = pt2.Y;
                ret.Y2 = pt1.Y;
            }
            return ret;
        }
    }
#endif

    /// <summary>
    /// A grid cell. Direction (-1) means no step has been taken into the cell yet.
    /// </summary>
    public class GMPoint
    {
        public int Row { get; set; }
        public int Column { get; set; }
        public Direction Direction { get; set; }

        public GMPoint(int row, int col, Direction dir = (Direction)(-1))
        {
            this.Row = row;
            this.Column = col;
            this.Direction = dir;
        }

        public GMPoint(GMPoint newGp)
        {
            this.Row = newGp.Row;
            this.Column = newGp.Column;
            this.Direction = newGp.Direction;
        }

        public GMPoint()
        {
            this.Row = 0;
            this.Column = 0;
            this.Direction = (Direction)(-1);
        }
    }
}
