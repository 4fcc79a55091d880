/*
 * Reloads the current user's permissions. The AuthManager passed in at construction is kept, and
 * RefreshPermission looks up the user's detail document in the "auth" store and hands its
 * Permissions to that manager.
 */
using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using NetDataPkg;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using AccessConfigService;

namespace CircuitDesignPresentor.Helper.Authority
{
    public class Authority
    {
        AuthManager _manager;

        public Authority(AuthManager manager)
        {
            _manager = manager;
        }

        public void RefreshPermission()
        {
            var user = AccessConfiguration.User;
            SzUserDtl detail = NetObjGetter.FindDocument<SzUserDtl>("auth", CollectionNames.UserDtl, user);
            // If no detail document is found for the user, the manager keeps whatever permissions
            // it already had.
            if (detail == null)
                return;
            _manager.SetAuthManager(detail.Permissions);
        }
    }
}
