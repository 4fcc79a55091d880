/*
 * Builds the message that creates a new project. A single Create query carries the project record,
 * six manager documents and an open diagram list for the project. The managers' ids are already
 * set on the project, and each manager is filed under the project id. Depending on the active
 * module, an update to the project attribute table or a CV tree node is queued in the message
 * ahead of that query.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCProjectCreate : INetMessageCreator
    {
        private readonly ProjectDB _projectMeta;
        private readonly AttrTable _pat;
        private readonly string _am;
        private CVTreeStructure _cvt;

        public NMCProjectCreate(ProjectDB projectMeta, AttrTable pat, CVTreeStructure cvt)
        {
            _projectMeta = projectMeta;
            _pat = pat;
            // The module is fixed here, so the message header and the module checks in both
            // helpers use the value current at construction.
            _am = AccessConfiguration.ActiveModule;
            _cvt = cvt;
        }

        /// <summary>
        /// 建立目標訊息
        /// </summary>
        /// <returns></returns>
        public NetMessage Create()
        {
            var msg = new NetMessage(AccessConfiguration.User, _am);
            var query = new NetQuery(Operations.Create);
            AddProjectCacheTable(msg);
            AddCVTreeStructure(msg);
            // The project record passes string.Empty where each manager below passes the project
            // id.
            NetObjAdder.AddCreateSmallDoc(_projectMeta, "ProjectDB", string.Empty, query);
            var relationMgr = new EntityManager { Id = _projectMeta.ShareConnMgrId };
            NetObjAdder.AddCreateLargeDoc(relationMgr, "EntityManager", _projectMeta.Id, query);
            var harnessCodeMgr = new EntityManager { Id = _projectMeta.EntityMgrId };
            NetObjAdder.AddCreateLargeDoc(harnessCodeMgr, "EntityManager", _projectMeta.Id, query);
            var projectOptMgr = new EntityManager { Id = _projectMeta.OptionMgrId };
            NetObjAdder.AddCreateLargeDoc(projectOptMgr, "EntityManager", _projectMeta.Id, query);
            // Five managers are freshly constructed EntityManagers with only the id set. This one
            // instead comes from DefaultManager and is filed under the ObjectCreationManager type
            // name.
            var creationMgr = ObjectCreationManager.DefaultManager(_projectMeta.ObjectCreationMgrId);
            NetObjAdder.AddCreateLargeDoc(creationMgr, "ObjectCreationManager", _projectMeta.Id, query);
            var hcMgr = new EntityManager { Id = _projectMeta.HarnessCodeMgrId };
            NetObjAdder.AddCreateLargeDoc(hcMgr, "EntityManager", _projectMeta.Id, query);
            var folderMgr = new EntityManager { Id = _projectMeta.FolderMgrId };  //Project folder manager
            NetObjAdder.AddCreateLargeDoc(folderMgr, "EntityManager", _projectMeta.Id, query);
            query.OpenDiagramLists.Add(new OpenDiagramList(_projectMeta.Id));
            msg.Queries.Add(query);
            return msg;
        }

        /// <summary>
        /// 新增專案快取表格至訊息
        /// </summary>
        /// <param name="nm">訊息</param>
        private void AddProjectCacheTable(NetMessage nm)
        {
            // Runs only in the Project module when a table was supplied. The caller's table gains
            // a name-and-revision record keyed by project id and is then sent whole as an update.
            if (_am != Apps.Project.ToString()) return;
            if (_pat == null) return;
            var rd = new AttrRecord();
            rd.ColDatas.Add(_projectMeta.Name);
            rd.ColDatas.Add(_projectMeta.Revision);
            _pat.Records.Add(_projectMeta.Id, rd);
            var query = NetQuery.UpdateQuery();
            NetObjAdder.AddUpdate(_pat, Tables.EntityManager, query);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// 新增Project相關的CV專案TREE
        /// </summary>
        /// <param name="nm">訊息</param>
        private void AddCVTreeStructure(NetMessage nm)
        {
            // Runs only in the CV document module when a tree was supplied. The project becomes a
            // level-0 node, and nm is handed to CVTreeStructureUpdate for its Add.
            if (_am != Apps.CVDocModule.ToString()) return;
            if (_cvt == null) return;
            string nodeid = _projectMeta.Id;
            string nodeName = _projectMeta.Name;
            CVTreeNode node = new CVTreeNode() { Id = nodeid, Name = nodeName, Level = 0 };
            var cvtUtil = new CVTreeStructureUpdate(nm, _cvt, node);
            cvtUtil.Add();
        }

        /// <summary>
        /// 逆向訊息
        /// </summary>
        /// <returns></returns>
        public NetMessage Reverse()
        {
            return null;
        }

    }
}
