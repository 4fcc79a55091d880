/*
 * Plain row of nine string fields with no constructor or logic, so every field is null until set.
 */
namespace WiringSystem.Presentor.Bom
{
    public class uniqSublist
    {
        public string prjCode { get; set; }
        public string grpCode { get; set; }
        public string uniqueid { get; set; }
        public string subno { get; set; }
        public string cir_no { get; set; }
        public string part_no { get; set; }
        public string subgroup { get; set; }
        public string revision { get; set; }
        public string contents { get; set; }
    }

}
