/*
 * Adds an entity to an EntityManager as an undoable step and exposes the entity it added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Create entity action
    /// </summary>
    public class CreateEntityAction : AbstractAction
    {
        private EntityManager _mgr;
        private ICircuitEntity _entity;

        public CreateEntityAction(EntityManager mgr, ICircuitEntity entity)
        {
            _mgr = mgr;
            _entity = entity;
        }

        protected override void ExecuteCore()
        {
            // A duplicate id is overwritten rather than rejected, so execute works as
            // insert-or-replace.
            if (_mgr.Contains(_entity.Id))
                _mgr.Entities[_entity.Id] = _entity;
            else
                _mgr.Entities.Add(_entity.Id, _entity);
        }

        protected override void UnExecuteCore()
        {
            // Removes whatever is stored under the id; a missing id is a no-op.
            if (_mgr.Contains(_entity.Id))
                _mgr.Entities.Remove(_entity.Id);
        }

        public ICircuitEntity Entity
        {
            get { return _entity; }
        }
    }
}
