/*
 * Net record whose fields match NetData except that the identifier is named ID. The default
 * constructor gives empty strings and a new ID; the positional one maps name to NET, dn to DESIGN
 * and hnc to HARN.
 */
using Newtonsoft.Json;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)

namespace CircuitDesignPackage.Report {
	public class NetInfo {
		public string DesignId { get; set; }
		public string ID { get; set; }
		public string NET { get; set; }
		public string DESIGN { get; set; }
		public string HARN { get; set; }
		public string PIN { get; set; }
		public string PARENT { get; set; }

		public NetInfo() {
			DesignId = string.Empty;
			ID = Generator.NewId();
			NET = string.Empty;
			DESIGN = string.Empty;
			HARN = string.Empty;
			PIN = string.Empty;
			PARENT = string.Empty;
		}

		public NetInfo(string designId, string id, string name, string dn, string hnc, string pin, string parent) {
			DesignId = designId;
			ID = id;
			NET = name;
			DESIGN = dn;
			HARN = hnc;
			PIN = pin;
			PARENT = parent;
		}
	}
}
