/*
 * Builds a read-only message that loads a project's supporting documents. It reads five manager
 * documents by id from the EntityManager collection, then the build lists and the pin managers
 * keyed by the given entity manager's entity ids. Reverse gives null.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network {
    public class NMCProjectLoad : INetMessageCreator {
        private readonly ProjectDB _project;
        private readonly EntityManager _mem;
        private readonly string _am;

        public NMCProjectLoad(ProjectDB project, EntityManager entityMgr) {
            _project = project;
            _mem = entityMgr;
            _am = AccessConfiguration.ActiveModule;
        }

        public NetMessage Create() {
            var nm = new NetMessage(AccessConfiguration.User);

            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, _am);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.ShareConnMgrId);  
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.OptionMgrId);     //Board Option Function Use's
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.HarnessCodeMgrId);    
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.FolderMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.ObjectCreationMgrId);  

            // Build lists are requested only when the id list is non-null and non-empty.
            if (_project.BuildListIds != null && _project.BuildListIds.Count != 0) NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Project, _project.BuildListIds);

            // Pin managers are read by entity id, matching the ids the delete message uses. With
            // no entities, nothing is requested.
            if (_mem.Entities != null && _mem.Entities.Count != 0) NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.PinMgr, _mem.Entities.Keys);
            return nm;
        }

        public NetMessage Reverse() { return null; }
    }
}
