using MongoDB.Bson;
using MongoRepository;
using System;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 09M_POSUN의 History의 DB Data Type
    /// </summary>
    public class PosunHistory : IEntity
    {
        /// <summary>
        /// Posun History의 DB Data Type
        /// </summary>
        public PosunHistory()
        {
            // Each POSUN history record gets its own new ObjectId string as its primary key.
            Id = ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            Partnumber = "";
            // SimilarPN starts false and GroupCnt starts at zero. The caller sets both when the
            // run finishes.
            SimilarPN = false;
            GroupId = "";
            GroupCnt = 0;
            UserId = "";
            UserName = "";
            UserTeam = "";
            // DateTime.MinValue means the run time has not been recorded.
            Date = default(DateTime);
            ProgramTime = "";
            Ip = "";
            Ping = "";
        }
        /// <summary>
        /// DB에 이 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// DserignID을 구합니다.
        /// </summary>
        public string DesignID { get; set; }
        /// <summary>
        /// Info을 구합니다.
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// Partnumber을 구합니다.
        /// </summary>
        public string Partnumber { get; set; }
        /// <summary>
        /// SimilarPN을 구합니다.
        /// </summary>
        public bool SimilarPN { get; set; }
        /// <summary>
        /// GroupId을 구합니다.
        /// </summary>
        public string GroupId { get; set; }
        /// <summary>
        /// GroupCnt을 구합니다.
        /// </summary>
        public int GroupCnt { get; set; }
        /// <summary>
        /// UserId을 구합니다.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// UserName을 구합니다.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// UserTeam을 구합니다.
        /// </summary>
        public string UserTeam { get; set; }
        /// <summary>
        /// Date을 구합니다.
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// ProgramTime을 구합니다.
        /// </summary>
        public string ProgramTime { get; set; }
        /// <summary>
        /// Ip을 구합니다.
        /// </summary>
        public string Ip { get; set; }
        /// <summary>
        /// Ping을 구합니다.
        /// </summary>
        public string Ping { get; set; }
    }
}
