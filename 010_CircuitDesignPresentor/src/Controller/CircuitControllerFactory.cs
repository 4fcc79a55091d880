/*
 * Builds and caches the controllers that give each figure of a circuit design its editing
 * behaviour. Create is the entry point: it looks up a controller by the figure's unique name and,
 * on a miss, builds one. It first tries the drawing-primitive and annotation categories in
 * GetPrimitiveController, then the MFG object category table, then the circuit figure categories.
 * Every controller it returns, cached or new, is initialized again and gets pen resources from the
 * design's project settings. The cache lives until Clear or RemoveControllerInCache drops entries,
 * so a figure whose category changes keeps its old controller until it is removed.
 */
#region 命名空间
using System;
using System.Diagnostics;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Collections.Generic;
// using CircuitDesignPackage.Item; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Classifier.Symbol; (no file declares this namespace)
// using CircuitDesignPackage.Utils; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Item.Create; (no file declares this namespace)
// using CircuitDesignPackage.Util; (no file declares this namespace)
// using CircuitDesignPackage.Classifier; (no file declares this namespace)
// using CircuitDesignPackage.Classifier.MFG; (no file declares this namespace)
// using CircuitDesignPackage.Metadata; (no file declares this namespace)
// using CircuitDesignPackage.Config; (no file declares this namespace)
// using Lemonade.Utility.Pen; (no file declares this namespace)
// using ZenbeNex.Services; (no file declares this namespace) 
#endregion

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Hands out one controller per figure unique name for the design given at construction.
    /// </summary>
    public class CircuitControllerFactory : IFigureControllerFactory
    {
        #region 构造函数
        /// <summary>
        /// The design supplies the presentor used by primitive controllers, the project settings
        /// used for pens, and is passed to every circuit-level controller.
        /// </summary>
        public CircuitControllerFactory(ICircuitDesign design)
        {
            _diagram = design;
            _controllers = new Dictionary<string, IFigureController>();
        }
        #endregion

        #region 公开方法
        /// <summary>
        /// A cache hit skips construction, but Initialize and the pen setup still run on each call,
        /// so repeated calls for one figure reinitialize the same instance. A null result is not
        /// cached, so the next call for that figure tries construction again.
        /// </summary>
        public IFigureController Create(IFigure f)
        {
            IFigureController controller = null;
            if (_controllers.ContainsKey(f.UniqueName))
            {
                controller = _controllers[f.UniqueName]; 
            }
            else
            {
                controller = GetFigureController(f);
                if (null != controller)
                {
                    _controllers.Add(f.UniqueName, controller);
                } 
            }

            // A null controller only comes from a category that no branch maps, such as an MFG
            // segment figure that is not a SegmentFigure; debug builds stop here and release
            // builds return null.
            Debug.Assert(null != controller);
            if (null == controller)
                return null;
            controller.Initialize();

            SetControllerPenStyles(controller);
            return controller;
        }
         
        /// <summary>
        /// Returns true only when an entry for that id was present and removed; the next Create for
        /// that figure builds a new controller.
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

        /// <summary>
        /// Empties the whole cache, so every figure gets a new controller on its next Create.
        /// </summary>
        public void Clear()
        {
            _controllers.Clear();
        }
        #endregion



        /// <summary>
        /// Only controllers derived from BaseCircuitController get pens; other controllers pass
        /// through unchanged. With a design but no project, the pen resources are set to null
        /// rather than left as they were.
        /// </summary>
        private void SetControllerPenStyles(IFigureController c)
        {
            if (null == c || null == _diagram)
                return;

            BaseCircuitController cc = c as BaseCircuitController;
            if (null != cc)
            {
                if (null == _diagram.Project)
                    cc.SetPenResouces(null);
                else
                    cc.SetPenResouces(_diagram.Project.Setting);
            }

        }

        #region 私有方法
        /// <summary>
        /// Order matters: a category matched by the primitive or annotation checks never reaches
        /// the MFG table or the switch below. Any category left unmatched falls to the default and
        /// gets a NoneSelfMoveController.
        /// </summary>
        private IFigureController GetFigureController(IFigure f)
        {
            var cid = f.Category;

            var ctner = _diagram.Presentor;
            var controller = this.GetPrimitiveController(f, cid);
            if (null != controller)
                return controller;

            //MFGDeviceObject
            if (Array.IndexOf(MFGObjectCategories, cid) >= 0)
                return new CircuitDesignPresentor.Controller.MFG.MFGObjectController(_diagram, f);

            // Row and column figures share the device controller.
            switch (cid)
            {
                //Device device
                case CircuitFigureCategory.Figure.RowFigureCategory: 
                case CircuitFigureCategory.Figure.ColFigureCategory:
                    return new DeviceController(_diagram, f);

                //Connector connector
                case CircuitFigureCategory.Figure.ConectorFigureCategory:
                    return new ConnectorController(_diagram, f);

                //Pin pin
                case CircuitFigureCategory.Figure.PinFigureCategory:
                    return new PinController(_diagram, f);

                //SpliceType splicetype
                case CircuitFigureCategory.Figure.SpliceFigureCategory:
                    return new SpliceTypeController(_diagram, f);

                //MFGNode MFGNode
                case CircuitFigureCategory.Figure.MFGNodeCategory:
                    return new MFGNodeController(_diagram, f);
                
                //MFGSegment MFGSegment
                case CircuitFigureCategory.Figure.MFGSegmentCatgeory:
                    // A figure in this category that is not a SegmentFigure breaks out of the
                    // switch and ends with a null result.
                    if (f is SegmentFigure)
                        return new MFGSegmentController(_diagram, f);

                    break;

                //MFGMultiSegment MFGMSegment
                case CircuitFigureCategory.Figure.MFGMultiSegmentCategory:
                    return new CircuitDesignPresentor.Controller.MFG.MFGMultiSegmentController(_diagram, f);

                //FollowSymbol
                case CircuitFigureCategory.Figure.FollowSymbolCatgeory:
                    return new FollowSymbolController(_diagram, f);
                
                //符号
                case CircuitFigureCategory.Figure.SymbolFigureCategory:
                    return new SymbolController(_diagram, f); 

                case CircuitFigureCategory.Figure.HoleFigureCategory:
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolHoleController(_diagram, f); 

                case CircuitFigureCategory.Figure.HoleNumberFigureCategory:
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolHoleNumberController(_diagram, f);

                case CircuitFigureCategory.Figure.SymbolPinFigureCategory:
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolPinController(_diagram, f);

                case CircuitFigureCategory.Figure.SymbolAttributeCategory:
                    return new CircuitDesignPresentor.Controller.Symbol.SymbolAttributeController(_diagram, f);

                //Net net
                case CircuitFigureCategory.Figure.NetFigureCategory:
                    return new NetController(_diagram, f);
                
                //Wire wire
                case CircuitFigureCategory.Figure.WireFigureCategory:
                    return new WireController(_diagram, f);


                case CircuitFigureCategory.Figure.IdenFigurePathCatgeory:
                    return new IndicatorController(_diagram, f);

                // Catch-all, so apart from the segment case above the switch always yields a
                // controller.
                default:
                    return new NoneSelfMoveController(_diagram, f);
            }

            return null;
        }

        /// <summary>
        /// Returns null when the category is neither an annotation nor one of the listed primitive
        /// figure kinds, which lets GetFigureController go on to the circuit categories. Primitive
        /// controllers get the design's presentor, while annotation, MFG, symbol-hole and
        /// pixel-circle controllers get the design itself.
        /// </summary>
        private IFigureController GetPrimitiveController(IFigure f, int catg)
        {
            var ctner = _diagram.Presentor;

            //标注
            if (Array.IndexOf(AnnotationCategories, catg) >= 0)
            {
                // When the active module is the Mfg app, annotation figures are handled as MFG
                // objects instead of plain annotations.
                if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
                    return new CircuitDesignPresentor.Controller.MFG.MFGObjectController(_diagram, f);
                return new AnnotationController(_diagram, f);
            }

            switch (catg)//原语
            {
                case (int)FigureCategory.LineSegment:
                case (int)FigureCategory.RichLineSegment:
                    return new SegmentFigureController(ctner, f);

                case (int)FigureCategory.Circle:
                case (int)FigureCategory.FillCircle:
                    return new CircleFigureController(ctner, f);

                case (int)FigureCategory.Polyline:
                case (int)FigureCategory.FillPolyline:
                    return new PolylineFigureController(ctner, f);

                case (int)FigureCategory.Arc:
                    return new ArcFigureController(ctner, f);

                case (int)FigureCategory.Text:
                case (int)FigureCategory.BackFillText:
                case (int)FigureCategory.AlignBoxText:
                    // A text figure tagged "SymbolHoleNum" is treated as a symbol hole number, not
                    // as plain text.
                    if (null != f.Tag && f.Tag.Equals("SymbolHoleNum"))
                    {
                        return new CircuitDesignPresentor.Controller.Symbol.SymbolHoleNumberController(_diagram, f);
                    }
                    return new TextFigureController(ctner, f);

                case (int)FigureCategory.BezierSpline:
                    return new SplineFigureController(ctner, f);

                // Group tags are checked in order: "Base" gives a null controller and "Leaderline"
                // gives a leader line controller. A tag that splits on ';' into exactly two parts
                // with "LinearAlign" first gives a dimension controller; for example
                // "LinearAlign;x" matches but "LinearAlign;x;y" does not. Any other group becomes
                // a compound figure.
                case (int)FigureCategory.Group:
                    if (null != f.Tag && f.Tag.Equals("Base")) return new NullFigureController(ctner, f);
                    if (null != f.Tag && f.Tag.Equals("Leaderline")) return new CircuitDesignPresentor.Controller.MFG.LeaderlineController(ctner, f);
                    if (null != f.Tag)
                    {
                        string tag = f.Tag.ToString();
                        if (!string.IsNullOrEmpty(tag))
                        {
                            string[] vals = tag.Split(';');
                            if (vals.Length == 2)
                            {
                                if (vals[0].Equals("LinearAlign"))
                                    return new CircuitDesignPresentor.Controller.MFG.LinearAlignDimensionController(ctner, f);
                            }
                        }
                    }

                    return new CompoundFigureController(ctner, f);

                case (int)FigureCategory.Ellipse:
                case (int)FigureCategory.FillEllipse:
                    return new EllipseFigureController(ctner, f);

                case (int)FigureCategory.Image:
                    return new ImageFigureController(ctner, f);

                case (int)FigureCategory.Rectangle:
                case (int)FigureCategory.FillRectangle:
                    // A rectangle tag is compared through ToString, so "TemplateBase" selects the
                    // null controller and every other rectangle gets a rect controller.
                    if (null != f.Tag)
                    {
                        if (f.Tag.ToString() == "TemplateBase") return new NullFigureController(ctner, f);
                    }
                    return new RectFigureController(ctner, f);
                

                case (int)FigureCategory.Table:
                    return new TableFigureController(ctner, f);

                case (int)FigureCategory.PixelCircle:
                    return new StaticPixelCircleController(_diagram, f);
            }
            
            return null;
        }
        #endregion

        #region 字段
        private readonly ICircuitDesign _diagram;
        private IFigureContainer _ctner;

        /// <summary>
        /// Keyed by figure unique name; filled only by Create and emptied by
        /// RemoveControllerInCache and Clear.
        /// </summary>
        private readonly IDictionary<string, IFigureController> _controllers;

        /// <summary>
        /// Category ids routed to MFGObjectController. They are matched by membership with
        /// Array.IndexOf, so the order of the table has no effect.
        /// </summary>
        private static readonly int[] MFGObjectCategories = new int[]
        {
            -9996, -9991, -9990, -9989, -9988, -9987,
            -9000, -8999, -8998, -8997, -8995, -8993,
            -8000, -7999, -7998, -7997, -7996, -7995, -7994, -7993,
            800
        };

        /// <summary>
        /// Category ids handled as annotations in GetPrimitiveController, ahead of every other
        /// category check.
        /// </summary>
        private static readonly int[] AnnotationCategories = new int[]
        {
            -9997, -6000, -1000
        };
        #endregion
    }
}
