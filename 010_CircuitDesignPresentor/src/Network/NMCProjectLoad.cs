/*
 * Builds one message that loads an opened project's contents under the current user and the module
 * captured at construction. It requests five manager documents from the EntityManager table, a
 * Settings record for each build id and a Diagram record for each key in the supplied entity
 * manager.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCProjectLoad : INetMessageCreator
    {
        private readonly ProjectDB _project;
        private readonly EntityManager _mem;
        private readonly string _am;

        public NMCProjectLoad(ProjectDB project, EntityManager entityMgr)
        {
            _project = project;
            _mem = entityMgr;
            _am = AccessConfiguration.ActiveModule;
        }

        /// <summary>
        /// 建立目標訊息
        /// </summary>
        /// <returns></returns>
        public NetMessage Create()
        {
            var msg = new NetMessage(AccessConfiguration.User, _am);
            msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = _project.ShareConnMgrId, TableType = (int)Tables.EntityManager });
            msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = _project.OptionMgrId, TableType = (int)Tables.EntityManager });
            msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = _project.HarnessCodeMgrId, TableType = (int)Tables.EntityManager });
            msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = _project.FolderMgrId, TableType = (int)Tables.EntityManager });
            msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = _project.ObjectCreationMgrId, TableType = (int)Tables.EntityManager });
            // A project with two build ids and an entity manager holding three diagrams yields 5 +
            // 2 + 3 = 10 queries.
            foreach (var buildId in _project.BuildListMap)
            {
                msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = buildId, TableType = (int)Tables.Settings });
            }
            // Diagram record ids are the keys of _mem.Entities, so an empty manager adds no
            // diagram queries.
            foreach (var diagram in _mem.Entities)
            {
                msg.Queries.Add(new NetQuery(Operations.Load) { RecordId = diagram.Key, TableType = (int)Tables.Diagram });
            }
            return msg;
        }

        /// <summary>
        /// 逆向訊息
        /// </summary>
        /// <returns></returns>
        public NetMessage Reverse()
        {
            // No undo message exists; null is returned.
            return null;
        }
    }
}
