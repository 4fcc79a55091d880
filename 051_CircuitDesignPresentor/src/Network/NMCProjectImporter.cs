/*
 * Imports a project held in memory by building two messages at once. The forward message saves the
 * project metadata, the active module's entity managers, the object creation manager, each build
 * list and each pin manager. The reverse message collects a delete for each of those saves.
 * Reverse returns that second message, which is null until Create has run. For the CAVIZORVWX
 * module the forward message also starts with the "MfgTree" tree update, which has no matching
 * entry in the reverse message.
 */
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network {
    public class NMCProjectImporter : INetMessageCreator {
        private readonly FileProjectMem _projectMem;        
        private readonly string _appId;
        private NetMessage _reverseNm;

        public NMCProjectImporter(FileProjectMem projectMem) {
            _projectMem = projectMem;
            _appId = AccessConfiguration.ActiveModule;
        }

        public NetMessage Create() {
            var nm = new NetMessage(AccessConfiguration.User);
            // It is recreated on each Create call, so it mirrors only the latest forward message.
            _reverseNm = new NetMessage(AccessConfiguration.User);
            
            UpdateCVTreeStructure(nm);
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);

            // Project metadata is saved beside the build lists, with no parent id; its reverse
            // delete uses the same id.
            NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Project, _projectMem.MetaData, "ProjectDB", string.Empty);
            NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.Project, _projectMem.MetaData.Id);

            var projectId = _projectMem.MetaData.Id;
            const string key = "EntityManager";
            // The module is read again from the configuration here, not taken from _appId.
            var entityMgr = _projectMem.EntityManagers(AccessConfiguration.ActiveModule);
            foreach (var mgr in entityMgr) {
                // Each save is paired with a delete by the same id in the same collection, which
                // keeps the two messages in step.
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.EntityManager, mgr, key, projectId);
                NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.EntityManager, mgr.Id);
            }

            NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.EntityManager, _projectMem.ObjCreationMgr, "ObjectCreationManager", projectId);
            NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.EntityManager, _projectMem.ObjCreationMgr.Id);

            foreach (var buildList in _projectMem.BuildLists) {
                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.Project, buildList, "BuildListDB", projectId);
                NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.Project, buildList.Id);
            }

            // Entities of PinNumberMgr that are not PinManager are skipped and get neither a save
            // nor a delete.
            foreach (var e in _projectMem.PinNumberMgr.Entities.Values) {
                var pinMgr = e as PinManager;
                if(pinMgr == null) continue;

                NetObjAdder.AddSaveSzDoc(nm, dbName, CollectionNames.PinMgr, pinMgr, "PinManager", projectId);
                NetObjAdder.AddDeleteDoc(_reverseNm, dbName, CollectionNames.PinMgr, pinMgr.Id);
            }
            
            return nm;
        }

        private void UpdateCVTreeStructure(NetMessage nm) {
            if (!_appId.Equals(Apps.CAVIZORVWX.ToString())) return;

            var exist = false;
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CAVIZORVWX.ToString());
            var cvTreeStructure =
                NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure
                    , "MfgTree", out exist);

            // A set out flag ends the tree update, while a null result instead starts a fresh tree
            // with the fixed id and FirstCreate set.
            if (exist) return;

            if(cvTreeStructure == null) cvTreeStructure = new CVTreeStructure {Id = "MfgTree", FirstCreate = true };

            var pId = _projectMem.MetaData.Id;
            var pName = _projectMem.MetaData.Name;
            var vfNodes = new List<CVTreeNode>();
            foreach (var e in _projectMem.FolderMgr.Entities.Values) {
                var node = e as CVTreeNode;
                if(node == null) continue;

                // Vehicle-level nodes take the project name before they are passed on, and nodes
                // at other levels keep their names.
                if (node.Level == (int) LocationLevel.Vehicle) node.Name = pName;   //Zero Level
                vfNodes.Add(node);
            }

            // Only the forward message is handed over, and nothing for the tree is added to the
            // reverse message.
            var tu = new CVTreeStructureUpdate(nm, cvTreeStructure, vfNodes, "");
            tu.Add();
        }

        public NetMessage Reverse() { return _reverseNm; }
    }
}
