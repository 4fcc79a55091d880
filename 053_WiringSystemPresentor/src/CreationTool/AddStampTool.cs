/*
 * Stamp placement tool. A preview figure from the addition info follows the cursor through a
 * center-point mover, and one left click runs StampCreation and returns the view to selection
 * mode. The click counter is reset after the stamp is made. CanDraw accepts any counter of -1 or
 * more, so the preview keeps moving until the click.
 */
namespace WiringSystem.Presentor.CreationTool
{
    using System.Windows.Forms;
    using ZenbeNex;
    using ZenbeNex.Command;
    using ZenbeNex.Controller;
    using ZenbeNex.Util;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    using WiringSystem.Presentor.CompositeAction;
    using WiringSystem.Presentor.Helper;

    public class AddStampTool : CreateHarnessTool, IController
    {
        #region Private Fields
        private readonly IHarnessDesign _mDesign;
        private readonly PartAdditionInfo _mAdditioninfo;
        private readonly IFigureMover _mFigureMover;
        private readonly IFigure _mInitFigure;        
        #endregion
        #region Protected Fields
        protected MouseHoverDetector MMouseHoverDetector;
        #endregion
        #region constructor...
        public AddStampTool(IHarnessDesign design, PartAdditionInfo pai)
            : base(design)
        {
            _mDesign = design;
            _mAdditioninfo = pai;
            _mInitFigure = _mAdditioninfo.AssignmentFigure;
            // The mover is given the assignment figure, and the field is then set to the mover's
            // own Figure, which is the one the mover keeps centered on the cursor.
            _mFigureMover = new CenterPointFigureMover(design.Presentor.View, _mInitFigure);
            _mInitFigure = _mFigureMover.Figure;            
        }
        #endregion

        #region Implementation of IController
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            IncreaseClickCounter();
            
            var snapPointCd = new PointD(0,0);
            AppHelper.SetSnapPoint(_mDesign, e.Location, ref snapPointCd);

            // Perform the action
            var action = new StampCreation(_mDesign, _mAdditioninfo);
            // StampCreation receives only the design and the addition info; the click location is
            // not passed to it.
            action.Execute();

            // Refresh            
            InitClickCounter();
            _mDesign.Presentor.View.RenderAll(true);
            _mDesign.Presentor.View.RestoreSelectionMode();
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (!CanDraw) return;
            _mFigureMover.Move(e.Location);
            _mDesign.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            _mAdditioninfo.AssignmentFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);

            // Three status lines are drawn at scaled y 0, 1.2 and 2.4. The transform is reset
            // afterwards so later drawing is unscaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString("[Insert Stamp]", GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 0);
            graphics.DrawString("Stamp position picking", GraphicsFactory.GetFont("Arial"), 
                System.Drawing.Brushes.White, 0, 1.2f);
            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 2.4f);
            graphics.ResetTransform();
        }


        public void Update()
        {
        }
        #endregion
        
        #region privates..


        public override bool CanDraw
        {
            get { return m_clickCounter >= -1; }
        }
        #endregion
    }
}
