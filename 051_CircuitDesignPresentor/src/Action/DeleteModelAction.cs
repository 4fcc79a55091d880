/*
 * Undoably deletes a design entity by delegating to a GeneralModelAction; undo calls its Create to
 * bring the entity back.
 */
using System;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class DeleteModelAction : AbstractAction
    {
        private readonly GeneralModelAction _gma;

        public DeleteModelAction(ICircuitDesign design, ICircuitEntity entity)
        {
            _gma = new GeneralModelAction(design, entity, "");
        }

        protected override void ExecuteCore()
        {
            _gma.Delete();
        }
        protected override void UnExecuteCore()
        {
            _gma.Create();
        }
    }
}
