/*
 * Decides whether a pasted multicore's schematic and its connectivity still line up. It uses
 * per-wire paste evaluators, which the caller must assign to WireEvaluators before calling
 * Evaluate.
 */
using CircuitDesignPackage.Connectivity;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    class MulticorePasteEvaluator
    {
        public MulticorePasteEvaluator(SchmConn multicoreSchm, EntityConn multicoreCvty)
        {
            MulticoreSchm = multicoreSchm;
            MulticoreCvty = multicoreCvty;
            Indicators = new Dictionary<string, SchmConn>();
        }

        public SchmConn MulticoreSchm 
        { 
            get;

            private set; 
        }

        public EntityConn MulticoreCvty 
        { 
            get;

            private set;
        }

        public Dictionary<string, SchmConn> Indicators { get; private set; }

        /// <summary>
        /// Keyed by wire schematic id. Evaluate ignores wires that have no entry here.
        /// </summary>
        public Dictionary<string, WirePasteEvaluator> WireEvaluators { get; set; }

        /// <summary>
        /// Fails at once when a wire's schematic segment count differs from its evaluator's segment
        /// count. It then requires the number of distinct non-empty EntityConnIds among the
        /// evaluated wires to equal the multicore connectivity's child count. Example: with 3
        /// children and 4 wires, two of which share one EntityConnId, there are 3 distinct ids and
        /// the result is true. A wire with an empty id is not counted.
        /// </summary>
        public bool Evaluate()
        {
            int mcvtyChildCount = MulticoreCvty.ChildIds.Count;
            int isWireSchmSegmentSame = 0;
            int mcSchmWireCount = 0;
            int mcSchmInnerInnerCount = 0;
            
            Dictionary<string, int> WireCvtyId = new Dictionary<string, int>();
            foreach (var Wid in MulticoreSchm.ChildIds.Keys)
            {
                //判斷是否有存在子線段
                if (WireEvaluators.ContainsKey(Wid))
                {
                    WirePasteEvaluator wirePasteSchm = WireEvaluators[Wid];
                    SchmConn wireSchm = wirePasteSchm.WireSchm;
                    int wireSchmSegmentCount = wireSchm.ChildIds.Count;//wireSchm線段數
                    int segmentCount = wirePasteSchm.Segments.Count;//線段數
                    if (wireSchmSegmentCount == segmentCount) //檢查線段數有沒有相同
                    {
                        isWireSchmSegmentSame++;
                    }
                    else
                    {
                        return false;
                    }

                    mcSchmWireCount++;
                    if (!string.IsNullOrEmpty(wireSchm.EntityConnId))
                    {
                        //避免Indicator計算次數過多
                        if (!WireCvtyId.ContainsKey(wireSchm.EntityConnId))
                        {
                            mcSchmInnerInnerCount++;
                            WireCvtyId.Add(wireSchm.EntityConnId, 0);
                        }
                    }
                }
            }
            if (mcvtyChildCount == mcSchmInnerInnerCount && isWireSchmSegmentSame == mcSchmWireCount)
                return true;
            else
                return false;
            
        }
    }
}
