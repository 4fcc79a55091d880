using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendLayer;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Etc
{
    public class GridMapPathFinder
    {
        /// <summary>
        /// 회로도 도큐먼트
        /// </summary>
        private ICircuitDesign _diagram;
        private Dictionary<string, IFigure>_circuitBlocks;
        private Dictionary<string, IFigure> _collisionBlocks;
        private KeyValuePair<PointD,PointD> _refPoints;
        private PointD _roiLT;
        private PointD _roiRB;
        private double _grid;
        private int[,] _gridMap;
        private GMPoint _startGridPoint;
        private GMPoint _endGridPoint;


        public GridMapPathFinder(ICircuitDesign diagram)
        {
            _diagram = diagram;
            _grid = _diagram.Sheet.GridStepX;
            _circuitBlocks = new Dictionary<string,IFigure>();
            _collisionBlocks = new Dictionary<string, IFigure>();
            SetCircuitBlocks();
        }

        /// <summary>
        /// 회로도에서 CircuitBlock 들을 찾아서 리스트에 넣는다. 
        /// </summary>
        private void SetCircuitBlocks()
        {
            var circuitBlocks = AppHelper.GetLayer(_diagram, CircuitLayerCategory.CircuitBlock).Figures;
            var subModulBlocks = AppHelper.GetLayer(_diagram, CircuitLayerCategory.SubModules).Figures;
            var refSymbolBlocks = AppHelper.GetLayer(_diagram, CircuitLayerCategory.ReferenceId).Figures;

            // The three layers are merged by UniqueName; on a duplicate name the first layer read
            // wins.
            foreach (var figure in circuitBlocks)
            {
                if (_circuitBlocks.ContainsKey(figure.UniqueName)) continue;
                _circuitBlocks.Add(figure.UniqueName,figure);
            }

            foreach (var figure in subModulBlocks)
            {
                if (_circuitBlocks.ContainsKey(figure.UniqueName)) continue;
                _circuitBlocks.Add(figure.UniqueName,figure);
            }

            foreach (var figure in refSymbolBlocks)
            {
                if (_circuitBlocks.ContainsKey(figure.UniqueName)) continue;
                _circuitBlocks.Add(figure.UniqueName,figure);
            }
        }

        /// <summary>
        /// 격자 맵 패스 파인더 알고리즘을 실행시킨다.
        /// </summary>
        /// <param name="startPoint">시작 점.</param>
        /// <param name="endPoint">종료 점</param>
        /// <returns></returns>
        public List<PointD> Do(PointD startPoint,PointD endPoint)
        {
            var newPath = new List<PointD>();
            _refPoints = new KeyValuePair<PointD, PointD>(startPoint,endPoint);
            

            /**
             * 도착점이 모듈 블록안에 있으면, 알고리즘을 수행하지 않는다.
             */
            if (IsPointInBlock(endPoint)) return newPath;
            // Returns an empty path when the view grid is above 8. A missing grid layer gives -1
            // and does not stop the search.
            var grid = GetViewGrid();
            if (grid > 8) return newPath;

            // Collision blocks must be chosen before GetRoiSize, which widens the ROI around them;
            // the map has to exist before obstacles and weights are written to it.
            GetCollisionBlocks();
            var rC = 0;
            var cC = 0;
            GetRoiSize(ref rC, ref cC);
            
            
            /**
             *  그리드 맵에 그리드 비율에 맞는 2차원 배열을 생성한다. 
             *  (0 : 초기화된 값) (n(양수) : 시작점으로부터의 거리 레벨) (-1) : 회피해야 하는 블록
             */
            _gridMap = new int[rC,cC];
            /**
             * 시작점 인덱스를 구한다. 
             */
            _startGridPoint = new GMPoint(
                Convert.ToInt32((_roiLT.Y - startPoint.Y)/_grid),
                Convert.ToInt32((startPoint.X - _roiLT.X)/_grid),
                Direction.None
            );

            /**
             * 도착점의 인덱스를 구한다. 
             */
            _endGridPoint = new GMPoint(
                Convert.ToInt32((_roiLT.Y - endPoint.Y)/_grid),
                Convert.ToInt32((endPoint.X - _roiLT.X)/_grid),
                Direction.None
            );
            
            // Obstacles go in before weights so the flood treats -1 cells as walls rather than
            // filling them.
            AddCollisionBolckToGridMap();
            AddGridWeight();

            // The list is seeded with the end cell, whose direction None is what the first corner
            // test compares against.
            var grids = new List<GMPoint> {_endGridPoint};
            FindPath(grids, _endGridPoint);
            newPath.AddRange(ConvertPoints(grids));
            return newPath;
        }

        /// <summary>
        /// 좌표가 블록안에 있는지 파악한다.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private bool IsPointInBlock(PointD pt)
        {
            // Membership in any block's fit box counts, including sub-module and reference-id
            // figures.
            foreach (var bf in _circuitBlocks.Values)
            {
                var rect = bf.FitBox;
                if (
                        GeometryUtil.IsPointInRectangle(pt.X,pt.Y,
                        rect.Left,rect.Right,rect.Top,rect.Bottom)
                ) return true;
            }
            return false;
        }

        /// <summary>
        /// 기존의 도형보다 상하좌우 그리드 만큼 커진 도형을 리턴한다.
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private IRect GetVirtualRect(IFigure f)
        {
            // The copy is widened so the block's fit box is unchanged.
            var vRect = new RectangleFigure(f.FitBox);
            var grid = _diagram.Sheet.GridStepX;

            vRect.X1 -= grid;
            vRect.Y1 -= grid;
            vRect.X2 += grid;
            vRect.Y2 += grid;

            return vRect;
        }

        /// <summary>
        /// 그리드 레이어에서 화면에 표시되는 그리드 값을 가져온다.
        /// 그리드 레이어가 없으면 -1을 리턴한다.
        /// </summary>
        /// <returns></returns>
        private double GetViewGrid()
        {
            var l = _diagram.Presentor.FigureContainer.GetLayer("CircuitGridLayer");
            if (l == null) return -1;
            if (!(l is CircuitGridLayer cgl)) return -1;
            return cgl.ViewGridX;
        }

        // 격자 인덱스를 ROI 기준의 좌표로 변환한다.
        private List<PointD> ConvertPoints(List<GMPoint> gps)
        {
            var newPoints = new List<PointD>();
            foreach (var gp in gps)
            {
                // Inverse of the index mapping in Do: with grid 10 and ROI top-left (0,100), row 3
                // column 2 maps to (20,70).
                var newX = gp.Column*_grid + _roiLT.X;
                var newY = _roiLT.Y - gp.Row*_grid;
                newPoints.Add(new PointD(newX,newY));
            }
            return newPoints;
        }

        /// <summary>
        /// 그리드 위치 조정되이 있는 그리드 맵 기반으로 길을 찾는 역할을 한다. 
        /// </summary>
        /// <param name="gridPoints"></param>
        /// <param name="gp"></param>
        private void FindPath(List<GMPoint>gridPoints ,GMPoint gp)
        {
            /**
             * 시작점까지 도착했으면 함수를 종료시킨다.
             */
            if (gp.Row == _startGridPoint.Row && 
                gp.Column == _startGridPoint.Column) return;
           
            var dirMap = GetDirectionMap();
            var gpMin = new GMPoint();
            // 격자표의 범위를 넘어가는 경우에는 길을 찾을 수 없다. 
            if (gp.Row >= _gridMap.GetLength(0) ||
                gp.Column >= _gridMap.GetLength(1)) return;

            var currentLevel = _gridMap[gp.Row,gp.Column];
            int minLevel = currentLevel;
            
            // 상하좌우 탐색
            foreach (var dir in dirMap)
            {
                var gpb = FindNeighborGridPoint(gp, dir);
               

                /**
                 *  범위에 벗어나면 넘어간다.
                 */
                if (gpb.Row < 0 || gpb.Column < 0) continue;

                /**
                 * 현재 격자의 사용 가능한 웨이트 보다 높은 수를 가진 격자는 넘어간다.
                 */
                var nBlockLevel = _gridMap[gpb.Row, gpb.Column];

                // -1 marks a blocked cell; skipping it keeps the trace from entering an obstacle
                // even though its value is below any positive level.
                if (nBlockLevel == -1) continue;
                // Only a strictly lower level is a step closer to the start; equal or higher cells
                // would loop or move away.
                if (nBlockLevel >= currentLevel) continue;

                /**
                    * 인접 포인트의 그리드 레벨 보다 현재의 그리드의 레벨이 해당 경로를 찾았을 때 lowest 레벨보다 같거나,
                    * 길 찾기의 방향과 포인트의 방향이 같지 않으면 서로 넘어간다.
                    */
                if (minLevel <= nBlockLevel && gpMin.Direction != Direction.None)
                    if (gp.Direction != gpMin.Direction) continue;

                gpMin.Row = gpb.Row;
                gpMin.Column = gpb.Column;
                gpMin.Direction = dir;
            }
            

            // No lower neighbour means the start cannot be reached, so no route is returned.
            if (gpMin.Direction == Direction.None)
            {
                gridPoints.Clear();
                return;
            }
            // A corner is recorded only when the chosen step direction differs from the last
            // recorded point's, so straight runs collapse to their end cells and the result holds
            // only turn points.
            if(gpMin.Direction != gridPoints.Last().Direction) gridPoints.Add(gp);

            if(gpMin.Row == _startGridPoint.Row && gpMin.Column == _startGridPoint.Column)
            {
                gridPoints.Add(gpMin);
                // The trace runs from end to start, so reversing puts the start cell first; this
                // reversal happens only when the start is reached through a neighbour, not when
                // FindPath returns early at the start.
                gridPoints.Reverse();
            }
            else FindPath(gridPoints,gpMin);
        }

        /// <summary>
        /// dir 방향에 가장 인접한 그리드 포인트를 가져온다. 
        /// </summary>
        /// <param name="gp"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        private GMPoint FindNeighborGridPoint(GMPoint gp, Direction dir)
        {
            // (-1,-1) is the out-of-range marker the caller tests for.
            var newGmPoint = new GMPoint(-1,-1);
            if (dir == Direction.Left && gp.Column > 0)
            {
                newGmPoint.Row = gp.Row;
                newGmPoint.Column = gp.Column - 1;
            }

            if (dir == Direction.UP && gp.Row > 0)
            {
                newGmPoint.Row = gp.Row - 1;
                newGmPoint.Column = gp.Column;
            }

            if (dir == Direction.Right && gp.Column < _gridMap.GetLength(1)-1)
            {
                newGmPoint.Row = gp.Row;
                newGmPoint.Column = gp.Column + 1;
            }

            if (dir == Direction.Down && gp.Row < _gridMap.GetLength(0) - 1)
            {
                newGmPoint.Row = gp.Row + 1;
                newGmPoint.Column = gp.Column;
            }

            return newGmPoint;
        }

        /// <summary>
        /// The order Left, Up, Right, Down decides which of equally good neighbours FindPath keeps.
        /// </summary>
        private List<Direction> GetDirectionMap()
        {
            var dirs = new List<Direction>();
            dirs.Add(Direction.Left);
            dirs.Add(Direction.UP);
            dirs.Add(Direction.Right);
            dirs.Add(Direction.Down);
            return dirs;
        }

        /// <summary>
        /// 그리드에 웨이트 가중치를 넣는다.
        /// </summary>
        private void AddGridWeight()
        {
            List<GMPoint> buf = new List<GMPoint>();
            buf.Add(_startGridPoint);
            AddGridWeight(buf);
        }

        /// <summary>
        /// 입력된 리스트의 원소에 인접한 주변 격자에 가중치를 넣는다. 
        /// </summary>
        /// <param name="list"></param>
        private void AddGridWeight(List<GMPoint> list)
        {
            if(list.Count == 0) return;
            // The current ring is copied and the list reused for the next ring, so each call
            // raises levels by exactly one step. Recursion depth grows with the ring count, so a
            // very large map can nest deeply.
            var nBuf = list.ToList();// 작업할 리스트 
            list.Clear();
            foreach (var gp in nBuf)
            {
                if (gp.Row > 0)
                {
                    var gpTmp = new GMPoint(gp.Row - 1, gp.Column);
                    // The start cell keeps level 0, so without this check it would look unvisited
                    // and be given a level from its own neighbours.
                    if (gpTmp.Row != _startGridPoint.Row || gpTmp.Column != _startGridPoint.Column)
                    {
                        // Only cells still at 0 are filled: -1 obstacles are never overwritten and
                        // a filled cell keeps the first, shortest level from this breadth-first
                        // sweep.
                        if (_gridMap[gpTmp.Row, gpTmp.Column] == 0)
                        {
                            _gridMap[gpTmp.Row, gpTmp.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(gpTmp);
                        }
                    }
                }

                if (gp.Row < _gridMap.GetLength(0) - 1)
                {
                    var gpTmp = new GMPoint(gp.Row + 1, gp.Column);
                    if (gpTmp.Row != _startGridPoint.Row || gpTmp.Column != _startGridPoint.Column)
                    {
                        if (_gridMap[gpTmp.Row, gpTmp.Column] == 0)
                        {
                            _gridMap[gpTmp.Row, gpTmp.Column] = _gridMap[gp.Row, gp.Column] + 1;

                            list.Add(gpTmp);
                        }
                    }
                }

                if (gp.Column > 0)
                {
                    var gpTmp = new GMPoint(gp.Row, gp.Column - 1);
                    if (gpTmp.Row != _startGridPoint.Row || gpTmp.Column != _startGridPoint.Column)
                    {
                        if (_gridMap[gpTmp.Row, gpTmp.Column] == 0)
                        {
                            _gridMap[gpTmp.Row, gpTmp.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(gpTmp);
                        }
                    }
                }

                if (gp.Column < _gridMap.GetLength(1) - 1)
                {
                    var gpTmp = new GMPoint(gp.Row, gp.Column + 1);
                    if (gpTmp.Row != _startGridPoint.Row || gpTmp.Column != _startGridPoint.Column)
                    {
                        if (_gridMap[gpTmp.Row, gpTmp.Column] == 0)
                        {
                            _gridMap[gpTmp.Row, gpTmp.Column] = _gridMap[gp.Row, gp.Column] + 1;
                            list.Add(gpTmp);
                        }
                    }
                }
            }

            if(list.Count != 0)AddGridWeight(list);
        }

        /// <summary>
        /// _gridMap 변수에 충둘 블록을 추가한다. 
        /// </summary>
        private void AddCollisionBolckToGridMap()
        {
            foreach (var bf in _collisionBlocks.Values)
            {
                var virtualRect = new RectangleFigure(bf.FitBox);
            
                // The unwidened fit box is used here, so blocked cells cover the block itself and
                // the widened margin stays free. Rounding can place an edge one cell either way.
                var leftW = Convert.ToInt32((virtualRect.X1 - _roiLT.X)/_grid);
                // The top row comes from Y2, the high edge, since rows count downward.
                var topH =  Convert.ToInt32((_roiLT.Y - virtualRect.Y2)/_grid);
                var rightW = Convert.ToInt32((virtualRect.X2 - _roiLT.X)/_grid);
                var bottomH =  Convert.ToInt32((_roiLT.Y - virtualRect.Y1)/_grid);

            
                for (int rH = topH, max = bottomH; rH <= max; rH++)
                {
                    for (int cW = leftW; cW <= rightW; cW++)
                    {
                        _gridMap[rH, cW] = -1;
                    }
                }                
            }
            // A start on a block (a pin on its edge) keeps its cell free, so the flood starts there.
            _gridMap[_startGridPoint.Row, _startGridPoint.Column] = 0;
        }

        /// <summary>
        /// ROI 영역을 가져온다
        /// Row 와 Column 에 맞는 격자 맵 사이즈를 만든다.
        /// </summary>
        private void GetRoiSize(ref int rowCount, ref int columnCount)
        {

            if (_refPoints.Key.X > _refPoints.Value.X)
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
            /**
             * 초기 격자 크기 계산
             */

            rowCount = Convert.ToInt32((_roiLT.Y - _roiRB.Y)/_grid) +1 ;
            columnCount = Convert.ToInt32((_roiRB.X - _roiLT.X)/_grid) + 1;

            // Without collision blocks the ROI stays the start-to-end box.
            if (_collisionBlocks.Count == 0) return;
            var firstBlock = _collisionBlocks.Values.First();
            var a = new RectangleFigure(firstBlock.FitBox);
            /**
             * roi 다시 설정
             */
            foreach (var bf in _collisionBlocks.Values)
            {
                // Each block is widened by one grid step per side, so the enlarged ROI leaves a
                // free ring of cells around every block for the route to pass.
                var rect = GetVirtualRect(bf);

                // block.X1 < minX
                if(rect.X1 < a.X1)a.X1 = rect.X1;
            
                // block.Y1 < minY
                if(rect.Y1 < a.Y1)a.Y1 = rect.Y1;

                // block.X2 > maxX
                if(rect.X2 > a.X2)a.X2 = rect.X2;

                // block.Y2 > maxY
                if(rect.Y2 > a.Y2)a.Y2 = rect.Y2;
            }

            // The ROI only grows to take in the blocks; Y1 is the low edge and Y2 the high edge,
            // matching the top-left holding the larger Y.
            if (a.X1 < _roiLT.X) _roiLT.X = a.X1;
            if (a.X2 > _roiRB.X) _roiRB.X = a.X2;
            if (a.Y1 < _roiRB.Y) _roiRB.Y = a.Y1;
            if (a.Y2 > _roiLT.Y) _roiLT.Y = a.Y2;

            rowCount = Convert.ToInt32((_roiLT.Y - _roiRB.Y) / _grid) + 1;
            columnCount = Convert.ToInt32((_roiRB.X - _roiLT.X) / _grid) + 1;
        }

        private void GetCollisionBlocks()
        {
            var roi = GetRoi();
            
            foreach (var blockKv in _circuitBlocks)
            {
                // _collisionBlocks is never cleared, so blocks found in an earlier Do call on this
                // instance stay as obstacles.
                if (_collisionBlocks.ContainsKey(blockKv.Key)) continue;

                var blockRec = new RectangleFigure(blockKv.Value.FitBox);
                var isIn = IsRecPointsInRec(roi, blockRec);
                if (!isIn) continue;
                _collisionBlocks.Add(blockKv.Key,blockKv.Value);
            }
        }

        /// <summary>
        /// True when any corner of rec lies in refRec or any edge of rec crosses it.
        /// </summary>
        private bool IsRecPointsInRec(IRect refRec, IRect rec)
        {
            var rLT = new PointD(rec.X1, rec.Y1);
            var rLB = new PointD(rec.X1, rec.Y2);
            var rRB = new PointD(rec.X2, rec.Y2);
            var rRT = new PointD(rec.X2, rec.Y1);

            var isInLT = GeometryUtil.IsPointInRectangle(rLT.X, rLT.Y,
                refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);

            if (isInLT) return true;
        
            var isInLB = GeometryUtil.IsPointInRectangle(rLB.X, rLB.Y,
                refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);

            if (isInLB) return true;

            var isInRB = GeometryUtil.IsPointInRectangle(rRB.X, rRB.Y,
                refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);

            if (isInRB) return true;

            var isInRT = GeometryUtil.IsPointInRectangle(rRT.X, rRT.Y,
                refRec.X1, refRec.X2, refRec.Y2, refRec.Y1);

            if (isInRT) return true;


            // Corner tests miss a block that straddles the ROI with every corner outside; edge
            // crossings catch that case.
            var isCol1 = GeometryUtil.IsRectIntersectWithSegment(refRec, rLT, rLB);
            if (isCol1) return true;
            var isCol2 = GeometryUtil.IsRectIntersectWithSegment(refRec, rLB, rRB);
            if (isCol2) return true;
            var isCol3 = GeometryUtil.IsRectIntersectWithSegment(refRec, rRB, rRT);
            if (isCol3) return true;
            var isCol4 = GeometryUtil.IsRectIntersectWithSegment(refRec, rRT, rLT);
            if (isCol4) return true;

            return false;
        }
        /// <summary>
        /// 출발점부터 끝점까지의 사각 영역을 가져온다.
        /// </summary>
        /// <returns></returns>
        private IRect GetRoi()
        {
            IRect roi = new RectangleFigure();
            var left_top = _refPoints.Key;
            var b_right = _refPoints.Value;

            if (left_top.X < b_right.X)
            {
                roi.X1 = left_top.X;
                roi.X2 = b_right.X;
            }
            else
            {
                roi.X1 = b_right.X;
                roi.X2 = left_top.X;
            }

            // Y1 is the smaller Y and Y2 the larger, whichever point is lower.
            if (left_top.Y < b_right.Y)
            {
                roi.Y1 = left_top.Y;
                roi.Y2 = b_right.Y;
            }
            else
            {
                roi.Y1 = b_right.Y;
                roi.Y2 = left_top.Y;
            }

            return roi;
        }
    }

    /**
    * 격자 위치와 방향을 저장하는 클래스
    */
#if DUPLICATE_COPY // GMPoint builds from 010_CircuitDesignPresentor/src/Etc/GridMapPathFinder.cs
    public class GMPoint
    {

        public int Row { get; set; }
        public int Column { get; set; }
        public Direction Direction { get; set; }

        public GMPoint(int row, int col, Direction dir = Direction.None)
        {
            Row = row;
            Column = col;
            Direction = dir;
        }
        public GMPoint(GMPoint newGp)
        {
            Row = newGp.Row;
            Column = newGp.Column;
            Direction = newGp.Direction;
        }
        public GMPoint()
        {
            Row = 0;
            Column = 0;
            Direction = Direction.None;
        }
    }
#endif
}
