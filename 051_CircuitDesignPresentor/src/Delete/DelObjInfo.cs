/*
 * Collects what one delete operation will remove: schm/figure pairs, multicores reached by wires
 * or by indicators, nets, wires and pins marked for deletion, segments deleted per owning net or
 * wire, and figures to hide. The Dictionary<string,bool> maps are read out through the *SchmIds
 * properties, which keep only keys marked true. The nested segment maps are flattened to their
 * inner keys. Empty reports whether nothing at all has been gathered.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using ZenbeNex;
using Lemonade;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Delete
{
    public class DelObjInfo
    {
        /// <summary>
        /// Every map starts empty, but UpdateOffPageInfosBySideDelSegment and UptInfo stay null
        /// until they are assigned.
        /// </summary>
        public DelObjInfo()
        {
            DelSchmPairMap = new Dictionary<string, Pair<SchmConn, IFigure>>();
            DelMulticoreByWiresMap = new Dictionary<string, Dictionary<string, int>>();
            DelMulticoreByIndicatorsMap = new Dictionary<string, Dictionary<string, int>>();
            DelNetMap = new Dictionary<string, bool>();
            DelWireMap = new Dictionary<string, bool>();
            DelPinMap = new Dictionary<string, bool>();
            DelSideNetSegmentMap = new Dictionary<string, Dictionary<string, int>>();
            DelSideWireSegmentMap = new Dictionary<string, Dictionary<string, int>>();
            HideFigures = new Dictionary<string, IFigure>();
        }

        public Dictionary<string, Pair<SchmConn, IFigure>> DelSchmPairMap
        {
            get;
            set;
        }

        public Dictionary<string, Dictionary<string, int>> DelMulticoreByWiresMap
        {
            get;
            set;
        }

        public Dictionary<string, Dictionary<string, int>> DelMulticoreByIndicatorsMap
        {
            get;
            set;
        }

        public Dictionary<string, bool> DelNetMap
        {
            get;
            set;
        }

        public Dictionary<string, bool> DelWireMap
        {
            get;
            set;
        }

        public Dictionary<string, bool> DelPinMap
        {
            get;
            set;
        }

        /// <summary>
        /// The outer key is the owning id and the inner keys are segment ids; this class never
        /// reads the inner values.
        /// </summary>
        public Dictionary<string, Dictionary<string, int>> DelSideNetSegmentMap
        {
            get;
            set;
        }

        public Dictionary<string, Dictionary<string, int>> DelSideWireSegmentMap
        {
            get;
            set;
        }

        /// <summary>
        /// Not counted by Empty.
        /// </summary>
        public Dictionary<string, List<WireUptOffPageInfo>> UpdateOffPageInfosBySideDelSegment
        {
            get;
            set;
        }

        public Dictionary<string, IFigure> HideFigures
        {
            get;
            set;
        }

        public List<string> DelNetSchmIds
        {
            get { return ToList(DelNetMap); }
        }

        public List<string> DelWireSchmIds
        {
            get { return ToList(DelWireMap); }
        }

        public List<string> DelPinSchmIds
        {
            get { return ToList(DelPinMap); }
        }

        /// <summary>
        /// Flattens the inner keys of every entry, in the order the dictionaries enumerate them.
        /// The outer key is dropped, so a segment id listed under two owners appears twice.
        /// </summary>
        public List<string> DelSideNetSegmentSchmIds
        {
            get
            {
                var list = new List<string>();
                foreach(var kv in DelSideNetSegmentMap)
                {
                    list.AddRange(kv.Value.Keys);
                }
                return list;
            }
        }

        public List<string> DelSideWireSegmentSchmIds
        {
            get
            {
                var list = new List<string>();
                foreach (var kv in DelSideWireSegmentMap)
                {
                    list.AddRange(kv.Value.Keys);
                }
                return list;
            }
        }

        public UpdateInfo UptInfo
        {
            get; set;
        }

        /// <summary>
        /// Counts entries regardless of their values. A DelWireMap holding only false entries still
        /// makes Empty false, even though DelWireSchmIds is empty. The off-page map and UptInfo are
        /// not counted.
        /// </summary>
        public bool Empty
        {
            get
            {
                int cntDelSchm = DelSchmPairMap.Count;
                int cntDelMlticByWires = DelMulticoreByWiresMap.Count;
                int cntDelMlticByInds = DelMulticoreByIndicatorsMap.Count;
                int cntDelNet = DelNetMap.Count;
                int cntDelWire = DelWireMap.Count;
                int cntDelPin = DelPinMap.Count;
                int cntDelSideNetSegment = DelSideNetSegmentMap.Count;
                int cntDelSideWireSegment = DelSideWireSegmentMap.Count;
                int cntHideFigure = HideFigures.Count;
                int total = cntDelSchm + cntDelMlticByWires + cntDelMlticByInds + cntDelNet + cntDelWire + cntDelPin + cntDelSideNetSegment + cntDelSideWireSegment + cntHideFigure;
                return total == 0;
            }
        }

        /// <summary>
        /// Keeps only the keys whose value is true; for example, {a: true, b: false} yields [a].
        /// </summary>
        private List<string> ToList(Dictionary<string, bool> map)
        {
            var list = new List<string>();
            foreach (var kv in map)
            {
                if (kv.Value) list.Add(kv.Key);
            }
            return list;
        }
    }
}
