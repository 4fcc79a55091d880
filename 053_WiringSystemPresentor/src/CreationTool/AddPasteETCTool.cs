/*
 * Lets the user place a block described by a PartAdditionInfo: its figure follows the mouse, and
 * one left click creates the block and returns the view to selection mode. The constructor wraps
 * the assignment figure in a CenterPointFigureMover. OnMouseMove drives that mover and repaints
 * the dynamic view. Redraw paints the figure highlight with instruction text on top, and
 * OnMouseDown runs an EtcCreation and re-renders the whole view.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Drawing;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.CompositeAction;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddPasteETCTool : CreateHarnessTool, IController
    {
        readonly IHarnessDesign _mDesign;
        readonly CompositeAction.PartAdditionInfo _mAdditioninfo;
        readonly IFigureMover _mFigureMover;
        readonly IFigure _mInitFigure;
        protected MouseHoverDetector MMouseHoverDetector;
        
        public AddPasteETCTool(IHarnessDesign design, CompositeAction.PartAdditionInfo pai)
            : base(design)
        {

            _mDesign = design;
            _mAdditioninfo = pai;

            _mInitFigure = _mAdditioninfo.AssignmentFigure;
            // OnMouseMove moves this mover, which is what makes the figure follow the cursor
            // before the click.
            _mFigureMover = new CenterPointFigureMover(design.Presentor.View, _mInitFigure);
            _mInitFigure = _mFigureMover.Figure;
        }

        public void OnMouseDown(MouseEventArgs e)
        {

            if (e.Button != MouseButtons.Left)
                return;


            // The counter is raised here and reset right after the creation runs, so its raised
            // value lasts only for this one click.
            IncreaseClickCounter();
           
            PointD pCM = new PointD(0, 0);
            AppHelper.SetSnapPoint(_mDesign, e.Location, ref pCM);

            // One click is enough: the creation command runs at once with the design and the
            // addition info given at construction.
            var etcCr = new EtcCreation(_mDesign,_mAdditioninfo);
            etcCr.Execute();
            
            InitClickCounter();

 
            _mDesign.Presentor.View.RenderAll(true);
            _mDesign.Presentor.View.RestoreSelectionMode();
           
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {

            if (CanDraw == false)
                return;

            _mFigureMover.Move(e.Location);
            _mDesign.Presentor.View.UpdateDynamicView();
           
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            _mAdditioninfo.AssignmentFigure.HighlightDraw(graphics, this.Design.Presentor.View.ViewHandler, this.m_highlightPen, (Brush)null);
            // Scaling by 15 turns the text offsets 0, 1.2 and 2.4 into rows 0, 18 and 36 units
            // down. ResetTransform afterwards keeps later drawing unscaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString("[Insert Block]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);
            graphics.DrawString("Block position picking", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 1.2F);
            graphics.DrawString("Cancel : ESC", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 2.4F);
            graphics.ResetTransform();
        }

        public void Update()
        {
           
        }

        public override bool CanDraw
        {
            get
            {
                // This accepts a counter of -1 as well as higher values, one step lower than the
                // threshold of 0 in AddSlotTool.
                return m_clickCounter >= -1;
            }

        }
    }
}
