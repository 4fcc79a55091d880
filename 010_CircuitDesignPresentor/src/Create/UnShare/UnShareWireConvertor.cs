/*
 * Turns a shared wire entity into unshared ones by collecting create, update and delete records
 * and actions in _eoi rather than changing the design directly. UnShare picks one of three
 * strategies from _uptModelType, and each strategy appends to _newModels and _eoi. For each new
 * model, UnShare then strips the OffPage1 and OffPage2 follow symbols and texts from its segment
 * schms and records those updates. Finally it updates cross references. MatchConnectionUpdator
 * moves match ids from the original cvty to the new one. It keeps copied pin cvties in
 * _uptPinCvties so that each pin cvty gets only one update record.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using Lemonade;

// using Lemonade.SMath; (no file declares this namespace)
// using Lemonade.SMath.Geometry; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Edit.MFG;
// using CircuitDesignPackage.Document.XmlModel; (no file declares this namespace)

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareWireConvertor : UnShareConvertor<WireEntity>
    {
        /// <summary>
        /// New models made by the chosen strategy. The post-processing loop in UnShare and the
        /// NewModels property read them.
        /// </summary>
        List<UnShareModelPack> _newModels;
        /// <summary>
        /// Copied pin cvties keyed by the original cvty id. This keeps a single update copy per pin
        /// across all new models.
        /// </summary>
        Dictionary<string, EntityConn> _uptPinCvties;
        
        public UnShareWireConvertor(ICircuitDesign design, CacheProjectManager cpm, string wireSchmId) :
            this(design, cpm, new List<string> { wireSchmId })
        {
        }

        public UnShareWireConvertor(ICircuitDesign design, CacheProjectManager cpm, List<string> wireSchmIds,
            Dictionary<string, EntityConn> uptPinCvties = null) :
            base(design, cpm, wireSchmIds)
        {
            _newModels = new List<UnShareModelPack>();
            _uptPinCvties = new Dictionary<string, EntityConn>();

            // A caller-supplied map replaces the empty one. Copies added here are then visible to
            // the caller and can be reused by other convertors that share the map.
            if (uptPinCvties != null)
                _uptPinCvties = uptPinCvties;
        }

        public override EntityOperationInfo UnShare()
        {
            // Returns null when nothing is shared, when the original model is not configured, or
            // when the strategy fails. Callers must handle null.
            if (IsShared == false)
                return null;
            if (_orgModel.IsConfigured == false)
                return null;

            bool isSuccess = false;
            
            // There is no default case, so any other type leaves isSuccess false and the result is
            // null.
            switch (_uptModelType)
            {
                case UnShareType.MultipleSharedInDesign:
                    isSuccess = RunAdditionModel();
                    break;
                case UnShareType.OneSharedInDesign:
                    isSuccess = RunExchangeModel(false);
                    break;
                case UnShareType.OneSharedInProject:
                    isSuccess = RunOnlyUnShareModel();
                    break;
            }

            if (isSuccess == false)
                return null;

            foreach (var pack in _newModels)
            {
                var segSchms = FindQueries.Schms(_design, ((Connectivity)pack.FirstSchm).ChildIds.Keys);
                var uptSegSchmMap = new Dictionary<string, SchmConn>();
                // Both attribute names write into the same map. A schm carrying both is copied
                // once, and both symbols are removed from that one copy.
                RmvOffSymbolWithText(segSchms, uptSegSchmMap, "OffPage1");
                RmvOffSymbolWithText(segSchms, uptSegSchmMap, "OffPage2");
                SegmentSchmsUpdator(segSchms, uptSegSchmMap);
            }

            CrossReferenceUpdator(_orgModel.SchmMap);
            
            return _eoi;
        }

        /// <summary>
        /// Creates one new wire model for each schm of the original. If the usage still lists schms
        /// outside those being converted, copies of the cvty and usage with those ids removed are
        /// recorded as updates. Otherwise the original cvty and usage are deleted, and uptCvty
        /// stays null.
        /// </summary>
        public bool RunAdditionModel()
        {
            EntityConn uptCvty = null;
            Usage uptUsage = null;

            var wireSchemIds = new List<string>(_orgModel.SchmMap.Keys);
            if (IsRemainedWireSchms(_orgModel.Usage, wireSchemIds)) // Usage 업데이트
            {
                uptCvty = new EntityConn(_orgModel.Cvty);
                uptUsage = new Usage(_orgModel.Usage);
                uptUsage.RmvSchemUsage(wireSchemIds);

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Cvty, uptCvty));
                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Usage, uptUsage));
            }
            else
            {
                _eoi.DeleteCvties.Add(_orgModel.Cvty);
                _eoi.DeleteUsages.Add(_orgModel.Usage);
            }
            
            // 애드
            var nameOrderPattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;
            foreach (var wireSchmPair in _orgModel.SchmMap)
            {
                var newModel = this.CreateNewModel<WireEntity>(_orgModel.Entity, null, wireSchmPair.Value, false);
                // Returns false at the first model that is not configured. UnShare then returns
                // null. Records added for earlier schms are not removed from _eoi.
                if (newModel.IsConfigured == false)
                    return false;
                _newModels.Add(newModel);
                var name = NameCreationUtil.GetWireNameConsiderVisibleAttr(newModel.Entity, nameOrderPattern);
                var actions = new TextUpdator(_design, newModel.FirstSchm).ChangeActions(name, "Name");
                _eoi.EtcActions.AddRange(actions);

                MatchConnectionUpdator(_orgModel, newModel, uptCvty);
            }

            var deletedEntities = new List<EntityPack>();
            deletedEntities.Add(_orgModel.Entity);

            var shareConnPair = new Pair<EntityManager, List<EntityPack>>(_cpm.UpdatedShareConnMgr, deletedEntities);
            // The action is given the number of converted wire schms.
            _eoi.EtcActions.Add(new UnShareModelAction(_design, shareConnPair, wireSchemIds.Count));
            return true;
        }

        /// <summary>
        /// Replaces the original with one new model that reuses the original cvty and first schm.
        /// The original usage is deleted, and no cvty update copy is passed to the match update.
        /// </summary>
        public bool RunExchangeModel(bool reUseName = false)
        {
            var newModel = this.CreateNewModel<WireEntity>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, reUseName);
            if (newModel.IsConfigured == false)
                return false;
    
            _newModels.Add(newModel);
            var deletedEntities = new List<EntityPack>();
            deletedEntities.Add(_orgModel.Entity);

            var nameOrderPattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;
            var name = NameCreationUtil.GetWireNameConsiderVisibleAttr(newModel.Entity, nameOrderPattern);
            var actions = new TextUpdator(_design, newModel.FirstSchm).ChangeActions(name, "Name");
            _eoi.EtcActions.AddRange(actions);

            _eoi.DeleteUsages.Add(_orgModel.Usage);
            MatchConnectionUpdator(_orgModel, newModel, null);

            var shareConnPair = new Pair<EntityManager, List<EntityPack>>(_cpm.UpdatedShareConnMgr, deletedEntities);
            _eoi.EtcActions.Add(new UnShareModelAction(_design, shareConnPair, 1));
            return true;
        }

        /// <summary>
        /// Same as the exchange path, but the new model reuses the original name.
        /// </summary>
        public bool RunOnlyUnShareModel()
        {
            return RunExchangeModel(true);
        }

        /// <summary>
        /// Returns true as soon as a usage item's Id is not in wireSchmIds. For example, items {A,
        /// B, C} with ids {A, B} give true. An empty usage gives false.
        /// </summary>
        bool IsRemainedWireSchms(Usage usage, List<string> wireSchmIds)
        {
            foreach (var usageItem in usage.SchemUsageItems)
            {
                bool isWireSchm = false;
                foreach (var wireSchmId in wireSchmIds)
                {
                    if (usageItem.Id.Equals(wireSchmId))
                    {
                        isWireSchm = true;
                        break;
                    }
                }

                if (isWireSchm == false)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Handles only schms whose FollowSchms contain attrName. Each is copied once into
        /// uptSegSchmMap, and the symbol and text are removed from the copy, not from the schm in
        /// the design.
        /// </summary>
        void RmvOffSymbolWithText(IEnumerable<SchmConn> segSchms, Dictionary<string, SchmConn> uptSegSchmMap, string attrName)
        {
            foreach (var segSchem in segSchms)
            {
                if (segSchem.FollowSchms.ContainsKey(attrName) == false)
                    continue;

                if (uptSegSchmMap.ContainsKey(segSchem.Id) == false)
                    uptSegSchmMap.Add(segSchem.Id, new SchmConn(segSchem));
                
                RmvAttributeSymbol(uptSegSchmMap[segSchem.Id], attrName);
                RmvAttributeText(uptSegSchmMap[segSchem.Id], attrName);
            }
        }

        /// <summary>
        /// Pairs each original schm with its edited copy as an update record. Schms that were not
        /// edited are skipped, and an empty map records nothing.
        /// </summary>
        void SegmentSchmsUpdator(IEnumerable<SchmConn> segSchms, Dictionary<string, SchmConn> uptSegSchmMap)
        {
            if (uptSegSchmMap.Count == 0)
                return;

            var uptSchms = new List<Pair<ICircuitEntity, ICircuitEntity>>();
            foreach (var segSchem in segSchms)
            {
                if (uptSegSchmMap.ContainsKey(segSchem.Id) == false)
                    continue;

                uptSchms.Add(new Pair<ICircuitEntity, ICircuitEntity>(segSchem, uptSegSchmMap[segSchem.Id]));
            }

            _eoi.UpdateSchemCvties.AddRange(uptSchms);
        }


        /// <summary>
        /// Returns false without any change when no entity cvty matches the new first schm's match
        /// ids. Otherwise it removes those ids from the updated share conn and marks the original
        /// entity as removed. Then, for each matched cvty, it links the cvty to the new cvty and
        /// relinks its pin copy from the original cvty to the new cvty.
        /// </summary>
        bool MatchConnectionUpdator(UnShareModelPack orgModel, UnShareModelPack newModel, EntityConn uptCvty = null)
        {
            var firstSchmIds = new List<string>(((Connectivity)newModel.FirstSchm).MatchIds.Keys);
            var cvtyFirstSchms = FindQueries.EntCvtiesBySchmIds(_design, firstSchmIds);
            if (cvtyFirstSchms.Count == 0)
                return false;

            var uptShareConn = ManagerFactory.FindUpdatedShareConn(_cpm, orgModel.Entity.Id);
            
            uptShareConn.RemoveConductorConnUsageItem(firstSchmIds);

            // The guard stops a second call for the same entity from adding a duplicate key.
            if (_design.RemovedSharedConductorEntityIds.ContainsKey(_orgModel.Entity.Id) == false)
                _design.RemovedSharedConductorEntityIds.Add(_orgModel.Entity.Id, 0);
            
            foreach (var cvtyFirstSchm in cvtyFirstSchms)
            {
                // Matching 업데이트(셀업, PinCvty)
                ((Connectivity)newModel.Cvty).AddMatchId(cvtyFirstSchm.Id);
                // uptCvty is null when the original cvty is deleted or reused, and then there is
                // nothing to unlink.
                if (uptCvty != null) // 셀업 (기존 펀 Cvty의 MatchChild에 결합자가 있으면 제거 작업)
                    ((Connectivity)uptCvty).RmvMatchId(cvtyFirstSchm.Id);

                // The first time a pin cvty is seen, a copy is created and recorded as its update.
                // Later models edit that same copy.
                if (_uptPinCvties.ContainsKey(cvtyFirstSchm.Id) == false)
                {
                    var colCvty = new EntityConn(cvtyFirstSchm);
                    _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(cvtyFirstSchm, colCvty));
                    _uptPinCvties.Add(cvtyFirstSchm.Id, colCvty);
                }

                var uptCollectorCvty = _uptPinCvties[cvtyFirstSchm.Id];
                ((Connectivity)uptCollectorCvty).RmvMatchId(((Connectivity)orgModel.Cvty).Id);
                ((Connectivity)uptCollectorCvty).AddMatchId(((Connectivity)newModel.Cvty).Id);
            }

            return true;
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public List<UnShareModelPack> NewModels
        {
            get { return _newModels; }
        }
    }
}
