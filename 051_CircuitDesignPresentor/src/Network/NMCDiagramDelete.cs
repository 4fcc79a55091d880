/*
 * Builds one NetMessage that removes a diagram and its documents: entity managers, sheet, drawing,
 * history and report managers are deleted. Unless the whole project is being deleted, the message
 * also takes and releases a lock on the diagram, drops its node from the manufacturing tree,
 * removes it from the open diagram list, from the project's design ids and from its folder node.
 * In the CableLink module it also reconciles shared connections. Usage entries of the deleted
 * diagram are stripped from the stored and in-memory share connections, shared entities left
 * unused are removed, their object names and mapped pin numbers are released, and the project's
 * diagrams are renumbered. Each step reads the module and domain from AccessConfiguration.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramDelete : INetMessageCreator
    {
        readonly IProject _project;
        readonly DesignDB _diagram;
        readonly OpenDiagramList _odl;
        readonly string _parentNodeId;
        readonly bool _deleteProject;

        /// <summary>
        /// odl may be null, and the open list is then skipped. deleteProject true restricts Create
        /// to the document deletions, because the project-level records are handled as part of the
        /// project's own removal.
        /// </summary>
        public NMCDiagramDelete(IProject project, DesignDB diagram, OpenDiagramList odl, string parentNodeId, bool deleteProject)
        {
            _project = project;
            _diagram = diagram;
            _odl = odl;
            _parentNodeId = parentNodeId;
            _deleteProject = deleteProject;
        }
        /// <summary>
        /// Lock additions come first and lock releases come after the deletions, so the diagram's
        /// deletions sit between them in the message. With _deleteProject set, neither lock step
        /// nor any other bookkeeping is added.
        /// </summary>
        public NetMessage Create()
        {
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            if (!_deleteProject)
            {
                NetObjUtil.AddLocks(nm, new List<string> { _diagram.Id }, tag);
                UpdateCVTreeStructure(nm);
            }

            // Every id is passed to AddDeleteDoc without an empty check, unlike the history and
            // report ids below, which are skipped when empty.
            List<string> ids = new List<string>{_diagram.EntityMgrId, _diagram.EntityConnMgrId, _diagram.SchematicConnMgrId, _diagram.DesignUsageMgrId
                            , _diagram.UnitRequestMgrId
                            };
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);
            foreach (string id in ids)
            {
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.EntityManager, id);
            }

            // The DesignDB and the drawing are both deleted by the diagram id, each in its own
            // collection.
            NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Project, _diagram.Id);
            NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Project, _diagram.SheetInfoId);
            NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Drawing, _diagram.Id);
            // The history and report manager ids are optional, so an empty id adds no delete
            // entry.
            if (!string.IsNullOrEmpty(_diagram.HistoryMgrId))
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.CacheDocFolder, _diagram.HistoryMgrId);

            if (!string.IsNullOrEmpty(_diagram.WireListMgrId))
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Report, _diagram.WireListMgrId);
            if (!string.IsNullOrEmpty(_diagram.ConnectorListMgrId))
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Report, _diagram.ConnectorListMgrId);
            if (!string.IsNullOrEmpty(_diagram.OptionListMgrId))
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Report, _diagram.OptionListMgrId);
            if (!string.IsNullOrEmpty(_diagram.PartnumberListMgrId))
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Report, _diagram.PartnumberListMgrId);
            if (!string.IsNullOrEmpty(_diagram.SymbolListMgrId))
                NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.Report, _diagram.SymbolListMgrId);

            if (!_deleteProject)
            {
                NetObjUtil.AddReleaseLocks(nm, new List<string> { _diagram.Id });
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.CableLink.ToString())
                {
                    SyncShared(nm);
                    UpdateDiagramSequences(nm);
                }
                if (_odl != null)
                {
                    // The diagram is removed from the supplied list in memory and the whole list
                    // is saved again.
                    _odl.DiagramIDs.Remove(_diagram.Id);
                    NetObjAdder.AddSaveDoc(nm, domain, CollectionNames.OpenDiagramList, _odl);
                }
                UpdateProject(nm);
            }

            return nm;
        }

        /// <summary>
        /// Only the Mfg module updates the tree. It loads the tree document "MfgTree" and adds the
        /// removal of the node whose id is the diagram id. It returns without changes when the tree
        /// is missing or the out flag is set; the single | evaluates both sides but gives the same
        /// result as ||.
        /// </summary>
        private void UpdateCVTreeStructure(NetMessage nm)
        {
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            if (tag != Apps.Mfg.ToString())
            { return; }
            if (_diagram == null)
            { return; }

            bool culprit = false;
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            CircuitDesignPackage.Misc.CVTreeStructure cvt = NetObjGetter.FindDocument<CircuitDesignPackage.Misc.CVTreeStructure>(domain, CollectionNames.CVTreeStructure, "MfgTree", out culprit);
            if ((cvt == null) | culprit)
            { return; }

            CVTreeNode cvtn = new CVTreeNode() { Id = _diagram.Id };
            CVTreeStructureUpdate cvts = new CVTreeStructureUpdate(nm, cvt, cvtn);
            cvts.Remove();
        }

        public NetMessage Reverse()
        {
            return null;
        }

        #region private functions
        /// <summary>
        /// Works on two copies of the shared managers at once: the ones loaded from the cache
        /// project manager and the project's in-memory ones, so both stay consistent after the
        /// diagram is gone. It first collects the shared entities to remove and the pin numbers to
        /// free, then removes the entities, then adds updates only for the managers that changed.
        /// It returns false without adding anything when the diagram or the cache project manager
        /// cannot be loaded.
        /// </summary>
        private bool SyncShared(NetMessage nm)
        {
            Design dgnMem = null;
            CircuitDesignPackage.Data.FileDiagramMem fdm = NetObjGetter.GetDiagramMem(_diagram, false, false, out dgnMem);
            if (fdm == null)
            { return false; }

            EntityManager schmEntMgrMem = fdm.SchematicConnMgr;  // it will help buiding references for schematic
            EntityManager eqpEntMgrMem = fdm.EntityConnMgr;
            EntityManager eqpMgrMem = fdm.EntityMgr;
            EntityManager usageMgrMem = fdm.UsageMgr;

            CircuitDesignPackage.Document.CacheProjectManager cpmMem = NetObjGetter.GetCacheProjectManager(_project);
            if (cpmMem == null)
            { return false; }
            EntityManager shareConnMgr = cpmMem.ShareConnMgr;
            EntityManager sharedEntityMgr = cpmMem.EntityMgr;
            ObjectCreationManager ocm = cpmMem.ObjectCreationMgr;

            // When the project holds no in-memory manager, an empty one is used so the later Find
            // and Rmv calls have a target. Changes to that empty manager are then simply
            // discarded.
            EntityManager shareConnMemMgr = _project.ShareConnMgrFromMemory;
            if (shareConnMemMgr == null) shareConnMemMgr = new EntityManager();
            EntityManager shareEntityMemMgr = _project.ShareEntityMgrFromMemory;
            if (shareEntityMemMgr == null) shareEntityMemMgr = new EntityManager();

            #region Separate on shared equipments which has to be removed, and has to be refreshed
            // Used as a set of entity ids to remove; the int value is always 0. The Dictionary
            // keeps each id once even when several connections refer to the same entity.
            Dictionary<string, int> rmvSharedEntities = new Dictionary<string, int>();   // entityId, 0
            List<string> shareConnIds = new List<string>();
            var rmvPinNumbersPerPinParent = new Dictionary<string, List<int>>();

            Dictionary<string, SzLock> others;
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            // The result decides whether unused pin managers may be deleted at the end. The other
            // users' locks come back in an out value that this method does not use.
            bool onlyMe = NetObjBool.OnlyUsedProjectThisUser(_project.Id, tag, new List<string>(), out others);
            // Only EntityConn items marked Shared are examined; every other entity in the deleted
            // diagram is skipped.
            foreach (ICircuitEntity ie in eqpEntMgrMem.Entities.Values)
            {
                var ec = ie as CircuitDesignPackage.Connectivity.EntityConn;
                if (ec == null)
                { continue; }

                if (!ec.Shared)
                { continue; }

                string sharedEntityId = ec.EntityId;
                var shareConnDB = shareConnMgr.Find<CircuitDesignPackage.Connectivity.ShareConn>(sharedEntityId);
                // When a stored share connection exists, its id is recorded so shareConnMgr is
                // saved even if nothing ends up removed.
                if (shareConnDB != null)
                {
                    shareConnIds.Add(shareConnDB.Id);
                    UpdateShareConn(shareConnDB, _diagram.Id, schmEntMgrMem);
                }

                var shareConnMem = shareConnMemMgr.Find<CircuitDesignPackage.Connectivity.ShareConn>(sharedEntityId);
                if (shareConnMem != null)
                {
                    UpdateShareConn(shareConnMem, _diagram.Id, schmEntMgrMem);
                }

                // The entity is marked for removal only when no diagram uses the share connection
                // anymore.
                if (HasNoUseShared(shareConnDB, shareConnMem))
                {
                    if (!rmvSharedEntities.ContainsKey(sharedEntityId))
                        rmvSharedEntities.Add(sharedEntityId, 0);
                }

                // A shared equipment pack is marked for removal whether or not its connection
                // still has usage. Only equipment that is a PinEntity with a mapped number goes on
                // to free its pin number.
                var spp = sharedEntityMgr.Find<EntityPack>(sharedEntityId);
                if (spp == null || spp.Type != (int)CircuitDesignPackage.EntityType.Equipment)
                { continue; }

                if (!rmvSharedEntities.ContainsKey(spp.Id))
                    rmvSharedEntities.Add(spp.Id, 0);

                var peShared = spp as CircuitDesignPackage.Entity.PinEntity;
                if (peShared == null)
                { continue; }

                if (!peShared.MappedNumber)
                { continue; }

                // Freed pin numbers are grouped by the id of the pin's parent entity. For example,
                // two mapped pins 3 and 5 under parent P give {P: [3, 5]}, and a pin whose parent
                // cannot be resolved is skipped.
                string pinParentEntityId = CircuitDesignPackage.FindQueries.ParentEntityId(eqpEntMgrMem, usageMgrMem, spp);
                if (string.IsNullOrEmpty(pinParentEntityId))
                { continue; }
                if (!rmvPinNumbersPerPinParent.ContainsKey(pinParentEntityId))
                { rmvPinNumbersPerPinParent.Add(pinParentEntityId, new List<int>()); }
                rmvPinNumbersPerPinParent[pinParentEntityId].Add(peShared.Number);
            }
            #endregion

            #region True on removing the objects
            // Each pack is captured before the Rmv calls below, because the packs cannot be found
            // afterwards and ReuseObjNames needs them to release their names. The stored manager's
            // pack wins when both managers hold the same id.
            Dictionary<string, EntityPack> rmvSharedEntityPacks = new Dictionary<string, EntityPack>();
            foreach (string entityId in rmvSharedEntities.Keys)
            {
                if (sharedEntityMgr.Contains(entityId) && !rmvSharedEntityPacks.ContainsKey(entityId))
                    rmvSharedEntityPacks.Add(entityId, sharedEntityMgr.Find<EntityPack>(entityId));
                if (shareEntityMemMgr.Contains(entityId) && !rmvSharedEntityPacks.ContainsKey(entityId))
                    rmvSharedEntityPacks.Add(entityId, shareEntityMemMgr.Find<EntityPack>(entityId));

                // The id is removed from all four managers, whichever ones actually contain it.
                shareConnMgr.Rmv(entityId);
                sharedEntityMgr.Rmv(entityId);
                shareConnMemMgr.Rmv(entityId);
                shareEntityMemMgr.Rmv(entityId);
            }
            #endregion

            string tagX = AccessConfigService.AccessConfiguration.ActiveModule;
            string domainX = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tagX);
            // After a removal, both stored managers are saved. When share connections changed but
            // nothing was removed, only shareConnMgr is saved, so it is never added twice.
            if (rmvSharedEntities.Count > 0)
            {
                NetObjAdder.AddUpdateContent(nm, domainX, CollectionNames.EntityManager, shareConnMgr);
                NetObjAdder.AddUpdateContent(nm, domainX, CollectionNames.EntityManager, sharedEntityMgr);
            }
            if (shareConnIds.Count > 0 && rmvSharedEntities.Count == 0)
                NetObjAdder.AddUpdateContent(nm, domainX, CollectionNames.EntityManager, shareConnMgr);

            // The object creation manager is saved only when ReuseObjNames reports true.
            if (ReuseObjNames(eqpMgrMem, ocm, rmvSharedEntityPacks.Values))
                NetObjAdder.AddUpdateContent(nm, domainX, CollectionNames.EntityManager, ocm);

            List<string> pinParentEntitylist = new List<string>(rmvPinNumbersPerPinParent.Keys);
            // Pin managers are fetched by the parent entity ids collected above, so the dictionary
            // keys are parent ids.
            var pmsDB = NetObjGetter.FindDocuments<PinManager>(domainX, CollectionNames.PinMgr, pinParentEntitylist, null);
            if (SyncPinNumbers(rmvPinNumbersPerPinParent, pmsDB))
            {
                NetObjAdder.AddUpdateContent(nm, domainX, CollectionNames.PinMgr, pmsDB.Values);
            }
            // Pin managers are deleted only when OnlyUsedProjectThisUser returned true.
            if (onlyMe)
                RemoveUnusePinManagers(pmsDB, rmvSharedEntities, nm);

            return true;
        }

        /// <summary>
        /// Returns true only when a stored share connection exists and has empty usage, and the
        /// in-memory copy is either absent or also empty. When the stored copy is null, the result
        /// is false whatever the in-memory copy holds.
        /// </summary>
        private bool HasNoUseShared(CircuitDesignPackage.Connectivity.ShareConn scDB, CircuitDesignPackage.Connectivity.ShareConn scMem)
        {
            if (scDB != null && scMem != null)
            { if (scDB.EmptyUsage && scMem.EmptyUsage) return true; }

            if (scDB != null && scMem == null)
            { if (scDB.EmptyUsage) return true; }
            
            return false;
        }

        /// <summary>
        /// Releases names in ocm for the shared packs being removed and for the deleted diagram's
        /// entities. The result is true only when the diagram's own list is non-empty. If only
        /// shared packs free names, ocm is still changed in memory, but the caller does not add it
        /// to the message.
        /// </summary>
        private bool ReuseObjNames(EntityManager entyMgr, ObjectCreationManager ocm, IEnumerable<EntityPack> rmvSharedEntities)
        {
            List<EntityPack> entityPackList = entyMgr.Convert<EntityPack>();
            List<CircuitDesignPackage.Data.RemoveNameInfo> rmiList = CircuitDesignPackage.FindQueries.RemoveNameInfos(entityPackList);
            List<CircuitDesignPackage.Data.RemoveNameInfo> srmiList = CircuitDesignPackage.FindQueries.RemoveNameInfos(rmvSharedEntities);

            if (rmiList.Count == 0 && srmiList.Count == 0)
            { return false; }

            ocm.RemoveNames(srmiList);
            ocm.RemoveNames(rmiList);

            return (rmiList.Count > 0);
        }

        /// <summary>
        /// Strips the deleted diagram from a share connection. The usage for rmvDesignId is
        /// removed, then conductor usage items pointing at a schematic pin held by the deleted
        /// diagram's schematic manager are dropped. For example, items on pins A (in the deleted
        /// diagram) and B (elsewhere) leave only B.
        /// </summary>
        private void UpdateShareConn(CircuitDesignPackage.Connectivity.ShareConn sc, string rmvDesignId, EntityManager schmMgr)
        {
             
            if (sc == null)
            { return; }

            sc.RemoveSchmUsage(rmvDesignId);
            if (sc.ConductorConnUsageItems.Count == 0) return;

            List<CircuitDesignPackage.Manager.ConductorConnUsageItem> nCCUI = new List<CircuitDesignPackage.Manager.ConductorConnUsageItem>();
            foreach (CircuitDesignPackage.Manager.ConductorConnUsageItem ccui in sc.ConductorConnUsageItems)
            {
                if (!schmMgr.Contains(ccui.SchematicPinId))
                {
                    nCCUI.Add(ccui);
                }
            }
            // The list is replaced only when something was filtered out, so an unchanged
            // connection keeps its original list instance.
            if (nCCUI.Count != sc.ConductorConnUsageItems.Count) sc.ConductorConnUsageItems = nCCUI;
        }

        /// <summary>
        /// Calls RmvPinNumber for each freed number on the matching pin manager and counts the
        /// calls. Parents with no loaded pin manager are skipped. For example, {P: [3, 5]} with P
        /// loaded gives count 2 and returns true, while an empty map returns false.
        /// </summary>
        private bool SyncPinNumbers(Dictionary<string, List<int>> rmvPinNumbersPerPinParent, Dictionary<string, PinManager> pms)
        {
            int count = 0;
            foreach (KeyValuePair<string, List<int>> pair in rmvPinNumbersPerPinParent)
            {
                string id = pair.Key;
                List<int> numbers = pair.Value;
                if (!pms.ContainsKey(id))
                { continue; }

                PinManager pm = pms[id];
                foreach (int number in numbers)
                {
                    pm.RmvPinNumber(number);
                    count++;
                }
            }
            return (count > 0);
        }

        /// <summary>
        /// Adds a delete for each loaded pin manager whose id is among the removed shared entity
        /// ids. Managers not in that set are left untouched.
        /// </summary>
        private void RemoveUnusePinManagers(Dictionary<string, PinManager> pms, Dictionary<string, int> rmvEntitis, NetMessage nm)
        {
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            foreach (PinManager pm in pms.Values)
            {
                if (rmvEntitis.ContainsKey(pm.Id))
                {
                    NetObjAdder.AddDeleteDoc(nm, domain, CollectionNames.PinMgr, pm.Id);
                }
            }
        }

        /// <summary>
        /// Reloads the stored ProjectDB instead of using the in-memory project, removes the diagram
        /// id, adds the update, and then removes the diagram from its folder node. It returns
        /// false, and leaves the folder unchanged, when the project document is missing.
        /// </summary>
        private bool UpdateProject(NetMessage nm)
        {
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);
            ProjectDB projectMeta = NetObjGetter.FindDocument<ProjectDB>(domain, CollectionNames.Project, _project.Id);
            if (projectMeta == null)
            { return false; }
            projectMeta.DesignIds.Remove(_diagram.Id);

            NetObjAdder.AddUpdateContent(nm, domain, CollectionNames.Project, projectMeta);
            UpdateFolderHierarchy(nm, projectMeta);
            return true;
        }

        /// <summary>
        /// An empty parent id or one equal to the project id means there is no folder node to edit.
        /// A missing folder node is not treated as a failure; only a missing folder manager returns
        /// false.
        /// </summary>
        private bool UpdateFolderHierarchy(NetMessage nm, ProjectDB projectMeta)
        {
            if (string.IsNullOrEmpty(_parentNodeId))
            { return true; }

            if (_parentNodeId.Equals(_project.Id))
            { return true; }

            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);
            CircuitDesignPackage.Document.EntityManager entyXMgr = NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(domain, CollectionNames.EntityManager, projectMeta.FolderMgrId);
            if (entyXMgr == null)
            { return false; }

            CircuitDesignPackage.Foundation.DesignFolderNode dfn = entyXMgr.Find<CircuitDesignPackage.Foundation.DesignFolderNode>(_parentNodeId);
            if (dfn != null)
            {
                dfn.ChildNodeIds.Remove(_diagram.Id);
                NetObjAdder.AddUpdateContent(nm, domain, CollectionNames.EntityManager, entyXMgr);
            }

            return true;
        }

        /// <summary>
        /// Loads every DesignDB of the project, sorts them with ByDiagramSequece and renumbers them
        /// from 1 in that order. For example, three designs end up with 1, 2 and 3, closing any gap
        /// left by the deletion. All of them are then added for update in one call.
        /// </summary>
        private bool UpdateDiagramSequences(NetMessage nm)
        {
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);

            Dictionary<string, CircuitDesignPackage.Document.DesignDB> dgndbs = NetObjGetter.FindDocuments<CircuitDesignPackage.Document.DesignDB>(domain, CollectionNames.Project, _project.Id, "DesignDB");
            if (dgndbs == null)
            { return false; }

            List<CircuitDesignPackage.Document.DesignDB> child = new List<CircuitDesignPackage.Document.DesignDB>(dgndbs.Values);
            child.Sort(CircuitDesignPackage.Compares.ByDiagramSequece);

            int sn = 1;
            foreach (CircuitDesignPackage.Document.DesignDB dgndb in child)
            {
                dgndb.SequenceNumber = sn;
                sn++;
            }
            NetObjAdder.AddUpdateContent(nm, domain, CollectionNames.Project, child);
            return true;
        }
        #endregion
    }
}
