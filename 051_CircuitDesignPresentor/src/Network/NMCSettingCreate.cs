using CircuitDesignPackage.Setting;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Saves project settings and user constraints in the domain's common database, whatever module
    /// is active, where NetObjGetter.GetProjectSetting and GetUserConstraint read them.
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
            var appId = Apps.Common.ToString();
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            if (_ps != null)
            {
                // The setting is kept under its own id (the project's); its category names the
                // module, e.g. module "Logic" gives "LogicCommon".
                var id = AccessConfigService.AccessConfiguration.ActiveModule + appId; 
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.ProjectSetting, _ps, id, string.Empty);
            }
            // Either argument may be null. That part is then left out, and both null gives an
            // empty message.
            if (_uc != null)
            {
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.UserConstraint, _uc, "UserConstraint", string.Empty);
            }
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
