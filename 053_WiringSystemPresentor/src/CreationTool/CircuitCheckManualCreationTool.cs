/*
 * Places a circuit check symbol. The symbol follows the cursor with its top-left corner on it, and
 * a left click records a CreateFigureAction that adds it to the figure container. After any left
 * click the view re-renders and returns to selection mode, whether or not a symbol was created.
 */
namespace WiringSystem.Presentor.CreationTool
{
    using System.Windows.Forms;
    using ZenbeNex;
    using ZenbeNex.Controller;    
    using Lemonade.Mathmatics;

    using ZenbeNex.View;
    // using Lemonade.CollectionHelper; (no file declares this namespace)
    using ZenbeNex.Command;
    
    public class CircuitCheckManualCreationTool : CreateHarnessTool, IController
    {
        #region Constructor...
        private IFigure _ccs;
        private PointD _movePoint;

        public CircuitCheckManualCreationTool(IHarnessDesign design, IFigure circuitchecksymbol)
            : base(design)
        {
            _ccs = circuitchecksymbol;
            _movePoint = new PointD(0, 0);
        }
        #endregion

        #region Implementation of IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();

                if (CanDraw)
                {
                    if (_ccs != null)
                    {
                        // The action goes through the design's ActionManager via RecordAction with
                        // index -1; the tool does not add the figure itself.
                        var figureAction = new CreateFigureAction(_ccs, Design.Presentor.FigureContainer, Design.Presentor.SelectionService, -1);
                        Design.ActionManager.RecordAction(figureAction);
                    }
                }
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The hover position is updated before the CAD point is computed, and the snap
            // controller is reset to the cursor after the move.
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);
            SetPoint(e.Location, ref _movePoint);

            if (_ccs != null)
            {
                //스냅은 없음.
                _ccs.Move(new Vector2D(_movePoint.X - _ccs.FitBox.Left, _movePoint.Y - _ccs.FitBox.Top));
                // The move puts the fit box's top-left on the cursor: cursor (120, 80) with the
                // box at (100, 70) moves it by (20, 10). Bounds are then recomputed so FitBox
                // stays current for the next move.
                _ccs.SetBoundBoxes();

                Design.Presentor.View.UpdateDynamicView();
            }
            m_toolSnapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {        
        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (_ccs != null)
            {
                _ccs.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

                graphics.ScaleTransform(15, 15);
                graphics.DrawString("[Move Mode]", GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 0);
                graphics.DrawString("Please select Insert Point.", GraphicsFactory.GetFont("Arial"),
                    System.Drawing.Brushes.Yellow, 0, 1.2f);
                graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"),
                    System.Drawing.Brushes.White, 0, 2.4f);
                graphics.ResetTransform();
            }
        }
        #endregion
   
        #region Privates...
        protected override void Initialize()
        {
        }

        public override bool CanDraw
        {
            // Any counter of -1 or more allows creation on click.
            get { return m_clickCounter >= -1; }
        }
        #endregion 
    }
}
