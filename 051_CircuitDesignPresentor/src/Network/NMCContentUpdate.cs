/*
 * Builds a network message, stamped with the current user from the access configuration, that
 * carries an update-content entry for a list of entities of type T in one named database and
 * collection. The single-object constructor wraps its object in a one-element list.
 */
using NetDataAccess;
using AccessConfigService;
using MongoRepository;
using System.Collections.Generic;


namespace CircuitDesignPresentor.Network
{
    public class NMCContentUpdate<T> : NetDataPkg.INetMessageCreator where T : class, IEntity
    {
        readonly string _dbName;
        readonly NetDataPkg.CollectionNames _collectionName;
        readonly List<T> _objs;
        public NMCContentUpdate(string dbName, NetDataPkg.CollectionNames collectionName, List<T> objs)
        {
            _dbName = dbName; _collectionName = collectionName; _objs = objs;
        }

        public NMCContentUpdate(string dbName, NetDataPkg.CollectionNames collectionName, T obj) : this(dbName, collectionName, new List<T> { obj }) { }

        public NetMessage Create()
        {
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            // Only the list constructor can leave _objs null, and a null list yields a message
            // with no content entry rather than an exception.
            if (_objs != null)
                NetObjAdder.AddUpdateContent<T>(msg, _dbName, _collectionName, _objs);
            return msg;
        }

        public NetMessage Reverse() { return null; }
    }
}
