/*
 * Plain row of numeric and text fields with no logic or defaults. Strings stay null and numbers
 * zero until set.
 */
namespace WiringSystem.Presentor.Bom
{
    public class MHData
    {
     
        public string IDNO { get; set; }
        public double Dia { get; set; }
        public int Branch { get; set; }
        public double Length { get; set; }
        public string Material { get; set; }
        public string Method { get; set; }
        public double Qty { get; set; }
        public string Location { get; set; }
        public string Category { get; set; }

     
    }

}
