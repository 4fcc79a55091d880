using MongoDB.Bson;
using MongoRepository;
using System;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 08D_NewClip의 History의 DB Data Type
    /// </summary>
    public class ClipHistory : IEntity
    {
        /// <summary>
        /// Clip History의 DB Data Type
        /// </summary>
        public ClipHistory()
        {
            // Each clip history record gets its own new ObjectId string as its primary key.
            Id = ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            GroupCnt = 0;
            UserId = "";
            UserName = "";
            UserTeam = "";
            // Date stays DateTime.MinValue until the caller records when the run happened.
            Date = default(DateTime);
            Ip = "";
            Ping = "";
        }
        /// <summary>
        /// DB에 이 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// DesignID을 구합니다.
        /// </summary>
        public string DesignID { get; set; }
        /// <summary>
        /// Info을 구합니다.
        /// </summary>
        public string Info { get; set; }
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
        /// Ip을 구합니다.
        /// </summary>
        public string Ip { get; set; }
        /// <summary>
        /// Ping을 구합니다.
        /// </summary>
        public string Ping { get; set; }
    }
}
