using System;
using System.Collections.Generic;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;

using GuiLabs.Undo;


namespace CircuitDesignPresentor.Action
{
#if DUPLICATE_COPY // NameRequires builds from 010_CircuitDesignPresentor/src/Action/NameRequires.cs
    class NameRequires : INameRequires
    {
        public NameRequires()
        {

        }

        public EntityType CType { get; set; }

        public ObjectName OldObjName { get; set; }

        public ObjectName RepObjName { get; set; }

        public EntityPack OldEnt { get; set; }

        public EntityPack RepEnt { get; set; }

        public IFigure ChangeFigure { get; set; }

        public object[] ObjTreeNodes { get; set; }

        public object[] ShareObjTreeNodes { get; set; }

        /// <summary>
        /// Compares only the Name parts of the old and replacement object names. Both must be
        /// non-null.
        /// </summary>
        public bool NameChanged
        {
            get
            {
                if (!OldObjName.Name.Equals(RepObjName.Name)) return true;

                return false;
            }
        }
    }
#endif

    /// <summary>
    /// Carries the ids of designs whose diagrams must be updated. Execute and undo do nothing, so a
    /// caller reads UpdateDesignIds after the action has run.
    /// </summary>
    public class EnforceUpdateDiagramsAction : AbstractAction
    {
        private readonly List<string> _updateDesignIds;

        public EnforceUpdateDiagramsAction(List<string> updateDesignIds)
        {
            _updateDesignIds = updateDesignIds;
        }

        protected override void ExecuteCore()
        {

        }

        protected override void UnExecuteCore()
        {

        }

        public List<string> UpdateDesignIds
        {
            get
            {
                return _updateDesignIds;
            }
        }
    }



    public class GeneralModelAction
    {
        private readonly EntityManager _entityMgr;
        private readonly ICircuitEntity _entity;
        private readonly NameReuseManager _nrm;

        public GeneralModelAction(ICircuitDesign design, ICircuitEntity entity, string activeModule = "")
        {
            _entityMgr = design.CDocument.EntityMgr;
            _entity = entity;
            _nrm = new NameReuseManager(design);
        }

        /// <summary>
        /// Inserts the entity or overwrites the entry with the same id. It then records the entity
        /// as created and no longer removed.
        /// </summary>
        public void Create()
        {
            if (_entityMgr.Contains(_entity.Id))
                _entityMgr.Entities[_entity.Id] = _entity;
            else
                _entityMgr.Entities.Add(_entity.Id, _entity);

            _nrm.SyncModelWhenCreated(_entity);
        }

        /// <summary>
        /// Removal is skipped when the id is absent. The entity is still recorded as removed.
        /// </summary>
        public void Delete()
        {
            if (_entityMgr.Contains(_entity.Id))
            {
                _entityMgr.Entities.Remove(_entity.Id);
            }

            _nrm.SyncModelWhenRemoved(_entity);
        }

    }


    class NameReuseManager
    {
        private readonly EntityManager _crtMgr;
        private readonly EntityManager _rmvMgr;

        public NameReuseManager(ICircuitDesign design)
        {
            _rmvMgr = design.RemovedEntities;
            _crtMgr = design.CreatedEntities;
        }

        /// <summary>
        /// Keeps an id in at most one of the created and removed sets. Bringing a removed entity
        /// back clears it from the removed set.
        /// </summary>
        public void SyncModelWhenCreated(ICircuitEntity entity)
        {
            if (_rmvMgr.Contains(entity.Id))
                _rmvMgr.Entities.Remove(entity.Id);

            if (!_crtMgr.Contains(entity.Id))
                _crtMgr.Entities.Add(entity.Id, entity);
        }

        public void SyncModelWhenRemoved(ICircuitEntity entity)
        {
            if (!_rmvMgr.Contains(entity.Id))
                _rmvMgr.Entities.Add(entity.Id, entity);

            if (_crtMgr.Contains(entity.Id))
                _crtMgr.Entities.Remove(entity.Id);
        }
    }

    
#if DUPLICATE_COPY // NullAction builds from 010_CircuitDesignPresentor/src/Action/NullAction.cs
    public class NullAction : AbstractAction
    {
        public NullAction()
        {

        }

        protected override void ExecuteCore()
        {
        }

        protected override void UnExecuteCore()
        {
        }
    }
#endif

#if DUPLICATE_COPY // RenderCadViewAction builds from 010_CircuitDesignPresentor/src/Action/RenderCadViewAction.cs
    public class RenderCadViewAction : AbstractAction
    {
        private readonly IProject _project;
        private readonly ICircuitDesign _design;
        private readonly string _designId;

        public RenderCadViewAction(IProject project, ICircuitDesign design)
        {
            _project = project;
            _design = design;
            _designId = _design.Id;
        }

        protected override void ExecuteCore()
        {
            Update();
        }

        protected override void UnExecuteCore()
        {
            Update();
        }

        protected void Update()
        {
            // Redraws only if the design is still loaded in the project. A design that has been
            // closed is skipped.
            if (_project.ContainsLiveDesign(_designId))
            {
                _design.Presentor.View.RenderAll(true);
            }
            
        }
    }
#endif
    public class RmvSymbolHoleAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;

        private readonly SymbolHoleNumber _cs;
        public RmvSymbolHoleAction(ICircuitDesign diagram, string cavityTextNumberId)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            // The hole is captured at construction time, so undo can add back the same object. The
            // id must exist at that moment, or the indexer lookup fails.
            _cs = diagram.SymDocument.Holes[cavityTextNumberId];
        }

        protected override void ExecuteCore()
        {
            _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);

        }

        protected override void UnExecuteCore()
        {
            _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _cs);
        }
    }
#if DUPLICATE_COPY // RmvShareUsedPinNumber builds from 010_CircuitDesignPresentor/src/Action/RmvShareUsedPinNumber.cs
    public class RmvShareUsedPinNumber : AbstractAction
    {
        private readonly ICircuitDesign _design;
        private readonly EntityManager _sharedUsedPinNumberMgr;
        private readonly string _pinContainerEntityId;
        private readonly List<int> _pinNumbers;

        public RmvShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId, int pinNumber)
            : this(design, pinContainerEntityId, new List<int> { pinNumber }) { }

        public RmvShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId, IEnumerable<int> pinNumbers)
        {
            _design = design; 
            _sharedUsedPinNumberMgr = design.SharedPinNumberMgr;
            _pinContainerEntityId = pinContainerEntityId;

            _pinNumbers = new List<int>(pinNumbers);
        }

        protected override void ExecuteCore()
        {
            // Creates the per-container record when missing, so the removal always has a record to
            // act on. Undo expects this record to still be present.
            if(!_sharedUsedPinNumberMgr.Contains(_pinContainerEntityId))
                _sharedUsedPinNumberMgr.Add(new ShareUsedPinNumberEntity(_design.Id, _pinContainerEntityId));

            var sharedUsedPinNumber = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);

            if (_pinNumbers != null)
            {
                if (_pinNumbers.Count > 0)
                {
                    foreach (int number in _pinNumbers)
                    {
                        sharedUsedPinNumber.UnUse(number);
                    }
                }
            }
        }

        protected override void UnExecuteCore()
        {
            var sharedUsedPinNumber = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);

            if (_pinNumbers != null)
            {
                if (_pinNumbers.Count > 0)
                {
                    foreach (int number in _pinNumbers)
                    {
                        sharedUsedPinNumber.Use(number);
                    }
                }
            }
        }
    }
#endif

    public class UpdateEntityAttrAction : AbstractAction
    {
        private readonly EntityPack _ep;
        private readonly Dictionary<string, AttributeEntity> _oldAttrs;
        private readonly Dictionary<string, AttributeEntity> _uptAttrs;

        public UpdateEntityAttrAction(EntityPack ep, Dictionary<string, AttributeEntity> attrs)
        {
            _ep = ep;
            // Keeps the dictionary reference, not a copy. Changes made to it in place after
            // construction also show up after undo.
            _oldAttrs = ep.Attributes;
            _uptAttrs = attrs;
        }

        protected override void ExecuteCore()
        {
            _ep.Attributes = _uptAttrs;
        }

        protected override void UnExecuteCore()
        {
            _ep.Attributes = _oldAttrs;
        }
    }
#if DUPLICATE_COPY // UpdatePinMappingAction builds from 010_CircuitDesignPresentor/src/Action/UpdatePinMappingAction.cs
    public class UpdatePinMappingAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly SchmConn _parentSchm;
        private readonly List<Pair<EntityPack, EntityPack>> _pinEntityPairs;
        private List<AbstractAction> _actions;
        private PinManager _oldPinManager;

        public UpdatePinMappingAction(ICircuitDesign diagram, SchmConn parentSchm, EntityPack oldPinEnt, EntityPack newPinEnt)
            : this(diagram, parentSchm, new List<Pair<EntityPack, EntityPack>>())
        {
            _pinEntityPairs.Add(new Pair<EntityPack, EntityPack>(oldPinEnt, newPinEnt));
        }

        public UpdatePinMappingAction(ICircuitDesign diagram, SchmConn parentSchm, List<Pair<EntityPack, EntityPack>> pinEntityPairs)
        {
            _diagram = diagram;
            _parentSchm = parentSchm;
            _pinEntityPairs = pinEntityPairs;
            _actions = new List<AbstractAction>();
        }

        protected override void ExecuteCore()
        {
            // The child actions are rebuilt on every Execute, so redo rebuilds them from the
            // current model. UnExecute reverts only the most recent list.
            _actions = UpdatePinModelActions();
            foreach (var action in _actions)
            {
                action.Execute();
            }

        }

        protected override void UnExecuteCore()
        {
            foreach (var action in _actions)
            {
                action.UnExecute();
            }
            if (_oldPinManager != null)
                _diagram.Project.UpdatePinManagers(new List<PinManager> { _oldPinManager });
        }

        private List<AbstractAction> UpdatePinModelActions()
        {
            var pinModelActions = new List<AbstractAction>();

            if (_parentSchm == null || _pinEntityPairs.Count == 0) return pinModelActions;

            var cvty = FindQueries.Cvty(_diagram, _parentSchm);
            if (cvty == null) return pinModelActions;

            var parentEnt = FindQueries.EntityByCvty<EntityPack>(_diagram, cvty);
            if (parentEnt == null) return pinModelActions;


            var sharedPinEntityPairs = new List<Pair<EntityPack, EntityPack>>();
            var addedSharedUsedPinNumbers = new List<int>();
            var rmvSharedUsedPinNumbers = new List<int>();

            var pinManager = _diagram.Project.FindPinManager(parentEnt.Id, true);
            _oldPinManager = pinManager == null ? null : new PinManager(pinManager);

            foreach (var entPair in _pinEntityPairs)
            {
                // Pairs with a missing side, or where either side is not a PinEntity, are skipped
                // without any action.
                if (entPair.FirstItem == null || entPair.SecondItem == null)
                {
                    continue;
                }

                var oldPinEnt = entPair.FirstItem as PinEntity;
                var newPinEnt = entPair.SecondItem as PinEntity;
                if (oldPinEnt == null || newPinEnt == null)
                {
                    continue;
                }

                // A pin on an unshared cavity is replaced in the design's own entity manager. A
                // pin on a shared cavity is updated through the project's shared model, and the
                // project's shared used pin numbers are adjusted.
                if (!cvty.Shared)
                {
                    pinModelActions.Add(new UpdateEntityAction(_diagram.CDocument.EntityMgr, oldPinEnt, newPinEnt));
                }
                else
                {
                    sharedPinEntityPairs.Add(entPair);
                    if (pinManager != null)
                    {
                        // When a pin is newly mapped, the pin count rises only if AddPinNumber
                        // accepts the number. A number that is not accepted is not marked used.
                        if (!oldPinEnt.MappedNumber && newPinEnt.MappedNumber)
                        {
                            if (pinManager.AddPinNumber(newPinEnt.Number))
                            {
                                pinManager.IncreasePin();
                                addedSharedUsedPinNumbers.Add(newPinEnt.Number);
                            }
                        }
                        // When a mapped pin changes number, the old number is released and the new
                        // one is marked used. The pin count stays the same.
                        if (oldPinEnt.MappedNumber && newPinEnt.MappedNumber)
                        {
                            pinManager.AddPinNumber(newPinEnt.Number);

                            rmvSharedUsedPinNumbers.Add(oldPinEnt.Number);
                            addedSharedUsedPinNumbers.Add(newPinEnt.Number);
                        }
                        if (oldPinEnt.MappedNumber && !newPinEnt.MappedNumber)
                        {
                            rmvSharedUsedPinNumbers.Add(oldPinEnt.Number);
                        }
                    }
                }
            }

            // The pin manager changes here, while the action list is being built, inside Execute.
            // UnExecuteCore saves back the copy taken before them.
            if (pinManager != null)
                _diagram.Project.UpdatePinManagers(new List<PinManager> { pinManager });

            if (sharedPinEntityPairs.Count > 0)
                pinModelActions.Add(new UpdateShareModelAction(_diagram.Project, sharedPinEntityPairs));

            // The removal is queued before the addition. When a pin keeps the same number, it is
            // first released and then used again, so it ends up used.
            if (rmvSharedUsedPinNumbers.Count > 0)
                pinModelActions.Add(new  RmvShareUsedPinNumber(_diagram, parentEnt.Id, rmvSharedUsedPinNumbers));

            if (addedSharedUsedPinNumbers.Count > 0)
                pinModelActions.Add(new AddShareUsedPinNumber(_diagram, parentEnt.Id, addedSharedUsedPinNumbers));

            return pinModelActions;
        }
    }
#endif

    public class UpdateRequestTreeAction : AbstractAction
    {
        private ICircuitDesign _design;
        private UsedCodes _usedCode;
        private bool _refreshRequestTree;
        
        public UpdateRequestTreeAction(ICircuitDesign design, 
                                            IEnumerable<ICircuitEntity> entities, UsedCodes usedcode)
        {
            _design = design;
            _usedCode = usedcode;
            // Computed once, when the action is built. Both execute and undo set the dirty flag to
            // this same value, and never clear it back.
            _refreshRequestTree = IsUpdateRequestEntitites(entities);
        }

        private bool IsUpdateRequestEntitites(IEnumerable<ICircuitEntity> entities)
        {
            if(_design == null || entities == null) return false;

            var crtMgr = _design.CDocument.UnitRequestMgr;
            if (crtMgr == null) return false;

            var unitReqs = new List<UnitRequest>();
            var wireReqs = new List<WireRequest>();

            foreach (var rt in entities)
            {
                if (rt == null)
                {
                    continue;
                }

                var ur = crtMgr.Find<UnitRequest>(rt.Id);
                if (ur == null)
                {
                    continue;
                }

                // Requests whose used code already equals the target need no refresh. Only a
                // change in code triggers one.
                if (ur.Used.Equals(_usedCode))
                {
                    continue;
                }

                unitReqs.Add(ur);
            }

            foreach (var rt in entities)
            {
                if (rt == null)
                {
                    continue;
                }

                var wr = crtMgr.Find<WireRequest>(rt.Id);
                if (wr == null)
                {
                    continue;
                }

                if (wr.Used.Equals(_usedCode))
                {
                    continue;
                }

                wireReqs.Add(wr);
            }

            if (unitReqs.Count > 0) return true;
            if (wireReqs.Count > 0) return true;


            return false;
        }

        protected override void ExecuteCore()
        {
            Update();
        }

        protected override void UnExecuteCore()
        {
            Update();
        }

        private void Update()
        {
            if (_design == null) return;

            _design.NeedToRefreshRequestTreeDirty = _refreshRequestTree;
        }


        public bool RefreshRequestTree { get { return _refreshRequestTree; } }
    }
    public class UpdateRequireTreeAction : AbstractAction
    {
        private readonly ICircuitDesign _design;
        private bool _regenDesignTree;
        private bool _regenShareTree;
        private bool _refreshShareTree;

        public UpdateRequireTreeAction(ICircuitDesign design, bool regenDesignTree, 
                                            bool regenShareTree, bool refreshShareTree)
        {
            _design = design;
            _regenDesignTree = regenDesignTree;
            _regenShareTree = regenShareTree;
            _refreshShareTree = refreshShareTree;
        }

        protected override void ExecuteCore()
        {
            Update();
        }

        protected override void UnExecuteCore()
        {
            Update();
        }

        /// <summary>
        /// Flags are only ever set to true here, on both execute and undo. A false option leaves
        /// the design's current flag as it is.
        /// </summary>
        protected void Update()
        {
            if (_regenDesignTree)
                _design.NeedToRegenDesignTreeDirty = true;

            if (_regenShareTree)
                _design.NeedToRegenShareTreeDirty = true;

            if (_refreshShareTree)
                _design.NeedToRefreshShareTreeDirty = true;
        }

        public bool RegenDesignTree { get { return _regenDesignTree; } set { _regenDesignTree = value; } }
        public bool RegenShareTree { get { return _regenShareTree; } set { _regenShareTree = value; } }
        public bool RefreshShareTree { get { return _refreshShareTree; } set { _refreshShareTree = value; } }
    }
    public class ShareModelByCountAction
    {
        private ICircuitDesign _design;
        private List<Pair<EntityPack, int>> _entities;
        private Dictionary<string, bool> _sharedFromNormalMap;

        private EntityManager _uptShareConnMgr;

        private Dictionary<string, Pair<ShareConn, ShareConn>> _orgAndUptShareConns;
        private Dictionary<string, ShareConn> _rmvShareConns;
        private Dictionary<string, PinManager> _rmvPinMgrs;

        public ShareModelByCountAction(ICircuitDesign design, EntityManager uptShareConnMgr, Pair<EntityPack, int> entity)
            : this(design, uptShareConnMgr, new List<Pair<EntityPack, int>>() { entity }) { }

        public ShareModelByCountAction(ICircuitDesign design, EntityManager uptShareConnMgr, List<Pair<EntityPack, int>> entities)
        {
            _design = design;
            _entities = entities;
            _uptShareConnMgr = uptShareConnMgr;
            _sharedFromNormalMap = BuildSharedToNormalFlags(entities);

            _orgAndUptShareConns = new Dictionary<string, Pair<ShareConn, ShareConn>>();

            _rmvShareConns = new Dictionary<string, ShareConn>();
            _rmvPinMgrs = new Dictionary<string, PinManager>();
        }

        /// <summary>
        /// Removes each entity from the design's own entity manager and adds it to the project's
        /// shared entities. Each entity is then given one more share connection usage for this
        /// design, with its shareCount. An entity counts as "shared from normal" once it is found
        /// in the normal manager. The flag stays set across later calls, so UnShare can move it
        /// back.
        /// </summary>
        public void Share(bool doAction)
        {
            var normalMgr = _design.CDocument.EntityMgr;
            var shareConnMgr = _design.Project.ShareConnMgrFromMemory;
            var shareMgr = _design.Project.ShareEntityMgrFromMemory;

            foreach (var item in _entities)
            {
                var ent = item.FirstItem;
                var shareCount = item.SecondItem;

                // Throws KeyNotFoundException if the entity was not in the list passed to the
                // constructor, because the flag map is built only from that list.
                bool sharedFromNormal = _sharedFromNormalMap[ent.Id];
                if (!sharedFromNormal && normalMgr.Contains(ent.Id))
                {
                    _sharedFromNormalMap[ent.Id] = true;
                    sharedFromNormal = true;
                }

                if (sharedFromNormal)
                {
                    normalMgr.Rmv(ent.Id);
                    if (!shareMgr.Contains(ent.Id))
                        shareMgr.Add(ent);

                    var pc = ent as IPinContainer;
                    if (pc != null)
                    {
                        var pm = _design.Project.FindPinManager(ent.Id, true);
                        // Without a pin manager only the pin step is skipped for this entity.
                        if (pm != null)
                        {
                            // On a repeat Share after UnShare, the pin manager that UnShare saved is
                            // restored, so its created pin count comes back too. On a first share the
                            // count is copied from the entity.
                            if (_rmvPinMgrs.ContainsKey(ent.Id))
                            {
                                pm = _rmvPinMgrs[ent.Id];
                            }
                            else
                            {
                                pm.NumOfPinCreated = pc.NumOfPinCreated;
                            }

                            _design.Project.UpdatePinManagers(new List<PinManager>() { pm });
                        }
                    }
                }

                // Runs for every entity, including ones that were already shared. Those only gain
                // usage for this design.
                UpdateShareConn(ent.Id, shareCount, shareConnMgr, true, doAction);

                if (!shareMgr.Contains(ent.Id))
                    shareMgr.Add(ent);
            }

            // The update manager is read only on the first Share. Later calls look in the saved
            // original/updated pairs and in _rmvShareConns instead.
            _uptShareConnMgr = null;
        }

        /// <summary>
        /// Reverses Share. Usage for this design is decreased by shareCount. Only when no usage is
        /// left, and the entity came from this design's normal manager, is the entity moved back
        /// and its shared data and pin manager dropped. An entity that was shared before keeps its
        /// shared records even when its usage is empty.
        /// </summary>
        public void UnShare(bool doAction)
        {
            var normalMgr = _design.CDocument.EntityMgr;
            var shareConnMgr = _design.Project.ShareConnMgrFromMemory;
            var shareMgr = _design.Project.ShareEntityMgrFromMemory;

            foreach (var item in _entities)
            {
                var ent = item.FirstItem;
                var shareCount = item.SecondItem;

                var shareConn = shareConnMgr.Find<ShareConn>(ent.Id);
                if (shareConn == null)
                {
                    _design.App.AppendDbgTxt("In UnShare() Shared Connectivity not exist!");
                    _design.App.AppendDbgTxt(ent.ToString());
                    continue;
                }

                UpdateShareConn(ent.Id, shareCount, shareConnMgr, false, doAction);

                // EmptyUsage is read on the object found before UpdateShareConn. That object is
                // the same one UpdateShareConn changes, because both come from the same manager
                // entry.
                if (shareConn.EmptyUsage)
                {
                    bool sharedFromNormal = _sharedFromNormalMap[ent.Id];

                    if (sharedFromNormal)
                    {
                        if (!normalMgr.Contains(ent.Id))
                            normalMgr.Add(ent);

                        var pc = ent as IPinContainer;
                        if (pc != null)
                        {
                            var pm = _design.Project.FindPinManager(ent.Id, true);
                            if (pm != null)
                            {
                                // The pin manager is kept so that a later Share restores the same
                                // instance instead of a fresh one.
                                if (_rmvPinMgrs.ContainsKey(ent.Id))
                                    _rmvPinMgrs[ent.Id] = pm;
                                else
                                    _rmvPinMgrs.Add(ent.Id, pm);
                            }

                            _design.Project.RmvPinManager(ent.Id);
                        }

                        shareMgr.Rmv(ent.Id);
                        shareConnMgr.Rmv(ent.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Finds or recreates the share connection for id and registers it in scm. Then it applies
        /// the usage change. The first call for an id saves a copy of the original plus the updated
        /// version, if any. Later calls reset the usage items to one of these two: the updated
        /// version when doAction is true, the original when it is false. Repeated do/undo cycles
        /// therefore start from the same usage items each time.
        /// </summary>
        private void UpdateShareConn(string id, int shareCount, EntityManager scm, bool increase, bool doAction)
        {
            ShareConn shareConn = null;
            ShareConn uptShareConn = FindUpdateShareConn(id);

            bool contains = scm.Contains(id);
            if (contains)
            {
                shareConn = scm.Find<ShareConn>(id);
            }
            else
            {
                // A connection missing from memory is looked up first in the update manager, then
                // among the ones this instance removed before, and is only then created new. This
                // keeps its identity across undo and redo.
                if (_uptShareConnMgr != null && _uptShareConnMgr.Contains(id))
                {
                    shareConn = _uptShareConnMgr.Find<ShareConn>(id);
                }
                else
                {
                    if (_rmvShareConns.ContainsKey(id))
                        shareConn = _rmvShareConns[id];
                    else
                        shareConn = new ShareConn(id);
                }

                scm.Add(shareConn);
            }

            if (!_orgAndUptShareConns.ContainsKey(id))
            {
                // Copies the connection before the usage change, so the snapshot holds the state
                // before this action.
                var orgShareConn = new ShareConn(shareConn);
                _orgAndUptShareConns.Add(id, new Pair<ShareConn, ShareConn>(orgShareConn, uptShareConn)); 
            }

            if (doAction)
            {
                if (_orgAndUptShareConns[id].SecondItem != null)
                    shareConn.ConductorConnUsageItems = _orgAndUptShareConns[id].SecondItem.ConductorConnUsageItems;
            }
            else
            {
                if (_orgAndUptShareConns[id].FirstItem != null)
                    shareConn.ConductorConnUsageItems = _orgAndUptShareConns[id].FirstItem.ConductorConnUsageItems;
            }

            if (increase)
                shareConn.IncreaseUsage(_design.Id, shareCount);
            else
                shareConn.DecreaseUsage(_design.Id, shareCount);

            // Remembers a connection whose usage dropped to empty, so that a later Share reuses
            // the same object after UnShare removes it from scm.
            if (shareConn.EmptyUsage && !increase)
                if(!_rmvShareConns.ContainsKey(id))
                    _rmvShareConns.Add(id, shareConn);
        }

        private ShareConn FindUpdateShareConn(string id)
        {
            if (_uptShareConnMgr != null && _uptShareConnMgr.Contains(id))
                return _uptShareConnMgr.Find<ShareConn>(id);

            return null;
        }

        /// <summary>
        /// Every id starts as false, meaning "not taken from the normal manager". Duplicate ids
        /// keep a single entry.
        /// </summary>
        private Dictionary<string, bool> BuildSharedToNormalFlags(List<Pair<EntityPack, int>> entities)
        {
            var map = new Dictionary<string, bool>();

            foreach(var item in entities)
            {
                var ent = item.FirstItem;

                if (map.ContainsKey(ent.Id))
                {
                }
                else
                    map.Add(ent.Id, false);
            }

            return map;
        }
    }

#if DUPLICATE_COPY // ChangeFigureAction builds from 010_CircuitDesignPresentor/src/Action/ChangeFigureAction.cs
    public class ChangeFigureAction : AbstractAction
    {
        private BaseLayerFigureAction _oldBaseAction;
        private BaseLayerFigureAction _newBaseAction;

        private BaseFigureAction _oldA;
        private BaseFigureAction _newA;

        private IFigure _orgFigure;
        private IFigure _newFigure;

        private readonly ZenbeNex.Controller.ISelectionService _selSvc;
        private readonly string _id;

        private bool _existController;

        public ChangeFigureAction(
            IFigure originFigure,
            IFigure newFigure,
            ILayer lyr,
            ZenbeNex.Controller.ISelectionService selSvc,
            IFigureContainer fc = null)
        {
            _selSvc = selSvc;
            _id = originFigure.UniqueName;

            // The new figure takes over the original's unique name and category. The selection and
            // controller maps are keyed by that name, so they still find the swapped figure.
            newFigure.UniqueName = originFigure.UniqueName;
            newFigure.Category = originFigure.Category;

            _orgFigure = originFigure;
            _newFigure = newFigure;

            // With a layer, the figures are swapped on that layer. Without one, they are swapped
            // inside fc, which may be null.
            if (lyr != null)
                _oldBaseAction = new BaseLayerFigureAction(originFigure, lyr, selSvc);
            else
                _oldA = new BaseFigureAction(originFigure, fc, selSvc, true);

            if (lyr != null)
                _newBaseAction = new BaseLayerFigureAction(newFigure, lyr, selSvc);
            else
                _newA = new BaseFigureAction(newFigure, fc, selSvc, true);
        }

        public ControllerMaintainAction ControllerMaintainAction { get; set; }

        public IFigure OldFigure { get { return _orgFigure; } }
        public IFigure NewFigure { get { return _newFigure; } }

        protected override void ExecuteCore()
        {
            // Whether the figure had a live controller is checked before the swap. It decides both
            // whether the controller may be activated again and whether the selection dash style
            // is applied to the swapped figure.
            _existController = _selSvc.FigureControllers.ContainsKey(_id);
            if (_oldBaseAction != null)
            {
                _oldBaseAction.DeleteFigure();
                _newBaseAction.AddFigure();
            }

            if (_oldA != null)
            {
                _oldA.DeleteFigure();
                _newA.AddFigure();
            }

            if (ControllerMaintainAction != null)
            {
                ControllerMaintainAction.CanActivateController = _existController;
                ControllerMaintainAction.Execute();
            }
            else
            {
                // With no maintain action, the cached controller is dropped, so the next one is
                // built for the figure now shown.
                _selSvc.FigureControllerFactory.RemoveControllerInCache(_id);
            }
            
            // Only the selection entry that already exists is re-pointed. An unselected figure is
            // not added to the selection.
            if (_selSvc.SelectionFigures.ContainsKey(_id))
                _selSvc.SelectionFigures[_id] = _newFigure;

            if (_existController)
                _selSvc.SetSelectionDashStyle(_newFigure);
        }

        protected override void UnExecuteCore()
        {
            _existController = _selSvc.FigureControllers.ContainsKey(_id);
            if (_newBaseAction != null)
            {
                _newBaseAction.DeleteFigure();
                _oldBaseAction.AddFigure();
            }

            if (_newA != null)
            {
                _newA.DeleteFigure();
                _oldA.AddFigure();
            }

            if (ControllerMaintainAction != null)
            {
                ControllerMaintainAction.CanActivateController = _existController;
                ControllerMaintainAction.UnExecute();
            }
            else
            {
                _selSvc.FigureControllerFactory.RemoveControllerInCache(_id);
            }
            
            if (_selSvc.SelectionFigures.ContainsKey(_id))
                _selSvc.SelectionFigures[_id] = _orgFigure;

            if (_existController)
                _selSvc.SetSelectionDashStyle(_orgFigure);
        }
    }
#endif
}
