/*
 * Builds one message that updates the content of each given project setting and user constraint in
 * the domain's common database, skipping null lists and null items.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Setting;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCSettingUpdate : INetMessageCreator
    {
        private readonly List<ProjectSetting> _pss;
        private readonly List<UserConstraint> _ucs;


        public NMCSettingUpdate(List<ProjectSetting> pss, List<UserConstraint> ucs)
        {
            _pss = pss;
            _ucs = ucs;
        }

        /// <summary>
        /// Wraps each single value in a one-element list; a null argument becomes a list holding
        /// null, which Create then skips.
        /// </summary>
        public NMCSettingUpdate(ProjectSetting ps, UserConstraint uc) : this(new List<ProjectSetting>() { ps }, new List<UserConstraint>() { uc })
        {
        }

        public NetMessage Create()
        {
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Common.ToString());
            // Example: two settings and a null constraint give two update queries; if everything
            // is null, an empty message is returned.
            if (_pss != null)
            {
                foreach (var p in _pss)
                {
                    if (p == null)
                        continue;
                    NetObjAdder.AddUpdateContent(nm, dn, CollectionNames.ProjectSetting, p);
                }
            }
            if (_ucs != null)
            {
                foreach (var u in _ucs)
                {
                    if (u == null)
                        continue;
                    NetObjAdder.AddUpdateContent(nm, dn, CollectionNames.UserConstraint, u);
                }
            }

            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
