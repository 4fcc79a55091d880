/*
 * Record for a shield: identity, supplier and customer part numbers, weight, length, a shield body
 * string and a list of connection strings.
 */
using System.Collections.Generic;
namespace Migration.XMLPackage.XmlModel
{

    public class xmlshield
    {
        public string baseid { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartnumber { get; set; }
        public string partnumber { get; set; }
        public double weight { get; set; }
        /// <summary>
        /// Unlike the string length on the conductor record, this length is a double that defaults
        /// to zero.
        /// </summary>
        public double wirelength { get; set; }
        public string shieldbody { get; set; }
        public List<string> connection { get; set; }

        /// <summary>
        /// Every string starts empty, both numbers start at zero, and the connection list starts
        /// empty but non-null, so no member is null after construction.
        /// </summary>
        public xmlshield()
        {
            this.baseid = "";
            this.id = "";
            this.name = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartnumber = "";
            this.partnumber = "";

            this.weight = 0;
            this.wirelength = 0;
            this.shieldbody = "";
            this.connection = new List<string>();

        }


    }
}
