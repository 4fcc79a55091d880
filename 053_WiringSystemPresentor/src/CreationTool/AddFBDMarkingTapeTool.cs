/*
 * Places a marking tape figure on a node in the FBD view and lets the user rotate it before
 * committing. The constructor moves the tape's pivot onto the node's fit box center and applies an
 * initial angle. Shift cycles a rotation mode that mouse moves use to turn the preview about that
 * center. A left click passes the current figure, the node and the tape name to
 * FBDMarkingTapeCreation. Each rotation replaces m_markingTapeF with the figure that RotateAt
 * returns, so Redraw and the click use the latest rotated preview.
 */
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Model; (no file declares this namespace)
using System.Drawing;
using ZenbeNex.Util;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddFBDMarkingTapeTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Rotation mode set by Shift: 0 leaves the tape still, 1 rotates it freely with the mouse
        /// and 2 rotates it to snapped positions. OnKeyDown cycles the mode 0, 1, 2, 0.
        /// </summary>
        private int m_shiftCount = 0;
        private PointD m_moveP;
        /// <summary>
        /// Previous mouse point. Each move rotates the tape by the angle between this point and the
        /// new one, both measured from _referenceP, and then stores the new point here.
        /// </summary>
        private PointD m_oldMoveP;
        private IFigure m_markingTapeF;
        private IFigure m_nodeF;
        private double m_angle;
        private PointD _referenceP;
        private string _mkName;

        /// <summary>
        /// 마킹테이프 연결부가 돌지않음
        /// </summary>
        /// <param name="design"></param>
        /// <param name="markingTapeF"></param>
        public AddFBDMarkingTapeTool(IHarnessDesign design, CompoundFigure markingTapeF,IFigure nodeF, double angle, string mkName)
            : base(design)
        {

            m_markingTapeF = markingTapeF;
            m_nodeF = nodeF;
            m_angle = angle;
            _mkName = mkName;
            m_moveP = new PointD(0, 0);
            m_oldMoveP = new PointD(0, 0);

            // The node center is kept as the fixed reference for all later rotation angles. The
            // tape is shifted so its pivot lands on that center: pivot (10, 5) and center (40, 25)
            // give a move of (30, 20).
            _referenceP = new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY);
            PointD moveP = new PointD(markingTapeF.PivotX, markingTapeF.PivotY);
            m_markingTapeF.Move(new Vector2D(_referenceP.X - moveP.X, _referenceP.Y - moveP.Y));

            // Angles above 90 and up to 270 are turned by half a turn, so 180 becomes 0 and 250
            // becomes 70. Negative angles and angles above 270 pass unchanged.
            if (m_angle > 90 && m_angle <= 270)
                m_angle -= 180;

            // RotateAt's result replaces the field, so the rotated figure is the one that gets
            // tagged, bounded and later committed.
            m_markingTapeF = m_markingTapeF.RotateAt(m_angle, _referenceP);

            m_markingTapeF.Tag = _mkName;
            m_markingTapeF.SetBoundBoxes();
            // The first rotation delta in OnMouseMove is measured from the angle of this
            // top-center point, not from an earlier mouse position.
            m_oldMoveP.X = markingTapeF.FitBox.CenterX;
            m_oldMoveP.Y = markingTapeF.FitBox.Top;
        }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();

                if (CanDraw)
                {
                    FBDMarkingTapeCreation action = new FBDMarkingTapeCreation(Design, m_markingTapeF, m_nodeF, _mkName);
                    action.Execute();

                    Design.Presentor.View.RestoreSelectionMode();
                    Design.Presentor.View.RenderAll(true);
                }
            }
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (m_shiftCount > 0)
            {
                SetPoint(e.Location, ref m_moveP);

                if (m_shiftCount == 1)
                {
                    // Rotation is incremental. If the old point sat at 30 degrees around the
                    // reference and the mouse now sits at 45, the tape turns by 15 degrees, so the
                    // summed turns follow the cursor.
                    double angle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_moveP.X, m_moveP.Y);
                    double oldangle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_oldMoveP.X, m_oldMoveP.Y);
                    m_angle = angle - oldangle;
                    m_oldMoveP.X = m_moveP.X;
                    m_oldMoveP.Y = m_moveP.Y;

                    m_markingTapeF = m_markingTapeF.RotateAt(m_angle, new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY));
                }

                if (m_shiftCount == 2)
                {
                    // Snapped mode replaces the mouse point with the returned snapped location
                    // before taking the same delta. The tape therefore jumps between snapped
                    // orientations instead of tracking the cursor exactly.
                    RotateParameter rotate = GeometryUtil.GetUnitRotateAngleBy90GapParam(_referenceP.X, _referenceP.Y, m_moveP.X, m_moveP.Y);
                    m_moveP.X = rotate.LocationX;    //스냅된 x, y좌표
                    m_moveP.Y = rotate.LocationY;

                    double angle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_moveP.X, m_moveP.Y);
                    double oldangle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_oldMoveP.X, m_oldMoveP.Y);
                    m_angle = angle - oldangle;
                    m_oldMoveP.X = m_moveP.X;
                    m_oldMoveP.Y = m_moveP.Y;

                    m_markingTapeF = m_markingTapeF.RotateAt(m_angle, new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY));
                }

                Design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {

        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                m_shiftCount++;
                // The third press wraps the mode back to 0, which stops rotation at the current
                // angle.
                if (m_shiftCount == 3)
                    m_shiftCount = 0;
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (m_markingTapeF != null)
                m_markingTapeF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

            string msg1 = "[MarkingTape Input Mode]";
            string msg2 = "Cancle : ESC";
            Font font = GraphicsFactory.GetFont("Arial");
            // Text is drawn in a 15x scaled space, so the second line at 1.2 sits 18 device units
            // below the first. ResetTransform keeps later drawing unscaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(msg1, font, Brushes.White, 0, 0);
            graphics.DrawString(msg2, font, Brushes.White, 0, 1.2f);
            graphics.ResetTransform();
        }

        #region Privates...
        protected override void Initialize()
        {

        }

        private bool CanSetStartPoint
        {
            get { return m_clickCounter == 0; }
        }

        private bool CanSetEndPoint
        {
            get { return m_clickCounter > 0; }
        }

        public override bool CanDraw
        {
            get { return m_clickCounter >= 0; }
        }
        #endregion
    }
}
