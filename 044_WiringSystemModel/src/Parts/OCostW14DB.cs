using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Ocost파일 formula데이터DB
    /// </summary>
    public class OCostW14DB : IEntity
    {
        /// <summary>
        /// ctor
        /// </summary>
        public OCostW14DB()
        {
            // A new ObjectId string is generated for every instance. Reusing an instance to store
            // a second record would collide on this Id.
            Id = ObjectId.GenerateNewId().ToString();
            ManufacturingPartNumber = "";
            RevisionId = "";
            PartNumber = "";
            // Data is null until the compressed binary is assigned. Readers must handle null
            // before decompressing.
            Data = null;
            UserId = "";
            UserName = "";
            UserIp = "";
            // DateTime.MinValue means the save time has not been set.
            SavedDate = default(DateTime);
            Project = "";
            Modelyear = "";
            Step = "";
            Item = "";
        }
        /// <summary>
        /// OCostW14 DB의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// ManufacturingPartNumber을 구합니다.
        /// </summary>
        public string ManufacturingPartNumber { get; set; }
        /// <summary>
        /// RevisionId을 구합니다.
        /// </summary>
        public string RevisionId { get; set; }
        /// <summary>
        /// PartNumber을 구합니다.
        /// </summary>
        public string PartNumber { get; set; }
        /// <summary>
        /// 저장된 zlib binary
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// User Id를 구합니다.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// User 명을 구합니다.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// User Ip를 구합니다.
        /// </summary>
        public string UserIp { get; set; }
        /// <summary>
        /// 저장 날짜를 구합니다.
        /// </summary>
        public DateTime SavedDate { get; set; }
        /// <summary>
        /// 프로젝트를 구합니다.
        /// </summary>
        public string Project { get; set; }
        /// <summary>
        /// 모델이어를 구합니다.
        /// </summary>
        public string Modelyear { get; set; }
        /// <summary>
        /// Step을 구합니다.
        /// </summary>
        public string Step { get; set; }
        /// <summary>
        /// Item을 구합니다.
        /// </summary>
        public string Item { get; set; }
    }
}
