using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities.Setting
{
    /// <summary>
    /// 기초자료타입을 정의하기 위한 클래스
    /// </summary>
    public class FacilitiesLibType : IEntity
    {      
        /// <summary>
        /// mongoDB objectId
        /// </summary>
        public string Id { set; get; }

        /// <summary>
        /// 기초자료유형 코드
        /// </summary>
        public string TypeCode { set; get; }

        /// <summary>
        /// 기초자료유형(이름)
        /// </summary>
        public string TypeName { set; get; }

        /// <summary>
        /// 기초자료유형(설명)
        /// </summary>
        public string Description { set; get; }

        /// <summary>
        /// 기초자료 소속유형 리스트
        /// </summary>
        public List<FacilitiesLibSubType> SubTypes { set; get; }

        /// <summary>
        /// Starts as an empty instance, so callers can read DataMap without a null check.
        /// </summary>
        public ColumnAuthInfo ColumnAuthorizedInfo { set; get; }

        /// <summary>
        /// FacilitiesLibType 생성자
        /// </summary>
        public FacilitiesLibType()
        {
            // The Id is generated here; SubTypes and the column info start empty, not null.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.TypeCode = string.Empty;
            this.TypeName = string.Empty;
            this.Description = string.Empty;
            this.SubTypes = new List<FacilitiesLibSubType>();
            this.ColumnAuthorizedInfo = new ColumnAuthInfo();
        }     
    }

    /// <summary>
    /// 기초자료 세부유형 정의 
    /// </summary>
    public class FacilitiesLibSubType
    {
        /// <summary>
        /// 기초자료  세부유형 코드 
        /// </summary> 
        public string SubTypeCode { set; get; }

        /// <summary>
        /// 기초자료 세부유형 
        /// </summary>
        public string SubTypeName { set; get; }

        /// <summary>
        /// FacilitiesLibSubType 생성자
        /// </summary>
        public FacilitiesLibSubType()
        {
            // Subtype codes start empty; this is an embedded value, not a stored document.
            this.SubTypeCode = string.Empty;
            this.SubTypeName = string.Empty;
        }
    }

    /// <summary>
    /// 컬럼 지정 정보를 로딩하기 위해 유형(상위, 하위) 별 텍스트를 맵으로 
    /// 정의
    /// </summary>
    public class ColumnAuthInfo
    {
        // 열 태그 (예 ElectNetLength 등..)
        // 열 태그에 따른 Data

        // Data 는 세부 유형별로, 옵션값과 라벨이 컬럼, 목록 값들이 리스트로 정의 
        // 밸류값 => 다른 디펜던시로 보여진다. 
        // 표준연장길이, 옵션적용 등의 텍스트 값
        public Dictionary<string, List<string>> DataMap { set; get; }

        /// <summary>
        /// Each key maps to a list of strings; the map starts empty.
        /// </summary>
        public ColumnAuthInfo()
        {
            this.DataMap = new Dictionary<string, List<string>>();
        }
    }
    /// <summary>
    /// 기초자료 컬럼 정보
    /// </summary>
    public class ColumnFieldInfo
    {
        /// <summary>
        /// 컬럼 이름
        /// </summary>
        public string ColumnName { set; get; }

        /// <summary>
        /// 컬럼 설명
        /// </summary>
        public string ColumnDesc { set; get; }

        /// <summary>
        /// ColumnFieldInfo 생성자
        /// </summary>
        public ColumnFieldInfo()
        {
            // Both fields start empty so a new column has no null text.
            this.ColumnName = string.Empty;
            this.ColumnDesc = string.Empty;
        }
    }
}
