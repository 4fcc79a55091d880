/*
 * Lets the user pick several MFG1 nodes and MFG2 segments by clicking, and signals when picking is
 * done. The constructor makes an enlarged copy of each MFG1 figure and puts those copies and the
 * MFG2 figures into one candidate list for the collision checker. Mouse handlers turn the cursor
 * into CAD coordinates, prepare the selection service's hit-test info and run the checker. A left
 * click toggles the hit figure in _selFigures, keyed by UniqueName. Redraw paints selected items
 * yellow-green and the figure under the cursor red. Return raises Completed only when something is
 * selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using System.Drawing;
using System.Drawing.Drawing2D;
using CircuitDesignPresentor.Query;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Edit;
using LocalizationPackage;
using WiringSystem.Model;

namespace WiringSystem.Presentor.CreationTool.MFG
{
    public class HilightPickingTool_MFGNodeWithSegment_Multi : IController
    {
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Last cursor position in CAD coordinates; rewritten on every mouse move and handed to the
        /// collision checker.
        /// </summary>
        private PointD _movePoint;

        private readonly ICollisionChecker _collCheck;
        private List<NoteGraphics> _ngs;

        private readonly Pen _hilightPen_target1;
        /// <summary>
        /// Scaled copies of the MFG1 figures. The checker hits these copies, not the layer's own
        /// figures, so they are what end up in _selFigures.
        /// </summary>
        private List<IFigure> _mfgGhostNodeFs;
        private List<IFigure> _mfgSegmentFs;
        private readonly Pen _hilightPen_collision;

        public delegate void CompleteActionHandler();

        /// <summary>
        /// nodeScale goes to ScaleAt about each node's fit-box centre, so the default of 10
        /// enlarges every node around the same centre.
        /// </summary>
        public HilightPickingTool_MFGNodeWithSegment_Multi(CircuitDesignPackage.Document.ICircuitDesign design, double nodeScale = 10.0)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.Option_SelectType, "Node & Segment");

            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            // Alpha 200 of 255 makes this red pen partly transparent; Redraw uses it for the
            // figure currently under the cursor.
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10;
            _hilightPen_target1.StartCap = _hilightPen_target1.EndCap = LineCap.Round;

            // Yellow-green pen for figures already in _selFigures.
            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = _hilightPen_collision.EndCap = LineCap.Round;


            #region Node
            List<IFigure> orgFigures = new List<IFigure>();
            var mfg1Layer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG1.ToString());
            List<IFigure> mfg1Figures = new List<IFigure>();
            // A missing MFG1 layer leaves the node list empty rather than failing.
            if (mfg1Layer != null)
                mfg1Figures = mfg1Layer.Figures.ToList();
            _mfgGhostNodeFs = new List<IFigure>();
            foreach (var item in mfg1Figures)
            {
                SchmConn conn = FindQueries.Schm(_design, item.UniqueName);
                var figNew = item.ScaleAt(nodeScale, new PointD(item.FitBox.CenterX, item.FitBox.CenterY));
                // The scaled copy is a new figure, so name, tag and category are copied over.
                // Redraw matches _selFigures keys against UniqueName, so the copy must keep its
                // source's name.
                figNew.UniqueName = item.UniqueName;
                figNew.Tag = item.Tag;
                figNew.Category = item.Category;
                // Bound boxes are refreshed after the copy is scaled.
                figNew.SetBoundBoxes();
                _mfgGhostNodeFs.Add(figNew);
            }
            orgFigures.AddRange(_mfgGhostNodeFs);
            #endregion Node

            #region Segment
            var mfg2Layer = AppHelper.GetLayer(_design, MfgLayerCategory.MFG2.ToString());
            // The MFG2 layer may be missing, as with MFG1; then there are no segments.
            _mfgSegmentFs = mfg2Layer != null ? mfg2Layer.Figures.ToList() : new List<IFigure>();
            orgFigures.AddRange(_mfgSegmentFs);
            #endregion Segment

            // No layer is given, so only the combined list of node copies and segments can be hit.
            _collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, null, orgFigures);

        }

        #region IController 멤버
        public event CompleteActionHandler Completed;
        /// <summary>
        /// Keyed by UniqueName, so each name appears once; a node and a segment with the same name
        /// would share one entry.
        /// </summary>
        private readonly Dictionary<string, IFigure> _selFigures = new Dictionary<string, IFigure>();
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            var p = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref p);
            // Hit-test info is set up from the screen location before the checker runs on the CAD
            // point.
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(p);
            if (_collCheck.Success)
            {
                var f = _collCheck.CollisionFigure;
                if (f != null)
                {
                    // A click toggles selection: the first click on a figure adds it and a second
                    // click removes it. Both cases repaint the whole view so the highlight
                    // changes.
                    if (!_selFigures.ContainsKey(f.UniqueName))
                    {
                        _selFigures.Add(f.UniqueName, f);
                        _design.Presentor.View.RenderAll(false);
                    }
                    else
                    {
                        _selFigures.Remove(f.UniqueName);
                        _design.Presentor.View.RenderAll(false);
                    }
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Moving only refreshes the hover hit and the dynamic view; the selection is not
            // changed.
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
            if (e.KeyCode == Keys.Return)
            {
                // Return with an empty selection does nothing.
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
            // Drawing order is the note, then selected nodes, then selected segments, then the
            // hovered figure on top.
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (_mfgGhostNodeFs != null)
            {
                foreach (var mfgNode in _mfgGhostNodeFs)
                {
                    if(_selFigures.ContainsKey(mfgNode.UniqueName))
                    {
                        mfgNode.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision);
                    }
                }
            }
            if (_mfgSegmentFs != null)
            {
                foreach (var mfgSegment in _mfgSegmentFs)
                {
                    if (_selFigures.ContainsKey(mfgSegment.UniqueName))
                    {
                        mfgSegment.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision);
                    }
                }
            }
            if (_collCheck.Success)
            {
                // The hovered figure is drawn last in red, so a selected figure under the cursor
                // shows red over its yellow-green.
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target1);
            }
        }
        #endregion IController 멤버

        //툴에서는 왼쪽버튼만 클릭한다.
        public ICollisionChecker CollisionChecker => _collCheck;

        public bool CanDraw => true;

        /// <summary>
        /// Returns the live dictionary, so a Completed handler can read the picks directly.
        /// </summary>
        public Dictionary<string, IFigure> SelFigures => _selFigures;
        public IFigure BaseFigure { get; set; }
    }
}
