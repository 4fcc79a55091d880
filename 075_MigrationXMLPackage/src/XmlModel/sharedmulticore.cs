/*
 * Record for a multicore part: ids and name, supplier and customer part data, revision, weight,
 * sheath type, an indicator type, a list of member strings and a harness name.
 */
namespace Migration.XMLPackage.XmlModel
{

    public class sharedmulticore
    {
        public string baseid { get; set; }
        public string id { get; set; }
        public string name { get; set; }

        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }

        public string customername { get; set; }
        public string customerpartnumber { get; set; }
        public string partnumber { get; set; }
        public string revision { get; set; }
        public double weight { get; set; }

        public string sheathtype { get; set; }
        /// <summary>
        /// Members are held as plain strings rather than as conductor objects.
        /// </summary>
        public System.Collections.Generic.List<string> sharedconductmember { get; set; }
        public string sharedindicatortype { get; set; }

        public string harness { get; set; }

        /// <summary>
        /// Every string starts empty, weight starts at zero, and the member list starts empty but
        /// non-null, so no member is null after construction.
        /// </summary>
        public sharedmulticore()
        {
            this.baseid = "";
            this.id = "";
            this.name = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartnumber = "";
            this.partnumber = "";
            this.revision = "";
            this.weight = 0;

            this.sheathtype = "";
            this.sharedconductmember = new System.Collections.Generic.List<string>();
            this.sharedindicatortype = "";

            this.harness = "";
        }

    }

}
