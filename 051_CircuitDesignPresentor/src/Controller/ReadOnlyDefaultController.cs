using CircuitDesignPackage.Document;
using ZenbeNex;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Controller
{
  /// <summary>
  /// Read-only controller: every input handler is empty and Update does nothing, so the figure is
  /// only highlighted, never moved or edited.
  /// </summary>
  public class ReadOnlyDefaultController : BaseCircuitController
  {
    // 생성자
    public ReadOnlyDefaultController(ICircuitDesign design, IFigure figure)
        : base(design, figure) { }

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
    public override void Redraw(Graphics graphics) { _figure.HighlightDraw(graphics, CadView, _selectPen, null); }

    // Figure 갱신
    public override void Update() { }
  }
}
