/*
 * Converts the selected figures, or the figure under the cursor when nothing is selected, into
 * shared entities. Run copies the selection into _selFigures, which FilteredFigures reads and
 * trims. FilteredFigures keeps one representative figure for each parent connectivity that is not
 * already Internal or External. ConvertToShared collects convertor actions for each figure type
 * against one shared connection manager and executes them as a single batch.
 * DiagramSaverWhenShared then scans the undo history to decide whether to force-save the diagram
 * or to record the new parent entity ids on the design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
using ZenbeNex;
using System.ComponentModel;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignCommands.DrawingCommand;
using CircuitDesignCommands.DrawingCommand.Shared;
using CircuitDesignCommands.DrawingCommand.Unshared;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CompositeAction;
using Lemonade.Mathmatics;
using CircuitDesignCommands.DrawingCommand.Paste;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Create.UnShare;

namespace CircuitDesignCommands.SharedCommand
{
    public class SharedConvertorCmd : CircuitCommand
    {
        /// <summary>
        /// Selection snapshot keyed by figure name. IsMultiSelectedInlinePair removes entries from
        /// it, so during filtering it can differ from the live selection.
        /// </summary>
        private Dictionary<string, IFigure> _selFigures;

        public SharedConvertorCmd(ICircuitDesign design) : base(design)
        {
            _selFigures = new Dictionary<string, IFigure>();
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            List<IFigure> figures = new List<IFigure>(this._design.Presentor.SelectionService.SelectionFigures.Values);
            // Copied before filtering because OrganizeFigures receives this snapshot and the
            // inline-pair check both looks up and removes keys in it.
            DictionaryUtil.Copy(_design.Presentor.SelectionService.SelectionFigures, _selFigures);

            // The collision figure is used only as a fallback when nothing is selected; any
            // selection takes precedence over it.
            IFigure cur = _design.Presentor.SelectionService.CollisionFigure;
            if (cur != null && figures.Count == 0)
                figures.Add(cur);

            var filteredFigures = FilteredFigures(figures);

            if (filteredFigures.Count == 0)
                return false;

            ConvertToShared(filteredFigures);

            DiagramSaverWhenShared(filteredFigures);

            return true;
        }

        private List<IFigure> FilteredFigures(IEnumerable<IFigure> figures)
        {
            // Every EntityType except Diagram, PageLink and Connection is allowed. The dictionary
            // is used only for its keys, as a set of allowed types.
            Array types = Enum.GetValues(typeof(EntityType));
            Dictionary<EntityType, int> entityTypes = new Dictionary<EntityType, int>();
            Dictionary<string, int> parentIds = new Dictionary<string, int>();
            Dictionary<string, IFigure> parentDesigns = new Dictionary<string, IFigure>();

            foreach (var entityType in types)
            {
                EntityType type = (EntityType)entityType;
                if (type == EntityType.Diagram || type == EntityType.PageLink || type == EntityType.Connection)
                    continue;

                if (!entityTypes.ContainsKey(type))
                    entityTypes.Add(type, 0);
            }

            // The list returned by OrganizeFigures, not the input, is iterated, so the
            // allowed-type check is repeated for each figure it returns.
            List<IFigure> fs = CircuitFindHelper.OrganizeFigures(_design, entityTypes, _selFigures, figures);
            foreach (IFigure fig in fs)
            {
                EntityType type = (EntityType)fig.Category;
                if (!entityTypes.ContainsKey(type))
                    continue;

                SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(fig.UniqueName);
                if (schm == null)
                    continue;

                // When this inline symbol's matched partner is also selected, this symbol is
                // skipped so the pair is converted only once.
                if (IsMultiSelectedInlinePair(schm))
                    continue;

                // Groups figures by the connectivity that gets shared: a wire maps to its
                // ParentId, a multicore to its first match id, and anything else to its own id.
                // Example: two selected wires with the same ParentId produce only one entry in
                // parentDesigns.
                string parentId = string.Empty;
                switch (type)
                {
                    case EntityType.Wire:
                        parentId = (schm as Connectivity).ParentId;
                        break;
                    case EntityType.Multicore:
                        parentId = new List<string>((schm as Connectivity).MatchIds.Keys)[0];
                        break;
                    default:
                        parentId = (schm as Connectivity).Id;
                        break;
                }

                if (parentIds.ContainsKey(parentId))
                    continue;

                EntityConn parentConnvty = CircuitDesignPackage.FindQueries.EntCvtyBySchmId(_design, parentId);
                if (parentConnvty == null)
                    continue;

                // Parents that are already Internal or External are remembered in parentIds, so
                // later figures with the same parent are skipped before another lookup is made.
                if (parentConnvty.EntityChar == EntityCharacter.Internal || parentConnvty.EntityChar == EntityCharacter.External)
                {
                    parentIds.Add(parentId, 0);
                    continue;
                }

                // The first figure found for a parent represents it; later figures belonging to
                // that parent are ignored.
                if (parentDesigns.ContainsKey(parentId))
                    continue;

                parentDesigns.Add(parentId, fig);
            }

            List<IFigure> resultFigures = new List<IFigure>();
            resultFigures.AddRange(parentDesigns.Values);

            return resultFigures;
        }

        private bool IsMultiSelectedInlinePair(SchmConn schm)
        {
            // Applies only to inline symbols that have a match. If the first match's id is in the
            // snapshot, this symbol's own id is removed from it and true is returned. A partner
            // whose first match is this symbol then no longer finds it and is not skipped as well.
            if (schm.Inline && schm.Type == (int)EntityType.Symbol)
            {
                if (schm.ExistMatchs)
                {
                    string key = schm.MatchIds.First().Key;
                    if (_selFigures.ContainsKey(key))
                    {
                        _selFigures.Remove(schm.Id);
                        return true;
                    }
                }
            }
            return false;
        }

        private void ConvertToShared(List<IFigure> figures)
        {
            if (figures == null)
                return;

            if (figures.Count == 0)
                return;

            // All convertors share the manager and entity list from UptShareConnMgr. Their actions
            // are gathered in actionInfo and executed together after the loop.
            UpdateActionInfo actionInfo = new UpdateActionInfo(_design);
            Pair<EntityManager, List<EntityPack>> result = ManagerFactory.UptShareConnMgr(_design);
            string errorCreate = string.Empty;
            foreach (IFigure fig in figures)
            {
                switch ((EntityType)fig.Category)
                {
                    case EntityType.Device:
                        SharedDeviceConvertor deviceConvertor = new SharedDeviceConvertor(_design, result, fig);
                        var capAs = deviceConvertor.Convert();
                        // A null result from any convertor ends the whole conversion before
                        // anything runs, including actions already gathered for earlier figures.
                        if (capAs == null)
                            return;
                        actionInfo.Actions.AddRange(capAs);
                        break;
                    case EntityType.Connector:
                        SharedConnectorConvertor connectorConvertor = new SharedConnectorConvertor(_design, result, fig);
                        var connAs = connectorConvertor.Convert();
                        if (connAs == null)
                            return;
                        actionInfo.Actions.AddRange(connAs);
                        break;
                    case EntityType.Wire:
                        SharedWireConvertor wireConvertor = new SharedWireConvertor(_design, result, fig, "");
                        var wireAs = wireConvertor.Convert();
                        if (wireAs == null)
                            return;
                        // When the wire convertor reports IsParent, that wire's actions are not
                        // added and a localized message is kept for after the loop.
                        if (wireConvertor.IsParent)
                        {
                            errorCreate = LocalizerUtil.GetMenuLocalizer().GetCaption( MenuStrings.MENU_CIRCUIT_DOWNLOW_PARENTFIRST);
                            continue;
                        }
                        actionInfo.Actions.AddRange(wireAs);
                        break;
                    case EntityType.Multicore:
                        SharedMulticoreConvertor multicoreConvertor = new SharedMulticoreConvertor(_design, result, fig);
                        var muticoreAs = multicoreConvertor.Convert();
                        if (muticoreAs == null)
                            return;
                        actionInfo.Actions.AddRange(muticoreAs);
                        // Here continue and break behave the same, because nothing follows the
                        // switch inside the loop.
                        continue;
                    default:
                        continue;
                }
            }

            // If any wire was flagged as a parent, none of the gathered actions run; only the
            // message is written to the output pane.
            if(!string.IsNullOrEmpty(errorCreate))
            {
                _design.App.AppendOutputTxt(errorCreate);
                return;
            }

            // ShareModelAction is appended after the convertor actions, with the tree-requirement
            // update appended after it, and the whole list is executed in one call.
            actionInfo.Actions.Add(new ShareModelAction(_design, result, 1));
            if (actionInfo.Actions.Count == 0)
                return;

            UpdateRequireTreeAction updaterequire = new UpdateRequireTreeAction(_design, false, true, false);
            actionInfo.Actions.Add(updaterequire);
            actionInfo.ExcuteActions();

            // The tree update is built from the same UpdateRequireTreeAction instance and runs
            // after the batch; the view is redrawn last.
            UpdateTreeAction updatetre = new UpdateTreeAction(_design, updaterequire);
            updatetre.Execute();
            _design.Presentor.View.RenderAll(true);
        }

        private void DiagramSaverWhenShared(List<IFigure> figures)
        {
            ActionManager actionManager = _design.ActionManager;
            // Scans each undoable action that is a MultiAction. From every CreateEntityAction
            // inside it, it collects the ids of created SchmConn entities and the EntityId of
            // created EntityConn records, each only once.
            List<IAction> compositedActions = new List<IAction>(_design.ActionManager.EnumUndoableActions());
            Dictionary<string, int> wireParentIds = new Dictionary<string, int>();
            Dictionary<string, int> parentEntityIds = new Dictionary<string, int>();
            foreach (IAction action in compositedActions)
            {
                MultiAction multi = action as MultiAction;
                if (multi == null)
                    continue;
                
                foreach (IAction subaction in multi)
                {
                    CreateEntityAction c = subaction as CreateEntityAction;
                    if (c == null)
                        continue;
                    SchmConn w = c.Entity as SchmConn;
                    if (w != null)
                    {
                        if (!wireParentIds.ContainsKey(w.Id))
                            wireParentIds.Add(w.Id, 0);
                    }
                    EntityConn connvty = c.Entity as EntityConn;
                    if (connvty != null)
                    {
                        if (!parentEntityIds.ContainsKey(connvty.EntityId))
                            parentEntityIds.Add(connvty.EntityId, 0);
                    }
                }
            }

            // If any converted figure's name is missing from the created SchmConn ids, the
            // design's diagrams are force-saved and the method returns without recording parent
            // ids. Example: with figures A and B and only A among the created ids, B triggers the
            // save.
            foreach (IFigure fig in figures)
            {
                if (wireParentIds.ContainsKey(fig.UniqueName))
                    continue;
                this._design.App.SaveDiagramsEnforceably(new List<string>() { _design.Id }, true);
                return;
            }

            // Otherwise each non-empty collected entity id is added once to the design's
            // FirstCreationThenConvertSharedIds.
            foreach (var parentEntityId in parentEntityIds)
            {
                if (string.IsNullOrEmpty(parentEntityId.Key))
                    continue;

                if (_design.FirstCreationThenConvertSharedIds.ContainsKey(parentEntityId.Key))
                    continue;

                _design.FirstCreationThenConvertSharedIds.Add(parentEntityId.Key, 0);
            }
        }
    }
}
