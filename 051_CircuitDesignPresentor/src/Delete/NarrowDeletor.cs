/*
 * Turns the deletion of one schematic connection (SchmConn) and its figure into a list of undo
 * actions, and rewrites the link data of the items that survive. A caller builds one instance per
 * item, passing a map of every item deleted in the same pass, and calls Delete once. The entity,
 * figure and annotation removals are queued as actions. Parent, child, match, inner-match and glue
 * links are edited directly on the SecondItem of pairs from UpdateInfo, while their FirstItem is
 * only read. An item counts as live when its id is absent from the shared deletion map.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Utility; (no file declares this namespace)
using GuiLabs.Undo;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Command;

namespace CircuitDesignPresentor.Delete
{
    public class NarrowDeletor
    {
        private readonly ICircuitDesign _design;
        private readonly IFigure _f;
        private readonly SchmConn _schm;
        private readonly EntityPack _entity;
        /// <summary>
        /// Ids of all SchmConns removed in this pass; anything listed here is treated as already
        /// gone, so links to it are neither cleaned nor kept.
        /// </summary>
        private readonly Dictionary<string, SchmConn> _delSchmMap;
        /// <summary>
        /// Supplies the layer of a figure, the annotation and symbol layers, and the SchmConn and
        /// EntityConn pairs whose SecondItem gets edited.
        /// </summary>
        private readonly UpdateInfo _upti;
        private readonly bool _figureOnly;


        public NarrowDeletor(ICircuitDesign design, SchmConn schm, IFigure f, EntityPack entity,
            Dictionary<string, SchmConn> delSchmMap, UpdateInfo upti)
        {
            this._design = design;
            this._schm = schm;
            this._f = f;
            this._entity = entity;
            this._delSchmMap = delSchmMap;
            this._upti = upti;
            // A figure with no SchmConn takes the figure-only path; the other path reads _schm
            // directly, so it expects a SchmConn.
            _figureOnly = (f != null && schm == null);
        }
        public void Delete(List<AbstractAction> actions)
        {
            if (_figureOnly)
            {
                #region only figure, no schm conn and entity
                DeleteOnlyFigure(actions);
                // Table cell texts and cell-text table links are removed along with the figure,
                // and DeleteSingleFigure is reused for each cell text.
                DeletetionUtil.DeleteTableCellTexts(_design, actions, _f as TableFigure, DeleteSingleFigure);
                DeletetionUtil.DeleteCellTextTableLink(_design, actions, _f);
                #endregion
            }
            else
            {
                //特别的,标注总是删除
                if (DeleteAnnotationOrNoMoveSymbol(actions))
                    return;
                //删除本SchmConn、本EntityConn、本PinEntity
                DelAllEntities(actions);
                //删除本Figure及关联的Figure，包括 尺寸线标注 引出线 等
                DelFigures(actions);
                //更新关联关系
                UpdateConnectivities(actions);
            }
        }

        public EntityPack Entity { get { return _entity; } }
        public SchmConn Schm { get { return _schm; } }

        #region private members
        /// <summary>
        /// 直接删除图形，一般用图形层图形无connetivity的情况。
        /// </summary>
        /// <param name="actions"></param>
        private void DeleteOnlyFigure(List<AbstractAction> actions)
        {
            DeleteSingleFigure(actions, _f);
        }

        /// <summary>
        /// Uses the figure's own layer when UpdateInfo knows one and falls back to removing the
        /// figure from the whole figure container.
        /// </summary>
        private void DeleteSingleFigure(List<AbstractAction> actions, IFigure f)
        {
            var tSelectService = _design.Presentor.SelectionService;
            ILayer tLayer = _upti.Layer(f);
            if (tLayer == null)
            {
                actions.Add(new DeleteFigureAction(f, _design.Presentor.FigureContainer, tSelectService));
            }
            else
            {
                actions.Add(new DeleteFigureOnLayerAction(f, tLayer, tSelectService));
            }
        }

        /// <summary>
        /// Queues removal of an annotation or symbol figure and its SchmConn unless a surviving
        /// owner still holds it, and reports whether the figure was of either category at all.
        /// </summary>
        private bool DeleteAnnotationOrNoMoveSymbol(List<AbstractAction> actions)
        {
            if (_schm == null || _f == null )
                return false;
            var tF_CategoryType = (EntityType)_f.Category;
            bool tIsAnnoOrSymbol = tF_CategoryType == EntityType.SCHEM_ITEM_ANNOTATION ||
                                tF_CategoryType == EntityType.SCHEM_ITEM_SYMBOL;
            if (!tIsAnnoOrSymbol)
                return false;

            // With a parent that is not itself being deleted, a parent of Type 5001 or 5003 keeps
            // the item, yet the plate pin model is updated whenever the parent is found.
            if (_schm.ExistParent)
            {
                if (!_delSchmMap.ContainsKey(_schm.ParentId))
                {
                    var tParentSchem = FindQueries.Schm(_design, _schm.ParentId);
                    if (tParentSchem != null)
                    {
                        //不在生产层内的原理图器件 不允许 删除
                        if (tParentSchem.Type == 5001 || tParentSchem.Type == 5003)
                        {
                            tIsAnnoOrSymbol = false;
                        }
                        UpdatePlatePinModel(actions);
                    }
                }

            }
            else
            {
                //在原理图中，不是在生产层的器件，仍是不允许 删除。
                foreach (var gp in _schm.GluePoints)
                {
                    foreach (var ge in gp.Glueiers)
                    {
                        if (!_delSchmMap.ContainsKey(ge.SchemSegmentId))
                            tIsAnnoOrSymbol = false;
                    }
                }
            }

            //标注 总是 删除
            if (tIsAnnoOrSymbol)
            {
                var tSelectService = _design.Presentor.SelectionService;
                var tLayer = _upti.Layer(_f);
                actions.Add(new DeleteFigureOnLayerAction(_f, tLayer, tSelectService));
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _schm));
            }
            return true;
        }

        /// <summary>
        /// When the parent's "Plate" follow text names this item, it queues a copy of the parent
        /// without that entry, then clears PlateCode on a copy of the parent's pin entity. Shared
        /// connectivity goes through the project's shared-model update and otherwise through the
        /// entity manager. It returns false at the first lookup that fails, so the parent update
        /// can be queued even when the pin step is skipped.
        /// </summary>
        private bool UpdatePlatePinModel(List<AbstractAction> actions)
        {
            if (_schm == null)
                return false;
            var tParentSchem = FindQueries.Schm(_design, _schm.ParentId);
            if (tParentSchem == null)
                return false;
            if (!tParentSchem.FollowTexts.ContainsKey("Plate"))
                return false;

            var tPlateStr = tParentSchem.FollowTexts["Plate"];
            if (!tPlateStr.Equals(_schm.Id))
                return false;

            var tMgr = _design.CDocument.SchematicConnMgr;
            var tSchemConnNew = new SchmConn(tParentSchem);
            if(tSchemConnNew.FollowTexts.ContainsKey("Plate"))
                tSchemConnNew.FollowTexts.Remove("Plate");
            actions.Add(new UpdateEntityAction(tMgr, tParentSchem, tSchemConnNew));

            var tCvtyConn = FindQueries.Cvty(_design, tParentSchem);
            if (tCvtyConn == null)
                return false;
            var tVtyItem = FindQueries.EntityByCvty<EntityPack>(_design, tCvtyConn);
            if (tVtyItem == null)
                return false;
            var tVtyItemTemp = EntityFactory.Copy(tVtyItem);
            var tPinModel = tVtyItemTemp as PinEntity;
            if (tPinModel == null)
                return false;
            tPinModel.PlateCode = "";
            var tPairs = new List<Pair<EntityPack, EntityPack>>();
            tPairs.Add(new Pair<EntityPack, EntityPack>()
            {
                FirstItem = tVtyItem,
                SecondItem = tVtyItemTemp
            });
            if (tCvtyConn.Shared)
                actions.Add(new UpdateShareModelAction(_design.Project, tPairs));
            else
                actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, tVtyItem, tVtyItemTemp));
            return true;
        }


        /// <summary>
        /// The SchmConn is always deleted. A shared EntityConn stops everything else, including the
        /// model. A conn without an entity is deleted alone. Otherwise the conn and its Usage,
        /// looked up by the entity id, are deleted, followed by the model.
        /// </summary>
        private void DelAllEntities(List<AbstractAction> actions)
        {
            if (!_schm.ExistConnectivity)
            {
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _schm));
            }
            else //_schm.ExistConnectivity
            {
                actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, _schm));
                var tCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(_schm.EntityConnId);
                if (tCvty != null)
                {
                    //如果是双向共享的实体对集合，不可随便删除。
                    if (tCvty.Shared)
                    {
                        return;
                    }
                    if (!tCvty.ExistEntity)
                    {
                        actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, tCvty));
                        return;
                    }
                    actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, tCvty));
                    //仅在EntityConn.ExistEntity下才检查是否用Usage。
                    var tUsage = _design.CDocument.UsageMgr.Find<Usage>(tCvty.EntityId);
                    if (tUsage != null)
                        actions.Add(new DeleteEntityAction(_design.CDocument.UsageMgr, tUsage));
                }
                // Reached also when no EntityConn is found, so the model is still deleted in that
                // case.
                if (_entity != null)
                    actions.Add(new DeleteModelAction(_design, _entity));
            }
        }


        private void DelFigures(List<AbstractAction> actions)
        {
            var tAnnoLyr = _upti.AnnoLyr;
            var tSymLyr = _upti.SymLyr;

            //删除该元素关联的数据
            var tSelectService = _design.Presentor.SelectionService;
            // FollowTexts values are ids of annotation figures. Empty ids, items deleted in this
            // pass and figures not on the annotation layer are skipped; a found figure is deleted
            // together with the SchmConn named after it.
            foreach (var item in _schm.FollowTexts)
            {
                if (string.IsNullOrEmpty(item.Value))
                {
                    continue;
                }
                if (_delSchmMap.ContainsKey(item.Value))
                {
                    continue;
                }
                var tF = tAnnoLyr.FindFigure(item.Value);
                if (tF == null)
                {
                    continue;
                }
                actions.Add(new DeleteFigureOnLayerAction(tF, tAnnoLyr, tSelectService));
                var tSchemForFigureConn = FindQueries.Schm(_design, tF.UniqueName);
                if (tSchemForFigureConn != null)
                    actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, tSchemForFigureConn));
            }
            // The SchmConn of a follow symbol is deleted even when its figure is not found on the
            // symbol layer.
            foreach (var item in _schm.FollowSchms)
            {
                if (_delSchmMap.ContainsKey(item.Value))
                {
                    continue;
                }
                var tF = tSymLyr.FindFigure(item.Value);
                if (tF != null)
                    actions.Add(new DeleteFigureOnLayerAction(tF, tSymLyr, tSelectService));
                var tSchemForFigureConn = FindQueries.Schm(_design, item.Value);
                if (tSchemForFigureConn != null)
                    actions.Add(new DeleteEntityAction(_design.CDocument.SchematicConnMgr, tSchemForFigureConn));
            }

            if (_f != null)
            {
                // The item's own figure is removed from the layer named after its category, or
                // from the whole container when no such layer exists.
                var tLayerCategory = AppHelper.GetLayerCategory(_f);
                var tLayerCategoryStr = tLayerCategory.ToString();
                var tLayer = _design.Presentor.FigureContainer.GetLayer(tLayerCategoryStr);
                if (tLayer != null)
                {
                    actions.Add(new DeleteFigureOnLayerAction(_f, tLayer, tSelectService));
                }
                else
                {
                    actions.Add(new DeleteFigureAction(_f, _design.Presentor.FigureContainer, tSelectService));
                }
            }
        }

        private void UpdateConnectivities(List<AbstractAction> actions)
        {
            // Computed once and passed down, so both match steps judge the deleted item by the
            // same figure category.
            var tPinOrWire = IsPinOrWireSegment;
            //Note：调用次序，在以下函数内，依次操作时，数据间存在相互依赖的，即相互依赖的写入顺序不可变化。
            UpdateChildRelations();
            UpdateParentRelations();
            UpdateMatchRelations(actions, tPinOrWire);
            UpdateInnerMatchRelations(actions, tPinOrWire);
            UpdateGluePointRelations();
        }


        /// <summary>
        /// Removes this id from the child list of a surviving parent. At connectivity level it also
        /// removes this EntityConnId from the parent's conn, but only while some live SchmConn
        /// still uses the parent's entity.
        /// </summary>
        private void UpdateChildRelations()
        {
            if (!_schm.ExistParent)
                return;
            var tParentId = _schm.ParentId;
            //移除Child关联
            if (LiveSchm(tParentId))
            {
                var tPairSchm = _upti.SchmInfo(tParentId);
                tPairSchm.SecondItem.RmvChildId(_schm.Id);
            }

            if (OneMoreConnectivityUsedSchm(tParentId))
            {
                if (!string.IsNullOrEmpty(_schm.EntityConnId))
                {
                    var tPairSchm = _upti.SchmInfo(tParentId);
                    var tPairCvty = _upti.CvtyInfo(tPairSchm.FirstItem.EntityConnId);
                    if (tPairCvty.FirstItem != null)
                    {
                        tPairCvty.SecondItem.RmvChildId(_schm.EntityConnId);
                    }
                }
            }
        }

        private void UpdateParentRelations()
        {
            var tCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(_schm.EntityConnId);
            var tCvtyId = "";
            if (tCvty != null)
                tCvtyId = tCvty.Id;
            // True when no live SchmConn still uses this item's entity; only then are the
            // children's conn-level parent links cleared.
            var tOmC = !OneMoreConnectivityUsedSchm(_schm.Id);
            foreach (var childId in _schm.ChildIds.Keys)
            {
                if (LiveSchm(childId))
                {
                    var tPairSchm = _upti.SchmInfo(childId);
                    // A child's parent link is cleared only if it still points at this item, so a
                    // child already moved under another parent keeps that link.
                    if (tPairSchm.FirstItem.ParentId.Equals(_schm.Id))
                    {
                        tPairSchm.SecondItem.ParentId = "";
                    }
                }
                if (tOmC && OneMoreConnectivityUsedSchm(childId))
                {
                    var tPairSchm = _upti.SchmInfo(childId);
                    var tPairCvty = _upti.CvtyInfo(tPairSchm.FirstItem.EntityConnId);
                    if (tPairCvty.FirstItem != null)
                    {
                        // Compared with this item's EntityConn id, which stays empty when no conn
                        // is found, so nothing is cleared unless a child conn really points here.
                        if (tPairCvty.FirstItem.ExistParent &&
                            tPairCvty.FirstItem.ParentId.Equals(tCvtyId))
                        {
                            tPairCvty.SecondItem.ParentId = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each matched item, removes the back-link at SchmConn level and, while the matched
        /// entity is still used, at EntityConn level. For wire segments the links held by the
        /// segment's parent are removed too.
        /// </summary>
        private void UpdateMatchRelations(List<AbstractAction> actions, bool pinOrWire)
        {
            var tGlue = IsWireSegment;
            foreach (var matchId in _schm.MatchIds.Keys)
            {
                var tPairSchm = _upti.SchmInfo(matchId);
                if (tPairSchm == null)
                    continue;
                if (LiveSchm(matchId))
                {
                    tPairSchm.SecondItem.RmvMatchId(_schm.Id);
                    if (tGlue)
                    {
                        // Only wire segments are glued, so the glue element is removed from the
                        // matched item just for them.
                        tPairSchm.SecondItem.RmvGlueElement(_schm.Id, true);
                    }
                    if (pinOrWire)
                    {
                        var tF = CircuitFindHelper.FindFigure(_design, matchId, CircuitLayerCategory.SchematicsLayer) as PinFigure;
                        if (tF != null)
                        {
                            // The variable holds the negation, so it is true when the matched pin
                            // is not an inner-matched pin of a device.
                            var tIsInnerMacthedDevicePin = !IsInnerMacthedDevicePin(tPairSchm.SecondItem);
                            // A hidden pin is shown again only when nothing stays glued to it on
                            // the edited copy and it is not an inner-matched device pin.
                            if (!tF.CanSee && !tPairSchm.SecondItem.ExistGluier && tIsInnerMacthedDevicePin)
                            {
                                actions.Add(new ShowPinFigureAction(tF));
                            }

                        }
                    }
                }

                SchmConn tParentPair = null;
                bool tLiveP = false;
                if (tGlue)
                {
                    // For wire segments the parent's match links are cleaned as well. This step
                    // reads the parent by id and is skipped when there is none.
                    tParentPair = FindQueries.Schm(_design, _schm.ParentId);
                    tLiveP = tParentPair != null && LiveSchm(tParentPair.Id);
                }
                //移除MatchId关联
                var tPairCvty = _upti.CvtyInfo(tPairSchm.FirstItem.EntityConnId);
                // When there is no conn pair for the matched item, the parent steps below are
                // skipped for this match as well.
                if (tPairCvty == null)
                    continue;

                if (OneMoreConnectivityUsedSchm(matchId))
                {
                    if (tPairCvty.FirstItem != null)
                    {
                        if (_schm.ExistConnectivity)
                        {
                            tPairCvty.SecondItem.RmvMatchId(_schm.EntityConnId);
                        }
                        // The parent's conn is removed too, so a wire's parent no longer appears
                        // as a match of the surviving item.
                        if (tLiveP && tParentPair.ExistConnectivity)
                        {
                            tPairCvty.SecondItem.RmvMatchId(tParentPair.EntityConnId);
                        }
                    }
                }


                if (tParentPair != null)
                {
                    //种种情况,从分支的_parentId关联有多重可能，这里暂时选择 先移除父元素关联
                    if (tLiveP)
                    {
                        // A live parent loses both its SchmConn match to the matched item and its
                        // conn match to the matched item's conn.
                        var tPairSchemParent = _upti.SchmInfo(tParentPair.Id);
                        tPairSchemParent.SecondItem.RmvMatchId(matchId);
                        var tPairCvtyParent = _upti.CvtyInfo(tParentPair.EntityConnId);
                        tPairCvtyParent.SecondItem.RmvMatchId(tPairCvty.FirstItem.Id);
                    }
                    //若需要，再移除父元素的父元素的关联
                    if (OneMoreConnectivityUsedSchm(tParentPair.Id))
                    {
                        var tPairCvtyParent = _upti.CvtyInfo(tParentPair.EntityConnId);
                        tPairCvtyParent.SecondItem.RmvMatchId(tPairCvty.FirstItem.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Removes this id from each inner-matched item that survives and shows its pin when the
        /// pin is hidden and nothing stays glued to it. At conn level it removes this EntityConnId
        /// while the inner-matched entity is still used.
        /// </summary>
        private void UpdateInnerMatchRelations(List<AbstractAction> actions, bool pinOrWire)
        {
            foreach (var innerMatchId in _schm.InnerMatchIds.Keys)
            {
                if (LiveSchm(innerMatchId))
                {
                    var tPairSchm = _upti.SchmInfo(innerMatchId);
                    tPairSchm.SecondItem.RmvInnerMatchId(_schm.Id);
                    if (pinOrWire)
                    {
                        // Reads the copy being edited, so a segment deleted in this same pass no
                        // longer keeps the pin hidden.
                        if (!tPairSchm.SecondItem.ExistGluier)
                        {
                            var tF = CircuitFindHelper.FindFigure(_design, innerMatchId, CircuitLayerCategory.SchematicsLayer) as PinFigure;
                            if (tF != null)
                            {
                                if (!tF.CanSee)
                                {
                                    actions.Add(new ShowPinFigureAction(tF));
                                }

                            }
                        }
                    }
                }
                if (OneMoreConnectivityUsedSchm(innerMatchId))
                {
                    var tPairSchm = _upti.SchmInfo(innerMatchId);
                    var tPairCvty = _upti.CvtyInfo(tPairSchm.FirstItem.EntityConnId);
                    if (tPairCvty.FirstItem != null)
                    {
                        tPairCvty.SecondItem.RmvInnerMatchId(_schm.EntityConnId);
                    }
                }
            }
        }

        /// <summary>
        /// Each surviving segment glued to this item loses the glue element and the match. When a
        /// pin is deleted, the segment's parent also loses its match on both SchmConn and
        /// EntityConn level.
        /// </summary>
        private void UpdateGluePointRelations()
        {
            var tPin = IsPin;
            foreach (var gp in _schm.GluePoints)
            {
                foreach (var item in gp.Glueiers)
                {
                    var tGlueSchmId = item.SchemSegmentId;
                    if (!LiveSchm(tGlueSchmId))
                    {
                        continue;
                    }
                    var tItem = _upti.SchmInfo(tGlueSchmId);
                    if (tItem == null)
                        continue;
                    tItem.SecondItem.RmvGlueElement(_schm.Id, true);
                    tItem.SecondItem.RmvMatchId(_schm.Id);
                    if (!tPin)
                        continue;
                    // Segments without a parent have no parent links to clean, so the loop moves
                    // on.
                    if (string.IsNullOrEmpty(tItem.FirstItem.ParentId))
                        continue;
                    var tPair = _upti.SchmInfo(tItem.FirstItem.ParentId);
                    tPair.SecondItem.RmvMatchId(_schm.Id);
                    var tPair2 = _upti.CvtyInfo(tPair.FirstItem.EntityConnId);
                    tPair2.SecondItem.RmvMatchId(_schm.EntityConnId);
                }
            }
        }
        #region Cal Methods
        /// <summary>
        /// False whenever there is no figure, so a deletion without a figure never counts as a pin.
        /// </summary>
        private bool IsPin
        {
            get
            {
                if (_f != null)
                {
                    if (_f.Category == (int)EntityType.SCHEM_ITEM_PIN)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Tells whether the entity behind a SchmConn is still used by at least one live SchmConn.
        /// For example, an entity used by A, which is deleted in this pass, and by B, which is not,
        /// yields true.
        /// </summary>
        private bool OneMoreConnectivityUsedSchm(string chekSchmId)
        {
            var tEntId = FindQueries.EntityIdBySchmId(_design, chekSchmId);
            var tFlag = false;
            if (!string.IsNullOrEmpty(tEntId))
            {
                var tUsage = _design.CDocument.UsageMgr.Find<Usage>(tEntId);
                foreach (var item in tUsage.SchemUsageItems)
                {
                    var tSchemId = item.Id;
                    if (LiveSchm(tSchemId))
                    {
                        tFlag = true;
                        break;
                    }
                }
            }
            else
            {
                //一般来说不会进入这个分支。
                if (LiveSchm(chekSchmId))
                {
                    var tSchmPin = _design.CDocument.SchematicConnMgr.Find<SchmConn>(chekSchmId);
                    if (tSchmPin.ExistConnectivity)
                        tFlag = true;
                }
            }
            return tFlag;
        }


        /// <summary>
        /// True only for a pin whose parent has Type 2000 and that has inner matches; a null pin or
        /// a missing parent gives false.
        /// </summary>
        private bool IsInnerMacthedDevicePin(SchmConn pinSchm)
        {
            if (pinSchm == null)
                return false;
            var tDevSchm = FindQueries.Schm(_design, pinSchm.ParentId);
            if (tDevSchm == null)
                return false;
            if (tDevSchm.Type != 2000)
                return false;
            if (!pinSchm.ExistInnerMatchs)
                return false;
            return true;
        }

        /// <summary>
        /// Live means not deleted in this pass; ids unknown to the design also count as live.
        /// </summary>
        private bool LiveSchm(string schmId)
        {
            return !_delSchmMap.ContainsKey(schmId);
        }


        /// <summary>
        /// Pins and both kinds of wiring segment qualify; without a figure the answer is false.
        /// </summary>
        private bool IsPinOrWireSegment
        {
            get
            {
                if (_f != null)
                {
                    var tCategory = (EntityType)_f.Category;
                    if (tCategory == EntityType.SCHEM_ITEM_PIN ||
                        tCategory == EntityType.SCHEM_ITEM_WIRING_SEGMENT ||
                        tCategory == EntityType.SCHEM_ITEM_WIRING_BUNDLE_SEGMENT)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same as IsPinOrWireSegment without pins; it decides whether glue and parent links are
        /// cleaned during match updates.
        /// </summary>
        private bool IsWireSegment
        {
            get
            {
                if (_f != null)
                {
                    var tCategory = (EntityType)_f.Category;
                    if (tCategory == EntityType.SCHEM_ITEM_WIRING_SEGMENT ||
                    tCategory == EntityType.SCHEM_ITEM_WIRING_BUNDLE_SEGMENT)
                        return true;
                }
                return false;
            }
        }
        #endregion
        #endregion

    }
}
