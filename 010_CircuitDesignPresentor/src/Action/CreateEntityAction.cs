/*
 * Undoable action that stores one circuit entity in an entity manager's Entities dictionary under
 * the entity's Id, and removes that Id again on undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action
{
    public class CreateEntityAction : AbstractAction
    {
        EntityManager _mgr;
        ICircuitEntity _entity;

        public CreateEntityAction(EntityManager mgr, ICircuitEntity entity)
        {
            _mgr = mgr;
            _entity = entity;
        }

        protected override void ExecuteCore()
        {
            // An Id already present is overwritten rather than added, so a repeated execute does
            // not throw on a duplicate key.
            if (_mgr.Contains(_entity.Id))
                _mgr.Entities[_entity.Id] = _entity;
            else
                _mgr.Entities.Add(_entity.Id, _entity);
        }

        protected override void UnExecuteCore()
        {
            if (_mgr.Contains(_entity.Id))
                _mgr.Entities.Remove(_entity.Id);
        }

        public ICircuitEntity Entity { get { return _entity; } }
    }
}
