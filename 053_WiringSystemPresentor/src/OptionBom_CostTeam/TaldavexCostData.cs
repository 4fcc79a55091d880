/*
 * Holds one stored cost record for a part code as a MongoRepository entity, with every value kept
 * as a string, including dates, rates and amounts. The default constructor assigns a fresh
 * ObjectId string as Id and empty strings to all other fields. The copy constructor duplicates
 * every field, Id included, so the copy carries the same record id as its source.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    using MongoRepository;
    using MongoDB.Bson;
    using MongoDB.Bson.Serialization;
    using MongoDB.Bson.Serialization.Attributes;

    public class TaldavexCostData : IEntity
    {
        /// <summary>
        /// A new id is generated on construction, so each default instance has a distinct Id before
        /// it is ever stored.
        /// </summary>
        public TaldavexCostData()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            TalrimexCode = "";
            품명 = "";
            원가VenCode = "";
            상태 = "";
            Seq = "";
            실적용일 = "";
            시스템적용일 = "";
            단위 = "";
            통화 = "";
            FOB단가 = "";
            단가 = "";
            관세가 = "";
            적용환율 = "";
            LDC율 = "";
            관세율 = "";
            적출국 = "";
            금형비상각수량 = "";
            금형비 = "";
            단가조정사유코드 = "";
            단가조정조정금액 = "";
            원재료개수 = "";
            원재료조정금액 = "";
            등록일 = "";
            등록자 = "";
            수정일 = "";
            수정자 = "";
        }

        /// <summary>
        /// Copies field by field. Strings are immutable, so later edits to either object do not
        /// affect the other. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public TaldavexCostData(TaldavexCostData o)
        {
            Id = o.Id;
            TalrimexCode = o.TalrimexCode;
            품명 = o.품명;
            원가VenCode = o.원가VenCode;
            상태 = o.상태;
            Seq = o.Seq;
            실적용일 = o.실적용일;
            시스템적용일 = o.시스템적용일;
            단위 = o.단위;
            통화 = o.통화;
            FOB단가 = o.FOB단가;
            단가 = o.단가;
            관세가 = o.관세가;
            적용환율 = o.적용환율;
            LDC율 = o.LDC율;
            관세율 = o.관세율;
            적출국 = o.적출국;
            금형비상각수량 = o.금형비상각수량;
            금형비 = o.금형비;
            단가조정사유코드 = o.단가조정사유코드;
            단가조정조정금액 = o.단가조정조정금액;
            원재료개수 = o.원재료개수;
            원재료조정금액 = o.원재료조정금액;
            등록일 = o.등록일;
            등록자 = o.등록자;
            수정일 = o.수정일;
            수정자 = o.수정자;
        }

        /// <summary>
        /// Holds the ObjectId's 24-character hex string.
        /// </summary>
        public string Id { get; set; }
        public string TalrimexCode { get; set; }
        public string 품명 { get; set; }
        public string 원가VenCode { get; set; }
        public string 상태 { get; set; }
        public string Seq { get; set; }
        /// <summary>
        /// Date values are stored as plain text, and no format is checked or enforced here.
        /// </summary>
        public string 실적용일 { get; set; }
        public string 시스템적용일 { get; set; }
        public string 단위 { get; set; }
        public string 통화 { get; set; }
        public string FOB단가 { get; set; }
        public string 단가 { get; set; }
        public string 관세가 { get; set; }
        public string 적용환율 { get; set; }
        public string LDC율 { get; set; }
        public string 관세율 { get; set; }
        public string 적출국 { get; set; }
        public string 금형비상각수량 { get; set; }
        public string 금형비 { get; set; }
        public string 단가조정사유코드 { get; set; }
        public string 단가조정조정금액 { get; set; }
        public string 원재료개수 { get; set; }
        public string 원재료조정금액 { get; set; }
        public string 등록일 { get; set; }
        public string 등록자 { get; set; }
        public string 수정일 { get; set; }
        public string 수정자 { get; set; }
    }
}
