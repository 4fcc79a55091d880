/*
 * Wraps a GeneralModelAction as an undoable step: execute creates the model for the entity in the
 * design, and undo deletes it.
 */
using System;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Document.EntityHistoryManager;
using DialogUI;
using CircuitDesignPackage.Entity.Model.OneWireEquipment;
using CircuitDesignPackage.Entity.Model.Multiway;
using CircuitDesignPackage.Entity.Model.Device.ElectricalDevice;
using CircuitDesignPackage.Entity.Model;
using CircuitDesignPackage.Entity.Model.WiringCable;

namespace CircuitDesignPresentor.Action
{
    public class CreateModelAction : AbstractAction
    {
        private readonly GeneralModelAction _gma;

        public CreateModelAction(ICircuitDesign design, ICircuitEntity entity, string activeModule = "")
        {
            // The helper is built once, so execute and undo act on the same instance and on any
            // state it keeps between Create and Delete.
            _gma = new GeneralModelAction(design, entity, activeModule);
        }
        protected override void ExecuteCore()
        {
            _gma.Create();
        }

        protected override void UnExecuteCore()
        {
            _gma.Delete();
        }
    }
}
