/*
 * Holds eight integer link numbers and a circuit name taken from fixed columns of a string record,
 * with zero meaning "not set". IsEmpty and CircuitType classify one record by which of its numbers
 * are set. GetMatchLinkInfo compares two records and returns the first shared number, together
 * with the link kind on each side, or null if nothing matches.
 */
using Lemonade;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WiringSystem.Presentor.Util
{
    public class LinkNumbers
    {
        /// <summary>
        /// Default instance with every number at zero, so IsEmpty is true and CircuitType is Main.
        /// </summary>
        public LinkNumbers()
        {
            sl = 0;
            sr = 0;
            m1 = 0;
            m2 = 0;
            m3 = 0;
            m4 = 0;
            tl = 0;
            tr = 0;

            CircuitName = "";
        }
        /// <summary>
        /// The record needs at least 73 entries, or indexing throws; columns 65 to 72 hold the
        /// numbers and column 1 holds the name.
        /// </summary>
        public LinkNumbers(string[] subListRecord)
        {
            // An empty column becomes 0. Non-numeric text makes Convert.ToInt32 throw
            // FormatException, and a null entry converts to 0.
            sl = subListRecord[65] == "" ? 0 : Convert.ToInt32(subListRecord[65]);
            sr = subListRecord[66] == "" ? 0 : Convert.ToInt32(subListRecord[66]);
            m1 = subListRecord[67] == "" ? 0 : Convert.ToInt32(subListRecord[67]);
            m2 = subListRecord[68] == "" ? 0 : Convert.ToInt32(subListRecord[68]);
            m3 = subListRecord[69] == "" ? 0 : Convert.ToInt32(subListRecord[69]);
            m4 = subListRecord[70] == "" ? 0 : Convert.ToInt32(subListRecord[70]);
            tl = subListRecord[71] == "" ? 0 : Convert.ToInt32(subListRecord[71]);
            tr = subListRecord[72] == "" ? 0 : Convert.ToInt32(subListRecord[72]);

            CircuitName = subListRecord[1];
        }

        public int sl { get; set; }
        public int sr { get; set; }
        public int m1 { get; set; }
        public int m2 { get; set; }
        public int m3 { get; set; }
        public int m4 { get; set; }
        public int tl { get; set; }
        public int tr { get; set; }

        public bool IsEmpty
        {
            get
            {
                // Only positive values count as set, so a record holding just zeros or negatives
                // is empty.
                if (sl > 0 || sr > 0 || m1 > 0 || m2 > 0 || m3 > 0 || m4 > 0 || tl > 0 || tr > 0) return false;
                else return true;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first hit wins: sl/sr pairings first, then tl and
        /// tr, and last this record's m1–m4 against the other's sl or sr. For example, this sl=5
        /// and ln.sr=5, with no earlier match, gives (5, (LJoint, RJoint)).
        /// </summary>
        public Pair<int, Pair<MatchLinkType, MatchLinkType>> GetMatchLinkInfo(LinkNumbers ln)
        {
            if (sl > 0 && ln.sl > 0)
            {
                if (sl == ln.sl) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(sl, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.LJoint, MatchLinkType.LJoint));
            }
            if (sr > 0 && ln.sr > 0)
            {
                if (sr == ln.sr) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(sr, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.RJoint, MatchLinkType.RJoint));
            }
            if (sl > 0 && ln.sr > 0)
            {
                if (sl == ln.sr) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(sl, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.LJoint, MatchLinkType.RJoint));
            }
            if (sr > 0 && ln.sl > 0)
            {
                if (sr == ln.sl) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(sr, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.RJoint, MatchLinkType.LJoint));
            }
            if (tl > 0 && ln.tl > 0)
            {
                if (tl == ln.tl) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(tl, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.LMultiBind, MatchLinkType.LMultiBind));
            }
            if (tr > 0 && ln.tr > 0)
            {
                if (tr == ln.tr) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(tr, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.RMultiBind, MatchLinkType.RMultiBind));
            }
            if (m1 > 0 || m2 > 0 || m3 > 0 || m4 > 0)
            {
                var subs = new List<int> { m1, m2, m3, m4 };
                // Keys are the positive m values. If two of them are equal, ToDictionary throws
                // ArgumentException.
                var ss = subs.Where(num => num > 0).ToDictionary(num => num);
                if (ss.Count > 0)
                {
                    // ln.sl of 0 never matches because every key is positive. The first link kind
                    // is None because this side matches through an m value rather than a joint.
                    if (ss.ContainsKey(ln.sl)) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(ln.sl, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.None, MatchLinkType.LJoint));
                    if (ss.ContainsKey(ln.sr)) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(ln.sr, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.None, MatchLinkType.RJoint));
                }
            }
            return null;
        }

        public string CircuitName { get; set; }
        /// <summary>
        /// The first split is on whether sl and sr are both zero, which selects the Main family.
        /// Then any positive m value adds "joint", and a positive tl or tr adds "multi-bind". For
        /// example, sl=0, sr=0, m2=3, tr=1 gives MainHasJointWidthMultiBind.
        /// </summary>
        public CircuitType CircuitType
        {
            get
            {
                if (sl == 0 && sr == 0)//Main
                {
                    if (m1 > 0 || m2 > 0 || m3 > 0 || m4 > 0)//Has joint
                    {
                        if (tl > 0 || tr > 0) return CircuitType.MainHasJointWidthMultiBind;
                        else return CircuitType.MainHasJoint;
                    }
                    else
                    {
                        if (tl > 0 || tr > 0) return CircuitType.MainWithMultiBind;
                        else return CircuitType.Main;
                    }
                }
                else//Sub, SubWithMultiBind, SubHasJoint, SubHasJointMultiBind
                {
                    // This branch is reached whenever sl or sr is non-zero, including negative
                    // values.
                    if (m1 == 0 && m2 == 0 && m3 == 0 && m4 == 0)
                    {
                        if (tl > 0 || tr > 0) return CircuitType.SubWithMultiBind;
                        else return CircuitType.Sub;
                    }
                    else
                    {
                        if (tl > 0 || tr > 0) return CircuitType.SubHasJointMultiBind;
                        else return CircuitType.SubHasJoint;
                    }
                }
            }
        }
    }
}
