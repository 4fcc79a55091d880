using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// OCost파일 데이터 Key
    /// </summary>
    public class OCostDbPnKey : IEntity
    {
        /// <summary>
        /// DB에 이 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// User Id를 구합니다.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// User 명을 구합니다.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Count를 구합니다.
        /// </summary>
        public string Count { get; set; }
        /// <summary>
        /// 저장 날짜를 구합니다.
        /// </summary>
        public DateTime SavedDate { get; set; }
        /// <summary>
        /// 소요된 시간을 구합니다.
        /// </summary>
        public string ElapsedTime { get; set; }
        /// <summary>
        /// User Ip를 구합니다.
        /// </summary>
        public string UserIp { get; set; }
        /// <summary>
        /// 생성자
        /// </summary>
        public OCostDbPnKey()
        {
            // The key gets its own ObjectId string here. OCostDbPnValue documents reuse this Id to
            // link the stored data back to this key.
            Id = ObjectId.GenerateNewId().ToString();
            UserId = "";
            UserName = "";
            Count = "";
            // default(DateTime) is DateTime.MinValue and stands for "not saved yet". The caller
            // must set SavedDate before storing.
            SavedDate = default(DateTime);
            ElapsedTime = "";
            UserIp = "";
        }
    }
}
