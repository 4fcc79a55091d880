using MongoRepository;
using NetDataPkg;
using NetDataAccess;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Builds one message holding a single UPDATES query that contains every object in the list. A
    /// null list still sends an empty query.
    /// </summary>
    public class NMCUpdates<T> : INetMessageCreator
        where T : class, IEntity
    {
        private readonly List<T> _objs;
        private readonly Tables _table;
        private readonly string _appId;

        public NMCUpdates(List<T> objs, Tables t, string appId)
        {
            _objs = objs;
            _table = t;
            _appId = appId;
        }

        public NetMessage Create()
        {
            NetMessage message = new NetMessage(
               AccessConfigService.AccessConfiguration.User, _appId);
            NetQuery nq = new NetQuery(Operations.UPDATES);

            if (_objs != null)
            {
                foreach (T obj in _objs)
                {
                    NetObjAdder.AddUpdate<T>(obj, _table, nq);
                }
            }

            message.Queries.Add(nq);
            return message;
        }

        /// <summary>
        /// Returns null, so no inverse message is offered for an update.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }
    }
}
