/*
 * Interactive tool that aligns end points. A mouse move passes the cursor location to
 * AlignEndPointActor and refreshes the dynamic view. Redraw paints the note graphics built once in
 * the constructor and then the actor's preview. A mouse press asks the actor for undo actions.
 * When there are any, they are recorded on the design's action manager, the view is fully
 * re-rendered and it returns to selection mode. A press that yields no actions leaves the tool
 * active.
 */
using CircuitDesignPresentor.CreationTool;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit
{
    public class AlignEndPointTool : CreateHarnessTool, IController
    {
        private IView _view;
        private List<NoteGraphics> _ngs;

        public AlignEndPointTool(CircuitDesignPackage.Document.ICircuitDesign design) :
            base(design)
        {
            _view = _design.Presentor.View;
            _ngs = NoteCreator.AlignEndPoint(_design.Project.Setting);
        }

        public void OnKeyDown(KeyEventArgs e)
        {

        }
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (AlignEndPoint())
                _design.Presentor.View.RestoreSelectionMode();
        }
        public void OnMouseMove(MouseEventArgs e)
        {
            AlignEndPointActor.Do(e.Location, false);
            _view.UpdateDynamicView();
        }
        public void OnMouseUp(MouseEventArgs e)
        {

        }
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            AlignEndPointActor.Draw(graphics);
        }
        public void Update()
        {

        }
        public override bool CanDraw
        {
            get { return true; }
        }

        protected override void Initialize()
        {


        }

        /// <summary>
        /// Returns false, leaving the view untouched, when the actor has nothing to apply.
        /// Recording every action inside one transaction makes the whole alignment a single undo
        /// step.
        /// </summary>
        private bool AlignEndPoint()
        {
            List<GuiLabs.Undo.IAction> ias = AlignEndPointActor.Create();
            if (ias.Count == 0)
                return false;

            GuiLabs.Undo.ActionManager am = _design.ActionManager;

            using (GuiLabs.Undo.Transaction transaction = GuiLabs.Undo.Transaction.Create(am))
            {
                foreach (GuiLabs.Undo.IAction ia in ias)
                {
                    am.RecordAction(ia);
                }
            }
            _design.Presentor.View.RenderAll(true);

            return true;
        }
    }
}
