/*
 * Converts selected shared figures back to unshared ones. Run copies the selection and falls back
 * to the collision figure when nothing is selected. FilteredFigures groups usable figures by the
 * entity id of their Internal connectivity, rejecting mixed types and, for types other than wire,
 * more than one figure. ConvertToUnShare runs a type-specific convertor for each group against a
 * memory-backed CacheProjectManager, merges the results into one EntityOperationInfo and executes
 * it through CircuitComponentCreation. It then writes the cache's creation manager and database
 * back to the project and empties the design's batch-pool queues of forced saves and undo clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class UnSharedConvertorCmd : CircuitCommand
    {
        /// <summary>
        /// Selection snapshot keyed by figure name and read by IsMultiSelectedInlinePair. Entries
        /// are never removed, so when two inline symbols each have the other as first match and
        /// both are selected, both are skipped.
        /// </summary>
        private Dictionary<string, IFigure> _selFigures;

        public UnSharedConvertorCmd(ICircuitDesign design) : base(design)
        {
            _selFigures = new Dictionary<string, IFigure>();
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            List<IFigure> figures = new List<IFigure>(this._design.Presentor.SelectionService.SelectionFigures.Values);
            DictionaryUtil.Copy(_design.Presentor.SelectionService.SelectionFigures, _selFigures);

            IFigure cur = _design.Presentor.SelectionService.CollisionFigure;
            if (cur != null && figures.Count == 0)
                figures.Add(cur);

            // A null result means the selection broke the type or count rules, and it is treated
            // like an empty result.
            var filters = FilteredFigures(figures);
            if (filters == null)
                return false;

            if (filters.Count == 0)
                return false;

            ConvertToUnShare(filters);

            return true;
        }

        private Dictionary<string, List<IFigure>> FilteredFigures(IEnumerable<IFigure> figures)
        {
            Array types = Enum.GetValues(typeof(EntityType));
            // Holds the same allowed types as in the shared conversion: every EntityType except
            // Diagram, PageLink and Connection, with only the keys used.
            Dictionary<EntityType, int> entityTypes = new Dictionary<EntityType, int>();
            Dictionary<string, List<IFigure>> parentDesigns = new Dictionary<string, List<IFigure>>();
            Dictionary<string, string> multicoreParentEntityIds = new Dictionary<string, string>();

            foreach (var entityType in types)
            {
                EntityType type = (EntityType)entityType;
                if (type == EntityType.Diagram || type == EntityType.PageLink || type == EntityType.Connection)
                    continue;

                if (!entityTypes.ContainsKey(type))
                    entityTypes.Add(type, 0);
            }

            List<IFigure> fs = CircuitFindHelper.OrganizeFigures(_design, entityTypes, _selFigures, figures);
            // Records the type of each figure that opened a new group; the checks after the loop
            // require exactly one such type.
            Dictionary<EntityType, int> selTypes = new Dictionary<EntityType, int>();
            foreach (IFigure fig in fs)
            {
                EntityType type = (EntityType)fig.Category;
                if (!entityTypes.ContainsKey(type))
                    continue;

                //工作图元在连接表中找到工作对象
                SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(fig.UniqueName);
                if (schm == null)
                    continue;

                if (IsMultiSelectedInlinePair(schm))
                    continue;

                string parentId = string.Empty;
                switch (type)
                {
                    case EntityType.Wire:
                        //查询多导体所在的父ID
                        //多匹配中的父工作图元ID(子对象中都保留多匹配对象),线的匹配只有一个匹配对象
                        parentId = schm.ParentId;

                        // Wires are grouped by their parent connectivity, and wires whose parent
                        // has a parent of its own are skipped.
                        schm = FindQueries.Schm(_design, parentId);

                        //查询多导体所在匹配中的第一个父ID
                        if (schm.ExistParent)
                            continue;

                        break;
                    case EntityType.Multicore:
                        //多匹配中的父工作图元ID(子对象中都保留多匹配对象),线的匹配只有一个匹配对象
                        parentId = new List<string>((schm as Connectivity).MatchIds.Keys)[0];

                        // A multicore resolves to its first match and then to that match's entity.
                        // Each entity is accepted only once, so several cores of one multicore
                        // give a single group.
                        schm = FindQueries.Schm(_design, parentId);

                        //根据查询父图元
                        EntityPack multicorePack = FindQueries.EntityBySchmId<EntityPack>(_design, schm.Id, (EntityType)schm.Type);
                        if (multicoreParentEntityIds.ContainsKey(multicorePack.Id))
                            continue;

                        multicoreParentEntityIds.Add(multicorePack.Id, multicorePack.Id);
                        break;
                    default:
                        parentId = (schm as Connectivity).Id;
                        break;
                }

                EntityConn connvty = FindQueries.Cvty(_design, schm);
                if (connvty == null)
                    continue;

                // Only connectivity with Internal character qualifies. The group key is its
                // EntityId, so figures that share an entity end up in one list.
                if (connvty.EntityChar != EntityCharacter.Internal)
                    continue;

                if (!parentDesigns.ContainsKey(connvty.EntityId))
                {
                    parentDesigns.Add(connvty.EntityId, new List<IFigure>() { fig });
                    if (!selTypes.ContainsKey(type))
                        selTypes.Add(type, 0);
                }
                else
                    parentDesigns[connvty.EntityId].Add(fig);
            }

            // Example: a device and a wire that each open a group give two types, and the result
            // is null. A non-wire selection must also come down to one entity holding one figure,
            // while wires may span several groups.
            if (selTypes.Count != 1)
                return null;

            if(!selTypes.First().Key.Equals(EntityType.Wire))
            {
                //元件,连接器,埠口,非线类型
                if (parentDesigns.Count != 1)
                    return null;

                if (parentDesigns.First().Value.Count > 1)
                    return null;
            }

            return parentDesigns;
        }

        private bool IsMultiSelectedInlinePair(SchmConn schm)
        {
            if (schm.Inline && schm.Type == (int)EntityType.Symbol)
            {
                if (schm.ExistMatchs)
                {
                    string key = schm.MatchIds.First().Key;
                    if (_selFigures.ContainsKey(key))
                        return true;
                }
            }
            return false;
        }

        private void ConvertToUnShare(Dictionary<string, List<IFigure>> figureMap)
        {
            if (figureMap == null)
                return;
            if (figureMap.Count == 0)
                return;

            //启动一个批量创建的管理对象
            CacheProjectManager pm = CacheProjectManager.FromMemory(_design.Project);
            pm.ObjectCreationMgr = _design.Project.ObjectCreationMgrFromDB;

            //封装来自不同设计的图元创建命令
            EntityOperationInfo info = new EntityOperationInfo();

            int convert = 0;
            // Groups whose UnShare returns null are left out. convert counts the others, and the
            // creation and redraw run only when at least one group succeeded.
            foreach (var entityId in figureMap)
            {
                EntityOperationInfo unshareInfo = UnShare(entityId.Value, pm);
                if (unshareInfo != null)
                {
                    info.Merge(unshareInfo);
                    convert++;
                }
            }

            if (convert > 0)
            {
                CircuitComponentCreation create = new CircuitComponentCreation(_design, info);
                create.Execute();
                _design.Presentor.View.RenderAll(true);
            }

            // The creation manager and database are written back whether or not anything was
            // converted, so state set on the cache reaches the project either way.
            if (pm.ObjectCreationMgr != null)
                _design.Project.UpdateCreationManager(pm.ObjectCreationMgr);
            if (pm.ProjectDB != null)
                _design.Project.UpdateProjectDB(pm.ProjectDB);

            DiagramSaverWhenShared();
        }

        //条件1.只能从元件开始
        //条件2.只能每个设计只选中一个元件,第一个元件(链表中)为工作对象,其他元件(父对象)为判断对象
        private EntityOperationInfo UnShare(List<IFigure> fs, CacheProjectManager cpm)
        {
            // Only the first figure of a group picks the convertor, except for wires, where the
            // parent schematic id of every figure in the group is passed together.
            if (fs.Count == 0)
                return null;
            IFigure fig = fs[0];
            switch ((EntityType)fig.Category)
            {
                case EntityType.Device:
                    UnSharePinOwnerConvertor<DeviceEntity> deviceConvertor = new UnSharePinOwnerConvertor<DeviceEntity>(_design, cpm, fig.UniqueName);
                    return deviceConvertor.UnShare();
                case EntityType.Connector:
                case EntityType.InlineConnector:
                case EntityType.Symbol:
                    //普通连接器
                    SchmConn schm = FindQueries.Schm(_design, fig);
                    // Connectors flagged Inline use the inline convertor. All other Connector,
                    // InlineConnector and Symbol figures use the pin-owner convertor for
                    // ConnectorEntity.
                    if (schm.Inline)
                    {
                        UnShareInlineConnectorConvertor<ConnectorEntity> inlineConnectorConvertor = new UnShareInlineConnectorConvertor<ConnectorEntity>(_design, cpm, fig.UniqueName);
                        return inlineConnectorConvertor.UnShare();
                    }

                    UnSharePinOwnerConvertor<ConnectorEntity> connectorConvertor = new UnSharePinOwnerConvertor<ConnectorEntity>(_design, cpm, fig.UniqueName);
                    return connectorConvertor.UnShare();
                case EntityType.Wire:
                    List<string> wireIds = new List<string>();
                    foreach (IFigure f in fs)
                    {
                        wireIds.Add(FindQueries.ParentSchmId(_design, f.UniqueName));
                    }
                    Dictionary<string, EntityConn> single = new Dictionary<string, EntityConn>();
                    UnShareWireConvertor wireConvertor = new UnShareWireConvertor(_design, cpm, wireIds, single);
                    return wireConvertor.UnShare();
                case EntityType.Multicore:
                    // A multicore is unshared using the schematic id of one of its matches
                    // together with its own unique name.
                    string parentSchmId = FindQueries.OneMatchSchmId(_design, fig.UniqueName);
                    UnShareMulticoreConvertor multicorn = new UnShareMulticoreConvertor(_design, cpm, parentSchmId, fig.UniqueName);
                    return multicorn.UnShare();
            }
            return null;
        }

        protected void DiagramSaverWhenShared()
        {
            // Design ids queued in the batch pool are force-saved or have their undo history
            // cleared. Both queues are then emptied so that later commands start with empty
            // queues.
            if (_design.BatchActionPool.EnforceSaveDesignIds.Count != 0)
                _design.App.SaveDiagramsEnforceably(_design.BatchActionPool.EnforceSaveDesignIds.Keys, true);

            if (_design.BatchActionPool.CanNotUndoDesignIds.Count != 0)
                _design.App.ClearUndoHistory(_design.BatchActionPool.CanNotUndoDesignIds.Keys);

            _design.BatchActionPool.EnforceSaveDesignIds.Clear();
            _design.BatchActionPool.CanNotUndoDesignIds.Clear();
        }
    }
}
