using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Sub 파일로 넘어가는 부분의 DB Data Type
    /// </summary>
    public class SubGroupingDbModel : IEntity
    {
        /// <summary>
        /// Sub 파일로 넘어가는 부분의 DB Data Type
        /// </summary>
        public SubGroupingDbModel()
        {
            // Data starts as an empty list, not null, so adding entries needs no allocation.
            Name = "";
            Description = "";
            User = "";
            Info = "";
            DesignID = "";
            SavedDate = default(DateTime);
            Data = new List<string>();

            // The Id is generated last, but it does not depend on the fields above. Each new
            // instance gets a unique ObjectId string.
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
        public List<string> Data { get; set; }
    }
}
