/*
 * Places a clip perforation location marker relative to an FBD clip. The constructor builds the
 * marker figure from FBDHelper, and mouse moves keep it centered on the cursor. A left click adds
 * the marker to the figure container and writes two values into the FBDClipInfo: the angle from
 * the clip figure's pivot to the cursor, and the cursor point. After the click the view is
 * rendered, zoomed to the document area and returned to selection mode.
 */
using System;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
// using WiringSystem.Presentor.Connection.DiagonalLine; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;
using ZenbeNex.Util;
// using WiringSystem.Presentor.Gui.StampUi; (no file declares this namespace)
using ZenbeNex.View;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class ClipPerforationLocationTool : CreateHarnessTool, IController
    {
        private PointD _movePoint;
        private ZenbeNex.CompoundFigure _cf = null;
        private FBDClipInfo _clipinfo;
        public ClipPerforationLocationTool(IHarnessDesign design , FBDClipInfo clipinfo)
            : base(design)
        {
            _clipinfo = clipinfo;
            CreateCilpPerforationLocationFigure();
        }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_cf != null)
                {
                    Design.Presentor.FigureContainer.AddFigure(_cf);
                    double pivotX = _cf.PivotX;
                    double pivotY = _cf.PivotY;
                    // The angle and insert point come from the point stored by the last mouse
                    // move, not from the click location, and the angle is stored in the clip info
                    // as text.
                    double angle = GeometryUtil.GetAngle(_clipinfo.ClipF.PivotX, _clipinfo.ClipF.PivotY, _movePoint.X, _movePoint.Y);
                    _clipinfo.Angle = angle.ToString();
                    _clipinfo.InsertP = _movePoint;
                }
                // Rendering, zooming to the document area through the CadControl cast, and the
                // return to selection mode follow every left click, even when no marker exists.
                Design.Presentor.View.RenderAll(true);
                ((CadControl)Design.Presentor).ZoomDocumentArea();
                    Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref _movePoint);
            if (_cf != null)
            {
                // Centering example: cursor (50, 40) with box center (45, 38) moves the marker by
                // (5, 2).
                _cf.Move(new Vector2D(_movePoint.X - _cf.FitBox.CenterX, _movePoint.Y - _cf.FitBox.CenterY));
                _cf.SetBoundBoxes();
            }
           
            Design.Presentor.View.UpdateDynamicView();
            m_toolSnapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            // The marker and the mode text are drawn only when the marker was created.
            if (_cf != null)
            {
                if (_cf != null)
                    _cf.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

                String msg1 = "[Clip Create Mode]";
                String msg2 = "Cancle : ESC";
                System.Drawing.Font font = GraphicsFactory.GetFont("Arial");
                graphics.ScaleTransform(15, 15);
                graphics.DrawString(msg1, font, System.Drawing.Brushes.White, 0, 0);
                graphics.DrawString(msg2, font, System.Drawing.Brushes.White, 0, 1.2f);
                graphics.ResetTransform();
            }
        }

        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }

        private bool CanSetEndPoint
        {
            get { return m_clickCounter > 0; }
        }

        private void IncreaseRotationCounter()
        {
           

        }

        public void Update()
        {

        }

        public override bool CanDraw
        {
            get { return m_clickCounter >= 0; }
        }

        #region Privates...

        private void CreateCilpPerforationLocationFigure()
        {
            // The marker is created once; every later move and the click reuse this same figure.
            _cf = FBDHelper.GetCilpPerforationLocationFigure();
        }
        #endregion 
    }
}
