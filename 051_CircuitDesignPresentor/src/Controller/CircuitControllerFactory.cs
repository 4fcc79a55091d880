/*
 * Maps each figure to a controller by its integer category, and keeps one controller per figure
 * unique name. Create looks the name up in a cache. On a miss it asks GetFigureController, which
 * first tries GetPrimitiveController for drawing primitives and tagged annotations, then a switch
 * over circuit entity categories that ends in a default controller. Every controller that Create
 * returns is initialized; if it derives from BaseCircuitController it also gets pens from the
 * design's project settings. RemoveControllerInCache and Clear drop cached entries, so the next
 * Create builds a fresh controller.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using System;
using CommPackage;
using AccessConfigService;
using System.Collections.Generic;
using System.Diagnostics;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Controller.NET;

using CircuitDesignPresentor.Controller.Symbol;
using CircuitDesignPresentor.Controller.MFG;
namespace CircuitDesignPresentor.Controller
{
    public class CircuitControllerFactory : IFigureControllerFactory
    {
        /// <summary>
        /// Design passed to every circuit controller. Its Presentor is handed to the primitive
        /// figure controllers, and its Project supplies the pen settings.
        /// </summary>
        private readonly ICircuitDesign _diagram;
        private IFigureContainer _ctner;
        /// <summary>
        /// Cache keyed by figure UniqueName, so two figures with the same name share one
        /// controller.
        /// </summary>
        private readonly IDictionary<string, IFigureController> _controllers;

        public CircuitControllerFactory(ICircuitDesign design)
        {
            _diagram = design;
            _controllers = new Dictionary<string, IFigureController>();
        }

        /// <summary>
        /// A cached controller is reused as it is, but Initialize and the pen styles run again on
        /// every call. Per-interaction state in the controller is therefore reset each time it is
        /// fetched.
        /// </summary>
        public IFigureController Create(IFigure f)
        {
            IFigureController c = null;

            if (_controllers.ContainsKey(f.UniqueName))
            {
                c = _controllers[f.UniqueName];
            }
            else
            {
                c = GetFigureController(f);

                // A null result is not cached, so a later Create for the same figure runs the
                // lookup again.
                if(c != null) _controllers.Add(f.UniqueName, c);
            }

            Debug.Assert(c != null);
            if (c == null) return null;

            c.Initialize();
            SetControllerPenStyles(c);
            return c;
        }

        /// <summary>
        /// Returns true only when an entry for figureId existed and was removed; an unknown id
        /// leaves the cache unchanged.
        /// </summary>
        public bool RemoveControllerInCache(string figureId)
        {
            if (_controllers.ContainsKey(figureId))
            {
                _controllers.Remove(figureId);
                return true;
            }
          
            return false;
        }

        public IFigureContainer FigureContainer
        {
            set { _ctner = value; }
        }

        public void Clear()
        {
            _controllers.Clear();
        }

        /// <summary>
        /// Only controllers deriving from BaseCircuitController get pens; any other controller
        /// comes back untouched, and with no design nothing happens.
        /// </summary>
        private void SetControllerPenStyles(IFigureController c)
        {
            if (c == null || _diagram == null) return;

            var cc = c as BaseCircuitController;

            if (cc != null)
            {
                // Without a project the controller still gets a call, with null settings, rather
                // than being skipped.
                if(_diagram.Project == null) cc.SetPenResouces(null);
                else cc.SetPenResouces(_diagram.Project.Setting);
            }
        }

        /// <summary>
        /// Any category that GetPrimitiveController matches is decided there and never reaches this
        /// switch, so a case added here for such a category has no effect.
        /// </summary>
        private IFigureController GetFigureController(IFigure f)
        {
            int catg = f.Category;
            var presentor = _diagram.Presentor;

            IFigureController c = GetPrimitiveController(f, catg);
            if (c != null) return c;

            switch (catg)
            {
                //Annotations
                case (-9996):
                case (-9991):
                case (-9990):
                case (-9989):
                case (-9988):
                case (-9987):
                case (-9000):
                case (-8999):
                case (-8998):
                case (-8997):
                case (-8995):
                case (-8993):
                case (-8000):
                case (-7999):
                case (-7998):
                case (-7997):
                case (-7996):
                case (-7995):
                case (-7994):
                case (-7993):
                case (800):
                    // These categories always get the MFG object controller, whatever module is
                    // active, unlike the categories in GetPrimitiveController that branch on the
                    // module.
                    return new MFGObjectController(_diagram, f);

                
                case ((int)EntityType.MFG_NODE):
                    return new MFGNodeController(_diagram, f);

                case ((int)EntityType.MFG_LINE):
                    return new MFGMultiSegmentController(_diagram, f);

                case ((int)EntityType.MFG_SEGMENT):
                    {
                        // The segment controller is built only for SegmentFigure instances; any
                        // other figure in this category gets null, which Create returns without
                        // caching.
                        if (f is SegmentFigure) return new MFGSegmentController(_diagram, f);
                        return null;
                    }

                    //Symbol
                case ((int)EntityType.SYMBOL):
                    return new FollowSymbolController(_diagram, f);

                case ((int)EntityType.SCHM_SYMBOL):
                    return new SymbolController(_diagram, f);

                case ((int)EntityType.SCHM_SYMBOL_HOLE):
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolHoleController(_diagram, f);

                case ((int)EntityType.SCHM_SYMBOL_HOLE_NUMBER):
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolHoleNumberController(_diagram, f);

                case ((int)EntityType.SCHM_SYMBOL_PIN):
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolPinController(_diagram, f);

                case ((int)EntityType.SCHM_SYMBOL_ATTR):
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolAttributeController(_diagram, f);

                    //Device
                case (1000):        //pin
                    return new PinController(_diagram, f);

                case (2000):
                case (2001):        //device
                    return new DeviceController(_diagram, f);

                    //NET
                case ((int)EntityType.CONNECTOR):        //Connector
                    return new ConnectorController(_diagram, f);

                case ((int)EntityType.NET_CONNECTOR):      //Diagram Net connector

                    return new NetController(_diagram, f);

                case ((int)EntityType.CONDUCTOR):            //wire
                    return new WireController(_diagram, f);

                case ((int)EntityType.SPLICE):           //splice
                    return new SpliceTypeController(_diagram, f);

                case ((int)CircuitLayerCategory.INDICATOR):
                    return new IndicatorController(_diagram, f);

                // no self move controller
                default:
                    // Unlisted categories fall back to this controller, so apart from the segment
                    // case above this method always returns a controller.
                    return new NoneSelfMoveController(_diagram, f);
            }
        }           
        /// <summary>
        /// Returns null for categories it does not handle and for text figures tagged as tables;
        /// those figures then go on to the entity switch in GetFigureController.
        /// </summary>
        private IFigureController GetPrimitiveController(IFigure f, int catg)
        {
            var presentor = _diagram.Presentor;
          


            switch (catg)
            {
                case (-9997): //AnnotationCategory.CATG_FreeForm:
                case (-6000): //AnnotationCategory.CATG_Label:
                case ((int)EntityType.SCHM_BASE_TABLE):
                    // The same three categories become MFG objects when the active module is MFG
                    // and annotations otherwise.
                    if(AccessConfiguration.ActiveModule == Apps.MFG.ToString())
                        return new MFGObjectController(_diagram, f);
                    return new AnnotationController(_diagram, f);

                //Primitives
                case (-99):     // DRAW_CATG_POLYLINE:
                case (-85):     // DRAW_CATG_REF_BND:
                    return new SegmentFigureController(presentor, f);
                case (-96):     // DRAW_CATG_CIRCLE:
                case (-95):     // DRAW_CATG_CIRCLE_NORMAL:
                    return new CircleFigureController(presentor, f);
                case (-92):     // DRAW_CATG_FREELINE:
                case (-91):     // DRAW_CATG_POLYGON:
                    return new PolylineFigureController(presentor, f);
                case (-93):     // DRAW_CATG_ARC:
                    return new ArcFigureController(presentor, f);

                case (-86):     // DRAW_CATG_FIGURE_NUMBER:
                case (-83):     // DRAW_CATG_TEXT:
                case (-77):     // DRAW_CATG_TEXT_NORMAL:
                    {
                        // Tag.Equals compares the tag object itself, so only a string tag
                        // "SymbolHoleNum" matches. The TABLE test below uses the tag's text and
                        // matches any tag whose ToString contains that word.
                        if (f.Tag != null && f.Tag.Equals("SymbolHoleNum"))
                        {
                            return new SymbolHoleNumberController(_diagram, f);
                        }else if (f.Tag != null && f.Tag.ToString().Contains("TABLE"))
                        {
                            // Null is not the final result here: GetFigureController then runs its
                            // own switch on the same category, which ends in a default.
                            return null;
                        }
                        else
                        {
                            return new TextFigureController(presentor, f);
                        }
                    }
                case (-87):     // DRAW_CATG_SPLINE:
                    return new SplineFigureController(presentor, f);

                case (-89):     // DRAW_CATG_COMPOUND:
                    {
                        // Tag checks run in order: exact "Base", then exact "Leaderline", then a
                        // semicolon list starting with LinearAlign; any other tag, or none, gives
                        // a compound controller.
                        if (f.Tag != null && f.Tag.Equals("Base")) return new NullFigureController(presentor, f);
                        if (f.Tag != null && f.Tag.Equals("Leaderline")) return new LeaderlineController(presentor, f);

                        if (f.Tag != null)
                        {
                            string tags = f.Tag.ToString();
                            if (!string.IsNullOrEmpty(tags))
                            {
                                // Needs exactly two parts. "LinearAlign;5" splits into
                                // "LinearAlign" and "5" and gives a dimension controller, while
                                // "LinearAlign" alone or "LinearAlign;5;6" falls through to the
                                // compound controller.
                                string[] splitted = tags.Split(';');
                                if (splitted.Length == 2 && splitted[0].Equals("LinearAlign"))
                                    return new LinearAlignDimensionController(presentor, f);
                            }
                        }
                        return new CompoundFigureController(presentor, f);
                    }
                case (-94):     // DRAW_CATG_ELLIPSE:
                case (-79):     // DRAW_CATG_ELLIPSE_NORMAL:
                    return new EllipseFigureController(presentor, f);

                case (-84):     // DRAW_CATG_IMAGE:
                    return new ImageFigureController(presentor, f);

                case (-98):     // DRAW_CATG_RECT:
                case (-97):     // DRAW_CATG_RECT_NORMAL:
                    // Rectangles tagged "TemplateBase" get NullFigureController; any other tag, or
                    // none, gets the rectangle controller.
                    if (f.Tag != null) { if (f.Tag.ToString() == "TemplateBase") return new NullFigureController(presentor, f); }
                    return new RectFigureController(presentor, f);

                case (-80):     // DRAW_CATG_TABLE:
                    return new TableFigureController(presentor, f);

                case (-82):     // DRAW_CATG_STATIC_PIXEL:
                    // Unlike the other primitives in this switch, this controller receives the
                    // design rather than its presentor.
                    return new StaticPixelCircleController(_diagram, f);
            }

            return null;
        }
    }
}
