/*
 * Places a copy of a preview text figure where the user clicks. The constructor moves the preview
 * to the selection service's current logical move point. Each mouse move shifts the preview by the
 * change in the pointer's CAD position, Redraw paints it with the preview pen, and a single left
 * click snaps the position and adds a copy as a new figure.
 */
using ZenbeNex;
using ZenbeNex.View;
using System.Windows.Forms;
using System.Drawing;
using Mathmatics = Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class TextDrawTool : BaseDrawTool, IController
    {
        private readonly SimpleMoveOffset m_offsetCalc;
        private readonly ViewInfo m_viewInfo;
        private readonly TextFigure m_textFigure;

        private Mathmatics.PointD m_movePoint;

        public TextDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, TextFigure tf)
            :base(selSvc, ctner, view)
        {
            m_offsetCalc = new SimpleMoveOffset();
            m_textFigure = tf;
            m_movePoint = new Mathmatics.PointD(0.0, 0.0);

            m_viewInfo = new ViewInfo() { Stroke = GraphicsFactory.GetPen("PreViewPenID") };

            var moveVector = new Mathmatics.Vector2D(0, 0);
            var fOffseter = m_selService.FigureMoveOffset;
            moveVector.X = fOffseter.CurrentLogicalPointX;
            moveVector.Y = fOffseter.CurrentLogicalPointY;

            // Current and old locations start equal, so the first mouse move's offset is measured
            // from this point.
            m_offsetCalc.SaveCurrentLocation(moveVector.X, moveVector.Y);
            m_offsetCalc.SaveOldLocation(moveVector.X, moveVector.Y);

            m_textFigure.Move(moveVector);

            SetCursor("TextTool", Resource.TextTool);
        }

        public TextDrawTool(ICadPresentor cp, TextFigure tf)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, tf)
        {
        }

        #region IController의 멤버 입니다.

        /// <summary>
        /// The first left click already finishes the tool. It resets the counter, snaps the point,
        /// and adds the figure.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            IncreaseClickCounter();

            if (m_clickCounter == 0)
            {
                InitClickCounter();

                Lemonade.Mathmatics.PointD p = new Mathmatics.PointD(0, 0);
                Kernel.SnapUtil.SetPoint(m_view, e.Location, ref p, true);

                m_textFigure.X = p.X;
                m_textFigure.Y = p.Y;                
               
                // A copy is added, so the preview figure stays with the tool instead of becoming
                // the stored figure.
                IFigure f = m_textFigure.Copy();

                CreateFigureAction(f);

                m_view.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
          
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }

        protected override void PrepareGeomWhenMouseMove(Point p)
        {
            ViewUtil.ConvertToCadCoord(m_view, p, ref m_movePoint);

            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);

            var vec = m_offsetCalc.GetMoveOffsetVector;

            m_textFigure.Move(vec);

            // Saving the pointer as both current and old after the move means the next call
            // applies only the change since this one.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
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

        /// <summary>
        /// Draws whether or not CanDraw holds, reusing one ViewInfo with the graphics of the
        /// current paint.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            m_viewInfo.RenderGraphics = graphics;
            m_textFigure.Draw(m_viewInfo, m_view.ViewHandler);
        }


        #endregion

        public override bool CanDraw
        {
            get { return m_clickCounter >= 0; }
        }
    }
}
