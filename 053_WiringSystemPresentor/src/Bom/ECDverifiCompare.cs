/*
 * Holds one wire's verification row: WireName and an overall Result, then, for each of sq, col,
 * mat, floc, fpin, tloc, tpin and opt, three strings suffixed RES, ECD and CAD, eight triples in
 * all.
 */
namespace WiringSystem.Presentor.Bom
{
    public class ECDverifiCompare
    {
        public string WireName { get; set; }
        public string Result { get; set; }
        /// <summary>
        /// Each attribute keeps the order RES, ECD, CAD, so adding an attribute means adding all
        /// three members.
        /// </summary>
        public string sqRES { get; set; }
        public string sqECD { get; set; }
        public string sqCAD { get; set; }
        public string colRES { get; set; }
        public string colECD { get; set; }
        public string colCAD { get; set; }
        public string matRES { get; set; }
        public string matECD { get; set; }
        public string matCAD { get; set; }
        public string flocRES { get; set; }
        public string flocECD { get; set; }
        public string flocCAD { get; set; }
        public string fpinRES { get; set; }
        public string fpinECD { get; set; }
        public string fpinCAD { get; set; }
        public string tlocRES { get; set; }
        public string tlocECD { get; set; }
        public string tlocCAD { get; set; }
        public string tpinRES { get; set; }
        public string tpinECD { get; set; }
        public string tpinCAD { get; set; }
        public string optRES { get; set; }
        public string optECD { get; set; }
        public string optCAD { get; set; }
    }
}
