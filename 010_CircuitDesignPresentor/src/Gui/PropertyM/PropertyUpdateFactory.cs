/*
 * Collects copies of schematic connections, entities and figures about to be edited, together with
 * the undo actions that pair each original with its copy. State lives in static dictionaries keyed
 * by id, or by UniqueName for figures. The first Upt call for a key stores the original, makes the
 * copy and records its action. Every later call returns that same copy, so several property edits
 * pile up in one object. Callers edit the returned copies, gather the actions with UptActions, and
 * call ClearAll or the per-kind Clear methods before the next edit; without clearing, stale copies
 * are handed out again.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignCommon;
// using Lemonade.Geometry.Enum; (no file declares this namespace)
// using Lemonade.Geometry.Boundary; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Geometry.Point; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Parameter;
using ZenbeNex;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.AnalogMark;
using CircuitDesignPackage.Entity;
using ZenbeNex.Figures;
using CircuitDesignPresentor.Action.AfterModifyCommand;
using ZenbeNex.Renderer;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Create.Text;
using ZenbeNex.Controller;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// 객체를 변경할 때 필요한 정보를 가공.
    /// 내부 property들은 복사본이 나오고 Action은 변경 action을 만들어 낸다.
    /// </summary>
    public static class PropertyUpdateFactory
    {
        /// <summary>
        /// 속성들을 가공.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="schmId">회로도 id</param>
        /// <returns>가공대상 회로도 연결정보</returns>
        public static SchmConn UptSchm(ICircuitDesign design, string schmId)
        {
            // Checks the cache first, so the design is searched only for ids not yet copied.
            if (_uptSchms.ContainsKey(schmId)) return _uptSchms[schmId];

            SchmConn orgSchm = FindQueries.Schm(design, schmId);
            return UptSchm(design, orgSchm);
        }
        public static SchmConn UptSchm(ICircuitDesign design, SchmConn orgSchm)
        {
            if (orgSchm == null) return null;
            // Returning the cached copy keeps one copy and one action per id; without this check
            // the Add calls below would throw on a duplicate key.
            if (_uptSchms.ContainsKey(orgSchm.Id)) return _uptSchms[orgSchm.Id];

            _orgSchms.Add(orgSchm.Id, orgSchm);

            // The copy is what callers edit; the original object is kept unchanged in _orgSchms.
            SchmConn uptSchm = new SchmConn(orgSchm);
            _uptSchms.Add(orgSchm.Id, uptSchm);
            // Records the original and copy against the schematic connection manager; the action
            // is only stored here, not run.
            _uptSchmActions.Add(new UpdateEntityAction(design.CDocument.SchematicConnMgr, orgSchm, uptSchm));

            return uptSchm;
        }
        public static void ClearSchm()
        {
            _orgSchms.Clear();
            _uptSchms.Clear();
            _uptSchmActions.Clear();
        }
        public static List<AbstractAction> UptSchmActions()
        {
            // Returns the live list, so a later ClearSchm empties what the caller holds;
            // UptActions returns a separate list instead.
            return _uptSchmActions;
        }
        public static Dictionary<string, SchmConn> OrgSchms
        {
            get { return _orgSchms; }
        }
        public static Dictionary<string, SchmConn> NewSchms
        {
            get { return _uptSchms; }
        }

        /// <summary>
        /// 속성들을 가공.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="entyId">대상 엔티티 id</param>
        /// <returns>가공대상 엔티티</returns>
        public static EntityPack UptEnty(ICircuitDesign design, string entyId)
        {
            // Cache first; the design is only searched for an id that has no copy yet.
            if (_uptEntities.ContainsKey(entyId)) return _uptEntities[entyId];
               
            EntityPack orgEnty = FindQueries.EntityById<EntityPack>(design, entyId);
            return UptEnty(design, orgEnty);
        }
        /// <summary>
        /// 속성들을 가공.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="orgEnty">대상 엔티티</param>
        /// <returns>가공대상 엔티티</returns>
        public static EntityPack UptEnty(ICircuitDesign design, EntityPack orgEnty)
        {
            if (orgEnty == null) return null;
            // Same one-copy-per-id rule as UptSchm; the Add calls below rely on it.
            if (_uptEntities.ContainsKey(orgEnty.Id)) return _uptEntities[orgEnty.Id];

            _orgEntities.Add(orgEnty.Id, orgEnty);

            // NewCircuitEntity gives null for entity types it does not list.
            EntityPack uptEnty = NewCircuitEntity(orgEnty);
            _uptEntities.Add(orgEnty.Id, uptEnty);
            _uptEntyActions.Add(new UpdateEntityAction(design.CDocument.EntityMgr, orgEnty, uptEnty));

            // Finds the entity's usage and its connectivity, only to learn whether the model is
            // shared.
            Usage usage = FindQueries.Usage(design, orgEnty.Id);
            EntityConn entyConn = FindQueries.Cvty(design, usage);

            // 공유모델이면 다른 용도에 있는 해당 컴포넌트를 변경하기 위해 한번 더 action을 추가해 준다.
            if (entyConn != null && entyConn.Shared)
                _uptEntyActions.Add(new UpdateShareModelAction(design.Project, orgEnty, uptEnty));

            return uptEnty;
        }
        public static void ClearEnty()
        {
            _orgEntities.Clear();
            _uptEntities.Clear();
            _uptEntyActions.Clear();
        }
        /// <summary>
        /// Chooses the copy constructor by Type; for example a Block or WireBlock is copied as
        /// ConnectorEntity and a UnitDevice as DeviceEntity. Types not listed return null.
        /// </summary>
        private static EntityPack NewCircuitEntity(EntityPack enty)
        {
            EntityPack entyData = null;

            if (enty.Type == CadData.Device || enty.Type == CadData.UnitDevice)
                entyData = new DeviceEntity(enty as DeviceEntity);
            else if (enty.Type == CadData.Symbol || enty.Type == CadData.Block || enty.Type == CadData.WireBlock)
                entyData = new ConnectorEntity(enty as ConnectorEntity);
            else if (enty.Type == CadData.Pin)
                entyData = new PinEntity(enty as PinEntity);
            else if (enty.Type == CadData.Wire)
                entyData = new WireEntity(enty as WireEntity);
            else if (enty.Type == CadData.Net)
                entyData = new NetEntity(enty as NetEntity);
            else if (enty.Type == CadData.Multicore)
                entyData = new MulticoreEntity(enty as MulticoreEntity);
            else if (enty.Type == CadData.Splice)
                entyData = new SpliceEntity(enty as SpliceEntity);

            return entyData;
        }
        public static List<AbstractAction> UptEntyActions()
        {
            return _uptEntyActions;
        }

        public static Dictionary<string, EntityPack> OrgEntities
        {
            get { return _orgEntities; }
        }
        public static Dictionary<string, EntityPack> UptEntities
        {
            get { return _uptEntities; }
        }

        /// <summary>
        /// 도면요소
        /// </summary>
        /// <param name="design"></param>
        /// <param name="orgFig"></param>
        /// <param name="lyr"></param>
        /// <param name="reName"></param>
        /// <returns></returns>
        public static IFigure UptFig(ICircuitDesign design, IFigure orgFig, ILayer lyr, string reName = "")
        {
            if (orgFig == null) return null;
            if (_uptFigs.ContainsKey(orgFig.UniqueName)) return _uptFigs[orgFig.UniqueName];

            // Gathers the selection service, figure container and the figure's controller for the
            // change action built below.
            ISelectionService selectionSvc = design.Presentor.SelectionService;
            IFigureContainer figCont = design.Presentor.FigureContainer;
            IFigureController controller = AppHelper.Controller(design, orgFig.UniqueName);

            ILayer acyLyr = AppHelper.GetLayer(design, CircuitLayerCategory.Etc);

            // The plain copy is the default result; texts may replace it below.
            IFigure uptFig = orgFig.Copy();

            var cad = design.Presentor as ZenbeNex.CadControl;

            // 각각 별도로 변경 작업해야할 것들은 이 곳에서 카테고리 별로 처리.

            // 텍스트일 경우 parameter 를 별도로 반영해 준다.
            if (orgFig is IText)
            {
                // For text, ChangeName is given reName (empty by default); its result replaces the
                // copy only when it is not null.
                TextUpdator updator = new TextUpdator(null, null);
                var pTxt = updator.ChangeName(cad.ViewHandler, orgFig, reName, true);
                if(pTxt!=null)
                    uptFig = pTxt;
            }

            // Both maps are filled only after the copy is final, so the cached copy is the same
            // object the action holds.
            _orgFigs.Add(orgFig.UniqueName, orgFig);
            _uptFigs.Add(orgFig.UniqueName, uptFig);

            // The nested ControllerMaintainAction receives the same original and copy plus the
            // figure's controller.
            _uptEtcActions.Add(new ChangeFigureAction(orgFig, uptFig, lyr, selectionSvc, figCont) { ControllerMaintainAction = new ControllerMaintainAction(selectionSvc, controller, orgFig, uptFig) });

            return uptFig;
        }
        public static Dictionary<string, IFigure> OrgFIgs
        {
            get { return _orgFigs; }
        }
        public static Dictionary<string, IFigure> UptFigs
        {
            get { return _uptFigs; }
        }
        public static void ClearEtc()
        {
            _uptEtcActions.Clear();

            _orgFigs.Clear();
            _uptFigs.Clear();
        }
        public static void AddEtcActions(List<AbstractAction> etcActions)
        {
            // Lets other code add actions to the etc group, which UptActions places last.
            _uptEtcActions.AddRange(etcActions);
        }
        public static void AddEtcAction(AbstractAction etcAction)
        {
            _uptEtcActions.Add(etcAction);
        }
        public static List<AbstractAction> UptEtcActions()
        {
            return _uptEtcActions;
        }
        /// <summary>
        /// Clears all three groups; call it before a new edit so old copies and actions are not
        /// reused.
        /// </summary>
        public static void ClearAll()
        {
            ClearSchm();
            ClearEnty();
            ClearEtc();
        }
        public static List<AbstractAction> UptActions()
        {
            // Builds a new list in fixed order: schematic actions, then entity actions, then the
            // rest. Because the list is new, later Clear calls do not empty it.
            List<AbstractAction> actions = new List<AbstractAction>();
            actions.AddRange(_uptSchmActions);
            actions.AddRange(_uptEntyActions);
            actions.AddRange(_uptEtcActions);
            return actions;
        }

        /// <summary>
        /// Each group keeps originals, copies and actions; within a group both dictionaries use the
        /// same keys.
        /// </summary>
        private static Dictionary<string, SchmConn> _orgSchms = new Dictionary<string, SchmConn>();
        private static Dictionary<string, SchmConn> _uptSchms = new Dictionary<string, SchmConn>();
        private static List<AbstractAction> _uptSchmActions = new List<AbstractAction>();

        private static Dictionary<string, EntityPack> _orgEntities = new Dictionary<string, EntityPack>();
        private static Dictionary<string, EntityPack> _uptEntities = new Dictionary<string, EntityPack>();
        private static List<AbstractAction> _uptEntyActions = new List<AbstractAction>();

        private static Dictionary<string, IFigure> _orgFigs = new Dictionary<string, IFigure>();
        private static Dictionary<string, IFigure> _uptFigs = new Dictionary<string, IFigure>();
        private static List<AbstractAction> _uptEtcActions = new List<AbstractAction>();
    }
}
