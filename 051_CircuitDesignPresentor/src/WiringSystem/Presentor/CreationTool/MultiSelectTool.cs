/*
 * Lets the user collect figures by left-clicking, highlights the figure under the cursor, and
 * raises Completed on Return when at least one figure is collected. Clicks only add: a figure
 * already in _selFigures, keyed by UniqueName, is ignored. The constructors decide what the
 * collision checker can hit. It can be one named layer; the MFG8 and MFG3 figures checked through
 * CollisionCheckerAll; or, in jig/connector mode with the MFG1 layer, enlarged copies of its
 * nodes, each labelled with its child count. _isJigOrConn is set only by the jig/connector
 * constructor and chooses which of the two drawing paths Redraw takes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
// using CircuitDesignPresentor.Query; (no file declares this namespace)
using System.Linq;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;
using WiringSystem.Model;

namespace WiringSystem.Presentor.CreationTool
{
    public class MultiSelectTool : IController
    {
        private readonly ICircuitDesign _design;
        private PointD _movePoint;

        /// <summary>
        /// True only when set by the jig/connector constructor. It switches Redraw to the path that
        /// draws every node copy.
        /// </summary>
        private bool _isJigOrConn = false;

        private readonly Pen _hilightPen;
        private readonly Pen _selectPen;
        private readonly Pen _hilightPen_target1;
        private readonly Pen _hilightPen_target2;
        private readonly Pen _hilightPen_collision;
        private List<IFigure> _mfgGhostNodeFs;
        /// <summary>
        /// Names of MFG1 nodes whose schematic connection has at least one child. Redraw draws
        /// these in purple and fills them with _brush.
        /// </summary>
        private List<string> _usedNodeIds;
        /// <summary>
        /// Maps a node's name to rectangles, one per child found in the MFG3 layer, built from each
        /// child's fit box.
        /// </summary>
        private Dictionary<string, List<IFigure>> _usedNodeFigureMap;

        /// <summary>
        /// Set by the parent constructor and the jig/connector constructor only. In the layer-name
        /// constructors it stays null and is passed to HighlightDraw as null.
        /// </summary>
        private readonly SolidBrush _brush;

        private readonly ICollisionChecker _collCheck;
        private readonly string _selectItem;

        private readonly Dictionary<string, IFigure> _selFigures = new Dictionary<string, IFigure>();
        private readonly string _title;
        private List<CircuitDesignPresentor.Edit.NoteGraphics> _ngs;

        public delegate void CompleteActionHandler();

        /// <summary>
        /// Same as the titled constructor with an empty title.
        /// </summary>
        public MultiSelectTool(CircuitDesignPackage.Document.ICircuitDesign design, string collCheckLayer)
            : this(design, collCheckLayer, "")
        {
        }

        /// <summary>
        /// Layer-name mode: the checker tests the figures of the layer named collCheckLayer. Hover
        /// is drawn red and the selection lawn green, both 10 wide.
        /// </summary>
        public MultiSelectTool(CircuitDesignPackage.Document.ICircuitDesign design, string collCheckLayer, string title)
        {
            _design = design;
            _title = title;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer;

            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10;
            _hilightPen.StartCap = _hilightPen.EndCap = LineCap.Round;

            _selectPen = GraphicsFactory.GetPen("SelectPen_200Round");
            _selectPen.Color = Color.FromArgb(200, Color.LawnGreen);
            _selectPen.Width = 10;
            _selectPen.StartCap = _selectPen.EndCap = LineCap.Round;
           
            _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);

            // The note text shown in Redraw is the layer name itself.
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.Option_SelectType, collCheckLayer);
        }

        // parent bulmak için...
        public MultiSelectTool(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            // Parent-pick mode: candidates are the figures of the MFG8 and MFG3 layers, and the
            // pens are 5 wide instead of 10.
            List<IFigure> parentFigures = new List<IFigure>();

            //MFG Layer 'larında ki figure'ları buluyoruz...
            var mfg1Layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG8);
            var mfg2Layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG3);
            // Both layers must exist, because Figures is read without a null check.
            parentFigures.AddRange(mfg1Layer.Figures);
            parentFigures.AddRange(mfg2Layer.Figures);
            
            _hilightPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 5;
            _hilightPen.StartCap = _hilightPen.EndCap = LineCap.Round;
            
            _selectPen = GraphicsFactory.GetPen("SelectPen_200Round");
            _selectPen.Color = Color.FromArgb(200, Color.LawnGreen);
            _selectPen.Width = 5;
            _selectPen.StartCap = _selectPen.EndCap = LineCap.Round;
            
            _collCheck = new CollisionCheckerAll(design.Presentor.View, design.Presentor.SelectionService, null, parentFigures);
            _brush     = GraphicsFactory.GetSolidBrush("AnnotationTextBrush");
            // The factory's brush may be null; then it is left null and not recoloured.
            if (_brush != null) _brush.Color = Color.LawnGreen;
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.Option_SelectType, "부모형상선택");
        }

        // 기존에 있던 걸 MultiSelect jig or Connector _round 작업시 수정...
        public MultiSelectTool(CircuitDesignPackage.Document.ICircuitDesign design, string collCheckLayer, bool isJigOrConn)
        {
            // Jig/connector mode uses separate pens: red for ordinary node copies, purple for
            // nodes with children, and yellow-green for the hover and the selection.
            _design = design;
            _isJigOrConn = isJigOrConn;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer;

            _hilightPen = GraphicsFactory.GetPen("HilightPen");
            _hilightPen.Color = Color.FromArgb(200, Color.Red);
            _hilightPen.Width = 10;
            _hilightPen.StartCap = _hilightPen.EndCap = LineCap.Round;

            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10;
            _hilightPen_target1.StartCap = _hilightPen_target1.EndCap = LineCap.Round;

            _hilightPen_target2 = GraphicsFactory.GetPen("HilightPen_target2");
            _hilightPen_target2.Color = Color.FromArgb(200, Color.Purple);
            _hilightPen_target2.Width = 10;
            _hilightPen_target2.StartCap = _hilightPen_target2.EndCap = LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = _hilightPen_collision.EndCap = LineCap.Round;

            _selectPen = GraphicsFactory.GetPen("HilightPen_200Round");
            _selectPen.Color = Color.FromArgb(200, Color.YellowGreen);
            _selectPen.Width = 10;
            _selectPen.StartCap = _selectPen.EndCap = LineCap.Round;

            _brush = new SolidBrush(Color.Violet);

            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.Option_SelectType, collCheckLayer);


            // Node copies are built only when the layer is MFG1. Any other layer falls back to
            // testing that layer directly, but still uses this mode's drawing path.
            if (collCheckLayer == MfgLayerCategory.MFG1.ToString())
            {
                var selectLayer = AppHelper.GetLayer(_design, _selectItem);
                // The layer held in mfg1Layer is MFG3; children of each node are looked up there.
                var mfg1Layer   = AppHelper.GetLayer(_design, MfgLayerCategory.MFG3);
                List<IFigure> orgFigures = new List<IFigure>();

                // A missing select layer leaves orgFigures empty, so no copies are made.
                if (selectLayer != null) orgFigures = selectLayer.Figures.ToList();
                _mfgGhostNodeFs = new List<IFigure>();
                _usedNodeIds = new List<string>();
                _usedNodeFigureMap = new Dictionary<string, List<IFigure>>();
                foreach (var item in orgFigures)
                {
                    SchmConn conn = FindQueries.Schm(_design, item.UniqueName);
                    double scale = 10.0;
                    // The copy is enlarged tenfold around the node's fit-box centre, as in
                    // layer-name picking of MFG nodes.
                    var figNew = item.ScaleAt(scale, new PointD(item.FitBox.CenterX, item.FitBox.CenterY));
                    figNew.UniqueName = item.UniqueName;
                    figNew.Tag = item.Tag;
                    figNew.Category = item.Category;
                    figNew.SetBoundBoxes();

                    // Nodes with children get a text label showing the count. For example, three
                    // children give the text "3", with a height of half the copy's fit-box height.
                    if(conn.ChildIds.Count != 0)
                    {
                        var textF = new TextFigure(conn.ChildIds.Count.ToString(), new PointD(0,0),figNew.FitBox.HalfHeight);
                        textF.FillColor = Color.Violet;
                        // Text bounds depend on the view handler, so they are computed, the text
                        // is moved by the difference of centres, and then recomputed. For example,
                        // a node centre of (50,20) and a text centre of (5,2) give a move of
                        // (45,18).
                        FigureItemUtil.SetTextBoundBoxes(textF, _design.Presentor.View.ViewHandler);
                        textF.Move(new Vector2D(figNew.FitBox.CenterX - textF.FitBox.CenterX, figNew.FitBox.CenterY - textF.FitBox.CenterY));
                        FigureItemUtil.SetTextBoundBoxes(textF, _design.Presentor.View.ViewHandler);

                        // The compound of node and label replaces the copy, so the identity fields
                        // and bound boxes are set again on the new object.
                        figNew = new CompoundFigure(new List<IFigure>() { figNew, textF });
                        figNew.UniqueName = item.UniqueName;
                        figNew.Tag = item.Tag;
                        figNew.Category = item.Category;
                        figNew.SetBoundBoxes();
                        _usedNodeIds.Add(item.UniqueName);
                        foreach (var cItem in conn.ChildIds)
                        {
                            // Child keys with no figure in the MFG3 layer are skipped. Each child
                            // that is found adds one rectangle to its parent node's list.
                            var usedNode = mfg1Layer.FindFigure(cItem.Key);
                            if(usedNode != null)
                            {
                                var usedRectF = new RectangleFigure(usedNode.FitBox);
                                if (_usedNodeFigureMap.ContainsKey(item.UniqueName)) _usedNodeFigureMap[item.UniqueName].Add(usedRectF);
                                else _usedNodeFigureMap.Add(item.UniqueName, new List<IFigure>() { usedRectF });
                            }
                        }
                    }

                    _mfgGhostNodeFs.Add(figNew);
                }
                // Here the checker hits only the node copies, so the compound of node and label is
                // what gets selected.
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, null, _mfgGhostNodeFs);
            }
            else
                _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, collCheckLayer), null);
        }

        #region IController 멤버

        public event CompleteActionHandler Completed;
        
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            var p = new PointD(0,0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref p);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            _collCheck.Execute(p);

            if (_collCheck.Success)
            {
                var f = _collCheck.CollisionFigure;
                if (f != null)
                {
                    // Clicking a figure that is already selected changes nothing; this tool has no
                    // way to deselect.
                    if (!_selFigures.ContainsKey(f.UniqueName))
                    {
                        _selFigures.Add(f.UniqueName, f);
                        _design.Presentor.View.RenderAll(false);
                    }
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        //마우스 무브... 계속 화면에 충돌체크를 그린다.
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            // Only the hover result is refreshed here; the selection is changed only by
            // OnMouseDown.
            _collCheck.Execute(_movePoint);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Completed is raised only when the selection is not empty.
                if (_selFigures.Count > 0)
                {
                    if (Completed != null)
                    {
                        Completed();
                    }
                }
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // Jig/connector drawing: every node copy is drawn, then the hovered figure, then the
            // selection. Later layers paint over earlier ones.
            if(_isJigOrConn)
            {
                if (_mfgGhostNodeFs != null)
                {
                    foreach(var mfgNode in _mfgGhostNodeFs)
                    {
                        // When the layer was not MFG1, _mfgGhostNodeFs is null and this loop does
                        // not run, so the null check on _usedNodeIds is reached only for built
                        // copies.
                        if (_usedNodeIds != null && _usedNodeIds.Contains(mfgNode.UniqueName))
                        {
                            mfgNode.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target2, _brush);
                        }
                        else
                            mfgNode.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target1);
                    }
                }

                if (_collCheck.Success)
                {
                    // The hover is yellow-green here, not red, and is filled with the violet
                    // brush.
                    _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, _brush);
                }

                foreach (var f in _selFigures.Values)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, _brush);
                }
            }
            else
            {
                // Default drawing: the hovered figure in red, plus a rectangle around its visible
                // box drawn with the same pen.
                if (_collCheck.Success)
                {
                    _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen, _brush);
                    // A new rectangle figure is built on every redraw from the current hit's
                    // visible box.
                    var boxFigure = new RectangleFigure(_collCheck.CollisionFigure.VisibleBox);
                    boxFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen);
                }

                // Selected figures are drawn after the hover, so a selected figure under the
                // cursor shows the select colour.
                foreach (var f in _selFigures.Values)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, _brush);
                }
            }
        }

        #endregion IController 멤버

        //툴에서는 왼쪽버튼만 클릭한다.
        public ICollisionChecker CollisionChecker => _collCheck;

        public bool CanDraw => true;

        /// <summary>
        /// Returns the live dictionary, so callers can read the picks directly after Completed.
        /// </summary>
        public Dictionary<string, IFigure> SelFigures => _selFigures;
        public IFigure BaseFigure { get; set; }
    }
}
