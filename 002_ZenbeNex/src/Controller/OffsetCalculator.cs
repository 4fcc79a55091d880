/*
 * Keeps process-wide drag state in static fields: an initial, a start and a current point, each in
 * screen, logical and grid-snapped logical form. Callers set the Initial points directly, while
 * SaveStartPositions and SaveCurrentPositions fill the others. UpdateOffset turns current minus
 * start into the OneTick movements, and the Total properties give current minus initial. Nothing
 * recomputes these values on its own, so callers must keep that order.
 */
namespace ZenbeNex.Controller
{
    using System.Drawing;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    public static class OffsetCalculator
    {
        public static void UpdateOffset()
        {
            // Each movement is current minus start. A start screen point of (10,10) and a current
            // one of (13,8) give OneTickScreenMovement (3,-2). The values stay stale until this
            // runs again after SaveCurrentPositions.
            OneTickScreenMovement.X = CurrentScreenPoint.X - StartScreenPoint.X;
            OneTickScreenMovement.Y = CurrentScreenPoint.Y - StartScreenPoint.Y;
            OneTickLogicalMovement.X = CurrentLogicalPoint.X - StartLogicalPoint.X;
            OneTickLogicalMovement.Y = CurrentLogicalPoint.Y - StartLogicalPoint.Y;

            OneTickGridLogicalMovement.X = CurrentGridLocgicalPoint.X - StartGridLogicalPoint.X; ;
            OneTickGridLogicalMovement.Y = CurrentGridLocgicalPoint.Y - StartGridLogicalPoint.Y;

        }

        public static void SaveCurrentPositions(int screenX, int screenY, double logicalX, double logicalY)
        {
            CurrentScreenPoint.X = screenX;
            CurrentScreenPoint.Y = screenY;
            CurrentLogicalPoint.X = logicalX;
            CurrentLogicalPoint.Y = logicalY;
            // Grid points are snapped at save time, so GridX and GridY must be set first. Changing
            // them later does not update points already stored.
            CurrentGridLocgicalPoint.X = GeometryUtil.SnapToGrid(logicalX, GridX);
            CurrentGridLocgicalPoint.Y = GeometryUtil.SnapToGrid(logicalY, GridY);

        }

        public static void SaveStartPositions(int screenX, int screenY, double logicalX, double logicalY)
        {
            StartScreenPoint.X = screenX;
            StartScreenPoint.Y = screenY;
            StartLogicalPoint.X = logicalX;
            StartLogicalPoint.Y = logicalY;

            StartGridLogicalPoint.X = GeometryUtil.SnapToGrid(logicalX, GridX);
            StartGridLogicalPoint.Y = GeometryUtil.SnapToGrid(logicalY, GridY);

        }

        /// <summary>
        /// 초기 위치와 비교해서 이동하였는지 여부를 반환
        /// </summary>
        /// <returns></returns>
        public static bool IsValidMove()
        {
            // This compares with the initial point, not the start point. Moving away and back to
            // the exact initial pixel reads as no move.
            int dX = CurrentScreenPoint.X - InitialScreenPoint.X;
            int dY = CurrentScreenPoint.Y - InitialScreenPoint.Y;

            if (dX == 0 && dY == 0) return false;
            return true;
        }


        public static Point InitialScreenPoint = Point.Empty;
        public static Point StartScreenPoint = Point.Empty;
        public static Point CurrentScreenPoint = Point.Empty;

        public static PointD InitialLogicalPoint = PointD.Empty;
        public static PointD StartLogicalPoint = PointD.Empty;
        public static PointD CurrentLogicalPoint = PointD.Empty;

        public static PointD InitialGridLogicalPoint = PointD.Empty;
        public static PointD StartGridLogicalPoint = PointD.Empty;
        public static PointD CurrentGridLocgicalPoint = PointD.Empty;

        public static double GridX;
        public static double GridY;

        //InitialPoint에서 현재 까지의 총 이동량
        static readonly Vector2D m_toalLogicalMoveVector = new Vector2D(0, 0);

        public static Vector2D TotalLogicalMovement
        {
            get
            {
                // Vector2D must be a class for this readonly field to be changed in place. Every
                // read therefore overwrites and returns the same instance, so copy the values if
                // an earlier result is needed.
                m_toalLogicalMoveVector.X = CurrentLogicalPoint.X - InitialLogicalPoint.X;
                m_toalLogicalMoveVector.Y = CurrentLogicalPoint.Y - InitialLogicalPoint.Y;

                return m_toalLogicalMoveVector;
            }
        }

        static readonly Vector2D m_toalGridLogicalMoveVector = new Vector2D(0, 0);
        public static Vector2D TotalGridLogicalMovement
        {
            get
            {
                m_toalGridLogicalMoveVector.X = CurrentGridLocgicalPoint.X - InitialGridLogicalPoint.X;
                m_toalGridLogicalMoveVector.Y = CurrentGridLocgicalPoint.Y - InitialGridLogicalPoint.Y;

                return m_toalGridLogicalMoveVector;
            }
        }

        //한번의 마우스 이벤트에서 마우스 이동량, OnMouseMove 참조
        public static Point OneTickScreenMovement = Point.Empty;
        /// <summary>
        /// These vectors are also single shared instances, and UpdateOffset writes them in place.
        /// </summary>
        public static Vector2D OneTickLogicalMovement = new Vector2D(0d, 0d);
        public static Vector2D OneTickGridLogicalMovement = new Vector2D(0d, 0d);

    }
}
