/*
 * Builds a message under the settings manager module that deletes a project's font settings and
 * then its layer settings, each keyed by project id. Reverse returns null, so this deletion has no
 * undo message.
 */
using AccessConfigService;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCSettingDelete:INetMessageCreator
    {
        private readonly string _projectId;

        public NMCSettingDelete(string projectId)
        {
            _projectId = projectId;
        }

        public NetMessage Create()
        {
            string activeModule = Apps.SettingMgr.ToString();
            var nm = new NetMessage(AccessConfiguration.User, activeModule);
            NetQuery q2 = NetQuery.DeleteQuery((int)Tables.FontSetting, _projectId);
            NetQuery q1 = NetQuery.DeleteQuery((int)Tables.LayerSetting, _projectId);
            nm.Queries.Add(q2);
            nm.Queries.Add(q1);
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
