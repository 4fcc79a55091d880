/*
 * Shares entity packs as an undoable action. Every constructor turns its input into (pack, count)
 * pairs, or a single pair, and hands them to one ShareModelByCountAction together with an optional
 * share-connection manager. Execute calls Share(true) on that inner object and undo calls
 * UnShare(false) on the same object.
 */
using System.Collections.Generic;

using GuiLabs.Undo;

using Lemonade;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Action {
	public class ShareModelAction : AbstractAction {
		private ShareModelByCountAction _sma;

		public ShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, List<Pair<EntityPack, int>> entities) {
			_sma = new ShareModelByCountAction(design, uptShareConnMgr, entities);
		}
		public ShareModelAction(ICircuitDesign design, Pair<EntityManager, List<EntityPack>> scMgrInfo, int addShareCnt) {
			// Every pack in the list gets the same addShareCnt, and the first item of scMgrInfo
			// becomes the inner action's connection manager.
			var infos = new List<Pair<EntityPack, int>>();
			foreach (EntityPack s in scMgrInfo.SecondItem) {
				infos.Add(new Pair<EntityPack, int>(s, addShareCnt));
			}
			_sma = new ShareModelByCountAction(design, scMgrInfo.FirstItem, infos);
		}
		public ShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, EntityPack entity, int addSchmCnt) {
			_sma = new ShareModelByCountAction(design, uptShareConnMgr, new Pair<EntityPack, int>(entity, addSchmCnt));
		}
		public ShareModelAction(ICircuitDesign design, List<EntityPack> entities, int addShareCnt) {
			var infos = new List<Pair<EntityPack, int>>();
			foreach (EntityPack s in entities) {
				infos.Add(new Pair<EntityPack, int>(s, addShareCnt));
			}
			// These overloads take no connection manager and pass null to the inner action.
			_sma = new ShareModelByCountAction(design, null, infos);
		}
		public ShareModelAction(ICircuitDesign design, EntityPack entity, int addShareCnt) {
			_sma = new ShareModelByCountAction(design, null, new Pair<EntityPack, int>(entity, addShareCnt));
		}

		protected override void ExecuteCore() {
			_sma.Share(true);
		}
		protected override void UnExecuteCore() {
			_sma.UnShare(false);
		}
	}
}
