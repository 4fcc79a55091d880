/*
 * Associates a segment id with the circuits passing through it, keyed by string to WireData, plus
 * a diameter that stays 0 until set; both constructors start with an empty map.
 */
using System.Collections.Generic;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)

namespace CircuitDesignPackage.Report {
	public class SegmentContainCicuitInfo {
		public SegmentContainCicuitInfo() {
			this.SegmentId = string.Empty;
			this.Circuits = new Dictionary<string, WireData>();
		}
		public SegmentContainCicuitInfo(string segmentId) {
			this.SegmentId = segmentId;
			this.Circuits = new Dictionary<string, WireData>();
		}

		public string SegmentId {
			get; set;
		}
		public Dictionary<string, WireData> Circuits {
			get; set;
		}
		public double SegmentDiameter { get; set; }
	}
}
