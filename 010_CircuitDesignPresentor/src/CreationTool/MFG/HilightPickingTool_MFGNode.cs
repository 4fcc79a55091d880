/*
 * Highlights pickable figures on one layer and reports a left-click hit to subscribers. For the
 * manufacturing end-node layer, the constructor builds enlarged ghost copies of every end node and
 * points the collision checker at those ghosts. Nodes that already have children also get a count
 * label and a set of contact-point rectangles. For any other layer, the checker tests the layer
 * itself. Mouse moves run the checker at the cursor in CAD coordinates so Redraw can paint the
 * ghosts and the current hit, and a left click runs it again and raises CollisionOccured when
 * something is hit.
 */
using ZenbeNex;
using System;
using Lemonade.Mathmatics;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex.View;
// using ZenbeNex.Boundary; (no file declares this namespace)
using ZenbeNex.Controller;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Collision;
using Lemonade;
using CircuitDesignPresentor.Edit;
using LocalizationPackage;

namespace CircuitDesignPresentor.CreationTool.MFG
{
    public class HilightPickingTool_MFGNode : IController
    {
        #region Delegate
        /// <summary>The delegate event of collision occuring</summary>
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);

        #endregion Delegate

        /// <summary>The event of collision occuring</summary>
        public event CollisionOccurHandler CollisionOccured;

        private readonly ICircuitDesign _design;
        private PointD _movePoint;
        private readonly Pen _hilightPen_target1;
        private readonly Pen _hilightPen_target2;
        private readonly Pen _hilightPen_target3;
        private readonly Pen _hilightPen_collision;
        private readonly Brush _brush;
        /// <summary>
        /// Built once in the constructor, over either the ghost list or the layer, and read by
        /// every mouse handler and by Redraw.
        /// </summary>
        private readonly ICollisionChecker _collCheck;
        private readonly string _selectItem;
        private List<NoteGraphics> _ngs;
        /// <summary>
        /// Ghost end-node figures. This list and the two below stay null unless the layer is the
        /// end-node layer, and Redraw checks for that.
        /// </summary>
        private List<IFigure> _mfgGhostNodeFs;
        private List<string> _usedNodeIds;
        /// <summary>
        /// Maps an end node's name to rectangles around its contact-point figures; these are drawn
        /// when that node is hit.
        /// </summary>
        private Dictionary<string, List<IFigure>> _usedNodeFigureMap;

        public HilightPickingTool_MFGNode(ICircuitDesign design, string collCheckLayer, bool isEndNodeLarge = false)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer;

            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            // An alpha of 200 out of 255 leaves the wide highlights partly see-through over the
            // drawing.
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
            // This pen is thinner than the others because it outlines the contact rectangles drawn
            // on top of a hit node.
            _hilightPen_target3.Width = 3;
            _hilightPen_target3.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target3.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _brush = new SolidBrush(Color.Violet);
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.CommandNodeAuto, collCheckLayer);

            // The comparison uses the enum's name, so the caller must pass exactly that text to
            // get ghosts.
            if (collCheckLayer == MfgLayerCategory.MfgEndNode.ToString())
            {
                var layerS = AppHelper.GetLayer(_design, _selectItem);
                var layerG = AppHelper.GetLayer(_design, MfgLayerCategory.MfgContactPoint);
                var figures = new List<IFigure>();
                // A missing layer leaves the list empty, giving no ghosts and a checker over an
                // empty list.
                if (layerS != null) figures = layerS.Figures.ToList();

                _mfgGhostNodeFs = new List<IFigure>();
                _usedNodeIds = new List<string>();
                _usedNodeFigureMap = new Dictionary<string, List<IFigure>>();
                foreach (var f in figures)
                {
                    var conn = FindQueries.Schm(_design, f.UniqueName);

                    var size = 20d;
                    // The scale factor is 20 unless isEndNodeLarge is set and the node attaches
                    // more than one segment; for example, a node with two attached segments and
                    // the flag set is scaled by 5 instead.
                    if (isEndNodeLarge && conn.AttachSegmentSchmIds.Count() > 1) size = 5d;

                    // Scaling about the fit-box centre keeps the ghost over the original node.
                    // Copying the name, tag and category lets a hit on the ghost be traced back to
                    // that node.
                    var ghostFigure = f.ScaleAt(size, new PointD(f.FitBox.CenterX, f.FitBox.CenterY));
                    ghostFigure.UniqueName = f.UniqueName;
                    ghostFigure.Tag = f.Tag;
                    ghostFigure.Category = f.Category;
                    ghostFigure.SetBoundBoxes();
                    
                    // Only nodes with children get the count label and are listed as used.
                    if (conn.ChildIds.Count != 0)
                    {
                        /////crimping갯수 text
                        var textfig_crimpcount = new TextFigure(conn.ChildIds.Count.ToString(), new PointD(0, 0), ghostFigure.FitBox.HalfHeight);
                        textfig_crimpcount.FillColor = Color.Violet;
                        FigureItemUtil.SetTextBoundBoxes(textfig_crimpcount, _design.Presentor.View.ViewHandler);
                        // The label is half the ghost's height. Bound boxes are set before the
                        // move so the centre offset is known, and set again after it so hit tests
                        // and drawing use the moved position.
                        textfig_crimpcount.Move(new Vector2D(
                            ghostFigure.FitBox.CenterX - textfig_crimpcount.FitBox.CenterX,
                            ghostFigure.FitBox.CenterY - textfig_crimpcount.FitBox.CenterY));
                        FigureItemUtil.SetTextBoundBoxes(textfig_crimpcount, _design.Presentor.View.ViewHandler);

                        // Wrapping in a compound figure creates a new object, so the identity is
                        // copied again and the bound boxes are recomputed.
                        ghostFigure = new CompoundFigure(new List<IFigure>() { ghostFigure, textfig_crimpcount });
                        ghostFigure.UniqueName = f.UniqueName;
                        ghostFigure.Tag = f.Tag;
                        ghostFigure.Category = f.Category;
                        ghostFigure.SetBoundBoxes();
                        /////crimping갯수 text

                        _usedNodeIds.Add(f.UniqueName);
                        // Records the node as used. For each child id found on the contact-point
                        // layer, a rectangle over that figure's fit box is stored under the node's
                        // name; ids with no figure are skipped.
                        foreach (var item in conn.ChildIds)
                        {
                            var usedCrimpF = layerG.FindFigure(item.Key);
                            if (usedCrimpF != null)
                            {
                                var usedRect = new RectangleFigure(usedCrimpF.FitBox);
                                if (_usedNodeFigureMap.ContainsKey(f.UniqueName))
                                    _usedNodeFigureMap[f.UniqueName].Add(usedRect);
                                else
                                    _usedNodeFigureMap.Add(f.UniqueName, new List<IFigure>() { usedRect });
                            }
                        }
                    }

                    _mfgGhostNodeFs.Add(ghostFigure);
                }

                // With a null layer and the ghost list, the checker tests only the ghost figures.
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, null, _mfgGhostNodeFs);
            }
            else
            {
                // With a null figure list, the checker tests the named layer directly.
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
            }
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            PointD ptCad = PointD.Empty;
            // Hits are tested in CAD coordinates, while SetupHitTestInfo takes the screen
            // location.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref ptCad);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(ptCad);

            // The event fires only on a hit and only when something has subscribed. The checker
            // itself is passed so handlers can read CollisionFigure.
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

        public void OnMouseMove(MouseEventArgs e)
        {
            // Runs on every move regardless of buttons, so the hit that Redraw paints always
            // follows the cursor.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_movePoint);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        { }
        public void Update()
        { }
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            IFigure figure;

            if (_mfgGhostNodeFs != null)
            {
                foreach (var f in _mfgGhostNodeFs)
                {
                    figure = f;
                    // Used nodes get the purple pen with the violet fill; the others get the red
                    // pen with no brush.
                    if (_usedNodeIds != null && _usedNodeIds.Contains(figure.UniqueName))
                    {
                        figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target2, _brush);
                    }
                    else
                    {
                        figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target1, null);
                    }
                }
            }
            // The hit is painted after the ghosts so it lies on top. For a used end node, its
            // contact rectangles are then added with the thin purple pen.
            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);
                if(_usedNodeFigureMap != null)
                {
                    if(_usedNodeFigureMap.ContainsKey(_collCheck.CollisionFigure.UniqueName))
                    {
                        foreach (var item in _usedNodeFigureMap[_collCheck.CollisionFigure.UniqueName])
                        {
                            figure = item;
                            figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target3, _brush);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the checker so callers can read the latest hit outside the event.
        /// </summary>
        public ICollisionChecker CollisionChecker { get { return _collCheck; } }

        public bool CanDraw
        {
            get { return true; }
        }
    }
}
