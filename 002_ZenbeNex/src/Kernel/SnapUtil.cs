/*
 * Turns mouse positions into world points and supplies polylines used for snap checks. SetPoint
 * converts the pixel to world coordinates, then replaces it with the current snap point or rounds
 * it to the move grid. GetPoly and GetSnapCheckPolyline return a figure's own polyline when it has
 * one. Otherwise they fill one of three static closed four-point polylines, so the next call that
 * uses the same slot overwrites a returned scratch polyline.
 */
using Lemonade.Mathmatics;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;

using ZenbeNex.Util;

namespace ZenbeNex.Kernel
{
	public static class SnapUtil
	{
		#region 내부 전역 변수
		private static PolylineFigure _polyRect0;
		private static PolylineFigure _polyRect1;
		private static PolylineFigure _polyRect2;
		private static PointD[] _rectPoints;
		/// <summary>
		/// Slots 0 to 2 let a caller hold up to three scratch outlines at once. Slot 0 is also the
		/// one GetSnapCheckPolyline always returns.
		/// </summary>
		private static PolylineFigure[] _polyRects;
		#endregion

		static SnapUtil()
		{
			_polyRect0 = new PolylineFigure(new PointD[] {
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0)
			})
			{
				IsClosed = true
			};

			_polyRect1 = new PolylineFigure(new PointD[] {
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0)
			})
			{
				IsClosed = true
			};

			_polyRect2 = new PolylineFigure(new PointD[] {
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0)
			})
			{
				IsClosed = true
			};

			_rectPoints = new PointD[] {
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0),
				new PointD(0, 0)
			};

			_polyRects = new PolylineFigure[] { _polyRect0, _polyRect1, _polyRect2 };
		}

		public static ISnapController GetSnapController(IView cadView)
		{
			ICadPresentor cp = cadView as ICadPresentor;
            if (cp != null) return cp.SnapController;
			return null;
		}

		/////////////////////////////////////////////////////////////////////////////

		#region 스냅 체크
		//! 스냅을 체크하여 그 위치를 반환
		public static void SetPoint(IView cadView, System.Drawing.Point mouseLocation, ref PointD point, bool decision = false )
		{
			point.X = cadView.ViewHandler.XPixelToPosition(mouseLocation.X);
			point.Y = cadView.ViewHandler.YPixelToPosition(mouseLocation.Y);

			// A view that is not a CadControl gets the plain converted position with no snapping.
			CadControl cc = cadView as CadControl;
			if (null == cc) return;

			//! 객체 스냅 먼저 체크
			ISnapController sc = cc.SnapController;
			// Snapping is used whenever the snap category is anything other than UseCamera, and
			// then only if a snap point exists.
			bool useSnap = false;
			if (sc.SnapCategory != SnapPointCategory.UseCamera) useSnap = true;
			if (sc.SnapCategory != SnapPointCategory.UseCamera && decision) useSnap = true;
			if (null != sc && sc.ExistSnapPoint && useSnap)
			{
				point.X = sc.SnapPointX;
				point.Y = sc.SnapPointY;
			}
			else
			{
				ISelectionService selService = cc.SelectionService;
				IFigureMoveOffset offset = selService.FigureMoveOffset;
				double gridMoveX = 0.0;
				double gridMoveY = 0.0;
				// Holding Ctrl uses the coarse grid steps. Otherwise micro-grid steps apply only
				// when micro-grid moving is on, and in any other case a step of zero goes to
				// SnapToGrid.
				if( Lemonade.KeyHelper.IsControlKeyDown() )
				{
					gridMoveX = offset.GridX;
					gridMoveY = offset.GridY;
				}
				else
				{
					if( offset.MicroGridMove )
					{
						gridMoveX = offset.MicroGridX;
						gridMoveY = offset.MicroGridY;
					}
				}
				double gx = GeometryUtil.SnapToGrid(point.X, gridMoveX);
				double gy = GeometryUtil.SnapToGrid(point.Y, gridMoveY);
                
                point.X = gx;
				point.Y = gy;
			}
		}

		#region Get Boundary
		public static PolylineFigure GetSnapCheckPolyline(IRect r, IPolygonBoundary pb )
		{
			BoxPolygon pBoundary = pb.BoundaryPolygon;
			if (null != pBoundary)
			{
				// Each boundary point is copied into the four-point scratch polyline at its own
				// index.
				int numPoints = pBoundary.Points.Length;
				for( int i = 0; i < numPoints; ++i )
				{
					_polyRect0.SetPointAt(pBoundary.Points[i], i);
				}
			}
			else
			{
				SetRectPoints(r);
				SetPolyRect(_polyRect0);
			}

			return _polyRect0;
		}
		#endregion

		#region Get Snap Check Polyline
		public static IPolyPoint GetPoly(IFigure f, int idx = 0)
		{
			IPolyPoint pp = GetBasePoly(f);
			if (null != pp)
			{
				return pp;
			}
			else
			{
				// Only three scratch slots exist, and a negative index fails on the array access.
				if (idx > 2) throw new System.Exception("idx는 3보다 작아야 합니다");
				
				PolylineFigure polyRect = _polyRects[idx];
				IPolygonBoundary pb = f as IPolygonBoundary;
				IRect r = f as IRect;
				if(null != pb && null != pb.BoundaryPolygon)
				{
					BoxPolygon pBoundary = pb.BoundaryPolygon;

					for (int i = 0; i < 4; ++i)
					{
						polyRect.SetPointAt(pBoundary.Points[i], i);
					}

					return polyRect;
				}
				else if (null != r)
				{
					SetRectPoints(r);
					SetPolyRect(polyRect);

					return polyRect;
				}
			}

			// Null means the figure has no polyline, no boundary polygon and no rectangle.
			return null;
		}
		#endregion

		#region Get Base Polyline
		private static IPolyPoint GetBasePoly(IFigure f)
		{
			// A figure that is itself a polyline is returned as it is, so callers get the live
			// figure and not a copy.
			IPolyPoint pp = f as IPolyPoint;
			if (null != pp) return pp;

			RichPolylineFigure rpoly = f as RichPolylineFigure;
			if (null != rpoly) return rpoly.BasePolyline;

			return null; 
		}
		#endregion

		#region SetPolyRect
		private static void SetPolyRect(PolylineFigure polyRect)
		{
			for (int i = 0; i < 4; ++i)
			{
				polyRect.SetPointAt(_rectPoints[i], i);
			}
		}
		#endregion
		
		#region SetRectPoints
		private static void SetRectPoints(IRect r)
		{
			// Corners run around the rectangle starting at (X1, Y1), so X1=0, Y1=0, X2=10, Y2=5
			// gives (0,0), (10,0), (10,5), (0,5).
			_rectPoints[0].X = r.X1;
			_rectPoints[0].Y = r.Y1;

			_rectPoints[1].X = r.X2;
			_rectPoints[1].Y = r.Y1;

			_rectPoints[2].X = r.X2;
			_rectPoints[2].Y = r.Y2;

			_rectPoints[3].X = r.X1;
			_rectPoints[3].Y = r.Y2;
		}
		#endregion
		#endregion
	}
}
