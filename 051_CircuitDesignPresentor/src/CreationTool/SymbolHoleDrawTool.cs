using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Create.Symbol;
// using CircuitDesignPresentor.Detail; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPresentor.GraphicsConfig;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.CreationTool
{
	/// <summary>
	/// 도형백 그리기 툴
	/// </summary>
	public class SymbolHoleDrawTool : BaseDrawTool, IController
	{
		#region private member
		private readonly ICircuitDesign _diagram;
		private readonly RectangleFigure _rectF;	//사각도형 그림
		private readonly IRect _firstRect;			//처음 도형 r1
		private readonly List<SegmentFigure> _crossFs;		//십자선용 도형
		
		private ISnapController _sc;
		private HitTestInfo _hitInfo;

		private PointD _startPoint;		//사각도형 시작점
		private PointD _endPoint;		//사각도형 끝점

		private Color _drawColor;		//사각형 선 색상
		private Color _gripColor;
		private Color _gridColor;
		private Pen _crossPen;

		private int _holeNumber;		//홀 번호
		private int _cavityCount;		//홀 갯수

		private int _drawCount;
		private bool _isAlpha;

		private List<NoteGraphics> _ongs;
		private List<NoteGraphics> _tngs;

		private Keys _KeyCode;
		private double _gridX = 1.0;
		#endregion

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="diagram"></param>
		/// <param name="hole"></param>
		/// <param name="drawCount"></param>
		/// <param name="rectF"></param>
		public SymbolHoleDrawTool(CircuitDesignPackage.Document.ICircuitDesign diagram, FrmHoleNumber hole, int drawCount, IRect rectF = null)
			: base(diagram.Presentor.SelectionService,
                diagram.Presentor.FigureContainer,
				diagram.Presentor.View)
		{
			_diagram = diagram;
			_rectF = new RectangleFigure(0, 0, 0, 0);
			_firstRect = rectF;

			_crossFs = new List<SegmentFigure>();
			_crossFs.Add(new SegmentFigure());
			_crossFs.Add(new SegmentFigure());

			_sc = diagram.Presentor.SnapController;
			_hitInfo = new HitTestInfo(new Point(0,0), new PointD(0.0, 0.0), new Rectangle2D(0.0, 0.0, 0.0, 0.0))
			{
				HitTestRectHalfPixelWidth = 6,
				HitTestRectPixelWidth = 12
			};

			_startPoint = PointD.Empty;
			_endPoint = PointD.Empty;

			_drawColor = Color.Yellow;
			_gripColor = Color.Red;
			_gridColor = Color.LimeGreen;
			_crossPen = new Pen(Color.LightBlue);

			_holeNumber  = hole.GetHoleNumber();
			_cavityCount = hole.CavityCount;
			_drawCount = drawCount;
			_isAlpha = hole.IsAlpha;

			if (diagram.SymDocument != null) _gridX = diagram.SymDocument.Sheet.GridStepX;

			// for Note & Boundary
			CircuitDesignPackage.Setting.ProjectSetting setting = new CircuitDesignPackage.Setting.ProjectSetting();
			_ongs = NoteCreator.CreateBoundaryOneClick(setting);
			_tngs = NoteCreator.CreateBoundaryTwoClick(setting);

			if (_firstRect != null)
			{
				//심볼홀도형 첫 onemuch 그때 생성
				var c = new CSHoleBndCreator(_diagram, _firstRect, _holeNumber.ToString());
				c.Do();
				_holeNumber++;
			}

		}

		#region IController의 Implemented Method

		/// <summary>
		/// Mouse가 눌러졌을 경우 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			IncreaseClickCounter();

			if (StartPoint) 
			{
				if(_KeyCode == Keys.F)
				{
					//hit처리
					var f = Hit(e.Location);
					// Holding F while clicking a closed polyline, rectangle, circle or ellipse
					// takes that shape's fit box instead of starting a drag. Otherwise the click
					// falls through to a normal start point.
					if (AutoCavityBox(f))
					{
						ExcuteCavityBox();
						// Initialize resets the click counter and advances the hole number. A
						// placement that ExcuteCavityBox cancelled has already been decremented,
						// so the number is reused.
						Initialize();
						_drawCount++;
						_diagram.Presentor.View.RenderAll(true);
						return; 
					}
				}

				//처음 클릭시
				SetStartPoint(e.Location);

				//육면체 홀도형 그리기
				SetRectPoint(); 
			}
			// StartPoint and EndPoint are checked one after the other. After the first click the
			// counter becomes 1 only on the next mouse down, so one click never both starts and
			// finishes a box.
			if(EndPoint)
			{
				//두번째 클릭시
				SetEndPoint(e.Location);

				//육면체 홀도형 그리기
				SetRectPoint(); 
				ExcuteCavityBox();
				Initialize();
				_drawCount++;
				_diagram.Presentor.View.RenderAll(true);
			}
		}

		/// <summary>
		/// Mouse가 연속으로 눌러졌을 경우 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseDoubleDown(MouseEventArgs e)
		{
		}

		/// <summary>
		/// Mouse 이동시 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseMove(MouseEventArgs e)
		{
			_sc.Check(e.Location);
			SetEndPoint(e.Location);
			//심볼도형 스냅핀에 위치했을 때 위치를 알려준다.
			_crossFs[0].X1 = _endPoint.X - 100.0;
			_crossFs[0].Y1 = _endPoint.Y;
			_crossFs[0].X2 = _endPoint.X + 100.0;
			_crossFs[0].Y2 = _endPoint.Y;

			_crossFs[1].X1 = _endPoint.X;
			_crossFs[1].Y1 = _endPoint.Y - 100.0;
			_crossFs[1].X2 = _endPoint.X;
			_crossFs[1].Y2 = _endPoint.Y + 100.0;

			SetRectPoint();

			m_view.UpdateDynamicView();
		}

		/// <summary>
		/// Mouse 버튼이 눌러져 있지 않는 상탠에서 Mouse가 이동시 발생하는 이벤트
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		public void OnMouseUp(MouseEventArgs e)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public void OnKeyDown(KeyEventArgs e)
		{
			// Only the most recent key is kept and it is never cleared, so the F pick mode stays
			// active until another key is pressed.
			_KeyCode = e.KeyCode;
		}

		/// <summary>
		/// Double Buffer 사용시 전체화면을 다시 그리는 함수
		/// </summary>
		public void Update()
		{
		}
		#endregion

		/// <summary>
		/// 마우스 이동시 symbolEditor 화면을 그리는 함수
		/// </summary>
		/// <param name="graphics"></param>
		public void Redraw(Graphics graphics)
		{
			// The one-click boundary notes are always drawn. The two-click notes are added only
			// while waiting for the first corner.
			EditHelper.DrawNoteGraphics(graphics, _ongs);
			if (StartPoint)
			{
				EditHelper.DrawNoteGraphics(graphics, _tngs);
			}

			DrawSnapPoint(graphics);
			DrawCrossHair(graphics);
			DrawHoleRect(graphics);
		}

		/// <summary>
		/// 기준점, 스냅위치를 일치시키기 위해 초기화 하는 함수
		/// </summary>
		protected override void Initialize()
		{
			InitClickCounter();
			// Every finished box advances the number, so consecutive boxes are numbered 1, 2, 3 or
			// lettered A, B, C.
			_holeNumber++;
		}

		/// <summary>
		/// DrawAphorPoint메소드는 마우스 클릭 위치에 초록색 사각 그립을 그리는 메소드이다.
		/// </summary>
		private void DrawAnchorPoint(Graphics graphics)
		{
			if (!DrawMode) return;

			m_defaultPen.Color = _gripColor;
			float pixelAnchorPtX = (float)m_view.ViewHandler.XPositionToPixel(_startPoint.X);
			float pixelAnchorPtY = (float)m_view.ViewHandler.YPositionToPixel(_startPoint.Y);

			float gripSize = 12.0f;
			float halfGripSize = 6.0f;

			graphics.DrawRectangle(m_defaultPen,
					pixelAnchorPtX - halfGripSize, pixelAnchorPtY - halfGripSize,
					gripSize, gripSize);
		}

		/// <summary>
		/// DrawSnapPoint 메서드는 스냡 위치를 표시하는 사각에 X 표 그리는 메소드
		/// </summary>
		private void DrawSnapPoint(Graphics graphics)
		{
			// An exact Control match means that Control together with another modifier shows the
			// snap controller's marker instead, while GetPoint still grid-snaps with any Control
			// combination.
			if (Control.ModifierKeys == Keys.Control)
			{
                m_defaultPen.Color = _gridColor;
				float pixelSnapPtX = (float)m_view.ViewHandler.XPositionToPixel(_endPoint.X);
				float pixelSnapPtY = (float)m_view.ViewHandler.YPositionToPixel(_endPoint.Y);
				float gripSize = 12.0f;
				float halfGripSize = 6.0f;
				graphics.DrawRectangle(m_defaultPen,
					pixelSnapPtX - halfGripSize, pixelSnapPtY - halfGripSize,
					gripSize, gripSize);
				float x1 = pixelSnapPtX - halfGripSize;
				float y1 = pixelSnapPtY - halfGripSize;
				float x2 = pixelSnapPtX + halfGripSize;
				float y2 = pixelSnapPtY + halfGripSize;
				graphics.DrawLine(m_defaultPen, x1, y1, x2, y2);
				graphics.DrawLine(m_defaultPen, x1, y2, x2, y1);
			}
			else if (this._sc.ExistSnapPoint) _sc.Draw(graphics);
        }

        protected void DrawCrossHair(Graphics graphics)
        {
			// This assumes the presentor is a CadControl. Any other presentor gives null here and
			// the width read fails.
			var cad = _diagram.Presentor as CadControl;
			var viewWidth = cad.Width;
			var viewHeight = cad.Height;

			IViewHandler viewHandler = _diagram.Presentor.View.ViewHandler;

			float x = (float)viewHandler.XPositionToPixel(_crossFs[0].CenterX);
			float y = (float)viewHandler.YPositionToPixel(_crossFs[0].CenterY);
			var surfaceColor = _diagram.Presentor.View.SurfaceColor;
			var color = Color.LimeGreen;
			// The complementary colour keeps the dotted crosshair visible against whatever surface
			// colour the view uses.
			color = CircuitDrawingColors.ApplyComplementaryColor(surfaceColor, color);
			Pen p = new Pen(color, 1);
			p.DashStyle = DashStyle.Dot;
			graphics.DrawLine(p, 0.0f, y, viewWidth, y);
			graphics.DrawLine(p, x, 0.0f, x, viewHeight);
        }

        /// <summary>
        /// 육면체 홀도형을 그리는 메소드
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawHoleRect(Graphics graphics)
		{
			if (!DrawMode) return;

			// The label is anchored at the left edge, 4.3 units below Y2, with text height 4.
			PointD pt = new PointD(_rectF.X1 + 0.0, _rectF.Y2 - 4.3);
            TextFigure text = null;
			if (_isAlpha)
			{
				// In alpha mode, number 1 maps to 'A' (1 + 65 - 1 = 65), 2 to 'B', and so on.
				// Numbers above 26 run past 'Z' into other characters.
				text = new TextFigure(Convert.ToChar(_holeNumber + 65 - 1).ToString(), pt, 4);
            }else
			{
				text = new TextFigure(_holeNumber.ToString(), pt, 4);
            }

			m_defaultPen.Color = Color.Red;
			SolidBrush brush = new SolidBrush(Color.Red);
			
			text.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, brush);
            
			m_defaultPen.Color = _drawColor;
			_rectF.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
		}

		/// <summary>
		/// 육면체 홀도형을 그리는 함수
		/// </summary>
		/// <returns>육면체 홀도형 그림 객체</returns>
		private bool SetRectPoint()
		{
			if (!DrawMode) return false;

			_rectF.X1 = _startPoint.X;
			_rectF.Y1 = _startPoint.Y;
			_rectF.X2 = _endPoint.X;
			_rectF.Y2 = _endPoint.Y;

			// The corners are normalised so X1 <= X2 and Y1 <= Y2 whatever direction the drag
			// takes.
			if (_startPoint.X > _endPoint.X)
			{
			    _rectF.X1 = _endPoint.X;
			    _rectF.X2 = _startPoint.X;
			}

			if (_startPoint.Y > _endPoint.Y)
			{
				_rectF.Y1 = _endPoint.Y;
				_rectF.Y2 = _startPoint.Y;
			}

			return true;
		}

		private void SetStartPoint(Point mouseLocation)
		{
			_startPoint = GetPoint(mouseLocation);
			// Setting the end equal to the start gives a zero-size box until the mouse moves.
			_endPoint   = _startPoint;
		}

		private void SetEndPoint(Point mouseLocation)
		{
			_endPoint   = GetPoint(mouseLocation);
		}

		private PointD GetPoint(Point mouseLocation)
		{
			double dx = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
			double dy = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
			bool isControlMode = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			if (isControlMode)
			{
				double gridStepX = _gridX;
				// The X grid step is used for both axes, so snapping is square even when the
				// sheet's Y step differs.
				double gridStepY = _gridX;

				dx = GeometryUtil.SnapToGrid(dx, gridStepX);
				dy = GeometryUtil.SnapToGrid(dy, gridStepY);
			}
			else
			{
				// Object snap applies only without Control, and it uses whatever the snap
				// controller last found in OnMouseMove.
				if (this._sc.ExistSnapPoint)
				{
					dx = _sc.SnapPointX;
					dy = _sc.SnapPointY;
				}
			}
			return new PointD(dx, dy);
		}

		private void ExcuteCavityBox()
		{
			RectangleFigure r = new RectangleFigure((IRect)_rectF);
			string holeName = _holeNumber.ToString();
			if(_isAlpha)
            {
				holeName = Convert.ToChar(_holeNumber + 65 - 1).ToString();
			}
			var c = new CSHoleBndCreator(_diagram, r, holeName);
			c.Do();

			//hole midified
			if (c._noDraw) _holeNumber--;
		}

		private bool AutoCavityBox(IFigure f)
        {
			if (f == null) return false;

            if (f is IPolyPoint  )
			{
				IPolyPoint poly = f as IPolyPoint;
				if (poly.IsClosed)
				{
					var fit = GeometryUtil.GetFitBoundBox(poly.Points);
					if (fit == null) return false;

					_rectF.X1 = fit.MinX;
					_rectF.Y1 = fit.MinY;
					_rectF.X2 = fit.MaxX;
					_rectF.Y2 = fit.MaxY;

					return true;
				}
			}

			if(f is IRect || f is ICircle || f is IEllipse)
			{
				_rectF.X1 = f.FitBox.X;
				_rectF.Y1 = f.FitBox.Y;
				_rectF.X2 = f.FitBox.Right;
				// Y2 takes FitBox.Top, which is the larger Y, matching the Y1 <= Y2 order used by
				// SetRectPoint.
				_rectF.Y2 = f.FitBox.Top;

				return true;
			}


			return false;
		}

		private IFigure Hit(Point mouseLocation)
		{
			var view = _diagram.Presentor.View as CadControl;
			if (view == null) return null;

			// Returning null makes AutoCavityBox fail, and the click then starts a normal drag.
			if (!view.HitTester.CanHitTest) return null;

			_hitInfo.ScreenPointX = mouseLocation.X;
			_hitInfo.ScreenPointY = mouseLocation.Y;

			IFigure f = view.HitTester.Hit(_hitInfo);

			return f;
		}
		#region 멤버 변수 맵핑

		/// <summary>
		/// 첫번째 클릭하는 지점과 같을 경우 true
		/// </summary>
		private bool StartPoint
		{
			get
			{
				if (m_clickCounter == 0) return true;
				else return false;
			}
		}

		/// <summary>
		/// 두번째 클릭하는 지점과 같을 경우 true
		/// </summary>
		private bool EndPoint
		{
			get
			{
				if (m_clickCounter == 1) return true;
				else return false;
			}
		}

		/// <summary>
		/// 도형을 그리는 모드일 경우 true
		/// </summary>
		private bool DrawMode
		{
			get
			{
				// m_clickCounter is never negative in this class, so this holds whenever the
				// rectangle exists, including before the first click.
				if (_rectF != null && m_clickCounter >= 0) return true;
				else return false;
			}
		}
        #endregion
    }
}
