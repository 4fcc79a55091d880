using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;
namespace WiringSystem.Model.Facilities
{
    /// <summary>
    /// Tracks revisions and a running serial number for one table.
    /// </summary>
    public class FacilitiesRevision : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }
        
        /// <summary>
        /// Revision History List
        /// </summary>
        public List<History> Histories { set; get; }

        /// <summary>
        /// Facilities refered by Table Value in types.cs
        /// </summary>
        public int Table { set; get; }

        /// <summary>
        /// 해당 테이블 정보에 등록된 마지막 일련번호
        /// </summary>
        public int LastNumber { set; get; }

        /// <summary>
        /// 문서 생성 시간
        /// </summary>
        public string CreationTime { set; get; }

        /// <summary>
        /// 문서 생성 유저
        /// </summary>
        public string CreationUser { set; get; }

        /// <summary>
        /// 문서 삭제 여부
        /// </summary>
        public bool Deleted { set; get; }

        /// <summary>
        /// 삭제 유저
        /// </summary>
        public string DeletionUser { set; get; }

        /// <summary>
        /// 삭제 날짜
        /// </summary>
        public string DeletionTime { set; get; }

        public FacilitiesRevision()
        {
            this.Id = string.Empty;
            this.Histories = new List<History>();
            // -1 marks a revision not yet bound to a table.
            this.Table = -1;
            this.LastNumber = 0;
            this.CreationUser = string.Empty;
            this.DeletionUser = string.Empty;
            // Local time stored as text in "yyyy-MM-dd HH:mm:ss" form, so ordering by string
            // matches ordering by time.
            this.CreationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.DeletionTime = string.Empty;
        }

        /// <summary>
        /// Adds one to LastNumber, for example 4 becomes 5; it is not atomic, so concurrent callers
        /// can read the same value.
        /// </summary>
        public void IncreaseNumber()
        {
            int num = this.LastNumber;
            this.LastNumber = ++num;
        }
    }

    /// <summary>
    /// 해당 자재 변경 정보
    /// file multilevel structure depth3
    /// </summary>
    public class History
    {
        /// <summary>
        /// Each history entry gets its own generated BackupId; Time starts empty and must be set by
        /// the caller.
        /// </summary>
        public History()
        {
            this.RevisionNumber = 0;
            this.User = string.Empty;
            this.BackupId = ObjectId.GenerateNewId().ToString();
            this.Time = string.Empty;
        }

        /// <summary>
        /// 리비젼 번호
        /// </summary>
        public int RevisionNumber { get; set; }

        /// <summary>
        /// 누가
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// 백업-메인 연동 아이디
        /// </summary>
        public string BackupId { get; set; }

        /// <summary>
        /// 언제
        /// </summary>
        public string Time { get; set; }
    }
}
