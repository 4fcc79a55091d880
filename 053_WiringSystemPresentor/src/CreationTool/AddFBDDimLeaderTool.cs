/*
 * Lets the user draw a leader in three left clicks: an arrow start, a bend point, and a point that
 * sets the text direction, with a live preview drawn by Redraw. OnMouseDown advances the inherited
 * click counter and stores the clicked point for the current step. OnMouseMove rebuilds the
 * preview segments from the stored points and the cursor. After the third click, the next mouse
 * move bundles the two segments and the arrowhead into one compound figure, records it with the
 * container's action manager, and hands control to a MultiLineTextTool placed at the leader's text
 * end. Pressing Shift while drawing toggles snapping of the second segment.
 */
using ZenbeNex;
// using ZenbeNex.CommonEditSetting; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Presentor.Helper;
using System.Drawing;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddFBDDimLeaderTool : CreateHarnessTool, IController
    {
        private SegmentFigure m_firstSegmentF = null;
        private SegmentFigure m_secondSegmentF = null;
        private FillPolylineFigure m_baseArrowF = null;
        private PointD m_clickPoint;
        private PointD m_movePoint;
        private PointD m_middlePoint;
        private CompoundFigure m_compoundFigures = null;
        private Color m_Color;
       
        /// <summary>
        /// Prompt shown on the second line of the on-screen guide; each click step replaces it with
        /// the next instruction.
        /// </summary>
        private string m_note2 = string.Empty;
        /// <summary>
        /// Holds only 0 or 1; OnKeyDown toggles it on each Shift press, and while it is 1 the
        /// second segment's free end is snapped.
        /// </summary>
        private int m_shiftCount = 0;
        public AddFBDDimLeaderTool(IHarnessDesign design, Color strokeColor) : base(design)
        {
            m_movePoint = new PointD(0, 0);
            m_middlePoint = new PointD(0, 0);
            m_clickPoint = new PointD(0, 0);
            m_Color = strokeColor;
            m_highlightPen.Color = strokeColor;
            m_note2 = "leader start point";
        }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                SetPoint(e.Location, ref m_clickPoint);
             
                // The counter is advanced before the checks, so each click lands in exactly one
                // branch below: the click that leaves m_clickCounter at 0 sets the start, 1 sets
                // the middle, and 2 sets the end.
                IncreaseClickCounter();

                if (CanSetStartPoint)
                {
                    m_startPoint = m_clickPoint;
                    m_note2 = "leader end point";
                }
                if (CanSetMiddlePoint)
                {
                    m_middlePoint = m_clickPoint;
                    m_note2 = "leader description point";
                }

                if (CanSetEndPoint)
                {
                    m_endPoint = m_clickPoint;

                    m_note2 = "Set leader";

                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }
        public void OnMouseMove(MouseEventArgs e)
        {
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);

            SetPoint(e.Location, ref m_movePoint);

            // Here a counter of 0 means the start point is already placed, so the first segment
            // runs from the start to the cursor and the arrowhead is rebuilt to match its
            // direction.
            if (CanSetStartPoint)
            {
                m_firstSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_movePoint.X, m_movePoint.Y));
                MakeBaseArrowFigure();

            }
            // Counter 1 freezes the first segment from start to middle, and the second segment
            // runs from the middle point to the cursor; the arrowhead is not rebuilt, so it keeps
            // the direction from the last move before the second click.
            if (CanSetMiddlePoint)
            {
                m_firstSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_middlePoint.X, m_middlePoint.Y));
                if (m_shiftCount == 1)
                {
                    RotateParameter rotateParam = new RotateParameter();

                    // With Shift toggled on, the cursor point is replaced by the result of
                    // GetUnitRotateAngleBy90GapParam taken around the middle point, and that
                    // adjusted m_movePoint becomes the second segment's end.
                    rotateParam = GeometryUtil.GetUnitRotateAngleBy90GapParam(m_middlePoint.X,
                                                                      m_middlePoint.Y,
                                                                      m_movePoint.X,
                                                                      m_movePoint.Y);
                    m_movePoint.X = rotateParam.LocationX;
                    m_movePoint.Y = rotateParam.LocationY;
                }
                m_secondSegmentF = new SegmentFigure(new PointD(m_middlePoint.X, m_middlePoint.Y),
                    new PointD(m_movePoint.X, m_movePoint.Y));

            }
             
            // Counter 2 is reached by the third click, but the commit happens on the first mouse
            // move afterwards, not in OnMouseDown; the second segment keeps the end from its last
            // preview.
            if (CanSetEndPoint)
            {
                MakeDimLeaderFigure();

                // If the third click came with no preview moves before it, a part is still null,
                // nothing is recorded, and the tool stays active.
                if(m_baseArrowF != null && m_firstSegmentF != null && m_secondSegmentF != null)
                {
                    double newAngle = 0;
                    PointD newPos = new PointD();
                    newAngle = GeometryUtil.GetAngle(new PointD(m_middlePoint.X, m_middlePoint.Y), new PointD(m_secondSegmentF.X2, m_secondSegmentF.Y2));
                    newPos = new PointD(m_middlePoint.X, m_middlePoint.Y);
                    // For angles strictly between 90 and 270, the text angle is measured from the
                    // far end back to the middle point and the text is anchored at the far end.
                    // For example, 180 falls in the range and takes the reversed angle and far
                    // end, while 45 keeps the middle point and the original angle.
                    if (newAngle > 90 && 270 > newAngle)
                    {

                        newAngle = GeometryUtil.GetAngle(new PointD(m_secondSegmentF.X2, m_secondSegmentF.Y2), new PointD(m_middlePoint.X, m_middlePoint.Y));
                        newPos = new PointD(m_secondSegmentF.X2, m_secondSegmentF.Y2);
                    }
                    Design.Presentor.FigureContainer.ActionManager.RecordAction(new ZenbeNex.Command.CreateFigureAction(m_compoundFigures, Design.Presentor.FigureContainer, Design.Presentor.SelectionService, -1));
                    Design.Presentor.View.RenderAll(true);
                    Design.Presentor.View.RestoreSelectionMode();

                    MultiLineTextTool multiLineTextF = new MultiLineTextTool(Design, newPos, newAngle, m_Color);
                    // Replacing the presentor's controller ends this tool, so later mouse events
                    // go to the text tool.
                    Design.Presentor.Controller = multiLineTextF;

                }

            }
           
            Design.Presentor.View.UpdateDynamicView();

            m_toolSnapController.Init(e.X, e.Y);

        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Shift only toggles snapping while the base class reports CanDraw.
            if (!CanDraw)
                return;

            if (e.KeyCode == Keys.ShiftKey)
            {
                m_shiftCount++;
                if (m_shiftCount == 2)
                    m_shiftCount = 0;
            }
        }
        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            if (m_baseArrowF != null)
            {
                m_baseArrowF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
            }
            if (m_firstSegmentF != null)
            {
                m_firstSegmentF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
                
            }

            if (m_secondSegmentF != null)
            {
                m_secondSegmentF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
               
            }

            // The guide text is drawn in a 15x scaled space, so the row offsets 0, 1.2 and 2.4
            // become 0, 18 and 36 after scaling; ResetTransform keeps the scale from affecting
            // later drawing on the same Graphics.
            string draw_Guide = "[Leader draw mode]";
            string editingMessage = m_note2;
            string comment = "Cancel : ESC";

            var font = GraphicsFactory.GetFont("Arial");
            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString(draw_Guide, font, Brushes.White, 0, 0);
            graphics.DrawString(editingMessage, font, Brushes.White, 0, 1.2f);
            graphics.DrawString(comment, font, Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }

        protected override void Initialize()
        {
        }


        /// <summary>
        /// These three properties map the inherited click counter to the current step, and they are
        /// mutually exclusive.
        /// </summary>
        private bool CanSetStartPoint
        {
            get
            {
                return (m_clickCounter == 0);
            }
        }

        private bool CanSetMiddlePoint
        {
            get
            {
                return (m_clickCounter == 1);
            }
        }

        private bool CanSetEndPoint
        {
            get
            {
                return (m_clickCounter == 2);
            }
        }

        /// <summary>
        /// Builds the arrowhead as a filled triangle with its tip at the first segment's start and
        /// its base 4 units along +X, spanning 1 unit either side, then rotates it about the tip by
        /// the segment's angle. For example, start (0,0) with angle 0 gives (0,0), (4,1), (4,-1),
        /// so the triangle lies over the segment.
        /// </summary>
        private void MakeBaseArrowFigure()
        {
            double angle = GeometryUtil.GetAngle(m_firstSegmentF.X1, m_firstSegmentF.Y1, m_firstSegmentF.X2, m_firstSegmentF.Y2);

            List<PointD> polygonPoints = new List<PointD>();
            polygonPoints.Add(new PointD(m_firstSegmentF.X1, m_firstSegmentF.Y1));
            polygonPoints.Add(new PointD(m_firstSegmentF.X1 + 4, m_firstSegmentF.Y1+1));
            polygonPoints.Add(new PointD(m_firstSegmentF.X1 + 4, m_firstSegmentF.Y1 - 1));

            m_baseArrowF = new FillPolylineFigure(polygonPoints.ToArray(), m_Color) { StrokeColor = m_Color };
            // The result of RotateAt is cast back and replaces the unrotated triangle, and the
            // bounding boxes are then set on the rotated figure.
            m_baseArrowF = m_baseArrowF.RotateAt(angle, new PointD(m_firstSegmentF.X1, m_firstSegmentF.Y1)) as FillPolylineFigure;

            m_baseArrowF.SetBoundBoxes();
        }

        /// <summary>
        /// Colours the available parts and wraps them in one compound figure in the order first
        /// segment, second segment, arrowhead. Any null part is left out, and this compound is what
        /// OnMouseMove records.
        /// </summary>
        private void MakeDimLeaderFigure()
        {

            List<IFigure> figures = new List<IFigure>();
            if (m_firstSegmentF != null)
            {
                m_firstSegmentF.StrokeColor = m_Color;
                figures.Add(m_firstSegmentF);
            }
            if (m_secondSegmentF != null)
            {
                m_secondSegmentF.StrokeColor = m_Color;
                figures.Add(m_secondSegmentF);
            }
            if (m_baseArrowF != null)
            {
                m_baseArrowF.StrokeColor = m_Color;
                figures.Add(m_baseArrowF);
            }
            m_compoundFigures = new CompoundFigure(figures) { StrokeColor = m_Color };
        }

    }
}
