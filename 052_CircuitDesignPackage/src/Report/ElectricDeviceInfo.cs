/*
 * Device record with the same fields as ElectricDeviceData; the default constructor sets empty
 * strings and a new Id from Generator.NewId.
 */
using Newtonsoft.Json;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)

namespace CircuitDesignPackage.Report {
	public class ElectricDeviceInfo {
		public string DesignId { get; set; }
		public string Id { get; set; }
		public string DEVICE { get; set; }
		public string DESIGN { get; set; }
		public string HARN { get; set; }
		public string TYPE { get; set; }
		public string PARENT { get; set; }
		public string COUNT { get; set; }

		public ElectricDeviceInfo() {
			DesignId = string.Empty;
			Id = Generator.NewId();
			DEVICE = string.Empty;
			DESIGN = string.Empty;
			HARN = string.Empty;
			TYPE = string.Empty;
			PARENT = string.Empty;
			COUNT = string.Empty;
		}

		/// <summary>
		/// Assigns arguments by position, with name going to DEVICE, dn to DESIGN and hnc to HARN;
		/// null arguments stay null, unlike the empty strings of the default constructor.
		/// </summary>
		public ElectricDeviceInfo(string designId, string id, string name, string dn, string hnc , string type , string parent , string count ) {
			DesignId = designId;
			Id = id;
			DEVICE = name;
			DESIGN = dn;
			HARN = hnc;
			TYPE = type;
			PARENT = parent;
			COUNT = count;
		}
	}
}
