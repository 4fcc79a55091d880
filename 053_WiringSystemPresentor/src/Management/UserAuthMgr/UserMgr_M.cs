/*
 * Defines the stored user account entity and a small id-and-name pair. The entity's constructor
 * assigns a fresh ObjectId string as its Id, an empty value to every string, zero to every
 * counter, empty lists, and the current local time to the password date. The BsonDefaultValue
 * attributes supply values for fields that are absent from a stored document.
 */
using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;


namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public class UserMgr_M : Entity
    {
        public UserMgr_M()
        {
            // Every new instance gets its own ObjectId string as Id, so two fresh instances never
            // share one.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.UserId = "";
            this.UserNm = "";
            this.PassWd = "";
            this.UserTp = "";
            this.UserTeam = "";
            this.UserAuth = "";
            this.UserAuth2 = "";
            this.OrgUserId = "";
            this.ConnStatus = 0;
            this.MenuAthList = new List<MENUAthList>();
            this.MenuConnStatus = new List<MENUConnStatus>();
            this.PwErrorCnt = 0;
            this.LicenseId = "";
            this.RegYn = ""; // Y 또는 N
            // MacAddress is the one string left unset here, so a new instance holds null there
            // while the other strings hold empty values.
            this.IpAddress = "";
            this.TrialVersionYn = ""; //체험판 무료 버전 여부  [ Y : 체험판, N : 정규버전 ]
            // PassWdDate starts at the local current time, not UTC.
            this.PassWdDate = System.DateTime.Now;          
            this.OpenDesignIdList = new List<string>();
        }

        //접속한 ID
        public string UserId { get; set; }


        /// <summary>
        /// The stored default for UserAuth is Designer, but the constructor sets an empty string,
        /// so a new instance and a document missing that field differ.
        /// </summary>
        [BsonDefaultValue("")]
        public string UserNm { get; set; }
        //비밀번호
        [BsonDefaultValue("")]
        public string PassWd { get; set; }
        //개인계정[A],팀계정[T]
        [BsonDefaultValue("")]
        public string UserTp { get; set; }
        //ID 팀
        [BsonDefaultValue("")]
        public string UserTeam { get; set; }
        //권한[Designer],[Manager],[Operator],[Viewer]
        [BsonDefaultValue("Designer")]
        public string UserAuth { get; set; }
        //보조권한   [T-Leader],[CM-Leader]  CM,TP 1:팀장
        [BsonDefaultValue("")]
        public string UserAuth2 { get; set; }
        //원 아이디
        [BsonDefaultValue("")]
        public string OrgUserId { get; set; }
        //메뉴 권한 설정 리스트 설정값
        public List<MENUAthList> MenuAthList { get; set; }
        //메뉴 권한 설정 리스트
        public List<MENUConnStatus> MenuConnStatus { get; set; }
        //연속된 비밀번호 오류 횟수
        [BsonDefaultValue(0)]
        public int PwErrorCnt { get; set; }
        //사용자 접속 상태
        [BsonDefaultValue(0)]
        public int ConnStatus { get; set; }
        //라이센스  ID [L]
        [BsonDefaultValue("")]
        public string LicenseId { get; set; }
        //라이센스 등록 여부 [Y]
        [BsonDefaultValue("")]
        public string RegYn { get; set; }
        //IP ADDRESS
        [BsonDefaultValue("")]
        public string IpAddress { get; set; }
        //MAC ADDRESS
        [BsonDefaultValue("")]
        public string MacAddress { get; set; }
        //체험판 무료 버전 여부  [Y : 체험판, N : 정규버전 ]
        [BsonDefaultValue("")]
        public string TrialVersionYn { get; set; }
        //체험판 무료 버전 생성 일자  --> ID 발행 일자  
        [BsonDefaultValue("")]
        public DateTime PassWdDate { get; set; }

        //사용자가 Open한 Design ID List
        public List<string> OpenDesignIdList { get; set; }
    }

    /// <summary>
    /// Pairs a user id with a display name; the public fields and the ID and Name properties read
    /// and write the same values.
    /// </summary>
    public class UserInfo
    {
        public string s_ID;
        public string s_Name;
        public string ID
        {
            get { return s_ID; }
            set { s_ID = value; }
        }
        public string Name
        {
            get { return s_Name; }
            set { s_Name = value; }
        }
        public UserInfo(string ID, string Name)
        {
            s_ID = ID;
            s_Name = Name;
        }
    }

   
}
