/*
 * Jig part with an image id, size text, a list of bundle ranges, a single bundle range starting at
 * 0 to 0, an applied location and a symbol id, all set by the parameterless constructor.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Parts
{
	public class Jig : Part
	{
		public Jig()
		{
			ImageId = "";
			Size = "";
			BundleRangeList = new List<ValueRange>();
			BundleRange = new ValueRange(0.0, 0.0);
			AppliedLocation = "";
			FBDSymbolid = "";
		}

		public string ImageId { get; set; }
		public string Size { get; set; }
		public List<ValueRange> BundleRangeList { get; set; }
		public ValueRange BundleRange { get; set; }
		public string AppliedLocation { get; set; }
		public string FBDSymbolid { get; set; }
	}
}
