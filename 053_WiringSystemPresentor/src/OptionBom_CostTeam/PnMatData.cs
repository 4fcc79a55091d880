/*
 * Holds one part material cost row as plain settable properties. String members default to empty
 * and the three double members default to 0.0, so a new instance has no null values. Nothing is
 * parsed or calculated here: text columns stay text, including the price and rate columns, while
 * only the three double columns hold numbers.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    public class PnMatData
    {
        public string 순위1 { get; set; }
        public string 순위2 { get; set; }
        public string 순위3 { get; set; }
        public string 품명1 { get; set; }
        public string 품명2 { get; set; }
        public string 규격 { get; set; }
        public string MATCHCODE { get; set; }
        public string 단위 { get; set; }
        public string 적출국 { get; set; }
        public string FOB단가 { get; set; }
        public string 통화 { get; set; }
        public string 적용환율 { get; set; }
        public string LDC율 { get; set; }
        public string 관세율 { get; set; }
        public string 관세 { get; set; }
        public string 단가 { get; set; }
        public double 소요량 { get; set; }
        public double 금액 { get; set; }
        public string YURACODE { get; set; }
        public double 구매단가 { get; set; }

        /// <summary>
        /// Assigns every member so that none is null before the caller fills it.
        /// </summary>
        public PnMatData()
        {
            순위1 = "";
            순위2 = "";
            순위3 = "";
            품명1 = "";
            품명2 = "";
            규격 = "";
            MATCHCODE = "";
            단위 = "";
            적출국 = "";
            FOB단가 = "";
            통화 = "";
            적용환율 = "";
            LDC율 = "";
            관세율 = "";
            관세 = "";
            단가 = "";
            소요량 = 0.0;
            금액 = 0.0;
            YURACODE = "";
            구매단가 = 0.0;
        }
    }
}
