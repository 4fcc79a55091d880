/*
 * Supplies the state and helpers shared by the harness creation tools. The constructor stores the
 * design and builds a highlight pen colored to contrast with the presentor's background. It also
 * subscribes a hover detector whose stop event runs a snap check and refreshes the dynamic view.
 * Derived tools move m_clickCounter up from the idle value -1 and use CanDraw and their own tests
 * to decide when to draw or commit. Point helpers turn mouse positions into snapped or plain CAD
 * coordinates, and Dispose detaches the hover detector once.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Drawing;
using WiringSystem.Presentor.Helper;

#endregion

namespace WiringSystem.Presentor.CreationTool
{
    public abstract class CreateHarnessTool : System.IDisposable
    {
        protected PointD m_startPoint = PointD.Empty;
        protected PointD m_endPoint = PointD.Empty;

        /// <summary>
        /// -1 means no click yet; IncreaseClickCounter makes the first click 0.
        /// </summary>
        protected int m_clickCounter = -1;
        protected Pen m_highlightPen;
        protected ISnapController m_toolSnapController;

        protected MouseHoverDetector m_toolHoverDetector;

        protected bool m_toolDisposed;

        protected TextBox m_inputTextBox;

        protected CreateHarnessTool(IHarnessDesign design)
        {
            Design = design;

            var control = design.Presentor as Control;
            // Cast separately to CadControl for the hover detector; this is null when Presentor is
            // not a CadControl.
            var presentor = Design.Presentor as CadControl;

            string resourceId = GraphicsHelper.GetResourceId(control, "HarnessCreationToolID");
            m_highlightPen = GraphicsFactory.GetPen(resourceId);
            m_toolSnapController = design.Presentor.SnapController;
            m_toolHoverDetector = new MouseHoverDetector(presentor);
            m_toolHoverDetector.MouseStoped += m_mouseHoverDetector_MouseStoped;
            
            // The complementary color keeps the highlight visible on the current background.
            // Without a Control, the default drawing pen color is used instead. Both branches set
            // a width of 1.2.
            if (control != null)
            {
                Color color = control.BackColor;
                m_highlightPen.Color = GraphicsHelper.GetComplementaryColor(color);
                m_highlightPen.Width = 1.2f;
            }
            else
            {
                m_highlightPen.Color = GraphicsStyle.DrawFigurePenColor;
                m_highlightPen.Width = 1.2f;
            }

        }

        private void m_mouseHoverDetector_MouseStoped(int x, int y)
        {
            m_toolSnapController.Check(new Point(x, y));
            Design.Presentor.View.UpdateDynamicView();
        }
 
        protected IHarnessDesign Design
        {
            get;
            private set;
        }

        protected void InitClickCounter()
        {
            m_clickCounter = -1;
        }

        protected void IncreaseClickCounter()
        {
            m_clickCounter++;
        }

        protected void DecreaseClickCounter()
        {
            m_clickCounter--;
        }

        protected void CreateFigureAction(IFigure figure)
        {
            Design.Presentor.View.AddVisibleFigure(figure);
            // Records a CreateFigureAction, with the figure container and selection service, after
            // the figure is already shown.
            Design.Presentor.FigureContainer.ActionManager.RecordAction(
                new CreateFigureAction(figure, Design.Presentor.FigureContainer, Design.Presentor.SelectionService));
        }

        protected virtual void Initialize()
        {
        }

        protected virtual bool MakeFigure(Point mouseLocation)
        {
            return false;
        }

        public virtual bool CanDraw
        {
            // With the starting value -1, nothing is drawn until the first click.
            get { return m_clickCounter >= 0; }
        }
        
        protected void SetPoint(Point mouseLocation, ref PointD point)
        {
            // A snap point held by the snap controller, such as one set at the last hover check,
            // wins over the raw mouse position.
            if(m_toolSnapController.ExistSnapPoint)
            {
                point.X = m_toolSnapController.SnapPointX;
                point.Y = m_toolSnapController.SnapPointY;   
            }
            else
            {
                AppHelper.SetPoint(Design, mouseLocation, ref point);
            }
        }

        protected void SetSnapPoint(Point mouseLocation, ref PointD point)
        {
            AppHelper.SetSnapPoint(Design, mouseLocation, ref point);
        }
        protected PointD GetSnapPoint(Point mouseLocation)
        {
            PointD point = new PointD(0,0) ;

            // Adds the offset VirtualMousePos minus MouseMoveStartPos to the mouse position. For
            // example, mouse (100, 50), virtual (30, 10) and start (20, 10) give (110, 50) before
            // snapping.
            point.X = (mouseLocation.X + (Design.Presentor.View.ViewHandler.VirtualMousePos.X - Design.Presentor.View.ViewHandler.MouseMoveStartPos.X)) ;
            point.Y = (mouseLocation.Y + (Design.Presentor.View.ViewHandler.VirtualMousePos.Y - Design.Presentor.View.ViewHandler.MouseMoveStartPos.Y));

            return AppHelper.GetSnapPoint(Design, point);
        }
        protected PointD GetSnapPoint(PointD cadLocation)
        {
            return AppHelper.GetSnapPoint(Design, cadLocation);
        }
 
        /// <summary>
        /// Finalizer path: releases the hover detector if Dispose was never called.
        /// </summary>
        ~CreateHarnessTool()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call from Dispose or the finalizer returns here without touching the
            // detector again.
            if (m_toolDisposed)
                return;

            if (disposing)
            {
            }

            if (m_toolHoverDetector != null)
            {
                m_toolHoverDetector.MouseStoped -= m_mouseHoverDetector_MouseStoped;
                m_toolHoverDetector.Dispose();
            }

            m_toolDisposed = true;
        }
    }
}
