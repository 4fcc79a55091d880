/*
 * Holds an ordered list of wire sub-records and, for one chosen index, works out the neighbouring
 * records and how the current record's joint and multibind numbers are shared with records before
 * and after it. Init must run first to store the list and its count. SetCurrent or
 * SetCurrentExceptBindInfo then fixes CurrIdx and CurrSub, and the two match-position queries read
 * that state. Bind positions are built by OR-ing BindPosition values from per-record comparisons,
 * so several directions can be reported at once. Every search runs outward from the current index
 * in both directions.
 */
using System;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// SubWrite 중에 필요한 Wire 관련 정보를 담고 있는 class 이다.
    /// SubWriteInfo 는 SubWriteController 에 의해 SubRecord 별로 그 값이 분배된다.
    /// </summary>
    internal class SubWriteInfo
    {
        #region properties

        /// <summary>
        /// Record just before the current one, or null when the current index is 0.
        /// </summary>
        public SubRecord FrontSub { get; set; }

        public SubRecord CurrSub { get; set; }

        /// <summary>
        /// Record just after the current one, or null at the last index.
        /// </summary>
        public SubRecord RearSub { get; set; }

        /// <summary>
        /// Multibind partner found before the current record; null when none is found or the
        /// current record has no multibind number.
        /// </summary>
        public SubRecord FrontMultibindSub { get; set; }

        public SubRecord RearMultibindSub { get; set; }

        /// <summary>
        /// Every lookup reads only the first NumOfUnities entries, so the count must not exceed the
        /// list length.
        /// </summary>
        public List<SubRecord> UnitedSubs { get; set; }

        /// <summary>
        /// Combination of 0x2, 0x4, 0x8 and 0x10 from MultiBindPositionAt; None when the current
        /// record has no positive multibind number on either side.
        /// </summary>
        public BindPosition MultiBindPosition { get; set; }

        /// <summary>
        /// None only when the current record has no positive joint number on either side; otherwise
        /// at least one flag is set.
        /// </summary>
        public BindPosition JointBindPosition { get; set; }

        public int NumOfUnities { get; set; }

        /// <summary>
        /// Index chosen by the last SetCurrent call; both match-position queries scan the records
        /// around it.
        /// </summary>
        public int CurrIdx { get; set; }
        #endregion

        public SubWriteInfo()
        {
        }

        #region public methods

        /// <summary>
        /// configure the link detail infos, related with Wire connection, have to distribute the each linked record
        /// </summary>
        /// <param name="subs"></param>
        /// <param name="numOfSubs"></param>
        public void Init(List<SubRecord> subs, int numOfSubs)
        {
            // The list is stored by reference and the count is not checked against it; this must
            // run before any SetCurrent call.
            UnitedSubs = subs;
            NumOfUnities = numOfSubs;
        }

        /// <summary>
        /// currIdx must lie within the list, because CurrSub indexes it directly and throws
        /// otherwise, while the neighbours just fall back to null.
        /// </summary>
        public void SetCurrent(int currIdx)
        {
            FrontSub = WireSubRecordAt(UnitedSubs, NumOfUnities, currIdx - 1);
            CurrSub = UnitedSubs[currIdx];
            RearSub = WireSubRecordAt(UnitedSubs, NumOfUnities, currIdx + 1);
            CurrIdx = currIdx;
            JointBindPosition = JointBindPositionAt(UnitedSubs, NumOfUnities, currIdx);
            // The partners start as null so they stay null when MultiBindPositionAt finds no
            // matching record.
            SubRecord mbFrontSub = null;
            SubRecord mbRearSub = null;
            MultiBindPosition = MultiBindPositionAt(UnitedSubs, NumOfUnities, currIdx, ref mbFrontSub, ref mbRearSub);
            FrontMultibindSub = mbFrontSub;
            RearMultibindSub = mbRearSub;
        }

        /// <summary>
        /// Refreshes only the neighbours, CurrSub and CurrIdx; JointBindPosition, MultiBindPosition
        /// and the multibind partners keep whatever an earlier SetCurrent left.
        /// </summary>
        public void SetCurrentExceptBindInfo(int currIdx)
        {
            FrontSub = WireSubRecordAt(UnitedSubs, NumOfUnities, currIdx - 1);
            CurrSub = UnitedSubs[currIdx];
            RearSub = WireSubRecordAt(UnitedSubs, NumOfUnities, currIdx + 1);
            CurrIdx = currIdx;
        }

        /// <summary>
        /// 여러개의 SubRecord 가 있는 절연체에 대하여,
        /// 각 SubRecord 와 jointNumber 매칭의 정보를 바탕으로
        /// 현재 View 상의 위치를 Enum 값으로 반환한다
        /// </summary>
        /// <param name="jointNumber"></param>
        /// <returns></returns>
        public MatchPosition CurrMatchPosition(int jointNumber)
        {
            // Adds 1 if any earlier record has jointNumber on either side and 2 if any later one
            // does; each loop stops at its first hit, so each side counts once and the current
            // record itself is never checked. Example: matches at CurrIdx-2 and CurrIdx+3 give 3,
            // which is Middle; no match gives None.
            int numOfRecords        = this.NumOfUnities;
            int lastRecordIdx       = numOfRecords - 1;
            int currRecordIdx       = this.CurrIdx;
            int count               = 0;
            
            for (int i = currRecordIdx - 1 ; i >= 0 ; --i)
            {
                SubRecord cmpSubRec = this.UnitedSubs[i];

                if (jointNumber == cmpSubRec.Left.JointNumber || jointNumber == cmpSubRec.Right.JointNumber)
                {
                    count += 1;
                    break;
                }
            }
            
            for (int i = currRecordIdx + 1 ; i < numOfRecords ; ++i)
            {
                SubRecord cmpSubRec = this.UnitedSubs[i];

                if (jointNumber == cmpSubRec.Left.JointNumber || jointNumber == cmpSubRec.Right.JointNumber)
                {
                    count += 2;
                    break;
                }
            }

            if (count == 1) return MatchPosition.Front;
            else if (count == 2) return MatchPosition.Rear;
            else if (count == 3) return MatchPosition.Middle;
            else return MatchPosition.None;
        }

        /// <summary>
        /// subRec.MidStrips 에 있는 jointNumber 정보를 바탕으로,
        /// WireSubFront, WireSubRear 와 지금 그려지는 SubRecord 의 jointNumber matching 정보를 바탕으로 
        /// 현재 View 에 그려질 상대적 위치를 Enum 값으로 반환한다.
        /// </summary>
        /// <returns></returns>
        public MatchPosition CurrMidStripMatchPosition()
        {
            SubRecord currentSubRecord = this.CurrSub;
            // With no mid strips nothing can match, so None is returned before any scan.
            if (currentSubRecord.MidStrips.Count == 0) return MatchPosition.None;

            int count                   = 0;
            int currRecordIdx           = this.CurrIdx;
            

            // Same 1/2/3 scoring as CurrMatchPosition, but a record counts when one of its
            // positive side joint numbers appears among the current record's mid strips.
            for (int i = currRecordIdx - 1 ; i >= 0 ; --i)
            {
                SubRecord cmpSubRec     = this.UnitedSubs[i];

                if (SubWriteUtil.ExistJointNumberInMidStrips(currentSubRecord.MidStrips, cmpSubRec))
                {
                    count += 1;
                    break;
                }
            }

            int numOfRecords = this.NumOfUnities;
            for (int i = currRecordIdx + 1 ; i < numOfRecords ; ++i)
            {
                SubRecord cmpSubRec = this.UnitedSubs[i];

                if (SubWriteUtil.ExistJointNumberInMidStrips(currentSubRecord.MidStrips, cmpSubRec))
                {
                    count += 2;
                    break;
                }
            }

            if (count == 1) return MatchPosition.Front;
            else if (count == 2) return MatchPosition.Rear;
            else if (count == 3) return MatchPosition.Middle;
            else return MatchPosition.None;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Bounds-checked lookup: indexes outside 0..numOfUnities-1 give null instead of throwing,
        /// which is how the first and last records get no front or rear neighbour.
        /// </summary>
        private SubRecord WireSubRecordAt(List<SubRecord> subs, int numOfUnities, int currIdx)
        {
            if (currIdx >= 0 && currIdx < numOfUnities) return subs[currIdx];
            return null;
        }

        private BindPosition JointBindPositionAt(List<SubRecord> subs, int numOfRecords, int currIdx)
        {
            SubRecord currSubRec    = subs[currIdx];

            int jntNumL             = currSubRec.Left.JointNumber;
            int jntNumR             = currSubRec.Right.JointNumber;
            // This is the only path that returns None, because the fallback below always picks a
            // side that has a joint.
            if (jntNumL <= 0 && jntNumR <= 0) return BindPosition.None;
            
            // Flags from every earlier record, the immediate neighbour pair and every later record
            // are OR-ed together, so a joint shared in several directions gives a combined value.
            int bitPos              = 0;
            // 조인트가 앞쪽에 그려지는 절연체 Index list =>  { currIdx - 1, currIdx - 2, ... }
            for (int i = currIdx - 1 ; i >= 0 ; --i )
            {
                SubRecord cmpSub    = subs[i];
                BindPosition bp     = this.GetBindPosFront(jntNumL, jntNumR, cmpSub);
                bitPos              |= (int)bp;
            }

            // 조인트가 중간에 그려지는 절연체 Index list =>  [ currIdx - 1, currIdx + 1 ]
            int midUpIdx            = currIdx - 1;
            int midDownIdx          = currIdx + 1;
            // The middle check needs a record on both sides, so the first and last indexes skip
            // it.
            if (midUpIdx >= 0 && midDownIdx < numOfRecords)
            {
                BindPosition bp     = this.GetBindPosMiddle(jntNumL, jntNumR, subs[midUpIdx], subs[midDownIdx]);
                bitPos              |= (int)bp;
            }

            // 조인트가 뒤쪽에 그려지는 절연체 Index list =>  { currIdx + 1, currIdx + 2, ... }
            for (int i = currIdx + 1 ; i < numOfRecords; ++i)
            {
	            SubRecord cmpSub    = subs[i];
                BindPosition bp     = this.GetBindPosRear(jntNumL, jntNumR, cmpSub);
                bitPos              |= (int)bp;
            }

            BindPosition result     = (BindPosition)bitPos;
            // When no other record shares the joint, the record is still reported as front on the
            // side that has a joint, with left taking precedence.
            if (result == BindPosition.None)
            {
                if (jntNumL > 0) return BindPosition.LeftFront;
                if (jntNumR > 0) return BindPosition.RightFront;
            }

            return result;
        }

        /// <summary>
        /// Mid-strip joints of the compared record are checked first, and a left match there wins
        /// over a right one. Side joints match across sides, so a left joint equal to the compared
        /// record's right joint still gives LeftFront.
        /// </summary>
        private BindPosition GetBindPosFront(int jntNumL, int jntNumR, SubRecord cmpSub)
        {
            int cnt                 = cmpSub.MidStrips.Count;
            if (cnt > 0)
            {
                for (int i = 0 ; i < cnt ; i++)
                {
                    int jn          = cmpSub.MidStrips[i].JointNumber;
                    if (jntNumL == jn) return BindPosition.LeftFront;
                    if (jntNumR == jn) return BindPosition.RightFront;
                }
            }

            int cmpJntNumL          = cmpSub.Left.JointNumber;
            int cmpJntNumR          = cmpSub.Right.JointNumber;

            if (cmpJntNumL <= 0 && cmpJntNumR <= 0) return BindPosition.None;

            if (jntNumL > 0)
            {
                if (jntNumL == cmpJntNumL || jntNumL == cmpJntNumR) return BindPosition.LeftFront;
            }

            if (jntNumR > 0)
            {
                if (jntNumR == cmpJntNumR || jntNumR == cmpJntNumL) return BindPosition.RightFront;
            }
            
            return BindPosition.None;
        }

        /// <summary>
        /// A middle bind needs the same joint on the same side of both neighbours; unlike the front
        /// and rear checks, sides are not crossed, and left is tested first.
        /// </summary>
        private BindPosition GetBindPosMiddle(int jntNumL, int jntNumR, SubRecord upSub, SubRecord downSub)
        {
            if (upSub == null || downSub == null) return BindPosition.None;

            int upJntNumL           = upSub.Left.JointNumber;
            int upJntNumR           = upSub.Right.JointNumber;
            int downJntNumL         = downSub.Left.JointNumber;
            int downJntNumR         = downSub.Right.JointNumber;
            if (jntNumL > 0 && jntNumL == upJntNumL && jntNumL == downJntNumL) return BindPosition.LeftMiddle;
            else if (jntNumR > 0 && jntNumR == upJntNumR && jntNumR == downJntNumR) return BindPosition.RightMiddle;
            else return BindPosition.None;
        }

        /// <summary>
        /// Same checks and precedence as GetBindPosFront, returning the rear flags instead.
        /// </summary>
        private BindPosition GetBindPosRear(int jntNumL, int jntNumR, SubRecord cmpSub)
        {
            int cnt                 = cmpSub.MidStrips.Count;
            if (cnt > 0)
            {
                for (int i = 0 ; i < cnt ; i++)
                {
                    int jn          = cmpSub.MidStrips[i].JointNumber;
                    if (jntNumL == jn) return BindPosition.LeftRear;
                    if (jntNumR == jn) return BindPosition.RightRear;
                }
            }

            int cmpJntNumL          = cmpSub.Left.JointNumber;
            int cmpJntNumR          = cmpSub.Right.JointNumber;
            if (cmpJntNumL <= 0 && cmpJntNumR <= 0) return BindPosition.None;

            if (jntNumL > 0)
            {
                if (jntNumL == cmpJntNumL || jntNumL == cmpJntNumR) return BindPosition.LeftRear;
            }

            if (jntNumR > 0)
            {
                if (jntNumR == cmpJntNumR || jntNumR == cmpJntNumL) return BindPosition.RightRear;
            }

            return BindPosition.None;
        }


        private BindPosition MultiBindPositionAt(List<SubRecord> subs, int numOfSubs, int currIdx, ref SubRecord mbFrontSub, ref SubRecord mbRearSub)
        {
            SubRecord currSubRec    = subs[currIdx];
            if (currSubRec.Left.MultibindNumber <= 0 && currSubRec.Right.MultibindNumber <= 0) return BindPosition.None;

            // With multibind numbers on both sides the scans continue past the first hit, so both
            // left and right partners can be flagged; with only one side they stop at the nearest
            // match.
            bool findWholeLine      = currSubRec.Left.MultibindNumber > 0 && currSubRec.Right.MultibindNumber > 0;
            int bindPosFinder       = 0;            
            for (int i = currIdx - 1; i >= 0; --i)
            {
                SubRecord cmpSub    = subs[i];
                if (SubWriteUtil.ExistMultiBind(currSubRec.Left, cmpSub.Left))
                {
                    // In the whole-line case every later hit overwrites this, so it ends as the
                    // farthest matching earlier record.
                    mbFrontSub = cmpSub;
                    bindPosFinder   |= 0x0002; // MultibindPosition.FrontLeft;                    
                    if (findWholeLine == false) break;
                }

                if (SubWriteUtil.ExistMultiBind(currSubRec.Right, cmpSub.Right))
                {
                    mbFrontSub = cmpSub;
                    bindPosFinder   |= 0x0008; // MultibindPosition.FrontRight;
                    if (findWholeLine == false) break;
                }
            }

            // Example: currIdx 2 with only left multibind 5, and left multibind 5 also on records
            // 0, 1 and 3. The front scan stops at record 1 with 0x2, the rear scan stops at record
            // 3 with 0x4, and the result is 0x6.
            for (int i = currIdx + 1; i < numOfSubs; ++i)
            {
                SubRecord cmpSub    = subs[i];
                if (SubWriteUtil.ExistMultiBind(currSubRec.Left, cmpSub.Left))
                {
                    mbRearSub    = cmpSub;
                    bindPosFinder   |= 0x0004; // MultibindPosition.RearLeft;                    
                    if (findWholeLine == false) break;
                }

                if (SubWriteUtil.ExistMultiBind(currSubRec.Right, cmpSub.Right))
                {
                    mbRearSub    = cmpSub;
                    bindPosFinder   |= 0x0010; // MultibindPosition.RearRight;
                    if (findWholeLine == false) break;
                }
            }

            return (BindPosition)bindPosFinder;
        }
        #endregion
    }
}
