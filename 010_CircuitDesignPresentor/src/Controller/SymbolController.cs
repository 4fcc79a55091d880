/*
 * Lets the user drag a single schematic symbol and previews where it will land. On mouse down the
 * controller puts its ghost copy back on the symbol. If the press hits the symbol and no resize is
 * in progress, it starts a body move. Each mouse move shifts the ghost by the selection service's
 * per-tick offset, and mouse up records the move through AddFreeAction. While dragging, a guide
 * segment can join the centre of the parent connectivity figure to the ghost's centre.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using CommPackage;

namespace CircuitDesignPresentor.Controller
{
    public class SymbolController : BaseCircuitController
    {
        /// <summary>
        /// Guide segment whose first end stays at the parent figure's centre; its second end starts
        /// at the symbol's centre and then follows the ghost.
        /// </summary>
        private SegmentFigure _linkFig;

        /// <summary>
        /// True only after SetRelationFigure found the parent figure; it gates both updating and
        /// drawing the guide segment.
        /// </summary>
        private bool _showLink;

        public bool CanSelfMove { get; set; }

        public SymbolController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _linkFig = new SegmentFigure(0, 0, 0, 0);
            _showLink = false;
        }

        #region 컨트롤러

        public override void Initialize()
        {
            base.Initialize();

            // Copying both boxes puts the ghost back on the symbol, so a new drag starts from
            // where the symbol is now.
            _ghostFigure.FitBox.Set(Figure.FitBox);
            _ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            _showLink = SetRelationFigure();
        }

        /// <summary>
        /// Returns false, leaving the guide hidden, when the figure has no tag, the parent record
        /// is missing, the module is neither CON nor MFG, or the layer has no figure with the
        /// record's id. CON searches the circuit link layer and MFG the backyard line layer.
        /// </summary>
        private bool SetRelationFigure()
        {
            if (Figure.Tag == null) return false;

            string parentSchmId = FindQueries.ParentSchmId(_design, Figure);

            SchmConn sc = FindQueries.Schm(_design, parentSchmId);

            if (sc == null) return false;

            ILayer layer = null;

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.CON.ToString())
                layer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitLink.ToString());

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.MFG.ToString())
                layer = AppHelper.GetLayer(_design, MfgLayerCategory.LineOfBackyard.ToString());

            if (layer == null) return false;       

            IFigure wf = layer.FindFigure(sc.Id);

            if (wf == null) return false;

            _linkFig.X1 = wf.FitBox.CenterX;
            _linkFig.Y1 = wf.FitBox.CenterY;
            _linkFig.X2 = Figure.FitBox.CenterX;
            _linkFig.Y2 = Figure.FitBox.CenterY;
            return true;
        }

        public override void SetRelationControllers()
        {
            // The symbol may move on its own only when it is part of the current selection.
            if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName))
                CanSelfMove = true;
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialising on every press discards any ghost offset left over from an earlier
            // drag.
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
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
                if (_showLink)
                {
                    // Only the second end moves: with the parent centre at (0,0) and the ghost
                    // centre moving from (40,10) to (50,10), the segment becomes (0,0)-(50,10).
                    _linkFig.X2 = _ghostFigure.FitBox.CenterX;
                    _linkFig.Y2 = _ghostFigure.FitBox.CenterY;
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

        #endregion

        #region 그래픽 객체

        public override void Redraw(Graphics graphics)
        {
            // Hidden figures draw nothing, not even the ghost or the guide.
            if (_design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(Figure.UniqueName))
                return;

            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

            // The ghost and the guide appear only while a drag or other control is active.
            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
                if (_showLink)
                    _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen, null);
            }
        }

        #endregion
    }
}
