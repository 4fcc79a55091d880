/*
 * Holds data for comparing a base wire route with a shorter one. It keeps segment ids, inline node
 * ids and a length for each path, plus shared end node ids and before-and-after wire rows. The
 * constructor sets every list to empty and both lengths to zero, so callers can add items without
 * null checks.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class OptimalPathData
    {
        public List<string> basePathSegIds { get; set; }
        public List<string> shortPathSegIds { get; set; }
        public List<string> baseInlineNodeIds { get; set; }
        public List<string> shortInlineNodeIds { get; set; }
        public List<string> endNodeIds { get; set; }
        public double basePathLen { get; set; }
        public double shortPathLen { get; set; }
        public List<CompareWireData> asisWireData { get; set; }
        public List<CompareWireData> tobeWireData { get; set; }


        public OptimalPathData()
        {
            this.basePathSegIds = new List<string>();
            this.shortPathSegIds = new List<string>();
            this.baseInlineNodeIds = new List<string>();
            this.shortInlineNodeIds = new List<string>();
            this.endNodeIds = new List<string>();
            this.basePathLen = 0;
            this.shortPathLen = 0;
            this.asisWireData = new List<CompareWireData>();
            this.tobeWireData = new List<CompareWireData>();
        }
    }

    /// <summary>
    /// One wire row for the comparison. Length, weight and cost are kept as text like the other
    /// fields, so a reader must parse them to compute with them.
    /// </summary>
    public class CompareWireData
    {
        public string ITEM { get; set; }
        public string WIRE { get; set; }
        public string FROM_CONNECTOR { get; set; }
        public string PIN_ID1 { get; set; }
        public string TO_CONNECTOR { get; set; }
        public string PIN_ID2 { get; set; }
        public string LEN { get; set; }
        public string WEIGHT { get; set; }
        public string COST { get; set; }

        /// <summary>
        /// Every field starts as an empty string rather than null.
        /// </summary>
        public CompareWireData()
        {
            this.ITEM = string.Empty;
            this.WIRE = string.Empty;
            this.FROM_CONNECTOR = string.Empty;
            this.PIN_ID1 = string.Empty;
            this.TO_CONNECTOR = string.Empty;
            this.PIN_ID2 = string.Empty;
            this.LEN = string.Empty;
            this.WEIGHT = string.Empty;
            this.COST = string.Empty;
        }
    }
}
