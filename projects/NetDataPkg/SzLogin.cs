// Written from its callers (066_MongoAccess MongoPool, 006_CADVizorSettingModule PnlUserMgr) because
// no file of the tree declares it; members are those the callers use.
using MongoRepository;

namespace NetDataPkg
{
    /// <summary>
    /// A login record of the auth database (table <see cref="Tables.Login"/>), keyed by the user
    /// id. With <see cref="CheckUser"/> set, a request carrying it asks the auth server whether the
    /// sender may change that user's account.
    /// </summary>
    public class SzLogin : IEntity, IEntity<string>
    {
        public SzLogin()
        {
            Id = string.Empty;
        }

        public string Id { get; set; }

        public bool CheckUser { get; set; }
    }
}
