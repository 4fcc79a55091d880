/*
 * Draws a square around a clicked centre point. The first left click fixes the centre, mouse moves
 * resize a preview, and the second left click records a copy of the square as a created figure and
 * then resets. The preview is one reused rectangle whose corners are rewritten on every update.
 * Both points pass through the snapping helper before use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Command;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util.Snapper.Command;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    public class CenterPointRectDrawTool : BaseDrawTool, IController
    {
        #region - Constructor -
        public CenterPointRectDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
            : base(selSvc, ctner, view)
        {
            //set figure.
            m_rectFig = new RectangleFigure(0.0, 0.0, 0.0, 0.0);
            SetCursor("RectangleTool", Resource.RectangleTool);
        }

        public CenterPointRectDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View)
        {
        }
        #endregion
        #region - Functions -
        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button advances the drawing; other buttons are ignored.
            if (e.Button != MouseButtons.Left) return;

            IncreaseClickCounter();

            // After the increment, 0 marks the first click and 1 marks the second.
            if (m_clickCounter == 0)
            {
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint);
                // The end point starts at the centre, so the preview begins as a zero-size square.
                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
            }


            if (m_clickCounter == 1)
            {
                // The counter is reset before the figure is built, so the next click starts a new
                // square.
                InitClickCounter();
                MakeFigure(e.Location);

                // A copy is recorded, so Initialize can clear the reused preview without changing
                // the created figure.
                var sf = m_rectFig.Copy();
                CreateFigureAction(sf);

                Initialize();
                m_view.RenderAll();
            }

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }
        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }
        public void OnMouseUp(MouseEventArgs e)
        {

        }
        public void OnKeyDown(KeyEventArgs e)
        {
        }
        public void Update()
        {
        }
        public void Redraw(Graphics graphics)
        {
            if(CanDraw)
            {
                m_rectFig.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
            }
        }
        protected override void MakeFigure(Point mouseLocation, bool endAction = false)
        {
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, endAction);
            m_vecDist.X = m_endPoint.X - m_startPoint.X;
            m_vecDist.Y = m_endPoint.Y - m_startPoint.Y;
            double absDx = Math.Abs(m_vecDist.X);
            double absDy = Math.Abs(m_vecDist.Y);
            // Half the side is the larger of the horizontal and vertical offsets, which gives a
            // square. For example, centre (10, 10) and cursor (13, 5) give offsets 3 and -5, half
            // side 5, and a square from (5, 5) to (15, 15).
            double longerDis = Math.Max(absDx, absDy);

            m_rectFig.X1 = m_startPoint.X - longerDis;
            m_rectFig.X2 = m_startPoint.X + longerDis;
            m_rectFig.Y1 = m_startPoint.Y - longerDis;
            m_rectFig.Y2 = m_startPoint.Y + longerDis;

        }

        /// <summary>
        /// Resets the offset and collapses the preview to the origin, ready for the next centre.
        /// </summary>
        protected override void Initialize()
        {
            m_vecDist = new Vector2D(0.0, 0.0);

            m_rectFig.X1 = 0.0;
            m_rectFig.X2 = 0.0;
            m_rectFig.Y1 = 0.0;
            m_rectFig.Y2 = 0.0;
        }

       #endregion
        #region - Properties -
        public override bool CanDraw
        {
            // The preview is drawn whenever the counter is not negative, that is, once a first
            // click has been counted.
            get { return m_clickCounter >= 0; }
        }
        #endregion
        #region - Members -
        private readonly RectangleFigure m_rectFig;
        private Vector2D m_vecDist = new Vector2D(0.0, 0.0);
        #endregion
    }
}
