/*
 * Template labels whose values are shortened texts rather than the constant names:
 * CustomerPartNumber is "Customer PN" and Manufacturer is "Manufac".
 */
namespace CircuitDesignPackage.Data
{
    public class TemplateTxtCol
    {
        public const string Series = "Series";
        public const string CustomerPartNumber = "Customer PN";
        public const string VendorPartNumber = "Vendor PN";
        public const string Name = "Name";
        public const string PartNumber = "Part PN";
        public const string SupplierNumber = "Supplier PN";
        public const string Manufacturer = "Manufac";
    }
}
