/*
 * Plain string record for one net row. The parameterless constructor gives empty strings and a
 * newly generated ID.
 */
namespace CircuitDesignPackage.Report
{
    using MongoRepository;

    public class NetInfo
    {
        public NetInfo()
        {
            this.DesignId = string.Empty;
            this.ID = Generator.NewId();
            this.NET = string.Empty;
            this.DESIGN = string.Empty;
            this.HARN = string.Empty;
            this.PIN = string.Empty;
            this.PARENT = string.Empty;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so arguments are kept as
        /// given, nulls included: name goes to NET, dn to DESIGN and hnc to HARN.
        /// </summary>
        public NetInfo(string designId, string id, string name, string dn, string hnc, string pin, string parent)
        {
            this.DesignId = designId;
            this.ID = id;
            this.NET = name;
            this.DESIGN = dn;
            this.HARN = hnc;
            this.PIN = pin;
            this.PARENT = parent;
        }

        public string DesignId { get; set; }

        public string ID { get; set; }

        public string NET { get; set; }

        public string DESIGN { get; set; }

        public string HARN { get; set; }

        public string PIN { get; set; }

        public string PARENT { get; set; }
    }
}
