/*
 * Mouse moves pass the pointer to AlignEndPointActor and refresh the dynamic view, and Redraw
 * paints the note graphics and then the actor's guide and marker. A mouse press asks the actor for
 * alignment actions. If there are any, they are recorded, the view is fully re-rendered and
 * selection mode is restored.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CreationTool;
using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 다른 Instance를 참조해 선분을 변경한다.
    /// </summary>
    public class AlignEndPointTool : CreateHarnessTool, IController
    {
        IView _view;
        List<NoteGraphics> _ngs;
        public AlignEndPointTool(ICircuitDesign design) : base(design)
        {
            _view = _design.Presentor.View;
            _ngs = NoteCreator.AlignEndPoint(_design.Project.Setting);
        }

        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e) { }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e) { }

        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Selection mode returns only when something was aligned, so a press away from any
            // target leaves this tool active.
            if (AlignEndPoint()) _design.Presentor.View.RestoreSelectionMode();
        }

        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Passing false skips grid snapping, so the raw logical point is tested against
            // segment ends.
            AlignEndPointActor.Do(e.Location, false);
            _view.UpdateDynamicView();
        }

        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e) { }

        public override bool CanDraw { get { return true; } }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            AlignEndPointActor.Draw(graphics);
        }

        public void Update() { }

        protected override void Initialize() { }

        private bool AlignEndPoint()
        {
            List<IAction> actions = AlignEndPointActor.Create();
            if (actions.Count == 0) return false;
            ActionManager manager = _design.ActionManager;

            // Recording every action inside one transaction makes the whole alignment a single
            // undo step.
            using (var action = GuiLabs.Undo.Transaction.Create(manager))
            {
                foreach (IAction item in actions)
                {
                    manager.RecordAction(item);
                }
            }
            _design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}
