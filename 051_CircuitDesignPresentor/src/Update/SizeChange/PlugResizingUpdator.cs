using CircuitDesignPackage;
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Util;
// using CircuitDesignPackage.FigData; (no file declares this namespace)
// using ZenbeNex.Interaction; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Update.SizeChange
{
    /// <summary>
    /// 부속 도면의 크기를 변경하는 경우의 처리를 담당한다.
    /// 도면 크기 변경을 했을 때 
    ///  1. 연관된 부품배치도, 회로도도 같이 변하게 되고 색상도 변하게 된다.
    ///  2. 크기 변경에 의해 좌표가 변하면 파운드리에 정의된 정해진 간격을 위반하게 됨으로 지정된 grid에 좌표가 맞도록 
    ///     위치가 조정되여야 한다.
    /// </summary>
    public class PlugResizingUpdator : PinOwnerResizingUpdator
    {
        // 부속도면(plug)의 도면 타입 값
        private const int PlugSchmType = 3002;

        // 크기 변경이 되었을 때 이 사각형 면적을 적용한다.
        private RectangleFigure _ghostBndBox;

        /// <summary>
        /// 생성자
        /// </summary>
        public PlugResizingUpdator(ICircuitDesign design, IFigure figure, RectangleFigure ghostBndBox) : base(design, figure)
        {
            this._ghostBndBox = ghostBndBox;

            if (this._ghostBndBox != null) this._ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// ResizeAction을 수행하도록 함수로 call 한다.
        /// </summary>
        public bool Do(List<AbstractAction> actions)
        {
            // The type check comes first, so non-plug drawings return false before CanDo or any
            // geometry runs; false means no actions were added.
            if (this._schm.Type != PlugSchmType) return false;
            if (CanDo() == false) return false;

            if (this._ghostBndBox == null) return false;

            // Mirrored or below-minimum outlines are rejected here, before any snapping or
            // clamping changes _ghostBndBox.
            if (IsMirroredBndBox(this._ghostBndBox) || IsMinBndBox(this._ghostBndBox)) return false;

            // This must run before the linked moves because every move vector below is measured
            // from the adjusted _ghostBndBox, not the raw dragged outline.
            SetMinMaxBndArea();

            AddLinkedCircuitMoveActions(actions);

            return true;
        }

        /// <summary>
        /// ResizeAction 내에서 부속도면과 연관된 회로도면/부품배치도면을 이동시키기 위한 명령을 생성한다.
        /// </summary>
        /// <param name="actions">결과가 담길 리스트</param>
        private void AddLinkedCircuitMoveActions(List<AbstractAction> actions)
        {
            EntityConn cvty = FindQueries.Cvty(_design, _schm);
            if (cvty == null) return;

            // 부속도면 크기가 변경된 피겨를 가져온다.
            IFigure ghostedFig = GetGhostFigure(_figure);
            if (ghostedFig == null) return;

            Direction edgedir = DirectionUtil.GetPlugDirection(_figure);

            // 부속도면 도면의 크기를 Extent 에서 Line으로 변경한다면
            PlugFigure fig = GeometryHelper.ConvertPlugConnectorFigure(this._design, this._ghostBndBox, edgedir, false);
            // The ghost figure is rewritten in place with the converted plug shape; the followers
            // below compare _figure against it, so it has to hold the final geometry first.
            ghostedFig.Save(fig);
            ghostedFig.SetBoundBoxes();

            // 부속도면의 간격을 맞추기 위해서 plug figure 에 연관된 piv 도면의 text 위치를 이동한다
            FollowTextMoverByPivotPoint paMover = new FollowTextMoverByPivotPoint(this._design, this._figure, ghostedFig);
            // Text follows before symbols; both only compare the original figure with the ghost
            // and add their own actions.
            actions.AddRange(paMover.Do());

            // 부속도면의 간격을 맞추기 위해서 plug figure 에 연관된 piv 도면의  심볼 위치를 이동한다.
            FollowSchmMoverByPivotPoint pmMover = new FollowSchmMoverByPivotPoint(this._design, this._figure, ghostedFig);
            actions.AddRange(pmMover.Do());


            // 부속도면에 연관된 공유도면의 심볼은 그 크기에 맞추어 증가/감소하도록 한다.
            if (cvty.EntityChar == EntityCharacter.Shared)
            {
                // Only shared entities get symbol resize actions; other kinds only move.
                actions.AddRange(GetSharedSymbolUpdateActions(this._schm, ghostedFig, edgedir));
            }

            // 부속도면의 자식들은 그 크기만큼 회로도면/부품배치도면 상에서 이동시킴
            actions.AddRange(GetChildCircuitMoveActions());

            // 부속도면의 부모도면도 같이 이동시킴
            actions.AddRange(GetParentCircuitMoveActions());

            // 부속도면의 매칭에 연관된 도면도 이동시킴
            actions.AddRange(GetMatchedCircuitMoveActions());
        }

        /// <summary>
        /// 회로도면의 크기가 변할 때 연관된 자식도면들이 조정된 위치로 이동하기 위한 액션들을 반환한다.
        /// </summary>        
        /// <returns></returns>
        private List<AbstractAction> GetChildCircuitMoveActions()
        {
            // 움직일 도면들은 회로도면에 속한다.
            ILayer childs = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);

            List<AbstractAction> movActions = new List<AbstractAction>();

            // 도면에 자식이 존재하지 않는다면
            if (_schm.ExistChilds == false) return movActions;

            // Vector2D에는 X, Y 방향으로 움직여야 하는 값이 나타나 있는데 이를 Direction을 Key로하여
            // 딕셔너리에 맵핑시켜놓음. 예로들어 target과 관련된 회로도면이 X방향으로 움직여야 한다면
            // Direction.Right = {Vector2D(-0.1, 0)} 처럼 나타난다.

            // 주의) 여기서 va2D에서 Math.Abs를 씌우면 방향이 틀어지기 때문에 값을 복사만 해온다.
            Dictionary<Direction, Vector2D> moveVectorHash = GetMoveVectors(_orgBndBox, _ghostBndBox);
            // No side changed size, so no child moves; an empty list is a valid result.
            if (moveVectorHash.Count == 0) return movActions;

            // 회로 전체 외곽 도면 면적
            PointD[] originPoints = GeometryUtil.Get4Points(_orgBndBox);
            // pt1 and pt2 are only scratch outputs for the intersection test and are never read.
            PointD pt1 = PointD.Empty, pt2 = PointD.Empty;

            foreach (KeyValuePair<string, string> pair in _schm.ChildIds)
            {
                string id = pair.Key;

                IFigure childFig = childs.FindFigure(id);

                if (childFig != null)
                {
                    ICircle childCircle = childFig as ICircle;
                    if (childCircle == null) continue;

                    PointD pivOribudot = new PointD(childCircle.CenterX, childCircle.CenterY);

                    // Center is kept when the pin touches no side; it is then skipped unless the
                    // vector map happens to hold Center.
                    Direction childDir = Direction.Center;

                    // 각 plug의 바운딩박스를 사각형으로 보고 그 4 개 변과 Puger와 만나는 점들을 구해냄    
                    if (IntersectionAlgorithm.SegmentCircleIntersection(originPoints[2], originPoints[3], pivOribudot, _minTor, ref pt1, ref pt2)) childDir = Direction.Left;
                    if (IntersectionAlgorithm.SegmentCircleIntersection(originPoints[0], originPoints[1], pivOribudot, _minTor, ref pt1, ref pt2)) childDir = Direction.Right;
                    if (IntersectionAlgorithm.SegmentCircleIntersection(originPoints[1], originPoints[2], pivOribudot, _minTor, ref pt1, ref pt2)) childDir = Direction.Top;
                    if (IntersectionAlgorithm.SegmentCircleIntersection(originPoints[3], originPoints[0], pivOribudot, _minTor, ref pt1, ref pt2)) childDir = Direction.Bottom;

                    // childDir 방향으로 움직이처야할 Vector2D가 있나 확인함
                    if (!moveVectorHash.ContainsKey(childDir)) continue;

                    // childDir 방향의 이동 벡터
                    Vector2D move = moveVectorHash[childDir];

                    // 해당하는 도면을 움직임
                    movActions.AddRange(GetPinMoveActions(childFig, move));
                }
            }

            // Children missing from the circuit layer or not drawn as circles are skipped without
            // error.
            return movActions;
        }

        /// <summary>
        /// 회로도면의 크기가 변할 때 연관된 부모도면들이 조정된 위치로 이동하기 위한 액션들을 반환한다.
        /// </summary>        
        /// <returns></returns>
        private List<AbstractAction> GetParentCircuitMoveActions()
        {
            // 부모를 가져옴
            ILayer parents = AppHelper.GetLayer(_design, CircuitLayerCategory.Parent);

            List<AbstractAction> movActions = new List<AbstractAction>();
            //도면에 부모가 존재하지 않는다면 
            if (_schm.ExistParent == false) return movActions;

            // Vector2D에는 X, Y 방향으로 움직여야 하는 값이 나타나 있는데 이를 Direction을 Key로하여
            // 딕셔너리에 맵핑시켜놓음. 예로들어 target과 관련된 회로도면이 X방향으로 움직여야 한다면
            // Direction.Right = {Vector2D(-0.1, 0)} 처럼 나타난다.

            // 주의) 여기서 va2D에서 Math.Abs를 씌우면 방향이 틀어지기 때문에 값을 복사만 해온다.
            Dictionary<Direction, Vector2D> moveVectorHash = GetMoveVectors(_orgBndBox, _ghostBndBox);
            if (moveVectorHash.Count == 0) return movActions;

            // 부속도면의 부모에 해당되는 회로도면을 가져옴
            IFigure parentFig = parents.FindFigure(_schm.ParentId);
            if (parentFig == null) return movActions;

            // 돌출부의 방향
            Direction edgedir = DirectionUtil.GetPlugDirection(this._figure);
            // The parent sits on the side opposite the plug's protrusion, so it takes the vector
            // of the reversed direction.
            Direction reverseDir = DirectionUtil.ReverseDirection(edgedir);

            // When that side did not change, the parent stays where it is.
            if (!moveVectorHash.ContainsKey(reverseDir)) return movActions;

            // 반대 방향으로 어느정도 움직여야 가능한다는 값
            Vector2D move = moveVectorHash[reverseDir];

            // 해당하는 도면을 움직임
            movActions.AddRange(GetPinOwnerMoveActions(parentFig, move));

            return movActions;
        }

        /// <summary>
        /// 부속도면(Plug)의 크기를 변경할 때, 매칭부속도면(Jack)도 같이 이동시킨다.
        /// </summary>        
        /// <returns></returns>
        private List<AbstractAction> GetMatchedCircuitMoveActions()
        {
            ILayer matchs = AppHelper.GetLayer(this._design, CircuitLayerCategory.Matched);

            List<AbstractAction> movActions = new List<AbstractAction>();

            if (this._schm.ExistMatchs == false) return movActions;

            // 매치 도면 id 구함. plug는 매치 하나만 가짐
            string matchFigureId = this._schm.MatchIds.Keys.First();

            IFigure matchFig = matchs.FindFigure(matchFigureId);

            // plug 부속도면과 매치된 부속도면인 jack
            SchmConn matchSchm = FindQueries.Schm(this._design, matchFigureId);

            EntityConn matchCvty = FindQueries.Cvty(this._design, matchSchm);
            // All three lookups must succeed; any miss leaves the jack and its children unchanged.
            if (matchFig == null || matchSchm == null || matchCvty == null) return movActions;

            // 어느 방향에서 상대 부속도면과 연결되었나?
            Direction edgedir = DirectionUtil.GetPlugDirection(this._figure);

            // Direction에 맞추어 움직인 만큼 조절함
            RectangleFigure orgBndBoxOfJack = GetOrgBndBox(matchFig, matchSchm.Type);
            // The jack keeps its original width and height and is only shifted to sit flush
            // against the new plug edge.
            double width = orgBndBoxOfJack.X2 - orgBndBoxOfJack.X1;
            double height = orgBndBoxOfJack.Y2 - orgBndBoxOfJack.Y1;

            RectangleFigure ghostBndBoxOfMatchedJack = null;
            // For example, with a new plug X1 of 100 and a jack 20 wide on the left, the jack
            // outline becomes 80 to 100 along X, spanning the plug's full Y range.
            if (edgedir == Direction.Left)  ghostBndBoxOfMatchedJack = new RectangleFigure(this._ghostBndBox.X1 - width, this._ghostBndBox.Y1, this._ghostBndBox.X1, this._ghostBndBox.Y2);
            if (edgedir == Direction.Right) ghostBndBoxOfMatchedJack = new RectangleFigure(this._ghostBndBox.X2, this._ghostBndBox.Y1, this._ghostBndBox.X2 + width, this._ghostBndBox.Y2);
            if (edgedir == Direction.Top)   ghostBndBoxOfMatchedJack = new RectangleFigure(this._ghostBndBox.X1, this._ghostBndBox.Y1 - height, this._ghostBndBox.X2, this._ghostBndBox.Y1);
            if (edgedir == Direction.Bottom) ghostBndBoxOfMatchedJack = new RectangleFigure(this._ghostBndBox.X1, this._ghostBndBox.Y2, this._ghostBndBox.X2, this._ghostBndBox.Y2 + height);

            // convert
            Direction jackDir = DirectionUtil.ReverseDirection(edgedir);
            IFigure ghostFigureOfMatchedJack = GeometryHelper.ConvertJackConnectorFigureByInnerBnd(this._design, ghostBndBoxOfMatchedJack, jackDir, false);
            if (ghostFigureOfMatchedJack == null) return movActions;

            // The jack geometry change is recorded before the followers so undo restores it
            // together with the text and symbol moves.
            movActions.Add(new ChangeGeometryAction(matchFig, ghostFigureOfMatchedJack));

            // 부속도면의 간격을 맞추기 위해서 jack figure 에 연관된 piv 도면의 text 위치를 이동한다
            FollowTextMoverByPivotPoint paMover = new FollowTextMoverByPivotPoint(this._design, matchFig, ghostFigureOfMatchedJack);
            movActions.AddRange(paMover.Do());

            // 부속도면의 간격을 맞추기 위해서 jack figure 에 연관된 piv 도면의  심볼 위치를 이동한다.
            FollowSchmMoverByPivotPoint pmMover = new FollowSchmMoverByPivotPoint(this._design, matchFig, ghostFigureOfMatchedJack);
            movActions.AddRange(pmMover.Do());


            // 부속도면에 연관된 공유도면의 심볼은 그 크기에 맞추어 증가/감소하도록 한다.
            if (matchCvty.EntityChar == EntityCharacter.Shared)
            {
                movActions.AddRange(GetSharedSymbolUpdateActions(matchSchm, ghostFigureOfMatchedJack, jackDir));
            }

            // MJack 변경으로 인해 매칭 부속도면의 자식들을 이동시킴
            ILayer childs = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);

            // 원래 jack 외곽과 변경된 jack 외곽을 비교해 방향별 이동 벡터를 구함
            Dictionary<Direction, Vector2D> moveVectorHash = GetMoveVectors(orgBndBoxOfJack, ghostBndBoxOfMatchedJack);
            // Only the jack's facing side is used: every child of the jack moves by that one
            // vector, with no per-side check as for plug children.
            if (!moveVectorHash.ContainsKey(jackDir)) return movActions;

            foreach (KeyValuePair<string, string> pair in matchSchm.ChildIds)
            {
                string id = pair.Key;

                IFigure childFig = childs.FindFigure(id);
                // Missing children are skipped; no check for circle shape is made here.
                if (childFig == null) continue;

                // 해당하는 도면을 움직임
                movActions.AddRange(GetPinMoveActions(childFig, moveVectorHash[jackDir]));
            }

            return movActions;
        }

        /// <summary>
        /// 크기변경이 가능한 사각형 면적 _ghostBndBox을 찾은 후 최대/최소값으로 
        /// grid에 오도록 설정한다.
        /// 이는 grid상에 피겨가 그려지도록 하기 위함이다.
        /// </summary>        
        private void SetMinMaxBndArea()
        {
            ILayer childs = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);

            // Pins near sides 1-2 or 3-0 fix the X extent, and pins near sides 2-3 or 0-1 fix the
            // Y extent; one pin can land in both lists.
            List<PointD> verticalRestrictionList = new List<PointD>(); //  수평 크기를 제한하는 도면 중심점들(수평 방향으로는 더 늘릴 수 없음)
            List<PointD> horizontalRestrictionList = new List<PointD>(); //  수직 크기를 제한하는 도면 중심점들

            // 변경전 회로도면의 외곽 사각형를 이루는 4변
            PointD[] originPoints = GeometryUtil.Get4Points(_orgBndBox);
            PointD pt1 = PointD.Empty, pt2 = PointD.Empty;

            foreach (KeyValuePair<string, string> pair in _schm.ChildIds)
            {
                string id = pair.Key;

                IFigure childFig = childs.FindFigure(id);

                if (childFig != null)
                {
                    ICircle childCircle = childFig as ICircle;
                    if (childCircle == null) continue;

                    PointD pivOribudot = new PointD(childCircle.CenterX, childCircle.CenterY);

                    if (IntersectionAlgorithm.SegmentCircleIntersection(originPoints[1], originPoints[2], pivOribudot, _minTor, ref pt1, ref pt2) ||
                        IntersectionAlgorithm.SegmentCircleIntersection(originPoints[3], originPoints[0], pivOribudot, _minTor, ref pt1, ref pt2))
                    {
                        verticalRestrictionList.Add(pivOribudot);
                    }

                    if (IntersectionAlgorithm.SegmentCircleIntersection(originPoints[2], originPoints[3], pivOribudot, _minTor, ref pt1, ref pt2) ||
                        IntersectionAlgorithm.SegmentCircleIntersection(originPoints[0], originPoints[1], pivOribudot, _minTor, ref pt1, ref pt2))
                    {
                        horizontalRestrictionList.Add(pivOribudot);
                    }
                }
            }

            // 좌우 크기를 제한하는 도면들 중에서 최소/최대 X좌표 구함
            List<PointD> v_pairList = new List<PointD>();
            v_pairList.Add(new PointD(this._ghostBndBox.X1, this._ghostBndBox.Y1));
            v_pairList.Add(new PointD(this._ghostBndBox.X2, this._ghostBndBox.Y2));

            // The box is widened so it covers both the dragged corners and one grid step beyond
            // the outermost restricting pins; it can grow but never cut through a pin.
            List<PointD> v_restrictedDotList = GetMinMaxPoints(verticalRestrictionList, Coordinate.X);
            if (v_restrictedDotList.Count != 0)
            {
                PointD v_left = v_restrictedDotList.First();
                PointD v_right = v_restrictedDotList.Last();
                // For example, with grid 5, pins at X 10 and 50 and a dragged X range of 20 to 40,
                // the candidates are 5 and 55, so X becomes 5 to 55.
                v_pairList.Add(AppHelper.GetSnapPoint(new PointD(v_left.X - this._grid, v_left.Y), this._grid));
                v_pairList.Add(AppHelper.GetSnapPoint(new PointD(v_right.X + this._grid, v_right.Y), this._grid));
            }

            // First is taken as the smallest and Last as the largest coordinate of the candidates.
            List<PointD> v_fingerList = GetMinMaxPoints(v_pairList, Coordinate.X);
            double v_leftMoveX = v_fingerList.First().X;
            double v_rightMoveX = v_fingerList.Last().X;

            // 상하 크기를 제한하는 도면들 중에서 최소/최대 Y좌표 구함
            List<PointD> h_pairList = new List<PointD>();
            h_pairList.Add(new PointD(this._ghostBndBox.X1, this._ghostBndBox.Y1));
            h_pairList.Add(new PointD(this._ghostBndBox.X2, this._ghostBndBox.Y2));

            // The same rule applies on Y, offset by one grid step above and below the outermost
            // pins.
            List<PointD> h_restrictedDotList = GetMinMaxPoints(horizontalRestrictionList, Coordinate.Y);
            if (h_restrictedDotList.Count != 0)
            {
                PointD h_left = h_restrictedDotList.First();
                PointD h_right = h_restrictedDotList.Last();
                h_pairList.Add(AppHelper.GetSnapPoint(new PointD(h_left.X, h_left.Y - this._grid), this._grid));
                h_pairList.Add(AppHelper.GetSnapPoint(new PointD(h_right.X, h_right.Y + this._grid), this._grid));
            }

            List<PointD> h_fingerList = GetMinMaxPoints(h_pairList, Coordinate.Y);
            double h_topMoveY = h_fingerList.First().Y;
            double h_bottomMoveY = h_fingerList.Last().Y;

            // 각 최대, 최소 축에 맞추어 크기 증감 사각형 _ghostBndBox을 확장한다.
            this._ghostBndBox.X1 = v_leftMoveX;
            this._ghostBndBox.Y1 = h_topMoveY;
            this._ghostBndBox.X2 = v_rightMoveX;
            this._ghostBndBox.Y2 = h_bottomMoveY;
            // The bounds are refreshed after all four edges are written, because later steps read
            // the updated box.
            this._ghostBndBox.SetBoundBoxes();

            // 부속도면의 경우 부모와의 관계도 체크해야 한다.
            if (this._schm.ExistParent) SetMaxBndAreaFromParent();
        }

        /// <summary>
        /// 부모 회로도면의 테두리와 그 테두리에 붙은 다른 부속도면/핀의 위치를 고려하여
        /// _ghostBndBox가 벗어나지 않도록 제한한다.
        /// </summary>
        private void SetMaxBndAreaFromParent()
        {
            /*
             *           |           |
                남는부분 |           |
                 ---------  ---------
                      |ㅣ |           |
                      |ㅣ |           |
                      |ㅣ |           |
                      |ㅣ |           |
                      |ㅣ |           |
                      |ㅣ |           |
                 ---------  ---------
                         |           |
             */
            ILayer parents = AppHelper.GetLayer(_design, CircuitLayerCategory.Parent);

            // 부모 도면 찾기
            SchmConn parentSchm = FindQueries.Schm(this._design, this._schm.ParentId);
            // No parent record or figure leaves the widened box as it is.
            if (parentSchm == null) return;

            // 부모 피겨
            IFigure parentFigure = parents.FindFigure(parentSchm.Id);
            if (parentFigure == null) return;

            // plug의 위치
            Direction edgedir = DirectionUtil.GetPlugDirection(this._figure);

            // 부모 회로도에서 plug 쪽에 해당하는 테두리를 찾음
            List<IFigure> linefigs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(parentFigure, edgedir);
            // Only the first segment on the plug's side of the parent is used as the limiting
            // edge.
            if (linefigs.Count == 0) return;

            ILineSegment line = linefigs[0] as ILineSegment;
            if (line == null) return;

            // ghostBndBox 의 최종 extent 는 상대도면의 edge 보다 벗어나지 않아야 한다.
            double minX = this._ghostBndBox.X1;
            double maxX = this._ghostBndBox.X2;
            double minY = this._ghostBndBox.Y1;
            double maxY = this._ghostBndBox.Y2;

            // 크기 조절 한계까지 이동한 상대회로도 가장자리선
            PointD ep1 = new PointD(line.X1, line.Y1);
            PointD ep2 = new PointD(line.X2, line.Y2);

            // 상대회로도가 좌우에 있을 때
            if (edgedir == Direction.Left || edgedir == Direction.Right)
            {
                // Endpoints are ordered so ep1 holds the smaller coordinate, letting the min and
                // max clamps be applied directly.
                if (ep1.Y > ep2.Y) GeometryUtil.Swap(ref ep1, ref ep2);

                // The plug may not extend past the ends of the parent's edge on that side.
                if (maxY > ep2.Y) maxY = ep2.Y;
                if (minY < ep1.Y) minY = ep1.Y;
            }
            // 상대회로도가 상하에 있을 때
            if (edgedir == Direction.Bottom || edgedir == Direction.Top)
            {
                if (ep1.X > ep2.X) GeometryUtil.Swap(ref ep1, ref ep2);

                if (maxX > ep2.X) maxX = ep2.X;
                if (minX < ep1.X) minX = ep1.X;
            }

            // 배치선과의 간격을 조절함
            Pair<PointD, PointD> pierPairsOfPlug = GetNearestPlugEdgePointsFromDevice(parentSchm, edgedir);
            // Neighbouring plugs on the same side clamp to their contact line end exactly, with no
            // grid gap.
            PointD farthestTopPlugEdgePointFromParentEdge = pierPairsOfPlug.FirstItem;
            PointD farthestBottomPlugEdgePointFromParentEdge = pierPairsOfPlug.SecondItem;

            if (edgedir == Direction.Left || edgedir == Direction.Right)
            {
                // _ghostBndBox.Y2가 제일 높은 y 위치에 있는 plug의 h-핀 center y (원)보다 벗어나서는 안됨
                if (!farthestTopPlugEdgePointFromParentEdge.IsEmpty)
                {
                    // Empty points mean no neighbour was found on that side, so that bound stays
                    // open.
                    if (maxY > farthestTopPlugEdgePointFromParentEdge.Y) maxY = farthestTopPlugEdgePointFromParentEdge.Y;
                }

                // _ghostBndBox.Y1이 제일 낮은 y 위치에 있는 plug의 h-핀 center y (원)보다 벗어나서는 안됨
                if (!farthestBottomPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (minY < farthestBottomPlugEdgePointFromParentEdge.Y) minY = farthestBottomPlugEdgePointFromParentEdge.Y;
                }
            }

            if (edgedir == Direction.Top || edgedir == Direction.Bottom)
            {
                // _ghostBndBox.X2가 제일 우측에 있는 plug의 h-핀 center x (원)보다 벗어나서는 안됨
                if (!farthestTopPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (maxX > farthestTopPlugEdgePointFromParentEdge.X) maxX = farthestTopPlugEdgePointFromParentEdge.X;
                }

                // _ghostBndBox.X1가 제일 좌측에 있는 plug의 h-핀 center x (원)보다 벗어나서는 안됨
                if (!farthestBottomPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (minX < farthestBottomPlugEdgePointFromParentEdge.X) minX = farthestBottomPlugEdgePointFromParentEdge.X;
                }
            }

            // 부속도면에 연결된 다른 부속도면의 위치를 고려해 상하좌우 변을 조절함
            Pair<PointD, PointD> pierPairsOfPin = GetNearestPinEdgePointsFromDevice(parentSchm, edgedir, line);
            // The pin search reuses the same variables; its points now lie on the parent edge
            // rather than on another plug.
            farthestTopPlugEdgePointFromParentEdge = pierPairsOfPin.FirstItem;
            farthestBottomPlugEdgePointFromParentEdge = pierPairsOfPin.SecondItem;

            if (edgedir == Direction.Left || edgedir == Direction.Right)
            {
                // _ghostBndBox.Y2가 제일 높은 y 위치에 있는 핀 center y (원)보다 벗어나서는 안됨
                if (!farthestTopPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (maxY > farthestTopPlugEdgePointFromParentEdge.Y)
                    {
                        // A pin clamps one grid step short of its centre, but the result is never
                        // pulled inside the original outline.
                        PointD ghostPIP = AppHelper.GetSnapPoint(new PointD(farthestTopPlugEdgePointFromParentEdge.X, farthestTopPlugEdgePointFromParentEdge.Y - this._grid), this._grid);
                        // For example, with grid 5, a pin at Y 60 and an original Y2 of 58, the
                        // snapped limit 55 is below 58, so maxY stays 58.
                        if (ghostPIP.Y > this._orgBndBox.Y2) maxY = ghostPIP.Y;
                        else maxY = this._orgBndBox.Y2;
                    }
                }

                // _ghostBndBox.Y1이 제일 낮은 y 위치에 있는 핀 center y (원)보다 벗어나서는 안됨
                if (!farthestBottomPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (minY < farthestBottomPlugEdgePointFromParentEdge.Y)
                    {
                        PointD ghostPIP = AppHelper.GetSnapPoint(new PointD(farthestBottomPlugEdgePointFromParentEdge.X, farthestBottomPlugEdgePointFromParentEdge.Y + this._grid), this._grid);
                        // The lower side mirrors this: the limit is one grid above the pin, never
                        // above the original Y1.
                        if (ghostPIP.Y < this._orgBndBox.Y1) minY = ghostPIP.Y;
                        else minY = this._orgBndBox.Y1;
                    }
                }
            }

            if (edgedir == Direction.Top || edgedir == Direction.Bottom)
            {
                // _ghostBndBox.X2가 제일 우측에 있는 핀 center x (원)보다 벗어나서는 안됨
                if (!farthestTopPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (maxX > farthestTopPlugEdgePointFromParentEdge.X)
                    {
                        PointD ghostPIP = AppHelper.GetSnapPoint(new PointD(farthestTopPlugEdgePointFromParentEdge.X - this._grid, farthestTopPlugEdgePointFromParentEdge.Y), this._grid);
                        // Along X the same rule holds: one grid short of the pin, never inside the
                        // original X2.
                        if (ghostPIP.X > this._orgBndBox.X2) maxX = ghostPIP.X;
                        else maxX = this._orgBndBox.X2;
                    }
                }

                // _ghostBndBox.X1가 제일 좌측에 있는 핀 center x (원)보다 벗어나서는 안됨
                if (!farthestBottomPlugEdgePointFromParentEdge.IsEmpty)
                {
                    if (minX < farthestBottomPlugEdgePointFromParentEdge.X)
                    {
                        PointD ghostPIP = AppHelper.GetSnapPoint(new PointD(farthestBottomPlugEdgePointFromParentEdge.X + this._grid, farthestBottomPlugEdgePointFromParentEdge.Y), this._grid);
                        // The left limit is one grid beyond the pin, never inside the original X1.
                        if (ghostPIP.X < this._orgBndBox.X1) minX = ghostPIP.X;
                        else minX = this._orgBndBox.X1;
                    }
                }
            }

            // All four clamped values are written together and the bounds refreshed, so the move
            // vectors see the final outline.
            this._ghostBndBox.X1 = minX;
            this._ghostBndBox.Y1 = minY;
            this._ghostBndBox.X2 = maxX;
            this._ghostBndBox.Y2 = maxY;
            this._ghostBndBox.SetBoundBoxes();
        }

        /// <summary>
        /// 장치에 연결된 같은 방향의 다른 plug 접촉선 중에서 원래 외곽에 가장 가까운 위/아래(좌/우) 끝점을 구한다.
        /// </summary>
        /// <param name="devSchm"></param>
        /// <param name="edgedir"></param>
        /// <returns></returns>
        private Pair<PointD, PointD> GetNearestPlugEdgePointsFromDevice(SchmConn devSchm, Direction edgedir)
        {
            // 병렬 상태를 체크할 부품배치도를 찾는다.
            ILayer pierLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Matched);

            // 장치와 연결된 피겨중 세로선 피겨 중에서 edgedir방향으로 가장 떨져있는 피겨들로
            // 병렬상태를 확인할 필요가 있음. 이 변수들은 비교값임
            Pair<PointD, PointD> Pair = new Pair<PointD, PointD>(PointD.Empty, PointD.Empty);
            // double.MaxValue counts as not yet found, so a neighbour at zero distance is kept
            // and only a strictly nearer one replaces a candidate.
            double tdist = double.MaxValue, bdist = double.MaxValue;

            // 장치에 연결된 부속도면의 pivot id
            foreach (KeyValuePair<string, string> pair in devSchm.ChildIds)
            {
                string id = pair.Key;
                // The plug being resized is excluded so it cannot limit itself.
                if (id.Equals(_figure.UniqueName)) continue;

                IFigure childFig = pierLayer.FindFigure(id);
                if (childFig == null) continue;

                // 부품배치도면에 연결된 부품배치도에 대해서 진행

                // 연결된 plug의 move 방향
                Direction plugDir = DirectionUtil.GetPlugDirection(childFig);
                // Only plugs protruding in the same direction sit on the same parent edge and can
                // collide.
                if (!edgedir.Equals(plugDir)) continue;

                // 부품배치도에서 plug부속도면이 그려지는 선을 찾음
                // JACK 부품배치도에는 JACK 외곽 사각형, 핀, piv와 연결된 3개선, V표시된 화살표 등이 포함됨
                // PLUG 부품배치도에는 PLUG 외곽 사각형, 핀, piv와 연결된 2개선, 역V표시된 화살표 등이 포함됨
                IFigure linefig = GeometryHelper.ExtractContactSegmentFromPlug(childFig);
                if (linefig == null) continue;

                ILineSegment line = linefig as ILineSegment;
                if (line == null) continue;

                PointD tppt = new PointD(line.X1, line.Y1);
                PointD bppt = new PointD(line.X2, line.Y2);

                if ((edgedir == Direction.Left) || (edgedir == Direction.Right))
                {
                    // tppt becomes the lower end and bppt the upper end of the contact line before
                    // they are compared.
                    if (tppt.Y > bppt.Y) GeometryUtil.Swap(ref tppt, ref bppt);

                    PointD tip1 = new PointD(tppt.X, _orgBndBox.Y1);
                    PointD tip2 = new PointD(tppt.X, _orgBndBox.Y2);
                    if (tip1.Y > tip2.Y) GeometryUtil.Swap(ref tip1, ref tip2);

                    // A neighbour counts as above only when its near end lies past the original
                    // top edge or within _minTor of it; overlapping ones are ignored.
                    if (tppt.Y > tip2.Y || GeometryUtil.AreEqual(tppt, tip2, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip2, tppt);
                        // The closest such neighbour wins, giving the first obstacle the outline
                        // would reach.
                        if (tdist > d)
                        {
                            tdist = d;
                            Pair.FirstItem = tppt;
                        }
                    }

                    // The lower bound uses the neighbour's far end against the original bottom
                    // edge.
                    if (bppt.Y < tip1.Y || GeometryUtil.AreEqual(bppt, tip1, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip1, bppt);
                        if (bdist > d)
                        {
                            bdist = d;
                            Pair.SecondItem = bppt;
                        }
                    }
                }

                if ((edgedir == Direction.Top) || (edgedir == Direction.Bottom))
                {
                    // For top or bottom plugs the same search runs along X, with FirstItem on the
                    // larger-X side.
                    if (tppt.X > bppt.X) GeometryUtil.Swap(ref tppt, ref bppt);

                    PointD tip1 = new PointD(_orgBndBox.X1, tppt.Y);
                    PointD tip2 = new PointD(_orgBndBox.X2, tppt.Y);
                    if (tip1.X > tip2.X) GeometryUtil.Swap(ref tip1, ref tip2);

                    if (tppt.X > tip2.X || GeometryUtil.AreEqual(tppt, tip2, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip2, tppt);
                        if (tdist > d)
                        {
                            tdist = d;
                            Pair.FirstItem = tppt;
                        }
                    }

                    if (bppt.X < tip1.X || GeometryUtil.AreEqual(bppt, tip1, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip1, bppt);
                        if (bdist > d)
                        {
                            bdist = d;
                            Pair.SecondItem = bppt;
                        }
                    }
                }
            }

            // Either item stays empty when no neighbour lies on that side.
            return Pair;
        }

        /// <summary>
        /// 장치 테두리선 위에 놓인 핀 중에서 원래 외곽에 가장 가까운 위/아래(좌/우) 핀 위치를 테두리선 상의 점으로 구한다.
        /// </summary>
        /// <param name="devSchm"></param>
        /// <param name="edgedir"></param>
        /// <param name="edgeLine"></param>
        /// <returns></returns>
        private Pair<PointD, PointD> GetNearestPinEdgePointsFromDevice(SchmConn devSchm, Direction edgedir, ILineSegment edgeLine)
        {
            // 병렬 상태를 체크할 부품배치도를 찾는다.
            ILayer pierLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Circuit);

            // 장치와 연결된 피겨중 장치와의 경계선에서 가까운 핀 중심점과의 경계선까지의 거리가 가장 짧은 핀들로
            // 병렬상태를 확인할 필요가 있음. 이 변수들은 비교값임
            Pair<PointD, PointD> Pair = new Pair<PointD, PointD>(PointD.Empty, PointD.Empty);
            double tdist = 0d, bdist = 0d;

            PointD tip = PointD.Empty, bip = PointD.Empty;
            // Only the first endpoint's fixed coordinate is used to place results, since the edge
            // runs straight along one axis.
            PointD edgePt1 = new PointD(edgeLine.X1, edgeLine.Y1);
            PointD edgePt2 = new PointD(edgeLine.X2, edgeLine.Y2);

            // 장치에 연결된 부속도면의 pivot id
            foreach (KeyValuePair<string, string> pair in devSchm.ChildIds)
            {
                string id = pair.Key;

                // 연결된 부품배치도에 대해서 진행
                IFigure childFig = pierLayer.FindFigure(id);
                if (childFig == null) continue;

                ICircle childCircle = childFig as ICircle;

                if (childCircle == null) continue;

                PointD pivot = new PointD(childCircle.CenterX, childCircle.CenterY);

                // Only pins within _minTor of the parent edge count; pins elsewhere on the device
                // cannot collide with the plug.
                if (!IntersectionAlgorithm.SegmentCircleIntersection(edgePt1, edgePt2, pivot, _minTor, ref tip, ref bip)) continue;

                if ((edgedir == Direction.Left) || (edgedir == Direction.Right))
                {
                    PointD tip1 = new PointD(edgePt1.X, _orgBndBox.Y1);
                    PointD tip2 = new PointD(edgePt1.X, _orgBndBox.Y2);

                    if (tip1.Y > tip2.Y) GeometryUtil.Swap(ref tip1, ref tip2);

                    // A pin level with the original top edge, within tolerance, still limits
                    // growth that way.
                    if (pivot.Y > tip2.Y || GeometryUtil.AreEqual(pivot, tip2, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip2, pivot);
                        if (GeometryUtil.AreEqual(tdist, 0, 0.0001))
                        {
                            tdist = d;
                            // The pin is projected onto the edge line so the caller compares only
                            // the axis along the edge.
                            Pair.FirstItem = new PointD(edgePt1.X, pivot.Y);
                        }

                        if (tdist > d)
                        {
                            tdist = d;
                            Pair.FirstItem = new PointD(edgePt1.X, pivot.Y);
                        }
                    }

                    if (pivot.Y < tip1.Y || GeometryUtil.AreEqual(pivot, tip1, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip1, pivot);
                        if (GeometryUtil.AreEqual(bdist, 0, 0.0001))
                        {
                            bdist = d;
                            Pair.SecondItem = new PointD(edgePt1.X, pivot.Y);
                        }

                        if (bdist > d)
                        {
                            bdist = d;
                            Pair.SecondItem = new PointD(edgePt1.X, pivot.Y);
                        }
                    }
                }

                if ((edgedir == Direction.Top) || (edgedir == Direction.Bottom))
                {
                    PointD tip1 = new PointD(_orgBndBox.X1, edgePt1.Y);
                    PointD tip2 = new PointD(_orgBndBox.X2, edgePt1.Y);

                    if (tip1.X > tip2.X) GeometryUtil.Swap(ref tip1, ref tip2);

                    // For top or bottom edges the search runs along X, projecting pins onto the
                    // edge's Y.
                    if (pivot.X > tip2.X || GeometryUtil.AreEqual(pivot, tip2, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip2, pivot);
                        if (GeometryUtil.AreEqual(tdist, 0, 0.0001))
                        {
                            tdist = d;
                            Pair.FirstItem = new PointD(pivot.X, edgePt1.Y);
                        }

                        if (tdist > d)
                        {
                            tdist = d;
                            Pair.FirstItem = new PointD(pivot.X, edgePt1.Y);
                        }
                    }

                    if (pivot.X < tip1.X || GeometryUtil.AreEqual(pivot, tip1, _minTor))
                    {
                        double d = GeometryUtil.GetDistance(tip1, pivot);
                        if (GeometryUtil.AreEqual(bdist, 0, 0.0001))
                        {
                            bdist = d;
                            Pair.SecondItem = new PointD(pivot.X, edgePt1.Y);
                        }

                        if (bdist > d)
                        {
                            bdist = d;
                            Pair.SecondItem = new PointD(pivot.X, edgePt1.Y);
                        }
                    }
                }

            }

            // Empty items mean no pin limits that side.
            return Pair;   
        }
    }
}
