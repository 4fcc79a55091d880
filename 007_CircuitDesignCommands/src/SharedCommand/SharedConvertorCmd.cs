/*
 * Converts the selected figures into shared entities, falling back to the selection service's
 * collision figure when nothing is selected. Run copies the selection into _selFigures, which the
 * filtering step reads and trims while reducing figures to one per original schematic id.
 * ConvertToShared gathers convertor actions against one shared manager pair and executes them as a
 * batch, unless a wire reports multiple selection. DiagramSaverWhenShared then inspects the undo
 * history to choose between a forced save and registering newly created entity ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Container; (no file declares this namespace)
using ZenbeNex.Helper;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.View; (no file declares this namespace)
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.ActionNullObject; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Helper.Query; (no file declares this namespace)
using CircuitDesignPresentor.Create;
// using CircuitDesignPresentor.Helper.DrawingHelper; (no file declares this namespace)
using Localization;
using LocalizationPackage;

namespace CircuitDesignCommands.SharedCommand
{
    public class SharedConvertorCmd : CircuitCommand
    {
        /// <summary>
        /// Filled in Run and shrunk by IsMultiSelectedInlinePair, so it must be filled before
        /// FilteredFigures runs.
        /// </summary>
        private Dictionary<string, IFigure> _selFigures;

        public SharedConvertorCmd(ICircuitDesign design)
            : base(design)
        {
            _selFigures = new Dictionary<string, IFigure>();
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            // store selected figures

            List<IFigure> figures = new List<IFigure>(_design.Presentor.SelectionService.SelectionFigures.Values);
            // The copy is taken before the collision figure is added, so a collision-only run
            // leaves _selFigures empty.
            DictionaryUtil.Copy(_design.Presentor.SelectionService.SelectionFigures, _selFigures);

            // add collision figure if not exist selection
            IFigure collisionFg = _design.Presentor.SelectionService.CollisionFigure;
            if (collisionFg != null && figures.Count == 0)
                figures.Add(collisionFg);

            // filter ordered figures
            List<IFigure> filteredFigures = FilteredFigures(figures);
            // When no figure survives filtering, for example only core lines, the command ends
            // with false before any conversion.
            if (filteredFigures.Count == 0)
                return false;

            // convert
            ConvertToShared(filteredFigures);

            // start convert place-holder diagram to Shared diagram
            DiagramSaverWhenShared(filteredFigures);

            // True is returned after both steps, even when ConvertToShared stopped early or only
            // printed the message.
            return true;
        }

        // 도형 필터링
        private List<IFigure> FilteredFigures(IEnumerable<IFigure> figures)
        {
            Array array = Enum.GetValues(typeof(EntityType));
            Dictionary<EntityType, int> categoryDic = new Dictionary<EntityType, int>();
            Dictionary<string, int> orgSchematicDic = new Dictionary<string, int>();
            Dictionary<string, IFigure> wireIdAndFigureDic = new Dictionary<string, IFigure>();

            // Every EntityType except None, Symbol and Box becomes an allowed category, and
            // figures of other categories are skipped below.
            foreach (object type in array)
            {
                EntityType entType = (EntityType)type;
                if (entType == EntityType.None    || 
                    entType == EntityType.Symbol  ||
                    entType == EntityType.Box)
                        continue;

                if (!categoryDic.ContainsKey(entType))
                    categoryDic.Add(entType, 0);
            }

            List<IFigure> includeExtendpoints = CircuitFindHelper.OrganizeFigures(_design, categoryDic, _selFigures, figures);
            foreach (IFigure f in includeExtendpoints)
            {
                EntityType category = (EntityType)f.Category;
                if (!categoryDic.ContainsKey(category))
                    continue;

                // schematic connector
                SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
                if (schm == null)
                    continue;

                // except multiselected figure when is inline connector pair
                if (IsMultiSelectedInlinePair(schm))
                    continue;

                string oriSchematicId = string.Empty;
                // The original schematic id groups related figures: a wire uses its parent id, a
                // multicore the first key of MatchIds (which must be non-empty or the indexing
                // throws), and any other category its own id. Example: two wire segments with
                // ParentId W1 both map to W1, so only the first reaches wireIdAndFigureDic.
                switch (category)
                {
                    case EntityType.Wire: 
                        oriSchematicId = schm.ParentId;
                        break;
                    case EntityType.Multicore:
                        oriSchematicId = new List<string>(schm.MatchIds.Keys)[0];
                        break;
                    default:
                        oriSchematicId = schm.Id;
                        break;
                }

                // have already
                if (orgSchematicDic.ContainsKey(oriSchematicId))
                    continue;

                EntityConn entConn = FindQueries.EntCvtyBySchmId(_design, oriSchematicId);
                if (entConn == null)
                    continue;

                // Core lines and core multicores are never converted, and their id is remembered
                // so later figures sharing it are skipped before the lookup.
                if (entConn.EntityChar == EntityCharacter.CoreLine ||
                    entConn.EntityChar == EntityCharacter.CoreMulticore)
                {
                    orgSchematicDic.Add(oriSchematicId, 0);
                    continue;
                }
                
                // filter wire id
                if (!wireIdAndFigureDic.ContainsKey(oriSchematicId))
                    wireIdAndFigureDic.Add(oriSchematicId, f);
            }

            // The list holds one figure per original schematic id, the first one met for each.
            List<IFigure> orderedFigures = new List<IFigure>();
            orderedFigures.AddRange(wireIdAndFigureDic.Values);
            return orderedFigures;
        }

        // 단선인 경우 페어 케이블에 대해서 한쪽만 선택되었을 경우 nullEntity로 되기 때문에 예외 처리
        private bool IsMultiSelectedInlinePair(SchmConn schm)
        {
            // When both halves of a matched inline connector pair are selected, the first half met
            // is removed from _selFigures and skipped. When its partner comes up, that half is
            // gone from _selFigures, so the partner passes. Example: A and B selected, A seen
            // first: A is dropped and B is kept.
            if (schm.Inline && schm.Type == (int)EntityType.InlineConnector)
            {
                if (schm.ExistMatchs)
                {
                    string id = schm.MatchIds.First().Key;
                    if (_selFigures.ContainsKey(id))
                    {
                        _selFigures.Remove(schm.Id);
                        return true;
                    }
                }
            }

            return false;
        }

        #region Algorithm

        // 시스템에서 (도형 -> 엔티티) Convert

        private void ConvertToShared(List<IFigure> figures)
        {
            // validate
            if (figures == null)
                return;
            if (figures.Count == 0)
                return;

            // action list
            UpdateActionInfo actionInfo = new UpdateActionInfo(_design);

            // BOUNDARY CARE :
            // if(1) <-> if(2), if exist that had already "associate share id" -> if(2)
            Pair<EntityManager, List<EntityPack>> pair = ManagerFactory.UptShareConnMgr(_design);
            // Once any wire reports IsParent, this holds the localized caption, and a non-empty
            // value cancels the whole batch.
            string multiselected = string.Empty;

            // All convertors and the later ShareModelAction receive the same pair, so every
            // conversion works against one manager and pack list. Figures of other categories add
            // no actions.
            foreach (IFigure fg in figures)
            {
                switch ((EntityType)fg.Category)
                {
                    case EntityType.Device:
                        SharedDeviceConvertor deviceC = new SharedDeviceConvertor(_design, pair, fg);
                        List<AbstractAction> deviceActions = deviceC.Convert();
                        // A null from any convertor returns at once, discarding the collected
                        // actions without executing or redrawing.
                        if (deviceActions == null)
                            return;

                        actionInfo.Actions.AddRange(deviceActions);
                        break;
                    case EntityType.Connector:
                        SharedConnectorConvertor connectorC = new SharedConnectorConvertor(_design, pair, fg);
                        List<AbstractAction> connectorActions = connectorC.Convert();
                        if (connectorActions == null)
                            return;

                        actionInfo.Actions.AddRange(connectorActions);
                        break;
                    case EntityType.Wire:
                        SharedWireConvertor wiretor = new SharedWireConvertor(_design, pair, fg, "");
                        List<AbstractAction> wiretorActions = wiretor.Convert();
                        if (wiretorActions == null)
                            return;

                        // An IsParent wire adds no actions; continue moves on to the next figure.
                        if (wiretor.IsParent)
                        {
                            multiselected = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MultiSelectedToSharedConvert);
                            continue;
                        }

                        actionInfo.Actions.AddRange(wiretorActions);
                        break;
                    case EntityType.Multicore:
                        SharedMulticoreConvertor multiSrc = new SharedMulticoreConvertor(_design, pair, fg);
                        List<AbstractAction> multiSrcActions = multiSrc.Convert();
                        if (multiSrcActions == null)
                            return;

                        actionInfo.Actions.AddRange(multiSrcActions);
                        break;
                }
            }

            // 다중 선택된 라인이 있으면 변환하지 않고 메시지 출력
            if (!string.IsNullOrEmpty(multiselected))
            {
                // With a multi-selected wire present, only the message is output and no collected
                // action is executed.
                _design.App.AppendOutputTxt(multiselected);
            }
            else
            {

                // inject share model
                actionInfo.Actions.Add(new ShareModelAction(_design, pair, 1));

                if (actionInfo.Actions.Count == 0)
                    return;

                // create tree action
                UpdateRequireTreeAction urt = new UpdateRequireTreeAction(_design, false, true, false);
                // The require-tree action is placed after the convertor and share model actions,
                // and this same instance is later handed to UpdateTreeAction.
                actionInfo.Actions.Add(urt);

                // create multi action with converting action
                // (NOT) NO NEED TO ADD UNDO OPERATION : NOT MULTI SHARED CONVERT ALL
                actionInfo.ExcuteActions();

                // update tree
                UpdateTreeAction ut = new UpdateTreeAction(_design, urt);
                ut.Execute();

                // draw
                _design.Presentor.View.RenderAll(true);
            }
        }

        #endregion

        /// <summary>
        /// Walks the whole undoable history and collects, from MultiActions only, the ids of
        /// created schematic connectors and the EntityIds of created entity connectivities.
        /// </summary>
        private void DiagramSaverWhenShared(List<IFigure> figures)
        {
            ActionManager actionManager = _design.ActionManager;
            List<IAction> actions = new List<IAction>(_design.ActionManager.EnumUndoableActions());
            Dictionary<string, int> newIdDic = new Dictionary<string, int>();
            Dictionary<string, int> newIdEntConDic = new Dictionary<string, int>();

            foreach (IAction action in actions)
            {
                MultiAction ma = action as MultiAction;
                if (ma == null)
                    continue;

                foreach (IAction sub in ma)
                {
                    CreateEntityAction ca = sub as CreateEntityAction;
                    if (ca == null)
                        continue;

                    // new id is creation scheme connector entity
                    SchmConn schm = ca.Entity as SchmConn;
                    if (schm != null)
                    {
                        if (!newIdDic.ContainsKey(schm.Id))
                            newIdDic.Add(schm.Id, 0);
                    }

                    // new id is oriSchm.entityId that isnot have figure
                    EntityConn entCnv = ca.Entity as EntityConn;
                    if (entCnv != null)
                    {
                        if (!newIdEntConDic.ContainsKey(entCnv.EntityId))
                            newIdEntConDic.Add(entCnv.EntityId, 0);
                    }
                }
            }

            // exclude old id correspond to figure
            foreach (IFigure f in figures)
            {
                // A single figure whose UniqueName is not a created schematic connector id forces
                // one save of this design and skips the registration. Example: if W1 was created
                // anew but W2 was not, W2 triggers the save.
                if (newIdDic.ContainsKey(f.UniqueName))
                    continue;

                _design.App.SaveDiagramsEnforceably(new List<string> { _design.Id }, true);

                return;
            }


            // Reached only when every figure matched a created id. Empty keys and keys that are
            // already present are skipped, so Add never meets a duplicate.
            foreach (KeyValuePair<string, int> pair in newIdEntConDic)
            {
                if (string.IsNullOrEmpty(pair.Key))
                    continue;

                if (_design.FirstCreationThenConvertSharedIds.ContainsKey(pair.Key))
                    continue;

                _design.FirstCreationThenConvertSharedIds.Add(pair.Key, 0);
            }
        }
    }
}
