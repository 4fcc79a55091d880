/*
 * Previews a cross tape placed on a node figure and creates it with a left click. The constructor
 * moves the tape so its insert point sits on the node's centre, then rotates it into place.
 * Pressing Shift cycles a rotation mode. While a mode is active, OnMouseMove turns the tape by the
 * change in mouse angle around the node centre, either freely or snapped to quarter turns. A left
 * click, once the inherited click counter reaches zero, runs the FBDCrossTapeCreation command on
 * the current tape figure and returns the view to selection mode. Redraw highlights the preview
 * and prints the mode text.
 */
using System.Drawing;
// using WiringSystem.Presentor.Action; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using System.Windows.Forms;
using ZenbeNex.View;
using ZenbeNex.Kernel;
// using WiringSystem.Native; (no file declares this namespace)
using WiringSystem;
using WiringSystem.Presentor.CompositeAction;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using WiringSystem.Model.Topology;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using ZenbeNex.ADO; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class AddFBDCrossTappingTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Latest mouse position in world coordinates; m_oldMoveP is the previous one, used as the
        /// base for each incremental rotation.
        /// </summary>
        PointD m_moveP;
        PointD m_oldMoveP;

        IFigure m_crossTapeF;
        IFigure m_nodeF;

        /// <summary>
        /// Rotation mode set by Shift: 0 does not track the mouse, 1 rotates freely, 2 snaps to
        /// 90-degree steps.
        /// </summary>
        int m_shiftCount = 0;
        /// <summary>
        /// Holds the starting angle in the constructor; afterwards it holds only the delta applied
        /// by the latest mouse move.
        /// </summary>
        double m_angle;

        /// <summary>
        /// Centre of the node's fit box, taken once at construction and used as the pivot for
        /// measuring mouse angles.
        /// </summary>
        PointD _referenceP;

        public AddFBDCrossTappingTool(IHarnessDesign design, CompoundFigure crossTapeF, IFigure nodeFigure, double angle, PointD ctInsertP)
                : base(design)
        {
            m_crossTapeF = crossTapeF;
            m_nodeF = nodeFigure;
            m_angle = angle;

            m_moveP = new PointD(0, 0);
            m_oldMoveP = new PointD(0, 0);

            _referenceP = new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY);

            PointD t3 = new PointD(crossTapeF.PivotX, crossTapeF.PivotY);

            // Moves the tape's insert point onto the node centre, e.g. insert point (10,5) and
            // centre (40,20) give the vector (30,15).
            m_crossTapeF.Move(new Vector2D(_referenceP.X - ctInsertP.X, _referenceP.Y - ctInsertP.Y));

            // Folds angles in (90,270] back by 180: 180 becomes 0, 270 becomes 90, 91 becomes -89,
            // while 90 and 300 stay unchanged.
            if(m_angle > 90 && m_angle <= 270) m_angle -= 180;

            // RotateAt's return value is reassigned, so every later step uses the rotated figure.
            m_crossTapeF = m_crossTapeF.RotateAt(m_angle, _referenceP);
            m_crossTapeF.SetBoundBoxes();

            // The reference direction starts at the top centre of the tape's fit box, so the first
            // mouse move measures rotation from there.
            m_oldMoveP.X = crossTapeF.FitBox.CenterX;
            m_oldMoveP.Y = crossTapeF.FitBox.Top;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The counter is raised before CanDraw reads it.
                IncreaseClickCounter();


                if (CanDraw)
                {
                    FBDCrossTapeCreation fctCreator = new FBDCrossTapeCreation(Design, m_crossTapeF, m_nodeF);
                    fctCreator.Execute();

                    // Leaving selection mode restored ends this tool after one tape is created.
                    Design.Presentor.View.RestoreSelectionMode();
                    Design.Presentor.View.RenderAll(true);
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (m_shiftCount > 0)
            {
                SetPoint(e.Location, ref m_moveP);

                //각도만 뽑아내기 & 회전
                if (m_shiftCount == 1)
                {
                    // Angles are measured from the node centre to the current point and to the
                    // previous point.
                    double currentAngle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_moveP.X, m_moveP.Y);
                    var oldAngle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_oldMoveP.X, m_oldMoveP.Y);


                    // Rotation is incremental: a previous direction of 30 and a current one of 45
                    // turn the tape by 15. The old point is then replaced, so the next move
                    // measures from here.
                    m_angle = currentAngle - oldAngle;

                    m_oldMoveP.X = m_moveP.X;
                    m_oldMoveP.Y = m_moveP.Y;

                    m_crossTapeF = m_crossTapeF.RotateAt(m_angle, new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY));
                }

                //90도 각도로 고정 & 회전
                if (m_shiftCount == 2)
                {
                    // Snaps the mouse point to a 90-degree direction around the centre before the
                    // same delta rotation, so the tape turns only in quarter steps.
                    ZenbeNex.Kernel.RotateParameter rp = GeometryUtil.GetUnitRotateAngleBy90GapParam(_referenceP.X, _referenceP.Y, m_moveP.X, m_moveP.Y);

                    m_moveP.X = rp.LocationX;
                    m_moveP.Y = rp.LocationY;

                    double currentAngle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_moveP.X, m_moveP.Y);
                    var oldAngle = GeometryUtil.GetAngle(_referenceP.X, _referenceP.Y, m_oldMoveP.X, m_oldMoveP.Y);

                    m_angle = currentAngle - oldAngle;

                    m_oldMoveP.X = m_moveP.X;
                    m_oldMoveP.Y = m_moveP.Y;

                    m_crossTapeF = m_crossTapeF.RotateAt(m_angle, new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY));
                }
                Design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                m_shiftCount++;
                // Shift presses cycle the mode 0 → 1 → 2 → 0.
                if (m_shiftCount == 3) m_shiftCount = 0;
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (m_crossTapeF != null) m_crossTapeF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen);

            string formTitle = "[CrossTape Input Mode]";
            string cancelMessage = "Cancle : ESC";
            Font font = GraphicsFactory.GetFont("Arial");

            // Text coordinates are in units of 15 pixels, so the second line at 1.2 sits 18 pixels
            // down. ResetTransform keeps later drawing unscaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(formTitle, font, Brushes.White, 0, 0);
            graphics.DrawString(cancelMessage, font, Brushes.White, 0, 1.2F);
            graphics.ResetTransform();
        }


        protected override void Initialize()
        {
        }

        public override bool CanDraw
        {
            get
            {
                // True once the click counter has reached zero or more.
                return m_clickCounter >= 0;
            }
        }

        private bool CanSetStartPoint
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        private bool CanSetEndPoint
        {
            get
            {
                return m_clickCounter > 0;
            }
        }
    }
}
