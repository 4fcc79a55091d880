using System.Collections.Generic;
using System.Diagnostics;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.CreateStrategy; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
// using WiringSystem.Define; (no file declares this namespace)

namespace CircuitDesignPresentor.Controller
{
  /// <summary>
  /// 읽기~전용모드
  /// 커멘드 관련 없음
  /// 도형-컨트롤러를 만들어주는 팩토리
  /// 도형 타입에 따른 도형 컨트롤러를 생성해준다.
  /// 생성되는 컨트롤러는 캐쉬(m_dicFigureController)에 저장되며, 다음에 생성할 때는 캐쉬된 객체를 리턴해준다.
  /// </summary>
  public class ReadOnlyControllerFactory : IFigureControllerFactory
  {
    #region Variable

    private readonly ICircuitDesign m_design;                 // 설계 문서

    // 도형-컨트롤러 캐쉬
    private IFigureContainer m_figureContainer;               // 화면에 보여지는 도형 컨테이너

    /// <summary>
    /// Cache keyed by figure UniqueName. At most one controller is kept per figure.
    /// </summary>
    private readonly IDictionary<string, IFigureController> m_dicFigureController;  // 도형 컨트롤러 사전
    private readonly IDictionary<int, int> m_dicAnnotationControllerCatg;          // 주석 단축키 관련

    #endregion

    public ReadOnlyControllerFactory(ICircuitDesign design)
    {
      m_design = design;
      m_dicFigureController = new Dictionary<string, IFigureController>();
      m_dicAnnotationControllerCatg = new Dictionary<int, int>();

      // 단축키를 이용할 수 있는 AnnotationText인 경우만 추가 (주석 단축키)
      m_dicAnnotationControllerCatg.Add((int)ExtendFigureCategory.CategoryFigure, 0);
    }

    #region IFigureControllerFactory members

    /// <summary>
    /// 도형에 대해 해당 컨트롤러를 만들어준다. => 타입에 따라 캐쉬나 컨트롤러 새로 생성.
    /// 모델이 생성되면서, 모델에 포함된 각 도형에 대해 해당 도형의 컨트롤러를 생성하라는 요청한다.
    /// 컨트롤러는 캐쉬가 되므로, 모델 생성시에만 이 함수가 호출되고
    /// 디자인이 변경될 때에는, 변경된 해당 컨트롤러에 대해서만 컨트롤러가 다시 생성된다.
    /// </summary>
    /// <param name="figure">도형</param>
    /// <returns>컨트롤러</returns>
    public IFigureController Create(IFigure figure)
    {
      IFigureController controller;

      var figureId = figure.UniqueName;

      // 캐쉬에 이전에 생성된 컨트롤러가 Figure 에 대해 존재하면, 캐쉬에 있는 controller를 초기화하여 재사용한다.
      if (m_dicFigureController.ContainsKey(figureId))
      {
        // A cached controller is re-initialized on every request, which drops its earlier state.
        // Pen styles are applied again after Initialize.
        var existcontroller = m_dicFigureController[figureId];
        existcontroller.Initialize();
        SetControllerPenStyles(existcontroller);

        return m_dicFigureController[figureId];
      }

      controller = GetFigureController(figure);

      Debug.Assert(controller != null);
      // Pen resources are set after Initialize, which the comment says assigns the pens, so the
      // settings are not overwritten.
      controller.Initialize();    // 컨트롤러를 초기화한다. (펜 초기화 및 할당)
      
      // 컨트롤러의 펜 설정(펜 스타일 전환)
      SetControllerPenStyles(controller);

      // Create checks the key first, so this Add never hits a duplicate.
      m_dicFigureController.Add(figure.UniqueName, controller);    // 캐쉬에 저장한후
      return controller;                             // 컨트롤러를 리턴한다.
    }

    /// <summary>
    /// After removal, the next Create builds a fresh controller and applies pen styles again.
    /// </summary>
    public bool RemoveControllerInCache(string figureId)
    {
      if (m_dicFigureController.ContainsKey(figureId))
      {
        m_dicFigureController.Remove(figureId);
        return true;
      }
      else
        return false;
    }

    public IFigureContainer FigureContainer
    {
      set { m_figureContainer = value; }
    }

    /// <summary>
    /// Empties only the controller cache; the figure container is left as set.
    /// </summary>
    public void Clear()
    {
      m_dicFigureController.Clear();
    }

    #endregion

    #region Method Functions

    /// <summary>
    /// 전환하고자 하는 펜 스타일의 컨트롤러를 선택적으로 가져와 설정한다.
    /// </summary>
    /// <param name="c"></param>
    void SetControllerPenStyles(IFigureController c)
    {
      // Without a design, project or setting, the controller keeps the pens from Initialize. Only
      // BaseCircuitController subclasses get pen resources.
      if (c == null || m_design == null)
        return;

      // 출력을 위한 편집-펜 스타일을 설정한다.
      if (m_design.Project != null)
      {
        if (m_design.Project.Setting != null)
        {
          var btC = c as BaseCircuitController;
          if (btC != null)
            btC.SetPenResouces(m_design.Project.Setting);
        }
      }
    }

    /// <summary>
    /// 도형에 대한 컨트롤러를 리턴한다.
    /// </summary>
    /// <param name="figure">도형</param>
    /// <returns>컨트롤러</returns>
    IFigureController GetFigureController(IFigure figure)
    {
      if (m_dicFigureController.ContainsKey(figure.UniqueName))
        return m_dicFigureController[figure.UniqueName];

      var figureCatg = figure.Category;

      //도형의 타입에 따른 도형 컨트롤러 생성
      // Connectors (3000), the plug and jack sides (3002, 3003), label texts (-1000) and table
      // figures are the categories shown boxed.
      // Stransport, Htransport, Connector
      if (figureCatg == MfgConstant.CT_PER ||
          figureCatg == MfgConstant.CT_PLUG ||
          figureCatg == MfgConstant.CT_JK ||
          figureCatg == (int)ExtendFigureCategory.CategoryFigure ||
          figureCatg == (int)FigureCategory.Table)   // 연결제원표
      {
        // These categories are shown with a box around the fit box. Every other category gets an
        // outline highlight.
        return new ReadOnlyShowBoxController(m_design, figure);
      }

      return new ReadOnlyDefaultController(m_design, figure);
    }

    #endregion
  }
}
