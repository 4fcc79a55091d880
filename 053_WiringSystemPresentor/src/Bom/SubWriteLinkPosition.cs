/*
 * Assigns each joint number and multibind number found in a group of wire sub-records a column in
 * a row of seven link columns, numbered 0 to 6, and returns the result as a dictionary keyed by
 * those numbers. LinkPositionMap drives the steps. A short path handles groups with no mid strips,
 * no multibinds and no special core after the first record. Otherwise the first placement is made
 * around column 3, with a fallback when nothing was placed. Multibind columns then go just outside
 * the joint extent, mid strips shift next to those multibinds, and a final shift centres the used
 * columns. Joint and multibind numbers share one dictionary. SubWriteUtil holds the record
 * comparisons used here and by SubWriteInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;

namespace WiringSystem.Presentor.Bom
{
    internal class SubWriteLinkPosition
    {
        #region field

        /// <summary>
        /// Used only to ask its WireReferencer whether a record's circuit is a special core.
        /// </summary>
        private WireSubListMidOutput m_slm;

        #endregion

        public SubWriteLinkPosition(WireSubListMidOutput slm)
        {
            m_slm = slm;
        }

        public Dictionary<int, int> LinkPositionMap(List<SubRecord> subs, int numOfUnities)
        {
            Dictionary<int, int> linkNumIdxDict = new Dictionary<int, int>();
            // The ultrasonic layout is returned as it is, without multibind placement or centring.
            if (SetLinkPosForUltrasonic(subs, numOfUnities, linkNumIdxDict)) return linkNumIdxDict;

            Dictionary<int, int> lBindMap = new Dictionary<int, int>();
            Dictionary<int, int> rBindMap = new Dictionary<int, int>();

            // Fills the map with joint and strip columns, and collects multibind numbers per side
            // together with a record index.
            SetLinkPos(subs, numOfUnities, linkNumIdxDict, lBindMap, rBindMap);

            //  if found no Link Position information, return before align the link positions.
            if (SetLinkPosForNoLinks(subs, numOfUnities, linkNumIdxDict)) return linkNumIdxDict;

            // The extent covers the side joints only, is taken before multibind columns are added,
            // and always includes column 3.
            Pair<int, int> boundary                 = LinkPosBoundary(subs, numOfUnities, linkNumIdxDict);            
            int lMostPos                            = boundary.FirstItem;
            int rMostPos                            = boundary.SecondItem;
            List<int> lBindNums                     = new List<int>(lBindMap.Keys);
            List<int> rBindNums                     = new List<int>(rBindMap.Keys);
            Pair<List<int>, List<int>> bindNums     = new Pair<List<int>, List<int>>(lBindNums, rBindNums);

            // Multibinds must be placed before ResetJointLinkPosition, which reads their columns
            // to move the mid strips.
            SetMultibindLinkPosition(boundary, bindNums, linkNumIdxDict);
            ResetJointLinkPosition(subs, numOfUnities, linkNumIdxDict);

            // All multi-binds on a side share one column, so any multi-bind on a side widens that
            // side's extent by one column before centring. For example, joints in 3..4 with one
            // or more right binds give a right edge of 5.
            rMostPos += rBindNums.Count > 0 ? 1 : 0;
            lMostPos -= lBindNums.Count > 0 ? 1 : 0;

            // resetting position
            AlignCenter(lMostPos, rMostPos, linkNumIdxDict);

            return linkNumIdxDict;
        }

        #region private methods

        private bool SetLinkPosForUltrasonic(List<SubRecord> subs, int numOfSubs, Dictionary<int, int> linkNumToPosMap)
        {
            int firstPos                    = 3;

            Pair<int, int> moMap            = this.GetSymbolMoveOffsetPivotPairIdx(subs, numOfSubs);
            // Only a set rear pivot leads further. The offset map below can be empty only when no
            // record has mid strips, because any pivot chosen from a record with strips adds at
            // least one entry.
            if (moMap.SecondItem >= 0)
            {
                int pivIdx                      = moMap.SecondItem;
                Dictionary<int, int> moveOffMap = this.PivotWireLinkNumberToMoveOffsetMap(subs[pivIdx]);
                if (moveOffMap.Count == 0 && SubWriteUtil.ContainsNoneCutOffShieldCore(subs, numOfSubs, m_slm) == false)
                {
                    // Any multibind sends the group to the general layout instead.
                    if (SubWriteUtil.ContainsMultibind(subs, numOfSubs)) return false;
                    Dictionary<int, int> pivotIndexes= new Dictionary<int, int>();
                    // Records with both joints put the left joint at column 2 and the right at 3;
                    // a joint number already placed keeps its first column.
                    for (int i = 0 ; i < numOfSubs ; ++i)
                    {
                        SubRecord sub               = subs[i];
                        int jntNumL                 = sub.Left.JointNumber;
                        int jntNumR                 = sub.Right.JointNumber;
                        if (jntNumL > 0 && jntNumR > 0)
                        {
                            if (linkNumToPosMap.ContainsKey(jntNumL) == false)
                            {
                                linkNumToPosMap.Add(jntNumL, firstPos - 1);
                            }
                            if (linkNumToPosMap.ContainsKey(jntNumR) == false)
                            {
                                linkNumToPosMap.Add(jntNumR, firstPos);
                            }
                        }
                    }

                    int pivLeft, pivRight;
                    pivLeft                         = firstPos;
                    pivRight                        = firstPos;
                    // Remaining joints from the pivot record onward go to column 3, whichever side
                    // they are on.
                    for (int i = pivIdx; i < numOfSubs ; ++i)
                    {
                        SubRecord sub               = subs[i];
                        int jntNumL                 = sub.Left.JointNumber;
                        int jntNumR                 = sub.Right.JointNumber;
                        
                        if ( jntNumL > 0 && linkNumToPosMap.ContainsKey(jntNumL) == false) linkNumToPosMap.Add(jntNumL, pivLeft);

                        if ( jntNumR > 0 && linkNumToPosMap.ContainsKey(jntNumR) == false) linkNumToPosMap.Add(jntNumR, pivRight);
                    }

                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// A single link sits at column 3. Otherwise the links are centred in seven columns and the
        /// strip count is added to their start. Example: 4 links and 2 strips give offset 3, start
        /// 1, result 3; seven or more links start at 0.
        /// </summary>
        private int MostRightJointPosition(SubRecord mainSub, int totalLinks)
        {
            if (totalLinks == 1)
            {
                return 3;
            }
            else
            {
                int offset              = 7 - totalLinks;
                int startPos            = 0;
                if (offset > 0)
                {
                    startPos            = offset / 2;
                }
                return startPos + mainSub.MidStrips.Count;
            }
        }

        private void SetLinkPos(List<SubRecord> subs, int numOfUnities, Dictionary<int, int> linkNumToPosMap, Dictionary<int, int> lBindMap, Dictionary<int, int> rBindMap)
        {
            int firstPos        = 3;
            // Holds single-sided joints not yet placed, each parked at column 3, to be added only
            // after the pass.
            Dictionary<int, int> nolinkMap = new Dictionary<int, int>();

            for (int i = 0 ; i < numOfUnities ; ++i)
            {
                SubRecord sub   = subs[i];
                int jntNumL     = sub.Left.JointNumber;
                int jntNumR     = sub.Right.JointNumber;
                int numOfMidStrips = sub.MidStrips.Count;

                int bindNumL    = sub.Left.MultibindNumber;
                int bindNumR    = sub.Right.MultibindNumber;

                // Multibind numbers are only collected here; their columns are set later from the
                // joint extent.
                if (bindNumL > 0) lBindMap.AddNew<int, int>(bindNumL, i);
                if (bindNumR > 0) rBindMap.AddNew<int, int>(bindNumR, i);

                // Double joints take adjacent columns, left then right, defaulting to 3 and 4. An
                // already placed joint anchors its partner, and when both are placed the right one
                // wins: a right joint at 5 puts the left at 4.
                if (SubWriteUtil.IsDoubleJointWire(jntNumL, jntNumR))
                {
                    int lPos    = firstPos;
                    int rPos    = firstPos + 1;

                    if (linkNumToPosMap.ContainsKey(jntNumL))
                    {
                        lPos    = linkNumToPosMap[jntNumL];
                        rPos    = lPos + 1;
                    }
                    
                    if (linkNumToPosMap.ContainsKey(jntNumR))
                    {
                        rPos    = linkNumToPosMap[jntNumR];
                        lPos    = rPos - 1;
                    }

                    linkNumToPosMap.AddOrReset<int, int>(jntNumL, lPos);
                    linkNumToPosMap.AddOrReset<int, int>(jntNumR, rPos);
                }
                else
                {
                    // A single joint is not written into the map here; if unplaced it waits in
                    // nolinkMap at column 3.
                    if (jntNumL > 0)
                    {
                        int pos = firstPos;
                        if (linkNumToPosMap.ContainsKey(jntNumL))
                        {
                            pos = linkNumToPosMap[jntNumL];
                        }
                        else
                        {
                            if (nolinkMap.ContainsKey(jntNumL) == false) nolinkMap.Add(jntNumL, pos);
                        }
                    }
                    else if (jntNumR > 0)
                    {
                        int pos = firstPos;
                        bool both = SubWriteUtil.ExistBothJointOnRear(subs, numOfUnities, i);

                        if (linkNumToPosMap.ContainsKey(jntNumR))
                        {
                            pos = linkNumToPosMap[jntNumR];
                        }
                        else
                        {
                            if (nolinkMap.ContainsKey(jntNumR) == false) nolinkMap.Add(jntNumR, pos);
                        }

                        if (both) pos += 1;
                    }
                }

                // Mid strips run rightward from the column after the left joint, or end just
                // before the right joint when there is one, which overrides the left start.
                // Example: a right joint at 4 with 2 strips puts them at 2 and 3.
                if (numOfMidStrips > 0)
                {
                    int midStripPos         = firstPos;

                    if (jntNumL > 0)
                    {
                        int bindPos         = firstPos;
                        
                        if (linkNumToPosMap.ContainsKey(jntNumL))
                        {
                            bindPos         = linkNumToPosMap[jntNumL];
                        }

                        midStripPos         = bindPos + 1;
                    }

                    if (jntNumR > 0)
                    {
                        int bindPos         = firstPos;

                        if (linkNumToPosMap.ContainsKey(jntNumR))
                        {
                            bindPos         = linkNumToPosMap[jntNumR];
                        }

                        midStripPos         = bindPos - numOfMidStrips;
                    }

                    for (int msf = 0; msf < numOfMidStrips; ++msf)
                    {
                        int midStripJntNum = sub.MidStrips[msf].JointNumber;
                        // An already placed strip keeps its column, and the following strips
                        // continue from it.
                        if (linkNumToPosMap.ContainsKey(midStripJntNum))
                        {
                            midStripPos = linkNumToPosMap[midStripJntNum];
                        }

                        linkNumToPosMap.AddOrReset<int, int>(midStripJntNum, midStripPos);
                        midStripPos++;
                    }
                }
            }

            // resolving the nolinkMap
            if (linkNumToPosMap.Count > 0)
            {
                foreach (var kv in nolinkMap)
                {
                    if (linkNumToPosMap.ContainsKey(kv.Key) == false) linkNumToPosMap.Add(kv.Key, kv.Value);
                }
            }

            // With nothing placed and no multibinds, parked joints are dropped and the map stays
            // empty, so SetLinkPosForNoLinks lays them out instead.
            if (linkNumToPosMap.Count == 0 && (lBindMap.Count > 0 || rBindMap.Count > 0))
            {
                foreach (var kv in nolinkMap)
                {
                    if (linkNumToPosMap.ContainsKey(kv.Key) == false) linkNumToPosMap.Add(kv.Key, kv.Value);
                }

                // With no joints at all, multibinds alone fill the layout: right binds at 3, left
                // binds at 2 when right binds exist, otherwise at 3.
                if (linkNumToPosMap.Count == 0)
                {
                    int rPos                    = firstPos;

                    if (rBindMap.Count > 0)
                    {
                        foreach (var kv in rBindMap)
                        {
                            linkNumToPosMap.AddOrReset<int, int>(kv.Key, rPos);
                        }
                        rPos--;
                    }

                    if (lBindMap.Count > 0)
                    {
                        foreach (var kv in lBindMap)
                        {
                            linkNumToPosMap.AddOrReset<int, int>(kv.Key, rPos);
                        }
                    }
                }
            }
        }
        #region set link pos for no links

        private bool SetLinkPosForNoLinks(List<SubRecord> subs, int numOfUnities, Dictionary<int, int> linkNumToPosMap)
        {
            // Runs only when the earlier placement left the map empty; returning true stops
            // LinkPositionMap before multibind placement and centring.
            if (linkNumToPosMap.Count > 0) return false;

            int defaultPos      = 3;
            bool findMidLine    = false;
            bool findRawLine    = false;
            for (int i = 0 ; i < numOfUnities ; ++i)
            {
                SubRecord sub   = subs[i];
                int jntNumL     = sub.Left.JointNumber;
                int jntNumR     = sub.Right.JointNumber;
                if (jntNumL > 0) findMidLine = true;
                if (jntNumR > 0) findRawLine = true;
            }

	        int lptr            = defaultPos;
            int rptr            = defaultPos;

            // Left joints go to 3, and right joints go to 3, or to 4 when some record has a left
            // joint and some record has a right one, so the two sides then use separate columns.
            if (findMidLine && findRawLine)
            {
                rptr            = lptr + 1;
            }

            for (int i = 0 ; i < numOfUnities ; ++i)
            {
                SubRecord sub   = subs[i];
                int jntNumL     = sub.Left.JointNumber;
                if (jntNumL > 0)
                {
                    linkNumToPosMap.AddNew<int, int>(jntNumL, lptr);
                }

                int jntNumR     = sub.Right.JointNumber;

                if (jntNumR > 0)
                {
                    linkNumToPosMap.AddNew<int, int>(jntNumR, rptr);
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Wire 에 연결된 jointNumber 들이 7개의 link 칸들 중에서 어느 위치에 포함되는지 계산하여 boundary 를 Pair<int-left, int-right> 로 반환한다.
        /// </summary>
        /// <param name="subs"></param>
        /// <param name="numOfSubs"></param>
        /// <param name="linkNumToPosMap"></param>
        /// <returns></returns>
        private Pair<int, int> LinkPosBoundary(List<SubRecord> subs, int numOfSubs, Dictionary<int, int> linkNumToPosMap)
        {
            int defaultPos  = 3;
            // Starting both ends at 3 keeps column 3 inside the extent even when every joint lies
            // to one side; mid-strip and multibind columns are not considered.
            int lPos        = defaultPos;
            int rPos        = defaultPos;
            for (int i = 0 ; i < numOfSubs ; ++i)
            {
                SubRecord sub   = subs[i];
                int jntNumL     = sub.Left.JointNumber;

                if (jntNumL > 0)
                {
                    int curPos      = linkNumToPosMap[jntNumL];
                    if (curPos < lPos) lPos    = curPos;
                    if (curPos > rPos) rPos    = curPos;
                }

                int jntNumR     = sub.Right.JointNumber;

                if (jntNumR > 0)
                {
                    int curPos      = linkNumToPosMap[jntNumR];
                    if (curPos > rPos) rPos = curPos;
                    if (curPos < lPos) lPos    = curPos;
                }
            }

            return new Pair<int, int>(lPos, rPos);
        }

        private void SetMultibindLinkPosition(Pair<int, int> boundary, Pair<List<int>, List<int>> bindNums, Dictionary<int, int> linkNumToPosMap)
        {
            int lMostPos    = boundary.FirstItem;
            int rMostPos    = boundary.SecondItem;

            List<int> lBindNums = bindNums.FirstItem;
            List<int> rBindNums = bindNums.SecondItem;

            foreach (var bindNum in lBindNums)
            {
                // All left multibinds take the column left of the extent, floored at 0, and all
                // right ones take the column to its right, capped at 6. Example: extent 3..4 puts
                // left binds at 2 and right binds at 5.
                int pos         = lMostPos - 1 < 0 ? 0 : lMostPos - 1;
                linkNumToPosMap.AddNew<int, int>(bindNum, pos);
            }

            foreach (var bindNum in rBindNums)
            {
                int pos     = rMostPos + 1 > 6 ? 6 : rMostPos + 1;
                linkNumToPosMap.AddNew<int, int>(bindNum, pos);
            }
        }

        private void ResetJointLinkPosition(List<SubRecord> subs, int numOfUnities, Dictionary<int, int> linkNumToPosMap)
        {
            for (int i = 0 ; i < numOfUnities ; ++i)
            {
                SubRecord sub   = subs[i];
                int numOfStrips = sub.MidStrips.Count;
                // Records without mid strips have nothing to move.
                if (numOfStrips == 0) continue;

                int bindNumL    = sub.Left.MultibindNumber;
                int bindNumR    = sub.Right.MultibindNumber;

                int sptL        = sub.MidStrips[0].JointNumber;
                int spnR        = sub.MidStrips[numOfStrips - 1].JointNumber;
                int sptPosL     = linkNumToPosMap[sptL];
                int sptPosR     = linkNumToPosMap[spnR];

                // A left multibind sets a shift that puts the first strip one column right of the
                // bind. Example: bind at 1 and first strip at 3 give -1, moving that strip to 2.
                int offset      = 0;

                if (bindNumL > 0) 
                {
                    int posMulti1   = linkNumToPosMap[bindNumL];
                    offset          = posMulti1 - sptPosL + 1;
                }

                // A right multibind replaces the shift only when the left one is nonzero; the new
                // shift puts the last strip one column left of the right bind.
                if (bindNumR > 0 && offset != 0)
                {
                    int posMulti2   = linkNumToPosMap[bindNumR];
                    offset          = posMulti2 - sptPosR - 1;
                }

                // Every strip of the record moves by the same amount, keeping their spacing.
                if (offset < 0 || offset > 0)
                {
                    for (int j = 0 ; j < numOfStrips ; ++j)
                    {
                        int spt = sub.MidStrips[j].JointNumber;

                        int newMidPos = linkNumToPosMap[spt];
                        newMidPos += offset;
                        linkNumToPosMap[spt] = newMidPos;
                    }
                }
            }
        }

        private void AlignCenter(int lMostPos, int rMostPos, Dictionary<int, int> linkNumToPosMap)
        {
            // An empty or single-entry map is left as it is.
            if (linkNumToPosMap.Count <= 1) return;

            // The shift is the centred start column minus the current left edge. Example: edge
            // 2..5 uses 4 columns and leaves 3 spare, so the start is 1 and every entry moves by
            // -1. A one-column or full seven-column extent is not moved.
            int capacity    = rMostPos - lMostPos;
            if (capacity > 0)
            {
                int taken       = capacity + 1;
                if (taken == 7) return;
                int offset      = 7 - taken;
                int centerPos   = offset / 2;
                
                capacity        = -lMostPos;
                capacity        += centerPos;

                if (capacity == 0) return;

                List<int> keys = new List<int>(linkNumToPosMap.Keys);
                foreach (var key in keys)
                {
                    int pos     = linkNumToPosMap[key];
                    int newPos  = pos + capacity;

                    // Positions are floored at 0 after the shift.
                    if (newPos < 0) newPos = 0;
                    linkNumToPosMap[key] = newPos;
                }
            }
        }

        private Dictionary<int, int> PivotWireLinkNumberToMoveOffsetMap(SubRecord sub)
        {
            int totalLinks  = sub.TotalLinks;
            int startPos    = this.MostRightJointPosition(sub, totalLinks) - 3;
            int firstPos    = startPos + 1;
            int numOfStrips = sub.MidStrips.Count;

            Dictionary<int, int> offMap     = new Dictionary<int, int>();
            // Strip joints are numbered from the last strip backward, one column apart, starting
            // at MostRightJointPosition minus 3. Example: 4 links and 2 strips start at 0, so the
            // last strip maps to 0 and the first to -1. Add throws on a repeated strip joint
            // number.
            for (int i = numOfStrips - 1 ; i >= 0 ; --i)
            {
                offMap.Add(sub.MidStrips[i].JointNumber, startPos);
                startPos--;
            }

            return offMap;
        }
        
        private Pair<int, int> GetSymbolMoveOffsetPivotPairIdx(List<SubRecord> subs, int numOfUnities)
        {
            // FirstItem is a pivot toward the front and SecondItem one toward the rear; -1 means
            // none was set.
            Pair<int, int> pair     = new Pair<int, int>(-1, -1);
            int endIdx              = numOfUnities - 1;
            int maxMidStrips        = 0;
            int maxMidStripsIdx     = -1;
                        
            // The strict comparison keeps the earliest record among those with the most strips.
            for (int i = 0 ; i < numOfUnities ; ++i)
            {
                int curMidStrips    = subs[i].MidStrips.Count;
                if (curMidStrips > maxMidStrips)
                {
                    maxMidStrips    = curMidStrips;
                    maxMidStripsIdx = i;
                }
            }

            // If finding no Center Strips, the Ultrasonic mark have to be printed at the first position of the Wire.
            if (maxMidStripsIdx == -1) 
            {
                pair.SecondItem     = 0;
                return pair;
            }
                
            // A lone record with strips has no next record to compare, so no pivot is set for it.
            if (maxMidStripsIdx == 0)
            {   
                if (maxMidStripsIdx < endIdx && SubWriteUtil.ContainsJointNumber(subs[maxMidStripsIdx], subs[maxMidStripsIdx + 1])) pair.SecondItem = maxMidStripsIdx;
            }
            else if (maxMidStripsIdx > 0 && maxMidStripsIdx < endIdx)
            {
                // For an inner record, each side pivots on the record itself if it shares a joint
                // with that neighbour, otherwise on the neighbour when the neighbour also has
                // strips.
                if (SubWriteUtil.ContainsJointNumber(subs[maxMidStripsIdx], subs[maxMidStripsIdx - 1]))
                {
                    pair.FirstItem  = maxMidStripsIdx;
                }                
                else
                {
                    if (subs[maxMidStripsIdx - 1].MidStrips.Count > 0) pair.FirstItem      = maxMidStripsIdx - 1;
                }

                if (SubWriteUtil.ContainsJointNumber(subs[maxMidStripsIdx], subs[maxMidStripsIdx + 1]))
                {
                    pair.SecondItem = maxMidStripsIdx;
                }
                else
                {
                    if (subs[maxMidStripsIdx + 1].MidStrips.Count > 0) pair.SecondItem     = maxMidStripsIdx + 1;
                }
            }
            else
            {
                // The last record can only set a front pivot.
                if (SubWriteUtil.ContainsJointNumber(subs[maxMidStripsIdx], subs[maxMidStripsIdx - 1])) pair.FirstItem = maxMidStripsIdx;
            }

            return pair;
        }

        #endregion
    }

    internal static class SubWriteUtil
    {
        #region CanController
        public static bool ContainsNoneCutOffShieldCore(List<SubRecord> subs, int numOfSubs, WireSubListMidOutput wslm)
        {
            for (int i = 0; i < numOfSubs; i++)
            {
                // Record 0 is skipped, so only a special core after the first record counts.
                if (wslm.WireReferencer.IsSpecialCore(subs[i].CircuitName) && i > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool ContainsMultibind(List<SubRecord> subs, int numOfSubs)
        {
            for (int i = 0; i < numOfSubs ; ++i)
            {
                SubRecord sub           = subs[i];
                if (sub.Left.MultibindNumber > 0 || sub.Right.MultibindNumber > 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Side joints are compared on the same side only; then every strip joint is compared with
        /// both sides of compareSub.
        /// </summary>
        public static bool ContainsJointNumber(SubRecord hasCenterStripSub, SubRecord compareSub)
        {
            if (hasCenterStripSub.MidStrips.Count <= 0) return false;
            int leftJointNum        = hasCenterStripSub.Left.JointNumber;
            int rightJointNum       = hasCenterStripSub.Right.JointNumber;

            if (leftJointNum > 0)
            {
                if (leftJointNum == compareSub.Left.JointNumber) return true;
            }

            if (rightJointNum > 0)
            {
                if (rightJointNum == compareSub.Right.JointNumber) return true;
            }

            int cnt                 = hasCenterStripSub.MidStrips.Count;
            for (int i = 0; i < cnt ; ++i)
            {
                WireStripJunctionInfo mstrip    = hasCenterStripSub.MidStrips[i];
                if (mstrip.JointNumber == compareSub.Left.JointNumber) return true;
                if (mstrip.JointNumber == compareSub.Right.JointNumber) return true;
            }
            
            return false;
        }

        
        /// <summary>
        /// Looks only at records after startIdx for one with joints on both sides.
        /// </summary>
        public static bool ExistBothJointOnRear(List<SubRecord> subs, int numOfSubs, int startIdx)
        {
            bool both               = false;
            for (int j = startIdx + 1 ; j < numOfSubs ; ++j)
            {
                SubRecord nextSub           = subs[j];
                if (nextSub.Left.JointNumber > 0 && nextSub.Right.JointNumber > 0)
                {
                    both                    = true;
                    break;
                }
            }

            return both;
        }

        public static bool ExistJointNumberInMidStrips(IEnumerable<WireStripJunctionInfo> midStrips, SubRecord sub)
        {
            int lNum    = sub.Left.JointNumber;
            int rNum    = sub.Right.JointNumber;
            // A record with no positive side joint returns false without scanning the strips.
            if (lNum <= 0 && rNum <= 0) return false;

            return midStrips.Any(ms => ms.JointNumber == lNum || ms.JointNumber == rNum);
        }

        public static bool ExistMatch(ContactRecord cr1, ContactRecord cr2)
        {
            // Zero or negative numbers never match, even when they are equal.
            if (cr1.JointNumber <= 0 || cr2.JointNumber <= 0) return false;
            if (cr1.JointNumber == cr2.JointNumber) return true;
            return false;
        }

        public static bool ExistMultiBind(ContactRecord cr1, ContactRecord cr2)
        {
            // Zero or negative multibind numbers never match, even when they are equal.
            if (cr1.MultibindNumber <= 0 || cr2.MultibindNumber <= 0) return false;
            if (cr1.MultibindNumber == cr2.MultibindNumber) return true;
            return false;
        }

        public static bool IsDoubleJointWire(int lJn, int rJn)
        {
            if (lJn > 0 && rJn > 0) return true;
            return false;
        }
        #endregion
    }
}
