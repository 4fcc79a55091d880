/*
 * Turns a multicore cable, reached through an indicator figure, into a shared one. Convert follows
 * the indicator's match to the paired schematic connectivity, then to its entity connectivity and
 * entity. It queues an update marking that connectivity self-contained and appends the entity to
 * the shared list in scMgrInfo. Each child wire is converted by SharedWireConvertor, and children
 * already in the share manager are reparented to the cable. A failed child rolls back the list,
 * the reparenting and the collected actions.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using GuiLabs.Undo;
using ZenbeNex;
using System.Collections.Generic;
using CircuitDesignPresentor.Action;
using System;
using CircuitDesignPresentor.Connection;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Create
{
    public class SharedMulticoreConvertor
    {
        private ICircuitDesign _design;
        private IFigure _indicator;
        private string _indicatorSchmId;

        private List<AbstractAction> _actions;

        private Pair<EntityManager, List<EntityPack>> _scMgrInfo;

        public SharedMulticoreConvertor(ICircuitDesign icd,
            Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure indicator)
        {
            _design = icd;
            _indicator = indicator;
            _indicatorSchmId = _indicator.UniqueName;
            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
        }

        public List<AbstractAction> Convert()
        {
            SchmConn indicatorSchmCvty = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_indicatorSchmId);
            // A null result means the cable could not be resolved; an empty list means a child
            // conversion failed.
            if (indicatorSchmCvty == null) return null;

            // pair schmconn id
            string scPairId = new List<string>(indicatorSchmCvty.MatchIds.Keys)[0];

            // scPairId is the first key of the indicator's MatchIds; an indicator with no match
            // throws on that index.
            SchmConn scVty = _design.CDocument.SchematicConnMgr.Find<SchmConn>(scPairId);
            if (scVty == null) return null;

            EntityConn ec = FindQueries.EntCvtyBySchmId(_design, scPairId);
            if (ec == null) return null;

            // check by entity
            EntityPack entity = FindQueries.EntityByCvty<EntityPack>(_design, ec);
            if (entity == null) return null;

            // Entity Char
            EntityConn ec2 = new EntityConn(ec) { EntityChar = EntityCharacter.SelfContainedEntity };
            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, ec, ec2));

            // The cable entity is added to the shared list passed in; an abandoned conversion
            // takes it and the wires added after it out again.
            int sharedCount = _scMgrInfo.SecondItem.Count;
            _scMgrInfo.SecondItem.Add(entity);

            // multicore
            List<string> children = new List<string>(scVty.ChildIds.Keys);
            List<System.Action> parentRestores = new List<System.Action>();
            foreach (string childId in children)
            {
                SharedWireConvertor sharedWireConvertor = new SharedWireConvertor(_design, _scMgrInfo, null, childId);
                List<AbstractAction> actions = sharedWireConvertor.Convert();
                if (actions == null || actions.Count == 0)
                {
                    // Restores parents in reverse of the order they were changed. Only children
                    // before the failing one were reparented, since that step follows a successful
                    // conversion. Example: 3 shared entries plus the cable make 4 and two wires
                    // make 6; RemoveRange(3, 3) brings the list back to 3.
                    for (int i = parentRestores.Count - 1; i >= 0; i--)
                        parentRestores[i]();
                    _actions.Clear();
                    _scMgrInfo.SecondItem.RemoveRange(sharedCount, _scMgrInfo.SecondItem.Count - sharedCount);
                    return _actions;
                }
                _actions.AddRange(actions);

                EntityConn eConn = FindQueries.EntCvtyBySchmId(_design, childId);
                EntityPack ePack = FindQueries.EntityByCvty<EntityPack>(_design, eConn);

                // Only children already held by the share manager get the cable entity as their
                // parent.
                if (_scMgrInfo != null && _scMgrInfo.FirstItem.Contains(ePack.Id))
                {
                    ShareConn oldShareCvty = _scMgrInfo.FirstItem.Find<ShareConn>(ePack.Id);
                    var oldParentId = oldShareCvty.ParentId;
                    // ParentId is changed directly rather than through an action, so the old value
                    // is captured for the rollback.
                    parentRestores.Add(() => oldShareCvty.ParentId = oldParentId);
                    oldShareCvty.ParentId = entity.Id;
                }
            }

            return _actions;
        }
    }
}
