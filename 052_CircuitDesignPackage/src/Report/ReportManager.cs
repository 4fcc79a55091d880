using System.Collections.Generic;
using System.Linq;
using MsgPack.Serialization;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// 설계도의 product data의 저장 형식
    /// </summary>
    public class ReportManager : CircuitDesignPackage.Document.ICircuitEntity, MongoRepository.IEntity<string>
    {
        /// <summary>
        /// The MessagePackMember numbers fix the serialized layout. Renumbering or reusing one
        /// breaks reading data already stored.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string RelationId { get; set; }

        /// <summary>
        /// 하네스에 기록된 product data
        /// </summary>
        [MessagePackMember(3)]
        public Dictionary<string, ICircuitEntity> Datas { get; set; } //id

        /// <summary>
        /// 호환성 때문에 남겨둠(DB에 잡히는 Id표시)
        /// </summary>
        [MessagePackMember(4)]
        public string ItemCode { get; set; }

        /// <summary>
        /// 하네스에 Tagging된 Data
        /// </summary>
        [MessagePackMember(5)]
        public string Tag { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public ReportManager()
        {
            Id = Generator.NewId();
            RelationId = "";
            Datas = new Dictionary<string, ICircuitEntity>();
            ItemCode = "";
            Tag = "";
        }

        /// <summary>
        /// Keeps the source Id. Datas is copied into the dictionary built by this(), so the entity
        /// objects themselves end up shared unless DictionaryUtil.Copy clones them.
        /// </summary>
        public ReportManager(ReportManager rm)
            : this()
        {
            Id = rm.Id;
            RelationId = rm.RelationId;
            Lemonade.DictionaryUtil.Copy(rm.Datas, Datas);
            ItemCode = rm.ItemCode;
            Tag = rm.Tag;
        }

        /// <summary>
        /// 설계도가 저장된 시간 및 설계Db와의 id관계를
        /// 설정
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ddb"></param>
        public void SetLinkIds(string id, DesignDB ddb)
        {
            // An empty or null id keeps the current Id, and a null ddb keeps RelationId and
            // ItemCode.
            if (!string.IsNullOrEmpty(id)) Id = id;
            if (ddb != null)
            {
                RelationId = ddb.Id;
                ItemCode = ddb.ItemCode;
            }
        }

        /// <summary>
        /// Replaces all data. A null input returns false and clears nothing. Otherwise the map is
        /// emptied first, then refilled through Adds, so duplicates inside the input keep the first
        /// one.
        /// </summary>
        public bool Update(IEnumerable<ICircuitEntity> ces)
        {
            if (ces == null) return false;
            Datas.Clear();

            return Adds(ces);
        }

        /// <summary>
        /// Data를 포함하고 있는지 판정
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Contains(string id)
        {
            if (Datas == null || Datas.Count == 0) return false;
            return Datas.ContainsKey(id);
        }

        /// <summary>
        /// 특정 Entity를 찾는다
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        /// <returns></returns>
        public T Find<T>(string id)
            where T : class, ICircuitEntity
        {
            if (string.IsNullOrEmpty(id)) return null;
            if (!Datas.ContainsKey(id)) return null;

            // Returns null when the stored entity is not a T, the same as when the id is absent.
            T ce = Datas[id] as T;
            return ce;
        }

        /// <summary>
        /// 하네스에 설계Data를 추가한다
        /// </summary>
        /// <param name="ce"></param>
        /// <returns></returns>
        public bool Add(ICircuitEntity ce)
        {
            // Rejects both null and an Id already present, so an existing entry is never replaced.
            if (ce == null) return false;
            if (Datas.ContainsKey(ce.Id))
            {
                return false;
            }

            Datas.Add(ce.Id, ce);
            return true;
        }

        /// <summary>
        /// 복수의 설계도관련 Data를 하네스관리파일에 기록
        /// </summary>
        /// <param name="ces"></param>
        /// <returns></returns>
        public bool Adds(IEnumerable<ICircuitEntity> ces)
        {
            // Unlike Add, this skips duplicate Ids silently and returns true even when nothing was
            // added. A null element inside the input throws on ce.Id.
            if (ces == null) return false;
            foreach (ICircuitEntity ce in ces)
            {
                if (Datas.ContainsKey(ce.Id))
                {
                    continue;
                }

                Datas.Add(ce.Id, ce);
            }

            return true;
        }

        /// <summary>
        /// 해당 키를 가진 element를 지운다
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Rmv(string id)
        {
            // Returns false when the id is absent.
            return Datas.Remove(id);
        }

        /// <summary>
        /// 하네스 파일에 기록된 설계Data List 반환
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> Values<T>()
        {
            // Returns a materialized list, so later changes to Datas do not show in the result.
            return Datas.Values.OfType<T>().ToList();
        }
    }
}
