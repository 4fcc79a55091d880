/*
 * Builds a message of two delete queries, one per settings collection, both using the given
 * project id as the document id.
 */
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Removes a project's setting and user constraint from the domain's common database.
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
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Common.ToString());
            // The ProjectSetting delete is queued first, then the UserConstraint one; the id is
            // not checked here and goes into both queries as given.
            NetObjAdder.AddDeleteDoc(nm, dn, CollectionNames.ProjectSetting, _projectId);
            NetObjAdder.AddDeleteDoc(nm, dn, CollectionNames.UserConstraint, _projectId);
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
