/*
 * Holds the ids and names tied to one harness: its design id, wire and connector names, connector
 * node ids, and separate lists of segment, connector and other ids to create or delete. The class
 * has state only and no behaviour.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
	public class SingleHarnessData
	{
		public string OriDesignId { get; set; }
		
		public List<string> WireNames { get; set; }

		public List<string> ConnNames { get; set; }

		public List<string> ConnNodeIds { get; set; }

		public List<string> CreateSegIds { get; set; }

		public List<string> CreateConnIds { get; set; }

		public List<string> CreateOtherIds { get; set; }

		public List<string> DeleteSegIds { get; set; }

		public List<string> DeleteConnIds { get; set; }

		public List<string> DeleteOtherIds { get; set; }

		/// <summary>
		/// Starts the design id as an empty string and each list as a new empty list, so a new
		/// instance can be filled with Add without null checks. The public setters can still
		/// replace any list, including with null.
		/// </summary>
		public SingleHarnessData()
		{
			OriDesignId = string.Empty;
			
			WireNames = new List<string>();

			ConnNames = new List<string>();

			ConnNodeIds = new List<string>();

			CreateSegIds = new List<string>();

			CreateConnIds = new List<string>();

			CreateOtherIds = new List<string>();

			DeleteSegIds = new List<string>();

			DeleteConnIds = new List<string>();

			DeleteOtherIds = new List<string>();
		}
	}
}
