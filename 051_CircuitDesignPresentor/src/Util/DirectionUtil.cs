using CircuitDesignPackage;
// using CircuitDesignPackage.Campaign; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Serializer; (no file declares this namespace)
// using CircuitDesignPresentor.Serializer.Json; (no file declares this namespace)
using DevExpress.XtraEditors;
using DialogUI;
// using DialogUI.MessageBox; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Serializer; (no file declares this namespace)
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// 도면 방향(Direction)에서 다루지 않는 방향성 관련 유틸리티 정의.
    /// (오른쪽 방향 도면 생성, 디바이스 방향 확인 및 변경 등등)
    /// </summary>
    public static class DirectionUtil
    {
        /// <summary>
        /// Angle 속성값에 따른 Direction 반환가능하도록.
        /// **** 추후 Direction Enum 값이 변경되면 수정해야함 ****
        /// </summary>
        private static Dictionary<int, Direction> _dirFromAngles;

        /// <summary>
        /// Only the four right angles 0, 90, 180 and 270 are keys, so FromAngleDirection throws
        /// KeyNotFoundException for any other angle, such as 45 or 360.
        /// </summary>
        static DirectionUtil()
        {
            _dirFromAngles = new Dictionary<int, Direction>();
            _dirFromAngles.Add(0, Direction.East);
            _dirFromAngles.Add(90, Direction.South);
            _dirFromAngles.Add(180, Direction.West);
            _dirFromAngles.Add(270, Direction.North);
        }

        /// <summary>
        /// 점의 index 값을 바탕으로 방향 반환
        /// </summary>
        /// <param name="index"> 사각형의 네 점 중 index</param>
        /// <param name="startPoint">시작점</param>
        /// <param name="endPoint">끝점</param>
        /// <returns></returns>
        public static Direction GetConnectorDirectionFromCornerPoints(int index, PointD startPoint, PointD endPoint)
        {
            // The index picks one of the four corners. The same horizontal sense then maps to a
            // different direction per corner: start left of end gives North at 0 but South at 1.
            switch (index)
            {
                case 0:
                    if (startPoint.X < endPoint.X)
                        return Direction.North;
                    else if (startPoint.X > endPoint.X)
                        return Direction.West;
                    // Equal X values give no direction, because this check never looks at Y.
                    return Direction.None;

                case 1:
                    if (startPoint.X < endPoint.X)
                        return Direction.South;
                    else if (startPoint.X > endPoint.X)
                        return Direction.West;
                    return Direction.None;

                case 2:
                    if (startPoint.X < endPoint.X)
                        return Direction.East;
                    else if (startPoint.X > endPoint.X)
                        return Direction.South;
                    return Direction.None;

                case 3:
                    if (startPoint.X < endPoint.X)
                        return Direction.East;
                    else if (startPoint.X > endPoint.X)
                        return Direction.North;
                    return Direction.None;

                // Any index outside 0 to 3 gives None rather than throwing.
                default:
                    return Direction.None;
            }
        }

        /// <summary>
        /// 그리기 방향 확인. 동쪽 서쪽만
        /// </summary>
        /// <param name="startPoint">시작점</param>
        /// <param name="endPoint">끝점</param>
        /// <returns></returns>
        public static Direction GetDrawDirectionFromTwoPoints(PointD startPoint, PointD endPoint)
        {
            Direction dir = Direction.None;

            // Both tests demand unequal Y, so a purely horizontal pair with start (0,5) and end
            // (10,5) returns None, not East.
            if (startPoint.X < endPoint.X && !GeometryUtil.AreEqual(startPoint.Y, endPoint.Y))
                dir = Direction.East;
            if (startPoint.X > endPoint.X && !GeometryUtil.AreEqual(startPoint.Y, endPoint.Y))
                dir = Direction.West;

            return dir;
        }

        /// <summary>
        /// 직각방향의 방향 확인. 동쪽 서쪽 남쪽 북쪽
        /// </summary>
        /// <param name="startPoint">시작점</param>
        /// <param name="endPoint">끝점</param>
        /// <returns></returns>
        public static Direction GetOrthogonalDirection(PointD startPoint, PointD endPoint)
        {
            Direction dir = Direction.None;

            // The two blocks are independent, but a pair passes both only when the points
            // coincide. In that case no inner test sets dir, so None comes back.
            if (GeometryUtil.AreEqual(startPoint.Y, endPoint.Y))
            {
                if (startPoint.X < endPoint.X)
                    dir = Direction.East;
                if (startPoint.X > endPoint.X)
                    dir = Direction.West;
            }
            if (GeometryUtil.AreEqual(startPoint.X, endPoint.X))
            {
                if (startPoint.Y < endPoint.Y)
                    dir = Direction.South;
                if (startPoint.Y > endPoint.Y)
                    dir = Direction.North;
            }

            return dir;
        }

        /// <summary>
        /// 수평 방향 여부 확인
        /// </summary>
        /// <param name="startPoint">시작점</param>
        /// <param name="endPoint">끝점</param>
        /// <returns></returns>
        public static Direction CheckHorizontalDirection(PointD startPoint, PointD endPoint)
        {
            // X values within the GeometryUtil tolerance count as equal and give None before the
            // strict comparisons run. The final else is reached only if neither strict comparison
            // holds.
            if (GeometryUtil.AreEqual(startPoint.X, endPoint.X))
                return Direction.None;
            else if (startPoint.X < endPoint.X)
                return Direction.East;
            else if (startPoint.X > endPoint.X)
                return Direction.West;
            else
                return Direction.None;
        }

        /// <summary>
        /// 수직 방향 여부 확인
        /// </summary>
        /// <param name="startPoint">시작점</param>
        /// <param name="endPoint">끝점</param>
        /// <returns></returns>
        public static Direction CheckVerticalDirection(PointD startPoint, PointD endPoint)
        {
            // A growing Y is South and a shrinking Y is North, as in GetOrthogonalDirection.
            if (GeometryUtil.AreEqual(startPoint.Y, endPoint.Y))
                return Direction.None;
            else if (startPoint.Y < endPoint.Y)
                return Direction.South;
            else if (startPoint.Y > endPoint.Y)
                return Direction.North;
            else
                return Direction.None;
        }

        /// <summary>
        /// 선분의 방향 - 수평, 수직, 대각(정의x)
        /// </summary>
        /// <param name="x1">[x1, y1] 시작점</param>
        /// <param name="y1">[x1, y1] 시작점</param>
        /// <param name="x2">[x2, y2] 끝점</param>
        /// <param name="y2">[x2, y2] 끝점</param>
        /// <returns>방향 - 수평(Horizontal), 수직(Vertical), 대각(Diagonal)</returns>
        public static Coordinate GetCoordinate(double x1, double y1, double x2, double y2)
        {
            // A zero-length segment is equal in both axes, so it fails both tests and falls
            // through to Diagonal.
            if (GeometryUtil.AreEqual(x1, x2))
            {
                if (!GeometryUtil.AreEqual(y1, y2))
                    return Coordinate.Vertical;
            }

            if (GeometryUtil.AreEqual(y1, y2))
            {
                if (!GeometryUtil.AreEqual(x1, x2))
                    return Coordinate.Horizontal;
            }

            return Coordinate.Diagonal;
        }

        /// <summary>
        /// 선분의 방향 - 수평 또는 수직
        /// </summary>
        /// <param name="lineSegmentFig">선분</param>
        /// <returns>방향 - 수평(Horizontal), 수직(Vertical), 대각(Diagonal) </returns>
        public static Coordinate GetCoordinateFromSegment(ILineSegment lineSegmentFig)
        {
            // A null segment is reported as Diagonal, so callers that test for Horizontal or
            // Vertical simply treat it as neither.
            if (lineSegmentFig == null)
                return Coordinate.Diagonal;

            var x1 = lineSegmentFig.X1;
            var y1 = lineSegmentFig.Y1;
            var x2 = lineSegmentFig.X2;
            var y2 = lineSegmentFig.Y2;

            return GetCoordinate(x1, y1, x2, y2);
        }

        /// <summary>
        /// pinFig의 중점이 segmentFig의 동, 서, 남, 북쪽 중 어떤 상태인지 확인
        /// pinFig가 Device의 경우 Plug이며 SegmentFigure는 Pin과 같다
        /// pinFig가 Jack의 경우는 pinFig의 상위인 device의 tagFig(안보이는 상위 figure)를 찾은 후 SegmentFig을 찾아 계산
        /// </summary>
        /// <param name="fig">pin Figure</param>
        /// <param name="segmentFig">segment Figure</param>
        /// <returns></returns>
        public static Direction GetSegmentDirectionFromCenterPoint(IFigure fig, IFigure segmentFig)
        {
            // Only a SegmentFigure is accepted; any other figure type, or a null fig, yields None.
            SegmentFigure pinSegFig = segmentFig as SegmentFigure;
            if (fig == null || pinSegFig == null)
                return Direction.None;

            //선분의 direction 구함
            var x1 = pinSegFig.X1;
            var y1 = pinSegFig.Y1;
            var x2 = pinSegFig.X2;
            var y2 = pinSegFig.Y2;

            double cX = fig.FitBox.CenterX;
            double cY = fig.FitBox.CenterY;

            // For a vertical segment the side is taken from the figure centre's X. A centre left
            // of the line means the figure faces East, toward the line.
            if (GeometryUtil.AreEqual(x1, x2))
            {
                if (cX < x1)
                    return Direction.East;
                else if (cX > x1)
                    return Direction.West;
            }
            else if (GeometryUtil.AreEqual(y1, y2))
            {
                // For a horizontal segment the centre's Y decides. A centre below in Y order
                // (smaller Y) gives South.
                if (cY < y1)
                    return Direction.South;
                else if (cY > y1)
                    return Direction.North;
            }
            // This is reached for a diagonal segment, or when the centre lies exactly on the line.
            return Direction.None;
        }

        /// <summary>
        /// pinOwnerFig의 p 포인트가 어느 방향인지 확인
        /// - Pin이 연결된 Device가 있을 때 사각형 테두리를 pinFig의 중앙점만큼 확장한 사각형 테두리로 했을 때 pinFig가 어떤 방향에 있는지 확인 (pinFig가 꼭 원일 필요는 없음)
        /// - 동, 서, 남, 북, none
        /// </summary>
        /// <param name="design">도면</param>
        /// <param name="pinOwnerFig">Pin이 연결된 device Figure</param>
        /// <param name="p">pin Figure의 중앙점</param>
        /// <param name="tor">중앙점 허용 오차</param>
        /// <returns>Direction (방향)</returns>
        public static Direction GetPinDirectionFromPinOwner(ICircuitDesign design, IFigure pinOwnerFig, PointD p, double tor)
        {
            if (design == null || pinOwnerFig == null)
                return Direction.None;

            // The owner's fit box is the fallback frame. It is replaced only when a connection
            // record exists and yields a pin placement bound.
            RectangleFigure ownerRectFig = new RectangleFigure(pinOwnerFig.FitBox);

            //Pin의 InnerId로 SchmConn을 찾는다
            SchmConn sc = FindQueries.Schm(design, pinOwnerFig);
            if (sc != null)
            {
                Rectangle2D spRect = GeometryHelper.ExtractPinPlacementBound(pinOwnerFig, sc.Type);
                if (spRect != null)
                    ownerRectFig = new RectangleFigure(spRect);
            }

            //rectFig의 4개 꼭지점 Point를 가지고 온다
            PointD[] pnts = ownerRectFig.Get4Points();

            //4개 꼭지점 Point와 같은점이 있는지 확인. 같은점이 있으면 Direction.None 반환. (교차점 문제)
            for (int ii = 0; ii < 4; ++ii)
            {
                PointD pp = pnts[ii];
                // A pin sitting on a corner touches two edges, so its side is ambiguous. It is
                // reported as None before any edge test can claim it.
                if (GeometryUtil.AreEqual(pp.X, p.X, tor) && GeometryUtil.AreEqual(pp.Y, p.Y, tor))
                {
                    //[p] is interect point of rectFig and segmentFig
                    return Direction.None;
                }
            }

            //같은 점이 없는 경우
            //p(cX, cY)를 중앙 원으로 하는 사각형의 선분과의 교차 판단
            PointD intersection1 = PointD.Empty, intersection2 = PointD.Empty;

            //서쪽 판단
            if (IntersectionAlgorithm.SegmentCircleIntersection(pnts[0], pnts[1], p, tor, ref intersection1, ref intersection2))
            {
                // The edges are tested in the fixed order 0-1, 1-2, 2-3, 3-0. This order is West,
                // South, East, North, and the first hit wins. The mapping relies on the corner
                // order returned by Get4Points.
                return Direction.West;
            }

            //남쪽 판단
            if (IntersectionAlgorithm.SegmentCircleIntersection(pnts[1], pnts[2], p, tor, ref intersection1, ref intersection2))
            {
                return Direction.South;
            }

            //동쪽 판단
            if (IntersectionAlgorithm.SegmentCircleIntersection(pnts[2], pnts[3], p, tor, ref intersection1, ref intersection2))
            {
                return Direction.East;
            }

            //북쪽 판단
            if (IntersectionAlgorithm.SegmentCircleIntersection(pnts[3], pnts[0], p, tor, ref intersection1, ref intersection2))
            {
                return Direction.North;
            }

            return Direction.None;
        }

        /// <summary>
        /// pinOwnerFig의 pinFig가 어느 방향인지 확인
        /// - Pin이 연결된 Device가 있을 때 사각형 테두리를 pinFig의 중앙점만큼 확장한 사각형 테두리로 했을 때 pinFig가 어떤 방향에 있는지 확인 (pinFig가 꼭 원일 필요는 없음)
        /// - 동, 서, 남, 북, none
        /// </summary>
        /// <param name="design">도면</param>
        /// <param name="pinOwnerFig">Pin이 연결된 device Figure</param>
        /// <param name="pinFig">Pin Figure</param>
        /// <returns></returns>
        public static Direction GetPinDirectionFromPinOwner(ICircuitDesign design, IFigure pinOwnerFig, IFigure pinFig)
        {
            // Only circular pins are handled; any other pin shape returns None.
            ICircle circle = pinFig as ICircle;
            if (circle == null)
                return Direction.None;

            PointD p = new PointD(circle.CenterX, circle.CenterY);
            // The tolerance is one tenth of the minimum grid; for example a MinGrid of 2.5 gives
            // 0.25. It serves both as the corner match distance and as the circle radius for the
            // edge test.
            var tor = CircuitAppSettings.MinGrid * 0.1;
            return GetPinDirectionFromPinOwner(design, pinOwnerFig, p, tor);
        }

        /// <summary>
        /// device의 방향 확인 -> 왼쪽 또는 오른쪽
        /// </summary>
        /// <param name="devFig">devie figure</param>
        /// <returns>방향 - 동서(East), 남북(South), 또는 None</returns>
        public static Direction GetDeviceDirection(IFigure devFig)
        {
            CompoundFigure cmpFig = devFig as CompoundFigure;
            if (cmpFig == null)
                return Direction.None;

            // The angle is rounded to a whole degree first, so 89.6 counts as 90. Only 0 and 90
            // are recognised, and 180 or 270 return None.
            var angle = Math.Round(cmpFig.RotationAngle);
            if (angle == 0)
                return Direction.East;
            else if (angle == 90)
                return Direction.South;

            return Direction.None;
        }

        /// <summary>
        /// plug의 방향 확인 -> 상하좌우
        /// </summary>
        /// <param name="plugFig">plug figure</param>
        /// <returns>방향 - 동서(East), 남북(South), 또는 None</returns>
        public static Direction GetPlugDirection(IFigure plugFig)
        {
            IFigure pinSegFig = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            if (pinSegFig == null)
                return Direction.None;
            return GetSegmentDirectionFromCenterPoint(plugFig, pinSegFig);
        }

        /// <summary>
        /// jack의 방향 확인
        /// </summary>
        /// <param name="design">도면</param>
        /// <param name="jackFig">jack figure</param>
        /// <param name="reverse">jack의 방향은 연결되어 있는 plug의 방향과 반대 방향이므로 반대 방향을 반환 여부</param>
        /// <returns>방향 - 동서(East), 남북(South), 또는 None</returns>
        public static Direction GetJackDirection(ICircuitDesign design, IFigure jackFig, bool reverse = true)
        {
            // A jack with no connection record, or with no matches, has no plug to face and
            // returns None.
            SchmConn connIndex = FindQueries.Schm(design, jackFig.UniqueName);
            if (connIndex == null)
                return Direction.None;
            if (!connIndex.ExistMatchs)
                return Direction.None;

            //**도면에 2개의 이상 연결된 plug일 경우 고려되지 않았다**
            ILayer connLayer = design.GetLayer(CircuitLayerCategory.Connector);

            IFigure matchConnFig = null;            
            // The first match id that resolves to a figure on the connector layer wins. With
            // several connected plugs, the result depends on dictionary enumeration order.
            foreach(string matchId in connIndex.MatchIds.Keys)
            {
                matchConnFig = connLayer.FindFigure(matchId);
                if (matchConnFig != null)
                    break;
            }
            if (matchConnFig == null)
                return Direction.None;
            return GetJackDirection(matchConnFig, reverse);
        }

        /// <summary>
        /// jack의 방향 확인
        /// </summary>
        /// <param name="plugFig">jack에 연결된 plug figure</param>
        /// <param name="reverse">jack의 방향은 연결되어 있는 plug의 방향과 반대 방향이므로 반대 방향을 반환 여부</param>
        /// <returns>방향 - 동서(East), 남북(South), 또는 None</returns>
        public static Direction GetJackDirection(IFigure plugFig, bool reverse = true)
        {
            // A None plug direction stays None after reversal, because ReverseDirection maps
            // unknown values to None.
            var dir = GetPlugDirection(plugFig);
            if (reverse)
                return ReverseDirection(dir);
            return dir;
        }

        /// <summary>
        /// 좌우 또는 상하 Direction 반대방향 구하기
        /// </summary>
        /// <param name="direct"></param>
        /// <returns></returns>
        public static Direction ReverseDirection(this Direction direct)
        {
            Direction returnDir = Direction.None;

            switch (direct)
            {
                case Direction.East:
                    return Direction.West;
                case Direction.West:
                    return Direction.East;
                case Direction.North:
                    return Direction.South;
                case Direction.South:
                    return Direction.North;
                default:
                    break;
            }
            return returnDir;
        }

        /// <summary>
        /// 벡터에 해당하는 방향의 값
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static int Angle(Direction dir)
        {
            // Any direction other than the four compass points maps to 0, the same as East.
            switch (dir)
            {
                case Direction.East:
                    return 0;
                case Direction.South:
                    return 90;
                case Direction.West:
                    return 180;
                case Direction.North:
                    return 270;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// angle값을 보고 방향을 반환가능. 
        /// ** 0도는 항상 East, 90도는 항상 South, 180도는 항상 West, 270도는 항상 North만 가능하다
        /// </summary>
        /// <param name="angle">각도</param>
        /// <returns></returns>
        public static Direction GetDirectionFromAngle(double angle)
        {
            var angl = angle;
            // Only a single 360 is subtracted. So 400 becomes 40, but 800 stays above 360 and
            // matches nothing. Negative angles are not normalised, yet anything below epsilon,
            // including all negatives, counts as East.
            if (angle > 360.0)
                angl = angle - 360.0;

            var epsilon = 0.001; //희망 epsilon 값으로 수정해서 사용
            var top = 360 - epsilon;
            var bottom = 360 + epsilon;

            // Angles within 0.001 of 360 (after the single wrap) and those under 0.001 both give
            // East. For example, 359.9995 and 0.0004 are both East.
            if (angl > top && angl < bottom)
                return Direction.East;
            else if (angl < epsilon)
                return Direction.East;

            top = 90 - epsilon;
            bottom = 90 + epsilon;

            if (angl > top && angl < bottom)
                return Direction.South;

            top = 180 - epsilon;
            bottom = 180 + epsilon;

            if (angl > top && angl < bottom)
                return Direction.West;

            top = 270 - epsilon;
            bottom = 270 + epsilon;

            if (angl > top && angl < bottom)
                return Direction.North;

            return Direction.None;
        }

        /// <summary>
        /// angle 방향 얻기
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static Direction FromAngleDirection(int angle)
        {
            // Only the exact integers 0, 90, 180 and 270 are valid; unlike GetDirectionFromAngle
            // there is no tolerance or wrap.
            return _dirFromAngles[angle];
        }

        /// <summary>
        /// cdnOne 과 cdnTwo 두 방향이 직각 방향인지 확인
        /// </summary>
        /// <param name="cdnOne"></param>
        /// <param name="cdnTwo"></param>
        /// <returns></returns>
        public static bool IsOrthogonal(Coordinate cdnOne, Coordinate cdnTwo)
        {
            // Diagonal on either side is never orthogonal, and two equal axes are never
            // orthogonal.
            if (cdnOne == Coordinate.Diagonal ||
                cdnTwo == Coordinate.Diagonal)
                return false;

            if (cdnOne == Coordinate.Horizontal &&
                cdnTwo == Coordinate.Vertical)
                return true;

            if (cdnOne == Coordinate.Vertical &&
                cdnTwo == Coordinate.Horizontal)
                return true;

            return false;
        }
    }
}
