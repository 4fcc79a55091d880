/*
 * Answers questions about shared connectivity between entities of a project. The constructor
 * builds a map from parent id to child entity packs once. It takes each ShareConn in scm that has
 * a parent and a non-empty usage, looks it up in sem by its own id, and keeps the result only if
 * its type is one of the enabled types. Later changes to either manager are not reflected in the
 * map.
 */
using System;
using System.Collections.Generic;

using NLog;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Document;

namespace ProjectSystem
{
    class ShareObjFinder
    {
        readonly IProject _project;
        readonly EntityManager _scm;
        readonly EntityManager _sem;

        Dictionary<string, List<EntityPack>> _childEntitiesPerParent;

        /// <summary>
        /// Used as a set of entity type codes; only the keys are checked.
        /// </summary>
        readonly Dictionary<int, int> _parentSpecifyEnableTypes;

        public ShareObjFinder(IProject project, EntityManager scm, EntityManager sem)
        {
            _project = project;
            _scm = scm;
            _sem = sem;

            _parentSpecifyEnableTypes = new Dictionary<int, int>();
            _parentSpecifyEnableTypes.Add(5003, 0);
            _parentSpecifyEnableTypes.Add(1000, 0);            

            _childEntitiesPerParent = ChildEntitiesPerParent(scm, sem);
        }

        public bool IsWireMulticoreMember(EntityPack wire)
        {
            var sc = _scm.Find<ShareConn>(wire.Id);
            // A wire counts as a multicore member when scm holds a ShareConn with its id that has
            // a parent.
            if (sc != null && sc.ExistParent) return true;

            return false;
        }

        public List<EntityPack> ChildEntities(EntityPack ce)
        {
            if (_childEntitiesPerParent.ContainsKey(ce.Id))
                return _childEntitiesPerParent[ce.Id];

            // Unknown parents get a new empty list; known parents get the stored list itself, so
            // changes to it alter the map.
            return new List<EntityPack>();
        }


        #region private methods
        Dictionary<string, List<EntityPack>> ChildEntitiesPerParent(EntityManager scm, EntityManager sem)
        {
            Dictionary<string, List<EntityPack>> dict = new Dictionary<string, List<EntityPack>>();

            foreach(var raw in scm.Entities.Values)
            {
                ShareConn sc = raw as ShareConn;
                if (sc == null) continue;

                if (sc.ExistParent && !sc.EmptyUsage)
                {                    
                    string parentId = sc.ParentId;

                    // The parent's entry is created before the child is checked, so a parent whose
                    // children are all filtered out still maps to an empty list.
                    if (!dict.ContainsKey(parentId)) dict.Add(parentId, new List<EntityPack>());

                    var childCe = sem.Find<EntityPack>(sc.Id);
                    if(childCe != null)
                    {
                        if(!_parentSpecifyEnableTypes.ContainsKey(childCe.Type))
                        {
                            continue;
                        }
                        dict[parentId].Add(childCe);
                    }
                }                    
            }

            return dict;
        }

        void LogMissingSharedConn(EntityPack sce, EntityType ct)
        {
            // Writes an error line, then a traced report with the entity's id, its name and the
            // given type, through the app's logger.
            var logger = _project.App.Logger;
            logger.Error("missing shared connectivity object!");
            logger.Trace("-------------[start report]-------------");
            logger.Trace("id : {0}, name : {1}, type : {2}", sce.Id, sce.Name, ct.ToString());
            logger.Trace("-------------[end report]-------------");
        }
        #endregion
    }
}
