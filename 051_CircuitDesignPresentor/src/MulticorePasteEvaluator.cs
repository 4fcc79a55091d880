/*
 * Decides whether a multicore can be pasted by comparing its schematic's wires with the
 * multicore's EntityConn, using one WirePasteEvaluator per wire.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using System.Collections.Generic;
namespace CircuitDesignPresentor
{
    /// <summary>
    /// 判断多芯线和包含Wire的多芯线能否被粘贴
    /// 多芯线能被复制的要求：1.其内部的导体数必须和其对应的EntityConn内的导体数一致；2.多芯线包含的Wire的导体数必须和对应的EntityConn内的导体数一致
    /// </summary>
    class MulticorePasteEvaluator
    {
        public MulticorePasteEvaluator(SchmConn multicoreSchm, EntityConn multicoreCvty)
        {
            MulticoreSchm = multicoreSchm;
            MulticoreCvty = multicoreCvty;
            Indicators = new Dictionary<string, SchmConn>();
        }
        public SchmConn MulticoreSchm { get; private set; }
        public EntityConn MulticoreCvty { get; private set; }
        public Dictionary<string, SchmConn> Indicators { get; private set; }
        /// <summary>
        /// Keyed by child schematic id. It must be assigned before Evaluate, because the
        /// constructor leaves it null.
        /// </summary>
        public Dictionary<string, WirePasteEvaluator> WireEvaluators { get; set; }
        /// <summary>
        /// 1.多芯线内含的电缆的总数与其对应的Cvty内的电缆的数量相等；
        /// 2.每个电缆的Conn的导体数和Cvty内含的导体数目相等。
        /// </summary>
        public bool Evaluate()
        {
            // The EntityConn's child count is the number of distinct wire EntityConn ids that the
            // schematic must reach.
            int indicatorCount = ((Connectivity)MulticoreCvty).ChildIds.Count;
            int chkPassCount = 0;
            int evaluatedWire = 0;
            int indWireCount = 0;
            Dictionary<string, int> wireCvtys = new Dictionary<string, int>();
            foreach (string childId in ((Connectivity)MulticoreSchm).ChildIds.Keys)
            {
                if (WireEvaluators.ContainsKey(childId))
                {
                    WirePasteEvaluator wpe = WireEvaluators[childId];
                    SchmConn wireSchm = wpe.WireSchm;
                    int wireSegmentCount = ((Connectivity)wireSchm).ChildIds.Count;
                    int cvtyCount = wpe.Segments.Count;
                    // A wire whose schematic child count differs from its evaluator's segment
                    // count fails the whole multicore at once.
                    if (wireSegmentCount == cvtyCount)
                    {
                        chkPassCount++;
                    }
                    else
                    {
                        return false;
                    }
                    evaluatedWire++;
                    // Wires that share one EntityConnId count once, and wires with none are not
                    // counted.
                    if (!string.IsNullOrEmpty(wireSchm.EntityConnId))
                    {
                        if (!wireCvtys.ContainsKey(wireSchm.EntityConnId))
                        {
                            indWireCount++;
                            wireCvtys.Add(wireSchm.EntityConnId, 0);
                        }
                    }
                }
            }
            // Example: an EntityConn with 3 children and wires linked to A, A, B and C gives 3
            // distinct ids, so the result is true; wires linked only to A and B give false.
            if (indicatorCount == indWireCount && chkPassCount == evaluatedWire)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
