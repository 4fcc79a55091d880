/*
 * Builds a message that updates a project's stored content. In the CircuitDesigner module it also
 * renames the project's tree node and saves the whole tree again.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCProjectUpdate : INetMessageCreator
    {
        private readonly ProjectDB _projectMeta;
        private readonly CVTreeStructure _cvt;
        private readonly string _appId;

        public NMCProjectUpdate(ProjectDB project, CVTreeStructure cvt)
        {
            _projectMeta = project;
            _cvt = cvt;
            // The active module is read once here; both Create and the tree step depend on it.
            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public NetMessage Create()
        {
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);
            NetObjAdder.AddUpdateContent(nm, dn, CollectionNames.Project, _projectMeta);
            UpdateCVTreeStructure(nm);
            return nm;
        }

        // 모든 히라키탭에 대한 신규 프로젝트 이름으로 변경
        private void UpdateCVTreeStructure(NetMessage nm)
        {
            // Outside CircuitDesigner, or without a tree, only the project update is queued.
            if (_appId != Apps.CircuitDesigner.ToString())
                return;
            if (_cvt == null)
                return;
            var id = _projectMeta.Id;
            var name = _projectMeta.Name;
            // The node keyed by the project id takes the project's current name; this changes the
            // caller's tree object itself, not a copy.
            _cvt.Nodes[id].Name = name;
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);
            // Saved whole, as CVTreeStructureUpdate stores the tree (plain, not packed).
            NetObjAdder.AddSaveDoc(nm, dn, CollectionNames.CVTreeStructure, _cvt);
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
