/*
 * Plain data holders for comparing a base route with a shorter one. OptimalPathData keeps segment
 * ids, inline and end node ids, both lengths, and the wire rows before and after. CompareWireData
 * is one such wire row.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// 存储比较的数据
    /// </summary>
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

        /// <summary>
        /// Every list starts empty and both lengths start at zero, so a new instance can be filled
        /// with Add without null checks.
        /// </summary>
        public OptimalPathData()
        {
            basePathSegIds = new List<string>();
            shortPathSegIds = new List<string>();
            baseInlineNodeIds = new List<string>();
            shortInlineNodeIds = new List<string>();
            endNodeIds = new List<string>();

            basePathLen = 0;
            shortPathLen = 0;
            asisWireData = new List<CompareWireData>();
            tobeWireData = new List<CompareWireData>();
        }
    }

    public class CompareWireData
    {
        public string ITEM { get; set; }
        public string WIRE { get; set; }
        public string FROM_CONNECTOR { get; set; }
        public string PIN_ID1 { get; set; }
        public string TO_CONNECTOR { get; set; }
        public string PIN_ID2 { get; set; }
        /// <summary>
        /// Length, weight and cost are kept as text, so callers must parse them before doing
        /// arithmetic.
        /// </summary>
        public string LEN { get; set; }

        public string WEIGHT { get; set; }
        public string COST { get; set; }


        /// <summary>
        /// All fields start as empty strings rather than null.
        /// </summary>
        public CompareWireData() {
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
