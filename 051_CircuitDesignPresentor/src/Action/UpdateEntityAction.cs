/*
 * Replaces one entity with another in an EntityManager as an undoable step, and exposes both
 * entities and the manager.
 */
using System;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action
{
    public class UpdateEntityAction : AbstractAction
    {
        private EntityManager m_mgr;
        private ICircuitEntity m_oldEntity;
        private ICircuitEntity m_replaceEntity;

        public UpdateEntityAction(EntityManager mgr, ICircuitEntity oldEntity, ICircuitEntity replaceEntity)
        {
            m_mgr = mgr;
            m_oldEntity = oldEntity;
            m_replaceEntity = replaceEntity;
        }

        protected override void ExecuteCore()
        {
            // The replacement is stored under the old entity's id. A missing id makes execute a
            // no-op, never an add.
            if (m_mgr.Contains(m_oldEntity.Id))
            {
                m_mgr.Entities[m_oldEntity.Id] = m_replaceEntity;
            }
        }

        protected override void UnExecuteCore()
        {
            // Undo looks up the replacement's id, so it restores the old entity only when the
            // replacement is stored under its own id, as it is when both entities share one id.
            if (m_mgr.Contains(m_replaceEntity.Id))
            {
                m_mgr.Entities[m_replaceEntity.Id] = m_oldEntity;
            }
        }

        public ICircuitEntity OrgEntity
        {
            get { return m_oldEntity; }
        }

        public ICircuitEntity UptEntity
        {
            get { return m_replaceEntity; }
        }
        public EntityManager Cotainer
        {
            get { return m_mgr; }
        }
    }
}
