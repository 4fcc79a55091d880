/*
 * Plain supplier record with an id, a name, four address lines, postcode, country, contact,
 * telephone and fax, all strings. It does not implement IEntity, and the constructor sets every
 * field to an empty string so none is null.
 */
namespace NetDataPkg
{
    public class SupplierElement
    {
        public string Id { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Contact { get; set; }
        public string Country { get; set; }
        public string Faxnumber { get; set; }
        public string Name { get; set; }
        public string Postcode { get; set; }
        public string Telephonenumber { get; set; }

        public SupplierElement()
        {
            Id = string.Empty;
            Address1 = string.Empty;
            Address2 = string.Empty;
            Address3 = string.Empty;
            Address4 = string.Empty;
            Contact = string.Empty;
            Country = string.Empty;
            Faxnumber = string.Empty;
            Name = string.Empty;
            Postcode = string.Empty;
            Telephonenumber = string.Empty;
        }
    }
}
