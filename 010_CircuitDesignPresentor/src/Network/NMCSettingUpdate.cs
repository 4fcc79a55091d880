/*
 * Builds one update message under the LmdSetting app id for the current user. It adds an update
 * entry for each non-null project setting and user constraint, and the lists are read when Create
 * runs. A null list or null entry is skipped, and the message still carries the update query even
 * when that query is empty.
 */
using System.Collections.Generic;
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPackage.Setting;
using AccessConfigService;
using CommPackage;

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

        public NetMessage Create()
        {
            string appId = Apps.LmdSetting.ToString();
            NetMessage nm = new NetMessage(AccessConfiguration.User, appId);
            NetQuery update = NetQuery.UpdateQuery();
            if (_pss != null)
            {
                foreach (var ps in _pss)
                {
                    if (ps == null) continue;
                    NetObjAdder.AddUpdate<ProjectSetting>(ps, NetDataPkg.Tables.ProjectSetting, update);
                }
            }
            if (_ucs != null)
            {
                foreach (var ps in _ucs)
                {
                    if (ps == null) continue;
                    NetObjAdder.AddUpdate<UserConstraint>(ps, NetDataPkg.Tables.UserConstraint, update);
                }
            }
            nm.Queries.Add(update);
            return nm;
        }

        /// <summary>
        /// Returns null, so this creator has no reverse message.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }
    }
}
