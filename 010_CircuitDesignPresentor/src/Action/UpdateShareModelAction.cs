using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using GuiLabs.Undo;
using Lemonade;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Undoable swap between old and new shared models for one or more pairs; UpdateShareModel does
    /// the actual work in both directions.
    /// </summary>
    public class UpdateShareModelAction : AbstractAction
    {
        private UpdateShareModel usm;
        /// <summary>
        /// 주어진 여러개의 쌍의 엔터티들로 모델 업뎃
        /// </summary>
        /// <param name="prj"></param>
        /// <param name="sharedMds">Item1=기존공유모델, Item2=업데이트할 새로운 공유모델</param>
        public UpdateShareModelAction(IProject prj, List<Pair<EntityPack, EntityPack>> sharedMds)
        {
            usm = new UpdateShareModel(prj, sharedMds);
        }
        /// <summary>
        /// 단일 엔터티 모델 업데이트
        /// </summary>
        /// <param name="prj"></param>
        /// <param name="oriEnty">기존 공유모델</param>
        /// <param name="uptEnty">업데이트할 새로운 공유모델</param>
        public UpdateShareModelAction(IProject prj, EntityPack oriEnty, EntityPack uptEnty)
        {
            List<Pair<EntityPack, EntityPack>> sharedMds = new List<Pair<EntityPack, EntityPack>>();
            sharedMds.Add(new Pair<EntityPack, EntityPack>(oriEnty, uptEnty));
            usm = new UpdateShareModel(prj, sharedMds);
        }
        protected override void ExecuteCore()
        {
            // Redo calls this again, so UpdateNewModel must be safe to repeat.
            usm.UpdateNewModel();
        }

        protected override void UnExecuteCore()
        {
            usm.UpdateOldModel();
        }
    }
}
