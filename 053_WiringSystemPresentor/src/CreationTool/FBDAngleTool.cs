/*
 * Measures the angle of a line picked with two clicks and shows it as a label. The first left
 * click fixes the start at the last mouse-move position, and a guide segment then follows the
 * mouse. The second click fixes the end, computes the angle from start to end rounded to one
 * decimal, builds a blue label along the segment at 2.5 times its size, and resets the base click
 * counter so the next click starts a new measurement. Redraw shows the guide, the last label and
 * two status lines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Entity; (no file declares this namespace)
// using WiringSystem.Model.Repository; (no file declares this namespace)
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class FBDAngleTool : CreateHarnessTool, IController
    {
        #region Variable
        private PointD _movePoint;
        private PointD _clickPoint;
        /// <summary>
        /// Status texts: empty before any click, "1" after the first click and "2" after the
        /// second, shown as "[1] : ESC" and "[2] : ESC".
        /// </summary>
        private string _note = string.Empty;
        private string _note2 = string.Empty;

        /// <summary>
        /// Set by the first completed measurement and never cleared, so the last label stays on
        /// screen while the next line is picked.
        /// </summary>
        private bool _drawCheck = false;
        private readonly Pen _baseSegmentFPen;
        private readonly Pen _angleTxtFPen;
        private readonly SolidBrush _brush;

        private SegmentFigure _guideSegmentF = null;
        private TextFigure _angleTextF = null;
        #endregion

        #region Constructor
        public FBDAngleTool(IHarnessDesign design) : base(design)
        {
            _movePoint = new PointD(0, 0);
            _clickPoint = new PointD(0, 0);
            _baseSegmentFPen = PenSettingHelper.HilightPen_200Red5Round();
            _angleTxtFPen = PenSettingHelper.HilightPen_100Blue10Round();
            _brush = new SolidBrush(Color.Blue);
        }
        #endregion

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // _clickPoint is updated, but start and end below come from _movePoint, the
                // position recorded by the last mouse move.
                SetPoint(e.Location, ref _clickPoint);
                IncreaseClickCounter();
                if (CanSetOneClick)
                {
                    // A new first click clears both notes, so the "2" of the previous measurement
                    // disappears.
                    _note = string.Empty;
                    _note2 = string.Empty;
                    _note = "1";
                    m_startPoint.X = _movePoint.X;
                    m_startPoint.Y = _movePoint.Y;
                    _guideSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_startPoint.X, m_startPoint.Y));

                }
                else if (CanSetTwoClick)
                {
                    _drawCheck = true;
                    _note2 = "2";
                    m_endPoint.X = _movePoint.X;
                    m_endPoint.Y = _movePoint.Y;
                    var sf = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_endPoint.X, m_endPoint.Y));
                    double angle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_endPoint.X, m_endPoint.Y);
                    // Example: an angle of 33.456 becomes 33.5 before it is turned into the label
                    // text.
                    angle = Math.Round(angle, 1);
                    var creator = new SegmentOnTextCreator(Design, sf, angle.ToString(), "", new PointD(0, 8));
                    _angleTextF = creator.Create("Angle");
                    _angleTextF.Category = -86;
                    _angleTextF.StrokeColor = Color.Blue;
                    // Scaling about the center of the bottom edge keeps that point fixed while the
                    // label grows 2.5 times.
                    _angleTextF = _angleTextF.ScaleAt(2.5, new PointD(_angleTextF.FitBox.CenterX, _angleTextF.FitBox.Bottom)) as TextFigure;
                    _angleTextF.SetBoundBoxes();
                    InitClickCounter();
                }
            }
        }

        private void MakeAngleFigure(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref _movePoint);
            // Only between the first and second click is the guide rebuilt to run from the start
            // to the cursor.
            if (CanSetOneClick)
                _guideSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(_movePoint.X, _movePoint.Y));
            Design.Presentor.View.UpdateDynamicView();
            m_toolSnapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e) { }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (CanSetOneClick)
                _guideSegmentF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, _baseSegmentFPen, null);
            if (_drawCheck)
                _angleTextF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, _angleTxtFPen, _brush);

            string str = "[" + _note + "] : ESC";
            string str1 = "[" + _note2 + "] : ESC";

            var font = GraphicsFactory.GetFont("Arial");
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(str, font, Brushes.White, 0, 0);
            graphics.DrawString(str1, font, Brushes.White, 0, 1.2F);
            graphics.ResetTransform();
        }

        protected override void Initialize()
        {
        }

        private bool CanSetOneClick
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        private bool CanSetTwoClick
        {
            get
            {
                return m_clickCounter == 1;
            }
        }
    }
}
