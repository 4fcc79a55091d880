/*
 * Interactive tool for picking a two-point mirror line in the CAD view. The selection type is
 * captured once at construction and then governs how points snap and whether the option popup
 * appears. The first left click pins both ends to one snapped point. Mouse moves then drag the
 * second end, and the next click fixes it, closes the popup, re-renders and returns the view to
 * selection mode. Redraw paints the line, snap marker and crosshair, and keeps the popup beside
 * the line's start while the first point is active. Escape closes the popup for good.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Gui.Etc;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Edit
{
    public class CircuitMirrorLineTool : CreateHarnessTool, IController
    {
        private SegmentFigure _mirrorLineFigure;
        private PointD _movePoint = PointD.Empty;
        private SelectionType _selType;
        private List<NoteGraphics> _ngs;
        private PnlMirrorLinePopup _popup;
        /// <summary>
        /// Set only by Escape and never cleared here, so once dismissed the popup does not reappear
        /// for this tool instance.
        /// </summary>
        private bool _popupDismissed;

        public CircuitMirrorLineTool(ICircuitDesign design)
            : base(design)
        {
            _selType = EditHelper.GetSelectionType(design.Presentor.SelectionService.SelectionFigures.Values);
            if (design.Project != null)
                _ngs = NoteCreator.Mirror(design.Project.Setting);
        }

        #region IController 멤버

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (_popup == null) return;
                _popup.DestroyPopup();
                _popup = null;
                _popupDismissed = true;
            }
        }
        
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The counter is raised before it is tested. A value of 0 here means this click places
            // the first point, and any larger value finishes the line.
            IncreaseClickCounter();

            PointD snapPoint = GetPoint(e.Location);
            if (_clickCounter == 0)
            {
                if (_mirrorLineFigure == null)
                    _mirrorLineFigure = new SegmentFigure(0, 0, 0, 0);

                _mirrorLineFigure.X1 = snapPoint.X;
                _mirrorLineFigure.Y1 = snapPoint.Y;
                _mirrorLineFigure.X2 = snapPoint.X;
                _mirrorLineFigure.Y2 = snapPoint.Y;
            }

            if (_clickCounter > 0)
            {
                _mirrorLineFigure.X2 = snapPoint.X;
                _mirrorLineFigure.Y2 = snapPoint.Y;

                if (_popup != null)
                {
                    _popup.DestroyPopup();
                    _popup = null;
                }

                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            _snapController.Check(e.Location);
            _movePoint = GetPoint(e.Location);

            // Only the second end follows the mouse, and only while the first point is the active
            // one.
            if (_clickCounter == 0 && _mirrorLineFigure != null)
            {
                _mirrorLineFigure.X2 = _movePoint.X;
                _mirrorLineFigure.Y2 = _movePoint.Y;
            }
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            if (_mirrorLineFigure != null)
                _mirrorLineFigure.HighlightDraw(graphics, CadView, _drawPen, null);

            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);

            // Called from every redraw, so the popup's position follows the line start as the view
            // repaints.
            ShowMirrorPopup();
        }

        private void ShowMirrorPopup()
        {
            // No popup once the line is finished, when nothing is selected, or after Escape closed it.
            if (_clickCounter != 0 || _selType == SelectionType.None || _popupDismissed)
                return;

            CadControl cad = _design.Presentor as CadControl;
            if (cad == null) return;

            // The popup is created and added to the CAD control once, even before the line exists;
            // it is positioned only once a line start is known.
            if (_popup == null)
            {
                _popup = new PnlMirrorLinePopup(_design, _selType);
                cad.Controls.Add(_popup);
            }

            if (_mirrorLineFigure == null) return;

            int mx = (int)CadView.XPositionToPixel(_mirrorLineFigure.X1);
            int my = (int)CadView.YPositionToPixel(_mirrorLineFigure.Y1);
            // Placed 20 pixels right of the line start: a start at pixel (100, 50) puts the popup
            // at (120, 50).
            _popup.Location = new Point(mx + 20, my);
        }

        #endregion

        private PointD GetPoint(Point mouseLocation)
        {
            double x = CadView.XPixelToPosition(mouseLocation.X);
            double y = CadView.YPixelToPosition(mouseLocation.Y);

            var isControlKeyDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);

            // Grid snapping applies when Ctrl is held or the selection is mixed or grid-only.
            if (isControlKeyDown || _selType == SelectionType.Mixed || _selType == SelectionType.OnlyGrid)
            {
                x = GeometryUtil.SnapToGrid(x, Grid);
                y = GeometryUtil.SnapToGrid(y, Grid);
            }

            // With nothing selected, an available object snap point replaces the position,
            // overriding any grid snap applied just above.
            if (_selType == SelectionType.None && _snapController.ExistSnapPoint)
            {
                x = _snapController.SnapPointX;
                y = _snapController.SnapPointY;
            }

            return new PointD(x, y);
        }
    }
}
