/*
 * Flat string record for one electric device row, tagged with a design id and its own record Id.
 */
namespace CircuitDesignPackage.Report
{
    using MongoRepository;

    public class ElectricDeviceInfo
    {
        /// <summary>
        /// Every text field starts empty rather than null, and Id gets a fresh value from
        /// Generator.NewId().
        /// </summary>
        public ElectricDeviceInfo()
        {
            this.DesignId = string.Empty;
            this.Id = Generator.NewId();
            this.DEVICE = string.Empty;
            this.DESIGN = string.Empty;
            this.HARN = string.Empty;
            this.TYPE = string.Empty;
            this.PARENT = string.Empty;
            this.COUNT = string.Empty;
        }

        /// <summary>
        /// Stores each argument as given, nulls included: name goes to DEVICE, dn to DESIGN and hnc
        /// to HARN. Unlike the parameterless constructor, this one generates no Id.
        /// </summary>
        public ElectricDeviceInfo(string designId, string id, string name, string dn, string hnc, string type, string parent, string count)
        {
            this.DesignId = designId;
            this.Id = id;
            this.DEVICE = name;
            this.DESIGN = dn;
            this.HARN = hnc;
            this.TYPE = type;
            this.PARENT = parent;
            this.COUNT = count;
        }

        public string DesignId { get; set; }

        public string Id { get; set; }

        public string DEVICE { get; set; }

        public string DESIGN { get; set; }

        public string HARN { get; set; }

        public string TYPE { get; set; }

        public string PARENT { get; set; }

        public string COUNT { get; set; }
    }
}
