/*
 * Stores values as typed fields: strip is a double, and w_in and c_adj are ints, so text must be
 * parsed before it is assigned and these three default to 0. tml, the pc fields and the rest stay
 * strings.
 */
namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Sub Data에서 사용되는 Tml/Strip 정보를 파싱 후 저장하기 위한 클래스
    /// </summary>
    public class CompareSubSide
    {
        public string tml { get; set; }
        public double strip { get; set; }
        public string tml2 { get; set; }
        public string tml3 { get; set; }
        public string pc { get; set; }
        public string pc1 { get; set; }
        public string pc2 { get; set; }
        public string pc3 { get; set; }
        public string pc4 { get; set; }
        public string c_loc { get; set; }
        public string c_id { get; set; }
        public int w_in { get; set; }
        public int c_adj { get; set; }
        public string h_no { get; set; }
    }
}
