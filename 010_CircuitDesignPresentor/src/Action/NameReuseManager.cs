/*
 * Keeps a design's created-entity and removed-entity registries exclusive by id: recording a
 * creation moves the entity to the created set, and recording a removal moves it to the removed
 * set.
 */
using System.Collections.Generic;

using System.Linq;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action {
	internal class NameReuseManager {
		private readonly EntityManager _crtMgr;
		private readonly EntityManager _rmvMgr;

		public NameReuseManager(ICircuitDesign design) {
			_rmvMgr = design.RemovedEntities;
			_crtMgr = design.CreatedEntities;
		}

		public void SyncModelWhenCreated(ICircuitEntity entity) {
			// Each step is guarded by Contains, so repeating a call for the same entity changes
			// nothing.
			if (_rmvMgr.Contains(entity.Id))
				_rmvMgr.Entities.Remove(entity.Id);

			if(!_crtMgr.Contains(entity.Id))
				_crtMgr.Entities.Add(entity.Id, entity);
		}

		public void SyncModelWhenRemoved(ICircuitEntity entity) {
			if (!_rmvMgr.Contains(entity.Id))
				_rmvMgr.Entities.Add(entity.Id, entity);

			if (_crtMgr.Contains(entity.Id))
				_crtMgr.Entities.Remove(entity.Id);
		}
	}
}
