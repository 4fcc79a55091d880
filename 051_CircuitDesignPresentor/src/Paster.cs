/*
 * Turns one copied schematic connection from a copy document into new pasted objects in the
 * current design, and queues the figure actions that will place its graphics. Callers set
 * OrgSelfSchm, call CreatePasteItems to build the pasted schematic connection, connectivity,
 * entity and usage, then call AddPastedResults to register them and prepare the figure. The
 * PasterFilterResult passed in holds the id maps, caches and result dictionaries that let later
 * steps find parents, reuse shared objects, and continue display orders and names. Later pastes of
 * the same shared connectivity reuse one pasted connectivity and entity, and also get an off-page
 * symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.ExtendFigure;
using Lemonade;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// 将<see cref="CopyDocument"/>中的每一个Connectivity按顺序粘贴到当前Document中。
    /// </summary>
    public abstract class Paster
    {
        /// <summary>
        /// Passed in by the caller and read and filled by every step here; it holds the copy
        /// source, the old-to-pasted id maps and the dictionaries that collect pasted items and
        /// figure actions.
        /// </summary>
        protected readonly PasterFilterResult _pfr;
        protected readonly ICircuitDesign _design;
        protected readonly IFigureContainer _figureCtner;
        protected readonly ISelectionService _selSvc;
        /// <summary>
        /// Read only by SetPinVisibility: when either flag is true the pasted pin figure is hidden.
        /// Both start false.
        /// </summary>
        protected bool _connectWithWire = false;
        protected bool _connectWithPin = false;
        /// <summary>
        /// Set by SetShared from the source connectivity's character; it drives the reuse branches
        /// of CreateCvty, CreateEnty and CreateOrUpdateUsage, and the off-page symbol in
        /// CreateFigureAction.
        /// </summary>
        protected bool _shared = false;
        /// <summary>
        /// Id of the source connectivity, set by SetShared whenever that connectivity is found; it
        /// is the key into the shared lookup maps of _pfr.
        /// </summary>
        protected string _oldSharedCvtyId = "";

        public Paster(ICircuitDesign design, PasterFilterResult pfr)
        {
            _design = design;
            _pfr = pfr;
            _figureCtner = _design.Presentor.FigureContainer;
            _selSvc = _design.Presentor.SelectionService;
        }

        /// <summary>
        /// Source schematic connection in the copy document; it must be set before
        /// CreatePasteItems.
        /// </summary>
        public SchmConn OrgSelfSchm { get; set; }

        public SchmConn PasteSchm { get; set; }

        /// <summary>
        /// Null when the pasted schematic connection has no connectivity.
        /// </summary>
        public EntityConn PasteCvty { get; set; }

        /// <summary>
        /// Null when the source connectivity is missing or carries no entity.
        /// </summary>
        public EntityPack PasteEnty { get; set; }

        /// <summary>
        /// Null whenever PasteEnty or PasteCvty is null.
        /// </summary>
        public Usage PasteUsage { get; set; }

        /// <summary>
        /// 创建粘贴的几个物理实体：
        /// <see cref="SchmConn"/>,<see cref="EntityConn"/>,<see cref="EntityPack"/>,<see cref="Usage"/>
        /// OrgSelfSchm是创建者
        /// </summary>
        public virtual void CreatePasteItems()
        {
            // Must run first, because _shared and _oldSharedCvtyId decide whether the following
            // steps reuse objects already pasted for the same shared connectivity.
            // CreateOrUpdateUsage also reads the three properties set before it.
            SetShared();
            PasteSchm = CreateSchm(OrgSelfSchm);
            PasteCvty = CreateCvty(PasteSchm);
            PasteEnty = CreateEnty(OrgSelfSchm, PasteCvty);
            PasteUsage = CreateOrUpdateUsage();
        }

        /// <summary>
        /// CreatePasteItems之后，添加部分临时变量:图形项，Entity名，可见属性，几何变更Action
        /// PasteSchm是创建者
        /// </summary>
        public virtual void AddPastedResults()
        {
            // Items are registered by id before the figure is prepared, because annotation parents
            // and the shared entity are later looked up in these dictionaries. An id already
            // present is not added again, so a reused shared connectivity or entity is registered
            // once.
            if (PasteSchm != null)
                if (!_pfr.PasteSchms.ContainsKey(PasteSchm.Id))
                    _pfr.PasteSchms.Add(PasteSchm.Id, PasteSchm);
            if (PasteCvty != null)
                if (!_pfr.PasteCvtys.ContainsKey(PasteCvty.Id))
                    _pfr.PasteCvtys.Add(PasteCvty.Id, PasteCvty);
            if (PasteEnty != null)
                if (!_pfr.PasteEntys.ContainsKey(PasteEnty.Id))
                    _pfr.PasteEntys.Add(PasteEnty.Id, PasteEnty);
            if (PasteUsage != null)
                if (!_pfr.PasteUsages.ContainsKey(PasteUsage.Id))
                    _pfr.PasteUsages.Add(PasteUsage.Id, PasteUsage);
            CreateFigureAction(OrgSelfSchm, PasteSchm);
        }
        #region 粘贴主要对象方法
        protected void SetShared()
        {
            // With no source, or a connectivity that cannot be found, _shared keeps its current
            // value (false on a new paster) and _oldSharedCvtyId stays empty.
            SchmConn schm = OrgSelfSchm;
            if (schm == null) return;
            EntityConn cvty = _pfr.CopyInfo.Document.CvtyMgr.Find<EntityConn>(schm.EntityConnId);
            if (cvty == null) return;
            _shared = cvty.EntityChar == EntityCharacter.Shared;
            _oldSharedCvtyId = cvty.Id;
        }

        protected void CreateFigureAction(SchmConn oldSchm, SchmConn pstSchm)
        {
            // The figure is looked up by OldSelfSchmId, not by the oldSchm argument; without a
            // copied figure nothing is queued.
            string oldSchmId = OldSelfSchmId;
            IFigure figure = ResetCopyiedFigure(oldSchmId);
            if (figure == null) return;

            // A string tag naming another copied schematic connection is redirected to that item's
            // pasted id; other tags are left unchanged.
            string tag = figure.Tag as string;
            if (!string.IsNullOrEmpty(tag))
            {
                if(_pfr.OldSchmToPastedSchmIds.ContainsKey(tag))
                    figure.Tag = _pfr.OldSchmToPastedSchmIds[tag];
            }

            SetPinVisibility(figure);

            // ResetCopyiedFigure already made this same lookup, so the key exists here.
            string pstSchmId = _pfr.OldSchmToPastedSchmIds[oldSchmId];

            //原始图元的LayoutCategory
            string cat = AppHelper.GetLayerCategory(figure.Category);

            UpdateOrder(figure, cat);
 
            //放置到主图层上
            if (cat.Equals(CircuitLayerCategory.Main.ToString()))
            {
                CreateFigureAction action = new CreateFigureAction(figure, _figureCtner, _selSvc, -1);
                _pfr.PasteGeoms.Add(pstSchmId, action);
            }
            else
            {
                // Other categories go onto their named layer. When the design has no such layer,
                // the figure falls back to the container like a main-layer figure.
                ILayer layer = AppHelper.GetLayer(_design, cat);
                if (layer != null)
                {
                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(figure, layer, _selSvc);
                    _pfr.PasteGeoms.Add(pstSchmId, action);
                }
                else
                {
                    CreateFigureAction action = new CreateFigureAction(figure, _figureCtner, _selSvc, -1);
                    _pfr.PasteGeoms.Add(pstSchmId, action);
                }
            }

            _pfr.PasteFigures.Add(pstSchmId, figure);

            //变偏符号
            if (_shared)
            {
                // The type is read from the entity first pasted for this shared connectivity,
                // found through OldSharedCvtyIdToEntyIds, not from PasteEnty itself; PasteEnty
                // only has to be non-null.
                EntityPack enty = PasteEnty;
                if (enty != null)
                {
                    string oldEntyId = _pfr.OldSharedCvtyIdToEntyIds[_oldSharedCvtyId];
                    enty = _pfr.PasteEntys[oldEntyId];
                    EntityType type = EntityPack.GetRealType(enty);
                    this.AddOffPageSchm(figure, PasteSchm, type);
                }
            }
        }

        protected void AddOffPageSchm(IFigure f, SchmConn pstSchm,EntityType type)
        {
            // Only entity types listed in AllowOffpageTypes get an off-page symbol. The copy grid
            // size is passed to the symbol creator as its length.
            if (!_pfr.AllowOffpageTypes.ContainsKey(type)) return;

            double len = _pfr.CopyInfo.Grid;

            Direction drct = Direction.None;
            // Plugs take their direction from the pasted figure. Jacks take it from the copied
            // figure of the first schematic connection the source matches, and other types use
            // Direction.None.
            if (type == EntityType.Plug)
            {
                drct = DirectionUtil.GetPlugDirection(f);
            }
            else if (type == EntityType.Jack)
            {
                string orgMatId = OrgSelfSchm.MatchIds.Keys.First();
                IFigure f2 = _pfr.CopyInfo.Figures[orgMatId];
                drct = DirectionUtil.GetJackDirection(f2);
            }
            IFigure figuer = new Create.OffPageSymbolCreator(_design).CreateSharedSymbol(f, drct, len);
            // In GeometryConvert mode the symbol is plain geometry in the container. Otherwise it
            // goes on the annotation layer with the off-page category and is recorded in the
            // pasted schematic connection's FollowSchms under "OffPage". Either way it is queued
            // under the symbol's UniqueName.
            if (_pfr.CopyInfo.CopyMode == CopyMode.GeometryConvert)
            {
                CreateFigureAction action = new CreateFigureAction(figuer, _figureCtner, _design.Presentor.SelectionService, -1);
                _pfr.PasteGeoms.Add(figuer.UniqueName, action);
            }
            else
            {
                figuer.Category = (int)CircuitLayerCategory.OffpageSymbol;
                string lyrCatg = CircuitLayerCategory.Annotation.ToString();
                ILayer lyr = _design.Presentor.FigureContainer.GetLayer(lyrCatg);
                CreateFigureOnLayerAction actfl = new CreateFigureOnLayerAction(figuer, lyr, _design.Presentor.SelectionService);
                pstSchm.FollowSchms.Add("OffPage", figuer.UniqueName);
                _pfr.PasteGeoms.Add(figuer.UniqueName, actfl);
            }
        }

        protected SchmConn CreateSchm(SchmConn oldSchm)
        {
            // The pasted id comes from the old id through _pfr. EntityConnId is derived from the
            // pasted id by the same call CreateCvty uses, so a newly created pasted connectivity
            // gets exactly that id.
            SchmConn pstSchm = new SchmConn();
            pstSchm.Id = _pfr.PastedSchmId(oldSchm.Id);
            pstSchm.EntityConnId = _pfr.PastedCvtyId(pstSchm.Id);
            pstSchm.Type = oldSchm.Type;
            DictionaryUtil.Copy(oldSchm.VisibleAttributes, pstSchm.VisibleAttributes);
     
            // Follow links are carried over only when _pfr returns a pasted id for their target;
            // links to items that are not pasted are dropped.
            if (oldSchm.FollowSchms.ContainsKey("ObjSymbol"))
            {
                string cid = oldSchm.FollowSchms["ObjSymbol"];
                string pid = _pfr.PastedSchmId(cid);
                if (!string.IsNullOrEmpty(pid))
                    pstSchm.FollowSchms.Add("ObjSymbol", pid);
            }

            foreach (var k in oldSchm.FollowTexts)
            {
                string key = k.Key;
                string pid = _pfr.PastedSchmId(k.Value);
                if (!string.IsNullOrEmpty(pid))
                    pstSchm.FollowTexts.Add(key, pid);
            }
            return pstSchm;
        }

        protected EntityConn CreateCvty(SchmConn pstSchm)
        {
            // No connectivity is created when the pasted schematic connection does not have one.
            if (!pstSchm.ExistConnectivity) return null;
            EntityCharacter myc = EntityCharacter.Independent;
            if (_shared)
            {
                myc = EntityCharacter.Shared;
                // For a shared source, the first paster creates the connectivity and records it
                // under the old shared id. Later pasters of the same source return that same
                // object as PasteCvty.
                if (_pfr.OldSharedCvtyIdToPstCvties.ContainsKey(_oldSharedCvtyId))
                {
                    return _pfr.OldSharedCvtyIdToPstCvties[_oldSharedCvtyId];
                }
            }

            EntityConn pstCvty = new EntityConn();
            pstCvty.Id = _pfr.PastedCvtyId(pstSchm.Id);
            pstCvty.EntityChar = myc;
            if (_shared)
            {
                // Registered only on creation, because the reuse branch returns before this point;
                // each old shared id is therefore added once.
                _pfr.OldSharedCvtyIdToPstCvties.Add(_oldSharedCvtyId,pstCvty);
                _pfr.SharedCvtys.Add(pstCvty.Id,pstCvty);
            }
            return pstCvty;
        }

        protected EntityPack CreateEnty(SchmConn oldSchm, EntityConn pstCvty)
        {
            // The source connectivity and entity are read from the copy document; a missing
            // connectivity or one without an entity gives no pasted entity.
            EntityConn oldCvty = _pfr.CopyInfo.Document.CvtyMgr.Find<EntityConn>(oldSchm.EntityConnId);
            if (oldCvty == null) return null;//将顶层图形包容为宏是不包含连接实体的

            if (!oldCvty.ExistEntity)
            {
                return null;
            }
            EntityPack oldEnty = _pfr.CopyInfo.Document.EntyMgr.Find<EntityPack>(oldCvty.EntityId);

            EntityPack pstEnty;
            // Later pastes of an already pasted shared entity return the existing pasted entity
            // and add 1 to its ShareConn usage for this design instead of copying again. The
            // variable pstCvtyId holds the pasted entity id, which keys SharedConns and
            // SharedEntys.
            if (_shared)
            {
                if (_pfr.OldSharedEntys.ContainsKey(oldEnty.Id))
                {
                    string pstCvtyId = _pfr.OldSharedCvtyIdToEntyIds[_oldSharedCvtyId];
                    ShareConn shareCvty = _pfr.SharedConns[pstCvtyId];
                    shareCvty.IncreaseUsage(_design.Id,1);
                    return _pfr.SharedEntys[pstCvtyId];
                }
            }

            // A copy of the source entity gets a new id and becomes the pasted connectivity's
            // entity.
            pstEnty = EntityFactory.Copy(oldEnty);
            pstEnty.Id = Generator.NewId();
            pstCvty.EntityId = pstEnty.Id;

            ResetEntityName(oldSchm, pstEnty);
            AddCreationInfo(_design.Id, pstEnty);
            if (_shared)
            {
                // The first paste of a shared entity fills the lookups that the reuse branch above
                // reads. These are the old entity, the pasted entity, the map from old shared
                // connectivity id to pasted entity id, and a ShareConn whose id equals the pasted
                // entity id and which starts at one usage for this design.
                _pfr.OldSharedEntys.Add(oldEnty.Id, oldEnty);
                _pfr.SharedEntys.Add(pstEnty.Id, pstEnty);
                _pfr.OldSharedCvtyIdToEntyIds.Add(_oldSharedCvtyId, pstEnty.Id);
                ShareConn shareCvty = new ShareConn(){Id= pstEnty.Id};
                shareCvty.IncreaseUsage(_design.Id, 1);
                _pfr.SharedConns.Add(pstEnty.Id, shareCvty);
                IPinContainer ipin = pstEnty as IPinContainer;
                PinManager pinMgr = null;
                string orgEnyId = oldCvty.EntityId;
                // For pin containers, the project's pin manager of the source entity is cached
                // once per source entity id.
                if (ipin != null)
                {
                    if (!_pfr.OldPinMgrs.ContainsKey(orgEnyId))
                    {
                        pinMgr = _design.Project.FindPinManager(orgEnyId);
                        _pfr.OldPinMgrs.Add(orgEnyId, pinMgr);
                    }
                }
            }
            // Maps the pasted entity back to its source; only the first mapping per pasted id is
            // kept.
            if (!_pfr.NewToOldEntityIds.ContainsKey(pstEnty.Id))
                _pfr.NewToOldEntityIds.Add(pstEnty.Id, oldEnty.Id);
            return pstEnty;
        }

        /// <summary>
        /// 重新设置Entity的名称
        /// </summary>
        /// <param name="oldSchm"></param>
        /// <param name="ce"></param>
        protected void ResetEntityName(SchmConn oldSchm, EntityPack ce)
        {
            // Names are regenerated only in Swallow mode and only for real types that have a
            // creation info; other modes keep the copied name. The old name is kept once per
            // pasted entity id in OldNames.
            if (CopyMethod != CopyMode.Swallow || ce == null) return;
            EntityType entyType = EntityPack.GetRealType(ce);
            if (entyType == EntityType.None) return;
            if (!_pfr.Ocm.CreationInfos.ContainsKey(entyType)) return;
            ObjectCreationInfo oci = _pfr.Ocm.CreationInfos[entyType];
            if (oci == null) return;
            if (!_pfr.OldNames.ContainsKey(ce.Id))
                _pfr.OldNames.Add(ce.Id, ce.Name);
            if (entyType == EntityType.Wire)
                //when for schematic, the rename influence the graph
                ce.Name = WireCreator.CreateWireName(_design, _pfr.Ocm, _pfr.ProjectCache);
            else if (entyType == EntityType.Multicore)
            {//多芯线
                // A multicore is renamed only when _pfr has an entry for its old schematic
                // connection. Its original wire schematic connections are resolved to wire
                // entities in the copy document, skipping any whose connectivity or entity is
                // missing, and that list is used to add the dummies to the counted name. Without
                // an entry the copied name stays.
                if (_pfr.Multicores.ContainsKey(oldSchm.Id))
                {
                    List<EntityPack> list = new List<EntityPack>();
                    MulticoreEntity mcEnty = ce as MulticoreEntity;
                    foreach (SchmConn wireSchm in _pfr.Multicores[oldSchm.Id].OrgWireSchms)
                    {
                        if (!_pfr.CopyInfo.Document.CvtyMgr.Contains(wireSchm.EntityConnId))
                        {
                            continue;
                        }
                        EntityConn conn = _pfr.CopyInfo.Document.CvtyMgr.Find<EntityConn>(wireSchm.EntityConnId);
                        if (!_pfr.CopyInfo.Document.EntyMgr.Contains(conn.EntityId))
                        {
                            continue;
                        }
                        EntityPack wire = _pfr.CopyInfo.Document.EntyMgr.Find<EntityPack>(conn.EntityId);
                        if (wire != null)
                            list.Add(wire);
                    }
                    ce.Name = NameByCreationCount(_pfr.Ocm,ce.Type, (int)entyType);
                    ce.Name = Create.Text.NameCreationUtil.AddMulticoreDummies(_pfr.Ocm, _pfr.MemoryOcm, (int)EntityType.Multicore, AccessConfigService.AccessConfiguration.ActiveModule, ce.Name, list, (EntityType)mcEnty.SubType);
                }
            }
            else
            {
                // Other types take the first free prefix-plus-number name.
                ce.Name = NameByCreationCount(_pfr.Ocm,ce.Type, (int)entyType);
            }
        }

        private void AddCreationInfo(string designid, EntityPack entity)
        {
            // Without a creation manager nothing is recorded; a null creation info for the type is
            // skipped as well.
            if (_pfr.Ocm == null) return;
            EntityType entyType = EntityPack.GetRealType(entity);
            ObjectCreationInfo oci = _pfr.Ocm.CreationInfo(entity.Type, (int)entyType);
            if (oci != null)
                oci.AddItem(designid, entity);
        }

        /// <summary>
        /// 创建此次拷贝占用体，并更新到MDD，Shared EntityPack中
        /// 新建schematic时，handPasteUsage.CvtyId 为NULL
        /// </summary>
        /// <returns></returns>
        protected Usage CreateOrUpdateUsage()
        {
            // No usage is made without both an entity and a connectivity.
            if (PasteEnty == null || PasteCvty == null) return null;

            Usage usg;
            if (_shared)
            {
                // For a shared source whose pasted entity already has a usage in SharedUsgs, this
                // pasted schematic connection is appended to that usage and the same object is
                // returned, so placements accumulate on one usage.
                if (_pfr.OldSharedCvtyIdToEntyIds.ContainsKey(_oldSharedCvtyId))
                {
                    string pstEntyId = _pfr.OldSharedCvtyIdToEntyIds[_oldSharedCvtyId];
                    if (_pfr.SharedUsgs.ContainsKey(pstEntyId))
                    {
                        Usage u = _pfr.SharedUsgs[pstEntyId];
                        u.SchemUsageItems.Add(new SchemUsageItem() { Id = PasteSchm.Id });
                        return u;
                    }
                }
            }

            // A new usage for this entity, connectivity and schematic connection. For shared
            // sources it is stored in SharedUsgs by usg.Id, while the lookup above reads
            // SharedUsgs by the pasted entity id.
            usg = new Usage(PasteEnty, PasteCvty, new SchemUsageItem() { Id = PasteSchm.Id });

            if (_shared)
                if (!_pfr.SharedUsgs.ContainsKey(usg.Id))
                    _pfr.SharedUsgs.Add(usg.Id, usg);
            return usg;
        }
        /// <summary>
        /// 设置父子图元关系
        /// 必须准确设置，否则影响粘贴结果是否正确
        /// </summary>
        /// <param name="parentPaster"></param>
        protected void SetWithParentRelations(Paster parentPaster)
        {
            // Needs PasteSchm and PasteCvty set on both this paster and the parent, so both must
            // have created a connectivity. Links are written in both directions, on the schematic
            // connection and on the connectivity.
            PasteSchm.ParentId = parentPaster.PasteSchm.Id;
            PasteCvty.ParentId = parentPaster.PasteCvty.Id;
            parentPaster.PasteSchm.AddChildId(PasteSchm.Id);
            parentPaster.PasteCvty.AddChildId(PasteCvty.Id);
        }
        #endregion

        #region options
        /// <summary>
        /// Key for the copied figure and for the pasted id lookup in CreateFigureAction; subclasses
        /// can override it.
        /// </summary>
        protected virtual string OldSelfSchmId { get { return OrgSelfSchm.Id; } }
        protected CopyMode CopyMethod { get { return _pfr.CopyInfo.CopyMode; } }
        /// <summary>
        /// True only when the pin exists in the copy document and its parent schematic connection
        /// there has type Strip.
        /// </summary>
        protected bool IsPinParentCenterStripSplice(string pinSchmId)
        {
            if (this._pfr.CopyInfo.Document.SchmMgr.Contains(pinSchmId))
            {
                var pinSchm = this._pfr.CopyInfo.Document.SchmMgr.Find<SchmConn>(pinSchmId);
                SchmConn parentSchm = this._pfr.CopyInfo.Document.SchmMgr.Find<SchmConn>(pinSchm.ParentId);
                if (parentSchm == null)
                    return false;
                EntityType ent= (EntityType)parentSchm.Type;
                if (ent== EntityType.Strip)
                    return true;
            }
            return false;
        }
        #endregion
        #region util method

        private void SetPinVisibility(IFigure copyF)
        {
            // GeometryConvert pastes leave pin visibility alone. Other pin figures are hidden when
            // connected with a wire or pin, and shown otherwise.
            if (CopyMethod == CopyMode.GeometryConvert) return;

            PinFigure pff = copyF as PinFigure;
            if (pff == null) return;

            if (_connectWithWire || _connectWithPin)
                pff.CanSee = false;
            else
                pff.CanSee = true;
        }

        private IFigure FindCopiedFigure(string oldSchmId)
        {
            if (!ExistCopiedFigure(oldSchmId)) return null;
            return _pfr.CopyInfo.Figures[oldSchmId];
        }

        private bool ExistCopiedFigure(string oldSchmId)
        {
            return _pfr.CopyInfo.Figures.ContainsKey(oldSchmId);
        }

        /// <summary>
        /// 复写拷贝图元的UniqueName，重设TableFigure的Cell的Text
        /// </summary>
        /// <param name="oldSchmId"></param>
        /// <returns></returns>
        private IFigure ResetCopyiedFigure(string oldSchmId)
        {
            // The copied figure takes the pasted schematic connection id as its UniqueName, and
            // table cell texts that refer to old ids are rewritten through the same map.
            IFigure figure = FindCopiedFigure(oldSchmId);
            if (figure == null) return null;

            string newId = _pfr.OldSchmToPastedSchmIds[oldSchmId];
            figure.UniqueName = newId;
            CopyPasteUtil.ResetTableCellText(figure as ZenbeNex.TableFigure, _pfr.OldSchmToPastedSchmIds);
            CopyPasteUtil.ResetCellTextRefTable(figure, _pfr.OldSchmToPastedSchmIds);

            switch (CopyMethod)
            {
                // Swallow rewrites an annotation's text from the renamed parent entity.
                case CopyMode.Swallow:
                    Pair<EntityPack, SchmConn> parent = AnnotationLinkedParentEntity(figure, PasteSchm);
                    ChangeAnnotationNameAttr(figure, parent);
                    break;
                case CopyMode.Deep:
                    // Deep keeps the text; a text annotation whose visible attribute on the parent
                    // is 0 is registered as unvisible in the container.
                    Pair<EntityPack, SchmConn> p = 
                        AnnotationLinkedParentEntity(figure, PasteSchm);                    
                    if (figure is ZenbeNex.Kernel.IText && p != null)
                    {
                        SchmConn parentSchm = p.SecondItem;
                        string key = parentSchm.GetFollowTextAttrKey(figure.UniqueName);
                        bool visible = false;
                        if (parentSchm.VisibleAttributes.ContainsKey(key))
                            visible = parentSchm.VisibleAttributes[key] == 0 ? true : false;
                        if (visible)
                            _design.Presentor.FigureContainer.AddUnvisibleFigure(figure.UniqueName);
                    }
                    break;
                // GeometryConvert sets the category to the geometry type, which also changes the
                // layer category CreateFigureAction derives afterward.
                case CopyMode.GeometryConvert:
                    SetPrimitiveType(figure);
                    break;
            }
            return figure;
        }

        private void UpdateOrder(IFigure f, string lyrCatg)
        {
            // The last display order of a layer category is looked up once and cached in
            // LastOrders, so later figures of that category in the same paste are shifted by the
            // same base. For example, a last existing order of 40 and a copied order of 3 give 43,
            // and a next copied order of 4 gives 44. Without a layer the container is used; if
            // neither has a display order, nothing is cached, the base is 0 and the next call asks
            // again.
            int order = 0;
            if (_pfr.LastOrders.ContainsKey(lyrCatg))
            {
                order = _pfr.LastOrders[lyrCatg];
            }
            else
            {
                ILayer l = AppHelper.GetLayer(_design, lyrCatg);
                IDisplayOrder ido = null;
                if (l != null)
                {
                    ido = l as IDisplayOrder;
                }
                else
                {
                    ido = _design.Presentor.FigureContainer as IDisplayOrder;
                }
                if (ido != null)
                {
                    IFigure last = ido.GetLast();
                    if (last != null)
                    {
                        order = last.Order;
                        _pfr.LastOrders.Add(lyrCatg, order);
                    }
                    else
                    {
                        _pfr.LastOrders.Add(lyrCatg, 0);
                    }
                }
            }
            int neworder = f.Order;
            neworder += order;
            f.Order = neworder;
        }

        private bool ChangeAnnotationNameAttr(IFigure copyF, Pair<EntityPack, SchmConn> parent)
        {
            ZenbeNex.Kernel.IText tFigure = copyF as ZenbeNex.Kernel.IText;
            // Returns false, changing nothing, for non-text figures, a missing parent entity, or
            // text already equal to the parent name.
            if (tFigure == null || parent == null) return false;

            EntityPack entyParent = parent.FirstItem;
            if (entyParent == null) return false;
            if (entyParent.Name.Equals(tFigure.Text)) return false;

            string oriTextInAnnotation = tFigure.Text;
            string tFigureText = tFigure.Text;
            bool visible = false;
            SchmConn schmParent = parent.SecondItem;
            //需要修改的场合：注释父图元为‘回路标记’,‘回路标记连线’,‘导线’,当‘Name’设置为Visible
            if (schmParent.ContainsFollowText("Name", copyF.UniqueName))
                tFigureText = entyParent.Name;

            EntityType entyType = EntityPack.GetRealType(entyParent);
            // Wires rebuild the text from the project's wire name pattern whichever follow text it
            // is, and hide the annotation when its original text was empty. Other parents hide it
            // when the matching visible attribute is 0.
            if (entyType == EntityType.Wire)
            {
                string pattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;
                tFigureText = Create.Text.NameCreationUtil.GetWireNameConsiderVisibleAttr(entyParent, pattern);
                visible = string.IsNullOrEmpty(tFigure.Text) ? true : false;
            }
            else
            {
                string key = schmParent.GetFollowTextAttrKey(copyF.UniqueName);
                if (schmParent.VisibleAttributes.ContainsKey(key))
                    visible = schmParent.VisibleAttributes[key] == 0 ? true : false;
            }
            if (visible)
                _design.Presentor.FigureContainer.AddUnvisibleFigure(copyF.UniqueName);

            // The bound box is recomputed for the new text through the view.
            tFigure.Text = tFigureText;
            var rect = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(tFigure, _design.Presentor.View.ViewHandler);
            copyF.SetBoundBoxes(rect);
            return true;
        }

        private void SetPrimitiveType(IFigure f)
        {
            int typ = f.GeomType;
            f.Category = typ;
        }

        /// <summary>
        /// 临时对象
        /// 寻找FigureKind==EntityFigure的Annotation所链接的父对象
        /// </summary>
        /// <param name="copyF"></param>
        /// <param name="schm"></param>
        /// <returns></returns>
        private Pair<EntityPack, SchmConn> AnnotationLinkedParentEntity(IFigure copyF, SchmConn schm)
        {
            // Only annotation figures whose pasted schematic connection has a parent already
            // registered in PasteSchms get a pair; the pair can still hold a null entity.
            EntityType figureKind = (EntityType)copyF.Category;
            if (figureKind != EntityType.Annotation) return null;  //是注释
            if (schm == null) return null;//当前图元是有关联
            if (!schm.ExistParent) return null;//同样有父图元

            string parentSchmId = schm.ParentId;
            if (!_pfr.PasteSchms.ContainsKey(parentSchmId)) return null;

            SchmConn parentSchm = _pfr.PasteSchms[parentSchmId];
            Pair<EntityPack, SchmConn> pent = new Pair<EntityPack,SchmConn>(null,parentSchm);
            //不通过父对象处理子对象的方式，包括了父对象的呈现方式
            //获取父schem的名称
            //图元没有名称，父图元名称默认是空
            if (parentSchm.Type == (int)(EntityType.Switch))  //6005     
            {
                if (!parentSchm.ExistMatchs) return null;
                string firstParent = parentSchm.MatchIds.Keys.First();
                pent.FirstItem = FindPastEntity(firstParent);
                return pent;
            }
            pent.FirstItem = FindPastEntity(parentSchm);
            return pent;
        }
        /// <summary>
        /// 临时对象
        /// </summary>
        /// <param name="pasteSchmId"></param>
        /// <returns></returns>
        private EntityPack FindPastEntity(string pasteSchmId)
        {
            // Resolves the id in PasteSchms first, then follows the same chain as the overload
            // below.
            if (!_pfr.PasteSchms.ContainsKey(pasteSchmId)) return null;
            SchmConn parentSchm = _pfr.PasteSchms[pasteSchmId];
            return FindPastEntity(parentSchm);
        }

        /// <summary>
        /// 临时对象
        /// </summary>
        /// <param name="pasteSchm"></param>
        /// <returns></returns>
        private EntityPack FindPastEntity(SchmConn pasteSchm)
        {
            // Walks from the pasted schematic connection to the pasted connectivity to the pasted
            // entity through the _pfr dictionaries, returning null at the first missing link.
            if (!_pfr.PasteCvtys.ContainsKey(pasteSchm.EntityConnId)) return null;
            EntityConn pstCvty = _pfr.PasteCvtys[pasteSchm.EntityConnId];

            if (!_pfr.PasteEntys.ContainsKey(pstCvty.EntityId)) return null;
            return _pfr.PasteEntys[pstCvty.EntityId];
        }

        /// <summary>
        /// command name= name of newentity
        /// </summary>
        /// <param name="ocm"></param>
        /// <param name="mainType"></param>
        /// <param name="subType"></param>
        /// <param name="parentName"></param>
        /// <returns></returns>
        private string NameByCreationCount(ObjectCreationManager ocm, int mainType, int subType, string parentName = "")
        {
            // Counts up from 1 until the name is unused in the creation info; with prefix P and
            // existing names P1 and P2 the result is P3. A non-empty parentName replaces the
            // prefix.
            string newName = "";
            int num = 0;
            ObjectCreationInfo oci = ocm.CreationInfo(mainType, subType);
            if (!string.IsNullOrEmpty(parentName))
            {
                do
                {
                    ++num;
                    newName = parentName + num.ToString();

                } while (oci.NameToEntityInfoMap.ContainsKey(newName));
                return newName;
            }
            else
            {
                do
                {
                    ++num;
                    newName = oci.PrefixName + num.ToString();
                } while (oci.NameToEntityInfoMap.ContainsKey(newName));

                return newName;
            }
        }

        #endregion

    }
}
