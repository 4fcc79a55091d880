using GuiLabs.Undo;
using ZenbeNex.View;

namespace ZenbeNex.Command
{
  /// <summary>
  /// Action 클래스로부터 아이템의 추가 제거에 대한 처리를 수행한다.
  /// </summary>
  public class RemoveVisibleFigureAction : AbstractAction
  {
    /// <summary>
    /// Cad뷰에서 그림을 제거하고 추가하기위한 함수를 호출하는데 사용하는 변수 명칭이다.
    /// </summary>
    private readonly IView m_cadView;
    private readonly IFigure m_figure;
    /// <summary>
    /// 'RemoveVisibleFigureAction' 클래스로부터 'RemoveVisibleFigureAction' class 객체를 생성할 때 호출된다.
    /// </summary>
    /// <param name="cadView">Cad뷰에서 도형 그림을 추가하고 제거하용하기 위한 처리를 수행하는 함수를 호출하는데 사용하는 변수</param>
    /// <param name="figure">상태에 대하여 저장하고 있는 도형 Item</param>
    public RemoveVisibleFigureAction(IView cadView, IFigure figure)
    {
      m_cadView = cadView;
      m_figure = figure;
      // The action name is set to this string, even though execution removes the figure.
      Name = "AddVisibleFigureAction";
    }

    /// <summary>
    /// 'RemoveVisibleFigureAction' 클래스로부터 상태에 대한 그림을 제거에 대한 처리를 수행한다. 
    /// </summary>
    protected override void ExecuteCore()
    {
      // Executing hides the figure and undoing shows it again, both with the same second argument
      // of 0.
      m_cadView.RemoveVisibleFigure(m_figure, 0);
    }

    /// <summary>
    /// 'RemoveVisibleFigureAction' 클래스로부터 상태에 대한 그림을 추가에 대한 처리를 수행한다.
    /// </summary>
    protected override void UnExecuteCore()
    {
      m_cadView.AddVisibleFigure(m_figure, 0);
    }
  }
}
