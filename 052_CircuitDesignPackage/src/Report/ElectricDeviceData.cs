/*
 * Report row for an electric device that can be built empty, copied from another row, or converted
 * from an ElectricDeviceInfo with matching field names. Strings start empty, and Id comes from
 * Generator.NewId.
 */
using Lemonade;
using MongoRepository;
using Newtonsoft.Json;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report {
	public class ElectricDeviceData : ICircuitEntity {
		public string DesignId { get; set; }
		public string DESIGN { get; set; }
		public string Id { get; set; }
		public string DEVICE { get; set; }
		public string HARN { get; set; }
		public string TYPE { get; set; }
		public string PARENT { get; set; }
		public string COUNT { get; set; }

		public ElectricDeviceData() {
			DesignId = string.Empty;
			DESIGN = string.Empty;
			Id = Generator.NewId();
			DEVICE = string.Empty;
			HARN = string.Empty;
			TYPE = string.Empty;
			PARENT = string.Empty;
			COUNT = string.Empty;
		}

		/// <summary>
		/// Chains to the default constructor, whose new Id is then overwritten, so the copy keeps
		/// the source's Id rather than getting its own.
		/// </summary>
		public ElectricDeviceData(ElectricDeviceData ed) : this() {
			DesignId = ed.DesignId;
			DESIGN = ed.DESIGN;
			Id = ed.Id;
			DEVICE = ed.DEVICE;
			HARN = ed.HARN;
			TYPE = ed.TYPE;
			PARENT = ed.PARENT;
			COUNT = ed.COUNT;
		}

		public ElectricDeviceData(ElectricDeviceInfo ed) : this() {
			DesignId = ed.DesignId;
			DESIGN = ed.DESIGN;
			Id = ed.Id;
			DEVICE = ed.DEVICE;
			HARN = ed.HARN;
			TYPE = ed.TYPE;
			PARENT = ed.PARENT;
			COUNT = ed.COUNT;
		}
	}
}
