/*
 * Plain data record for one assembly line. The constructor sets every string to empty and every
 * number to zero, so no property starts out null.
 */
namespace WiringSystem.Presentor 
{
    public class Assembly
    {
        public Assembly()
        {
            // Strings start as empty rather than null, so callers can compare or concatenate them
            // without null checks.
            IDNO = "";
            Dia = 0;
            Branch = 0;
            Length = 0;
            Material = "";
            Method = "";
            Qty = 0;
            Location = "";
            Category = "";
            GroupNo = "";
        }
        public string IDNO { get; set; }
        public double Dia { get;set;}
        public int Branch { get; set; }
        public int Length { get; set; }
        public string Material { get; set; }
        public string Method { get; set; }
        public double Qty { get; set; }
        public string Location { get; set; }
        public string Category { get; set; }
        public string GroupNo { get; set; }
    }
}
