/*
 * Lets a pixel circle be moved whole or re-centred on the cursor through a single centre grip.
 * Mouse down initializes and places the grip on the original figure's centre. It checks the grip
 * before the body, so a grip hit selects centre control. Mouse move then changes only the ghost
 * circle, and mouse up commits it with AddFreeAction. Update re-reads both circle casts and the
 * grip position after the figures change.
 */
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Controller
{
  public class StaticPixelCircleController : BaseCircuitController
  {
    // 도형들과 컨트롤 손잡이
    PixelCircleFigure _pcfO;
    PixelCircleFigure _pcfG;

    IGripPoint _centerGrip;

    public StaticPixelCircleController(ICircuitDesign design, IFigure figure)
      : base(design, figure)
    {
      // 타입에 따라 도형의 도메인을 클래스에 연결~!
      _pcfO = _figure as PixelCircleFigure;
      _pcfG = _ghostFigure as PixelCircleFigure;

      // 몸체 중심 입력 손잡이 생성
      var colorFore = DrawUtil.ReverseColor(_view);
      // The grip's tag index is the Center category, which OnMouseDown copies into SizeCatagory
      // when the grip is hit.
      _centerGrip = new CircleGripPoint(12f,
                                       (int)CircleControlCategory.Center,
                                       colorFore,
                                       GraphicsStyle.CircleGripColor);
    }

    public override void OnKeyDown(KeyEventArgs e) { }

    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
    {
      Initialize();
      SetGripLocation();

      // center 그립점 이미 만들어져 있음.
      if (_centerGrip.Contains(_view.ViewHandler, e.X, e.Y))
        SizeCatagory = _centerGrip.TagIndex;

      if (IsNotSizeControlling)
      {
        // 몸체가 히트된 경우..
        if (HitTest(e.X, e.Y))
        {
          CanBodyMove = true;
        }
      }
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
      // Body moves apply the one-tick logical offset without grid snapping. Centre control instead
      // sets the ghost centre directly from the cursor, converted to logical coordinates, so a
      // grip drag ends exactly under the pointer.
      if (CanBodyMove)
      {
        // 몸체 이동.
        _pcfG.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
      }
      else // 도형의 중심만 이동.
      {
        var control = (CircleControlCategory)SizeCatagory;

        if (control == CircleControlCategory.Center)
        {
          double logicalX = _view.ViewHandler.XPixelToPosition(e.X);
          double logicalY = _view.ViewHandler.YPixelToPosition(e.Y);

          _pcfG.CenterX = logicalX;
          _pcfG.CenterY = logicalY;
        }
      }
    }

    public override void OnMouseUp(MouseEventArgs e) { AddFreeAction(); }

    public override void Update()
    {
      _pcfO = _figure as PixelCircleFigure;
      _pcfG = _ghostFigure as PixelCircleFigure;
      SetGripLocation();
    }

    public override void Redraw(Graphics graphics)
    {
      _centerGrip.Draw(graphics, _view.ViewHandler);

      if (IsControllingTriggered)
        _pcfG.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
    }

    void SetGripLocation()
    {
      // The grip reads the original figure, not the ghost, so it stays on the committed centre
      // during a drag.
      _centerGrip.CenterPointX = _pcfO.CenterX;
      _centerGrip.CenterPointY = _pcfO.CenterY;
    }
  }
}
