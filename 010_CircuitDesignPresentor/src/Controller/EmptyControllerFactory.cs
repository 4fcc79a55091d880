/*
 * A controller factory that caches one controller per figure UniqueName and hands out
 * NullFigureController instances. Create reuses a cached controller when one exists and otherwise
 * builds a new one from the CadControl's view, figure container and selection service. Either way
 * the controller is initialized before it is returned, and new controllers are cached. The cache
 * can be emptied for one id with RemoveControllerInCache, or entirely with Clear.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Snap;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)

namespace CircuitDesignPresentor.Controller {
  public class EmptyControllerFactory : IFigureControllerFactory {
    private readonly CadControl m_Cad;
    private IFigureContainer m_figureContainer;
    private readonly IDictionary<string, IFigureController> m_dicFigureController;
    private readonly IDictionary<int, int> m_dicAnnotationControllerCatg;

    public EmptyControllerFactory(CadControl cad) {
      m_Cad = cad;
      m_dicFigureController = new Dictionary<string, IFigureController>();
      m_dicAnnotationControllerCatg = new Dictionary<int, int>();
      m_dicAnnotationControllerCatg.Add(-1000, 0);
    }

    #region IFigureControllerFactory Members

    /// <summary>
    /// Initialize runs on every call, including cache hits, so calling Create twice for the same
    /// figure returns the same instance, reinitialized both times.
    /// </summary>
    public IFigureController Create(IFigure figure) {
      if (m_dicFigureController.ContainsKey(figure.UniqueName)) {
        var controller = m_dicFigureController[figure.UniqueName];
        controller.Initialize();
        return m_dicFigureController[figure.UniqueName];
      } else {
        var ret = GetFigureController(figure);
        // Debug.Assert only checks in debug builds, and a null result would then fail at
        // Initialize.
        System.Diagnostics.Debug.Assert(ret != null);
        ret.Initialize();
        m_dicFigureController.Add(figure.UniqueName, ret);
        return ret;
      }
    }

    /// <summary>
    /// Returns false when no controller is cached under figureId, and true after removing one.
    /// </summary>
    public bool RemoveControllerInCache(string figureId) {
      if (m_dicFigureController.ContainsKey(figureId)) {
        m_dicFigureController.Remove(figureId);
        return true;
      } else return false;
    }

    public IFigureContainer FigureContainer {
      set {
        m_figureContainer = value;
      }
    }

    public void Clear() {
      m_dicFigureController.Clear();
    }

    private IFigureController GetFigureController(IFigure figure) {
      var view = m_Cad.View;
      var container = m_Cad.FigureContainer;
      var selection = m_Cad.SelectionService;
      return new NullFigureController(view, container, selection, figure);
    }
    #endregion
  }
}
