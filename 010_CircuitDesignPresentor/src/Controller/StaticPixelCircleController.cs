/*
 * A controller for a PixelCircleFigure with a single center grip of size 12. On mouse down it
 * places the grip at the figure's center and decides between dragging the center, when the press
 * lands on the grip, and moving the whole body, when the press hits the figure. Mouse moves apply
 * the change to the ghost figure only, and mouse up hands it to the base class through
 * AddFreeAction. Update re-reads both figures after they are replaced.
 */
using System;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Cache;
using ZenbeNex.Controller;
using ZenbeNex.CoreObj;
using ZenbeNex.View;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Controller {
  public class StaticPixelCircleController : BaseCircuitController {
    private PixelCircleFigure _pcfO;
    private PixelCircleFigure _pcfG;
    private IGripPoint _centerGrip;

    public StaticPixelCircleController(ICircuitDesign design, IFigure figure) : base(design, figure) {
      // The `as` casts yield null when the figures are not PixelCircleFigure instances.
      _pcfO = _figure as PixelCircleFigure;
      _pcfG = _ghostFigure as PixelCircleFigure;
      var rColor = DrawUtil.ReverseColor(_view);
      _centerGrip = new CircleGripPoint(12f, (int)CircleControlCategory.Center, rColor, GraphicsStyle.CircleGripColor);
    }

    /// <summary>
    /// Key presses are ignored by this controller.
    /// </summary>
    public override void OnKeyDown(KeyEventArgs e) {
    }

    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo) {
      Initialize();
      // The grip is moved to the current center before hit testing, so the test uses where the
      // circle is now.
      SetGripLocation();
      if (_centerGrip.Contains(_view.ViewHandler, e.X, e.Y)) SizeCatagory = _centerGrip.TagIndex;
      // The grip hit is checked first, so a press on the grip resizes rather than moves, even when
      // it also lands on the figure.
      if (IsNotSizeControlling) {
        if (HitTest(e.X, e.Y)) CanBodyMove = true;
      }
    }

    public override void OnMouseMove(MouseEventArgs e) {
      if (CanBodyMove) {
        _pcfG.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
      } else {
        var cat = (CircleControlCategory)SizeCatagory;
        if (cat == CircleControlCategory.Center) {
          // These are absolute logical positions converted from the pointer's pixels, not deltas,
          // so the ghost center jumps to follow the pointer.
          var offsetX = _view.ViewHandler.XPixelToPosition(e.X);
          var offsetY = _view.ViewHandler.YPixelToPosition(e.Y);
          _pcfG.CenterX = offsetX;
          _pcfG.CenterY = offsetY;
        }
      }
    }

    public override void OnMouseUp(MouseEventArgs e) {
      AddFreeAction();
    }

    public override void Update() {
      _pcfO = _figure as PixelCircleFigure;
      _pcfG = _ghostFigure as PixelCircleFigure;
      SetGripLocation();
    }

    /// <summary>
    /// The grip is drawn at the original figure's center, while the ghost outline is drawn only
    /// while a drag is in progress.
    /// </summary>
    public override void Redraw(System.Drawing.Graphics graphics) {
      _centerGrip.Draw(graphics, _view.ViewHandler);
      if (IsControllingTriggered) _pcfG.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
    }

    private void SetGripLocation() {
      _centerGrip.CenterPointX = _pcfO.CenterX;
      _centerGrip.CenterPointY = _pcfO.CenterY;
    }
  }
}
