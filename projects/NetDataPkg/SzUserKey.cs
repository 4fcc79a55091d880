// Written from its caller (066_MongoAccess MongoPool, which keeps it in the auth database beside
// SzUser) because no file of the tree declares it; only the record key the repository needs.
using MongoRepository;

namespace NetDataPkg
{
    /// <summary>
    /// A user's key record in the auth database (table <see cref="Tables.UserKey"/>), keyed by the
    /// user id.
    /// </summary>
    public class SzUserKey : IEntity, IEntity<string>
    {
        public SzUserKey()
        {
            Id = string.Empty;
        }

        public string Id { get; set; }
    }
}
