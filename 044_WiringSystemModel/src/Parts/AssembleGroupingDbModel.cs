using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Assemble 파일로 넘어가는 부분의 DB Data Type
    /// </summary>
    public class AssembleGroupingDbModel : IEntity
    {
        /// <summary>
        /// Assemble 파일로 넘어가는 부분의 DB Data Type
        /// </summary>
        public AssembleGroupingDbModel()
        {
            Name = "";
            Description = "";
            User = "";
            Info = "";
            DesignID = "";
            Pn = "";
            SavedDate = default(DateTime);
            // Data is typed as object, so any serializable value can be stored. It starts as an
            // empty object, not null.
            Data = new object();

            // The Id is a fresh ObjectId string, so saving a new instance always creates a new
            // document.
            Id = ObjectId.GenerateNewId().ToString();
        }
        /// <summary>
        /// DB에 이 리스트가 갖는 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// DB에 이 리스트가 갖는 데이터의 foreign key
        /// </summary>
        public string DesignID { get; set; }
        /// <summary>
        /// Pn을 구합니다.
        /// </summary>
        public string Pn { get; set; }
        /// <summary>
        /// Info을 구합니다.
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// Name을 구합니다.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// User을 구합니다.
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Description을 구합니다.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// SavedDate을 구합니다.
        /// </summary>
        public DateTime SavedDate { get; set; }
        /// <summary>
        /// 데이터의 리스트
        /// </summary>
        public object Data { get; set; }
    }
}
