/*
 * Un-shares an entity that owns pins, choosing one of three conversions from the sharing class set
 * by the base convertor. Multiple use in this design adds a renamed copy and moves one schematic
 * onto it, leaving the original in place. Single use in this design replaces the original
 * connectivity with a renamed copy. Single use in the project does the same but keeps the name.
 * Each conversion then relinks child schematics and the parent connectivity, queueing all changes
 * in the operation info that UnShare returns.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnSharePinOwnerConvertor<T> : UnShareConvertor<T> where T : EntityPack
    {
        private UnShareModelPack _newModel;

        public UnSharePinOwnerConvertor(ICircuitDesign design,
            CacheProjectManager cpm, string schmId) : base(design, cpm, schmId)
        {
            _newModel = new UnShareModelPack();
        }

        public override EntityOperationInfo UnShare()
        {
            // Null means nothing to do: the connectivity is not shared, or a lookup in the base
            // constructor failed.
            if (!IsShared) return null;
            if (!_orgModel.IsConfigured) return null;

            var flag = false;
            switch (_uptModelType)
            {
                case UnShareType.MultipleSharedInDesign:
                    flag = RunAdditionModel();
                    break;
                case UnShareType.OneSharedInDesign:
                    flag = RunExchangeModel();
                    break;
                case UnShareType.OneSharedInProject:
                    flag = RunOnlyUnShareModel();
                    break;
            }

            if (!flag) return null;

            // The cached pin managers are reset only when the schematic is not inline.
            if (!_orgModel.FirstSchm.Inline)
            {
                PinManagerUpdator();
            }

            return _eoi;
        }

        /// <summary>
        /// A null connectivity makes CreateNewModel create a fresh one, while the schematic is
        /// replaced by a copy pointing to it. The original connectivity and usage remain, minus
        /// this schematic's usage.
        /// </summary>
        public bool RunAdditionModel()
        {
            _newModel = CreateNewModel<T>(_orgModel.Entity, null, _orgModel.FirstSchm);
            if (!_newModel.IsConfigured) return false;

            var unShareEntities = new List<EntityPack>();
            unShareEntities.Add(_orgModel.Entity);

            // The copy loses its off-page symbol, and its Name text is changed to the new entity's
            // name.
            RmvAttributeSymbol(_newModel.FirstSchm, "OffPage");
            var updator = new Text.TextUpdator(_design, _newModel.FirstSchm);
            var actions = updator.ChangeActions(_newModel.Entity.Name, "Name");
            _eoi.EtcActions.AddRange(actions);

            // prvCvty replaces the original connectivity; ChildConnectionUpdator also strips the
            // moved children from it.
            var prvCvty = new EntityConn(_orgModel.Cvty);
            var prvUsage = new Usage(_orgModel.Usage);
            prvUsage.RmvSchemUsage(_orgModel.FirstSchm.Id);
            _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Cvty, prvCvty));
            _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Usage, prvUsage));

            //Report to child schem that my connector owner is updated
            ChildConnectionUpdator(_orgModel, _newModel, unShareEntities, prvCvty);
            //Report to parent schem that my connection connection is updated
            ParentConnectionUpdator(_orgModel, _newModel);
            _eoi.EtcActions.Add(new Action.UnShareModelAction(_design, unShareEntities, 1));

            return true;
        }

        /// <summary>
        /// Passing the original connectivity makes the copy replace it by an update pair. The
        /// original usage is deleted because CreateNewModel queues a new one.
        /// </summary>
        public bool RunExchangeModel(bool reUseName = false)
        {
            _newModel = CreateNewModel<T>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, reUseName);
            if (!_newModel.IsConfigured) return false;

            var unShareEntities = new List<EntityPack>();
            unShareEntities.Add(_orgModel.Entity);

            RmvAttributeSymbol(_newModel.FirstSchm, "OffPage");
            var updator = new Text.TextUpdator(_design, _newModel.FirstSchm);
            var actions = updator.ChangeActions(_newModel.Entity.Name, "Name");
            _eoi.EtcActions.AddRange(actions);

            _eoi.DeleteUsages.Add(_orgModel.Usage);

            //Report to child schem that my connector owner is updated
            ChildConnectionUpdator(_orgModel, _newModel, unShareEntities);
            //Report to parent schem that my connection connection is updated
            ParentConnectionUpdator(_orgModel, _newModel);
            _eoi.EtcActions.Add(new Action.UnShareModelAction(_design, unShareEntities, 1));

            return true;
        }

        public bool RunOnlyUnShareModel()
        {
            return RunExchangeModel(true);
        }

        /// <summary>
        /// Pin children are copied with their names kept, linked under the new connectivity, and
        /// their old usages deleted; mapped pin numbers are released from the shared pin manager.
        /// Other children are re-parented to the new connectivity. When uptCvty is given, moved
        /// children are removed from it as well, except non-pin children still used by other
        /// schematics under the same parent. Always returns true.
        /// </summary>
        public bool ChildConnectionUpdator(UnShareModelPack orgModel, UnShareModelPack newModel,
            List<EntityPack> unShareEntities, EntityConn uptCvty = null)
        {
            var sharePinMgr = ManagerFactory.FindUpdatedSharePinMgr(_design, _cpm, orgModel.Entity.Id);
            var pinNums = new List<int>();
            foreach (var childSchmId in orgModel.FirstSchm.ChildIds.Keys)
            {
                var childSchm = FindQueries.Schm(_design, childSchmId);
                if (childSchm == null) continue;
                var childCvty = FindQueries.Cvty(_design, childSchm);
                if (childCvty == null) continue;
                var childUsage = FindQueries.Usage(_design, childCvty.EntityId);

                if (childSchm.Type == (int)EntityType.Pin)
                {
                    var childEnt = FindQueries.EntityByCvty<EntityPack>(_design, childCvty);
                    var modelPack = CreateNewModel<PinEntity>(childEnt, childCvty, childSchm, true);
                    if (!modelPack.IsConfigured) continue;

                    unShareEntities.Add(childEnt);

                    var pinEnt = (childEnt as PinEntity);
                    if (pinEnt != null)
                    {
                        if (pinEnt.MappedNumber)
                        {
                            sharePinMgr.RmvPinNumber(pinEnt.Number);
                            pinNums.Add(pinEnt.Number);
                        }
                    }

                    // A connectivity copied from the original still lists the old pin, so that
                    // link is dropped before the new pin connectivity is linked.
                    newModel.Cvty.RmvChildId(childCvty.Id);
                    if (uptCvty != null)
                    {
                        uptCvty.RmvChildId(childCvty.Id);
                    }

                    newModel.Cvty.AddChildId(modelPack.Cvty.Id);
                    modelPack.Cvty.ParentId = newModel.Cvty.Id;
                    _eoi.DeleteUsages.Add(childUsage);
                }
                else
                {
                    var prvChildCvty = new EntityConn(childCvty);
                    _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(childCvty, prvChildCvty));

                    prvChildCvty.ParentId = newModel.Cvty.Id;
                    newModel.Cvty.AddChildId(prvChildCvty.Id);

                    if (uptCvty != null)
                    {
                        var cnt = ParentCvtyToChildSchmCount(uptCvty, childUsage);
                        // Above 1, other schematics under this parent still use the child, so the
                        // child link on the original connectivity stays.
                        if (cnt > 1) continue;
                        uptCvty.RmvChildId(childCvty.Id);
                    }
                }
            }
            // Released numbers go out in one queued action, even when the list is empty.
            _eoi.EtcActions.Add(new Action.RmvShareUsedPinNumber(_design, sharePinMgr.Id, pinNums));

            var innerNewModel = newModel.Entity as IPinContainer;
            if (innerNewModel != null)
            {
                // The new owner takes the shared pin manager's NumOfPinCreated as read after the
                // loop.
                innerNewModel.NumOfPinCreated = sharePinMgr.NumOfPinCreated;
            }

            return true;
        }

        /// <summary>
        /// Links the new connectivity under the parent's connectivity through an update pair.
        /// Returns false with no change when the two ids match or there is no parent. The original
        /// child link is removed only when at most one schematic of the original usage sits under
        /// that parent connectivity.
        /// </summary>
        private bool ParentConnectionUpdator(UnShareModelPack orgModel, UnShareModelPack newModel)
        {
            if (orgModel.Cvty.Id.Equals(newModel.Cvty.Id)) return false;
            if (!orgModel.FirstSchm.ExistParent) return false;

            var parSchm = FindQueries.Schm(_design, orgModel.FirstSchm.ParentId);
            if (parSchm == null) return false;
            var parCvty = FindQueries.Cvty(_design, parSchm);
            if (parCvty == null) return false;

            var prvParCvty = new EntityConn(parCvty);
            _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parCvty, prvParCvty));
            prvParCvty.AddChildId(newModel.Cvty.Id);
            newModel.Cvty.ParentId = prvParCvty.Id;

            // Above 1, the original child link stays, because other schematics under this parent
            // still use the original entity.
            var cnt = ParentCvtyToChildSchmCount(parCvty, orgModel.Usage);
            if (cnt > 1) return false;
            prvParCvty.RmvChildId(orgModel.Cvty.Id);

            return true;
        }

        /// <summary>
        /// Counts the distinct schematics in childUsage whose parent schematic belongs to
        /// parentCvty; null input gives 0. Example: usage schematics A, B and C, with A and B under
        /// parent P1 and C under P2. If P1 and P2 both belong to parentCvty the count is 3; if only
        /// P1 does, it is 2; if neither does, it is 0.
        /// </summary>
        private int ParentCvtyToChildSchmCount(EntityConn parentCvty, Usage childUsage)
        {
            var cnt = 0;
            if (parentCvty == null) return cnt;
            if (childUsage == null) return cnt;

            var orgSchmUniqueId = new Dictionary<string, int>();
            var orgParSchmUniqueId = new Dictionary<string, int>();
            foreach (var childSchmId in childUsage.SchmIds)
            {
                if (orgSchmUniqueId.ContainsKey(childSchmId)) continue;
                orgSchmUniqueId.Add(childSchmId, 0);

                var childSchm = FindQueries.Schm(_design, childSchmId);
                if (childSchm == null) continue;
                if (!childSchm.ExistParent) continue;
                if (orgParSchmUniqueId.ContainsKey(childSchm.ParentId))
                    orgParSchmUniqueId[childSchm.ParentId]++;
                else
                    orgParSchmUniqueId.Add(childSchm.ParentId, 1);
            }

            var parSchmIdsFromParCvty = new Dictionary<string, List<string>>();
            foreach (var parSchmId in orgParSchmUniqueId.Keys)
            {
                var parSchm = FindQueries.Schm(_design, parSchmId);
                if (parSchm == null) continue;
                if (parSchmIdsFromParCvty.ContainsKey(parSchm.EntityConnId))
                    parSchmIdsFromParCvty[parSchm.EntityConnId].Add(parSchm.Id);
                else
                    parSchmIdsFromParCvty.Add(parSchm.EntityConnId, new List<string>() { parSchm.Id });
            }

            if (!parSchmIdsFromParCvty.ContainsKey(parentCvty.Id)) return cnt;
            var parSchmIds = parSchmIdsFromParCvty[parentCvty.Id];
            foreach (var schmId in parSchmIds)
            {
                if (!orgParSchmUniqueId.ContainsKey(schmId)) continue;
                cnt += orgParSchmUniqueId[schmId];
            }

            return cnt;
        }

        /// <summary>
        /// An empty pack until a Run method replaces it with the model it built.
        /// </summary>
        public UnShareModelPack NewModel { get { return _newModel; } }
    }
}
