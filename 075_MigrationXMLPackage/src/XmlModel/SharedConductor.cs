/*
 * Flat record for one conductor, holding identity (base id, id, name), physical data such as
 * weight, outside diameter and cross-section, supplier and customer part numbers, descriptive code
 * and colour texts, a list of extra property objects and a list of string references. All members
 * are public mutable properties. The constructor only sets defaults and has no other logic.
 */
using System.Collections.Generic;
namespace Migration.XMLPackage.XmlModel
{

    public class SharedConductor
    {
        /// <summary>
        /// Extra entries of type property, kept beside the fixed fields below rather than replacing
        /// them.
        /// </summary>
        public List<property> propertyList { get; set; }
        public string baseid { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        /// <summary>
        /// Weight, outside diameter and cross-section are doubles that default to zero, so a zero
        /// can't be told apart from a value that was never set.
        /// </summary>
        public double weight { get; set; }
        public double outsidediameter { get; set; }
        public double wirecsa { get; set; }
        public string wirespec { get; set; }
        public string wirematerial { get; set; }
        public string wirecolor { get; set; }
        public string type { get; set; }
        public string groupname { get; set; }
        public string typecodedesc { get; set; }
        public string typecode { get; set; }
        public string matcodedesc { get; set; }
        public string colordesc { get; set; }
        public string partdesc { get; set; }
        public string suppliername { get; set; }
        public string supplierpartnumber { get; set; }
        public string customername { get; set; }
        public string customerpartNumber { get; set; }
        public string partnumber { get; set; }
        public string libraryref { get; set; }
        public string revsion { get; set; }
        public List<string> splicerefs { get; set; }
        public string optionexpression { get; set; }
        /// <summary>
        /// Held as a string, unlike the numeric weight, diameter and cross-section fields above.
        /// </summary>
        public string wirelength { get; set; }
        public string harness { get; set; }

        /// <summary>
        /// Both lists start empty but not null, so callers can add to them at once. Numeric fields
        /// start at zero, and each string assigned here starts empty.
        /// </summary>
        public SharedConductor()
        {
            this.propertyList = new List<property>();
            this.baseid = "";
            this.name = "";
            this.id = "";
            this.weight = 0;
            this.outsidediameter = 0;
            this.wirecsa = 0;
            this.wirespec = "";
            this.wirematerial = "";
            this.wirecolor = "";
            this.type = "";
            this.groupname = "";
            this.typecodedesc = "";
            this.typecode = "";
            this.matcodedesc = "";
            this.colordesc = "";
            this.partdesc = "";
            this.suppliername = "";
            this.supplierpartnumber = "";
            this.customername = "";
            this.customerpartNumber = "";
            this.partnumber = "";
            this.libraryref = "";
            this.revsion = "";
            this.splicerefs = new List<string>();
            this.optionexpression = "";
            this.harness = "";

        }
    }

}
