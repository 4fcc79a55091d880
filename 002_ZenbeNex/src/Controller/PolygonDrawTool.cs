using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
	/// <summary>
	/// Represent a polygon drawing tool.
	/// </summary>
	/// <remarks>Mouse controller for polygon drawing tool</remarks>
	public class PolygonDrawTool : BaseDrawTool, IController
	{
        #region Private Data members

		/// <summary>
		/// A live preview needs at least two points: the committed vertices plus the cursor point.
		/// </summary>
		private const int MIN_DRAW_POINT = 2;
		/// <summary>
		/// EndDraw creates nothing with fewer than three committed vertices, since a closed polygon
		/// needs three.
		/// </summary>
		private const int MIN_CREATE_POINT = 3;

		private PolylineFigure m_poly = null;
        private readonly List<PointD> m_points;

        private bool m_canOrthogonalMode = true;

        private Color m_fillColor;

        private DrawType m_drawType;

        #endregion

        #region Constructor Ds And Finalizer

        /// <summary>
		/// Initializes a new instance of the PolygonDrawTool class
		/// </summary>
		/// <param name="selSvc">Selection service object</param>
		/// <param name="ctner">Figure container</param>
		/// <param name="view">Drawing view</param>
		/// <param name="strokeColor">Color to draw line</param>
		public PolygonDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
		{
            m_points = new List<PointD>();
            FillColor = Color.SkyBlue;
            DrawType = DrawType.None;

            SetCursor("PolygonDrawTool", Resource.PolygonTool);
        }

		/// <summary>
		/// Initializes a new instance of the PolygonDrawTool class
		/// </summary>
		/// <param name="selSvc">Selection service object</param>
		/// <param name="ctner">Figure container</param>
		/// <param name="view">Drawing view</param>
		public PolygonDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view)
            :this(selSvc, ctner, view, DrawUtil.ReverseColor(view))
		{
		}

		/// <summary>
		/// Initializes a new instance of the PolygonDrawTool class
		/// </summary>
		/// <param name="cp">Common interface object</param>
		/// <param name="strokeColor">Color to draw line</param>
		public PolygonDrawTool(ICadPresentor cp, Color strokeColor)
			:this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PolygonDrawTool class
		/// </summary>
		/// <param name="cp">Common interface object</param>
		public PolygonDrawTool(ICadPresentor cp)
			:this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
		{
		}

		#endregion

		#region IController Members

		/// <summary>
		/// Performed when the mouse button is pressed 
		/// while the mouse pointer is over the control.
		/// </summary>
		/// <param name="e">Mouse Event information</param>
		public void OnMouseDown(MouseEventArgs e)
        {
			// Only the left button adds a vertex. Other buttons are ignored and do not count as
			// clicks.
			if (e.Button != MouseButtons.Left)
				return;

		    IncreaseClickCounter();

            // Passing true commits the snap decision, unlike the preview path, which passes false
            // by default.
            PointD point = GetRefinementPoint(e.Location, true);
		    // A new PointD is stored rather than the returned instance.
		    m_points.Add(new PointD(point));
		}

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
		/// Performed when the mouse pointer is moved over the control.
		/// </summary>
		/// <param name="e">Mouse Event information</param>
		public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
		}

		/// <summary>
		/// Performed when the mouse button is released 
		/// while the mouse pointer is over the control.
		/// </summary>
		/// <param name="e">Mouse Event information</param>
		public void OnMouseUp(MouseEventArgs e)
		{
		}

		/// <summary>
		/// Performed when the mouse key down
		/// </summary>
		/// <param name="e">Mouse Event information</param>
		public void OnKeyDown(KeyEventArgs e)
		{
		    // O toggles right-angle snapping while drawing. Return finishes the polygon.
		    if (e.KeyCode == Keys.O)
		        m_canOrthogonalMode = !m_canOrthogonalMode;
            if (e.KeyCode == Keys.Return)
                EndDraw();
		}

        public void Update()
        {
        }

        /// <summary>
        /// Redraw approval drawing
        /// </summary>
        /// <param name="graphics">Graphics object</param>
        public void Redraw(Graphics graphics)
        {
            // With no committed vertex there is nothing to preview.
            if (!CanDraw)
                return;

            if (m_poly != null)
                m_poly.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
        }

        #endregion

        #region Protected Attributes

        public override bool CanDraw
        {
            get
            {
                // The preview starts after the first click, because the cursor point then makes a
                // second point.
                return (m_points.Count >= 1);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the preview from the committed vertices plus the cursor point. For example, 1
        /// click plus the cursor gives an open 2-point line, and 2 clicks plus the cursor give a
        /// closed triangle.
        /// </summary>
        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            PointD refinementPoint = GetRefinementPoint(mouseLocation, decision);

            List<PointD> tempPoints = m_points.ToList();
            tempPoints.Add(new PointD(refinementPoint));

            m_poly = CanMakeMovingPolyline(tempPoints.Count) ? new PolylineFigure(tempPoints.ToArray()) : null;

            if (m_poly != null)
            {
                if (tempPoints.Count > 2) 
                    m_poly.IsClosed = true;
            }
        }

        /// <summary>
        /// Order matters. The raw snap comes first. The first vertex is never constrained, an
        /// existing snap point wins over the right-angle rule, and only then is the point forced
        /// orthogonal to the last vertex.
        /// </summary>
        protected PointD GetRefinementPoint(Point mouseLocation, bool decision = false)
        {
            PointD refinementPoint = new PointD(0.0, 0.0);
            Kernel.SnapUtil.SetPoint(m_view, mouseLocation, ref refinementPoint, decision);

            if (m_points.Count == 0)
                return refinementPoint;

            ISnapController snapCtler = GetSnapController();
            if (snapCtler != null)
            {
                if (snapCtler.ExistSnapPoint)
                    return refinementPoint;
            }

            if (m_canOrthogonalMode == false)
                return refinementPoint;

            // The orthogonal test is done in pixels, so the last vertex is converted to screen
            // coordinates first.
            int control = m_points.Count - 1;
            PointD point = m_points[control];
            Point sp = new Point();
            sp.X = (int)m_view.ViewHandler.XPositionToPixel(point.X);
            sp.Y = (int)m_view.ViewHandler.YPositionToPixel(point.Y);

            Util.GeometryUtil.SetOrthogonalEndPoint(sp, mouseLocation, point, ref refinementPoint);

            return refinementPoint;
        }

        /// <summary>
        /// Clears both the preview and the committed vertices so the next polygon starts empty.
        /// </summary>
        protected override void Initialize()
        {
            m_poly = null;
            m_points.Clear();
            return;
        }

        #endregion

        #region Private Methods

        protected bool CanMakeMovingPolyline(int numOfPoint)
        {
            if (numOfPoint < MIN_DRAW_POINT)
                return false;

            return true;
        }

        /// <summary>
        /// The click counter is reset even when too few points exist to create a figure.
        /// </summary>
        private void EndDraw()
		{
            InitClickCounter();

		    if (m_points.Count < MIN_CREATE_POINT)
		        return;

            IFigure figure = null;

            // DrawType.None yields an outline only. Any other value yields a polygon filled with
            // FillColor.
            if (DrawType == DrawType.None)
            {
                figure = new PolylineFigure(Util.GeometryUtil.CopyPoints(m_points));                
            }
            else
            {
                figure = new FillPolylineFigure(Util.GeometryUtil.CopyPoints(m_points), FillColor);
            }

            (figure as PolylineFigure).IsClosed = true;
	    
            // Adds the finished figure through an action, then returns the view to selection mode.
            CreateFigureAction(figure);

            m_view.RestoreSelectionMode();
        }

        private bool CanMakeDrawPolygon()
        {
            if (m_poly == null)
                return false;

            if (m_poly.NumOfPoints < MIN_CREATE_POINT)
                return false;

		    return true;
		}

        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }

        public DrawType DrawType
        {
            get { return m_drawType; }
            set { m_drawType = value; }
        }

        #endregion
	}
}
