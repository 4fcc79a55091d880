/*
 * Undoable replacement of one entity inside an EntityManager. Executing stores the replacement
 * under the old entity's Id, and undoing stores the old entity under the replacement's Id. Each
 * step writes only if the manager already holds that Id, and otherwise does nothing.
 */
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using MongoRepository;

namespace CircuitDesignPresentor.Action
{
    public class UpdateEntityAction : AbstractAction
    {
        private EntityManager m_mgr;

        private ICircuitEntity m_oldEntity;
        private ICircuitEntity m_replaceEntity;

        public UpdateEntityAction( EntityManager mgr , ICircuitEntity oldEntity, ICircuitEntity replaceEntity)
        {
            m_mgr = mgr;
            m_oldEntity = oldEntity;
            m_replaceEntity = replaceEntity;
        }

        protected override void ExecuteCore()
        {
            if (m_mgr.Contains(m_oldEntity.Id))
            {
                m_mgr.Entities[m_oldEntity.Id] = m_replaceEntity;
            }
        }

        /// <summary>
        /// Undo looks up the replacement's Id. It therefore puts the old entity back into its
        /// original slot only when both entities carry the same Id.
        /// </summary>
        protected override void UnExecuteCore()
        {
            if (m_mgr.Contains(m_replaceEntity.Id))
            {
                m_mgr.Entities[m_replaceEntity.Id] = m_oldEntity;
            }
        }

        /// <summary>
        /// Read-only accessors that expose the two entities and the manager, so code outside the
        /// action can inspect what it swaps.
        /// </summary>
        public ICircuitEntity OrgEntity
        {
            get
            {
                return m_oldEntity;
            }
        }

        public ICircuitEntity UptEntity
        {
            get
            {
                return m_replaceEntity;
            }
        }

        public EntityManager Cotainer
        {
            get
            {
                return m_mgr;
            }
        }
    }
}
