/*
 * Swaps shared entity packs in the project's in-memory share entity manager as an undoable step,
 * and keeps a per-design count of modified share entities in step with the swaps. UpdateShareModel
 * holds pairs of original and updated packs. Going forward, it increments the count and replaces
 * each original with its update; going back, it decrements the count and replaces each update with
 * its original. Each replacement runs an UpdateEntityAction directly.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Lemonade;

namespace CircuitDesignPresentor.Action
{
    #region ** class UpdateShareModel
    public class UpdateShareModel
    {
        private IProject _project;
        private List<Pair<EntityPack, EntityPack>> _sharedMds;
        private readonly string _activeDesignId;

        public UpdateShareModel(IProject prj, List<Pair<EntityPack, EntityPack>> sharedMds)
        {
            _project = prj;
            _sharedMds = sharedMds;
            // The active design id is read once here, so undo adjusts the count for the same
            // design even if another design is active later.
            _activeDesignId = prj.ActiveDesign.Id;
        }

        public void UpdateNewModel()
        {
            foreach (var md in _sharedMds)
            {
                _project.IncreaseModifiedShareEntity(_activeDesignId, md.FirstItem.Id);
                UpdateEntityAction a = new UpdateEntityAction(_project.ShareEntityMgrFromMemory, md.FirstItem, md.SecondItem);
                a.Execute();
            }
        }

        public void UpdateOldModel()
        {
            foreach (var md in _sharedMds)
            {
                // The count is keyed by the updated pack's id here and by the original pack's id
                // in UpdateNewModel.
                _project.DecreaseModifiedShareEntity(_activeDesignId, md.SecondItem.Id);
                UpdateEntityAction a = new UpdateEntityAction(_project.ShareEntityMgrFromMemory, md.SecondItem, md.FirstItem);
                a.Execute();
            }
        }
    }
    #endregion

    public class UpdateShareModelAction : AbstractAction
    {
        private UpdateShareModel usm;
        public UpdateShareModelAction(IProject prj, List<Pair<EntityPack, EntityPack>> sharedMds)
        {
            usm = new UpdateShareModel(prj, sharedMds);
        }

        public UpdateShareModelAction(IProject prj, EntityPack oriEnty, EntityPack uptEnty)
        {
            List<Pair<EntityPack, EntityPack>> sharedMds = new List<Pair<EntityPack, EntityPack>>() { new Pair<EntityPack, EntityPack>(oriEnty, uptEnty) };
            usm = new UpdateShareModel(prj, sharedMds);
        }

        protected override void ExecuteCore()
        {
            usm.UpdateNewModel();
        }

        protected override void UnExecuteCore()
        {
            usm.UpdateOldModel();
        }
    }
}
