/*
 * A mouse-driven picking tool that highlights whatever figure of one layer lies under the cursor
 * and raises an event when a left click lands on one. When the layer is the MCONN_GHOST category,
 * the constructor builds enlarged copies of that layer's figures. It overlays a child count on
 * those that have children and collects rectangles around their matching junction figures; for any
 * other layer the checker tests the layer itself. Mouse moves and clicks run the same collision
 * checker, and Redraw reads its Success and CollisionFigure to paint the current hit over the
 * notes and enlarged figures.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Edit;
using LocalizationPackage;
namespace CircuitDesignPresentor.CreationTool.MFG
{
    public class HilightPickingTool_MFGNode:IController
    {
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Last cursor position in CAD coordinates, overwritten by reference on every mouse move.
        /// </summary>
        private PointD _movePoint;
        /// <summary>
        /// Target1 outlines ghost figures without children and target2 those with children. Target3
        /// outlines the junction rectangles of the current hit, and the collision pen outlines the
        /// hit itself.
        /// </summary>
        private readonly Pen _hilightPen_target1;
        private readonly Pen _hilightPen_target2;
        private readonly Pen _hilightPen_target3;
        private readonly Pen _hilightPen_collision;
        private readonly Brush _brush;
        private readonly ICollisionChecker _collCheck;
        private readonly string _selectItem;
        private List<NoteGraphics> _ngs;
        /// <summary>
        /// Set only in ghost mode; stays null otherwise, which Redraw checks before drawing.
        /// </summary>
        private List<IFigure> _mfgGhostNodeFs;
        private List<string> _usedNodeIds;
        /// <summary>
        /// Keyed by ghost figure unique name; each list holds rectangles copied from the fit boxes
        /// of junction figures found through that node's child id keys.
        /// </summary>
        private Dictionary<string,List<IFigure>> _usedNodeFigureMap;
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        /// <summary>
        /// Raised only from OnMouseDown after a successful check; handlers get the checker and can
        /// read its CollisionFigure.
        /// </summary>
        public event CollisionOccurHandler CollisionOccured;
        /// <summary>
        /// isEndNodeLarge matters only when collCheckLayer names the MCONN_GHOST category.
        /// </summary>
        public HilightPickingTool_MFGNode(ICircuitDesign design,string collCheckLayer,bool isEndNodeLarge =false)
        {
            _design = design;
            _movePoint = new PointD(0,0);
            _selectItem = collCheckLayer;

            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10;
            _hilightPen_target1.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target1.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target2 = GraphicsFactory.GetPen("HilightPen_target2");
            _hilightPen_target2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen_target2.Width = 10;
            _hilightPen_target2.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target2.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_target3 = GraphicsFactory.GetPen("HilightPen_target3");
            _hilightPen_target3.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen_target3.Width = 3;
            _hilightPen_target3.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target3.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            _brush = new SolidBrush(Color.Violet);

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.CreateNode, collCheckLayer);
            // Compares against the enum member's name, so ghost mode starts only when the layer
            // string matches it exactly.
            if(collCheckLayer == MfgLayerCategory.MCONN_GHOST.ToString())
            {
                var mfgGhosts = AppHelper.GetLayer(_design, _selectItem);
                var junctionLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Junction);
                var mfgGhostFs = new List<IFigure>();
                // A missing ghost layer leaves an empty list, so the checker is built with no
                // figures to hit.
                if (mfgGhosts!=null)
                    mfgGhostFs = mfgGhosts.Figures.ToList();
                _mfgGhostNodeFs = new List<IFigure>();
                _usedNodeIds = new List<string>();
                _usedNodeFigureMap = new Dictionary<string, List<IFigure>>();
                foreach(var mfgFig in mfgGhostFs)
                {
                    var schm = FindQueries.Schm(_design,mfgFig.UniqueName);
                    // Each ghost is scaled 20 times about its own centre, so a 1-unit marker
                    // becomes 20 units wide. With isEndNodeLarge and more than one attached
                    // segment the factor is 5 instead.
                    double ratio = 20;
                    if(isEndNodeLarge && schm.AttachSegmentSchmIds.Count() > 1)
                        ratio = 5;
                    var f = mfgFig.ScaleAt(ratio, new PointD(mfgFig.FitBox.CenterX, mfgFig.FitBox.CenterY));
                    // Name, tag and category are set on the scaled figure so UniqueName lookups in
                    // Redraw and the node map match the source figure.
                    f.UniqueName = mfgFig.UniqueName;
                    f.Tag = mfgFig.Tag;
                    f.Category = mfgFig.Category;
                    f.SetBoundBoxes();

                    if (schm.ChildIds.Count != 0)
                    {
                        // Text height is half the scaled figure's height, and the text shows the
                        // number of child ids, e.g. "3".
                        var tf = new TextFigure(schm.ChildIds.Count.ToString()
                           , new PointD(0, 0), f.FitBox.HalfHeight);
                        tf.FillColor = Color.Violet;
                        // Bound boxes must exist before the move so FitBox gives a centre to align
                        // with.
                        FigureItemUtil.SetTextBoundBoxes(tf, _design.Presentor.View.ViewHandler);

                        // Shifts the text by the difference of the two centres so the count sits
                        // in the middle of the node.
                        tf.Move(new Vector2D(f.FitBox.CenterX - tf.FitBox.CenterX, f.FitBox.CenterY - tf.FitBox.CenterY));

                        // Recomputed because the move changed the text's position.
                        FigureItemUtil.SetTextBoundBoxes(tf, _design.Presentor.View.ViewHandler);

                        // Replacing f with a compound lets the checker hit, and Redraw draw, the
                        // node and its count as one figure.
                        f = new CompoundFigure(new List<IFigure> { f,tf });
                        f.UniqueName = mfgFig.UniqueName;
                        f.Tag = mfgFig.Tag;
                        f.Category = mfgFig.Category;
                        f.SetBoundBoxes();

                        //MCONN_USED, rect
                        _usedNodeIds.Add(mfgFig.UniqueName);
                        foreach (var s in schm.ChildIds)
                        {
                            // Child keys with no figure on the junction layer add nothing to the
                            // map.
                            var otherFig = junctionLayer.FindFigure(s.Key);
                            if (otherFig != null)
                            {
                                var f2 = new RectangleFigure(otherFig.FitBox);
                                if (_usedNodeFigureMap.ContainsKey(mfgFig.UniqueName))
                                    _usedNodeFigureMap[mfgFig.UniqueName].Add(f2);
                                else
                                    _usedNodeFigureMap.Add(mfgFig.UniqueName, new List<IFigure> { f2 });

                            }
                        }
                    }
                    _mfgGhostNodeFs.Add(f);
                }

                // In ghost mode the checker tests the enlarged figures instead of a layer.
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, null, _mfgGhostNodeFs);
            }
            else
            {
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
            }

            

        }
        #region ITool Members

        /// <summary>
        /// Ignores every button but the left one, then runs a check at the click point, so a click
        /// reports what lies under it even without a prior move.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            PointD pt = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref pt);

            // Hit-test info comes from the screen location and is prepared before Execute, in the
            // same order as in OnMouseMove.
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(pt);
            
            if (_collCheck.Success)
            {
                if (CollisionOccured != null)
                {
                    CollisionOccured(_collCheck);
                }
            }

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the checker's result in step with the cursor, then asks the view for a dynamic
        /// update so the highlight can follow.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            _collCheck.Execute(_movePoint);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }
        public void Update()
        {
        }
        /// <summary>
        /// Draws notes first, then the enlarged ghost nodes, and the hit last so it sits on top.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (_mfgGhostNodeFs != null)
            {
                foreach (var g in _mfgGhostNodeFs)
                {
                    // A node with children is filled with the violet brush; others are outlined
                    // only.
                    if(_usedNodeIds !=null && _usedNodeIds.Contains(g.UniqueName))
                    {
                        g.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target2, _brush);
                    }
                    else
                    {
                        g.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target1, null);
                    }       
                }
            }

            // In ghost mode the hit node's junction rectangles are also drawn, with the thinner
            // target3 pen and violet fill.
            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);
                if (_usedNodeFigureMap != null)
                {
                    if (_usedNodeFigureMap.ContainsKey(_collCheck.CollisionFigure.UniqueName))
                    {
                        foreach (var f in _usedNodeFigureMap[_collCheck.CollisionFigure.UniqueName])
                        {
                            f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target3, _brush);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Gives callers the checker so they can read the result of the last mouse move or click.
        /// </summary>
        public ICollisionChecker CollisionChecker
        {
            get
            {
                return _collCheck;
            }
        }

        /// <summary>
        /// Drawing is always allowed for this tool.
        /// </summary>
        public bool CanDraw
        {
            get
            {
                return true;
            }
        }
    }
}
