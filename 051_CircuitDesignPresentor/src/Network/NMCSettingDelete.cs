using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Removes a project's records from both the design and ruleset collections of the project
    /// manager database.
    /// </summary>
    public class NMCSettingDelete : INetMessageCreator
    {
        private readonly string _projectId;

        public NMCSettingDelete(string projectId)
        {
            _projectId = projectId;
        }

        public NetMessage Create()
        {
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.ProjectManager.ToString());
            // The same id is used in both collections, so settings and constraints are deleted
            // together.
            NetObjAdder.AddDeleteDoc(nm, dn, CollectionNames.Design, _projectId);
            NetObjAdder.AddDeleteDoc(nm, dn, CollectionNames.Ruleset, _projectId);
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
