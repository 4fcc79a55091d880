/*
 * Keeps a serializable set of circuit entities keyed by their Id, together with the linked
 * DesignDB's id, its item code and a tag. SetLinkIds ties the manager to a design. Add, Adds and
 * Update fill Datas, while Find, Contains, Values and Rmv read or remove entries. Every insert
 * skips an Id that is already present.
 */
using CircuitDesignPackage.Document;
using Lemonade;
using MsgPack.Serialization;
using MongoRepository;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage.Report
{
    public class ReportManager : ICircuitEntity
    {
        string _id;
        [MessagePackMember(1)]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        // 연결 정보
        string _relationId;
        [MessagePackMember(2)]
        public string RelationId
        {
            get { return _relationId; }
            set { _relationId = value; }
        }

        Dictionary<string, ICircuitEntity> _datas;
        [MessagePackMember(3)]
        public Dictionary<string, ICircuitEntity> Datas
        {
            get { return _datas; }
            set { _datas = value; }
        }

        string _itemCode;
        [MessagePackMember(4)]
        public string ItemCode
        {
            get { return _itemCode; }
            set { _itemCode = value; }
        }

        string _tag;
        [MessagePackMember(5)]
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public ReportManager()
        {
            Id = Generator.NewId();
            RelationId = "";
            Datas = new Dictionary<string, ICircuitEntity>();
            ItemCode = "";
            Tag = "";
        }

        /// <summary>
        /// Runs the default constructor to get a new Datas map, takes the source's Id in place of
        /// the generated one, and fills Datas from the source map through DictionaryUtil.Copy.
        /// </summary>
        public ReportManager(ReportManager rm) : this()
        {
            Id = rm.Id;
            RelationId = rm.RelationId;
            DictionaryUtil.Copy<string, ICircuitEntity>(rm.Datas, Datas);
            ItemCode = rm.ItemCode;
            Tag = rm.Tag;
        }

        /// <summary>
        /// An empty id keeps the current Id, and a null DesignDB leaves RelationId and ItemCode as
        /// they were.
        /// </summary>
        public void SetLinkIds(string id, DesignDB ddb)
        {
            if (!string.IsNullOrEmpty(id)) Id = id;
            if (ddb != null)
            {
                RelationId = ddb.Id;
                ItemCode = ddb.ItemCode;
            }
        }

        /// <summary>
        /// A null argument returns false and keeps the existing entries; otherwise all entries are
        /// dropped before the new set is added.
        /// </summary>
        public bool Update(IEnumerable<ICircuitEntity> ces)
        {
            if (ces == null) return false;
            Datas.Clear();

            return Adds(ces);
        }

        public bool Contains(string id)
        {
            if (Datas == null || Datas.Count == 0) return false;

            return Datas.ContainsKey(id);
        }

        /// <summary>
        /// Returns null for an empty id, an unknown id, or an entry that is not a T.
        /// </summary>
        public T Find<T>(string id) where T : class, ICircuitEntity
        {
            if (string.IsNullOrEmpty(id)) return null;
            if (!(Datas.ContainsKey(id))) return null;

            T t = Datas[id] as T;
            return t;
        }

        public bool Add(ICircuitEntity ce)
        {
            if (ce == null) return false;
            if (Datas.ContainsKey(ce.Id)) return false;

            Datas.Add(ce.Id, ce);
            return true;
        }

        /// <summary>
        /// Duplicates within ces or against Datas are skipped, which keeps the first entity for
        /// each Id. The result is true whenever ces is not null, even if nothing was added.
        /// </summary>
        public bool Adds(IEnumerable<ICircuitEntity> ces)
        {
            if (ces == null) return false;
            foreach (var ce in ces)
            {
                if (Datas.ContainsKey(ce.Id)) continue;
                Datas.Add(ce.Id, ce);
            }
            return true;
        }

        public bool Rmv(string id)
        {
            return Datas.Remove(id);
        }

        /// <summary>
        /// Filters entries by type and copies them into a list, so later changes to Datas do not
        /// alter the returned sequence.
        /// </summary>
        public IEnumerable<T> Values<T>()
        {
            return Datas.Values.OfType<T>().ToList();
        }
    }
}
