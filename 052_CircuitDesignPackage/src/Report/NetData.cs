/*
 * Report row for a net's pin and harness, built empty with a new Id, copied from another NetData,
 * or converted from a NetInfo. Both copy constructors run the default first and then overwrite
 * every field, including Id, so copies share the source's identity.
 */
using Lemonade;
using MongoRepository;
using Newtonsoft.Json;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report {
	public class NetData : ICircuitEntity {
		public string DesignId { get; set; }
		public string DESIGN { get; set; }
		public string Id { get; set; }
		public string NET { get; set; }
		public string HARN { get; set; }
		public string PIN { get; set; }
		public string PARENT { get; set; }

		public NetData() {
			DesignId = string.Empty;
			DESIGN = string.Empty;
			Id = Generator.NewId();
			NET = string.Empty;
			HARN = string.Empty;
			PIN = string.Empty;
			PARENT = string.Empty;
		}

		public NetData(NetData ni) : this() {
			DesignId = ni.DesignId;
			DESIGN = ni.DESIGN;
			Id = ni.Id;
			NET = ni.NET;
			HARN = ni.HARN;
			PIN = ni.PIN;
			PARENT = ni.PARENT;
		}

		/// <summary>
		/// NetInfo names its identifier ID, which maps here to Id.
		/// </summary>
		public NetData(NetInfo ni) : this() {
			DesignId = ni.DesignId;
			DESIGN = ni.DESIGN;
			Id = ni.ID;
			NET = ni.NET;
			HARN = ni.HARN;
			PIN = ni.PIN;
			PARENT = ni.PARENT;
		}
	}
}
