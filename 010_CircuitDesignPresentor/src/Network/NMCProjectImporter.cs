/*
 * Builds the network message that imports a whole project, plus a delete message that undoes the
 * inserted documents. Create first lets the active module add update queries: a project cache row
 * for Apps.ProjectManager, or a tree update for Apps.MfgViewer. It then adds one insert query
 * holding the project metadata, entity managers, object creation manager, build lists and pin
 * managers. Each inserted document gets a matching delete in the message Reverse returns, but the
 * update queries have no counterpart there.
 */
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCProjectImporter : INetMessageCreator
    {
        private readonly FileProjectMem _projectMem;
        /// <summary>
        /// Active module captured at construction; both private update steps compare against it.
        /// </summary>
        private readonly string _am;
        /// <summary>
        /// Undo message; it is null until Create runs and is replaced on each call.
        /// </summary>
        private NetMessage _rnm;

        public NMCProjectImporter(FileProjectMem projectMem)
        {
            _projectMem = projectMem;
            _am = AccessConfiguration.ActiveModule;
        }
        
        public NetMessage Create()
        {
            var nm = new NetMessage(AccessConfiguration.User, _am);
            var q = new NetQuery(Operations.Insert);
            _rnm = new NetMessage(AccessConfiguration.User, _am);
            // Any update queries are added to nm here, so they come before the insert query, which
            // is appended last.
            UpdateProjectTableCache(nm);
            UpdateCVTreeStructure(nm);
            NetObjAdder.AddCreateSmallDoc(_projectMem.MetaData, "ProjectDB", string.Empty,q);
            NetObjAdder.AddDeleteSmallDoc(_projectMem.MetaData.Id,_rnm);
            string projectId = _projectMem.MetaData.Id;
            const string dbName = "EntityManager";
            // The entity managers are selected for the module read at call time, not for _am.
            List<EntityManager> ems = _projectMem.EntityManagers(AccessConfiguration.ActiveModule);
            foreach (EntityManager em in ems)
            {
                NetObjAdder.AddCreateLargeDoc(em, dbName, projectId ,q);
                NetObjAdder.AddDeleteLargeDoc(em.Id, _rnm);
            }

            NetObjAdder.AddCreateLargeDoc(_projectMem.ObjCreationMgr, "ObjectCreationManager",projectId, q);
            NetObjAdder.AddDeleteLargeDoc(_projectMem.ObjCreationMgr.Id,_rnm);

            foreach (BuildListDB bl in _projectMem.BuildLists)
            {
                NetObjAdder.AddCreateSmallDoc(bl, "BuildListDB",projectId, q);
                NetObjAdder.AddDeleteSmallDoc(bl.Id, _rnm);
            }

            // Only the PinManager entries of the pin number manager are exported; other entity
            // types are skipped.
            foreach (ICircuitEntity es in _projectMem.PinNumberMgr.Entities.Values)
            {
                var pm = es as PinManager;
                if (null == pm)
                    continue;
                NetObjAdder.AddCreateMicroDoc(pm, "PinManager", projectId, q);
                NetObjAdder.AddDeleteMicroDoc(pm.Id, _rnm);
            }

            nm.Queries.Add(q);
            return nm;
        }

        private void UpdateProjectTableCache(NetMessage nm)
        {
            if (!_am.Equals(Apps.ProjectManager.ToString())) return;
            var tableType = AttrTableKeys.ProjectTable;
            var invalidProjects = new Dictionary<string, ProjectDB>();
            // The project's name and revision are added as a row keyed by its id to the cached
            // project table, which is then queued as an update on Tables.Misc; nothing is queued
            // if the table cannot be fetched.
            AttrTable pt = NetObjGetter.GetProjectCacheTable(out invalidProjects, _am, tableType);
            if (null == pt) return;
            var record = new AttrRecord();
            record.ColDatas.Add(_projectMem.MetaData.Name);
            record.ColDatas.Add(_projectMem.MetaData.Revision);
            pt.Records.Add(_projectMem.MetaData.Id, record);
            NetQuery q = NetQuery.UpdateQuery();
            NetObjAdder.AddUpdate(pt, Tables.Misc, q);
            nm.Queries.Add(q);
        }

        private void UpdateCVTreeStructure(NetMessage nm)
        {
            if (!_am.Equals(Apps.MfgViewer.ToString())) return;
            bool hasError;
            CVTreeStructure tree = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Misc, "MfgTree",
                Apps.MfgViewer.ToString(), out hasError);
            // A failed lookup of the MfgTree document skips the update; a missing document is
            // started as a new tree flagged FirstCreate.
            if (hasError) return;
            if (null == tree)
            {
                tree = new CVTreeStructure
                    {
                        Id = "MfgTree",
                        FirstCreate = true
                    };
            }
            string id = _projectMem.MetaData.Id;
            string name = _projectMem.MetaData.Name;
            var nodes = new List<CVTreeNode>();
            // Collects the folder manager's CVTreeNode entities and renames the level-0 node to
            // the project name, then hands nm, the tree and these nodes to CVTreeStructureUpdate.
            foreach (ICircuitEntity es in _projectMem.FolderMgr.Entities.Values)
            {
                var fn = es as CVTreeNode;
                if (null == fn)
                    continue;
                if (fn.Level == 0)
                    fn.Name = name;
                nodes.Add(fn);
            }
            var cvUpdate = new CVTreeStructureUpdate(nm, tree, nodes);
            cvUpdate.Add();
        }

        public NetMessage Reverse()
        {
            return _rnm;
        }
    }
}
