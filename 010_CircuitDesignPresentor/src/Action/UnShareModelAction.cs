/*
 * Wraps one ShareModelByCountAction as an undoable step: executing calls UnShare(true) on it and
 * undoing calls Share(false) on the same instance. The constructors differ only in how they build
 * the entity/count pairs handed to it, and whether an EntityManager is passed or null.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Action {
  public class UnShareModelAction : AbstractAction {
    private readonly ShareModelByCountAction _sma;

    public UnShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, List<Pair<EntityPack, int>> entities) {
      _sma = new ShareModelByCountAction(design, uptShareConnMgr, entities);
    }
    /// <summary>
    /// scMgrInfo supplies both the manager (FirstItem) and the entities (SecondItem), and every
    /// entity is paired with the same rmvShareCnt; for three entities and a count of 2 this builds
    /// three pairs, each holding 2.
    /// </summary>
    public UnShareModelAction(ICircuitDesign design, Pair<EntityManager, List<EntityPack>> scMgrInfo, int rmvShareCnt) {
      var epis = new List<Pair<EntityPack, int>>();
      foreach (var e in scMgrInfo.SecondItem) {
        epis.Add(new Pair<EntityPack, int>(e, rmvShareCnt));
      }
      _sma = new ShareModelByCountAction(design, scMgrInfo.FirstItem, epis);
    }

    public UnShareModelAction(ICircuitDesign design, EntityManager uptShareConnMgr, EntityPack entity, int rmvShareCnt) {
      _sma = new ShareModelByCountAction(design, uptShareConnMgr, new Pair<EntityPack, int>(entity, rmvShareCnt));
    }

    public UnShareModelAction(ICircuitDesign design, List<EntityPack> entities, int rmvShareCnt) {
      var epis = new List<Pair<EntityPack, int>>();
      foreach (var e in entities) {
        epis.Add(new Pair<EntityPack, int>(e, rmvShareCnt));
      }
      // No manager is given in this overload, so null is passed in its place.
      _sma = new ShareModelByCountAction(design, null, epis);
    }

    public UnShareModelAction(ICircuitDesign design, EntityPack entity, int rmvShareCnt) {
      _sma = new ShareModelByCountAction(design, null, new Pair<EntityPack, int>(entity, rmvShareCnt));
    }

    protected override void ExecuteCore() {
      _sma.UnShare(true);
    }

    /// <summary>
    /// Undo works on the same wrapped object built in the constructor, so both directions use the
    /// same entity/count pairs.
    /// </summary>
    protected override void UnExecuteCore() {
      _sma.Share(false);
    }
  }
}
