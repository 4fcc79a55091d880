/*
 * Drags a figure and draws guide lines from its center to every related figure on the MfgSegments
 * layer. Related figures are found through the ids in the MatchIds of the figure's schematic
 * connection. Initialize and a body-hit mouse down rebuild those lines. Mouse move shifts the
 * ghost and pulls each line's start point to the ghost's center, and mouse up records a free-move
 * action.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class MFGMultiSegmentController : BaseCircuitController
    {
        private SegmentFigure _linkFig;
        /// <summary>
        /// True only when SetRelationFigure found the layer, the connection and at least one match
        /// id. Redraw shows the links only while it is set.
        /// </summary>
        private bool _showLink;
        /// <summary>
        /// Set when the figure itself is among the selected figures.
        /// </summary>
        public bool CanSelfMove { get; set; }

        /// <summary>
        /// Holds one segment per match id. X1/Y1 follow the ghost's center, while X2/Y2 stay at the
        /// related figure's center.
        /// </summary>
        private List<SegmentFigure> _links = new List<SegmentFigure>();
        public MFGMultiSegmentController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _linkFig = new SegmentFigure(0, 0, 0, 0);
            _showLink = false;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Starts the ghost on the original's boxes so the drag begins at the figure's
            // position.
            _ghostFigure.FitBox.Set(Figure.FitBox);
            _ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            _showLink = SetRelationFigure();
        }

        /// <summary>
        /// Returns false when the layer, the connection or any match is missing. In that case
        /// _links keeps its earlier contents, but they are not drawn.
        /// </summary>
        private bool SetRelationFigure()
        {
            ILayer layer = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitDesignPackage.MfgLayerCategory.MfgSegments.ToString());
            if (layer == null) return false;

            SchmConn connSCHM = CircuitDesignPackage.FindQueries.Schm(_design, Figure.UniqueName);

            if (connSCHM == null) return false;
            if (connSCHM.MatchIds.Count == 0) return false;

            _links.Clear();
            int cnt = connSCHM.MatchIds.Count;
            // One segment is created per id before lookup so that idx stays aligned with the key
            // order. An id whose figure is not on the layer keeps its zero segment.
            for (int i = 0; i < cnt; ++i)
            {
                _links.Add(new SegmentFigure(0, 0, 0, 0));
            }

            int idx = 0;
            double cx = Figure.FitBox.CenterX;
            double cy = Figure.FitBox.CenterY;
            foreach (string id in connSCHM.MatchIds.Keys)
            {
                IFigure f = layer.FindFigure(id);
                if (f != null)
                {
                    _links[idx].X1 = cx;
                    _links[idx].Y1 = cy;
                    _links[idx].X2 = f.FitBox.CenterX;
                    _links[idx].Y2 = f.FitBox.CenterY;
                }
                ++idx;
            }
            return true;
        }

        public override void SetRelationControllers()
        {
            if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName))
                CanSelfMove = true;

            CircuitControlAgent.SetMfgChilds(_design, this, Figure);
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            if (IsNotSizeControlling)
            {
                // The hit test uses the click position. The links are recomputed only when the
                // click lands on the figure.
                if (this.HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;

                    _showLink = SetRelationFigure();
                }
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                // Moves by the selection service's ungridded one-tick offset.
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);

                if (_showLink)
                {
                    // Only start points follow the ghost, so each line stretches from the moving
                    // ghost to its fixed related figure.
                    double cx = GhostFigure.FitBox.CenterX;
                    double cy = GhostFigure.FitBox.CenterY;
                    foreach (SegmentFigure f in _links)
                    {
                        f.X1 = cx;
                        f.Y1 = cy;
                    }
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Only body drags record an action, and this controller has no resize path.
            if (CanBodyMove)
                AddFreeAction();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void Redraw(Graphics graphics)
        {
            // The original is always outlined. The ghost and links are drawn only while a drag is
            // active.
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);

            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);

                if (_showLink)
                {
                    foreach (SegmentFigure f in _links)
                    {
                        f.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen);
                    }
                }
            }
        }
    }
}
