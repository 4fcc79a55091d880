using CircuitDesignPackage.Document;
using ZenbeNex;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Controller
{
  /// <summary>
  /// Read-only like ReadOnlyDefaultController, but draws a box around FitBox. Update is not
  /// overridden, so the base behavior applies.
  /// </summary>
  public class ReadOnlyShowBoxController : BaseCircuitController
  {
    // 생성자
    public ReadOnlyShowBoxController(ICircuitDesign design, IFigure figure) : base(design, figure) { }

    // 컨트롤러 초기화
    public override void Initialize() { base.Initialize(); }

    // 부속품에 대한 컨트롤러 관계 설정
    public override void SetRelationControllers() { }

    // 키보드 이벤트 핸들러
    public override void OnKeyDown(KeyEventArgs e) { }

    // 마우스 다운 이벤트 핸들러
    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo) { }

    // 마우스 움직임 핸들러
    public override void OnMouseMove(MouseEventArgs e) { }

    // 마우스 업 핸들러
    public override void OnMouseUp(MouseEventArgs e) { }

    // 다시 그리기.
    public override void Redraw(Graphics graphics) { DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, _figure.FitBox); }
  }
}
