/*
 * Wraps one entity update in a network message for the current user, marking every query in it
 * with the given tag.
 */
using MongoRepository;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NMCUpdate<T> : INetMessageCreator where T :class,IEntity 
    {
        private readonly T _obj;
        private readonly Tables _table;
        private readonly string _appId;
        private readonly string _tag;

        public NMCUpdate(T obj, Tables t, string appId, string tag = "")
        {
            _obj = obj;
            _table = t;
            _appId = appId;
            _tag = tag;
        }

        public NetMessage Create()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // A null entity still yields a message, with no update query.
            if (_obj != null) NetObjUtil.AddOlderFormUpdate(nm, _appId, _table, _obj);
            // The tag is set after NetObjUtil has added its queries, so each query it produced
            // carries it; the default tag is an empty string.
            foreach (NetQuery q in nm.Queries) q.Tag = _tag;
            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
