/*
 * Lays the groundwork for turning a shared circuit entity into a local one. The constructor
 * resolves the given schematic connections to their connectivity, entity and usage, and classifies
 * how widely the entity is shared. Subclasses implement UnShare using CreateNewModel, CopyEntity
 * and the removal and update helpers. Those helpers queue their changes in the shared
 * EntityOperationInfo rather than applying them to the managers. The cross-reference helpers also
 * write to the current design's batch action pool, marking other live designs to be saved or made
 * non-undoable.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CommPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using MongoDB.Driver;
using NetDataPkg;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.UnShare
{
    public abstract class UnShareConvertor<T> where T : EntityPack
    {
        protected readonly ICircuitDesign _design;
        protected readonly CacheProjectManager _cpm;
        /// <summary>
        /// Created once per convertor, so every helper call, and any repeated UnShare, keeps adding
        /// to this same instance.
        /// </summary>
        protected EntityOperationInfo _eoi;
        /// <summary>
        /// Only Init changes this, and only after every lookup succeeds and the entity is found in
        /// the share manager; otherwise it stays OneSharedInProject.
        /// </summary>
        protected UnShareType _uptModelType;
        protected UnShareModelPack _orgModel;

        public UnShareConvertor(ICircuitDesign design,
            CacheProjectManager cpm, string schmId) :
            this(design, cpm, new List<string>() { schmId })
        {
        }

        public UnShareConvertor(ICircuitDesign design,
            CacheProjectManager cpm, List<string> schmIds)
        {
            _design = design;
            _cpm = cpm;
            // Filled from the project's database-backed manager when the cache has none, because
            // CopyEntity needs it to number new names.
            if (_cpm.ObjectCreationMgr == null) _cpm.ObjectCreationMgr = _design.Project.ObjectCreationMgrFromDB;
            _eoi = new EntityOperationInfo();
            _uptModelType = UnShareType.OneSharedInProject;
            _orgModel = new UnShareModelPack();

            Init(schmIds);
        }

        protected void Init(List<string> schmIds)
        {
            // SetSchm skips ids that are not found and repeated ids, and only the first stored
            // schematic drives the lookups below.
            foreach (var schmId in schmIds)
            {
                var schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
                _orgModel.SetSchm(schm);
            }
            // Each early return leaves _orgModel partly filled, so IsConfigured is false and the
            // subclass converts nothing.
            if (!_orgModel.ExistSchm) return;

            _orgModel.Cvty =
                    _design.CDocument.EntityConnMgr.Find<EntityConn>(_orgModel.FirstSchm.EntityConnId);
            if (_orgModel.Cvty == null) return;
            _orgModel.Entity = FindQueries.EntityByCvty<T>(_design, _cpm.EntityMgr, _orgModel.Cvty);
            if (_orgModel.Entity == null) return;

            _orgModel.Usage =
                _design.CDocument.UsageMgr.Find<Usage>(_orgModel.Entity.Id);

            if (!_cpm.ShareConnMgr.Entities.ContainsKey(_orgModel.Cvty.EntityId)) return;
            var shareCvty = _cpm.ShareConnMgr.Entities[_orgModel.Cvty.EntityId] as ShareConn;
            // Example: a share count of 3 with this design's usage listing 2 schematics gives
            // MultipleSharedInDesign; a count of 3 with 1 schematic gives OneSharedInDesign; a
            // count of exactly 1 gives OneSharedInProject; a count of 0 keeps the default.
            if (shareCvty.TotalUsageCount > 1)
            {
                if (_orgModel.Usage.SchemUsageCount != 1)
                    _uptModelType = UnShareType.MultipleSharedInDesign;
                else
                    _uptModelType = UnShareType.OneSharedInDesign;
            }
            else if (shareCvty.TotalUsageCount == 1)
            {
                _uptModelType = UnShareType.OneSharedInProject;
            }
        }

        /// <summary>
        /// Builds a copy of ent with its own connectivity, schematic and usage, linked by id:
        /// connectivity to entity, schematic to connectivity, usage to both. An existing cvty or
        /// schm passed in is replaced through an update pair; null creates a fresh one. Nothing is
        /// queued when the pack is incomplete, as when ent is null or CopyEntity returns null.
        /// </summary>
        protected UnShareModelPack CreateNewModel<E>(EntityPack ent, EntityConn cvty, SchmConn schm,
            bool reuseName = false) where E : EntityPack
        {
            var modelPack = new UnShareModelPack();

            if (ent == null) return modelPack;
            modelPack.Entity = CopyEntity<E>(ent, reuseName);
            if (modelPack.Entity == null) return modelPack;

            var IsExistsCvty = cvty != null;
            // Either way, the connectivity is forced to point at the new entity with the Source
            // character.
            if (IsExistsCvty)
                modelPack.Cvty = new EntityConn(cvty) { EntityId = modelPack.Entity.Id, EntityChar = EntityCharacter.Source };
            else
                modelPack.Cvty = new EntityConn() { EntityId = modelPack.Entity.Id, EntityChar = EntityCharacter.Source };

            var IsExistsSchemItem = schm != null;
            if (IsExistsSchemItem)
                modelPack.SetSchm(new SchmConn(schm) { EntityConnId = modelPack.Cvty.Id });
            else
                modelPack.SetSchm(new SchmConn() { EntityConnId = modelPack.Cvty.Id });

            modelPack.Usage = new Usage(modelPack.Entity.Id, modelPack.Cvty.Id,
                new SchemUsageItem() { Id = modelPack.FirstSchm.Id });

            if (!modelPack.IsConfigured) return modelPack;

            var entityMgr = _design.CDocument.EntityMgr;
            _eoi.EtcActions.Add(new CreateEntityAction(entityMgr, modelPack.Entity));

            // Each pair holds the existing object first and its replacement second.
            if (IsExistsCvty) _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(cvty, modelPack.Cvty));
            else _eoi.CreateCvties.Add(modelPack.Cvty);

            if (IsExistsSchemItem) _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schm, modelPack.FirstSchm));
            else _eoi.CreateSchemCvties.Add(modelPack.FirstSchm);

            _eoi.CreateUsages.Add(modelPack.Usage);

            return modelPack;
        }

        /// <summary>
        /// Returns a copy of entity renamed through the object creation manager, or with the copied
        /// name kept when reUseName is set. Returns null when entity is null or the copy is not an
        /// E.
        /// </summary>
        protected E CopyEntity<E>(EntityPack entity, bool reUseName = false) where E : EntityPack
        {
            if (entity == null) return default(E);
            var newEntity = entity.Copy();
            if (reUseName)
            {
                return newEntity as E;
            }

            var orgEntType = entity.Type;
            var orgRealEntType = EntityPack.GetRealType(entity);
            //Special handling for creating wire petterns.
            if (orgEntType == (int)EntityType.Wire)
            {
                // Wires get a WireCreator name only when the source document has a non-empty code;
                // otherwise they take the generic path below.
                if (!string.IsNullOrEmpty(_design.CDocument.FromDB.Code))
                {
                    // The project record is loaded once and cached on _cpm for later wire names.
                    if (_cpm.ProjectDB == null)
                    {
                        var prjDbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,
                            Apps.Logic.ToString());
                        _cpm.ProjectDB = NetObjGetter.FindDocument<ProjectDB>(prjDbName, CollectionNames.Projects, _design.Project.Id);
                    }

                    newEntity.Name = WireCreator.CreateWireName(_design, _cpm.ObjectCreationMgr, _cpm.ProjectDB);
                    return newEntity as E;
                }
            }
            // Clearing the real type makes jumpers look up creation info by their raw entity type.
            if (orgEntType == (int)EntityType.Jumper) orgRealEntType = EntityType.NoName;

            var crtMgr = _cpm.ObjectCreationMgr;
            if (crtMgr == null)
            {
                newEntity.Name = "Name_DB_Error";
                return newEntity as E;
            }

            ObjectCreationInfo crtInfo = null;
            if (orgRealEntType != EntityType.NoName)
            {
                if (crtMgr.CreationInfos.ContainsKey(orgRealEntType))
                    crtInfo = crtMgr.CreationInfos[orgRealEntType];
            }
            else
            {
                //New entity creation do as follows new name creation.
                if (crtMgr.CreationInfos.ContainsKey((EntityType)orgEntType))
                    crtInfo = crtMgr.CreationInfos[(EntityType)orgEntType];
            }

            // When no creation info exists for the type, the copy keeps the original's name.
            if (crtInfo != null) newEntity.Name = crtInfo.IncreaseThenCurrentName;

            return newEntity as E;
        }

        /// <summary>
        /// Unresolved connectivities are skipped, so the result can be shorter than the input.
        /// </summary>
        protected List<E> Entities<E>(List<EntityConn> entCvties) where E : EntityPack
        {
            var entities = new List<E>();
            foreach (var cvty in entCvties)
            {
                var ent = FindQueries.EntityByCvty<E>(_design, _cpm.EntityMgr, cvty);
                if (ent == null) continue;

                entities.Add(ent);
            }

            return entities;
        }

        /// <summary>
        /// Follows the parent schematic to its connectivity and entity and compares that entity's
        /// type; false when the schematic has no parent.
        /// </summary>
        protected bool ExistParent(SchmConn schm, EntityType parentType)
        {
            if (!schm.ExistParent) return false;

            var parSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schm.ParentId);
            var parCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(parSchm.EntityConnId);
            var parEntity = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, parCvty);
            if (parEntity.Type != (int)parentType) return false;

            return true;
        }

        /// <summary>
        /// The figure and schematic deletions are only queued, but the key leaves FollowSchms at
        /// once. True therefore means an entry existed, even if neither figure nor schematic was
        /// found.
        /// </summary>
        protected bool RmvAttributeSymbol(SchmConn schm, string attrName)
        {
            var pLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol.ToString());
            var pSs = _design.Presentor.SelectionService;
            var schmMgr = _design.CDocument.SchematicConnMgr;

            if (!schm.FollowSchms.ContainsKey(attrName)) return false;
            var anoSchmId = schm.FollowSchms[attrName];
            var anoSymbol = CircuitFindHelper.FindFigure(_design, anoSchmId, pLayer);
            var anoSchm = FindQueries.Schm(_design, anoSchmId);

            if (anoSymbol != null) _eoi.EtcActions.Add(new DeleteFigureOnLayerAction(anoSymbol, pLayer, pSs));
            if (anoSchm != null) _eoi.EtcActions.Add(new DeleteEntityAction(schmMgr, anoSchm));
            schm.FollowSchms.Remove(attrName);

            return true;
        }

        /// <summary>
        /// Same as RmvAttributeSymbol, for the entry in FollowTexts and a figure on the Texts
        /// layer.
        /// </summary>
        protected bool RmvAttributeText(SchmConn schm, string attrName)
        {
            var pLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Texts.ToString());
            var pSs = _design.Presentor.SelectionService;
            var schmMgr = _design.CDocument.SchematicConnMgr;

            if (!schm.FollowTexts.ContainsKey(attrName)) return false;
            var anoSchmId = schm.FollowTexts[attrName];
            var anoSymbol = CircuitFindHelper.FindFigure(_design, anoSchmId, CircuitLayerCategory.Texts);
            var anoSchm = FindQueries.Schm(_design, anoSchmId);

            if (anoSymbol != null) _eoi.EtcActions.Add(new DeleteFigureOnLayerAction(anoSymbol, pLayer, pSs));
            if (anoSchm != null) _eoi.EtcActions.Add(new DeleteEntityAction(schmMgr, anoSchm));
            schm.FollowTexts.Remove(attrName);

            return true;
        }

        protected void PinManagerUpdator()
        {
            _cpm.UpdatedShareConnMgr = new EntityManager();
            _cpm.UpdatedSharePinMgrMap.Clear();
        }

        /// <summary>
        /// Needs _orgModel.Entity to be set. It queues off-page refresh actions for other live
        /// designs, then marks them, together with the designs the refresher had to update, in the
        /// batch action pool.
        /// </summary>
        protected void CrossReferenceUpdator(Dictionary<string, SchmConn> uptPrvSchms)
        {
            var uptor = new Update.OffpageRefresherWhenCreation(_design, _cpm, null, uptPrvSchms);
            var uptShareConn = ManagerFactory.FindUpdatedShareConn(_cpm, _orgModel.Entity.Id);
            uptor.RefreshOtherLiveDesigns(uptShareConn, _orgModel.Entity.Id);
            uptor.AddUpdateActions();
            _eoi.EtcActions.AddRange(uptor.Actions);

            AddEnforceSaveOrCanNotUndoDesigns(_orgModel.Entity.Id);
            var enforceDesigns = new List<string>(uptor.EnforceUpdatedDesignIds.Keys);
            AddCanNotUndoDesigns(enforceDesigns);
        }

        /// <summary>
        /// Skips this design and an empty entId. A design that removed entId as a shared conductor
        /// goes into EnforceSaveDesignIds when pinCnt is non-zero, and into CanNotUndoDesignIds
        /// otherwise. One that first created and then converted it also goes into
        /// CanNotUndoDesignIds. The dictionaries act as sets, so repeats are ignored.
        /// </summary>
        protected void AddEnforceSaveOrCanNotUndoDesigns(string entId, int pinCnt = 0)
        {
            if (string.IsNullOrEmpty(entId)) return;
            var prj = _design.Project;
            foreach (var des in prj.App.LiveDesigns)
            {
                if (des.Key.Equals(_design.Id)) continue;
                if (des.Value.RemovedSharedConductorEntityIds.ContainsKey(entId))
                {
                    if (pinCnt != 0)
                    {
                        if (!_design.BatchActionPool.EnforceSaveDesignIds.ContainsKey(des.Key))
                            _design.BatchActionPool.EnforceSaveDesignIds.Add(des.Key, 0);
                    }
                    else
                    {
                        if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(des.Key))
                            _design.BatchActionPool.CanNotUndoDesignIds.Add(des.Key, 0);
                    }
                }
                if (des.Value.FirstCreationThenConvertSharedIds.ContainsKey(entId))
                {
                    if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(des.Key))
                        _design.BatchActionPool.CanNotUndoDesignIds.Add(des.Key, 0);
                }
            }
        }

        protected void AddCanNotUndoDesigns(IEnumerable<string> enforceUptDesignIds)
        {
            foreach (var id in enforceUptDesignIds)
            {
                if (_design.Id.Equals(id)) continue;
                if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(id))
                    _design.BatchActionPool.CanNotUndoDesignIds.Add(id, 0);
            }
        }

        public abstract EntityOperationInfo UnShare();

        /// <summary>
        /// False when no original connectivity was found; otherwise that connectivity's Shared
        /// flag.
        /// </summary>
        protected bool IsShared { get { if (_orgModel.Cvty == null) return false; return _orgModel.Cvty.Shared; } }
    }
}
