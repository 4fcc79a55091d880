using CircuitDesignPackage.Setting;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Saves project settings and user constraints in the project manager database, whatever module
    /// is active.
    /// </summary>
    public class NMCSettingCreate : INetMessageCreator
    {
        private readonly ProjectSetting _ps;
        private readonly UserConstraint _uc;

        public NMCSettingCreate(ProjectSetting ps, UserConstraint uc)
        {
            _ps = ps;
            _uc = uc;
        }

        public NetMessage Create()
        {
            var appId = Apps.ProjectManager.ToString();
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            if (_ps != null)
            {
                // Settings are stored per module. For example, module "CircuitDesigner" gives the
                // id "CircuitDesigner" followed by the project manager app name.
                var id = AccessConfigService.AccessConfiguration.ActiveModule + appId; 
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Design, _ps, id, string.Empty);
            }
            // Either argument may be null. That part is then left out, and both null gives an
            // empty message.
            if (_uc != null)
            {
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Ruleset, _uc, "UserConstraint", string.Empty);
            }
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
