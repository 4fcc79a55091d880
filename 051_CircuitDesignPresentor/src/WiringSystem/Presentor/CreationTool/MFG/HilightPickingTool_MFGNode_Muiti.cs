/*
 * Interactive picking tool that lets the user toggle figures in and out of a selection by
 * clicking, then confirm with Enter. Mouse moves run the collision checker so Redraw can outline
 * the figure under the cursor. Clicks toggle the hit figure in a dictionary keyed by unique name,
 * and Enter raises Completed when anything is selected. For the symbol-node layer the checker
 * tests enlarged copies of the layer's figures instead of the layer itself, which gives small
 * nodes a larger hit area.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using LocalizationPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using global::System.Drawing;
using global::System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;

namespace WiringSystem.Presentor.CreationTool.MFG
{
    public class HilightPickingTool_MFGNode_Muiti : IController
    {
        private readonly ICircuitDesign _design;
        private PointD _movePoint = new PointD(0, 0);
        public delegate void CompleteActionHandler();
        /// <summary>
        /// Current selection keyed by UniqueName, so a second click on the same figure removes it;
        /// exposed through SelFigures.
        /// </summary>
        private readonly Dictionary<string, IFigure> _selFigures = new Dictionary<string, IFigure>();
        private readonly ICollisionChecker _collCheck;
        private readonly string _selectItem;
        /// <summary>
        /// Prompt graphics drawn on every Redraw.
        /// </summary>
        private List<NoteGraphics> _ngs;
        /// <summary>
        /// Red, mostly opaque, 10 wide and round-capped; outlines the figure currently under the
        /// cursor.
        /// </summary>
        private readonly Pen _hilightPen_target1;
        /// <summary>
        /// Yellow-green with the same shape; outlines selected ghost nodes.
        /// </summary>
        private readonly Pen _hilightPen_collision;
        /// <summary>
        /// Enlarged copies of the symbol-node figures; null in the other layer mode, and Redraw
        /// checks for that.
        /// </summary>
        private List<IFigure> _mfgGhostNodeFs;

        public event CompleteActionHandler Completed;

        public HilightPickingTool_MFGNode_Muiti(ICircuitDesign design, string collCheckLayer)
        {
            _design = design;
            _movePoint = new PointD(0, 0);
            _selectItem = collCheckLayer;
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting,
                                      MenuStrings.Msg_3006_Cnfim_CircuitSelect, collCheckLayer);
            _hilightPen_target1 = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target1.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target1.Width = 10;
            _hilightPen_target1.StartCap = LineCap.Round;
            _hilightPen_target1.EndCap = LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = LineCap.Round;
            _hilightPen_collision.EndCap = LineCap.Round;
            // Symbol nodes get ghost copies; every other layer is hit-tested directly.
            if (collCheckLayer == MfgLayerCategory.SimboleNodeFigure.ToString())
            {
                ILayer layer = AppHelper.GetLayer(_design, _selectItem);
                List<IFigure> figures = new List<IFigure>();
                if (layer != null) figures = layer.Figures.ToList();
                _mfgGhostNodeFs = new List<IFigure>();
                foreach (var fig in figures)
                {
                    var schmPoint = FindQueries.Schm(_design, fig.UniqueName);
                    double existing = 20;
                    // The copy is scaled by 20 about its fit-box center, so it grows in place
                    // without moving.
                    IFigure nodeFig = fig.ScaleAt(existing, new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY));
                    // Copying UniqueName lets a hit on a ghost toggle the same selection key as
                    // the real figure, and lets Redraw match ghosts to selections.
                    nodeFig.UniqueName = fig.UniqueName;
                    nodeFig.Tag = fig.Tag;
                    nodeFig.Category = fig.Category;
                    // Bound boxes are rebuilt after scaling so collision tests use the enlarged
                    // shape.
                    nodeFig.SetBoundBoxes();
                    _mfgGhostNodeFs.Add(nodeFig);
                }
                _collCheck = new CollisionChecker2(
                design.Presentor.View,
                design.Presentor.SelectionService,
                null, _mfgGhostNodeFs
                );
            }
            else
            {

                // The layer may be null when AppHelper finds none; the checker receives it as is.
                _collCheck = new CollisionChecker2(
                design.Presentor.View,
                design.Presentor.SelectionService,
                AppHelper.GetLayer(design, collCheckLayer),
                null
                );
            }

        }

        #region IController 成员
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointD pt = new PointD(0, 0);
            // The checker works in CAD coordinates, while the selection service takes the raw
            // screen location.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref pt);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(pt);
            // A hit on an unselected figure adds it and a hit on a selected one removes it; each
            // change triggers a full re-render so the highlights update.
            if (_collCheck.Success)
            {
                IFigure figure = _collCheck.CollisionFigure;
                if (figure != null)
                {
                    if (!_selFigures.ContainsKey(figure.UniqueName))
                    {
                        _selFigures.Add(figure.UniqueName, figure);
                        _design.Presentor.View.RenderAll(false);

                    }
                    else
                    {
                        _selFigures.Remove(figure.UniqueName);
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
            // The hover point is kept in a field that serves as the conversion target.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_movePoint);
            // Only the dynamic view is refreshed, which causes Redraw to show the new hover
            // result.
            _design.Presentor.View.UpdateDynamicView();
        }
        public void OnMouseUp(MouseEventArgs e)
        {

        }
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter does nothing while the selection is empty, so subscribers always find at
                // least one selected figure.
                if (_selFigures.Count > 0)
                {
                    // The handler is copied to a local before the null check, so an unsubscribe
                    // between the check and the call cannot leave a null delegate.
                    CompleteActionHandler del = Completed;
                    if (del != null)
                    {
                        del();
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
            // Selected figures are outlined only in ghost mode; in layer mode only the hovered
            // figure is highlighted.
            if (_mfgGhostNodeFs!=null)
            {
                foreach (var item in _mfgGhostNodeFs)
                {
                    if (_selFigures.ContainsKey(item.UniqueName))
                    {
                        item.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_collision, null);

                    }
                }
            }
            // The hover outline is drawn last, so it sits above the selection outlines.
            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target1, null);
            }
        }
        public ICollisionChecker CollisionChecker
        {
            get { return _collCheck; }
        }
        public IFigure BaseFigure { get; set; }
        public bool CanDraw { get { return true; } }
        #endregion

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers see the selection as it
        /// stands when Completed fires.
        /// </summary>
        public Dictionary<string, IFigure> SelFigures { get { return _selFigures; } }

    }
}
