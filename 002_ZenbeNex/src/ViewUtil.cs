/*
 * Converts points between screen pixels and CAD plane coordinates through the view's ViewHandler,
 * optionally snapping CAD points to a grid, and computes the bounding box of a set of figures.
 * Pixel results are truncated to int. GetInitialCadCoord maps the current mouse position into CAD
 * coordinates, and GetDocumentArea merges every figure's FitBox into one MinMaxBox.
 */
#region Using Directives

using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ZenbeNex
{
    public static class ViewUtil
    {
        /// <summary>
        /// 将屏幕坐标转换成Cad平面中的坐标
        /// </summary>
        public static void ConvertToCadCoord(IView cadView, Point mouseLocation, ref PointD cadPoint)
        {
            cadPoint.X = cadView.ViewHandler.XPixelToPosition(mouseLocation.X);
            cadPoint.Y = cadView.ViewHandler.YPixelToPosition(mouseLocation.Y);
        }

        /// <summary>
        /// 将屏幕坐标转换成Cad平面中的坐标
        /// </summary>
        public static void ConvertToCadCoord
            (IView cadView, Point mouseLocation, ref PointD cadPoint, double stepX, double stepY)
        {
            // Converts first, then snaps the CAD-space result, so the grid steps are in CAD units
            // rather than pixels.
            ConvertToCadCoord(cadView, mouseLocation, ref cadPoint);
            PointD p = GeometryUtil.SnapToGrid(cadPoint.X, cadPoint.Y, stepX, stepY);
            cadPoint.X = p.X;
            cadPoint.Y = p.Y;
        }

        /// <summary>
        /// 将Cad平面中的坐标转换成屏幕坐标
        /// </summary>
        public static void ConvertToPixelCoord(IView cadView, PointD cadPoint, ref Point mouseLocation)
        {
            // The cast truncates toward zero, so 12.7 becomes 12 and -0.5 becomes 0.
            mouseLocation.X = (int)cadView.ViewHandler.XPositionToPixel(cadPoint.X);
            mouseLocation.Y = (int)cadView.ViewHandler.YPositionToPixel(cadPoint.Y);
        }

        public static void ConvertToPixelCoord(IView cadView, double CadPointX, double CadPointY, ref Point Location)
        {
            Location.X = (int)cadView.ViewHandler.XPositionToPixel(CadPointX);
            Location.Y = (int)cadView.ViewHandler.YPositionToPixel(CadPointY);
        }

        public static PointD GetInitialCadCoord(IView cadView)
        {
            // Views that are not Controls have no mouse position to read, so the origin is
            // returned.
            Control ctrl = cadView as Control;
            if (ctrl == null) { return new PointD(0, 0); }
            Point p= Control.MousePosition;
            // Control.MousePosition is in screen coordinates; it must be mapped into the control's
            // client area before the pixel-to-CAD conversion.
            Point ctrlP = ctrl.PointToClient(p);
            PointD ptCad = new PointD(0, 0);
            ConvertToCadCoord(cadView, ctrlP, ref ptCad);
            return ptCad;
        }

        public static IMinMaxBox GetDocumentArea(IEnumerable<IFigure> figures)
        {
            // A null or empty input returns null rather than an empty box.
            if (figures == null) { return null; }
            List<IFigure> lsFigures = new List<IFigure>(figures);
            if (lsFigures.Count == 0) { return null; }
            // The bounds are seeded from the first figure, so the loop revisits it without
            // changing anything.
            IFigure f = lsFigures[0];
            IRectangle2D rc = f.FitBox;
            double xMin = rc.X;
            double xMax = rc.X + rc.Width;
            double yMin = rc.Y;
            double yMax = rc.Y + rc.Height;
            foreach (IFigure ff in lsFigures)
            {
                var xx = ff.FitBox.X;
                var xxx = xx + ff.FitBox.Width;
                var yy = ff.FitBox.Y;
                var yyy = yy + ff.FitBox.Height;
                // For example, boxes at (0, 0) sized 2 by 2 and at (1, -1) sized 3 by 1 give x
                // from 0 to 4 and y from -1 to 2.
                if (xMin > xx) { xMin = xx; }
                if (xMax < xxx) { xMax = xxx; }
                if (yMin > yy) { yMin = yy; }
                if (yMax < yyy) { yMax = yyy; }
            }
            return new MinMaxBox(xMin, xMax, yMin, yMax);
        }
    }
}
