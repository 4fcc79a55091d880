/*
 * Turns several forms of input into one ShareModelByCountAction and runs it as an undoable step:
 * execute shares, and undo unshares the same packs and counts. Each constructor ends with either a
 * list of pack-count pairs or a single pair. Where a list of packs comes with one count, each pack
 * gets that same count.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using Lemonade;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Action
{
    public class ShareModelAction : AbstractAction
    {
        private ShareModelByCountAction _sma;
        public ShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, List<Pair<EntityPack, int>> entities)
        {
            _sma = new ShareModelByCountAction(design, uptShareConnMgr, entities);
        }

        /// <summary>
        /// FirstItem is the manager passed on and SecondItem the packs; for example, three packs
        /// with addShareCnt 2 become three pairs, each with count 2.
        /// </summary>
        public ShareModelAction(ICircuitDesign design, Pair<EntityManager, List<EntityPack>> scMgrInfo, int addShareCnt)
        {
            var tmpLst = new List<Pair<EntityPack, int>>();
            foreach (var entity in scMgrInfo.SecondItem)
            {
                tmpLst.Add(new Pair<EntityPack, int>(entity, addShareCnt));
            }
            _sma = new ShareModelByCountAction(design, scMgrInfo.FirstItem, tmpLst);
        }

        public ShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, EntityPack entity, int addSchmCnt)
        {
            _sma = new ShareModelByCountAction(design, uptShareConnMgr, new Pair<EntityPack, int>(entity, addSchmCnt));
        }

        public ShareModelAction(
            ICircuitDesign design,
            List<EntityPack> entities, int addShareCnt)
        {
            var tmpLst = new List<Pair<EntityPack, int>>();
            foreach (var entity in entities)
            {
                tmpLst.Add(new Pair<EntityPack, int>(entity, addShareCnt));
            }
            // The list and single-pack constructors that take no manager pass null.
            _sma = new ShareModelByCountAction(design, null, tmpLst);
        }

        public ShareModelAction(
            ICircuitDesign design,
            EntityPack entity, int addShareCnt)
        {
            _sma = new ShareModelByCountAction(design, null, new Pair<EntityPack, int>(entity, addShareCnt));
        }

        protected override void ExecuteCore()
        {
            _sma.Share(true);
        }

        protected override void UnExecuteCore()
        {
            _sma.UnShare(false);
        }
    }
}
