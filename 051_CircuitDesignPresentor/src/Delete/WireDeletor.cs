/*
 * Collects into one list the undo-able actions that remove one or more wires from a circuit
 * document. Do resets two pending maps. Then, for each wire id, DeleteModel looks up the wire's
 * schematic record, connectivity record, entity pack and usage, and queues a deletion for each one
 * found, together with the figures hung off the schematic record: virtual children, follow texts
 * and follow symbols. When UptPinModel is set, pins and matched connectivity records that
 * reference a deleted wire get update actions instead of deletions. The pending maps chain those
 * updates, so when several wires touch the same record, every removal is kept.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// One instance serves one batch of wire ids. Do may be called again because it clears the
    /// pending maps first, and it rebuilds every action from the current document state.
    /// </summary>
    public class WireDeletor
    {
        readonly ICircuitDesign _design;
        readonly ISelectionService _selSvc;
        readonly CacheProjectManager _cpm;
        /// <summary>
        /// Stored as given rather than copied, so any change the caller makes to this list before
        /// Do runs changes which wires are deleted.
        /// </summary>
        readonly List<string> _wireIds;
        /// <summary>
        /// Latest updated copy of each pin's schematic record, keyed by pin figure name. A second
        /// deleted wire glued to the same pin starts from this copy, so both glue removals survive.
        /// </summary>
        readonly Dictionary<string, SchmConn> _pendingSchm = new Dictionary<string, SchmConn>();
        /// <summary>
        /// Same chaining as the pin map, here for matched connectivity records, keyed by the match
        /// key.
        /// </summary>
        readonly Dictionary<object, EntityConn> _pendingCvty = new Dictionary<object, EntityConn>();

        public WireDeletor(ICircuitDesign design, CacheProjectManager cpm, List<string> wireIds)
        {
            _design = design;
            // Read once here; every figure delete action built later shares this selection
            // service.
            _selSvc = design.Presentor.SelectionService;
            _cpm = cpm;
            _wireIds = wireIds;

            //Init default
            DelEntity = true;
            UptPinModel = true;
        }

        /// <summary>
        /// Wraps the single id in a one-item list, so both constructors share the same fields and
        /// defaults.
        /// </summary>
        public WireDeletor(ICircuitDesign design, CacheProjectManager cpm, string wireId) : this(design, cpm, new List<string> { wireId }) { }

        #region 刪除 - X
        public List<GuiLabs.Undo.AbstractAction> Do()
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            // Clearing here keeps copies from an earlier Do out of this run; within one run the
            // maps must persist from wire to wire.
            _pendingSchm.Clear();
            _pendingCvty.Clear();
            
            //删除 - Model
            foreach (string wireId in _wireIds)
                actions.AddRange(DeleteModel(wireId));

            return actions;
        }

        /// <summary>
        /// The lookups chain: schematic record by id, connectivity record from it, entity pack from
        /// that through the cache manager's entity manager, then usage from the entity. Any of them
        /// can be null, and only the found ones are queued, in the order schematic, connectivity,
        /// entity, usage.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> DeleteModel(string schmId)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            EntityManager schMgr = _design.CDocument.SchematicConnMgr;
            EntityManager cvtyMgr = _design.CDocument.EntityConnMgr;
            EntityManager entMgr = _design.CDocument.EntityMgr;
            EntityManager useMgr = _design.CDocument.UsageMgr;

            #region 搜寻对应由Layer读取到的Project资讯
            SchmConn schm = FindQueries.Schm(_design, schmId);
            EntityConn cvty = FindQueries.Cvty(_design, schm);
            EntityPack ent = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, cvty);
            Usage use = FindQueries.Usage(_design, ent);
            #endregion

            #region 刪除Schm & Compunding children
            if (schm != null)
            {
                // The record's own deletion is queued ahead of the figures that hang off it.
                actions.Add(new DeleteEntityAction(schMgr, schm));

                //刪除GraphSchm Compound下的子物件
                actions.AddRange(DeleteChild(schm));

                //刪除Text
                actions.AddRange(DeleteText(schm));

                //刪除Sym
                actions.AddRange(DeleteSym(schm));
            }
            #endregion

            if (cvty != null)
            {
                // Match partners are updated only when a connectivity record was found for this
                // wire.
                actions.Add(new DeleteEntityAction(cvtyMgr, cvty));

                //更新端点Pin数据 (覆盖模式)
                if (UptPinModel)
                    actions.AddRange(UpdateMatchCvty(cvty));
            }

            #region 刪除Entity
            // DelEntity is checked only here; the usage below is still deleted whenever it is
            // found, even if the entity is kept.
            if (DelEntity && ent != null)
            {
                actions.Add(new DeleteModelAction(_design, ent));
            }
            #endregion

            if (use != null)
            {
                actions.Add(new DeleteEntityAction(useMgr, use));
            }

            return actions;
        }

        /// <summary>
        /// Goes one level deep: children of a child are not visited, though each child's texts and
        /// symbols are. Children missing from the virtual schematic layer are skipped, and a child
        /// figure without its own schematic record is still deleted.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> DeleteChild(SchmConn schm)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            var layerName = CircuitLayerCategory.Virtual_SchematicComponent.ToString();
            ILayer schLyr = AppHelper.GetLayer(_design, layerName);
            EntityManager schMgr = _design.CDocument.SchematicConnMgr;

            #region 刪除虛擬層數據
            foreach (var childItem in schm.ChildIds)
            {
                IFigure child = Helper.CircuitFindHelper.FindFigure(_design, childItem.Key, layerName);
                if (child == null) continue;

                actions.Add(new DeleteFigureOnLayerAction(child, schLyr, _selSvc));

                #region 刪除Schm, 外部依附Schm物件
                SchmConn childSchm = FindQueries.Schm(_design, child.UniqueName);
                if (childSchm == null) continue;

                actions.Add(new DeleteEntityAction(schMgr, childSchm));

                //刪除Text
                actions.AddRange(DeleteText(childSchm));

                //刪除Sym
                actions.AddRange(DeleteSym(childSchm));

                //更新端点Pin数据 (覆盖模式)
                if (UptPinModel)
                    actions.AddRange(UpdateMatchSchm(childSchm));
                #endregion
            }
            #endregion

            return actions;
        }

        /// <summary>
        /// For each matched pin found on the pin layer, copies its schematic record, removes the
        /// deleted child's glue element from the copy, and queues an update from the previous state
        /// to the copy. Example: two deleted wires glued to pin P give updates P0→P1 and then
        /// P1→P2, where P2 lacks both glues, because the second update starts from the pending P1.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> UpdateMatchSchm(SchmConn childSchm)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            var layerName = CircuitLayerCategory.Graph_PinFigure.ToString();
            ILayer pinLyr = AppHelper.GetLayer(_design, layerName);
            EntityManager schMgr = _design.CDocument.SchematicConnMgr;

            #region 更新虛擬層數據
            foreach (var matchItem in childSchm.MatchIds)
            {
                PinFigure pinItem = Helper.CircuitFindHelper.FindFigure(_design, matchItem.Key, pinLyr) as PinFigure;
                if (pinItem == null) continue;

                SchmConn pinSchm = FindQueries.Schm(_design, pinItem.UniqueName);
                if (pinSchm == null) continue;

                SchmConn pinSchmP;
                if (_pendingSchm.TryGetValue(pinItem.UniqueName, out pinSchmP)) pinSchm = pinSchmP;

                SchmConn pinSchmU = new SchmConn(pinSchm);
                _pendingSchm[pinItem.UniqueName] = pinSchmU;
                pinSchmU.RmvGlueElement(childSchm.Id, true);
                actions.Add(new UpdateEntityAction(schMgr, pinSchm, pinSchmU));

                // A hidden pin is shown again only when nothing remains glued to it after this
                // removal.
                if (!pinItem.CanSee && !pinSchmU.ExistGluier)
                    actions.Add(new ShowPinFigureAction(pinItem));
            }
            #endregion

            return actions;
        }

        /// <summary>
        /// Uses the same copy-and-update pattern as UpdateMatchSchm, but on matched connectivity
        /// records: the deleted record's id is dropped from each partner's match list.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> UpdateMatchCvty(EntityConn cvty)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            EntityManager cvtyMgr = _design.CDocument.EntityConnMgr;

            #region 更新Ent -> Match Ent
            foreach (var matchItem in cvty.MatchIds)
            {
                EntityConn cvtyM = FindQueries.Cvty(_design, matchItem.Key);
                if (cvtyM == null) continue;

                EntityConn cvtyP;
                if (_pendingCvty.TryGetValue(matchItem.Key, out cvtyP)) cvtyM = cvtyP;

                EntityConn cvtyU = new EntityConn(cvtyM);
                _pendingCvty[matchItem.Key] = cvtyU;
                cvtyU.RmvMatchId(cvty.Id);
                actions.Add(new UpdateEntityAction(cvtyMgr, cvtyM, cvtyU));
            }
            #endregion

            return actions;
        }

        /// <summary>
        /// FollowTexts values are figure names on the annotation text layer. Each text figure found
        /// is deleted, together with its schematic record when it has one.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> DeleteText(SchmConn schm)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            var layerName = CircuitLayerCategory.Annotation_Text.ToString();
            ILayer textLyr = AppHelper.GetLayer(_design, layerName);
            EntityManager schMgr = _design.CDocument.SchematicConnMgr;

            #region 刪除Text
            foreach (var textItem in schm.FollowTexts)
            {
                IFigure text = textLyr.FindFigure(textItem.Value);
                if (text == null) continue;

                actions.Add(new DeleteFigureOnLayerAction(text, textLyr, _selSvc));

                #region 刪除Schm, 外部依附Schm物件
                SchmConn childSchm = FindQueries.Schm(_design, text.UniqueName);
                if (childSchm == null) continue;

                actions.Add(new DeleteEntityAction(schMgr, childSchm));
                #endregion
            }
            #endregion

            return actions;
        }

        /// <summary>
        /// Works like DeleteText but reads the FollowSchms values and looks them up on the symbol
        /// layer.
        /// </summary>
        private List<GuiLabs.Undo.AbstractAction> DeleteSym(SchmConn schm)
        {
            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();

            var layerName = CircuitLayerCategory.Graph_Symbol.ToString();
            ILayer textLyr = AppHelper.GetLayer(_design, layerName);
            EntityManager schMgr = _design.CDocument.SchematicConnMgr;

            #region 刪除Sym
            foreach (var symItem in schm.FollowSchms)
            {
                IFigure sym = textLyr.FindFigure(symItem.Value);
                if (sym == null) continue;

                actions.Add(new DeleteFigureOnLayerAction(sym, textLyr, _selSvc));

                #region 刪除Schm, 外部依附Schm物件
                SchmConn childSchm = FindQueries.Schm(_design, sym.UniqueName);
                if (childSchm == null) continue;

                actions.Add(new DeleteEntityAction(schMgr, childSchm));
                #endregion
            }
            #endregion

            return actions;
        }
        #endregion

        /// <summary>
        /// 是否要刪除測試用Entity? By DocumentType.Assembe, 不推薦刪除, 因為TestEntity是線材共用
        /// </summary>
        public bool DelEntity { get; set; }

        /// <summary>
        /// When true, which is the default set by the constructor, deletion also rewrites pins and
        /// matched connectivity records so they drop their references to the deleted wire. When
        /// false, those records are left as they are.
        /// </summary>
        public bool UptPinModel { get; set; }
    }
}
