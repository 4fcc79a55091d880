/*
 * Helpers for pointer snapping and for getting a four-corner polygon of a figure for snap checks,
 * plus a small box type for text alignment. SetPoint converts a mouse pixel position into model
 * coordinates. It then either takes the snap controller's point or rounds to a grid chosen by the
 * Control key and the micro-grid setting. GetSnapCheckPolyline and GetPoly fill preallocated
 * static closed polylines in place instead of creating new ones. A returned polyline is therefore
 * overwritten by the next call that uses the same slot. TextAlignBox stores two corners of a box.
 */
using System;
using System.Drawing;

using Lemonade.Core;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using Lemonade;

namespace ZenbeNex.Kernel
{
	public static class SnapUtil
	{
        /// <summary>
        /// Builds three closed four-point polylines and a four-point scratch array, all at the
        /// origin; every later call overwrites these same objects in place.
        /// </summary>
        static SnapUtil() {
            _polyRect0 = new PolylineFigure(new PointD[]{
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0)}) { IsClosed = true };
            _polyRect1 = new PolylineFigure(new PointD[]{
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0)}) { IsClosed = true };
            _polyRect2 = new PolylineFigure(new PointD[]{
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0)}) { IsClosed = true};
            _rectPoints = new PointD[]{
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0)
            };
            _polyRects = new PolylineFigure[] { _polyRect0, _polyRect1, _polyRect2 };
        }

		public static Controller.ISnapController GetSnapController(View.IView cadView)
		{
			// Returns null when the view is not an ICadPresentor.
			var presenter = cadView as ICadPresentor;
            if (presenter != null) return presenter.SnapController;
			return null;
		}

		public static void SetPoint(View.IView cadView, Point mouseLocation, ref PointD point, bool decision = false)
		{
			// The point first gets the raw converted coordinates; if the view is not a CadControl,
			// these are returned unsnapped.
			point.X = cadView.ViewHandler.XPixelToPosition(mouseLocation.X);
			point.Y = cadView.ViewHandler.YPixelToPosition(mouseLocation.Y);

			var view = cadView as CadControl;
            if (view == null) return;

            var snapController = view.SnapController;
            bool cond = false;
            // A snap point of the Near category is used only when decision is true; any other
            // category is used whenever one exists.
            if (snapController.SnapCategory != SnapPointCategory.Near) cond = true;
            if (snapController.SnapCategory == SnapPointCategory.Near && decision) cond = true;
			if (snapController != null && snapController.ExistSnapPoint && cond)
			{
				point.X = snapController.SnapPointX;
				point.Y = snapController.SnapPointY;
			}
			else
			{
				var selectionService = view.SelectionService;
                var moveOffset = selectionService.FigureMoveOffset;
                double gridX = 0.0;
                double gridY = 0.0;
				// Grid choice: with Control held the normal grid is used; otherwise the micro grid
				// is used when MicroGridMove is on, else both sizes stay 0. Example: Control down
				// with GridX 10 passes (point.X, 10) to SnapToGrid.
				if (KeyHelper.IsControlKeyDown())
                {
                    gridX = moveOffset.GridX;
                    gridY = moveOffset.GridY;
                }
				else
				{
					if (moveOffset.MicroGridMove)
					{
						gridX = moveOffset.MicroGridX;
						gridY = moveOffset.MicroGridY;
					}
				}
                var snappedX = GeometryUtil.SnapToGrid(point.X, gridX);
                var snappedY = GeometryUtil.SnapToGrid(point.Y, gridY);
				point.X = snappedX;
				point.Y = snappedY;
			}
        }
		static readonly PolylineFigure _polyRect0;
        static readonly PolylineFigure _polyRect1;
        static readonly PolylineFigure _polyRect2;
        static readonly PointD[] _rectPoints;
        static readonly PolylineFigure[] _polyRects;
		public static PolylineFigure GetSnapCheckPolyline(IRect r, IPolygonBoundary pb)
        {
            var poly = pb.BoundaryPolygon;
            // A boundary polygon takes priority and r is then ignored; each of its points is
            // copied into slot 0 at the same index.
            if (poly != null)
            {
                int cnt = poly.Points.Length;
                for (int i = 0; i < cnt; i++)
                {
                    _polyRect0.SetPointAt(poly.Points[i], i);
                }
            }
            else
            {
                SetRectPoints(r);
                SetPolyRect(_polyRect0);
            }
            // Always the same shared instance, slot 0.
            return _polyRect0;
        }
		public static IPolyPoint GetPoly(IFigure f, int idx = 0)
        {
            // A figure that already is an IPolyPoint, or a RichPolylineFigure's base polyline, is
            // returned as is, before idx is checked.
            var basePoly = GetBasePoly(f);
            if (basePoly != null) return basePoly;
            // idx picks one of three preallocated slots, 0 to 2, so up to three figures' polygons
            // can be held at once; a larger idx throws.
            if (idx > 2) throw new Exception("idx는 3보다 작아야 합니다");

            var polyRect = _polyRects[idx];
            var pb = f as IPolygonBoundary;
            var r = f as IRect;

            if (pb != null && pb.BoundaryPolygon != null)
            {
                // Only the first four boundary points are copied, matching the four-point slot.
                for (int i = 0; i < 4; i++)
                {
                    polyRect.SetPointAt(pb.BoundaryPolygon.Points[i], i);
                }
				return polyRect;
            }
            else if (r != null)
            {
                SetRectPoints(r);
                SetPolyRect(polyRect);
				return polyRect;
            }
			// Null when the figure has neither a boundary polygon nor a rectangle.
			return null;
        }
        private static IPolyPoint GetBasePoly(IFigure f)
        {
            var pp = f as IPolyPoint;
            if (pp != null) return pp;
            var richPl = f as RichPolylineFigure;
            if (richPl != null) return richPl.BasePolyline;
            return null;
        }

		private static void SetPolyRect(PolylineFigure polyRect)
        {
            for (int i = 0; i < 4; i++)
            {
                polyRect.SetPointAt(_rectPoints[i], i);
            }
        }
		/// <summary>
		/// Writes the corners in order around the rectangle: (X1,Y1), (X2,Y1), (X2,Y2), (X1,Y2).
		/// Example: X1=0, Y1=0, X2=4, Y2=3 gives (0,0), (4,0), (4,3), (0,3).
		/// </summary>
		private static void SetRectPoints(IRect r)
        {
            _rectPoints[0].X = r.X1;
            _rectPoints[0].Y = r.Y1;
            _rectPoints[1].X = r.X2;
            _rectPoints[1].Y = r.Y1;
            _rectPoints[2].X = r.X2;
            _rectPoints[2].Y = r.Y2;
            _rectPoints[3].X = r.X1;
            _rectPoints[3].Y = r.Y2;
        }
	}

    public class TextAlignBox
    {
        public TextAlignBox(double x1, double y1, double x2, double y2)
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
		}
        public double X1 { get; set; }
		public double Y1 { get; set; }
		public double X2 { get; set; }
		public double Y2 { get; set; }
		public static TextAlignBox FromRect(Rectangle2D r)
		{
			// Left and Bottom become X1 and Y1, Right and Top become X2 and Y2. Example: Left 1,
			// Bottom 2, Right 5, Top 8 gives (1, 2, 5, 8).
			return new TextAlignBox(r.Left, r.Bottom, r.Right, r.Top);
		}
    }
}
