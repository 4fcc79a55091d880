/*
 * Removes one entity from an EntityManager's Entities by id as an undoable action, keeping the
 * entity instance so undo can put it back.
 */
namespace CircuitDesignPresentor.Action
{
    using CircuitDesignPackage.Document;
    using GuiLabs.Undo;
    using MongoRepository;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 도큐먼트에 있는 EntityManager에 저장되는 Entity를 Remove하는 Action 객체.
    /// </summary>
    public class DeleteEntityAction : AbstractAction
    {
        private EntityManager m_entityMgr;
        private ICircuitEntity m_entity;

        public DeleteEntityAction(EntityManager mgr, ICircuitEntity entity)
        {
            m_entityMgr = mgr;
            m_entity = entity;
        }

        protected override void ExecuteCore()
        {
            // Removal is skipped when the id is absent, so executing on an entity that is already
            // gone does nothing.
            if (m_entityMgr.Contains(m_entity.Id))
                m_entityMgr.Entities.Remove(m_entity.Id);
        }

        protected override void UnExecuteCore()
        {
            // Undo writes the kept instance back under its id, replacing any entity stored there
            // in the meantime, or adds it if the id is absent.
            if (m_entityMgr.Contains(m_entity.Id))
                m_entityMgr.Entities[m_entity.Id] = m_entity;
            else
                m_entityMgr.Entities.Add(m_entity.Id, m_entity);
        }

        public ICircuitEntity Entity { get { return m_entity; } }
    }
}
