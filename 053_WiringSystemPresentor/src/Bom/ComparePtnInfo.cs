/*
 * Pairs a before and an after part reference (part, revision, BOM and sub ids) with a state
 * string.
 */
namespace WiringSystem.Presentor.Bom
{
    public class ComparePtnInfo
    {
        /// <summary>
        /// Every property starts as an empty string rather than null, so the values can be
        /// concatenated or compared without null checks.
        /// </summary>
        public ComparePtnInfo()
        {
            bfrPartNo = "";
            bfrRevNo = "";
            bfrBomID = "";
            bfrSubID = "";
            aftPartNo = "";
            aftRevNo = "";
            aftBomID = "";
            aftSubID = "";
            state = "";
        }
        public string bfrPartNo { get; set; }
        public string bfrRevNo { get; set; }
        public string bfrBomID { get; set; }
        public string bfrSubID { get; set; }
        public string aftPartNo { get; set; }
        public string aftRevNo { get; set; }
        public string aftBomID { get; set; }
        public string aftSubID { get; set; }
        public string state { get; set; }
    }
}
