/*
 * A print-preview tool for choosing the area to print. In normal mode the first left click anchors
 * a corner and mouse moves stretch a RectangleFigure. The second click fixes it, shows the back
 * stage and refreshes the preview, and Escape cancels the same way. In full-screen camera mode
 * clicks do nothing, and each Redraw refits the rectangle to the whole view surface.
 * RectanglePixel and MinMaxBox hand the chosen area to the print code in pixel and model
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using CircuitDesignPresentor.Property; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.Print.Etc;

namespace CircuitDesignPresentor.Gui.Print.Tool
{
    /// <summary>
    /// 출력 미리보기에서 출력 범위를 지정하기 위한 tool이다.
    /// </summary>
    public class PrintCameraTool : BaseDrawTool, IController
    {
        private PrintApp _printApp;
        /// <summary>
        /// Read once from CameraMode in the constructor, so a later mode change needs a new tool.
        /// </summary>
        private bool _fullScreen;
        /// <summary>
        /// Built once from the print settings and drawn under the camera rectangle on every Redraw.
        /// </summary>
        private List<NoteGraphics> _ngs; 

        /// <summary>
        /// After MakeFigure, X1 &lt;= X2 and Y1 &lt;= Y2 hold in model coordinates.
        /// </summary>
        RectangleFigure _rectFig;

        Pen _highlightPen;
        Brush _brush;
        
        /// <summary>
        /// SetStyle runs last because it uses m_view and m_strokeColor set by the base constructor.
        /// </summary>
        public PrintCameraTool(ZenbeNex.Controller.ISelectionService selSvc, ZenbeNex.IFigureContainer ctner, ZenbeNex.View.IView view, Color strokeColor, PrintApp printApp)
            :base(selSvc, ctner, view, strokeColor)
        {
            _printApp = printApp;
            _fullScreen = printApp.CameraMode == CameraArea.FullScreen.ToString();
            _ngs = NoteCreator.PrintArea(printApp.Setting, this._fullScreen);

            SetStyle();
        }

        public PrintCameraTool(ZenbeNex.ICadPresentor cp, Color strokeColor, PrintApp printApp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor, printApp)
        {

        }

        /// <summary>
        /// The view must be a Control, because its BackColor is read without a null check to pick a
        /// highlight color that stands out from the background.
        /// </summary>
        protected void SetStyle()
        {
            _rectFig = new RectangleFigure(0, 0, 0, 0);
            Control cont = m_view as Control;
            _highlightPen = CircuitDesignPresentor.GraphicsConfig.GraphicsConfigHelper.GetPen(m_strokeColor, 1.2f);
            _highlightPen.Color = CircuitDesignPresentor.GraphicsConfig.CircuitDrawingColors.ApplyComplementaryColor(cont.BackColor, m_strokeColor);
            _brush = Brushes.Red;
        }

        #region IController 멤버

        /// <summary>
        /// Only left clicks count, and none do in full-screen mode. After IncreaseClickCounter, a
        /// counter of 0 starts a rectangle at the snapped point and 1 finishes it.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (FullScreenCamera == false)
            {
                base.IncreaseClickCounter();
                if (m_clickCounter == 0)
                {
                    Initialize();
                    ZenbeNex.Kernel.SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, false);
                    //시작 점과 끝 점을 똑같이 설정해도 출력되는 문제점 해결
                    m_endPoint.X = m_startPoint.X;
                    m_endPoint.Y = m_startPoint.Y;
                }
                if (m_clickCounter == 1)
                {
                    // The counter is reset before the final MakeFigure, so the next click starts a
                    // new rectangle.
                    base.InitClickCounter();
                    MakeFigure(e.Location, false);
                    _printApp.ShowBackStage();
                    _printApp.PreviewRefresh();
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// The dynamic view is refreshed even in full-screen mode, so Redraw can refit the
        /// rectangle after the view changes.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            if (FullScreenCamera == false)
            {
                if (CanDraw)
                {
                    MakeFigure(e.Location, false);
                }
            }
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Escape abandons the current rectangle by resetting the click counter and goes back to
        /// the back stage.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.InitClickCounter();
                _printApp.ShowBackStage();
            }
        }

        public void Update()
        {
        }

        #endregion

        #region IPrimitiveTool 멤버

        /// <summary>
        /// Notes are drawn first so the highlighted camera rectangle lies on top of them.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_rectFig == null) return;

            //전체화면이면 카메라 사각형을 화면에 맞춘다.
            SetFullScreenCamera();
            _rectFig.HighlightDraw(graphics, m_view.ViewHandler, _highlightPen, _brush);
        }

        #endregion

        /// <summary>
        /// Snaps the end corner, then orders the corners: start (10, 5) and end (2, 8) give X1 2,
        /// X2 10, Y1 5 and Y2 8.
        /// </summary>
        protected override void MakeFigure(Point mouseLocation, bool endAction = false)
        {
            ZenbeNex.Kernel.SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, false);

            _rectFig.X1 = m_startPoint.X;
            _rectFig.Y1 = m_startPoint.Y;
            _rectFig.X2 = m_endPoint.X;
            _rectFig.Y2 = m_endPoint.Y;

            if (m_startPoint.X > m_endPoint.X)
            {
                _rectFig.X1 = m_endPoint.X;
                _rectFig.X2 = m_startPoint.X;
            }
            if (m_startPoint.Y > m_endPoint.Y)
            {
                _rectFig.Y1 = m_endPoint.Y;
                _rectFig.Y2 = m_startPoint.Y;
            }
        }

        /// <summary>
        /// Maps the surface corners, inset by half a pixel, back to model coordinates. On an
        /// 800x600 surface that is pixels 0.5 to 799.5 and 0.5 to 599.5. Y1 comes from the bottom
        /// pixel row and Y2 from the top one.
        /// </summary>
        void SetFullScreenCamera()
        {
            if (FullScreenCamera == false) return;
            IViewHandler ih = m_view.ViewHandler;
            double xAdjust = 0.5;
            double yAdjust = 0.5;
            double left = ih.XPixelToPosition(0 + xAdjust);
            double top = ih.YPixelToPosition(0 + yAdjust);
            double right = ih.XPixelToPosition(m_view.SurfaceWidth - xAdjust);
            double bottom = ih.YPixelToPosition(m_view.SurfaceHeight - yAdjust);
            _rectFig.X1 = left;
            _rectFig.Y1 = bottom;
            _rectFig.X2 = right;
            _rectFig.Y2 = top;
        }

        /// <summary>
        /// Collapses the rectangle to the origin before a new first corner is set.
        /// </summary>
        protected override void Initialize()
        {
            _rectFig.X1 = 0.0;
            _rectFig.Y1 = 0.0;
            _rectFig.X2 = 0.0;
            _rectFig.Y2 = 0.0;
        }

        /// <summary>
        /// True whenever the click counter is not negative, so mouse moves keep resizing the
        /// rectangle.
        /// </summary>
        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= 0;
            }
        }

        public bool FullScreenCamera
        {
            get
            {
                return _fullScreen;
            }
        }

        /// <summary>
        /// Returns a rectangle at the origin whose width is the pixel distance from X1 to X2 and
        /// whose height is from the row of Y2 to the row of Y1. For example, left 30 and right 230
        /// give width 200, and rows 100 and 400 give height 300. Convert.ToInt32 rounds halves to
        /// even.
        /// </summary>
        public System.Drawing.Rectangle RectanglePixel
        {
            get
            {
                IViewHandler vh = m_view.ViewHandler;
                int left = Convert.ToInt32(vh.XPositionToPixel(_rectFig.X1));
                int top = Convert.ToInt32(vh.YPositionToPixel(_rectFig.Y1));
                int right = Convert.ToInt32(vh.XPositionToPixel(_rectFig.X2));
                int bottom = Convert.ToInt32(vh.YPositionToPixel(_rectFig.Y2));

                int wt = -left;
                int ht = -bottom;

                right += wt;    //left가 음수 일경우, 출력할 width는 right+latf-left 이다. (right-left가 right+latf가 된다.)
                top += ht;      //bottom이 음수 일경우, 출력할 height는 top+bottom-bottom 이다. (top-bottom이 top+bottom이 된다.)

                return new System.Drawing.Rectangle(0, 0, right, top);
            }
        }

        /// <summary>
        /// Passes X1, X2, Y1 and Y2 in that order.
        /// </summary>
        public IMinMaxBox MinMaxBox
        {
            get
            {
                return new MinMaxBox(_rectFig.X1, _rectFig.X2, _rectFig.Y1, _rectFig.Y2);
            }
        }
    }
}
