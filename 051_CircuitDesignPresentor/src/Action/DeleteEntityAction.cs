/*
 * Removes an entity from an EntityManager as an undoable step; undo puts the same instance back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Delete entity action
    /// </summary>
    public class DeleteEntityAction : AbstractAction
    {
        private EntityManager m_entityMgr;
        private ICircuitEntity m_entity;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mgr"></param>
        /// <param name="entity"></param>
        public DeleteEntityAction(EntityManager mgr, ICircuitEntity entity)
        {
            m_entityMgr = mgr;
            m_entity = entity;
        }

        protected override void ExecuteCore()
        {
            // An id that is not present leaves the manager unchanged.
            if (m_entityMgr.Contains(m_entity.Id))
                m_entityMgr.Entities.Remove(m_entity.Id);
        }

        protected override void UnExecuteCore()
        {
            // If another entity was stored under the same id in the meantime, the deleted one
            // replaces it; otherwise the entity is added back.
            if (m_entityMgr.Contains(m_entity.Id))
                m_entityMgr.Entities[m_entity.Id] = m_entity;
            else
                m_entityMgr.Entities.Add(m_entity.Id, m_entity);
        }

        public ICircuitEntity Entity
        {
            get { return m_entity; }
        }
    }
}
