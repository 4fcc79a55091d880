/*
 * Drags a figure and draws a single guide line from its parent's figure to it. The parent is found
 * in two steps: the figure's own schematic connection gives ParentId, and the parent connection's
 * Type chooses the layer to search (core texts, segments, or connectors for any other type). Mouse
 * move shifts the ghost and pulls the line's end along with it, and mouse up records a free-move
 * action. Redraw also boxes the figure and fills the ghost when the figure is a text or a compound
 * made only of texts.
 */
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class MFGObjectController : BaseCircuitController
    {
        /// <summary>
        /// X1/Y1 stay at the parent figure's center, and X2/Y2 follow the ghost's center.
        /// </summary>
        private SegmentFigure _linkFig;
        /// <summary>
        /// True only when every lookup in SetRelationFigure succeeded. Redraw shows the link only
        /// while it is set.
        /// </summary>
        private bool _showLink;
        /// <summary>
        /// Set when the figure itself is among the selected figures.
        /// </summary>
        public bool CanSelfMove { get; set; }

        public MFGObjectController(ICircuitDesign design, IFigure figure)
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

        private bool SetRelationFigure()
        {
            ILayer layer = null;
            // Any missing step, whether the connection, ParentId, the parent connection, the layer
            // or the parent figure, gives false and no link.
            SchmConn connMap = FindQueries.Schm(_design, Figure.UniqueName);

            if (connMap == null) return false;
            if (string.IsNullOrEmpty(connMap.ParentId)) return false;

            SchmConn connSCHM = FindQueries.Schm(_design, connMap.ParentId);
            if (connSCHM == null) return false;

            // MfgCore maps to the core-text layer and MfgSegment to the segments layer. Every
            // other type falls through to the connectors layer.
            EntityType type = (EntityType)connSCHM.Type;
            if (type == EntityType.MfgCore)
                layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgCoreTexts.ToString());
            else if (type == EntityType.MfgSegment)
                layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgSegments.ToString());
            else
                layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgConnectors.ToString());


            if (layer == null) return false;

            // The parent figure is looked up by the parent connection's Id on the chosen layer.
            IFigure f = layer.FindFigure(connSCHM.Id);
            if (f == null) return false;

            _linkFig.X1 = f.FitBox.CenterX;
            _linkFig.Y1 = f.FitBox.CenterY;
            _linkFig.X2 = Figure.FitBox.CenterX;
            _linkFig.Y2 = Figure.FitBox.CenterY;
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
                    // Only the link's end moves, so the line stays anchored on the parent.
                    _linkFig.X2 = GhostFigure.FitBox.CenterX;
                    _linkFig.Y2 = GhostFigure.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (CanBodyMove)
                AddFreeAction();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void Redraw(Graphics graphics)
        {

            // A text, or a compound made only of texts, also gets a box around the original and a
            // filled ghost.
            if ((Figure as IText != null) || IsCompoundText())
            {
                DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);
                GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, _brush);
            }

            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);

            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);
                if (_showLink)
                    _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen);
            }
        }

        /// <summary>
        /// Null children are skipped, and any child that is not a TextFigure gives false. For
        /// example, [text, null, text] gives true and [text, line] gives false. A missing or empty
        /// child list gives false.
        /// </summary>
        private bool IsCompoundText()
        {
            CompoundFigure f = Figure as CompoundFigure;
            if (f == null) return false;
            if (f.Figures == null || f.Figures.Count == 0) return false;

            foreach (IFigure ff in f.Figures)
            {
                if (ff == null) continue;

                TextFigure t = ff as TextFigure;
                if (t == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True only for a compound with exactly one child that is a TextFigure.
        /// </summary>
        private bool IsMConnectorText()
        {
            CompoundFigure f = Figure as CompoundFigure;
            if (f == null) return false;
            if (f.Figures == null || f.Figures.Count != 1) return false;

            TextFigure t = f.Figures[0] as TextFigure;
            if (t == null) return false;

            return true;
        }
    }
}
