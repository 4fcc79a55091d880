/*
 * Lets the user pick a parent figure for an assembly connection of a given child figure. Each
 * mouse move converts the cursor to CAD coordinates, runs a collision check over the supplied
 * figures, and rebuilds a rubber-band segment with an arrowhead from the child's center to the
 * cursor. Redraw shows the child in green, the hit parent in orange, and the segment. A left click
 * runs the check at the click point and raises CollisionOccured with the checker, leaving the
 * subscriber to read Success and CollisionFigure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Model; (no file declares this namespace)



namespace WiringSystem.Presentor.CreationTool
{
    public class AssyConnectionTool : CreateHarnessTool, IController
    {
        #region Private Fields
        private readonly IHarnessDesign m_design;
        private IFigure mChildFig;
        private PointD m_movePoint;
        private readonly System.Drawing.Pen m_parentPen;
        private readonly System.Drawing.Pen m_childPen;
        private readonly System.Drawing.Pen m_segPen;
        private readonly ICollisionChecker m_collCheck;
        private SegmentFigure m_lineSegmentF = null;
        private FillPolylineFigure m_baseArrowF = null;
        #endregion

        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        public event CollisionOccurHandler CollisionOccured;

        #region Constructor...
        public AssyConnectionTool(IHarnessDesign design, IFigure childFigure, IList<IFigure> figures)
            : base(design)
        {
            m_design = design;
            mChildFig = childFigure;

            m_movePoint = new PointD(0, 0);
            // The segment always starts at the child's fit box center, which is fixed here; only
            // its end follows the mouse.
            m_startPoint = new PointD(mChildFig.FitBox.CenterX, mChildFig.FitBox.CenterY);
            m_parentPen = PenSettingHelper.HilightPen_255Orange5Round();
            m_childPen = PenSettingHelper.HilightPen_255Green5Round();
            m_segPen = PenSettingHelper.HilightPen_255Green5Round();

            // The checker searches only the figures passed to the constructor. Its most recent
            // Execute result is what Redraw and the event subscriber read.
            m_collCheck = new CollisionCheckerAll(design.Presentor.View,
                design.Presentor.SelectionService, null, figures);
        }
        #endregion

        #region Implementation of IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            PointD snapP = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref snapP);
            
            //Executes a collision check using a source point.           
            m_collCheck.Execute(snapP);

            // The event fires on every left click whether or not a figure was hit, so handlers
            // need to check Success.
            CollisionOccured(m_collCheck);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_movePoint = new PointD(e.Location.X, e.Location.Y);
            // The screen coordinates set on the line above are overwritten with the converted CAD
            // point.
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);

            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);

            // A new segment is built on each move from the fixed start point and the latest CAD
            // point, and the arrowhead is rebuilt from it.
            m_lineSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_movePoint.X, m_movePoint.Y));
            MakeBaseArrowFigure();

            m_design.Presentor.View.UpdateDynamicView();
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

        public void Redraw(System.Drawing.Graphics graphics)
        {
            mChildFig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_childPen, null);

            // The orange highlight is skipped when the hit figure has the child's unique name, so
            // the child is never shown as its own parent.
            if (m_collCheck.Success && mChildFig.UniqueName != m_collCheck.CollisionFigure.UniqueName)
                m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_parentPen, null);

            if (m_lineSegmentF != null) m_lineSegmentF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_segPen, null);
            if (m_baseArrowF != null) m_baseArrowF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_segPen, null);

            graphics.ScaleTransform(15, 15);
            String s1 = "Set assembly connection";
            graphics.DrawString(s1, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 0);
            String s2 = "Select parent figure";
            graphics.DrawString(s2, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.Yellow, 0, 1.2f);
            String s3 = "Cancel : ESC";
            graphics.DrawString(s3, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }
        #endregion

        public ICollisionChecker CollisionChecker
        {
            get { return m_collCheck; }
        }

        #region Privates...
        private void MakeBaseArrowFigure()
        {
            // The arrowhead is a triangle built pointing along +X with its tip at the segment end,
            // 8 units long and 4 wide, and then turned by the segment's angle about the tip. For
            // an end at (100, 50) the points are (100, 50), (92, 52) and (92, 48) before rotation.
            double startAngle = GeometryUtil.GetAngle(m_lineSegmentF.X1, m_lineSegmentF.Y1, m_lineSegmentF.X2, m_lineSegmentF.Y2);

            List<PointD> pointDs = new List<PointD>();
            pointDs.Add(new PointD(m_lineSegmentF.X2, m_lineSegmentF.Y2));
            pointDs.Add(new PointD(m_lineSegmentF.X2 - 8, m_lineSegmentF.Y2 + 2));
            pointDs.Add(new PointD(m_lineSegmentF.X2 - 8, m_lineSegmentF.Y2 - 2));

            m_baseArrowF = new FillPolylineFigure(pointDs.ToArray(), System.Drawing.Color.White){StrokeColor = System.Drawing.Color.White,
                FillColor = System.Drawing.Color.White, IsClosed = true};

            m_baseArrowF = m_baseArrowF.RotateAt(startAngle, new PointD(m_lineSegmentF.X2, m_lineSegmentF.Y2)) as FillPolylineFigure;
            m_baseArrowF.SetBoundBoxes();
        }
        #endregion
    }
}
