/*
 * Drawing tool for a mirror line: a segment in document space picked by left clicks and drawn as a
 * highlighted preview. Points come from GetPoint, which applies grid snapping or the snap
 * controller depending on the Ctrl key and the kind of selection. While the click counter is still
 * 0, each repaint also shows a popup beside the line's start. Escape dismisses that popup for the
 * rest of the tool's life. The click counter and its increment come from the base tool.
 */
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPackage;
// using CircuitDesignPackage.Operation; (no file declares this namespace)
// using CircuitDesignPackage.Repeat; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 거울줄 그리기
    /// </summary>
    public class CircuitMirrorLineTool : CreationTool.CreateHarnessTool, IController
    {
        /// <summary>
        /// Last cursor position in document coordinates, used for the crosshair and the snap
        /// marker.
        /// </summary>
        private PointD _movePoint = PointD.Empty;
        private SegmentFigure _mirrorLineFigure = null;
        private SelectionType _selType;

        private List<NoteGraphics> _ngs;
        PnlMirrorLinePopup _popup = null;
        /// <summary>
        /// Once Escape has closed the popup, this keeps Redraw from creating it again.
        /// </summary>
        bool _popupDismissed = false;

        public CircuitMirrorLineTool(CircuitDesignPackage.Document.ICircuitDesign design)
            : base(design)
        {
            _selType = EditHelper.GetSelectionType(design.Presentor.SelectionService.SelectionFigures.Values);

            if (null != design.Project)
                _ngs = NoteCreator.Mirror(design.Project.Setting);
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                if (null == _popup)
                    return;

                _popup.DestroyPopup();
                _popup = null;
                _popupDismissed = true;
            }
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // The counter is advanced before it is tested, so the branches below see its value
            // after this click.
            this.IncreaseClickCounter();

            // convert
            PointD point = this.GetPoint(e.Location);

            // first click
            if (_clickCounter == 0)
            {
                // While the counter is 0, the line collapses to the click point with both ends
                // equal.
                if (null == _mirrorLineFigure)
                    _mirrorLineFigure = new SegmentFigure(0, 0, 0, 0);

                _mirrorLineFigure.X1 = point.X;
                _mirrorLineFigure.Y1 = point.Y;
                _mirrorLineFigure.X2 = point.X;
                _mirrorLineFigure.Y2 = point.Y;
            }

            // second click
            if (_clickCounter > 0)
            {
                _mirrorLineFigure.X2 = point.X;
                _mirrorLineFigure.Y2 = point.Y;

                if (null != _popup)
                {
                    _popup.DestroyPopup();
                    _popup = null;
                }

                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // The snap check runs before GetPoint, so the snap point GetPoint reads belongs to
            // this position.
            _snapController.Check(e.Location);

            _movePoint = this.GetPoint(e.Location);

            // At counter 0 the line's end follows the cursor like a rubber band.
            if (_clickCounter == 0)
            {
                if (null != _mirrorLineFigure)
                {
                    _mirrorLineFigure.X2 = _movePoint.X;
                    _mirrorLineFigure.Y2 = _movePoint.Y;
                }
            }

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            // draw mirror line
            if (null != _mirrorLineFigure)
                _mirrorLineFigure.HighlightDraw(graphics, CadView, _drawPen, null);

            // draw mouse pointer
            this.DrawSnapPoint(graphics, _movePoint);
            this.DrawCrossHair(graphics, _movePoint);

            // Runs on every repaint, so the popup keeps tracking the line's start as the view
            // changes.
            this.ShowMirrorPopup();
        }

        private void ShowMirrorPopup()
        {
            // 거울줄을 입력한 후, 최초 동작 상태 일 때 보인다.
            if (0 != _clickCounter || SelectionType.None == _selType || _popupDismissed)
                return;

            ZenbeNex.CadControl cad = _design.Presentor as ZenbeNex.CadControl;

            if (null == cad)
                return;

            // Created once and hosted in the CadControl's own controls.
            if (null == _popup)
            {
                _popup = new PnlMirrorLinePopup(_design, _selType);
                cad.Controls.Add(_popup);
            }

            // location ..
            if (null == _mirrorLineFigure)
                return;

            int x = (int)CadView.XPositionToPixel(_mirrorLineFigure.X1);
            int y = (int)CadView.YPositionToPixel(_mirrorLineFigure.Y1);

            // Placed 20 pixels to the right of the line's start: a start at pixel (300,120) puts
            // it at (320,120).
            _popup.Location = new System.Drawing.Point(x + 20, y);
        }

        /// <summary>
        /// point into the space.
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <returns></returns>
        private PointD GetPoint(System.Drawing.Point mouseLocation)
        {
            double x = CadView.XPixelToPosition(mouseLocation.X);
            double y = CadView.YPixelToPosition(mouseLocation.Y);

            bool ctrlDown = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;

            // symbol, track 들은 ctrl 레일 상태 일 때 mousemove
            // snap position 혹은 grid position 을 얻는다.

            if (!(!ctrlDown && _selType != SelectionType.Mixed) || _selType == SelectionType.OnlyGrid)
            {
                x = GeometryUtil.SnapToGrid(x, Grid);
                y = GeometryUtil.SnapToGrid(y, Grid);
            }

            // 선택된 것이 없으면 snap.
            if (_selType == SelectionType.None && _snapController.ExistSnapPoint)
            {
                x = _snapController.SnapPointX;
                y = _snapController.SnapPointY;
            }

            return new PointD(x, y);
        }
    }
}
