/*
 * Controller for dragging a symbol hole number text. When only text figures are selected and this
 * text belongs to a hole in the symbol document, Initialize sets up a guide line from the center
 * of the hole's boundary area to the text center. Mouse moves keep the end of that line on the
 * ghost text. Holding Shift snaps both the drag and the committed action to grid ticks; otherwise
 * the movement is free.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPresentor.Controller;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Controller.Symbol
{
    /// <summary>
    /// 表示 <see cref="TextFigure"/> 的編輯器。
    /// </summary>
    public class SymbolHoleNumberController : BaseCircuitController
    {
        /// <summary>
        /// Guide line drawn during a drag. Its start stays on the boundary center and its end
        /// follows the ghost.
        /// </summary>
        private readonly SegmentFigure _linkFig;
        /// <summary>
        /// Set by Initialize, and false unless SetRelationFigure found a boundary.
        /// </summary>
        private bool _showLink;

        /// <summary>
        /// 文字控制器。
        /// </summary>
        public SymbolHoleNumberController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _linkFig = new SegmentFigure(0d, 0d, 0, 0);
            _showLink = false;
        }

        public override void Initialize()
        {
            base.Initialize();
            _showLink = SetRelationFigure();
        }

        /// <summary>
        /// 設定相關聯的圖元控制器 (只限於空中設定)。
        /// </summary>
        public override void SetRelationControllers()
        { }


        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            #region * PRE-CHECK *
            // Initialize runs on every press, so the guide line is rebuilt from the current
            // positions.
            Initialize();
            if (!IsNotSizeControlling)
                return;
            #endregion

            if (HitTest(e.X, e.Y))
            { CanBodyMove = true; }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                // Shift is compared for equality, so Shift held together with another modifier
                // gives free movement.
                if (Control.ModifierKeys == Keys.Shift)
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                else
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);

                if (_showLink)
                {
                    _linkFig.X2 = GhostFigure.FitBox.CenterX;
                    _linkFig.Y2 = GhostFigure.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The Shift state at release decides between a grid and a free commit, whatever was
            // held during the drag.
            if (Control.ModifierKeys == Keys.Shift)
                AddGridAction();
            else
                AddFreeAction();
        }

        public override void OnKeyDown(KeyEventArgs e)
        { }

        public override void Redraw(Graphics graphics)
        {
            DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);

            if (IsControllingTriggered)
            {
                GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _textSelectPen, _brush);
                if (_showLink)
                    _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen);
            }
        }

        public override void Update()
        { }

        /// <summary>
        /// Returns false at the first missing piece: a selection that is not all text, no symbol
        /// document, no hole entry for this figure, no boundary layer, or no boundary figure in
        /// that layer. On success, both ends of the line are placed on the fit box centers.
        /// </summary>
        private bool SetRelationFigure()
        {
            if (!OnlyTextSelection)
                return false;

            SymbolDocument doc = _design.SymDocument;
            if (doc == null)
                return false;

            if (!doc.Holes.ContainsKey(Figure.UniqueName))
                return false;

            string layerName = SymbolLayerCategory.切割範圍_Boundary.ToString();
            string boundaryId = doc.Holes[Figure.UniqueName].BoundaryAreaId;

            ILayer layer = AppHelper.GetLayer(_design, layerName);
            if (layer == null)
                return false;

            IFigure boundary = layer.FindFigure(boundaryId);
            if (boundary == null)
                return false;

            _linkFig.X1 = boundary.FitBox.CenterX;
            _linkFig.Y1 = boundary.FitBox.CenterY;
            _linkFig.X2 = Figure.FitBox.CenterX;
            _linkFig.Y2 = Figure.FitBox.CenterY;
            return true;
        }

        /// <summary>
        /// True when every selected figure is an IText, and also when nothing is selected.
        /// </summary>
        protected bool OnlyTextSelection
        {
            get
            {
                IDictionary<string, IFigure> dict = _design.Presentor.SelectionService.SelectionFigures;
                foreach (var entry in dict)
                {
                    IText txt = entry.Value as IText;
                    if (txt == null)
                        return false;
                }   
                return true;
            }
        }
    }

    
}
