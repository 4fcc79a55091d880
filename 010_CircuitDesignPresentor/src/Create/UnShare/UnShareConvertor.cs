/*
 * Defines the shared base for turning a shared entity used by a design into an unshared copy, with
 * the concrete conversion left to the abstract UnShare method. The constructor resolves the given
 * schematic connectivity ids to the original schematic records, their entity connectivity, the
 * entity and its usage. It then reads the project share record to classify the case as an
 * UnShareType. Helper methods copy and rename entities and build new connectivity, schematic and
 * usage records, queuing the resulting creations, updates and deletions into one
 * EntityOperationInfo. The remaining helpers mark other live designs that must be force-saved or
 * can no longer undo after the change.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using NetDataPkg;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Update;


namespace CircuitDesignPresentor.Create.UnShare
{
    public abstract class UnShareConvertor<T> where T : EntityPack
    {
        /// <summary>
        /// Design whose document managers are searched and which receives the queued operations.
        /// </summary>
        protected readonly ICircuitDesign _design;
        /// <summary>
        /// Project-level cache that supplies the entity manager, the share records and the naming
        /// managers.
        /// </summary>
        protected readonly CacheProjectManager _cpm;
        /// <summary>
        /// Accumulates every create, update and delete produced by the helpers; UnShare is expected
        /// to return it.
        /// </summary>
        protected EntityOperationInfo _eoi;
        /// <summary>
        /// Which sharing case applies. Init sets it and falls back to OneSharedInProject when no
        /// share record or usage count changes it.
        /// </summary>
        protected UnShareType _uptModelType;
        /// <summary>
        /// The original shared model: its schematic connectivities, entity connectivity, entity and
        /// usage, filled in that order by Init.
        /// </summary>
        protected UnShareModelPack _orgModel;

        #region Constructors
        public UnShareConvertor(ICircuitDesign design, CacheProjectManager cpm, string schmId)
            : this(design, cpm, new List<string>() { schmId })
        { }

        /// <summary>
        /// The fallback for a missing creation manager must run before Init, because CopyEntity
        /// reads _cpm.ObjectCreationMgr for naming.
        /// </summary>
        public UnShareConvertor(ICircuitDesign design, CacheProjectManager cpm, List<string> schmIds)
        {
            _design = design;
            _cpm = cpm;
            if (_cpm.ObjectCreationMgr == null)
                _cpm.ObjectCreationMgr = _design.Project.ObjectCreationMgrFromDB;
            
            _eoi = new EntityOperationInfo();
            _uptModelType = UnShareType.OneSharedInProject;
            _orgModel = new UnShareModelPack();

            Init(schmIds);
        }

        protected void Init(List<string> schmIds)
        {
            SchmConn schm;
            // Each id is resolved and passed to SetSchm as returned by Find, without a null check.
            foreach (string id in schmIds) {
                schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(id);
                _orgModel.SetSchm(schm);
            }

            // Later lookups start from the first schematic, so with no schematic the model stays
            // empty and the type keeps its default.
            if (!_orgModel.ExistSchm) return;

            // Each of the next lookups depends on the previous one, so a missing connectivity or
            // entity stops resolution early.
            _orgModel.Cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(_orgModel.FirstSchm.EntityConnId);
            if (_orgModel.Cvty == null) return;
            _orgModel.Entity = FindQueries.EntityByCvty<T>(_design, _cpm.EntityMgr,  _orgModel.Cvty);
            if (_orgModel.Entity == null) return;
            _orgModel.Usage = _design.CDocument.UsageMgr.Find<Usage>(_orgModel.Entity.Id);

            // The share record is keyed by entity id; an entity with no record keeps the default
            // classification.
            if (!_cpm.ShareConnMgr.Entities.ContainsKey(_orgModel.Cvty.EntityId)) return;

            ShareConn share = _cpm.ShareConnMgr.Entities[_orgModel.Cvty.EntityId] as ShareConn;

            // Example: TotalUsageCount 3 with SchemUsageCount 1 gives OneSharedInDesign, while 3
            // with 2 gives MultipleSharedInDesign. A TotalUsageCount of 0 changes nothing.
            if (share.TotalUsageCount > 1) {
                if (_orgModel.Usage.SchemUsageCount == 1)
                    _uptModelType = UnShareType.OneSharedInDesign;
                else
                    _uptModelType = UnShareType.MultipleSharedInDesign;
            }
            else if (share.TotalUsageCount == 1) {
                _uptModelType = UnShareType.OneSharedInProject;
            }
        }
        #endregion


        /// <summary>
        /// Builds a copied entity with fresh connectivity, schematic and usage records linked by
        /// id. The records are queued into _eoi only when the result is configured.
        /// </summary>
        protected UnShareModelPack CreateNewModel<E>(EntityPack ent, EntityConn cvty, SchmConn schm, bool reuseName = false)
            where E : EntityPack 
        {
            UnShareModelPack newModel = new UnShareModelPack();

            // A null source yields an empty pack, so callers must check the returned members.
            if (ent == null) return newModel;

            // 1. entity create
            // 2. connectivity create
            //    usage create 
            // 3. schematic connectivity create
            // 4. if it is configured -> add them for undo-redo
            // 5. if it is not configured -> set them for loading
            newModel.Entity = this.CopyEntity<E>(ent, reuseName);
            if (newModel.Entity == null) return newModel;

            bool existCvty = (cvty != null);
            // Copying the old connectivity keeps its data but points it at the new entity and
            // forces Normal character. The same happens for the schematic below.
            if (existCvty)
                newModel.Cvty = new EntityConn(cvty) { EntityId = newModel.Entity.Id, EntityChar = EntityCharacter.Normal };
            else
                newModel.Cvty = new EntityConn() { EntityId = newModel.Entity.Id, EntityChar = EntityCharacter.Normal };

            bool existSchm = (schm != null);
            if (existSchm)
                newModel.SetSchm(new SchmConn(schm) { EntityConnId = newModel.Cvty.Id });
            else
                newModel.SetSchm(new SchmConn() { EntityConnId = newModel.Cvty.Id });

            // The usage ties the new entity and connectivity to the single new schematic, so the
            // copy starts with exactly one schematic usage.
            newModel.Usage = new Usage(newModel.Entity.Id, newModel.Cvty.Id,
                new SchemUsageItem() { Id = newModel.FirstSchm.Id });

            // An unconfigured model is returned without queuing anything, so nothing enters the
            // undo actions for it.
            if (!newModel.IsConfigured) return newModel;
            EntityManager entMgr = _design.CDocument.EntityMgr;
            _eoi.EtcActions.Add(new CreateEntityAction(entMgr, newModel.Entity));
            // When a source record exists it is queued as an (old, new) update pair. Otherwise the
            // new record is queued as a creation.
            if (existCvty)
                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(cvty, newModel.Cvty));
            else
                _eoi.CreateCvties.Add(newModel.Cvty);

            if (existSchm)
                _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schm, newModel.FirstSchm));
            else
                _eoi.CreateSchemCvties.Add(newModel.FirstSchm);

            _eoi.CreateUsages.Add(newModel.Usage);

            return newModel;
        }

        /// <summary>
        /// Copies the entity and assigns it a new name unless reUseName is set. Multi-conductor
        /// entities take a wire name and other types take the next name from the creation info for
        /// their type.
        /// </summary>
        protected E CopyEntity<E>(EntityPack entity, bool reUseName = false) where E : EntityPack
        {
            if (entity == null) return null;

            EntityPack new_entity = entity.Copy();

            if (reUseName) {
                return new_entity as E;
            }

            int type = entity.Type;
            EntityType realType = EntityPack.GetRealType(entity);
            // Multi-conductor entities get a wire name only when the document's DB code is
            // non-empty. Otherwise they fall through to the generic naming below.
            if (type == (int)EntityType.MultiConductor) // wire group
            {
                if (!string.IsNullOrEmpty(_design.CDocument.FromDB.Code))
                {
                    // The project DB is loaded once and cached on _cpm for later copies.
                    if (_cpm.ProjectDB == null)
                    {
                        _cpm.ProjectDB = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Project, _design.Project.Id, Apps.DesignSheet.ToString());
                    }
                    new_entity.Name = WireCreator.CreateWireName(_design, _cpm.ObjectCreationMgr, _cpm.ProjectDB);
                    return new_entity as E;
                }
            }

            // Cross references are looked up by their raw type rather than their resolved real
            // type.
            if (type == (int)EntityType.CrossReference)
                realType = EntityType.Unknown;

            ObjectCreationManager objCreationMgr = _cpm.ObjectCreationMgr;
            // Without a creation manager no name can be generated, so a fixed placeholder name is
            // used.
            if (objCreationMgr == null){
                new_entity.Name = "Name_DB_Error";
                return new_entity as E;
            }

            ObjectCreationInfo info = null;
            // The real type takes precedence. The raw type is only used when the real type is
            // Unknown, as for cross references.
            if (realType != EntityType.Unknown) {
                if(objCreationMgr.CreationInfos.ContainsKey(realType))
                    info = objCreationMgr.CreationInfos[realType];
            }
            else {
                if(objCreationMgr.CreationInfos.ContainsKey((EntityType)type))
                    info = objCreationMgr.CreationInfos[(EntityType)type];
            }

            // With no creation info for the type, the copied name is kept unchanged.
            if(info != null)
                new_entity.Name = info.IncreaseThenCurrentName;

            return new_entity as E;
        }

        /// <summary>
        /// Connectivities whose entity cannot be found are skipped, so the result may be shorter
        /// than the input.
        /// </summary>
        protected List<E> Entities<E>(List<EntityConn> entCvties) where E : EntityPack
        {
            List<E> ents = new List<E>();
            E ent;
            foreach (EntityConn cvty in entCvties) {
                ent = FindQueries.EntityByCvty<E>(_design, _cpm.EntityMgr, cvty);
                if (ent == null) continue;

                ents.Add(ent);
            }

            return ents;
        }

        /// <summary>
        /// Reports whether the schematic's direct parent entity has the given type. Only one level
        /// is checked.
        /// </summary>
        protected bool ExistParent(SchmConn schm, EntityType parentType)
        {
            if (!schm.ExistParent) return false;

            SchmConn parentSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schm.ParentId);
            EntityConn parentCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(parentSchm.EntityConnId);
            EntityPack parentEnt = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, parentCvty);
            if (parentEnt.Type != (int)parentType) return false;

            return true;
        }

        /// <summary>
        /// Queues deletion of the schematic's attribute symbol figure and its follow schematic. It
        /// returns false when the attribute has no follow symbol.
        /// </summary>
        protected bool RmvAttributeSymbol(SchmConn schm, string attrName)
        {
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.DocumentSymbol.ToString());
            ISelectionService sel = _design.Presentor.SelectionService;
            EntityManager schmMgr = _design.CDocument.SchematicConnMgr;

            if (!schm.FollowSchms.ContainsKey(attrName)) return false;

            string followSchmId = schm.FollowSchms[attrName];
            IFigure figure = CircuitFindHelper.FindFigure(_design, followSchmId, layer);
            SchmConn followSchm = FindQueries.Schm(_design, followSchmId);
            // add undo
            if(figure != null)
                _eoi.EtcActions.Add(new ZenbeNex.Command.DeleteFigureOnLayerAction(figure, layer, sel));
            if(followSchm != null)
                _eoi.EtcActions.Add(new DeleteEntityAction(schmMgr, followSchm));

            // The mapping is removed immediately, while the figure and entity deletions only run
            // when the queued actions execute.
            schm.FollowSchms.Remove(attrName);

            return true;
        }

        protected bool RmvAttributeText(SchmConn schm, string attrName)
        {
            ILayer layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Text.ToString());
            ISelectionService sel = _design.Presentor.SelectionService;
            EntityManager schmMgr = _design.CDocument.SchematicConnMgr;

            if (!schm.FollowTexts.ContainsKey(attrName)) return false;

            string followSchmId = schm.FollowTexts[attrName];
            // Unlike the symbol case, the figure is found by layer category rather than by the
            // resolved layer object.
            IFigure figure = CircuitFindHelper.FindFigure(_design, followSchmId, CircuitLayerCategory.Text);
            SchmConn followSchm = FindQueries.Schm(_design, followSchmId);
            // add undo
            if(figure != null)
                _eoi.EtcActions.Add(new ZenbeNex.Command.DeleteFigureOnLayerAction(figure, layer, sel));
            if(followSchm != null)
                _eoi.EtcActions.Add(new DeleteEntityAction(schmMgr, followSchm));
            
            schm.FollowTexts.Remove(attrName);

            return true;
        }

        /// <summary>
        /// Discards the cached updated share and pin maps so later lookups start from fresh state.
        /// </summary>
        protected void PinManagerUpdator()
        {
            _cpm.UpdatedShareConnMgr = new EntityManager();
            _cpm.UpdatedSharePinMgrMap.Clear();
        }

        /// <summary>
        /// Refreshes cross references in other live designs for the original entity and queues the
        /// resulting actions. It then blocks undo in every design the refresher reports as
        /// force-updated.
        /// </summary>
        protected void CrossReferenceUpdator(Dictionary<string, SchmConn> uptPrvSchms)
        {
            OffpageRefresherWhenCreation refresher = new OffpageRefresherWhenCreation(_design, _cpm, null, uptPrvSchms);
            ShareConn share = ManagerFactory.FindUpdatedShareConn(_cpm, _orgModel.Entity.Id);
            refresher.RefreshOtherLiveDesigns(share, _orgModel.Entity.Id, null);
            refresher.AddUpdateActions();

            this._eoi.EtcActions.AddRange(refresher.Actions);
            // A pin count of 0 sends designs holding a removed shared conductor to the
            // can-not-undo list instead of the enforce-save list.
            AddEnforceSaveOrCanNotUndoDesigns(_orgModel.Entity.Id, 0);
            List<string> uptDesignIds = new List<string>(refresher.EnforceUpdatedDesignIds.Keys);
            AddCanNotUndoDesigns(uptDesignIds);
        }

        /// <summary>
        /// Scans other open designs for references to the entity. Matches are recorded once each in
        /// this design's batch pool, with the value 0 as a placeholder flag.
        /// </summary>
        protected void AddEnforceSaveOrCanNotUndoDesigns(string entId, int pinCnt = 0)
        {
            if (string.IsNullOrEmpty(entId)) return;

            IProject project = _design.Project;
            foreach (KeyValuePair<string, ICircuitDesign> item in project.App.LiveDesigns) {
                if (item.Key.Equals(_design.Id)) continue;

                // The pin count decides the outcome: a non-zero count requires saving that design,
                // while zero only blocks its undo.
                if (item.Value.RemovedSharedConductorEntityIds.ContainsKey(entId)) {
                    if (pinCnt != 0) {
                        if (!_design.BatchActionPool.EnforceSaveDesignIds.ContainsKey(item.Key))
                            _design.BatchActionPool.EnforceSaveDesignIds.Add(item.Key, 0);
                    }
                    else {
                        if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(item.Key))
                            _design.BatchActionPool.CanNotUndoDesignIds.Add(item.Key, 0);
                    }
                }

                // A design that created the entity first and then converted it to shared always
                // loses undo, whatever the pin count.
                if (item.Value.FirstCreationThenConvertSharedIds.ContainsKey(entId)) {
                    if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(item.Key))
                        _design.BatchActionPool.CanNotUndoDesignIds.Add(item.Key, 0);
                }
            }
        }

        protected void AddCanNotUndoDesigns(IEnumerable<string> enforceUptDesignIds)
        {
            foreach (string id in enforceUptDesignIds) {
                // The current design is never added, so it keeps its own undo history.
                if (_design.Id.Equals(id)) continue;

                if (!_design.BatchActionPool.CanNotUndoDesignIds.ContainsKey(id))
                    _design.BatchActionPool.CanNotUndoDesignIds.Add(id, 0);
            }
        }

        /// <summary>
        /// Reports false when Init could not resolve the original connectivity.
        /// </summary>
        protected bool IsShared
        {
            get {
                if (_orgModel.Cvty == null) return false;
                return _orgModel.Cvty.Shared;
            }
        }

        /// <summary>
        /// Performs the conversion and returns the accumulated operation info.
        /// </summary>
        public abstract EntityOperationInfo UnShare();
    }
}
