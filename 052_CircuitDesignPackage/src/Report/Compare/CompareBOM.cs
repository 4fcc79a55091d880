/*
 * Holds one bill-of-materials line as text for comparison, with the quantity kept as a string.
 */
namespace CircuitDesignPackage.Report.Compare
{
    public class CompareBom
    {
       public string PartNumber { get; set; }

        public string Description { get; set; }

        public string Manufacturer { get; set; }

        public string Qty { get; set; }

        public string Unit { get; set; }

        public CompareBom()
        {
            PartNumber = string.Empty;
            Description = string.Empty;
            Manufacturer = string.Empty;
            Qty = string.Empty;
            Unit = string.Empty;
        }

        /// <summary>
        /// Stores the arguments as given, so passing null leaves that property null, unlike the
        /// parameterless constructor which uses empty strings.
        /// </summary>
        public CompareBom(string pn, string desc, string manufac, string qty, string unit)
        {
            PartNumber = pn;
            Description = desc;
            Manufacturer = manufac;

            Qty = qty;
            Unit = unit;
        }
    }
}
