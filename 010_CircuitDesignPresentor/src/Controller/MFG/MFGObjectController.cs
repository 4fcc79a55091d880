/*
 * Drives mouse interaction and highlighting for a figure on the MFG layers. A mouse down resets
 * the ghost to the figure's boxes and, on a hit, arms a body move and looks up the figure's owner:
 * the figure's SchmConn gives a parent id, the parent's type picks the subcircuit, connector or
 * object layer, and that layer yields the owner figure. Each mouse move drags the ghost by the
 * selection service's per-tick offset and pulls the end of a guide segment along with the ghost's
 * centre, while its start stays on the owner's centre. Mouse up records the move through
 * AddFreeAction. Redraw highlights the figure and, while controlling, the ghost and the guide
 * segment.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class MFGObjectController : BaseCircuitController
    {

        #region Fildes

        /// <summary>
        /// Guide segment from the owner figure's centre to this figure's centre, or to the ghost's
        /// centre while dragging.
        /// </summary>
        private SegmentFigure _linkFig;
        /// <summary>
        /// True only when SetRelationFigure found an owner figure; gates updating and drawing of
        /// the guide segment.
        /// </summary>
        private bool _showLink;
        #endregion

        #region Properties

        /// <summary>
        /// Set by SetRelationControllers when this figure is itself in the selection.
        /// </summary>
        public bool CanSelfMove { get; set; }

        #endregion

        #region Constructors

        public MFGObjectController(ICircuitDesign design, IFigure figure) : base(design, figure)
        {
            _linkFig = new SegmentFigure(0, 0, 0, 0);
            _showLink = false;
        }

        #endregion

        #region CircuitBasedController member

        public override void Initialize()
        {
            base.Initialize();

            // Copying the figure's boxes into the ghost makes each drag start from the figure's
            // current position.
            _ghostFigure.FitBox.Set(Figure.FitBox);
            _ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            _showLink = SetRelationFigure();
        }

        /// <summary>
        /// Every step of the lookup can fail (no SchmConn, empty parent id, no parent SchmConn, no
        /// layer, no owner figure on it); any failure returns false and no guide segment is shown.
        /// </summary>
        private bool SetRelationFigure()
        {
            ILayer ownerLayer = null;
            SchmConn fromSchm = FindQueries.Schm(_design, Figure.UniqueName);
            if (fromSchm == null) return false;
            if (string.IsNullOrEmpty(fromSchm.ParentId)) return false;

            SchmConn toSchm = FindQueries.Schm(_design, fromSchm.ParentId);
            if (toSchm == null) return false;

            EntityType ownerType = (EntityType)toSchm.Type;
            // Owners of type WSubCircuit and WConnector have their own layers; every other owner
            // type is searched for on the MFG object layer.
            if (ownerType == EntityType.WSubCircuit)
                ownerLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MFGSubCircuit.ToString());
            else if (ownerType == EntityType.WConnector)
                ownerLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MFGConnector.ToString());
            else
                ownerLayer = AppHelper.GetLayer(_design, MfgLayerCategory.MFGObject.ToString());

            if (ownerLayer == null) return false; ;

            IFigure ownerFig = ownerLayer.FindFigure(toSchm.Id);
            if (ownerFig == null) return false;

            // The segment runs from the owner's fit-box centre to this figure's fit-box centre, so
            // before any move it joins the two figures.
            _linkFig.X1 = ownerFig.FitBox.CenterX;
            _linkFig.Y1 = ownerFig.FitBox.CenterY;
            _linkFig.X2 = Figure.FitBox.CenterX;
            _linkFig.Y2 = Figure.FitBox.CenterY;

            return true;

        }

        public override void SetRelationControllers()
        {
            if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName))
                CanSelfMove = true;
            // Child controllers are then attached through CircuitControlAgent for this figure.
            CircuitControlAgent.SetMfgChilds(_design, this, Figure);
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize runs on each press, so the ghost and guide segment are rebuilt from the
            // figure's current state before the hit test.
            Initialize();
            if (IsNotSizeControlling)
            {
                if (HitTest(e.X, e.Y))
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
                // Each move event shifts the ghost by one tick's worth of movement taken from the
                // selection service.
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
                if (_showLink)
                {
                    // Only the segment's end follows the ghost; its start stays on the owner's
                    // centre.
                    _linkFig.X2 = GhostFigure.FitBox.CenterX;
                    _linkFig.Y2 = GhostFigure.FitBox.CenterY;
                }

            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // A move is recorded only when the press hit the figure and armed CanBodyMove.
            if (CanBodyMove)
                AddFreeAction();
        }

        public override void OnKeyDown(KeyEventArgs e)
        { }

        public override void Redraw(Graphics graphics)
        {
            // Text figures, and compound figures made only of text, get a box around the figure
            // and a ghost outline on every redraw.
            if (Figure is IText || IsCompoundText())
            {
                DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);
                GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, _brush);
            }
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);
            if (IsControllingTriggered)
            {
                // The ghost and the guide segment are drawn only while a control action is in
                // progress.
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
                if (_showLink)
                    _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen, null);
            }
        }

        /// <summary>
        /// True only for a compound figure with at least one child where every non-null child is a
        /// TextFigure; for example children [text, null, text] give true and [text, line] give
        /// false.
        /// </summary>
        private bool IsCompoundText()
        {
            CompoundFigure compoundFig = Figure as CompoundFigure;
            if (compoundFig == null) return false;
            if (compoundFig.Figures == null || compoundFig.Figures.Count == 0) return false;
            foreach (var fig in compoundFig.Figures)
            {
                if (fig == null) continue;
                TextFigure textFig = fig as TextFigure;
                if (textFig == null) return false;
            }
            return true;
        }
        /// <summary>
        /// True only for a compound figure with exactly one child, and that child a TextFigure.
        /// </summary>
        private bool IsMConnectorText()
        {

            CompoundFigure compoundFig = Figure as CompoundFigure;
            if (compoundFig == null) return false;
            if (compoundFig.Figures == null || compoundFig.Figures.Count != 1) return false;

            TextFigure textFig = compoundFig.Figures[0] as TextFigure;
            if (textFig == null) return false;
            return true;
        }
        #endregion
    }
}
