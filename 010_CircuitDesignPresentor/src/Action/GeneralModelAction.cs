/*
 * Keeps one entity and the design's name tracking in step: Create stores the entity in the
 * design's entity manager and Delete removes it, and each then tells a NameReuseManager built from
 * the same design.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Model;


namespace CircuitDesignPresentor.Action
{
    public class GeneralModelAction
    {
        private readonly EntityManager _entityMgr = null;
        private readonly ICircuitEntity _entity = null;
        private readonly NameReuseManager _nrm = null;

        public GeneralModelAction(ICircuitDesign design, ICircuitEntity entity, string activeModule = "")
        {
            _entityMgr = design.CDocument.EntityMgr;
            _entity = entity;
            _nrm = new NameReuseManager(design);
        }

        public void Create()
        {
            // Create works as an upsert, so an Id that is already present has its stored entity
            // replaced instead of getting a second entry.
            if (_entityMgr.Contains(_entity.Id))
                _entityMgr.Entities[_entity.Id] = _entity;
            else
                _entityMgr.Entities.Add(_entity.Id, _entity);

            _nrm.SyncModelWhenCreated(_entity);
        }

        public void Delete()
        {
            if (_entityMgr.Contains(_entity.Id))
                _entityMgr.Entities.Remove(_entity.Id);
            
            // The name sync runs even when the Id was not stored.
            _nrm.SyncModelWhenRemoved(_entity);
        }
    }
}
