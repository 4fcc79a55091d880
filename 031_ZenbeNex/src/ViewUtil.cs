/*
 * Maps between mouse pixel positions and CAD model coordinates through the view's ViewHandler,
 * optionally snapping to a grid, and computes the box enclosing a set of figures.
 * GetInitialCadCoord reads the cursor itself, turns it into client coordinates of the view
 * control, and reuses the pixel-to-CAD conversion.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Extensions; (no file declares this namespace)

namespace ZenbeNex
{
    public static class ViewUtil
    {
        public static void ConvertToCadCoord(IView cadView, Point mouseLocation, ref PointD cadPoint)
        {
            cadPoint.X = cadView.ViewHandler.XPixelToPosition(mouseLocation.X);
            cadPoint.Y = cadView.ViewHandler.YPixelToPosition(mouseLocation.Y);
        }

        /// <summary>
        /// Converts the pixel position first, then snaps that raw CAD point to the grid spaced by
        /// stepX and stepY and overwrites both coordinates.
        /// </summary>
        public static void ConvertToCadCoord(IView cadView, Point mouseLocation, ref PointD cadPoint, double stepX, double stepY)
        {
            ConvertToCadCoord(cadView, mouseLocation, ref cadPoint);
            PointD pointD = ZenbeNex.Util.GeometryUtil.SnapToGrid(cadPoint.X, cadPoint.Y, stepX, stepY);

            cadPoint.X = pointD.X;
            cadPoint.Y = pointD.Y;
        }

        /// <summary>
        /// The CAD-to-pixel results are cast to int, which truncates toward zero, so 12.9 becomes
        /// 12 and -0.5 becomes 0.
        /// </summary>
        public static void ConvertToPixelCoord(IView cadView, PointD cadPoint, ref Point mouseLocation)
        {
            mouseLocation.X = (int)cadView.ViewHandler.XPositionToPixel(cadPoint.X);
            mouseLocation.Y = (int)cadView.ViewHandler.YPositionToPixel(cadPoint.Y);
        }

        public static void ConvertToPixelCoord(IView cadView, double CadPointX, double CadPointY,
            ref Point Location)
        {
            Location.X = (int)cadView.ViewHandler.XPositionToPixel(CadPointX);
            Location.Y = (int)cadView.ViewHandler.YPositionToPixel(CadPointY);
        }

        /// <summary>
        /// 마우스 위치를 Cad 화면 기종으로 변환
        /// </summary>
        /// <remarks>
        /// 주로 치수선등 처음 마우스가 클릭될때, 사용
        /// </remarks>
        /// <param name="cadView"></param>
        /// <returns>
        /// CadPoint마우스 위치를 Cad 화면 기종으로 변환
        /// </returns>
        public static PointD GetInitialCadCoord(IView cadView)
        {
            // Only a view that is also a WinForms Control can map the screen cursor position; any
            // other view yields the origin (0, 0).
            var ctrl = cadView as System.Windows.Forms.Control;
            if (ctrl == null) return new PointD(0, 0);

            //마우스 위치 가져오기
            var mouseScreenPosition = System.Windows.Forms.Control.MousePosition;
            //화면 포지션을 마우스 위치로 변환
            Point mouseClientPosition = ctrl.PointToClient(mouseScreenPosition);

            PointD currentCadPoint = new PointD(0, 0);
            ConvertToCadCoord(cadView, mouseClientPosition, ref currentCadPoint);

            return currentCadPoint;
        }

        public static IMinMaxBox GetDocumentArea(IEnumerable<IFigure> figures)
        {
            if (figures == null) return null;

            // Copies the sequence once so it is enumerated a single time and can be counted; null
            // or empty input yields null rather than an empty box.
            List<IFigure> targetFigureList = new List<IFigure>(figures);
            
            if (targetFigureList.Count == 0)
                return null;

            #region 도면 사각 영역을 구한다.

            // The first figure's FitBox seeds the extremes, and revisiting it in the loop leaves
            // them unchanged. With X, Y, Width, Height of (0,0,2,1) and (1,-1,3,1), the result is
            // X 0..4 and Y -1..1.
            IFigure fig = targetFigureList[0];
            IRectangle2D rect = fig.FitBox;

            double Xmin = rect.X;
            double Xmax = rect.X + rect.Width;

            double Ymin = rect.Y;
            double Ymax = rect.Y + rect.Height;

            foreach (IFigure f in targetFigureList)
            {
                double tmpXMin = f.FitBox.X;
                double tmpXMax = tmpXMin + f.FitBox.Width;

                double tmpYMin = f.FitBox.Y;
                double tmpYMax = tmpYMin + f.FitBox.Height;

                if (Xmin > tmpXMin) Xmin = tmpXMin;
                if (Xmax < tmpXMax) Xmax = tmpXMax;
                if (Ymin > tmpYMin) Ymin = tmpYMin;
                if (Ymax < tmpYMax) Ymax = tmpYMax;
            }

            #endregion

            // MinMaxBox receives the extremes in Xmin, Xmax, Ymin, Ymax order.
            return new MinMaxBox(Xmin, Xmax, Ymin, Ymax);
        }
    }
}
