/*
 * Holds a list of undoable actions and either records them together in the design's ActionManager
 * inside one transaction, queues them to run after the mouse is released, or executes them
 * directly without undo.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper
{
    public class UpdateActionInfo
    {
        /// <summary>
        /// Set only by the constructors that take a design; after the parameterless constructor the
        /// no-argument ExcuteActions has no design to use.
        /// </summary>
        private readonly ICircuitDesign _design;
        public List<AbstractAction> Actions { get; set; }

        public UpdateActionInfo()
        {
            Actions = new List<AbstractAction>();
        }

        public UpdateActionInfo(
            ICircuitDesign design,
            List<AbstractAction> actions)
        {
            _design = design;
            Actions = actions;
        }
        public UpdateActionInfo(
            ICircuitDesign design)
        {
            _design = design;
            Actions = new List<AbstractAction>();
        }
        /// <summary>
        /// Mouse가 Up될 때 실행될 Action들을 등록한다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="actions"></param>
        public void AddActionsOnMouseUpEvent(
            ICircuitDesign design, List<AbstractAction> actions)
        {
            // Uses the design passed in, not the stored one.
            foreach (var a in actions)
            {
                design.Presentor.SelectionService.AfterMouseUpActions.Add(a);
            }
        }
        /// <summary>
        /// 메모리상 적용하고, Undoable 하도록 Action을 생성후 ActionManager에게 저장한다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="actions"></param>
        public void ExcuteActions(
            ICircuitDesign design, List<AbstractAction> actions)
        {
            var am = design.ActionManager;

            using (Transaction.Create(am))
            {
                // Records the actions passed in.
                foreach (var a in actions)
                {
                    am.RecordAction(a);
                }
            }
        }
        public void ExcuteActions()
        {
            var am = _design.ActionManager;
            // The list is copied before recording; an empty list returns without opening a
            // transaction.
            var actions = new List<AbstractAction>(Actions);
            if (actions.Count == 0)
                return;
            using (Transaction.Create(am))
            {
                foreach (var a in actions)
                {
                    am.RecordAction(a);
                }
            }
            // Cleared after recording, so a second call does not record the same actions again.
            Actions.Clear();
        }
        public void NoneUndoableExecuteActions()
        {
            // Actions run directly, are not recorded for undo, and stay in the list.
            foreach (var a in Actions)
            {
                a.Execute();
            }
        }
    }
}
