/*
 * Applies or reverts a batch of shared-entity replacements in the project's in-memory share entity
 * manager. UpdateNewModel moves each pair from its first item to its second and raises the active
 * design's modified count, while UpdateOldModel runs the mirror image, so calling one after the
 * other restores the earlier state.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Lemonade;
// using ZenbeNex.Cell; (no file declares this namespace)
// using Lemonade.Kernel; (no file declares this namespace)
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Action
{
    public class UpdateShareModel
    {
        private IProject _project;
        private List<Pair<EntityPack, EntityPack>> _sharedMds;
        private readonly string _activeDesignId;

        public UpdateShareModel(IProject prj, List<Pair<EntityPack, EntityPack>> sharedMds)
        {
            _project = prj;
            _sharedMds = sharedMds;

            // The active design id is read once here, so both directions count against the same
            // design even if the active design changes between calls.
            _activeDesignId = prj.ActiveDesign.Id;
        }
        public void UpdateNewModel()
        {
            foreach (Pair<EntityPack, EntityPack> pair in _sharedMds)
            {
                _project.IncreaseModifiedShareEntity(_activeDesignId, pair.FirstItem.Id);

                UpdateEntityAction action = new UpdateEntityAction(_project.ShareEntityMgrFromMemory, pair.FirstItem, pair.SecondItem);
                action.Execute();
            }
        }
        public void UpdateOldModel()
        {
            foreach (Pair<EntityPack, EntityPack> pair in _sharedMds)
            {
                _project.DecreaseModifiedShareEntity(_activeDesignId, pair.SecondItem.Id);

                UpdateEntityAction action = new UpdateEntityAction(_project.ShareEntityMgrFromMemory, pair.SecondItem, pair.FirstItem);
                action.Execute();
            }
        }
    }
}
