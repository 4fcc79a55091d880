/*
 * Copies the part numbers of tubes inserted before crimping onto the left or right contact record
 * of a sub record, one circuit union node at a time. Write walks the node's ordered tube segments
 * and picks a side with NearToLeft. NearToLeft compares lengths measured from the ends of the
 * index range that GetTubeRangeIndex builds. WriteTubes then fills the contact's part number
 * fields. The stamp dictionary lives as long as the writer, so each segment's tubes are written at
 * most once per instance, however many Write calls reach it.
 */
using System.Collections.Generic;
using Lemonade;

namespace WiringSystem.Presentor.Bom
{
    class BeforeCrimpingInsertTubeWriter
    {
        private readonly WireSubListMidOutput m_wsmo;
        /// <summary>
        /// Segment ids already written. Only the keys matter; the stored value is always 0.
        /// </summary>
        private readonly Dictionary<string, int> m_stamps;

        public BeforeCrimpingInsertTubeWriter(WireSubListMidOutput wsmo)
        {
            m_wsmo = wsmo;

            m_stamps = new Dictionary<string, int>();
        }

        /// <summary>
        /// Nodes without a crimp tube are left alone. A segment with no entry in the mid-output
        /// part number map is skipped before it is stamped, so a later call can still write it.
        /// </summary>
        public void Write(CircuitUnionNode cun, SubRecord sub)
        {
            if (!cun.ContainsCrimpTube) return;

            //본조립 이전 삽입 튜브 segment가 여러 개일 수 있음
            foreach (var pair in cun.OrderedBeforeCrimpingInsertTubeSegments)
            {
                var segmentId = pair.SecondItem;
                if (!m_wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap.ContainsKey(segmentId)) continue;

                if (m_stamps.ContainsKey(segmentId))
                {
                    continue;//단말서브의 전선에 한꺼번에 적용이 가능하기 때문에 같은 설치정보를 여러 번 기록하지 않게 한다
                }
                m_stamps.Add(segmentId, 0);

                // The segment's whole tube list goes to one side; nothing is split between left
                // and right.
                if (NearToLeft(cun, segmentId))
                    WriteTubes(sub.Left, m_wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap[segmentId]);
                else
                    WriteTubes(sub.Right, m_wsmo.BeforeCrimpingTubePartNumbersPerSegmentMap[segmentId]);
            }
        }

        /// <summary>
        /// Returns true only when cun.LeftLength at the range start is strictly smaller than
        /// cun.RightLength at the range end. For example, 120 against 120 is a tie and sends the
        /// tubes to the right.
        /// </summary>
        private bool NearToLeft(CircuitUnionNode cun, string segmentId)
        {
            Pair<int, int> startEnd = GetTubeRangeIndex(cun, segmentId);
            int start = startEnd.FirstItem;
            int end = startEnd.SecondItem;
            double l1 = cun.LeftLength(start);
            double l2 = cun.RightLength(end);

            if (l1 < l2) return true;
            
            return false;
        }

        /// <summary>
        /// Gives the first and last topology index covered by the segment, widened to its combined
        /// segments when there are several.
        /// </summary>
        private Pair<int, int> GetTubeRangeIndex(CircuitUnionNode cun, string segmentId)
        {
            int index = cun.TopologyIndexInHolePath(segmentId);
            // The range collapses to the segment's own index in three cases: the node has a single
            // tube segment, the segment has no combine set, or its set has one member.
            if (cun.BeforeCrimpingInsertTubeSegments.Count == 1 || !cun.CombineSegmentSetPerSegment.ContainsKey(segmentId))
                return new Pair<int, int>(index, index);
            else if (cun.CombineSegmentSetPerSegment[segmentId].Count == 1)
                return new Pair<int, int>(index, index);
            else
            {
                // Example: own index 4 with combined segments mapped to [2] and [6, 7] gives [4,
                // 2, 6, 7], sorted to [2, 4, 6, 7], so the range is (2, 7). Combined ids missing
                // from the index map add nothing.
                List<int> overlappedCoreIndexs = new List<int>() { index };
                List<string> segmentIds = cun.CombineSegmentSetPerSegment[segmentId];
                Dictionary<string, List<int>> indexMap = cun.ToSegmentIndexMap();
                foreach(var combinedSegmentId in segmentIds)
                {
                    if (combinedSegmentId.Equals(segmentId)) continue;

                    if (indexMap.ContainsKey(combinedSegmentId))
                    {
                        List<int> indexs = indexMap[combinedSegmentId];
                        foreach (var i in indexs)
                        {
                            overlappedCoreIndexs.Add(i);
                        }
                    }
                }
                overlappedCoreIndexs.Sort();
                int start = overlappedCoreIndexs[0];
                int end = overlappedCoreIndexs[overlappedCoreIndexs.Count - 1];
                return new Pair<int, int>(start, end);
            }
        }

        /// <summary>
        /// On a contact with no previous press part number yet, the first tube takes that slot and
        /// the rest are appended to the extra list; otherwise every tube is appended. Example: [T1,
        /// T2, T3] on an empty contact gives T1 in the slot and appends T2 and T3. An empty list
        /// changes nothing.
        /// </summary>
        private void WriteTubes(ContactRecord cr, List<string> tubePartNumbers)
        {
            int tubeCount = tubePartNumbers.Count;

            int index = 0;
            if (string.IsNullOrEmpty(cr.PreviousPressPartNumber) && tubeCount > 0)
            {
                index = 1;
                cr.PreviousPressPartNumber = tubePartNumbers[0];
            }

            for (int i = index; i < tubeCount; ++i)
            {
                cr.EtcPreviousPressPartNumbers.Add(tubePartNumbers[i]);
            }
        }
    }
}
