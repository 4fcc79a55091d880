/*
 * Splits a wire that is shared across schematics into separate entities and collects each
 * resulting change in the inherited operation info _eoi. UnShare picks one of three strategies
 * from _uptModelType. Each strategy builds new model packs, renames their labels and moves pin
 * connection matches from the original connectivity to the new one. It then queues an
 * UnShareModelAction. Afterwards UnShare removes off-page symbols and texts from the new models'
 * segment schematics and updates cross references.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Helper;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareWireConvertor : UnShareConvertor<WireEntity>
    {
        /// <summary>
        /// The Run methods fill this list, UnShare reads it after a successful run, and NewModels
        /// exposes it.
        /// </summary>
        private List<UnShareModelPack> _newModels;        
        /// <summary>
        /// Keyed by the original connection id, this holds one editable copy per pin connection, so
        /// match changes from several new models add up on it.
        /// </summary>
        private Dictionary<string, EntityConn> _uptPinCvties;

        public UnShareWireConvertor(ICircuitDesign design, CacheProjectManager cpm, string wireSchmId)
        : this(design, cpm, new List<string>() { wireSchmId }, null) { }

        public UnShareWireConvertor(ICircuitDesign design, CacheProjectManager cpm, List<string> wireSchmIds, Dictionary<string, EntityConn> uptPinCvties = null)
        : base(design, cpm, wireSchmIds)
        {
            _newModels = new List<UnShareModelPack>();
            _uptPinCvties = new Dictionary<string, EntityConn>();
            // A map from the caller is used as it is, so copies made here are visible to the
            // caller. Copies already in the map are reused without adding another update pair.
            if (uptPinCvties != null) _uptPinCvties = uptPinCvties;
        }

        public override EntityOperationInfo UnShare()
        {
            // Returns null when the model is not shared or not configured, when a strategy returns
            // false, or when the type is not one of the three cases.
            if(!IsShared) return null;
            else if (!_orgModel.IsConfigured) return null;
            else
            {
                bool flag = false;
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

                // For each segment, both off-page attributes are removed into the same copy. Each
                // changed segment is then queued once as an original and copy pair.
                foreach (UnShareModelPack unshareModel in _newModels)
                {
                    List<SchmConn> segSchms = FindQueries.Schms(_design, unshareModel.FirstSchm.ChildIds.Keys);
                    Dictionary<string, SchmConn> uptSegSchms = new Dictionary<string, SchmConn>();

                    RmvOffSymbolWithText(segSchms, uptSegSchms, "OffPage1");
                    RmvOffSymbolWithText(segSchms, uptSegSchms, "OffPage2");

                    SegmentSchmsUpdator(segSchms, uptSegSchms);
                }
                CrossReferenceUpdator(_orgModel.SchmMap);

                return _eoi;
            }
        }

        public bool RunAdditionModel()
        {
            EntityConn uptCvty = null;
            Usage uptUsage = null;
            // Every schematic of the original model gets its own new entity, so all of these ids
            // are removed from the original usage.
            List<string> wireSchmIds = new List<string>(_orgModel.SchmMap.Keys);
                        
            // If the usage still lists other schematics, the original stays with these ids
            // removed. Otherwise its connectivity and usage are deleted, and uptCvty stays null.
            if (IsRemainedWireSchms(_orgModel.Usage, wireSchmIds))
            {
                uptCvty = new EntityConn(_orgModel.Cvty);
                uptUsage = new Usage(_orgModel.Usage);
                uptUsage.RmvSchemUsage(wireSchmIds);

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Cvty, uptCvty));
                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Usage, uptUsage));
            } 
            else
            {
                _eoi.DeleteCvties.Add(_orgModel.Cvty);
                _eoi.DeleteUsages.Add(_orgModel.Usage);
            }

            string nameCompositionPattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;

            foreach (KeyValuePair<string, SchmConn> kvp in _orgModel.SchmMap)
            {     
                UnShareModelPack newModel = CreateNewModel(_orgModel.Entity, null, kvp.Value);
                // One unconfigured model stops the whole run, and UnShare then returns null.
                if (!newModel.IsConfigured) return false;

                _newModels.Add(newModel);

                string reName = NameCreationUtil.GetWireNameConsiderVisibleAttr(newModel.Entity, nameCompositionPattern);
                List<AbstractAction> renameActions= new TextUpdator(_design, newModel.FirstSchm).ChangeActions(reName, "Name");
                _eoi.EtcActions.AddRange(renameActions);

                MatchConnectionUpdator(_orgModel, newModel, uptCvty);
            }

            List<EntityPack> uptEntities = new List<EntityPack>();
            uptEntities.Add(_orgModel.Entity);

            Pair< EntityManager, List<EntityPack>> uptShareInfo = new Pair<EntityManager, List<EntityPack>>(_cpm.UpdatedShareConnMgr, uptEntities);

            // The count passed is the number of schematics that were split off.
            _eoi.EtcActions.Add(new UnShareModelAction(_design, uptShareInfo, wireSchmIds.Count));

            return true;
        }

        /// <summary>
        /// reuse orgWire
        /// MultipleSharedInDesign : remained orgWire(1 usage) 
        /// OneSharedInDesign : reuse orgWire(1 usage only)
        /// OneSharedInProject : reUseName arguments true, because no rename
        /// </summary>
        public bool RunExchangeModel(bool reUseName = false)
        {
            // Reuses the original entity and connectivity for the single schematic, so only the
            // usage is deleted and no connectivity copy is needed.
            UnShareModelPack newModel = CreateNewModel(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, reUseName);
            if (!newModel.IsConfigured) return false;

            _newModels.Add(newModel);

            List<EntityPack> uptEntities = new List<EntityPack>();
            uptEntities.Add(_orgModel.Entity);

            string nameCompositionPattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;

            string wireName = NameCreationUtil.GetWireNameConsiderVisibleAttr(newModel.Entity, nameCompositionPattern);
            List<AbstractAction> renameAction = new TextUpdator(_design, newModel.FirstSchm).ChangeActions(wireName, "Name");
            _eoi.EtcActions.AddRange(renameAction);

            //update usage
            _eoi.DeleteUsages.Add(_orgModel.Usage);

            //update cvty matching
            MatchConnectionUpdator(_orgModel, newModel, null);

            Pair< EntityManager, List<EntityPack>> uptShareInfo = new Pair<EntityManager, List<EntityPack>>(_cpm.UpdatedShareConnMgr, uptEntities);
            _eoi.EtcActions.Add(new UnShareModelAction(_design, uptShareInfo, 1));

            return true;
        }

        public bool RunOnlyUnShareModel()
        {
            return RunExchangeModel(reUseName : true);
        }

        #region helpers
        /// <summary>
        /// Returns true as soon as one usage item is not among the ids. For example, items A, B and
        /// C checked against ids A and B give true because of C. A usage with no items returns
        /// false.
        /// </summary>
        private bool IsRemainedWireSchms(Usage usage, List<string> wireSchmIds)
        {
            foreach (SchemUsageItem suItem in usage.SchemUsageItems)
            {
                bool contain = false;
                foreach (string id in wireSchmIds)
                {
                    if (suItem.Id.Equals(id))
                    {
                        contain = true;
                        break;
                    }
                }
                if (!contain) return true;
            }
            return false;
        }

        private void RmvOffSymbolWithText(IEnumerable<SchmConn> segSchms, Dictionary<string, SchmConn> uptSegSchmMap, string attrName)
        {
            //there is only one offpage symbol for homerun & channel
            foreach (SchmConn segSchm in segSchms)
            {
                if (!segSchm.FollowSchms.ContainsKey(attrName)) continue;
                
                // The copy is made once per segment id, so the OffPage1 and OffPage2 removals add
                // up on the same copy.
                if (!uptSegSchmMap.ContainsKey(segSchm.Id)) uptSegSchmMap.Add(segSchm.Id, new SchmConn(segSchm));
                RmvAttributeSymbol(uptSegSchmMap[segSchm.Id], attrName);
                RmvAttributeText(uptSegSchmMap[segSchm.Id], attrName);
            }
        }

        

        private void SegmentSchmsUpdator(IEnumerable<SchmConn> segSchms, Dictionary<string, SchmConn> uptSegSchmMap)
        {
            // Nothing is queued when no segment had an off-page attribute.
            if (uptSegSchmMap.Count == 0) return;
            
            List<Pair<ICircuitEntity, ICircuitEntity>> uptSegSchms = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            foreach (SchmConn segSchm in segSchms)
            {
                // The pairs follow the order of segSchms and skip segments that were not changed.
                if (!uptSegSchmMap.ContainsKey(segSchm.Id)) continue;
                uptSegSchms.Add(new Pair<ICircuitEntity, ICircuitEntity>(segSchm, uptSegSchmMap[segSchm.Id]));
            }

            _eoi.UpdateSchemCvties.AddRange(uptSegSchms);
        }
        
        private bool MatchConnectionUpdator(UnShareModelPack orgModel, UnShareModelPack newModel, EntityConn uptCvty = null)
        {
            List<string> wireSchmIds = new List<string>(newModel.FirstSchm.MatchIds.Keys);

            List<EntityConn> oppConns = FindQueries.EntCvtiesBySchmIds(_design, wireSchmIds);
            // When there are no opposite connections, nothing is changed, including the share
            // connection; the callers ignore the result.
            if (oppConns.Count == 0) return false;

            ShareConn uptShareConn = CircuitDesignPackage.Document.ManagerFactory.FindUpdatedShareConn(_cpm, orgModel.Entity.Id);
            // The split schematics are removed from the updated share connection, and the original
            // entity id is added once to the design's removed-shared map.
            uptShareConn.RemoveConductorConnUsageItem(wireSchmIds);
            if(!_design.RemovedSharedConductorEntityIds.ContainsKey(_orgModel.Entity.Id))
                _design.RemovedSharedConductorEntityIds.Add(_orgModel.Entity.Id, 0);

            foreach (EntityConn oppConn in oppConns)
            {
                newModel.Cvty.AddMatchId(oppConn.Id);
                // The match moves to the new connectivity, and it is removed from the original
                // connectivity's copy when one is kept.
                uptCvty?.RmvMatchId(oppConn.Id);

                EntityConn uptPinConn;
                // The first model that reaches a pin copies it and queues the update pair, and
                // later models edit that same copy.
                if (!_uptPinCvties.ContainsKey(oppConn.Id))
                {
                    EntityConn uptConn = new EntityConn(oppConn);
                    _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oppConn, uptConn));
                    _uptPinCvties.Add(oppConn.Id, uptConn);
                }
                uptPinConn = _uptPinCvties[oppConn.Id];
                // On the pin side, the original connectivity id is dropped and the new one is
                // added.
                uptPinConn.RmvMatchId(orgModel.Cvty.Id);
                uptPinConn.AddMatchId(newModel.Cvty.Id);
            }

            return true;
        }
        #endregion

        #region properties
        public List<UnShareModelPack> NewModels { get { return _newModels; } }
        #endregion
    }
}
