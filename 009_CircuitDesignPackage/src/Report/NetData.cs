/*
 * Net row that can be stored as a circuit entity. It can be built empty, from a NetInfo, or as a
 * copy of another NetData.
 */
namespace CircuitDesignPackage.Report
{
    using CircuitDesignPackage.Document;
    using MongoRepository;

    public class NetData : ICircuitEntity, IEntity, IEntity<string>
    {
        public NetData()
        {
            this.DesignId = string.Empty;
            this.DESIGN = string.Empty;
            this.Id = Generator.NewId();
            this.NET = string.Empty;
            this.HARN = string.Empty;
            this.PIN = string.Empty;
            this.PARENT = string.Empty;
        }

        /// <summary>
        /// Chaining to this() first sets empty defaults and a generated Id, then every field is
        /// overwritten from ni. So ni must not be null, and any null field in ni ends up null here.
        /// </summary>
        public NetData(NetInfo ni) : this()
        {
            this.DesignId = ni.DesignId;
            this.DESIGN = ni.DESIGN;
            // NetInfo names this value ID; it is stored as Id here.
            this.Id = ni.ID;
            this.NET = ni.NET;
            this.HARN = ni.HARN;
            this.PIN = ni.PIN;
            this.PARENT = ni.PARENT;
        }

        /// <summary>
        /// Field-by-field copy. Every field is an immutable string, so the copy shares no
        /// changeable state with its source.
        /// </summary>
        public NetData(NetData ni) : this()
        {
            this.DesignId = ni.DesignId;
            this.DESIGN = ni.DESIGN;
            this.Id = ni.Id;
            this.NET = ni.NET;
            this.HARN = ni.HARN;
            this.PIN = ni.PIN;
            this.PARENT = ni.PARENT;
        }

        public string DesignId { get; set; }

        public string DESIGN { get; set; }

        public string Id { get; set; }

        public string NET { get; set; }

        public string HARN { get; set; }

        public string PIN { get; set; }

        public string PARENT { get; set; }
    }
}
