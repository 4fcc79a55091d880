/*
 * Wraps a one-time call to the project's AddNames as an undoable action. The constructor
 * normalizes the entity list and precomputes which power markers have matches. ExecuteCore then
 * passes both to the project along with the design id. The result is kept for the caller through
 * Success, and undo leaves the project as it is.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class AddNamesAction : AbstractAction
    {
        private readonly IProject _project;
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Entities passed to the project; the ICircuitEntity constructor converts its list into
        /// this form with the Convert extension.
        /// </summary>
        private List<EntityPack> _entities;
        private readonly Dictionary<string, EntityConn> _entityIdToCvtyMap;
        /// <summary>
        /// Maps entity id to 0 for each power marker whose connectivity entry reports matches;
        /// built once, at construction.
        /// </summary>
        private Dictionary<string, int> _inlineMap;
        /// <summary>
        /// Starts at -1 so the first ExecuteCore raises it to 0 and calls AddNames; each later
        /// Execute, such as a redo, only raises the count.
        /// </summary>
        private int _actionCount;
        private bool _success = false;

        public AddNamesAction(ICircuitDesign design, List<ICircuitEntity> entities, 
            Dictionary<string, EntityConn> entityIdToCvtyMap)
        {
            _design = design;
            _project = design.Project;
            _entities = entities.Convert<EntityPack, ICircuitEntity>();
            _entityIdToCvtyMap = entityIdToCvtyMap;
            _inlineMap = InlineMap(_entities, entityIdToCvtyMap);
            _actionCount = -1;
        }

        public AddNamesAction(ICircuitDesign design, List<EntityPack> entities,
            Dictionary<string, EntityConn> entityIdToCvtyMap)
        {
            _design = design;
            _project = design.Project;
            _entities = entities;
            _entityIdToCvtyMap = entityIdToCvtyMap;
            _inlineMap = InlineMap(entities, entityIdToCvtyMap);
            _actionCount = -1;
        }

        protected override void ExecuteCore()
        {
            _actionCount++;
            if (_actionCount == 0) // 필요한 경우에만 동작하게 해야 한다 
            {
                _success = _project.AddNames(_design.Id, _entities, _inlineMap);
            }
        }

        protected override void UnExecuteCore()
        {
        }
        /// <summary>
        /// Keeps pin containers whose SubType is POWER_MARKER and whose connectivity entry has
        /// ExistMatchs set. Each such id must be a key of entityIdToCvtyMap, and the same id
        /// appearing twice in the list makes Add throw.
        /// </summary>
        protected Dictionary<string, int> InlineMap(List<EntityPack> entities, Dictionary<string, EntityConn> entityIdToCvtyMap)
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();
            foreach (EntityPack entity in entities)
            {
                IPinContainer blk = entity as IPinContainer;
                if (blk as IPinContainer == null)
                { continue; }
                EntityType subType = (EntityType)blk.SubType;
                if (subType == EntityType.POWER_MARKER)
                {
                    var cvty = entityIdToCvtyMap[entity.Id];
                    if (cvty.ExistMatchs )
                        ret.Add(entity.Id, 0);
                }
            }
            return ret;
        }

        /// <summary>
        /// False until the first ExecuteCore, then whatever AddNames returned.
        /// </summary>
        public bool Success
        {
            get { return _success; }
        }
    }
}
