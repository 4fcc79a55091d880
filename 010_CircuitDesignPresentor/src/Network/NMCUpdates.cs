using MongoRepository;
using NetDataPkg;
using NetDataAccess;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Builds one message holding an update query for every object in the list. A null list still
    /// gives a message, with no query.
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
               AccessConfigService.AccessConfiguration.User);

            if (_objs != null)
            {
                foreach (T obj in _objs)
                {
                    NetObjUtil.AddOlderFormUpdate(message, _appId, _table, obj);
                }
            }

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
