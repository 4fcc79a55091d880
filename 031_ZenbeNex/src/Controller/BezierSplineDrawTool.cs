/*
 * Builds a Bezier spline figure from mouse clicks. Each left click snaps the cursor position and
 * appends it as a control point. Each mouse move rebuilds a preview spline from the stored points
 * plus the current snapped cursor position, and Redraw paints that preview. A right click or the
 * Return key ends drawing. When at least two points were clicked, the figure is handed to the base
 * class, which records an undoable creation, and the view returns to selection mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class BezierSplineDrawTool : BaseDrawTool, IController
    {
        /// <summary>
        /// Preview figure rebuilt by MakeFigure on mouse moves. It stays null until the preview has
        /// at least MIN_SPLINE_POINT points, so Redraw draws nothing before then.
        /// </summary>
        private BezierSplineFigure m_spline;
        /// <summary>
        /// Snapped points fixed by left clicks, in click order. The committed figure is built from
        /// these alone, never from the moving cursor point.
        /// </summary>
        private readonly List<PointD> m_controlPoints;
        /// <summary>
        /// Checked by CanMakeSpline for both the preview (clicked points plus cursor) and the final
        /// figure (clicked points only).
        /// </summary>
        private const int MIN_SPLINE_POINT = 2;

        #region Construction
        public BezierSplineDrawTool(
            ISelectionService selSvc,
            IFigureContainer ctner,
            IView view,
            Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            //------------------------------------
            // 조각선 컨트롤 포인트들을 추가한다.
            //------------------------------------
            m_controlPoints = new List<PointD>();
            SetCursor("CurveTool", Resource.CurveTool);
        }

        /// <summary>
        /// Without an explicit colour, DrawUtil.ReverseColor of the view becomes the stroke colour
        /// given to created figures.
        /// </summary>
        public BezierSplineDrawTool(ISelectionService selSvc,
            IFigureContainer ctner,
            IView view)
            : base(selSvc, ctner, view, DrawUtil.ReverseColor(view))
        {
            m_controlPoints = new List<PointD>();
            SetCursor("CurveTool", Resource.CurveTool);
        }

        public BezierSplineDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer,
            cp.View, strokeColor)
        {
        }

        public BezierSplineDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
        {
        }
        #endregion

        #region IController Members
        public void OnMouseDown(MouseEventArgs e)
        {
            //----------------------------------
            //마우스 버튼이 클릭될 때마다 컨트롤 포인트를 추가한다.
            //----------------------------------
            if (e.Button == MouseButtons.Left)
            {
                // The counter goes from -1 to 0 on the first click, which lets the base
                // UpdateFollowingText start moving the text box.
                IncreaseClickCounter();

                // set position to unsnap or snap

                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);
                // A new PointD is built from m_startPoint, because the next click overwrites
                // m_startPoint through the ref argument.
                m_controlPoints.Add(new PointD(m_startPoint));
            }

            // A right click with fewer than two clicked points creates nothing and only resets the
            // click counter.
            if (e.Button == MouseButtons.Right)
            {
                //--------------------------------
                // 그리기 종료를 명령한다.
                //--------------------------------
                EndDraw();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The base ProcessMove calls MakeFigure through PrepareGeomWhenMouseMove once CanDraw
            // is true, then repaints the dynamic view.
            ProcessMove(e.Location);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                EndDraw();
        }

        public void Update()
        {
        }
        #endregion

        #region IDynamicDraw Members
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                // After the first click CanDraw is already true, but m_spline stays null until the
                // mouse has moved.
                if (m_spline != null)
                {
                    m_spline.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
                }
            }
        }
        #endregion

        #region Protected Methods

        protected override void MakeFigure(Point mouseLocation, bool endAction = false)
        {
            // Mouse moves reach this method with the default endAction of false, which is passed
            // to SnapUtil as its last argument.
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, endAction);
            // Working on a copy keeps the cursor point out of m_controlPoints. For example, two
            // clicks plus the cursor give a three-point preview while the list still holds two
            // points.
            List<PointD> copyPoints = m_controlPoints.ToList();
            copyPoints.Add(new PointD(m_endPoint));

            // After a single click the copy already has 2 points, so a preview spline appears on
            // the first move.
            m_spline = CanMakeSpline(copyPoints.Count) ?
                              new BezierSplineFigure(copyPoints.ToArray()) :
                              null;
        }

        protected override void Initialize()
        {
            m_spline = null;
            m_controlPoints.Clear();
        }

        public override bool CanDraw
        {
            get
            {
                return m_controlPoints.Count >= 1;
            }
        }
        #endregion

        #region Private Methods

        protected bool CanMakeSpline(int numOfPoint)
        {
            if (numOfPoint >= MIN_SPLINE_POINT)
                return true;
            return false;
        }

        private void EndDraw()
        {
            // The counter is reset before the check, so it returns to -1 whether or not a figure
            // is created.
            InitClickCounter();
            if (CanMakeSpline(m_controlPoints.Count))
            {
                // The committed spline uses only the clicked points, without the last cursor
                // position shown in the preview.
                IFigure figure = new BezierSplineFigure(GeometryUtil.CopyPoints(m_controlPoints));
                CreateFigureAction(figure);
                m_view.RestoreSelectionMode();
            }
        }

        #endregion
    }
}
