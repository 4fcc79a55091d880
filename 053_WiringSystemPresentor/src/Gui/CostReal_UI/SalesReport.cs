/*
 * Plain data row of nine string properties with no logic of its own; anything that formats or
 * computes the values is outside this class.
 */
using WiringSystem.Model;


namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    public class SalesReport
    {
        /// <summary>
        /// Every property starts as an empty string, so a new row reads as blank rather than null
        /// until a caller assigns a value.
        /// </summary>
        public SalesReport()
        {
            구분 = "";
            생산수량 = "";
            원가개선율 = "";
            대당단가_원 = "";
            매출액_억원 = "";
            대당재료비_인정 = "";
            대당재료비_구매 = "";
            연간재료비_인정 = "";
            연간재료비_구매 = "";
        }
        /// <summary>
        /// Values are stored as raw text and nothing here parses or checks them.
        /// </summary>
        public string 구분 { get; set; }
        public string 생산수량 { get; set; }
        public string 원가개선율 { get; set; }
        public string 대당단가_원 { get; set; }
        public string 매출액_억원 { get; set; }
        public string 대당재료비_인정 { get; set; }
        public string 대당재료비_구매 { get; set; }
        public string 연간재료비_인정 { get; set; }
        public string 연간재료비_구매 { get; set; }
    }
}
