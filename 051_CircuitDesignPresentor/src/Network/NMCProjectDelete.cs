/*
 * Builds one network message that deletes a whole project: its module managers, pin managers,
 * build lists, project record and the queries of every passed diagram, placed between lock and
 * lock-release entries for the project's design ids. For the CAVIZORVWX module it first queues a
 * save of the "MfgTree" tree with the project's nodes removed. The diagram loop then drops each
 * diagram's node from that same tree object. Reverse gives null, so no undo message is offered.
 */
using System.Collections.Generic;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Entity;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network {
    public class NMCProjectDelete : INetMessageCreator {
        private readonly ProjectDB _project;
        private readonly EntityManager _sem;
        private readonly List<DesignDB> _diagrams;
        private readonly string _am;

        public NMCProjectDelete(ProjectDB project, EntityManager _shareEntMgr, List<DesignDB> diagrams) {
            _project = project;
            _sem = _shareEntMgr;
            _diagrams = diagrams;
            // The active module is read once here, so the lock owner and the database name follow
            // the module active at construction, not at Create.
            _am = AccessConfiguration.ActiveModule;
        }
        
        public NetMessage Create() {
            var nm = new NetMessage(AccessConfiguration.User);
            // This runs before the locks are added, so the tree save sits ahead of the lock
            // entries in the message.
            var cvTreeStructure = UpdateCVTreeStructure(nm);
            
            // Locks cover the keys of DesignIds, and the same list is released at the end, so
            // every delete query in between runs under them.
            var lockIds = new List<string>(_project.DesignIds.Keys);
            
            NetObjUtil.AddLocks(nm, lockIds, _am);

            // All six manager documents live in the EntityManager collection and are deleted by
            // id.
            var collectionId = new List<string> {_project.EntityMgrId, _project.ShareConnMgrId, _project.OptionMgrId
                , _project.HarnessCodeMgrId, _project.FolderMgrId, _project.ObjectCreationMgrId};

            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, _am);
            foreach (var id in collectionId) NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.EntityManager, id);    //ModuleManagers

            // Only shared entities implementing IPinContainer have pin documents, and each one is
            // deleted from PinMgr by the entity's id.
            foreach (var e in from e in _sem.Entities.Values where e is IPinContainer select e)NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.PinMgr, e.Id);     //Pins

            NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.Project, _project.BuildListIds);    //Build Lists
            // The project record is kept beside its build lists, where NMCProjectCreate and the
            // importer save it.
            NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.Project, _project.Id);    //Project

            foreach (var diagram in _diagrams) {    //이미 Document에서 Delete를 했으므로 excludDB = true와 _project = null을 한다 그렇지 않으면 Detail정보도 지워진다. 
                var diagramDelete = new NMCDiagramDelete(null, diagram, null, "", true);
                var nmDiagram = diagramDelete.Create();
                nm.Queries.AddRange(nmDiagram.Queries);

                // Removes each diagram's node from the tree returned above, when there is one and
                // it holds that id.
                if(cvTreeStructure != null && cvTreeStructure.Nodes.ContainsKey(diagram.Id)) cvTreeStructure.Nodes.Remove(diagram.Id);
            }

            NetObjUtil.AddReleaseLocks(nm, lockIds);
            return nm;
        }

        private CVTreeStructure UpdateCVTreeStructure(NetMessage nm) {
            // Any other module skips the tree, and Create then leaves diagram nodes alone.
            if (!_am.Equals(Apps.CAVIZORVWX.ToString())) return null;

            var exist = false;
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CAVIZORVWX.ToString());
            var cvTreeStructure =
                NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure
                    , "MfgTree", out exist);

            // No tree change is queued when the lookup gives null or sets the out flag.
            if (cvTreeStructure == null || exist) return null;

            var children = FindTreeNodes.ChildNodes(cvTreeStructure, _project.Id);
            foreach (var ch in children)
            {
                if (ch.Level == (int)LocationLevel.VehicleFamily || ch.Level == (int)LocationLevel.Assembly)    //Diagram과 FlatModel은 연동된다
                {                   
                    cvTreeStructure.Nodes.Remove(ch.Id);    //Vehicle Family가 연동되어있을경우 그이하 Node도 전부 Update되어있을꺼.. Design만 지우면 된다.
                }
            }
            // Children at VehicleFamily or Assembly level are removed first, then the project node
            // itself.
            cvTreeStructure.Nodes.Remove(_project.Id);

            // Saved whole, as CVTreeStructureUpdate stores the tree (plain, not packed).
            NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.CVTreeStructure, cvTreeStructure);
            return cvTreeStructure;
        }

        public NetMessage Reverse() { return null; }
    }
}
