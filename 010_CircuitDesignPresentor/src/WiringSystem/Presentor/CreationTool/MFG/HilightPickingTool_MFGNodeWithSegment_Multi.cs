/*
 * Lets the user pick several manufacturing nodes and segments, then confirm with Enter. The
 * constructor gathers enlarged copies of node-layer figures plus the segment-layer figures as hit
 * targets for one collision checker. Mouse movement updates the hovered figure, and each left
 * click toggles the hit figure in a selection keyed by UniqueName. Redraw highlights selected
 * figures and the hovered one. Enter raises Completed when at least one figure is selected; the
 * handler takes no arguments, so listeners read SelFigures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using LocalizationPackage;
using CircuitDesignPresentor.Edit;

namespace WiringSystem.Presentor.CreationTool.MFG
{
    public class HilightPickingTool_MFGNodeWithSegment_Multi : IController
    {
        #region Fields
        private readonly ICircuitDesign _design;
        private PointD _movePoint;
        private readonly ICollisionChecker _collCheck;
        public event CompleteActionHandler Completed;
        /// <summary>
        /// Selection keyed by UniqueName; a node entry holds the enlarged copy, not the layer's own
        /// figure.
        /// </summary>
        private readonly Dictionary<String, ZenbeNex.IFigure> _selFigures = new Dictionary<String, ZenbeNex.IFigure>();

        private List<NoteGraphics> _ngs = null;
        private readonly Pen _hilightPen_target1;
        private readonly Pen _hilightPen_collision;

        /// <summary>
        /// Enlarged node copies, used both as hit targets and for drawing selected nodes.
        /// </summary>
        private List<IFigure> _mfgGhostNodeFs = null;
        private List<IFigure> _mfgSegmentFs = null;
        #endregion

        #region Constructor
        /// <summary>
        /// nodeScale enlarges each node about its own center; the default of 10 makes each hit
        /// target ten times the node's size.
        /// </summary>
        public HilightPickingTool_MFGNodeWithSegment_Multi(ICircuitDesign design, Double nodeScale = 10.0)
        {
            this._design = design;
            this._movePoint = new PointD(0.0, 0.0);
            this._ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.Symbol_Placing, "Node & Segment");

            this._hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10.0F;
            _hilightPen_target1.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            this._hilightPen_target1.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            this._hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10.0F;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            List<IFigure> hitTestFigures = new List<IFigure>();

            //MFG NODE 설정
            ILayer layer = AppHelper.GetLayer(this._design, MfgLayerCategory.ManufacturingNode.ToString());
            List<IFigure> figs = new List<IFigure>();
            // A missing node layer leaves the list empty.
            if (layer != null) figs = layer.Figures.ToList();

            _mfgGhostNodeFs = new List<IFigure>();
            foreach (IFigure tmpFig in figs)
            {
                SchmConn schm = FindQueries.Schm(this._design, tmpFig.UniqueName);

                // The copy keeps the original's UniqueName, Tag and Category so selection keys
                // match the real node; bound boxes are refreshed after scaling so hit tests see
                // the enlarged size.
                IFigure fig = tmpFig.ScaleAt(nodeScale, new PointD(tmpFig.FitBox.CenterX, tmpFig.FitBox.CenterY));
                fig.UniqueName = tmpFig.UniqueName;
                fig.Tag = tmpFig.Tag;
                fig.Category = tmpFig.Category;
                fig.SetBoundBoxes();

                _mfgGhostNodeFs.Add(fig);
            }

            hitTestFigures.AddRange(_mfgGhostNodeFs);

            ILayer Seglayer = AppHelper.GetLayer(this._design, MfgLayerCategory.ManufacturingSegment.ToString());
            // Segments are hit-tested at their real size; a missing layer gives an empty list.
            _mfgSegmentFs = Seglayer != null ? Seglayer.Figures.ToList() : new List<IFigure>();

            hitTestFigures.AddRange(_mfgSegmentFs);

            this._collCheck = new CollisionChecker2(design.Presentor.View, design.Presentor.SelectionService, null, hitTestFigures);
         }
        #endregion

        #region Properties
        public ICollisionChecker CollisionChecker
        {
            get { return this._collCheck; }
        }

        public bool CanDraw
        {
            get { return true; }
        }

        public Dictionary<string, IFigure> SelFigures
        {
            get { return _selFigures; }
        }

        public IFigure BaseFigure { get; set; }
        #endregion

        #region IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            PointD pd = new PointD();
            // The screen point is converted to CAD coordinates before the hit test.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref pd);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            this._collCheck.Execute(pd);

            if (this._collCheck.Success)
            {
                IFigure fig = this._collCheck.CollisionFigure;

                if (fig != null)
                {
                    // Clicking a selected figure again removes it; either way the whole view is
                    // re-rendered so highlights update.
                    if (!_selFigures.ContainsKey(fig.UniqueName))
                    {
                        _selFigures.Add(fig.UniqueName, fig);
                        _design.Presentor.View.RenderAll(false);
                    }
                    else
                    {
                        _selFigures.Remove(fig.UniqueName);
                        _design.Presentor.View.RenderAll(false);
                    }
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Each move re-runs the checker so Redraw can highlight the figure under the cursor.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref this._movePoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            this._collCheck.Execute(this._movePoint);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        { }

        public void OnKeyDown(KeyEventArgs e)
        {
           
            // Only Enter is handled; an empty selection is ignored, and Completed fires only when
            // a handler is attached.
            if (e.KeyCode != Keys.Enter) return;

            if (_selFigures.Count > 0)
            {
                if (this.Completed != null)
                {
                    this.Completed();
                }
            }
        }

        public void Update()
        {}

        /// <summary>
        /// Drawing order: note graphics, then selected nodes and segments in yellow-green, then the
        /// hovered figure in red on top.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, this._ngs);

            if (_mfgGhostNodeFs != null)
            {
                foreach (IFigure fig in _mfgGhostNodeFs)
                {
                    if (_selFigures.ContainsKey(fig.UniqueName))
                    {
                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._hilightPen_collision, null);
                    }
                }
            }

            if (_mfgSegmentFs != null)
            {
                foreach (IFigure fig in _mfgSegmentFs)
                {
                    if (_selFigures.ContainsKey(fig.UniqueName))
                    {
                        fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._hilightPen_collision, null);
                    }
                }
            }

            // Success reflects the latest Execute from a mouse move or mouse down.
            if (this._collCheck.Success)
            {
                this._collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._hilightPen_target1, null);
            }
        }
        #endregion

        #region + Delegates
        public delegate void CompleteActionHandler();
        #endregion
    }
}
