/*
 * Gathers, for one harness taken from a design, the wire and connector names, connector node ids,
 * and the ids of segments, connectors and other objects to create or delete.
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
        /// Each list starts empty and OriDesignId as an empty string, so callers can add to any
        /// list at once without null checks.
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
