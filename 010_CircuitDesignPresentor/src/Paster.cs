/*
 * Builds the pasted copy of one schematic item from a copy source: a new schema connection, its
 * connectivity record, a copied entity with a fresh name, a usage record and a figure-creation
 * action for the target page. OrgSelfSchm is set first; CreatePasteItems then runs SetShared,
 * CreateSchm, CreateCvty, CreateEnty and CreateOrUpdateUsage in order, each reading what the step
 * before stored, and AddPastedResults files the results and builds the figure actions. Every
 * paster of one paste shares a PasterFilterResult whose dictionaries hold old-to-new id maps,
 * shared-object bookkeeping and cached display orders. Items shared through an off-page symbol get
 * one connectivity, entity and usage, reused by each later paster of the same source connectivity.
 */
using System;
using System.Linq;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using ZenbeNex.Command;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex.Kernel;
// using CircuitDesignPackage.Validation.Checkers; (no file declares this namespace)
using Lemonade;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Abstract so derived pasters can override CreatePasteItems, AddPastedResults and
    /// OldSelfSchmId while reusing the build steps below.
    /// </summary>
    public abstract class Paster
    {
        /// <summary>
        /// Paste-wide state passed in by the caller and written by every paster: source document
        /// and figures, id maps, and the collections where pasted records and figure actions are
        /// gathered.
        /// </summary>
        protected readonly PasterFilterResult _pfr;
        protected readonly ICircuitDesign _design;
        protected readonly IFigureContainer _figureCtner;
        protected readonly ISelectionService _selSvc;
        /// <summary>
        /// 貼り付け元の登記対象のエンティティと結線情報
        /// 現状、貼り付け前と後で、キーが、同じデータを扱っている
        /// このようなデータ構造はよくない。
        /// 今は、このアプリケーションが作られた優先度と構造が未整理のため困難だが、
        /// 将来的には、貼り付け前と後で別のデータを扱うように分けなければならない。
        /// </summary>
        SchmConn _orgSelfSchm;
        /// <summary>
        /// Results of CreatePasteItems; a step leaves null when it has nothing to build, e.g.
        /// PasteCvty when the new schema has no connectivity.
        /// </summary>
        SchmConn _pasteSchm;
        EntityConn _pasteCvty;
        EntityPack _pasteEnty;
        Usage _pasteUsage;

        /// <summary>
        /// 貼り付け先で線が接続されたか（貼り付け元の貼り付けオブジェクトは非表示に設定したい）
        /// </summary>
        protected bool _connectWithWire = false;
        /// <summary>
        /// 貼り付け先でピンが接続されたか（貼り付け元の貼り付けオブジェクトは非表示に設定したい）
        /// </summary>
        protected bool _connectWithPin = false;
        /// <summary>
        /// 貼り付け元のオブジェクトはオフページ記号の子供（共有オブジェクト）か
        /// </summary>
        protected bool _shared = false;
        /// <summary>
        /// 貼り付け元のオフページ記号は元々の結線の親結線ID
        /// </summary>
        protected string _oldSharedCvtyId = "";

        /// <summary>
        /// Figure container and selection service are read once from the design's presentor, so
        /// every action built later registers into this design.
        /// </summary>
        public Paster(ICircuitDesign design, PasterFilterResult pfr)
        {
            _design = design;
            _pfr = pfr;
            _figureCtner = _design.Presentor.FigureContainer;
            _selSvc = _design.Presentor.SelectionService;
        }

        public SchmConn OrgSelfSchm
        {
            get { return _orgSelfSchm; }
            set { _orgSelfSchm = value; }
        }

        public SchmConn PasteSchm
        {
            get { return _pasteSchm; }
            set { _pasteSchm = value; }
        }

        public EntityConn PasteCvty
        {
            get { return _pasteCvty; }
            set { _pasteCvty = value; }
        }

        public EntityPack PasteEnty
        {
            get { return _pasteEnty; }
            set { _pasteEnty = value; }
        }

        public Usage PasteUsage
        {
            get { return _pasteUsage; }
            set { _pasteUsage = value; }
        }

        /// <summary>
        /// Order matters: CreateCvty and CreateEnty branch on _shared, CreateCvty derives its id
        /// from PasteSchm, CreateEnty writes the new entity id into PasteCvty, and
        /// CreateOrUpdateUsage needs all three.
        /// </summary>
        public virtual void CreatePasteItems()
        {
            SetShared();

            this.PasteSchm = CreateSchm(this.OrgSelfSchm);

            this.PasteCvty = CreateCvty(this.PasteSchm);

            this.PasteEnty = CreateEnty(this.OrgSelfSchm, this.PasteCvty);

            this.PasteUsage = CreateOrUpdateUsage();
        }

        /// <summary>
        /// Ids already present are skipped, so a shared connectivity, entity or usage returned to
        /// several pasters is filed once. The figure step runs after filing because the annotation
        /// lookup reads PasteSchms for the parent and the shared branch reads PasteEntys.
        /// </summary>
        public virtual void AddPastedResults()
        {
            if (this.PasteSchm != null
                && !_pfr.PasteSchms.ContainsKey(this.PasteSchm.Id))
                _pfr.PasteSchms.Add(this.PasteSchm.Id, this.PasteSchm);
            if (this.PasteCvty != null
                && !_pfr.PasteCvtys.ContainsKey(this.PasteCvty.Id))
                _pfr.PasteCvtys.Add(this.PasteCvty.Id, this.PasteCvty);
            if (this.PasteEnty != null
                && !_pfr.PasteEntys.ContainsKey(this.PasteEnty.Id))
                _pfr.PasteEntys.Add(this.PasteEnty.Id, this.PasteEnty);
            if (this.PasteUsage != null
                && !_pfr.PasteUsages.ContainsKey(this.PasteUsage.Id))
                _pfr.PasteUsages.Add(this.PasteUsage.Id, this.PasteUsage);

            // by librar create figure actions
            CreateFigureAction(this.OrgSelfSchm, this.PasteSchm);
        }

        /// <summary>
        /// 初期化時、貼り付け元オブジェクトのシェアード属性を設定する
        /// </summary>
        protected void SetShared()
        {
            // Reads the source connectivity from the source document; without a schema or
            // connectivity both flags keep their defaults.
            SchmConn s = this.OrgSelfSchm;
            if (s == null)
                return;
            EntityConn c = _pfr.CopyInfo.Document.CvtyMgr.Find<EntityConn>(s.EntityConnId);
            if (c == null)
                return;
            _shared = (c.EntityChar == EntityCharacter.Shared);
            // Set whether or not the item is shared; it is the key that groups all pasters of one
            // shared source connectivity in the dictionaries of _pfr.
            _oldSharedCvtyId = c.Id;
        }

        protected void CreateFigureAction(SchmConn oldSchm, SchmConn pstSchm)
        {
            // Virtual, so a subclass can choose which source schema id supplies the figure.
            string oldNewId = this.OldSelfSchmId;

            // 前の形状データを取得
            IFigure orgFigure = ResetCopyiedFigure(oldNewId);
            // Without a copied figure for this schema, no figure action, figure entry or off-page
            // symbol is made.
            if (orgFigure == null)
                return;
            // オフページ記号等のTagは他の図形の参照を持つ。
            // 参照先の図形も作り変えられるから、
            // Tagを参照先図形のId へ変更する必要がある。
            // Paste系の連携に必用なので、IFigure 拡張プロパティ Tag に
            // 新旧対応の機能を持たせておいた。
            // また、このように貼り付け元のスキーマの図形を変更する処理
            // は暫定処置で、回路スキーマの修正後に、もう少しましな方法を採りたい。
            string old = orgFigure.Tag as string;
            // A tag naming a pasted schema is switched to its new id; tags not in the map stay as
            // they are.
            if (!string.IsNullOrEmpty(old) )
            {
                if (_pfr.OldSchmToPastedSchmIds.ContainsKey(old))
                    orgFigure.Tag = _pfr.OldSchmToPastedSchmIds[old];
            }
            SetPinVisibility(orgFigure);

            // This lookup matches the one ResetCopyiedFigure already made with the same key, so it
            // finds the new id.
            string pasteNewId = _pfr.OldSchmToPastedSchmIds[oldNewId];
            // 線図形の登録先のレイヤー取得
            string lyrCatg = AppHelper.GetLayerCategory(orgFigure.Category);

            // The order is shifted before the action is built, so the action carries the final
            // order.
            UpdateOrder(orgFigure, lyrCatg);

            // 線以外（登記レイヤー以外）はレイヤーに登録する。
            if (lyrCatg.Equals(CircuitLayerCategory.All.ToString()))
            {
                // The All category goes straight to the figure container instead of a named layer.
                CreateFigureAction action = new CreateFigureAction(orgFigure,
                        _figureCtner, _selSvc);
                _pfr.PasteGeoms.Add(pasteNewId, action);
            }
            else
            {
                // A category whose layer is not found falls back to the figure container, like the
                // All case.
                ILayer layer = AppHelper.GetLayer(_design, lyrCatg);
                if (layer != null)
                {
                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(orgFigure, layer, _selSvc);
                    _pfr.PasteGeoms.Add(pasteNewId, action);
                }
                else
                {
                    // どのレイヤーにも入らないものは登記レイヤー（表示だけ）に
                    CreateFigureAction action = new CreateFigureAction(orgFigure,
                        _figureCtner, _selSvc);
                    _pfr.PasteGeoms.Add(pasteNewId, action);
                }
            }

            // Keyed by the new schema id, the same key as the action in PasteGeoms.
            _pfr.PasteFigures.Add(pasteNewId, orgFigure);

            // シェアードオブジェクトはオフページ記号を生成する
            if (_shared)
            {
                EntityPack pe = this.PasteEnty;
                if (pe != null)
                {
                    // The entity is looked up by the shared key instead of using PasteEnty
                    // directly; for the first sharer the two are the same entity, which
                    // AddPastedResults filed in PasteEntys just before this call.
                    string pEntyId = _pfr.OldSharedCvtyIdToEntyIds[_oldSharedCvtyId];// 貼り付け先のエンティティIDを取得する
                    pe = _pfr.PasteEntys[pEntyId];
                    EntityType type = EntityPack.GetRealType(pe);
                    AddOffPageSchm(orgFigure, this.PasteSchm, type);
                }
            }
        }

        /// <summary>
        /// Only entity types listed in AllowOffpageTypes get an off-page symbol; its direction
        /// comes from the pasted figure for a plug, from the source figure for a jack, and is None
        /// otherwise.
        /// </summary>
        protected void AddOffPageSchm(IFigure f, SchmConn pstSchm, EntityType type)
        {
            if (!_pfr.AllowOffpageTypes.ContainsKey(type))
                return ;

            double grid =_pfr.CopyInfo.Grid;
            Direction dir = Direction.None;
            if (type == EntityType.plug)
            {
                dir = DirectionUtil.GetPlugDirection(f);
            }
            else if (type == EntityType.jack)
            {
                // The jack direction uses the source figure of the first match id of the source
                // schema, so that schema needs at least one match.
                string orgSelfSchmId = _orgSelfSchm.MatchIds.Keys.First();
                IFigure ordSelfFigure = _pfr.CopyInfo.Figures[orgSelfSchmId];
                dir = DirectionUtil.GetJackDirection(ordSelfFigure, false);
            }
            OffPageSymbolCreator oscr = new OffPageSymbolCreator(_design);
            IFigure pasteOscrF = oscr.CreateSharedSymbol(f, dir, grid);

            // In GeometryConvert mode the symbol is a plain figure in the container with no schema
            // link; otherwise it is tagged offpage, put on the SpecialSymbol layer and linked from
            // the pasted schema under "OffPage".
            if (_pfr.CopyInfo.CopyMode == CopyMode.GeometryConvert)
            {
                CreateFigureAction action = new CreateFigureAction(pasteOscrF,
                    _figureCtner, _design.Presentor.SelectionService);
                _pfr.PasteGeoms.Add(pasteOscrF.UniqueName, action);
            }
            else
            {
                pasteOscrF.Category = (int)CircuitDesignPackage.EntityType.offpage;
                string lyrCatg = CircuitLayerCategory.SpecialSymbol.ToString();
                ILayer lyr = _design.Presentor.FigureContainer.GetLayer(lyrCatg);
                CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(pasteOscrF, lyr, _design.Presentor.SelectionService);
                pstSchm.FollowSchms.Add("OffPage", pasteOscrF.UniqueName);
                _pfr.PasteGeoms.Add(pasteOscrF.UniqueName, action);
            }
        }
        /// <summary>
        /// 貼り付け元の結線情報から、貼り付け後の結線情報を生成する
        /// 貼り付け後の結線情報は、オフページ記号の形状の新しい識別子
        /// で作り直される
        /// </summary>
        /// <returns>貼り付け後の結線情報</returns>
        protected SchmConn CreateSchm(SchmConn oldSchm)
        {
            // 貼り付け後スキーマ、結線　作成
            SchmConn ps = new SchmConn();
            // The connectivity id is derived from the new schema id the same way CreateCvty
            // derives it, so the schema points at the connectivity created next.
            ps.Id = _pfr.PastedSchmId(oldSchm.Id);
            ps.EntityConnId = _pfr.PastedCvtyId(ps.Id);

            // 種類コピー
            ps.Type = oldSchm.Type;

            // 属性情報
            DictionaryUtil.Copy(oldSchm.VisibleAttributes, ps.VisibleAttributes);

            // オフページ記号の参照コピー
            if (oldSchm.FollowSchms.ContainsKey("ObjSymbol"))
            {
                // A symbol reference is kept only when the referenced schema also has a pasted id;
                // references to items outside the paste are dropped.
                string objSym = oldSchm.FollowSchms["ObjSymbol"];
                string newId = _pfr.PastedSchmId(objSym);
                if (!string.IsNullOrEmpty(newId))
                    ps.FollowSchms.Add("ObjSymbol", newId);
            }
            // テキスト参照コピー
            foreach (var item in oldSchm.FollowTexts)
            {
                string key = item.Key;
                // Text links keep their attribute key and switch to the pasted text id; texts
                // without a pasted id are left out.
                string newId = _pfr.PastedSchmId(item.Value);
                if (!string.IsNullOrEmpty(newId))
                    ps.FollowTexts.Add(key, newId);
            }
            return ps;
        }

        /// <summary>
        /// 貼り付け結線情報を貼り付け元結線情報に基づき
        /// 生成する
        /// </summary>
        /// <param name="pstSchm">貼り付け結線情報</param>
        /// <returns>貼り付け結線情報を貼り付け元結線情報に基づき
        /// 生成した貼り付け結線情報</returns>
        protected EntityConn CreateCvty(SchmConn pstSchm)
        {
            // A schema without connectivity yields null, which in turn makes CreateOrUpdateUsage
            // return null.
            if (!pstSchm.ExistConnectivity)
                return null;

            EntityCharacter chara = EntityCharacter.Alone;
            if (_shared)
            {
                chara = EntityCharacter.Shared;
                // A later sharer of the same source connectivity gets the first sharer's record.
                // Example: children A then B of source connectivity X; A creates C1 and stores X
                // to C1, B receives C1.
                if (_pfr.OldSharedCvtyIdToPstCvties.ContainsKey(_oldSharedCvtyId))
                {
                    return _pfr.OldSharedCvtyIdToPstCvties[_oldSharedCvtyId];
                }
            }

            
            EntityConn pasteCvty = new EntityConn();
            // Same derivation as the EntityConnId set in CreateSchm.
            pasteCvty.Id = _pfr.PastedCvtyId(pstSchm.Id);
            //結線にはエンティティIDが状態によって入るから、コピー対象結線から持って来るのは、
            //おかしい。
            // 所有関係判定
            pasteCvty.EntityChar = chara;
            if (_shared)
            {
                // Only the first sharer reaches here, so each shared source connectivity maps to
                // one pasted record.
                _pfr.OldSharedCvtyIdToPstCvties.Add(_oldSharedCvtyId, pasteCvty);
                _pfr.SharedCvtys.Add(pasteCvty.Id, pasteCvty);
            }

            return pasteCvty;
        }

        /// <summary>
        /// 貼り付け元、貼り付け先、オフページ記号の場合
        /// </summary>
        protected EntityPack CreateEnty(SchmConn oldSchm, EntityConn pstCvty)
        {
            // No entity is made when the source connectivity is missing or holds no entity.
            EntityConn oldCvty = _pfr.CopyInfo.Document.CvtyMgr.Find<EntityConn>(oldSchm.EntityConnId);
            if (oldCvty == null)
                return null;
            else if (!oldCvty.ExistEntity)
                return null;
            EntityPack oldEntity = _pfr.CopyInfo.Document.EntyMgr.Find<EntityPack>(oldCvty.EntityId);

            // 対象に含まれていると、作らなければならない。
            // 他で、配線変更したいので、貼り付け先の配線使用数を上げる。
            if (_shared)
            {
                // When the source entity is already pasted as shared, this design's use of the
                // shared connection is counted and the shared entity is returned, with no new copy
                // or name.
                if (_pfr.OldSharedEntys.ContainsKey(oldEntity.Id))
                {
                    string pCvtyId = _pfr.OldSharedCvtyIdToEntyIds[_oldSharedCvtyId];
                    ShareConn pShareConn = _pfr.SharedConns[pCvtyId];
                    pShareConn.IncreaseUsage(_design.Id);
                    return _pfr.SharedEntys[pCvtyId];
                }
            }

            // 貼り付けのエンティティ複製
            EntityPack pEntity = EntityFactory.Copy(oldEntity);
            // ID取得
            pEntity.Id = Generator.NewId();
            // 新結線にエンティティID設定
            pstCvty.EntityId = pEntity.Id;
            // 名称変更は貼り付けのときのみ
            ResetEntityName(pEntity);

            // 対象に含まれていると、
            // 配線は他で共通化したいので、一旦配線を貼り付け先にストックする。
            if (_shared)
            {
                // The first sharer records the source entity, the new entity, the shared key to
                // new entity id, and a ShareConn whose usage starts with this design.
                _pfr.OldSharedEntys.Add(oldEntity.Id, oldEntity);
                // 配線マネージャは配線なので貼り付けリストに登録できる
                _pfr.SharedEntys.Add(pEntity.Id, pEntity);
                _pfr.OldSharedCvtyIdToEntyIds.Add(_oldSharedCvtyId, pEntity.Id);
                ShareConn conn = new ShareConn();
                conn.Id = pEntity.Id;
                conn.IncreaseUsage(_design.Id);
                _pfr.SharedConns.Add(pEntity.Id, conn);

                // ピンマネージャが要るときは作る
                IPinContainer ipc = pEntity as IPinContainer;
                // The source pin manager is looked up once per source entity id, and only for
                // entities that hold pins.
                string oldId = oldCvty.EntityId;
                if (ipc != null && !_pfr.OldPinMgrs.ContainsKey(oldId))
                {
                    PinManager pm = _design.Project.FindPinManager(oldId, false);
                    _pfr.OldPinMgrs.Add(oldId, pm);
                }
            }

            // 新エンティティと元エンティティの対応関係を作る。
            if (!_pfr.NewToOldEntityIds.ContainsKey(pEntity.Id))
                _pfr.NewToOldEntityIds.Add(pEntity.Id, oldEntity.Id);

            // The new entity keeps the copied attributes, a fresh id, and a new name in Swallow
            // mode.
            return pEntity;
        }

        /// <summary>
        /// 回路記号 -7001 など、特殊な資源を除いて、登記番号（1000の位以上）を
        /// 貼り付ける資源名称をリセットする。
        /// </summary>
        /// <param name="ce">資源名称を調節する</param>
        protected void ResetEntityName(EntityPack ce)
        {
            // Names are reassigned only for a plain paste (Swallow, as in the newer copy of this
            // method). Each call takes the next name from the creation info, so it uses up a
            // name number.
            if (this.CopyMethod != CopyMode.Swallow || ce == null)
                return;
            // Entities with no real type, no creation info, or info of another type keep their
            // name.
            EntityType type = EntityPack.GetRealType(ce);
            if (type == EntityType.none)
                return;
            if (!_pfr.Ocm.CreationInfos.ContainsKey(type))
                return;
            ObjectCreationInfo info = _pfr.Ocm.CreationInfos[type] as ObjectCreationInfo;
            if (info == null)
                return;

            // Only the first name seen per entity id is kept, so later calls don't overwrite it.
            if (!_pfr.OldNames.ContainsKey(ce.Id))
                _pfr.OldNames.Add(ce.Id, ce.Name);

            // Wires get a name from the wire creator; other types take the next name from the
            // creation info counter.
            if (type == EntityType.wire) // wirechar番号、名称、変曲但し書き型名方式へ
                ce.Name = WireCreator.CreateWireName(_design, _pfr.Ocm, _pfr.ProjectCache);
            else
                ce.Name = info.IncreaseThenCurrentName;
        }

        /// <summary>
        /// 貼り付け結線情報に使用数情報を生成する
        /// </summary>
        protected Usage CreateOrUpdateUsage()
        {
            // Nothing is counted without both an entity and a connectivity.
            if (this.PasteEnty == null || this.PasteCvty == null)
                return null;

            // 共有の使用数は一つにする
            if (_shared && _pfr.OldSharedCvtyIdToEntyIds.ContainsKey(_oldSharedCvtyId))
            {
                // Later sharers add their schema as another usage item to the shared usage when
                // one is found and return that same object.
                string oldEntyId = _pfr.OldSharedCvtyIdToEntyIds[_oldSharedCvtyId];
                if (_pfr.SharedUsgs.ContainsKey(oldEntyId))
                {
                    Usage sharedUsg = _pfr.SharedUsgs[oldEntyId];
                    sharedUsg.SchemUsageItems.Add(new SchemUsageItem() { Id = this.PasteSchm.Id });
                    return sharedUsg;
                }
            }

            Usage r = new Usage(this.PasteEnty, this.PasteCvty,
                new SchemUsageItem() { Id = this.PasteSchm.Id });

            // A new shared usage is filed so the lookup above can find it for later sharers.
            if (_shared && !_pfr.SharedUsgs.ContainsKey(r.Id))
                _pfr.SharedUsgs.Add(r.Id, r);
            return r;
        }

        /// <summary>
        /// 親子関係を設定する
        /// </summary>
        protected void SetWithParentRelations(Paster parentPaster)
        {
            // Both pasters must have built a schema and a connectivity; the link is set in both
            // directions on each record.
            this.PasteSchm.ParentId = parentPaster.PasteSchm.Id;    // この法則は、結線マネージャに取り込んだとき変わる
            this.PasteCvty.ParentId = parentPaster.PasteCvty.Id;

            parentPaster.PasteSchm.AddChildId(this.PasteSchm.Id);
            parentPaster.PasteCvty.AddChildId(this.PasteCvty.Id);
        }

        protected virtual string OldSelfSchmId
        {
            get { return _orgSelfSchm.Id; }
        }

        /// <summary>
        /// The copy mode of the copy source steers naming, pin visibility and figure handling.
        /// </summary>
        protected CopyMode CopyMethod
        {
            get { return _pfr.CopyInfo.CopyMode; }
        }

        /// <summary>
        /// 貼り付け予定のピンの親図形が端子のセンターストリップと
        /// 中継であるかどうか
        /// ここでも強引で、途中を端折りすぎている
        /// 設計をもっとうまくすべき
        /// 巻き数や端子を複数回スキーマ作図に使ったら、この機能は効かない
        /// </summary>
        /// <param name="pinSchmId">貼り付け予定のピンの図形名</param>
        protected bool IsPinParentCenterStripSplice(string pinSchmId)
        {
            // Looks up the pin in the source document; a missing pin or parent gives false, and
            // only a terminalSplice parent gives true.
            if (_pfr.CopyInfo.Document.SchmMgr.Contains(pinSchmId))
            {
                SchmConn pinSchm = _pfr.CopyInfo.Document.SchmMgr.
                    Find<SchmConn>(pinSchmId);
                SchmConn pinParSchm = _pfr.CopyInfo.Document.SchmMgr.
                    Find<SchmConn>(pinSchm.ParentId);
                if (pinParSchm == null)
                    return false;
                EntityType et = (EntityType)pinParSchm.Type;
                if (et == EntityType.terminalSplice)
                    return true;
            }
            return false;
        }

        private void SetPinVisibility(IFigure copyF)
        {
            // In GeometryConvert mode pin visibility is left unchanged.
            if (CopyMethod == CopyMode.GeometryConvert)
                return;
            PinFigure pf = copyF as PinFigure;
            if (pf == null)
                return;
            // Connected pins are hidden, others shown; nothing in this class sets these flags to
            // true.
            if (_connectWithWire || _connectWithPin)
                pf.CanSee = false;
            else
                pf.CanSee = true;
        }

        /// <summary>
        /// 複製した対象を示すスキーマIDに対応する図形を検索する
        /// </summary>
        /// <param name="oldSchmId">対象のスキーマID</param>
        /// <returns>複製された対象を示すスキーマIDに対応する図形</returns>
        private IFigure FindCopiedFigure(string oldSchmId)
        {
            if (!ExistCopiedFigure(oldSchmId))
                return null;
            return _pfr.CopyInfo.Figures[oldSchmId];
        }

        /// <summary>
        /// 複製した対象を示すスキーマIDに対応する図形の存在チェック
        /// </summary>
        /// <param name="oldSchmId">対象のスキーマID</param>
        /// <returns>true 存在する,false 存在しない</returns>
        private bool ExistCopiedFigure(string oldSchmId)
        {
            return _pfr.CopyInfo.Figures.ContainsKey(oldSchmId);
        }

        /// <summary>
        /// 対象スキーマIDに対応する図形を貼り付け用に修復する
        /// </summary>
        /// <param name="oldSchmId">対象スキーマIDに対応する図形</param>
        /// <returns>貼り付け用に修復された図形</returns>
        private IFigure ResetCopyiedFigure(string oldSchmId)
        {
            
            // Changes the copied figure in place: it is renamed to the pasted schema id, and table
            // cell texts and cell references are mapped to new ids.
            IFigure copyF = FindCopiedFigure(oldSchmId);
            if (copyF == null)
                return null;

            string newId = _pfr.OldSchmToPastedSchmIds[oldSchmId]; 
            copyF.UniqueName = newId;
            CopyPasteUtil.ResetTableCellText(copyF as TableFigure, _pfr.OldSchmToPastedSchmIds);
            CopyPasteUtil.ResetCellTextRefTable(copyF, _pfr.OldSchmToPastedSchmIds);

            // Swallow links annotation text to the pasted parent entity; GeometryConvert turns the
            // category into the geometry type; other modes change nothing more.
            switch (CopyMethod)
            {
                case CopyMode.Swallow:
                    {
                        // Paste の場合、親資源に連携する文字図形の
                        // 名称をリセットする。
                        var parent = AnnotationLinkedParentEntity(copyF, this.PasteSchm);
                        ChangeAnnotationNameAttr(copyF, parent);
                    }
                    break;
                case CopyMode.GeometryConvert:
                    {
                        SetPrimitiveType(copyF);
                    }
                    break;
            }

            return copyF;
        }

        /// <summary>
        /// 表示順を採り番する。元資源の表示順に、貼り付け図形のレイヤー
        /// に対応する、ページ全体、またはレイヤー内の最終表示順の順（数値で表す）
        /// を足して、貼り付け図形の表示順とする。
        /// 採り番の成果は、辞書に記録して、今後の利用の便宜を図る
        /// </summary>
        /// <param name="f">貼り付け図形</param>
        /// <param name="lyrCatg">貼り付け図形のレイヤー</param>
        private void UpdateOrder(IFigure f, string lyrCatg)
        {
            // Example: if the last figure on the layer has order 40 and the source figure has
            // order 3, the pasted figure gets 43. The base is cached per category on first use, so
            // later figures in that category keep their source spacing.
            int lastOrder = 0;
            if (_pfr.LastOrders.ContainsKey(lyrCatg))
            {
                lastOrder = _pfr.LastOrders[lyrCatg];
            }
            else
            {
                ILayer lyr = AppHelper.GetLayer(_design, lyrCatg);
                IDisplayOrder dspOrd = null;
                if (lyr != null)
                {
                    dspOrd = lyr as IDisplayOrder;
                }
                else
                {
                    // A category without a layer uses the whole container's order.
                    dspOrd = _design.Presentor.FigureContainer as IDisplayOrder;
                }
                if (dspOrd != null)
                {
                    IFigure lst = dspOrd.GetLast();
                    if (lst != null)
                    {
                        lastOrder = lst.Order;
                        _pfr.LastOrders.Add(lyrCatg, lastOrder);
                    }
                    else
                    {
                        // An empty layer caches a base of 0; if no display order is found, nothing
                        // is cached and the next call looks again.
                        _pfr.LastOrders.Add(lyrCatg, 0);
                    }
                }
            }
            int orgOrder = f.Order;
            orgOrder += lastOrder;
            f.Order = orgOrder;
        }

        /// <summary>
        /// テキストアノテーションが親属性で表示になっている場合、属性の名称に連携させる。
        /// 但し、汎用文字は省く。
        /// </summary>
        /// <param name="copyF">複製した図形</param>
        /// <param name="parent">複製したスキーマ結線</param>
        private bool ChangeAnnotationNameAttr(IFigure copyF, Pair<EntityPack, SchmConn> parent)
        {
            // Only text figures with a resolved parent entity are changed; false means the figure
            // was left alone.
            IText textF = copyF as IText;
            if (textF == null || parent == null)
                return false;
            EntityPack copy_ent = parent.FirstItem as EntityPack;
            if (copy_ent == null)
                return false;
            // 名称の"*"は元資源の名称が連携されるので、元の資源を指定するとき
            // うまくいかない。
            if (copy_ent.Name.Equals(textF.Text))
                return false;

            string name = textF.Text;
            SchmConn sc = parent.SecondItem;
            // The text takes the entity name only when the parent schema links this text under
            // "Name"; otherwise it keeps its own text.
            if (sc.ContainsFollowText("Name", copyF.UniqueName))
                name = copy_ent.Name;

            // 下記の処理は意味不明瞭である、
            // このアプリケーションは作りが荒く、後回しにしていたツケが回っているように思える。
            // 現状、現ソフトウエアの統一設計が整っていないため、設計が適正かどうかも含め、簡単には修正できない
            bool null_val = false;

            EntityType type = EntityPack.GetRealType(copy_ent);
            // Wire text is rebuilt from the visible attributes in the project's order pattern; an
            // empty source text marks the figure as unvisible.
            if (type == EntityType.wire)
            {
                string order = _design.App.Project.Setting.WireNameCompositionOrderPattern;
                name = NameCreationUtil.GetWireNameConsiderVisibleAttr(copy_ent, order);
                null_val = string.IsNullOrEmpty(textF.Text);
                // Annotation は Entity と結線で 属性可視が、また図形、テキストと図形でテキスト内容の一致性が、
                // それぞれ取れていないのは、クールワークを構築して、相当に巻き戻したため
            }
            else
            {
                string key = sc.GetFollowTextAttrKey(copyF.UniqueName);
                if (sc.VisibleAttributes.ContainsKey(key))
                {
                    // A visible attribute value of 0 marks the text as not visible.
                    null_val = !(sc.VisibleAttributes[key] != 0);
                }
            }
            // ぼやけて表示すべきか
            if (null_val)
                _design.Presentor.FigureContainer.AddUnvisibleFigure(copyF.UniqueName);

            textF.Text = name;

            // テキストの中央位置を修正する
            Rectangle2D rTxt = FigureItemUtil.GetTextBoundBox(textF, _design.Presentor.View.ViewHandler);
            // The box is recomputed from the view because the new text can be wider or narrower
            // than the old one.
            copyF.SetBoundBoxes(rTxt);

            // Geometry に変更が必要な場合
            return true;
        }

        private void SetPrimitiveType(IFigure f)
        {
            // In GeometryConvert mode the category takes the figure's geometry type.
            int typ = f.GeomType;
            f.Category = typ;
        }

        /// <summary>
        /// 対象図形に紐付けする、親结線と親mp
        /// </summary>
        private Pair<EntityPack, SchmConn> AnnotationLinkedParentEntity(IFigure copyF, SchmConn schm)
        {
            // Only annotations whose parent schema is already in PasteSchms get a pair; the pair
            // holds the parent schema and the entity found for it, which can be null.
            EntityType type = (EntityType)copyF.Category;
            if (type != CircuitDesignPackage.EntityType.annotation)
                return null;
            if (schm == null)
                return null;
            if (!schm.ExistParent)
                return null;
            string parSchmId = schm.ParentId;
            if (!_pfr.PasteSchms.ContainsKey(parSchmId))
                return null;
            SchmConn parSchm = _pfr.PasteSchms[parSchmId];
            Pair<EntityPack, SchmConn> p = new Pair<EntityPack, SchmConn>(null,parSchm);
            // For a partsPoint parent the entity is found through its first match schema instead
            // of the parent itself; without matches there is no pair.
            if (parSchm.Type == (int)EntityType.partsPoint)
            {
                if (!parSchm.ExistMatchs)
                    return null;
                // 登記部品は見た目上の寸法の考え方から対象へ変更
                string partsOutlineSchemId = parSchm.MatchIds.Keys.First();
                p.FirstItem =  FindPastEntity(partsOutlineSchemId);
                return p;
            }
            else
            {
                p.FirstItem = FindPastEntity(parSchm);
                return p;
            }
        }

        /// <summary>
        /// Follows the pasted records: schema id to schema, then to connectivity, then to entity,
        /// returning null at the first missing link.
        /// </summary>
        private EntityPack FindPastEntity(string pasteSchmId)
        {
            if (!_pfr.PasteSchms.ContainsKey(pasteSchmId))
                return null;
            SchmConn ps = _pfr.PasteSchms[pasteSchmId];
            return FindPastEntity(ps);
        }

        private EntityPack FindPastEntity(SchmConn pasteSchm)
        {
            if (!_pfr.PasteCvtys.ContainsKey(pasteSchm.EntityConnId))
                return null;
            EntityConn pasteCvty = _pfr.PasteCvtys[pasteSchm.EntityConnId];
            if (!_pfr.PasteEntys.ContainsKey(pasteCvty.EntityId))
                return null;
            return _pfr.PasteEntys[pasteCvty.EntityId];
        }
    }
}
