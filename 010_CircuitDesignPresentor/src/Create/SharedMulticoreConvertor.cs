/*
 * Turns the multicore circuit reached through an indicator symbol into a shared multicore. Convert
 * follows the indicator's connection to its first match and queues an update that marks that
 * entity's connectivity as MultiCore. It then appends the entity to the shared list in the manager
 * pair's second item. Next it runs a SharedWireConvertor for each child and collects the returned
 * actions. If any child yields no actions, the whole conversion aborts and the shared list is
 * rolled back. Once every child succeeds, each child's share record is re-parented to the
 * multicore entity.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create
{
    public class SharedMulticoreConvertor
    {
        private ICircuitDesign _design;
        private IFigure _indicator;
        private string _indicatorSchmId;
        private List<AbstractAction> _actions;
        /// <summary>
        /// The first item is the share manager that is searched for child share records. The second
        /// is the list of shared entities, which Convert appends to and trims on rollback.
        /// </summary>
        private Pair<EntityManager, List<EntityPack>> _scMgrInfo;

        public SharedMulticoreConvertor(ICircuitDesign icd, Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure indicator)
        {
            _design = icd;
            _indicator = indicator;
            // The indicator must be non-null here, because its UniqueName is read at once.
            _indicatorSchmId = _indicator.UniqueName;
            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
        }

        public List<AbstractAction> Convert()
        {
            //심볼의 회로
            var firstSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_indicatorSchmId);
            // A failed lookup returns null, while a failed child returns an empty list.
            if (firstSchm == null) return null;
            //심볼의 회로의 연결된 회로들
            var matchId = new List<string>(firstSchm.MatchIds.Keys)[0];
            var matchSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(matchId);
            if (matchSchm == null) return null;

            //회로도 상의 멀티 코어 회로
            var multicoreCvty = FindQueries.EntCvtyBySchmId(_design, matchId);
            if (multicoreCvty == null) return null;
            var me = FindQueries.EntityByCvty<EntityPack>(_design, multicoreCvty);
            if (me == null) return null;
            //일단 여기서 업데이트
            var copyCvty = new EntityConn(multicoreCvty);
            copyCvty.EntityChar = EntityCharacter.MultiCore;
            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, multicoreCvty, copyCvty));

            // This is the list length before the multicore is appended, and rollback removes
            // everything past it. For example, a list of 3 grows to 4 with the multicore and is
            // cut back to 3 whatever the children added.
            int sharedCount = _scMgrInfo.SecondItem.Count;
            _scMgrInfo.SecondItem.Add(me);

            var childSchmIds = new List<string>(matchSchm.ChildIds.Keys);
            var childMes = new List<EntityPack>();
            var childShares = new List<ShareConn>();
            foreach (var childSchmId in childSchmIds)
            {
                //자식 회로들

                var converter = new SharedWireConvertor(_design ,_scMgrInfo, null, childSchmId);
                var actions = converter.Convert();

                if (actions.Count == 0)
                {
                    _actions.Clear();
                    // The multicore and the wires its earlier children added leave the shared list.
                    _scMgrInfo.SecondItem.RemoveRange(sharedCount, _scMgrInfo.SecondItem.Count - sharedCount);
                    return _actions;
                }

                _actions.AddRange(actions);

                var childCvty = FindQueries.EntCvtyBySchmId(_design, childSchmId);
                var childMe = FindQueries.EntityByCvty<EntityPack>(_design, childCvty);
                childMes.Add(childMe);

                // Children without a share record in the manager are not re-parented.
                if (_scMgrInfo != null && _scMgrInfo.FirstItem.Contains(childMe.Id))
                {
                    var childShare = _scMgrInfo.FirstItem.Find<ShareConn>(childMe.Id);
                    childShares.Add(childShare);
                }
            }

            // Parent ids are set only after every child has converted, so an aborted conversion
            // leaves every share record unchanged. These assignments change the records directly
            // rather than through a queued action.
            foreach (var childShare in childShares)
            {
                childShare.ParentId = me.Id;
            }

            return _actions;
        }
    }
}
