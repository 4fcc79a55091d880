/*
 * Gathers, in keyed maps, the connectivity ids and figures that a delete operation will remove or
 * hide. Flag maps hold each id with true or false, and their list properties return only the ids
 * marked true. Nested maps group segment ids under an outer key, and the segment list properties
 * flatten them. Empty counts entries across the maps the constructor creates.
 */
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Delete
{
    public class DelObjInfo
    {

        #region getter/setter

        /// <summary>
        /// Keyed by id; each value pairs the connectivity record with its figure.
        /// </summary>
        public Dictionary<string, Pair<SchmConn, IFigure>> DelSchmPairMap { get; set; }
        public Dictionary<string, Dictionary<string, int>> DelMulticoreByWiresMap { get; set; }
        public Dictionary<string, Dictionary<string, int>> DelMulticoreByIndicatorsMap { get; set; }

        /// <summary>
        /// A false entry keeps an id known without selecting it for deletion, because ToList drops
        /// it.
        /// </summary>
        public Dictionary<string, bool> DelNetMap { get; set; }
        public Dictionary<string, bool> DelWireMap { get; set; }
        public Dictionary<string, bool> DelPinMap { get; set; }
        public Dictionary<string, Dictionary<string, int>> DelSideNetSegmentMap { get; set; }
        public Dictionary<string, Dictionary<string, int>> DelSideWireSegmentMap { get; set; }
        /// <summary>
        /// Not created by the constructor, so it stays null until assigned, and Empty does not
        /// count it.
        /// </summary>
        public Dictionary<string, List<WireUptOffPageInfo>> UpdateOffPageInfosBySideDelSegment { get; set; }

        public Dictionary<string, IFigure> HideFigures { get; set; }

        public List<string> DelNetSchmIds
        {
            get
            {
                return ToList(DelNetMap);
            }
        }

        public List<string> DelWireSchmIds
        {
            get
            {
                return ToList(DelWireMap);
            }
        }

        public List<string> DelPinSchmIds
        {
            get
            {
                return ToList(DelPinMap);
            }
        }

        public List<string> DelSideNetSegmentSchmIds
        {
            get
            {
                List<string> segids = new List<string>();

                // Collects inner keys from every outer entry, so a segment id listed under two
                // outer keys appears twice.
                foreach (KeyValuePair<string, Dictionary<string,int>> kvp in DelSideNetSegmentMap)
                {
                    segids.AddRange(kvp.Value.Keys);
                }
                return segids;
            }
        }

        public List<string> DelSideWireSegmentSchmIds
        {
            get
            {
                List<string> segids = new List<string>();

                foreach (KeyValuePair<string, Dictionary<string, int>> kvp in DelSideWireSegmentMap)
                {
                    segids.AddRange(kvp.Value.Keys);
                }
                return segids;
            }
        }

        public UpdateInfo UptInfo { get; set; }

        public bool Empty
        {
            get
            {
                // Counts entries rather than true flags, so a map holding only false entries still
                // makes Empty false. UptInfo and UpdateOffPageInfosBySideDelSegment are left out.
                int c1 = DelSchmPairMap.Count;
                int c2 = DelMulticoreByWiresMap.Count;
                int c3 = DelMulticoreByIndicatorsMap.Count;
                int c4 = DelNetMap.Count;
                int c5 = DelWireMap.Count;
                int c6 = DelPinMap.Count;
                int c7 = DelSideNetSegmentMap.Count;
                int c8 = DelSideWireSegmentMap.Count;
                int c9 = HideFigures.Count;
                int c = c1 + c2 + c3 + c4 + c5 + c6 + c7 + c8 + c9;
                return c == 0;
            }
        }

        #endregion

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

        /// <summary>
        /// For example, {"a": true, "b": false} gives ["a"], and an empty map gives an empty list.
        /// </summary>
        private List<string> ToList(Dictionary<string, bool> map)
        {
            List<string> ids = new List<string>();
            foreach (KeyValuePair<string, bool> kvp in map)
            {
                if (kvp.Value) ids.Add(kvp.Key);
            }
            return ids;
        }

    }
}
