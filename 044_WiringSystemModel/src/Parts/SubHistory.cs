using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Sub 수행 History의 DB Data Type
    /// </summary>
    public class SubHistory : IEntity
    {
        /// <summary>
        /// Sub 수행 History의 DB Data Type
        /// </summary>
        public SubHistory()
        {
            // Each history record gets a fresh ObjectId string, so building a new record always
            // inserts rather than overwrites.
            Id = ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            SubType = "";
            Format = "";
            UserId = "";
            UserName = "";
            UserTeam = "";
            // DateTime.MinValue means the run date has not been recorded yet.
            Date = default(DateTime);
            ProgramTime = "";
            Ip = "";
            Ping = "";
            // PartnumberCnt is a separate field that starts at zero. Nothing here keeps it in step
            // with Partnumbers.Count, so the writer must set both.
            PartnumberCnt = 0;
            Partnumbers = new List<string>();
        }
        /// <summary>
        /// DB에 이 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// DB에 이 데이터의 foreign key
        /// </summary>
        public string DesignID { get; set; }
        /// <summary>
        /// DB에 이 데이터의 foreign key
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// SubType을 구합니다.
        /// </summary>
        public string SubType { get; set; }
        /// <summary>
        /// 저장 될때의 포맷을 구합니다.
        /// </summary>
        public string Format { get; set; }
        /// <summary>
        /// 유저의 Id을 구합니다.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 유저의 명을 구합니다.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 유저의 팀을 구합니다.
        /// </summary>
        public string UserTeam { get; set; }
        /// <summary>
        /// 수행된 날짜를 구합니다.
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// 수행시 소요된 시간을 구합니다.
        /// </summary>
        public string ProgramTime { get; set; }
        /// <summary>
        /// 유저의 해당 PC Ip 값을 구합니다.
        /// </summary>
        public string Ip { get; set; }
        /// <summary>
        /// 유저의 해당 PC 도메인 값을 구합니다.
        /// </summary>
        public string Ping { get; set; }
        /// <summary>
        /// 파트넘버의 개수
        /// </summary>
        public int PartnumberCnt { get; set; }
        /// <summary>
        /// 파트넘버List
        /// </summary>
        public List<string> Partnumbers { get; set; }
    }
}
