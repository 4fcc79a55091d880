/*
 * Lets the user place a ring-shaped donut figure. The constructor shows an InsertDonutForm dialog;
 * if it returns OK, it builds a compound figure of filled quadrilaterals centred on the origin
 * from the chosen inner and outer diameters and colour. Mouse moves then recentre that figure on
 * the cursor, and Redraw highlights it under a mode caption. A left click hands the figure to
 * FBDDonutCreation when CanDraw allows it. If the dialog is cancelled no figure exists, so moves
 * only refresh the view and a left click just re-renders and restores selection mode.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Shape2d; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// 도넛 을 추가 하는 CreationTool 입니다.
    /// </summary>
    public class AddFBDDonutTool : CreateHarnessTool, IController
    {
        #region constructor
        /// <summary>
        /// TestDonutInfo must run before TestMakeDonutFigure, which reads the m_donutinfo it sets;
        /// the modal dialog holds the constructor until it is closed.
        /// </summary>
        public AddFBDDonutTool(IHarnessDesign design)
            : base(design)
        {
            m_movePoint = new PointD(0, 0);
            m_donutFigure = null;
            TestDonutInfo();
            TestMakeDonutFigure();
        }
        #endregion
        #region private member
        /// <summary>
        /// Sample points on the inner and outer circles at the same angles, so entry i of both
        /// lists forms the radial edge shared by quadrilaterals i-1 and i.
        /// </summary>
        private List<PointD> m_inPoints;
        private List<PointD> m_outPoints;
        private DonutInfo m_donutinfo;
        /// <summary>
        /// Stays null when no donut is built; every handler that uses it checks for null first.
        /// </summary>
        private IFigure m_donutFigure;

        private PointD m_movePoint;
        #endregion

        /// <summary>
        /// Leaves m_donutinfo null unless the dialog result is OK, and then TestMakeDonutFigure
        /// builds nothing.
        /// </summary>
        private void TestDonutInfo()
        {
            InsertDonutForm form = new InsertDonutForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_donutinfo = new DonutInfo();
                m_donutinfo = form.CreateDonutInfo();
            }
        }
        private void TestMakeDonutFigure()
        {
            List<IFigure> compoundF_Arr = new List<IFigure>();
            m_inPoints = new List<PointD>();
            m_outPoints = new List<PointD>();
            PointD inP1 = new PointD(), outP1 = new PointD(), inP2 = new PointD(), outP2 = new PointD();
            if (m_donutinfo != null)
            {
                CircleFigure inCircle = new CircleFigure(new PointD(0, 0), m_donutinfo.InSideDiameter);
                CircleFigure outCircle = new CircleFigure(new PointD(0, 0), m_donutinfo.OutSideDiameter);
                // Start points sit on the positive Y axis at each circle's radius; the loop
                // rotates them about the origin.
                OriginPointFigure tempIn = new OriginPointFigure(new PointD(0, inCircle.Radius));
                OriginPointFigure tempOut = new OriginPointFigure(new PointD(0, outCircle.Radius));
                // Angles 5, 10, ..., 360 give 72 points per circle; the bound 360.1 admits 360, so
                // the last point is the start position again.
                for (double angle = 5; angle < 360.1; angle = angle + 5)
                {
                    PointD temp = GeometryUtil.GetRotatePointByAngle(0, 0, tempIn.X, tempIn.Y, angle);
                    m_inPoints.Add(temp);
                    PointD temp2 = GeometryUtil.GetRotatePointByAngle(0, 0, tempOut.X, tempOut.Y, angle);
                    m_outPoints.Add(temp2);
                }
                // Each of the 72 indices yields one quadrilateral between consecutive angles, and
                // the last index wraps to index 0 to close the ring; e.g. i = 71 pairs the 360°
                // points with the 5° points.
                int priCount = m_inPoints.Count;
                for (int i = 0; i < priCount; i++)
                {
                    inP1 = m_inPoints[i];
                    outP1 = m_outPoints[i];
                    if (i + 1 < priCount)
                    {
                        inP2 = m_inPoints[i + 1];
                        outP2 = m_outPoints[i + 1];
                    }
                    if (i + 1 == priCount)
                    {
                        inP2 = m_inPoints[0];
                        outP2 = m_outPoints[0];
                    }
                    // The order inner i, inner i+1, outer i+1, outer i walks the quadrilateral's
                    // outline without crossing itself.
                    List<PointD> pointArr = new List<PointD>();
                    pointArr.Add(inP1);
                    pointArr.Add(inP2);
                    pointArr.Add(outP2);
                    pointArr.Add(outP1);
                    FillPolylineFigure fillPolyF = new FillPolylineFigure(pointArr.ToArray(), m_donutinfo.Color, false);
                    compoundF_Arr.Add(fillPolyF);
                }
                m_donutFigure = new CompoundFigure(compoundF_Arr);
                m_donutFigure.Tag = "DonutFigure";
                m_donutFigure.SetBoundBoxes();
            }
        }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Every left click bumps the click counter before CanDraw, as inherited, is
                // tested.
                IncreaseClickCounter();
                if (CanDraw)
                {
                    if (m_donutFigure != null)
                    {
                        FBDDonutCreation startending = new FBDDonutCreation(Design, m_donutFigure);
                        startending.Execute();
                    }

                }
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            SetPoint(e.Location, ref m_movePoint);
            if (m_donutFigure != null)
            {
                // Moves by the offset from the fit box centre to the cursor, so the centre lands
                // on the cursor; e.g. centre (10, 10) and cursor (30, 5) give a move of (20, -5).
                // Refreshing the bound boxes lets the next move read the new centre.
                m_donutFigure.Move(new Vector2D(m_movePoint.X - m_donutFigure.FitBox.CenterX, m_movePoint.Y - m_donutFigure.FitBox.CenterY));
                m_donutFigure.SetBoundBoxes();
            }

            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

            }
        }
        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            if (m_donutFigure != null)
            {
                m_donutFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
            }

            string str = "[Donut Input Mode]";
            string strS = "Cancle : ESC";
            Font font = GraphicsFactory.GetFont("Arial");
            // The caption is drawn in a 15× scaled space, so the second line at y = 1.2 sits 18
            // units below the first; ResetTransform keeps the scale off later drawing.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(str, font, Brushes.White, 0, 0);
            graphics.DrawString(strS, font, Brushes.White, 0, 1.2f);
            graphics.ResetTransform();
        }
        protected override void Initialize()
        {

        }

        private bool CanSetStartPoint
        {
            get { return m_clickCounter == 0; }
        }
        private bool CanSetMiddlePoint
        {
            get { return m_clickCounter == 1; }
        }
        private bool CanSetEndPoint
        {
            get { return m_clickCounter == 2; }
        }
    }
}
