/*
 * Supplies read-only controllers for figures and caches them by figure UniqueName, so asking again
 * for the same name returns the same controller after a fresh Initialize call. A new controller is
 * chosen by figure category, initialized, given pen resources from the project setting and then
 * cached; a cached controller skips the pen step. RemoveControllerInCache and Clear drop entries,
 * so the next Create for those names builds new controllers.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Controller
{
    public class ReadOnlyControllerFactory : IFigureControllerFactory
    {
        private readonly ICircuitDesign m_design;
        private IFigureContainer m_figureContainer;

        private readonly IDictionary<string, IFigureController> m_dicFigureController;

        private readonly IDictionary<int, int> m_dicAnnotationControllerCatg;

        public ReadOnlyControllerFactory(ICircuitDesign design)
        {
            m_design = design;
            m_dicFigureController = new Dictionary<string, IFigureController>();
            m_dicAnnotationControllerCatg = new Dictionary<int, int>();
            // The map starts with one entry, tying the ShowBox category to the Unknown layer
            // category.
            m_dicAnnotationControllerCatg.Add((int)CircuitDesignPackage.Category.ShowBox, (int)CircuitDesignPackage.CircuitLayerCategory.Unknown);
        }

        public IFigureController Create(IFigure figure)
        {
            // The lookup key is UniqueName alone, so two figures that share a name also share one
            // controller.
            if (m_dicFigureController.ContainsKey(figure.UniqueName))
            {
                IFigureController ifc = m_dicFigureController[figure.UniqueName];
                ifc.Initialize();

                return m_dicFigureController[figure.UniqueName];
            }

            IFigureController controller = GetFigureController(figure);
            System.Diagnostics.Debug.Assert(controller != null);
            controller.Initialize();

            SetControllerPenStyles(controller);

            // Dictionary.Add throws on a duplicate key, but the lookup at the top of Create has
            // already ruled this name out.
            m_dicFigureController.Add(figure.UniqueName, controller);

            return controller;
        }
        /// <summary>
        /// Returns true only when an entry for figureId existed and was removed; false leaves the
        /// cache unchanged.
        /// </summary>
        public bool RemoveControllerInCache(string figureId)
        {
            if (m_dicFigureController.ContainsKey(figureId))
            {
                m_dicFigureController.Remove(figureId);

                return true;
            }
            return false;
        }
        public IFigureContainer FigureContainer
        {
            set { m_figureContainer = value; }
        }

        public void Clear()
        {
            m_dicFigureController.Clear();
        }

        /// <summary>
        /// Pens are applied only when the controller is a BaseCircuitController and the design, its
        /// project and the project setting are all present; otherwise the controller is left
        /// untouched.
        /// </summary>
        private void SetControllerPenStyles(IFigureController c)
        {
            if (c == null || m_design == null)
                return;
            if (m_design.Project != null)
                if (m_design.Project.Setting != null)
                {
                    BaseCircuitController bcc = c as BaseCircuitController;
                    if (bcc != null)
                        bcc.SetPenResouces(m_design.Project.Setting);
                }
        }

        private IFigureController GetFigureController(IFigure figure)
        {
            if (m_dicFigureController.ContainsKey(figure.UniqueName))
                return m_dicFigureController[figure.UniqueName];

            CircuitDesignPackage.Category cat = (CircuitDesignPackage.Category)figure.Category;
            ZenbeNex.View.IView v = m_design.Presentor.View;
            IFigureContainer container = m_design.Presentor.FigureContainer;
            ISelectionService ss = m_design.Presentor.SelectionService;
            
            // These five categories get the show-box controller; every other category, including
            // any value cast from figure.Category that matches none of them, gets the default
            // controller.
            if (cat == CircuitDesignPackage.Category.Harness ||
                cat == CircuitDesignPackage.Category.WhtBundleSegment ||
                cat == CircuitDesignPackage.Category.WhtSegment ||
                cat == CircuitDesignPackage.Category.ShowBox ||
                cat == CircuitDesignPackage.Category.ConnectorBundle)
            {
                return new ReadOnlyShowBoxController(m_design, figure);
            }
            else
            {
                return new ReadOnlyDefaultController(m_design, figure);
            }
        }
    }
}
