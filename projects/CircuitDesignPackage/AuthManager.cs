// Written from its callers because no file of the tree held it: the members are those the callers
// across the tree use (the app shells build it from the user's SzUserDtl; menus and commands ask
// it whether a permission such as "Edit Drawing" is granted).
using System.Collections.Generic;
using NetDataPkg;

namespace CircuitDesignPackage
{
    /// <summary>
    /// The logged-in user's rights: the domain and user, the read-only and read-write project ids,
    /// the permissions per application (Permission.AppId, with the permission names as the keys of
    /// Permission.Value) and, flattened from them, the granted permission names (AuthPermissions).
    /// </summary>
    public class AuthManager
    {
        public string Domain { get; set; }
        public string User { get; set; }

        /// <summary>
        /// Key and value are a project id, as in SzUserDtl.
        /// </summary>
        public Dictionary<string, string> ReadOnlyProjects { get; set; }
        public Dictionary<string, string> ReadWriteProjects { get; set; }

        public List<Permission> Permissions { get; set; }

        /// <summary>
        /// The granted permission names, for example "Edit Drawing" or "Edit Symbol Library".
        /// </summary>
        public Dictionary<string, string> AuthPermissions { get; set; }

        public AuthManager()
        {
            Domain = string.Empty;
            User = string.Empty;
            ReadOnlyProjects = new Dictionary<string, string>();
            ReadWriteProjects = new Dictionary<string, string>();
            Permissions = new List<Permission>();
            AuthPermissions = new Dictionary<string, string>();
        }

        public AuthManager(string domain, string user, Dictionary<string, string> readOnlyProjects,
            Dictionary<string, string> readWriteProjects, List<Permission> permissions) : this()
        {
            Domain = domain;
            User = user;
            if (readOnlyProjects != null) ReadOnlyProjects = readOnlyProjects;
            if (readWriteProjects != null) ReadWriteProjects = readWriteProjects;
            SetAuthManager(permissions);
        }

        /// <summary>
        /// Takes the given permissions and rebuilds the granted names from them.
        /// </summary>
        public void SetAuthManager(List<Permission> permissions)
        {
            Permissions = permissions ?? new List<Permission>();
            SetAuthManager();
        }

        /// <summary>
        /// Rebuilds the granted names from Permissions: every key of every Permission.Value; the
        /// first entry of a name wins.
        /// </summary>
        public void SetAuthManager()
        {
            var map = new Dictionary<string, string>();
            if (Permissions != null)
            {
                foreach (Permission pm in Permissions)
                {
                    if (pm == null || pm.Value == null) continue;
                    foreach (KeyValuePair<string, string> kv in pm.Value)
                    {
                        if (string.IsNullOrEmpty(kv.Key) || map.ContainsKey(kv.Key)) continue;
                        map.Add(kv.Key, kv.Value);
                    }
                }
            }
            AuthPermissions = map;
        }

        /// <summary>
        /// Whether the permission name is granted; the same test the menus make with
        /// AuthPermissions.ContainsKey.
        /// </summary>
        public bool EnabledByAuth(string authStr)
        {
            if (string.IsNullOrEmpty(authStr) || AuthPermissions == null) return false;
            return AuthPermissions.ContainsKey(authStr);
        }
    }
}
