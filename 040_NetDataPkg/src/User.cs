/*
 * Two Mongo entities of the same shape, each pairing an Id with a Time string, both starting
 * empty; they differ only in type name.
 */
using MongoRepository;

namespace NetDataPkg
{
    public class UserLogRequestTime : IEntity
    {
        public UserLogRequestTime()
        {
            Id = "";
            Time = "";
        }

        public string Id { get; set; }

        public string Time { get; set; }
    }

    public class UserRevisionRequestTime : IEntity
    {
        public UserRevisionRequestTime()
        {
            Id = "";
            Time = "";
        }

        public string Id { get; set; }

        public string Time { get; set; }
    }
}
