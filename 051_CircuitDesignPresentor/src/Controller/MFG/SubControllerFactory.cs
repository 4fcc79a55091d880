/*
 * Creates figure controllers and caches them by figure UniqueName, choosing the controller type
 * from the figure's category and tag. Create returns the cached controller when one exists, so
 * later calls for the same name get the same instance until RemoveControllerInCache or Clear drops
 * it. Category -1000 with tag "CircuitReference" gets a SubAnnotationController, categories -8000
 * (except tag "Joint") and -6999 get a SubConnectorController, and every other figure gets a
 * NullFigureController.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Diagnostics;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class SubControllerFactory : IFigureControllerFactory
    {
        private readonly ICircuitDesign _design;
        private IFigureContainer _ctner;
        /// <summary>
        /// Public cache keyed by figure UniqueName; Create is the only method here that adds to it.
        /// </summary>
        public readonly IDictionary<string, IFigureController> _controllers;

        public SubControllerFactory(ICircuitDesign design)
        {
            _design = design;
            _controllers = new Dictionary<string, IFigureController>();
        }

        public IFigureController Create(ZenbeNex.IFigure figure)
        {
            // A cached controller is returned as it is, even if the figure's category or tag has
            // changed since it was created.
            if (_controllers.ContainsKey(figure.UniqueName))
            {
                return _controllers[figure.UniqueName];
            }

            IFigureController retCtrller = GetFigureController(figure);
            Debug.Assert(retCtrller != null);
            if (retCtrller == null) return null;
            _controllers.Add(figure.UniqueName, retCtrller);

            return retCtrller;
        }

        /// <summary>
        /// 移除快取中的Controller
        /// </summary>
        public bool RemoveControllerInCache(string figureId)
        {
            // Returns false when no controller is cached under that id, so calling it twice is
            // harmless.
            if (_controllers.ContainsKey(figureId))
            {
                _controllers.Remove(figureId);
                return true;
            }
            return false;
        }

        public IFigureContainer FigureContainer
        {
            set
            {
                _ctner = value;
            }
        }

        public void Clear()
        {
            _controllers.Clear(); ;
        }

        private IFigureController GetFigureController(IFigure figure)
        {
            var category = figure.Category;
            // A null tag is treated as empty text, so the string comparisons below never see null.
            string tag = figure.Tag == null ? "" : figure.Tag.ToString();
            var view = _design.Presentor.View;
            var fc = _design.Presentor.FigureContainer;
            var selService = _design.Presentor.SelectionService;

            if ((category == -1000 && tag == "CircuitReference"))
                return new SubAnnotationController(_design, figure);
            // Figures of category -8000 tagged "Joint" fall through to the null controller.
            if (category == -8000 && tag != "Joint")
                return new SubConnectorController(_design, figure); //Mfg Connector

            if (category == -6999)
                return new SubConnectorController(_design, figure); //Mfg Connector

            return new NullFigureController(view, fc, selService, figure);
        }
    }
}
