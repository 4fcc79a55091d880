// Written from its caller (066_MongoAccess MongoPool, which keeps it in the auth database beside
// SzLogin) because no file of the tree declares it; only the record key the repository needs.
using MongoRepository;

namespace NetDataPkg
{
    /// <summary>
    /// A logout record of the auth database (table <see cref="Tables.Logout"/>), keyed by the user
    /// id.
    /// </summary>
    public class SzLogout : IEntity, IEntity<string>
    {
        public SzLogout()
        {
            Id = string.Empty;
        }

        public string Id { get; set; }
    }
}
