using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Update.Offset; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
// using ZenbeNex.FindQuries; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using LocalizationPackage.ResourceHelper; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update.SizeChange
{
    public class PinOwnerResizingUpdator
    {
        /// <summary>
        /// 설계 정보
        /// </summary>
        protected ICircuitDesign _design;

        /// <summary>
        /// 회로 심볼 그래픽 개체
        /// </summary>
        protected IFigure _figure;

        /// <summary>
        /// SChm Information
        /// </summary>
        protected SchmConn _schm;

        /// <summary>
        /// 논리 그래픽 객체의 바운딩 박스
        /// </summary>
        protected RectangleFigure _orgBndBox;

        /// <summary>
        /// 그리드
        /// </summary>
        protected double _grid;

        /// <summary>
        /// 허용 오차
        /// </summary>
        protected double _tor;

        /// <summary>
        /// 최소 그리드
        /// </summary>
        protected double _minGrid;

        /// <summary>
        /// 최소 허용 오차
        /// </summary>
        protected double _minTor;

        #region Constructor(생성자)
        public PinOwnerResizingUpdator(ICircuitDesign design, IFigure figure)
        {
            _design = design;
            _figure = figure;
            if (_figure != null)
            {
                // _schm and _orgBndBox stay null when the figure has no connectivity entry. CanDo
                // reports that, and IsMinBndBox and IsMirroredBndBox assume it was checked first.
                _schm = FindQueries.Schm(_design, _figure.UniqueName);
                if (_schm != null)
                    _orgBndBox = GetOrgBndBox(_figure, _schm.Type);
            }
            _grid = CircuitAppSettings.Grid;
            // The sheet's horizontal grid step overrides the app-wide grid when a sheet exists, so
            // the tolerance follows the sheet. _minGrid and _minTor never take the sheet value.
            if(_design.Sheet != null)
                _grid = _design.Sheet.GridStepX;
            _minGrid = CircuitAppSettings.MinGrid;
            // Tolerances are a tenth of the grid; with grid 10, _tor is 1.
            _tor = _grid * 0.1;
            _minTor = _minGrid * 0.1;
        }
        #endregion

        #region Calculation(계산)
        /// <summary>
        /// 논리 그래픽 객체 이동 시 회로 심볼 그래픽 객체의 이동 관련 Action 목록을 만든다.
        /// </summary>
        /// <param name="orgFig">논리 그래픽 객체</param>
        /// <param name="moveVector">이동 벡터</param>
        /// <returns>논리 그래픽 이동 관련 Action 목록</returns>
        protected List<AbstractAction> GetPinOwnerMoveActions(IFigure orgFig, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (orgFig == null || IsInvalid(moveVector) == true)
                return actions;

            SchmConn schm = FindQueries.Schm(_design, orgFig.UniqueName);
            if (schm == null)
                return actions;

            actions.Add(new MoveAction(orgFig, moveVector));
            actions.AddRange(GetFollowTextMoveActions(schm, moveVector));
            actions.AddRange(GetFollowSchmMoveActions(schm, moveVector));

            ILayer cadLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.UnCovered);
            ILayer pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitSymbolPin);
            foreach (KeyValuePair<string, string> keyPair in schm.ChildIds)
            {            
                string pinId = keyPair.Key;
                // The figure being resized is skipped among the children, so its own move is not
                // added a second time.
                if (IsResizingControlFigure(pinId) == true)
                    continue;

                IFigure cadFig = cadLayer.FindFigure(pinId);
                if (cadFig != null)
                    actions.AddRange(GetPinOwnerMoveActions(cadFig, moveVector));

                IFigure pinFig = pinLayer.FindFigure(pinId);
                if (pinFig != null)
                actions.AddRange(GetPinMoveActions(pinFig, moveVector));
            }

            return actions;
        }

        /// <summary>
        /// 회로 심볼 그래픽 객체의 핀 그래픽 객체도 이동하고 Glue 배선 그래픽들도 이동시키기 위해 필요한 Action들의 리스트를 반환한다.
        /// </summary>
        /// <param name="orgFig">조정하려는 회로 심볼 그래픽 개체 (핀은 모두 떨어져 있다)</param>
        /// <param name="moveVector">조정하고자하는 거리</param>
        /// <returns>회로 심볼 그래픽 개체의 핀 그래픽 개체도 이동하고 Glue 배선도 이동시키기 위해 필요한 Action 리스트</returns>
        protected List<AbstractAction> GetPinMoveActions(IFigure orgFig, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (orgFig == null || IsInvalid(moveVector) == true)
                return actions;
            
            SchmConn schm = FindQueries.Schm(_design, orgFig.UniqueName);
            if (schm == null)
                return actions;
            
            // The pin, its texts and follower symbols move by the full vector. Wire ends are then
            // set to the absolute new center, not shifted.
            actions.Add(new MoveAction(orgFig, moveVector));
            actions.AddRange(GetFollowTextMoveActions(schm, moveVector));
            actions.AddRange(GetFollowSchmMoveActions(schm, moveVector));

            ICircle pin = orgFig as ICircle;
            // Only circular pins have a center to glue wires to; other pin shapes move without
            // stretching wires.
            if (pin == null)
                return actions;
            
            // 이동된 핀의 새로운 중심점 좌표 영역
            PointD newPoint = new PointD(pin.CenterX + moveVector.X, pin.CenterY + moveVector.Y);

            // ParentId로 묶인 Glue되어있는 선분 Glue Point 좌표 갱신하는 Action
            actions.AddRange(GetSegmentEndPointUpdateActions(schm, newPoint));            
            return actions;
        }

        /// <summary>
        /// 회로 심볼 그래픽 개체 크기 변화와 핀 이동에 따라 회로 선을 연장시킨다. (회로 심볼 바운딩 박스 내부에 위치하는 회로 선개체가 핀과 같이 이동하도록 만들기 위해서 필요）
        /// </summary>
        /// <param name="schm">연결 정보</param>
        /// <param name="newPoint">핀의 새로운 중심점 좌표 정보</param>
        /// <returns>원점부터 마지막 point까지 Glue되어있는 point 이동하는 Action 리스트</returns>
        protected List<AbstractAction> GetSegmentEndPointUpdateActions(SchmConn schm, PointD newPoint)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null)
                return actions;

            ILayer segLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitLine);
            Dictionary<string, IFigure> parentIds = new Dictionary<string, IFigure>();
            foreach (GluePoint glue in schm.GluePoints)
            {
                foreach (GlueElement item in glue.Glueiers)
                {
                    string segId = item.SchemSegmentId;
                    PointType pType = item.GluePointType;
                    IFigure segFig = segLayer.FindFigure(segId);
                    if (segFig == null)
                        continue;

                    // 선분의 ParentId로 묶인 Schm에서 해당 연결성에 들어있는 선분 객체, 선분의 ParentId를 수집한다.
                    SegmentFigure movableSeg = segFig.Copy() as SegmentFigure;
                    movableSeg.UniqueName = segFig.UniqueName;
                    movableSeg.Category = segFig.Category;
                    movableSeg.Tag = segFig.Tag;
                    if(pType == PointType.Start)
                    {
                        movableSeg.X1 = newPoint.X;
                        movableSeg.Y1 = newPoint.Y;
                    }
                    if (pType == PointType.End)
                    {
                        movableSeg.X2 = newPoint.X;
                        movableSeg.Y2 = newPoint.Y;
                    }
                    // Bounding boxes must be recomputed after editing endpoints, or hit tests and
                    // fit boxes use the old extents.
                    movableSeg.SetBoundBoxes();
                    actions.Add(new ChangeGeometryAction(segFig, movableSeg));

                    SchmConn parentSchm = FindQueries.Schm(_design, segFig);
                    if (parentSchm == null)
                        continue;

                    // Only the first moved segment per parent wire is kept as its ghost. Later
                    // segments of the same wire are still moved, but the text and indicator pass
                    // uses only the first.
                    if (parentIds.ContainsKey(parentSchm.ParentId) == false)
                        parentIds.Add(parentSchm.ParentId, movableSeg);
                }               
            }

            // 앞서 수집한 선분의 ParentId를 통하여 선분들의 텍스트 정보와 배선 인디케이터를 갱신한다.
            foreach (KeyValuePair<string, IFigure> item in parentIds)
            {
                string segParentId = item.Key;
                IFigure ghostFigure = item.Value;
                // The collected key is a parent id; its own connectivity entry supplies the wire's
                // segment list.
                SchmConn schmConn = FindQueries.Schm(_design, segParentId);
                if (schmConn == null)
                    continue;

                List<IFigure> segs = new List<IFigure>();
                foreach (KeyValuePair<string, string> glueId in schmConn.ChildIds)
                {
                    IFigure movableSeg = segLayer.FindFigure(glueId.Key);
                    if (movableSeg == null)
                        continue;

                    // The moved copy stands in for its original, so the wire text is placed
                    // against the new geometry while the other segments keep their current shape.
                    if (ghostFigure.UniqueName.Equals(movableSeg.UniqueName))
                        segs.Add(ghostFigure);
                    else
                        segs.Add(movableSeg);
                }

                WireTextCreator textCreator = new WireTextCreator(_design, schmConn, segs, null);
                actions.AddRange(textCreator.UpdateRepositionActions("Name"));

                string parentId = schmConn.ParentId;
                if (string.IsNullOrEmpty(parentId) == false)
                    _design.BatchActionPool.AddIndicatorReGenGhostSegment(parentId, ghostFigure.UniqueName, ghostFigure);
            }

            return actions;
        }

        /// <summary>
        /// Off page 회로 심볼 모양을 방향과 길이에 맞게 변경되는 Action 목록 가져오기
        /// </summary>
        /// <param name="schm">연결 정보</param>
        /// <param name="dir">회로 심볼의 방향</param>
        /// <returns>Off page 회로심볼 변경 Action 목록</returns>
        protected List<AbstractAction> GetSharedSymbolUpdateActions(SchmConn schm, IFigure ghostFig, Direction dir)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null || ghostFig == null)
                return actions;

            // Off page 회로 심볼 업데이트
            ILayer attachLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitSymbol);
            // Only the follower keyed "OffPage" is redrawn; symbols without it yield no action.
            if (schm.FollowSchms.ContainsKey("OffPage") == false)
                return actions;

            string sharedSymId = schm.FollowSchms["OffPage"];
            IFigure orgSharedSym = attachLayer.FindFigure(sharedSymId);
            if (orgSharedSym == null)
                return actions;

            OffPageSymbolCreator offPageSymbolCreator = new OffPageSymbolCreator(_design);
            // The off-page symbol is rebuilt from the resized ghost figure and direction at the
            // current grid, instead of being moved. This lets its length track the new size.
            IFigure movableOffPageFig = offPageSymbolCreator.CreateSharedSymbol(ghostFig, dir, _grid);
            movableOffPageFig.UniqueName = orgSharedSym.UniqueName;
            movableOffPageFig.Category = orgSharedSym.Category;
            movableOffPageFig.Tag = orgSharedSym.Tag;
            actions.Add(new ChangeGeometryAction(orgSharedSym, movableOffPageFig));

            return actions;
        }

        /// <summary>
        /// 연속된 고아 텍스트의 이동 Action 목록 생성 
        /// </summary>
        /// <param name="schm">연결 정보</param>
        /// <param name="moveVector">이동 벡터</param>
        /// <returns>연속된 고아 텍스트 이동 Action 목록</returns>
        protected List<AbstractAction> GetFollowTextMoveActions(SchmConn schm, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null || IsInvalid(moveVector) == true)
                return actions;

            ILayer attachLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Text);
            foreach (KeyValuePair<string, string> item in schm.FollowTexts)
            {
                IFigure attachFig = attachLayer.FindFigure(item.Value);
                if (attachFig == null)
                    continue;

                actions.Add(new MoveAction(attachFig, moveVector));
            }

            return actions;
        }

        /// <summary>
        /// 연속된 고아 회로 심볼의 이동 Action 목록 생성 (offpage 터미널 전용)
        /// </summary>
        /// <param name="schm">연결 정보</param>
        /// <param name="moveVector">이동 벡터</param>
        /// <returns>연속된 고아 텍스트 이동 Action 목록</returns>
        protected List<AbstractAction> GetFollowSchmMoveActions(SchmConn schm, Vector2D moveVector)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            if (schm == null || IsInvalid(moveVector) == true)
                return actions;

            ILayer attachLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitSymbol);
            foreach (KeyValuePair<string, string> item in schm.FollowSchms)
            {
                IFigure attachFig = attachLayer.FindFigure(item.Value);
                if (attachFig == null)
                    continue;

                actions.Add(new MoveAction(attachFig, moveVector));
            }

            return actions;
        }
        #endregion

        #region Getter(겟터)
        /// <summary>
        /// 이동 벡터 목록 가져오기(상하좌우 오차보정)
        /// </summary>
        /// <param name="orgFig">이전 논리 그래픽 객체</param>
        /// <param name="ghostFig">앞으로 바뀔 논리 그래픽 객체</param>
        /// <returns>이동 벡터 목록</returns>
        protected Dictionary<Direction, Vector2D> GetMoveVectors(IFigure orgFig, IFigure ghostFig)
        {
            Dictionary<Direction, Vector2D> vectors = new Dictionary<Direction, Vector2D>();
            if (orgFig == null || ghostFig == null)
                return vectors;

            // Each side's shift is measured separately; moving only the right edge by 20 gives
            // Right (20, 0) and zero vectors for the others.
            double rw = ghostFig.FitBox.Right - orgFig.FitBox.Right;
            double lw = ghostFig.FitBox.Left - orgFig.FitBox.Left;
            double th = ghostFig.FitBox.Top - orgFig.FitBox.Top;
            double bh = ghostFig.FitBox.Bottom - orgFig.FitBox.Bottom;

            // Residual differences within the minimum tolerance are snapped to zero, so IsInvalid
            // later treats that side as unmoved and generates no actions for it.
            if (GeometryUtil.AreEqual(rw, 0, _minTor) == true)
                rw = 0;
            if (GeometryUtil.AreEqual(lw, 0, _minTor) == true)
                lw = 0;
            if (GeometryUtil.AreEqual(th, 0, _minTor) == true)
                th = 0;
            if (GeometryUtil.AreEqual(bh, 0, _minTor) == true)
                bh = 0;

            vectors.Add(Direction.Right, new Vector2D(rw, 0));
            vectors.Add(Direction.Left, new Vector2D(lw, 0));
            vectors.Add(Direction.Up, new Vector2D(0, th));
            vectors.Add(Direction.Down, new Vector2D(0, bh));

            return vectors;
        }

        /// <summary>
        /// points 리스트 가운데서 가장 작은 x 크기와 가장 큰 x 크기를 가진 point 리스트만 추출
        /// </summary>
        /// <param name="points">좌표 리스트</param>
        /// <param name="axis">기준이 되는 좌표축</param>
        /// <returns>min, max 방식으로 가공된 좌표 리스트</returns>
        protected List<PointD> GetMinMaxPoints(List<PointD> points, Coordinate axis)
        {
            List<PointD> mmPoints = new List<PointD>();
            // An empty list returns an empty result. Callers must not index into it expecting two
            // points.
            if (points.Count == 0)
                return mmPoints;

            PointD min = points.First();
            // Both ends start from the list's ends rather than from one point, so the first and
            // last points are always candidates; for a one-point list the result is that point
            // twice.
            PointD max = points.Last();

            foreach (PointD item in points)
            {
                PointD point = new PointD(item);
                if(axis == Coordinate.X)
                {
                    if (point.X < min.X)
                        GeometryUtil.Swap(ref point, ref min);
                    if (point.X > max.X)
                        GeometryUtil.Swap(ref point, ref max);
                }

                if (axis == Coordinate.Y)
                {
                    if (point.Y < min.Y)
                        GeometryUtil.Swap(ref point, ref min);
                    if (point.Y > max.Y)
                        GeometryUtil.Swap(ref point, ref max);
                }
            }

            mmPoints.Add(min);
            mmPoints.Add(max);

            return mmPoints;
        }

        /// <summary>
        /// 원본 논리 그래픽 객체의 바운딩 박스
        /// </summary>
        /// <param name="orgFig">논리 그래픽 객체</param>
        /// <param name="schmType">연결 유형</param>
        /// <returns>논리 그래픽 객체의 핀의 바운딩 박스</returns>
        protected RectangleFigure GetOrgBndBox(IFigure orgFig, int schmType)
        {
            if (orgFig == null)
                return null;

            // The pin placement bound, when the helper gives one, replaces the fit box. Size and
            // flip checks then measure where pins sit, not the full drawing.
            RectangleFigure fitBox = new RectangleFigure(orgFig.FitBox);
            Rectangle2D pinPlacementBound = GeometryHelper.ExtractPinPlacementBound(orgFig, schmType);
            if (pinPlacementBound != null)           
                fitBox = new RectangleFigure(pinPlacementBound);            
            return fitBox;
        }

        /// <summary>
        /// 설계 화면 위에서 돌아가는 orgFig의 Ghost Figure 가져오기
        /// </summary>
        /// <param name="orgFig">설계 화면을 돌아가는 회로 부품 객체들의 리스트</param>
        /// <returns>기존의 회로 부품 객체와 멤버들이 똑같은 Ghost 객체</returns>
        protected IFigure GetGhostFigure(IFigure orgFig)
        {
            if (orgFig == null)
                return null;

            ISelectionService selService = _design.Presentor.SelectionService;
            // A ghost exists only while the figure is under a selection controller; otherwise null
            // is returned.
            if(selService.FigureControllers.ContainsKey(orgFig.UniqueName) == true)
                return selService.FigureControllers[orgFig.UniqueName].GhostFigure;
            return null;
        }
        #endregion

        #region State Check(상태 체크)  
        /// <summary>
        /// id가 리사이징 대상 도형의 id와 같은지 체크
        /// </summary>
        /// <param name="id">도형의 id</param>
        /// <returns>리사이징 대상 도형 유무</returns>
        protected bool IsResizingControlFigure(string id)
        {
            if (_figure == null)
                return false;

            if (_figure.UniqueName.Equals(id))
                return true;

            return false;
        }
        
        /// <summary>
        /// 기존의 바운딩 박스와 비슷하지만 방향이 서로 반대면 true
        /// </summary>
        /// <param name="ghostBndBox">리사이징 중 바운딩 박스</param>
        /// <returns>true or false</returns>
        protected bool IsMirroredBndBox(RectangleFigure ghostBndBox)
        {          
            // Any edge of the resizing box at or past the opposite edge of the original box counts
            // as flipped. This also catches a box dragged entirely past the original, not only an
            // inverted one.
            if (ghostBndBox.X1 >= _orgBndBox.X2 || ghostBndBox.X2 <= _orgBndBox.X1 
                || ghostBndBox.Y1 >= _orgBndBox.Y2 || ghostBndBox.Y2 <= _orgBndBox.Y1)
                return true;
            return false;   
        }

        /// <summary>
        /// ghostBndBox 크기가 최대 그리드 이하인지 체크
        /// </summary>
        /// <param name="ghostBndBox">리사이징 중 바운딩 박스</param>
        /// <returns>그리드 이하면 true, 초과면 false</returns>
        protected bool IsMinBndBox(RectangleFigure ghostBndBox)
        {
            double rigGrid = _grid + _tor;
            double lowGrid = _grid - _tor;

            Direction plugDir = Direction.None;
            if (_schm.Type == CircuitClassType.Plug)
                plugDir = DirectionUtil.GetPlugDirection(_figure);
            if (_schm.Type == CircuitClassType.Jack)
                plugDir = DirectionUtil.GetJackDirection(_design, _figure, true);

            // Ghost 바운딩 박스 넓이 or 높이 가 최소 그리드보다 작아지는지 체크
            if (plugDir == Direction.None)
            {
                // With no plug direction, either orientation passes: one side must exceed a grid
                // plus the tolerance, and the other only needs to exceed a grid minus it. With
                // grid 10 and tolerance 1, an 11.5 by 9.5 box is not minimal.
                if (ghostBndBox.Height > rigGrid && ghostBndBox.Width > lowGrid)
                    return false;

                if (ghostBndBox.Width > rigGrid && ghostBndBox.Height > lowGrid)
                    return false;
            }
           
            // A horizontal plug or jack only accepts height as the long side. A box that is wide
            // but short still counts as minimal.
            if (plugDir == Direction.Right || plugDir == Direction.Left)
            {
                if (ghostBndBox.Height > rigGrid && ghostBndBox.Width > lowGrid)
                    return false;
            }

            // A vertical plug or jack mirrors the horizontal rule: width must be the side that
            // exceeds grid plus tolerance.
            if (plugDir == Direction.Up || plugDir == Direction.Down)
                if (ghostBndBox.Width > rigGrid && ghostBndBox.Height > lowGrid)
                    return false;

            return true;
        } 

        /// <summary>
        /// 이동 벡터가 유효하지 않은지 체크
        /// </summary>
        /// <param name="moveVector">이동 벡터</param>
        /// <returns>유효하지 않으면 true, 유호하면 false</returns>
        protected bool IsInvalid(Vector2D moveVector)
        {
            // A vector is invalid only when both components are within the minimum tolerance of
            // zero. A purely horizontal or vertical move stays valid.
            if (GeometryUtil.AreEqual(moveVector.X, 0, _minTor) == true
                && GeometryUtil.AreEqual(moveVector.Y, 0, _minTor) == true)
                return true;

            return false;
        }

        /// <summary>
        /// 이 객체가 수행될 수 상황인지 체크(수행 불가 = false, 수행 가능 = true)
        /// </summary>
        /// <returns>true or false</returns>
        protected bool CanDo()
        {
            if (_design == null || _figure == null)
                return false;

            if (_schm == null)
                return false;

            return true;
        }
        #endregion
    }
}
