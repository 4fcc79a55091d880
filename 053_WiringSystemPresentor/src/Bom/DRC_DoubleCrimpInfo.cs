/*
 * Holds one double crimp check row as text: Conn_Loc, Pin, Circuit, W_Name, SQ, Color and
 * Opt_Code.
 */
namespace WiringSystem.Presentor.Bom
{
    public class DRC_DoubleCrimpInfo
    {
        public string Conn_Loc { get; set; }
        public string Pin { get; set; }
        public string Circuit { get; set; }
        public string W_Name { get; set; }
        public string SQ { get; set; }
        public string Color { get; set; }
        public string Opt_Code { get; set; }
    }
}
