// Stand-in for the Auth server (not the real server): the table of logged-in users, one entry per
// client connection, which LoginCheck and the duplicated-login refusal read.
using System;
using System.Collections.Generic;
using LiteNetLib;
using NetDataAccess;

namespace CADvizor.Servers
{
    internal sealed class SessionTable
    {
        private readonly Dictionary<NetPeer, UserLogin> _sessions = new Dictionary<NetPeer, UserLogin>();
        private long _nextNetworkId = 1;

        /// <summary>The connection on which the user is logged in, or null.</summary>
        public NetPeer FindPeer(string userId)
        {
            foreach (KeyValuePair<NetPeer, UserLogin> pair in _sessions)
            {
                if (string.Equals(pair.Value.User.Id, userId, StringComparison.Ordinal))
                    return pair.Key;
            }
            return null;
        }

        public bool IsLoggedIn(string userId)
        {
            return FindPeer(userId) != null;
        }

        /// <summary>Records a login on this connection, replacing any earlier login on it.</summary>
        public UserLogin Open(NetPeer peer, SzUser user)
        {
            DateTime now = DateTime.Now;
            UserLogin login = new UserLogin { User = user, InitTime = now, LastTime = now, NetworkId = _nextNetworkId++ };
            _sessions[peer] = login;
            return login;
        }

        /// <summary>Notes activity on the connection, if a user is logged in on it.</summary>
        public void Touch(NetPeer peer)
        {
            UserLogin login;
            if (_sessions.TryGetValue(peer, out login))
                login.LastTime = DateTime.Now;
        }

        /// <summary>Ends the login held by the connection; returns it, or null when there was none.</summary>
        public UserLogin Close(NetPeer peer)
        {
            UserLogin login;
            if (!_sessions.TryGetValue(peer, out login))
                return null;
            _sessions.Remove(peer);
            return login;
        }
    }
}
