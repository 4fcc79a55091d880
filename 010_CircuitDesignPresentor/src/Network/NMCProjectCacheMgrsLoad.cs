/*
 * Builds a message that loads three of a project's managers from the EntityManager table: the
 * entity manager, the shared connection manager and the object creation manager.
 */
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPackage.Document;
using AccessConfigService;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Network
{
    public class NMCProjectCacheMgrsLoad : INetMessageCreator
    {
        private readonly ProjectDB _project;

        public NMCProjectCacheMgrsLoad(ProjectDB project)
        {
            _project = project;
        }

        /// <summary>
        /// 建立目標訊息
        /// </summary>
        /// <returns></returns>
        public NetMessage Create()
        {
            // The active module is read on each Create call, so a module switch after construction
            // is picked up.
            string am = AccessConfiguration.ActiveModule;
            return new NetMessage(AccessConfiguration.User, am)
            {
                Queries =
                {
                   new NetQuery(Operations.Load) {RecordId = _project.EntityMgrId, TableType = (int)Tables.EntityManager} ,
                   new NetQuery(Operations.Load) { RecordId=_project.ShareConnMgrId,TableType = (int)Tables.EntityManager} ,
                   new NetQuery(Operations.Load){RecordId=_project.ObjectCreationMgrId,TableType = (int)Tables.EntityManager}
                }
            };
        }

        /// <summary>
        /// 逆向訊息
        /// </summary>
        /// <returns></returns>
        public NetMessage Reverse()
        {
            // There is no undo message; callers get null.
            return null;
        }
    }
}
