using System.Collections.Generic;

using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities.Setting
{
    /// <summary>
    /// System entry with per-team and per-rank permission maps; the Id is generated on
    /// construction.
    /// </summary>
    public class SystemPack : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }
        
        /// <summary>
        /// 시스템 코드
        /// </summary>
        public string SystemCode { set; get; }

        /// <summary>
        /// 시스템 이름
        /// </summary>
        public string SystemName { set; get; }

        /// <summary>
        /// 시스템 설명
        /// </summary>
        public string SystemDesc { set; get; }

        /// <summary>
        /// 시스템 UI
        /// </summary>
        public string SystemUI { set; get; }

        /// <summary>
        /// 시스템 팀 권한
        /// Key : 팀명, Value : 가능한 권한 옵션
        /// </summary>
        public Dictionary<string, string> SystemTeamAuthority { set; get; }

        /// <summary>
        /// 시스템 권한
        /// Key : 직급명, Value : 가능한 권한 옵션
        /// </summary>
        public Dictionary<string, string> SystemAuthority { set; get; }

        /// <summary>
        /// 이미지 바이너리 정보
        /// </summary>
        public byte[] ImageContent { set; get; }

        /// <summary>
        /// 시스템 팩 생성자
        /// </summary>
        public SystemPack()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.SystemCode = string.Empty;
            this.SystemName = string.Empty;
            this.SystemDesc = string.Empty;
            this.SystemUI = string.Empty;
            this.SystemTeamAuthority = new Dictionary<string, string>();
            this.SystemAuthority = new Dictionary<string, string>();
            // A one-byte placeholder, so ImageContent is never null on a new pack.
            this.ImageContent = new byte[1];
        }
    }

    /// <summary>
    /// Menu document; RelationId links the menu to another record and starts empty.
    /// </summary>
    public class SystemMenu : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }

        public string RelationId { set; get; }

        /// <summary>
        /// 메뉴 코드
        /// </summary>
        public string MenuCode { set; get; }

        /// <summary>
        /// 메뉴 이름
        /// </summary>
        public string MenuName { set; get; }

        /// <summary>
        /// 메뉴 설명
        /// </summary>
        public string MenuDesc { set; get; }

        /// <summary>
        /// 메뉴 UI
        /// </summary>
        public string MenuUI { set; get; }

        /// <summary>
        /// 메뉴 별 권한
        /// Key : 직급명, Value : 가능한 권한 옵션
        /// </summary>
        public Dictionary<string, string> MenuAuthority { set; get; }

        /// <summary>
        /// 이미지 바이너리 정보
        /// </summary>
        public byte[] ImageContent { set; get; }

        /// <summary>
        /// Every string starts empty, and the permission map starts empty.
        /// </summary>
        public SystemMenu()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.RelationId = string.Empty;
            this.MenuCode = string.Empty;
            this.MenuName = string.Empty;
            this.MenuDesc = string.Empty;
            this.MenuUI = string.Empty;
            this.MenuAuthority = new Dictionary<string, string>();
            // Same one-byte image placeholder as SystemPack.
            this.ImageContent = new byte[1];
        }
    }
}
