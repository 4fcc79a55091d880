/*
 * Plain holders for network data changes: NetDeleteInfo carries a list of string and Tables pairs,
 * and NetUpdateInfo carries an entity, a Tables document and a NetQuery. Neither class validates
 * or copies what it is given; setters only store the reference.
 */
using NetDataPkg;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    public class NetDeleteInfo
    {
        List<Lemonade.Pair<string, NetDataPkg.Tables>> _delPairs;

        public NetDeleteInfo()
        {
            // Starts with an empty list, while the other constructor stores the given list as is,
            // null included.
            DelPairs = new List<Lemonade.Pair<string, NetDataPkg.Tables>>();
        }

        public NetDeleteInfo(List<Lemonade.Pair<string, NetDataPkg.Tables>> delPairs)
        {
            DelPairs = delPairs;
        }

       public List<Lemonade.Pair<string, NetDataPkg.Tables>> DelPairs
        {
            get
            {
                return _delPairs;
            }

            set
            {
                _delPairs = value;
            }
        }
    }

    public class NetUpdateInfo
    {
        MongoRepository.IEntity _table;
        NetDataPkg.Tables _doc;
        NetDataAccess.NetQuery _nq;

        public NetUpdateInfo()
        {
            // Both constructors build an update-operation query, so Nq is set unless replaced
            // through its setter.
            _nq = new NetDataAccess.NetQuery(NetDataAccess.Operations.Update, string.Empty, string.Empty);
        }

        public NetUpdateInfo(MongoRepository.IEntity table, Tables doc)
        {
            _nq = new NetDataAccess.NetQuery(NetDataAccess.Operations.Update, string.Empty, string.Empty);
            Doc = doc;
            Table = table;
        }

        public MongoRepository.IEntity Table
        {
            get
            {
                return _table;
            }

            set
            {
                _table = value;
            }
        }

        public Tables Doc
        {
            get
            {
                return _doc;
            }

            set
            {
                _doc = value;
            }
        }

        public NetDataAccess.NetQuery Nq
        {
            get
            {
                return _nq;
            }

            set
            {
                _nq = value;
            }
        }
    }
}
