/*
 * Records what sits in each cavity of a connector. A Cavity points to its parent through ParentId
 * and holds one CavityDetail per position. Each detail lists terminal ids, seal ids, a waterproof
 * type, a blank id and a terminal direction. New Cavity ids are Mongo ObjectIds in string form.
 */
using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Cavity : IEntity
    {
        public Cavity()
        {
            // An ObjectId string is 24 hex characters, unlike the GUID strings used as ids by
            // several other entities here.
            Id = ObjectId.GenerateNewId().ToString();
            ParentId = "";            
            CavityDetails = new List<CavityDetail>();
        }

        /// <summary>
        /// 캐비티의 아이디 입니다.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 캐비티를 포함한 커넥터 (에디터에선 카본?)의 아이디
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// 캐비티에 들어간 단말 정보에 관한 정보들의 리스트 입니다.
        /// </summary>
        public List<CavityDetail> CavityDetails { get; set; }
    }

    [Serializable]
    public class CavityDetail
    {
        /// <summary>
        /// A fresh detail has Number 0, no terminals or seals and empty strings, so none of its
        /// members is null.
        /// </summary>
        public CavityDetail()
        {
            this.Number = 0;
            this.TerminalIds = new List<string>();
            this.SealIds = new List<string>();
            WaterproofType = "";
            BlankId = "";
            TerminalDirection = "";
        }

        /// <summary>
        /// 캐비티의 위치 정보입니다.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 캐비티에 삽입되는 단말들의 아이디 리스트입니다.(복수 100% 가능)
        /// </summary>
        public List<string> TerminalIds { get; set; }

        /// <summary>
        /// 캐비티에 삽입되는 시일들의 아이디리스트 입니다.(100% 싱글임.)
        /// </summary>
        public List<string> SealIds { get; set; }

        /// <summary>
        /// 캐비티에 삽입되는 방수타입입니다. (다단차, 싱글)
        /// </summary>
        public string WaterproofType { get; set; }

        /// <summary>
        /// 블랭크 캐비티의 존재여부 (빈값아니면 데이터 가지고 있는거)
        /// </summary>
        public string BlankId { get; set; }

        /// <summary>
        /// 터미널 방향성
        /// </summary>
        public string TerminalDirection { get; set; }
    }
}
