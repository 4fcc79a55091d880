/*
 * Reverse of ShareModelAction: the same input forms are turned into one ShareModelByCountAction,
 * execute unshares and undo shares again. Constructors that take a list of packs and one count
 * give each pack that count, and those without a manager pass null.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using Lemonade;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Action
{
    public class UnShareModelAction : AbstractAction
    {
        private ShareModelByCountAction _sma;

        public UnShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, List<Pair<EntityPack, int>> entities)
        {
            _sma = new ShareModelByCountAction(design, uptShareConnMgr, entities);
        }

        /// <summary>
        /// FirstItem is the manager and SecondItem the packs; for example, two packs with
        /// rmvShareCnt 1 become two pairs, each with count 1.
        /// </summary>
        public UnShareModelAction(ICircuitDesign design, Pair<EntityManager, List<EntityPack>> scMgrInfo, int rmvShareCnt)
        {
            var lstTmp = new List<Pair<EntityPack, int>>();
            foreach (var entity in scMgrInfo.SecondItem)
            {
                lstTmp.Add(new Pair<EntityPack, int>(entity, rmvShareCnt));
            }
            _sma = new ShareModelByCountAction(design, scMgrInfo.FirstItem, lstTmp);
        }

        public UnShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, EntityPack entity, int rmvShareCnt)
        {
            _sma = new ShareModelByCountAction(design, uptShareConnMgr, new Pair<EntityPack, int>(entity, rmvShareCnt));
        }

        public UnShareModelAction(
            ICircuitDesign design,
            List<EntityPack> entities, int rmvShareCnt)
        {
            var lstTmp = new List<Pair<EntityPack, int>>();
            foreach (var entity in entities)
            {
                lstTmp.Add(new Pair<EntityPack, int>(entity, rmvShareCnt));
            }
            _sma = new ShareModelByCountAction(design, null, lstTmp);
        }

        public UnShareModelAction(
                ICircuitDesign design,
            EntityPack entity, int rmvShareCnt)
        {
            _sma = new ShareModelByCountAction(design, null, new Pair<EntityPack, int>(entity, rmvShareCnt));
        }

        /// <summary>
        /// As in ShareModelAction, the flag is true for the forward call and false for the reverse
        /// call.
        /// </summary>
        protected override void ExecuteCore()
        {
            _sma.UnShare(true);
        }

        protected override void UnExecuteCore()
        {
            _sma.Share(false);
        }
    }
}
