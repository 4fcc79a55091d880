/*
 * Places pasted figures under the mouse by working out a pivot point once and then moving every
 * figure so that the pivot follows the snapped cursor. The constructor and the Figures setter both
 * call InitSetup, which computes the pivot, shifts the figures so the pivot sits at the view's
 * initial CAD point, and seeds the offset calculator with that shift. Each Move call turns the
 * mouse position into a target point, subtracts the pivot, and applies only the change since the
 * last call to every figure. IsPivotPointPrimitiveBase picks both the pivot rule and the snapping
 * rule.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using LocalizationPackage;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
	public class CircuitPasteFiguresMover : IFiguresMover
	{
		private readonly ZenbeNex.View.IView _cadView;
		private IList<IFigure> _figures;
		private SimpleMoveOffset _offsetCalc;

		/// <summary>
		/// After InitSetup or Move, this holds the total translation applied to the figures (target
		/// minus pivot), not a point on the sheet.
		/// </summary>
		private PointD _movePoint;
		private PointD _pivotPoint;


		private readonly ICircuitDesign _design;
		private readonly CopyInfo _ci;
		private readonly ISnapController _sc;
		/// <summary>
		/// Only matters when the pivot is primitive-based: it makes Move snap to the symbol sheet's
		/// grid instead of using the snap controller.
		/// </summary>
		private readonly bool _isPinSymbol;

		public CircuitPasteFiguresMover(ICircuitDesign design, CopyInfo ci, IList<IFigure> figures, bool isPinSymbol = false)
		{
			System.Diagnostics.Debug.Assert(design != null);
			System.Diagnostics.Debug.Assert(figures != null);
			this._design = design;
			this._cadView = _design.Presentor.View;
			this._ci = ci;
			this._sc = design.Presentor.SnapController;
			this._figures = figures;
			this._offsetCalc = new SimpleMoveOffset();
			this._movePoint = ViewUtil.GetInitialCadCoord(_cadView);
			this._isPinSymbol = isPinSymbol;
			// InitSetup must run after _figures and _offsetCalc are assigned, because PivotPoint
			// reads _figures in the primitive case.
			InitSetup(figures);
        }

        public void Move(Point mouseLocation)
		{
			// Reuses _movePoint as the output buffer, so the previous translation is overwritten
			// here before snapping.
			ViewUtil.ConvertToCadCoord(_cadView, mouseLocation, ref _movePoint);

			// Primitive-based pastes with a pin symbol snap to the symbol sheet grid, other
			// primitive-based pastes snap to a snap-controller point when one exists and otherwise
			// keep the raw point, and non-primitive pastes snap to the design sheet grid.
			if (IsPivotPointPrimitiveBase)
			{
				if (_isPinSymbol)
				{
					_movePoint.X = GeometryUtil.SnapToGrid(_movePoint.X, _design.SymDocument.Sheet.GridStepX);
					_movePoint.Y = GeometryUtil.SnapToGrid(_movePoint.Y, _design.SymDocument.Sheet.GridStepY);
				}
				else
				{
					_sc.Check(mouseLocation);
					if (_sc.ExistSnapPoint)
					{
						_movePoint.X = _sc.SnapPointX;
						_movePoint.Y = _sc.SnapPointY;
					}
				}
			}
			else
			{
				_movePoint.X = GeometryUtil.SnapToGrid(_movePoint.X, _design.Sheet.GridStepX);
				_movePoint.Y = GeometryUtil.SnapToGrid(_movePoint.Y, _design.Sheet.GridStepY);
			}

			// Worked example: pivot (10, 20) and snapped point (50, 60) give a translation of (40,
			// 40), which puts the pivot under the cursor.
			_movePoint.X -= _pivotPoint.X;
			_movePoint.Y -= _pivotPoint.Y;

			_offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
			Vector2D offsetVec = _offsetCalc.GetMoveOffsetVector;
			
			foreach (IFigure fig in _figures)
			{
				fig.Move(offsetVec);
			}

			// Storing the same location as both current and old makes the next Move measure its
			// offset from here.
			_offsetCalc.SaveCurrentLocation(_movePoint.X, _movePoint.Y);
            _offsetCalc.SaveOldLocation(_movePoint.X, _movePoint.Y);
        }
		
        public PointD MovePoint { get { return _movePoint; } }
		/// <summary>
		/// Assigning Figures copies the sequence, stores it, then moves the new figures to the initial
		/// position, so the pivot is taken from the new figures.
		/// </summary>
		public IEnumerable<IFigure> Figures { get { return _figures; }	set { var set = value; var fs = new List<IFigure>(set); _figures = fs; InitSetup(fs); } }
		private void InitSetup(IList<IFigure> figures)
		{
			
			if (figures == null) return;
							

			// Moves the figures so that their pivot lands on the view's initial CAD point, and
			// records that shift as the starting location.
			PointD p = ViewUtil.GetInitialCadCoord(_cadView);
			_pivotPoint = PivotPoint();
			Vector2D vec = new Vector2D(p.X - _pivotPoint.X, p.Y - _pivotPoint.Y);
			_movePoint.X = vec.X;
            _movePoint.Y = vec.Y;
            _offsetCalc.SaveCurrentLocation(vec.X, vec.Y);
            _offsetCalc.SaveOldLocation(vec.X, vec.Y);

			foreach (IFigure fig in figures)
			{
				fig.Move(vec);
			}
        }

		/// <summary>
		/// CopyInfo를 붙여넣을 때 기준점을 계산하는 함수
		/// </summary>
		private PointD PivotPoint()
		{
			// With primitives only, the pivot is the Left/Top corner of the figures' combined
			// document area.
			if (IsPivotPointPrimitiveBase) //원본이 심볼일 경우
			{
				IMinMaxBox bb = ViewUtil.GetDocumentArea(_figures);
				IRectangle2D rect = bb.ToRectangle2D;
				return new PointD(rect.Left, rect.Top);
			}
			else //원본이 도면일 경우
			{
				 // Tracks the smallest X and the largest Y seen, starting from opposite extremes
				 // so the first figure that is considered sets both.
				 PointD point = new PointD(double.MaxValue, double.MinValue);
				 foreach (IFigure fig in _ci.Figures.Values)
				 {
					// Primitive figures, components and texts are left out of the pivot
					// calculation.
					if (_ci.PrimitiveFigureIds.ContainsKey(fig.UniqueName)) continue;

					EntityType cat = (EntityType)fig.Category;
					if (cat == EntityType.SCM_COMP || cat == EntityType.SCM_TEXT)
					{
						continue;
					}
					if (cat == EntityType.SCM_WIRE) // 배선일 때 처리
					{
						ILineSegment line = fig as ILineSegment;

						// For a wire, takes the smaller X endpoint and the larger Y endpoint.
						double x1 = line.X2;
						double y2 = line.Y2;
						if (line.X1 < line.X2) x1 = line.X1;
						if (line.Y1 > line.Y2) y2 = line.Y1;
						if (x1 < point.X) point.X = x1;
						if (y2 > point.Y) point.Y = y2;
					}
					else if (cat == EntityType.CON_PORT || cat == EntityType.CON_PAGE_IN || cat == EntityType.CON_PAGE_OUT) // 단자, 페이지IN, 페이지OUT일 때 처리
					{
						SchmConn conn = _ci.Document.SchmMgr.Find<SchmConn>(fig.UniqueName);
						// A port or page connector contributes the centre of the circle that is
						// the first child of its connection.
						ICircle circle = _ci.Figures[new List<string>(conn.ChildIds.Keys)[0]] as ICircle;		// symbol

						if (circle.CenterX < point.X) point.X = circle.CenterX;
						if (circle.CenterY > point.Y) point.Y = circle.CenterY;
					}
					else //컴포넌트, 피커 내부 도형, 심볼서클 등
					{
						double x = fig.FitBox.Left;
						double y = fig.FitBox.Top;


						if (x < point.X) point.X = x;
						if (y > point.Y) point.Y = y;
					}
				}
				// The pivot is snapped to the design grid so that pasted figures land on grid
				// positions.
				double pivotX = GeometryUtil.SnapToGrid(point.X, _design.Sheet.GridStepX);
				double pivotY = GeometryUtil.SnapToGrid(point.Y, _design.Sheet.GridStepY);

				point.X = pivotX;
				point.Y = pivotY;

				return point;
			}
		}

		public bool IsPivotPointPrimitiveBase
		{
			get
			{
				// With no CopyInfo, which the tool's symbol-module, bitmap, text and figure-list
				// constructors pass, the pivot is primitive-based.
				if (_ci == null) return true;
				return _ci.OnlyPrimitive;
			}
		}
	}
}
