/*
 * Moves circuit entities between a design's own entity manager and the project's shared model
 * manager, and adjusts each entity's per-design usage count on its ShareConn in the shared
 * connectivity manager. Share and UnShare walk the same list of entities, each paired with a share
 * count. Both call UpdateShareConn, which finds, reuses or creates the ShareConn and switches its
 * conductor usage items between a first-seen copy and an update record. Dictionaries kept across
 * calls remember which entities came from the document manager, the first-seen originals, and the
 * ShareConn and pin manager that UnShare took out, so a later Share can put them back.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Form;
using Lemonade;
using ZenbeNex;
// using Lemonade.Utility.OS; (no file declares this namespace)
// using Lemonade.Utility.Tasking; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Action
{
    public class ShareModelByCountAction
    {
        private ICircuitDesign _design;
        private List<Pair<EntityPack, int>> _entities;
        /// <summary>
        /// Per entity id, set to true once Share has found the entity in the document's entity
        /// manager. UnShare only moves an entity back, drops its pin manager and clears its shared
        /// records when this is true.
        /// </summary>
        private Dictionary<string, bool> _sharedFromNormalMap;
        /// <summary>
        /// Optional source of update records for usage items. Share sets it to null at the end, so
        /// later calls fall back to the recorded pairs and the stashed connections.
        /// </summary>
        private EntityManager _uptShareConnMgr;

        /// <summary>
        /// Per id, a copy of the ShareConn as first seen (first item) and the update record found
        /// at that time (second item). Each id is written once and never replaced.
        /// </summary>
        private Dictionary<string, Pair<ShareConn, ShareConn>> _orgAndUptShareConns;
        /// <summary>
        /// ShareConns and pin managers set aside by UnShare when the last usage goes. They are
        /// reused when the same id is shared again.
        /// </summary>
        private Dictionary<string, ShareConn> _rmvShareConns;
        private Dictionary<string, PinManager> _rmvPinMgrs;

        public ShareModelByCountAction(ICircuitDesign design, EntityManager uptShareConnMgr, Pair<EntityPack, int> entity)
            : this(design, uptShareConnMgr, new List<Pair<EntityPack, int>>() { entity })
        { }

        public ShareModelByCountAction(ICircuitDesign design, EntityManager uptShareConnMgr, List<Pair<EntityPack, int>> entities)
        {
            _design = design;
            _entities = entities;
            _uptShareConnMgr = uptShareConnMgr;      
            _sharedFromNormalMap = BuildSharedToNormalFlags(entities);

            _orgAndUptShareConns = new Dictionary<string, Pair<ShareConn, ShareConn>>();
            _rmvShareConns = new Dictionary<string, ShareConn>();
            _rmvPinMgrs = new Dictionary<string, PinManager>();
        }

        public void Share(bool doAction)
        {
            EntityManager mgr = _design.CDocument.EntityMgr;
            EntityManager scm = _design.Project.ShareConnMgrFromMemory;
            EntityManager sm = _design.Project.ShareEntityMgrFromMemory;
            foreach (var entry in _entities)
            {
                EntityPack entity = entry.FirstItem;
                int shareCount = entry.SecondItem;

                // Every id in the list has a key, because the constructor seeds the map from the
                // same entities.
                bool isSharedModel = _sharedFromNormalMap[entity.Id];
                if (!isSharedModel) // normal to shared model
                {
                    // An entity still held by the design's own manager counts as coming from
                    // normal models, and the flag stays true for later UnShare calls.
                    if (mgr.Contains(entity.Id))
                    {
                        _sharedFromNormalMap[entity.Id] = true;
                        isSharedModel = true;
                    }
                }

                if (isSharedModel) // move from normal to shared model manager
                {
                    mgr.Rmv(entity.Id);
                    if (!sm.Contains(entity.Id))
                        sm.Add(entity);

                    // pin manager
                    IPinContainer pc = entity as IPinContainer;
                    if (pc != null)
                    {
                        PinManager pinMgr = _design.Project.FindPinManager(entity.Id, true); // 寫回此資料
						// Without a pin manager only the pin step is skipped for this entity.
						if (pinMgr != null)
						{
                        // A pin manager stored by an earlier UnShare takes precedence, so sharing
                        // again restores the pin data from before removal. Otherwise the found
                        // manager gets the entity's current pin count.
                        if (_rmvPinMgrs.ContainsKey(entity.Id)) // orinigal pin manager info
                        {
                            pinMgr = _rmvPinMgrs[entity.Id];
                        }
                        else
                        {
                            pinMgr.NumOfPinCreated = pc.NumOfPinCreated;
                        }
                        _design.Project.UpdatePinManagers(new List<PinManager>() { pinMgr });
						}
                    }
                }

                // shared connectivity
                UpdateShareConn(entity.Id, shareCount, scm, true, doAction);

                if (!sm.Contains(entity.Id))
                    sm.Add(entity);
            }

            // The update records found so far stay in _orgAndUptShareConns. Clearing the manager
            // only stops it being searched for ids seen later, or for ShareConns that have left
            // scm.
            _uptShareConnMgr = null;
        }

        public void UnShare(bool doAction)
        {
            EntityManager mgr = _design.CDocument.EntityMgr;
            EntityManager scm = _design.Project.ShareConnMgrFromMemory;
            EntityManager sm = _design.Project.ShareEntityMgrFromMemory;
            foreach (var entry in _entities)
            {
                EntityPack entity = entry.FirstItem;
                int shareCount = entry.SecondItem;

                // The ShareConn is fetched before UpdateShareConn, which then works on this same
                // object, so the EmptyUsage check afterwards sees the new count. Entities without
                // a shared connection are logged and skipped.
                ShareConn conn = scm.Find<ShareConn>(entity.Id);
                if (conn == null)
                {
                    _design.App.AppendDbgTxt("In UnShare() Shared Connectivity not exist!");
                    _design.App.AppendDbgTxt(entity.ToString());
                    continue;
                }

                UpdateShareConn(entity.Id, shareCount, scm, false, doAction);

                // remove last one
                if (conn.EmptyUsage)
                {
                    bool isFromNormalM = _sharedFromNormalMap[entity.Id];

                    // remove in shared model manager 
                    if (isFromNormalM)
                    {
                        if (!mgr.Contains(entity.Id))
                            mgr.Add(entity);

                        // pin manager
                        IPinContainer pc = entity as IPinContainer;
                        if (pc != null)
                        {
                            PinManager pinMgr = _design.Project.FindPinManager(entity.Id, true);
                            if (pinMgr != null)
                            {
                                // The pin manager is kept for a later Share to write back. The
                                // project's copy is removed even when none was found.
                                if (_rmvPinMgrs.ContainsKey(entity.Id))
                                    _rmvPinMgrs[entity.Id] = pinMgr;
                                else
                                    _rmvPinMgrs.Add(entity.Id, pinMgr);
                            }
                            _design.Project.RmvPinManager(entity.Id);
                        }

                        sm.Rmv(entity.Id);
                        scm.Rmv(entity.Id);
                    }
                }
            }
        }

        /// <summary>
        /// The ShareConn for id comes from scm if present. Otherwise it comes, in order, from the
        /// update-record manager, the stash of removed connections, or a new ShareConn, and is then
        /// added to scm. Its usage items are then taken from the update record when doAction is
        /// true, or from the first-seen copy when false. Finally shareCount is added or subtracted
        /// for this design. Example: an unshare empties a connection and it leaves scm; a later
        /// Share reuses the stashed object, restores its usage items and then increases them.
        /// </summary>
        private void UpdateShareConn(string id, int shareCount, EntityManager scm, bool increase, bool doAction)
        {
            ShareConn conn = null;
            ShareConn uptRecord = FindUpdateShareConn(id);

            // 如果共用表有，拿表中的
            if (scm.Contains(id))
            {
                conn = scm.Find<ShareConn>(id);
            }
            // 如果共用表沒有，新增
            else
            {
                // 如果有 undo/redo 資料就拿來用
                if (_uptShareConnMgr != null && _uptShareConnMgr.Contains(id))
                {
                    conn = _uptShareConnMgr.Find<ShareConn>(id);   
                }
                else
                {
                    // 如果原公用表移除後再加入有暫存
                    if (_rmvShareConns.ContainsKey(id))
                        conn = _rmvShareConns[id];
                    else
                        conn = new ShareConn(id);
                }
                scm.Add(conn);
            }

            // 紀錄 org 資料
            if (!_orgAndUptShareConns.ContainsKey(id))
            {
                // The copy is taken before usage items or counts change, so it holds the state
                // from before the action.
                ShareConn orgConn = new ShareConn(conn);
                _orgAndUptShareConns.Add(id, new Pair<ShareConn, ShareConn>(orgConn, uptRecord));
            }

            // n share 代表執行 n - 1 次 share
            // 將最後一次使用資訊寫回來
            if (doAction)
            {
                if (_orgAndUptShareConns[id].SecondItem != null)
                    conn.ConductorConnUsageItems = _orgAndUptShareConns[id].SecondItem.ConductorConnUsageItems;
            }
            // 0 share 代表還原最後一次
            else
            {
                if (_orgAndUptShareConns[id].FirstItem != null)
                    conn.ConductorConnUsageItems = _orgAndUptShareConns[id].FirstItem.ConductorConnUsageItems;
            }

            // share or unshare
            if (increase)
                conn.IncreaseUsage(_design.Id, shareCount);
            else
                conn.DecreaseUsage(_design.Id, shareCount);

            // 如果使用無則紀錄
            if (conn.EmptyUsage)
            {
                // Only decreases are stashed, and only the first emptied object per id. That
                // object is the one reused if the id is missing from scm later.
                if (!increase && !_rmvShareConns.ContainsKey(id)) // no record before
                    _rmvShareConns.Add(id, conn);
            }
        }

        private ShareConn FindUpdateShareConn(string id)
        {
            if (_uptShareConnMgr != null && _uptShareConnMgr.Contains(id))
                return _uptShareConnMgr.Find<ShareConn>(id);

            return null;
        }

        /// <summary>
        /// Every distinct id starts as false. Duplicate ids in the list share one flag.
        /// </summary>
        private Dictionary<string, bool> BuildSharedToNormalFlags(List<Pair<EntityPack, int>> entities)
        {
            Dictionary<string, bool> flags = new Dictionary<string, bool>();
            foreach (var entry in entities)
            {
                EntityPack entity = entry.FirstItem;
                if (!flags.ContainsKey(entity.Id))
                    flags.Add(entity.Id, false);
            }
            return flags;
        }
    }
}
