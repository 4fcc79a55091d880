/*
 * Groups consecutive rows of a circuit sub-list table into CircuitUnityGroup objects joined by
 * shared link numbers, then compares two such groups or two records of the same circuit.
 * CreateCircuitUnityGroupMap walks the table and calls Create. Create extends a group row by row
 * while each new row's link numbers match an earlier row, and records every shared number as a
 * JointNumberFollower whose part numbers come from fixed columns.
 * GetCircuitUnityGroupCompareResult first rewrites the joint part-number columns of both groups in
 * place, then pairs circuits by name and joints by their linked circuit names.
 * GetUnMatchFieldIndiceMap reports the differing column indices of two same-named records, using
 * two lazily built static index tables, and may swap columns of the second record in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using WiringSystem.Presentor.Tool;
using Lemonade;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Util
{
    /// <summary>
    /// Holds no state apart from the two lazily filled static tables further down; every method
    /// works on records passed in, and several of them write into those records.
    /// </summary>
    public static class CircuitCompareHelper
    {
        /// <summary>
        /// Splits rows 0..Rows-1 into back-to-back groups. Each Create call returns an EndIndex at
        /// least equal to its start, so the next search begins at EndIndex + 1 and the loop always
        /// advances. With Rows = 0, lastIdx is -1 and an empty map is returned. Example: if rows
        /// 0–2 chain by link numbers and row 3 matches none of them, the first group spans 0..2 and
        /// the next one starts at 3. A repeated GenerateKey value makes Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, CircuitUnityGroup> CreateCircuitUnityGroupMap(ExcelTable table)
        {
            int maxIdx = table.Rows;
            int lastIdx = maxIdx - 1;
            int k = 0;
            var result = new Dictionary<string, CircuitUnityGroup>();
            while (true)
            {
                if (k > lastIdx)
                {
                    break;
                }
                CircuitUnityGroup cug = Create(table, k, lastIdx);
                string key = cug.GenerateKey();
                result.Add(key, cug);
                k = cug.EndIndex + 1;
            }
            return result;
        }
        /// <summary>
        /// Builds one group starting at row idx. The row is added with its own circuit type, and
        /// following rows are appended while each one matches something earlier in the group. The
        /// first row that matches nothing ends the group, and EndIndex stays at the last appended
        /// row.
        /// </summary>
        static CircuitUnityGroup Create(ExcelTable table, int idx, int lastIdx)
        {
            var circuitUnityGroup = new CircuitUnityGroup();
            circuitUnityGroup.StartIndex = idx;
            circuitUnityGroup.EndIndex = idx;

            int j = idx;
            int i = idx + 1;
            
            string[] leadingRecords = table.GetRecord(j);
            // prevln holds the link numbers of row j, the most recently accepted row, for the
            // whole loop below.
            LinkNumbers prevln = new LinkNumbers(leadingRecords);

            //첫번째 회선의 links를 계산
            if (prevln.IsEmpty)
            {
                // Empty link numbers give a single-row group typed Main whatever the row's own
                // type is; no following rows are examined.
                circuitUnityGroup.CircuitCompareInfos.Add(leadingRecords[1], new CircuitCompareInfo()
                {
                    Name = leadingRecords[1],
                    SubListRecord = leadingRecords,
                    Type = CircuitType.Main
                });
                return circuitUnityGroup;
            }
            else
            {
                circuitUnityGroup.CircuitCompareInfos.Add(leadingRecords[1], new CircuitCompareInfo()
                {
                    Name = leadingRecords[1],
                    SubListRecord = leadingRecords,
                    Type = prevln.CircuitType
                });
            }

            // Despite its name, earlyln is filled from the following row i on each pass.
            LinkNumbers earlyln = null;

            //여러 idx의 회선을 비교해셔 가장 리더가 되는 회선을 마지막 인덱스로 판단
            var linkMap = new Dictionary<int, string>();
            // linkMap maps each positive link number to the first circuit of this group that
            // carried it, so a new row can attach to any earlier row, not only the one directly
            // above it.
            while (true)
            {
                if (i > lastIdx)
                {
                    break;
                }

                // Row j supplies the default left-hand circuit name, which may be replaced below
                // by the owner of the matched number.
                string[] earlyRecords = table.GetRecord(j);
                string[] followingRecords = table.GetRecord(i);

                earlyln = new LinkNumbers(followingRecords);
                string circuitName1 = earlyRecords[1];
                string circuitName2 = followingRecords[1];

                // prevln's numbers are registered before the lookup, so row j is itself a
                // candidate; numbers already owned by an earlier row keep their first owner.
                AddLinkNumber(linkMap, prevln);

                //연속되는 두 회선 중 link가 일치하지 않는 경우(ej. 091 n-1 5 - 091a m-1 5), 이전에 저장된 회선임을 파악
                var ret = GetMatchLinkInfo(linkMap, earlyln);
                // A hit names the circuit that first carried the shared number, which can lie
                // several rows above; ret.FirstItem is that number and later becomes the joint
                // key.
                if (ret != null) circuitName1 = linkMap[ret.FirstItem];

                // Fallback order: the map, then prevln checked against the new row, then the new
                // row checked against prevln. Only that last case clears swapCircuitName.
                if (ret == null) ret = prevln.GetMatchLinkInfo(earlyln);
                bool swapCircuitName = true;
                if (ret == null)
                {
                    swapCircuitName = false;
                    ret = earlyln.GetMatchLinkInfo(prevln);
                }

                if (ret == null)
                {
                    // No link between row i and anything before it, so row i is left to start the
                    // next group.
                    break;
                }

                // Adding by circuitName2 throws if the group already holds a circuit with that
                // name.
                circuitUnityGroup.EndIndex = i;
                circuitUnityGroup.CircuitCompareInfos.Add(circuitName2, new CircuitCompareInfo()
                {
                    Name = circuitName2,
                    SubListRecord = followingRecords,
                    Type = earlyln.CircuitType
                });

                // There is one JointNumberFollower per shared link number. Several rows sharing
                // the same number all add their names to the same follower, and JointNumber is
                // rewritten with the same value.
                int jntNo = ret.FirstItem;
                // linkType is the type on the new row's side of the match and decides which branch
                // below runs.
                MatchLinkType linkType = ret.SecondItem.SecondItem;
                if (!circuitUnityGroup.Joints.ContainsKey(jntNo)) circuitUnityGroup.Joints.Add(jntNo, new JointNumberFollower());
                var jointFollower = circuitUnityGroup.Joints[jntNo];
                jointFollower.AddLinkCircuit(circuitName1);
                jointFollower.AddLinkCircuit(circuitName2);
                jointFollower.JointNumber = jntNo;

                // plinkType belongs to ccinfo1's side and clinkType to ccinfo2's side. For a
                // linkMap hit plinkType is None, so in the joint branch only ccinfo2 contributes
                // part numbers.
                MatchLinkType plinkType = ret.SecondItem.FirstItem;
                MatchLinkType clinkType = ret.SecondItem.SecondItem;

                // After the swap, ccinfo1 is the circuit GetMatchLinkInfo was called on (or the
                // map owner) and ccinfo2 the one passed as its argument. This keeps the names in
                // the same order as plinkType and clinkType.
                if(!swapCircuitName) Lemonade.UsefulUtil.Swap(ref circuitName1, ref circuitName2);

                var ccinfo1 = circuitUnityGroup.CircuitCompareInfos[circuitName1];
                var ccinfo2 = circuitUnityGroup.CircuitCompareInfos[circuitName2];

                // Joint matches copy part numbers through SetJointFollowInfo. ccinfo2 is applied
                // second, so its non-empty values overwrite ccinfo1's.
                if (linkType == MatchLinkType.LJoint ||
                    linkType == MatchLinkType.RJoint)
                {
                    jointFollower.JointType = JointType.General;

                    SetJointFollowInfo(jointFollower, ccinfo1, plinkType);
                    SetJointFollowInfo(jointFollower, ccinfo2, clinkType);
                }
                else if (linkType == MatchLinkType.LMultiBind)
                {
                    // Multi-bind matches take only a terminal part number, from column 10 on the
                    // left side, and the later circuit's non-empty value wins.
                    // ShrinkTubePartNumber is not touched.
                    jointFollower.JointType = JointType.MultiBindableWire;

                    if(!string.IsNullOrEmpty(ccinfo1.SubListRecord[10])) jointFollower.TerminalPartNumber = ccinfo1.SubListRecord[10];
                    if (!string.IsNullOrEmpty(ccinfo2.SubListRecord[10])) jointFollower.TerminalPartNumber = ccinfo2.SubListRecord[10];
                }
                else if (linkType == MatchLinkType.RMultiBind)
                {
                    // Same as the left multi-bind case, but reading column 13.
                    jointFollower.JointType = JointType.MultiBindableWire;

                    if (!string.IsNullOrEmpty(ccinfo1.SubListRecord[13])) jointFollower.TerminalPartNumber = ccinfo1.SubListRecord[13];
                    if (!string.IsNullOrEmpty(ccinfo2.SubListRecord[13])) jointFollower.TerminalPartNumber = ccinfo2.SubListRecord[13];
                }
                else
                {
                    // Any other type leaves JointType unset on the follower, though both circuit
                    // names are already linked to it; the message goes through Debug only.
                    Debug.WriteLine("Match link type error");
                }

                // The new row becomes the reference, and its numbers enter linkMap on the next
                // pass.
                prevln = earlyln;
                j = i;
                i = j + 1;
            }

            return circuitUnityGroup;
        }

        /// <summary>
        /// Registers every positive link field of ln under its circuit name. Zero or negative
        /// values count as absent. The ContainsKey checks keep the first owner of a number and stop
        /// Dictionary.Add from throwing on a repeated number.
        /// </summary>
        static void AddLinkNumber(Dictionary<int, string> linkMap, LinkNumbers ln)
        {
            if (ln.m1 > 0 && !linkMap.ContainsKey(ln.m1)) linkMap.Add(ln.m1, ln.CircuitName);
            if (ln.m2 > 0 && !linkMap.ContainsKey(ln.m2)) linkMap.Add(ln.m2, ln.CircuitName);
            if (ln.m3 > 0 && !linkMap.ContainsKey(ln.m3)) linkMap.Add(ln.m3, ln.CircuitName);
            if (ln.m4 > 0 && !linkMap.ContainsKey(ln.m4)) linkMap.Add(ln.m4, ln.CircuitName);
            if (ln.sl > 0 && !linkMap.ContainsKey(ln.sl)) linkMap.Add(ln.sl, ln.CircuitName);
            if (ln.sr > 0 && !linkMap.ContainsKey(ln.sr)) linkMap.Add(ln.sr, ln.CircuitName);
            if (ln.tl > 0 && !linkMap.ContainsKey(ln.tl)) linkMap.Add(ln.tl, ln.CircuitName);
            if (ln.tr > 0 && !linkMap.ContainsKey(ln.tr)) linkMap.Add(ln.tr, ln.CircuitName);
        }
        /// <summary>
        /// Looks up only ln's sl, sr, tl and tr, in that priority, against the numbers registered
        /// so far; m1..m4 of ln are never looked up, though AddLinkNumber registers them as owners.
        /// The inner pair's first item is None because the map side has no known link type.
        /// Example: ln.sl = 0 and ln.sr = 12 with 12 in the map gives (12, (None, RJoint)).
        /// </summary>
        static Pair<int, Pair<MatchLinkType, MatchLinkType>> GetMatchLinkInfo(Dictionary<int, string> linkMap, LinkNumbers ln)
        {
            if (ln.sl > 0 && linkMap.ContainsKey(ln.sl)) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(ln.sl, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.None, MatchLinkType.LJoint));
            else if (ln.sr > 0 && linkMap.ContainsKey(ln.sr)) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(ln.sr, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.None, MatchLinkType.RJoint));
            else if (ln.tl > 0 && linkMap.ContainsKey(ln.tl)) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(ln.tl, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.None, MatchLinkType.LMultiBind));
            else if (ln.tr > 0 && linkMap.ContainsKey(ln.tr)) return new Pair<int, Pair<MatchLinkType, MatchLinkType>>(ln.tr, new Pair<MatchLinkType, MatchLinkType>(MatchLinkType.None, MatchLinkType.RMultiBind));
            else return null;
        }
        /// <summary>
        /// Copies part numbers from one record into the follower. LJoint reads terminal column 10
        /// and shrink tube column 8; RJoint reads columns 13 and 14. Empty cells leave the current
        /// values, and any other link type keeps both indices at -1, so nothing is copied.
        /// </summary>
        static void SetJointFollowInfo(JointNumberFollower jntFollower, CircuitCompareInfo cci, MatchLinkType linkType)
        {
            int terminalIdx = -1;
            int jointIdx = -1;
            if (linkType == MatchLinkType.LJoint)
            {
                terminalIdx = 10;
                jointIdx = 8;
            }
            else if (linkType == MatchLinkType.RJoint)
            {
                terminalIdx = 13;
                jointIdx = 14;
            }

            if (terminalIdx > 0 && jointIdx > 0)
            {
                if (!string.IsNullOrEmpty(cci.SubListRecord[terminalIdx])) jntFollower.TerminalPartNumber = cci.SubListRecord[terminalIdx];
                if (!string.IsNullOrEmpty(cci.SubListRecord[jointIdx])) jntFollower.ShrinkTubePartNumber = cci.SubListRecord[jointIdx];
            }
        }

        /// <summary>
        /// Old Data의 FieldName과 New Data의 FieldName을 비교해 데이터 삽입시 보정 옵션을 유저에게 안내를 취해주는 역할
        /// </summary>
        /// <param name="orgTable"></param>
        /// <param name="cmpTable"></param>
        /// <returns></returns>
        public static SubListFieldMatchType GetFieldMatchType(ExcelTable orgTable, ExcelTable cmpTable)
        {
            // Field names are compared position by position with ordinal equality. A different
            // count gives Partial, the same count with any differing position gives
            // RequiredCorrection, and identical lists give All. Example: [A,B] against [A,C] is
            // RequiredCorrection; [A,B] against [A,B,C] is Partial.
            string[] orgFs = orgTable.GetFieldNames;
            string[] cmpFs = cmpTable.GetFieldNames;
            int orgRow = orgFs.Length;
            int cmpCols = cmpFs.Length;
            if (orgRow != cmpCols) return SubListFieldMatchType.Partial;
            for (int r = 0; r < orgRow; r++)
            {
                string orgStr = orgFs[r];
                string cmpStr = cmpFs[r];
                if (!orgStr.Equals(cmpStr))
                {
                    return SubListFieldMatchType.RequiredCorrection;
                }
            }
            return SubListFieldMatchType.All;
        }

        /// <summary>
        /// Decides whether two groups describe the same circuits. The joint columns of both groups'
        /// records are rewritten in place first, so callers see the changed SubListRecord arrays
        /// afterwards. DeleteCircuits and AddedCircuits are filled before any equality check, so
        /// they are complete even when the method returns early.
        /// </summary>
        public static CircuitCompareResult GetCircuitUnityGroupCompareResult(CircuitUnityGroup cug1, CircuitUnityGroup cug2)
        {
            #region Correct Joint Number
            if (cug1.Joints.Count < 1)
            {
                //Skip
            }
            else
            {
                // For each joint, the circuits whose column 65, 71, 66 or 72 holds the joint
                // number are gathered. Only the last name in sorted order keeps the joint's
                // terminal and shrink tube numbers, and every other circuit on the joint gets
                // empty strings. Example: joint 7 on '091' and '091a' sorts to ['091','091a'], so
                // '091a' keeps the part numbers and '091' is cleared, whichever row first carried
                // them.
                foreach (var joint in cug1.Joints.Values)
                {
                    string jointNo = Convert.ToString(joint.JointNumber);
                    string terminalPartNo = joint.TerminalPartNumber;
                    string jointPartNo = joint.ShrinkTubePartNumber;
                    List<string> linkedCircuitNames = new List<string>();
                    linkedCircuitNames
                        .AddRange(cug1.CircuitCompareInfos.Values
                        .Where(cuj => cuj.SubListRecord[65] == jointNo
                                  || cuj.SubListRecord[71] == jointNo
                                  || cuj.SubListRecord[66] == jointNo
                                  || cuj.SubListRecord[72] == jointNo)
                        .Select(cuj => cuj.SubListRecord[1]));
                    linkedCircuitNames.Sort();
                    string targetCircuitNames = linkedCircuitNames.Last();
                    foreach (var ci in cug1.CircuitCompareInfos.Values)
                    {
                        string cmpTermial = ci.SubListRecord[1] == targetCircuitNames ? terminalPartNo : "";
                        string cmpJoint = ci.SubListRecord[1] == targetCircuitNames ? jointPartNo : "";
                        // Columns 65/71 drive columns 10 and 8, and columns 66/72 drive columns 13
                        // and 14.
                        if (ci.SubListRecord[65] == jointNo || ci.SubListRecord[71] == jointNo) ci.SubListRecord[10] = cmpTermial;
                        if (ci.SubListRecord[65] == jointNo || ci.SubListRecord[71] == jointNo) ci.SubListRecord[8] = cmpJoint;

                        if (ci.SubListRecord[66] == jointNo || ci.SubListRecord[72] == jointNo) ci.SubListRecord[13] = cmpTermial;
                        if (ci.SubListRecord[66] == jointNo || ci.SubListRecord[72] == jointNo) ci.SubListRecord[14] = cmpJoint;
                    }
                }
            }

            if (cug2.Joints.Count < 1)
            {
                //Skip
            }
            else
            {
                // The second group gets the same normalization, so both sides are compared on
                // equal terms.
                foreach (var joint in cug2.Joints.Values)
                {
                    string jointNo = Convert.ToString(joint.JointNumber);
                    string terminalPartNo = joint.TerminalPartNumber;
                    string jointPartNo = joint.ShrinkTubePartNumber;
                    List<string> linkedCircuitNames = new List<string>();
                    linkedCircuitNames
                        .AddRange(cug2.CircuitCompareInfos.Values
                        .Where(cuj => cuj.SubListRecord[65] == jointNo
                                  || cuj.SubListRecord[71] == jointNo
                                  || cuj.SubListRecord[66] == jointNo
                                  || cuj.SubListRecord[72] == jointNo)
                        .Select(cuj => cuj.SubListRecord[1]));
                    linkedCircuitNames.Sort();
                    string targetCircuitNames = linkedCircuitNames.Last();
                    foreach (var cuj in cug2.CircuitCompareInfos.Values)
                    {
                        string cmpTermial = cuj.SubListRecord[1] == targetCircuitNames ? terminalPartNo : "";
                        string cmpJoint = cuj.SubListRecord[1] == targetCircuitNames ? jointPartNo : "";

                        if (cuj.SubListRecord[65] == jointNo || cuj.SubListRecord[71] == jointNo) cuj.SubListRecord[10] = cmpTermial;
                        if (cuj.SubListRecord[65] == jointNo || cuj.SubListRecord[71] == jointNo) cuj.SubListRecord[8] = cmpJoint;

                        if (cuj.SubListRecord[66] == jointNo || cuj.SubListRecord[72] == jointNo) cuj.SubListRecord[13] = cmpTermial;
                        if (cuj.SubListRecord[66] == jointNo || cuj.SubListRecord[72] == jointNo) cuj.SubListRecord[14] = cmpJoint;
                    }
                }
            }


            #endregion

            CircuitCompareResult result = new CircuitCompareResult();
            // IsEqual stays false on every early return below and is set true only after all
            // checks pass.
            result.IsEqual = false;

            // Both lists are sorted by name, and m1/m2 map each name to its list position. Names
            // come from dictionary keys, so they are unique and the Add calls cannot collide.
            var cciLst1 = new List<CircuitCompareInfo>(cug1.CircuitCompareInfos.Values);
            cciLst1.Sort(CompareCircuitCompareInfo);
            var cciLst2 = new List<CircuitCompareInfo>(cug2.CircuitCompareInfos.Values);
            cciLst2.Sort(CompareCircuitCompareInfo);
            var m1 = new Dictionary<string, int>();
            var m2 = new Dictionary<string, int>();
            for (int k = 0; k < cciLst1.Count; k++)
            {
                m1.Add(cciLst1[k].Name, k);
            }
            for (int k = 0; k < cciLst2.Count; k++)
            {
                m2.Add(cciLst2[k].Name, k);
            }

            var matchedLst = new List<Pair<CircuitCompareInfo, CircuitCompareInfo>>();
            // Names in both groups are paired; names only in cug1 are reported as deleted and
            // names only in cug2 as added. These lists do not by themselves clear IsEqual.
            foreach (var m1Item in cciLst1)
            {
                if (m2.ContainsKey(m1Item.Name))
                {
                    int m2Idx = m2[m1Item.Name];
                    matchedLst.Add(new Pair<CircuitCompareInfo, CircuitCompareInfo>(m1Item, cciLst2[m2Idx]));
                }
                else
                {
                    result.DeleteCircuits.Add(m1Item.Name);
                }
            }
            foreach (var m2Item in cciLst2)
            {
                if (!m1.ContainsKey(m2Item.Name))
                {
                    result.AddedCircuits.Add(m2Item.Name);
                }
            }

            // The two CircuitSubInfo objects are reused across pairs, and each pass calls
            // SetRecord with that pair's records.
            var m1SubInfo = new CircuitSubInfo();
            var m2SubInfo = new CircuitSubInfo();
            int cnt = matchedLst.Count;
            for (int i = 0; i < cnt; i++)
            {
                CircuitCompareInfo cci1 = matchedLst[i].FirstItem;
                CircuitCompareInfo cci2 = matchedLst[i].SecondItem;

                // A type change between the two versions of a circuit fails the comparison at
                // once.
                if (cci1.Type != cci2.Type)
                {
                    return result;
                }

                m1SubInfo.SetRecord(cci1.SubListRecord);
                m2SubInfo.SetRecord(cci2.SubListRecord);

                // cci1's type picks the equality rule; the types already match here, so cci2 would
                // pick the same. Sub types use EqualCheckForJointCircuit and all others use
                // TotallyEqual.
                if (IsSubJointCircuit(cci1))
                {
                    if (!m1SubInfo.EqualCheckForJointCircuit(m2SubInfo))
                    {
                        return result;
                    }
                }
                else
                {
                    if (!m1SubInfo.TotallyEqual(m2SubInfo))
                    {
                        return result;
                    }
                }
            }

            //Compare Joints
            var matchedJoints = new List<Pair<JointNumberFollower, JointNumberFollower>>();
            // Joints are paired greedily: each joint of cug1 takes the first unused joint of cug2
            // whose sorted linked circuit names match in count and order. Joints left unpaired on
            // either side get no further check.
            List<JointNumberFollower> joints1 = new List<JointNumberFollower>(cug1.Joints.Values);
            List<JointNumberFollower> joints2 = new List<JointNumberFollower>(cug2.Joints.Values);
            int joint1Cnt = cug1.Joints.Count;
            int joint2Cnt = cug2.Joints.Count;
            Dictionary<int, int> aUsed = new Dictionary<int, int>();
            Dictionary<int, int> bUsed = new Dictionary<int, int>();
            for (int i = 0; i < joint1Cnt; i++)
            {
                // Both a joint and a candidate become used once matched. The inner loop stops
                // after a match, so each joint pairs with at most one candidate.
                if (aUsed.ContainsKey(i)) continue;

                for (int j = 0; j < joint2Cnt; j++)
                {
                    if (bUsed.ContainsKey(j)) continue;

                    var jinfo1 = joints1[i];
                    var jinfo2 = joints2[j];
                    List<string> linkedCircuit1 = new List<string>(jinfo1.LinkedCircuitNames.Values);
                    linkedCircuit1.Sort();
                    List<string> linkedCircuit2 = new List<string>(jinfo2.LinkedCircuitNames.Values);
                    linkedCircuit2.Sort();

                    int cnter = linkedCircuit1.Count;
                    int cnter2 = linkedCircuit2.Count;
                    // Different counts cannot match, so the element loop is skipped.
                    if (cnter != cnter2) continue;
                    bool same = true;
                    for (int w = 0; w < cnter; w++)
                    {
                        if (!linkedCircuit1[w].Equals(linkedCircuit2[w]))
                        {
                            same = false;
                            break;
                        }
                    }
                    if (same)
                    {
                        aUsed.Add(i, i);
                        bUsed.Add(j, j);
                        matchedJoints.Add(new Pair<JointNumberFollower, JointNumberFollower>(jinfo1, jinfo2));
                        break;
                    }
                }
            }

            // Only paired joints reach the part-number check; a failing pair returns with IsEqual
            // still false.
            int matchedJointCnt = matchedJoints.Count;
            for (int i = 0; i < matchedJointCnt; i++)
            {
                var pair = matchedJoints[i];
                var joint1 = pair.FirstItem;
                var joint2 = pair.SecondItem;
                if (!joint1.TerminalPartNumber.Equals(joint2.TerminalPartNumber) &&
                    !joint1.ShrinkTubePartNumber.Equals(joint2.ShrinkTubePartNumber))
                {
                    return result;
                }
            }
            result.IsEqual = true;
            return result;
        }

        /// <summary>
        /// Pairs same-named circuits present in both groups, in cug1's dictionary enumeration order
        /// and without sorting; names found in only one group are dropped.
        /// </summary>
        public static List<Pair<CircuitCompareInfo, CircuitCompareInfo>> GetCompareCircuitInfos(CircuitUnityGroup cug1, CircuitUnityGroup cug2)
        {
            return cug1.CircuitCompareInfos.Select(cciItem => new { circuitName = cciItem.Key, cciItem.Value })
                 .Where(a => cug2.CircuitCompareInfos.ContainsKey(a.circuitName))
                 .Select(a => new Pair<CircuitCompareInfo, CircuitCompareInfo>(a.Value, cug2.CircuitCompareInfos[a.circuitName])).ToList();
        }
        /// <summary>
        /// Orders by Name with string.CompareTo, which is culture-sensitive rather than ordinal.
        /// </summary>
        public static int CompareCircuitCompareInfo(CircuitCompareInfo cci1, CircuitCompareInfo cci2)
        {
            return cci1.Name.CompareTo(cci2.Name);
        }

        /// <summary>
        /// Built on the first GetUnMatchFieldIndiceMap call and reused afterwards. Its keys are the
        /// column indices that the string comparison skips; the values are not used.
        /// </summary>
        static Dictionary<int, int> m_ignoreSubFieldIdxMap = null;
        /// <summary>
        /// Filled on the first SwapSubContactInfo call and reused: sixteen pairs of columns to
        /// exchange.
        /// </summary>
        static List<Pair<int, int>> m_swapIdxTable = null;

        /// <summary>
        /// 핀 번호, 일렉번호는 제외시키고 순번만 비교
        /// </summary>
        /// <param name="cci1"></param>
        /// <param name="cci2"></param>
        /// <returns></returns>
        public static Dictionary<int, int> GetUnMatchFieldIndiceMap(CircuitCompareInfo cci1, CircuitCompareInfo cci2)
        {
            // The check runs only in debug builds; release builds compare records of differently
            // named circuits without complaint.
            Debug.Assert(cci1.Name.Equals(cci2.Name));
            // When column 38 differs, the second record's paired columns are swapped in place
            // before comparing, so the change remains in cci2.SubListRecord after return.
            bool pui = IsSwappableContactInfo(cci1.SubListRecord, cci2.SubListRecord);
            if (pui)
            {
                SwapSubContactInfo(cci2.SubListRecord);
            }
            // Length columns 54..57 are compared numerically with a tolerance first. They are also
            // in the ignore set, so the string loop never adds them again and result.Add cannot
            // hit a duplicate key.
            var unMatchMidLenIndice = GetUnMatchMidLengthIndice(cci1, cci2, pui);
            var result = unMatchMidLenIndice.ToDictionary(unMatchLenIdx => unMatchLenIdx);

            if (m_ignoreSubFieldIdxMap == null)
            {
                m_ignoreSubFieldIdxMap = new Dictionary<int, int>();
                m_ignoreSubFieldIdxMap.Add(0, 0);
                m_ignoreSubFieldIdxMap.Add(11, 11);
                m_ignoreSubFieldIdxMap.Add(9, 9);
                m_ignoreSubFieldIdxMap.Add(12, 12);
                m_ignoreSubFieldIdxMap.Add(35, 35);
                m_ignoreSubFieldIdxMap.Add(36, 36);
                m_ignoreSubFieldIdxMap.Add(39, 39);
                m_ignoreSubFieldIdxMap.Add(40, 40);
                for (int i = 47; i <= 53; i++)
                {
                    m_ignoreSubFieldIdxMap.Add(i, i);
                }
                for (int i = 54; i <= 57; i++)
                {
                    m_ignoreSubFieldIdxMap.Add(i, i);
                }
                m_ignoreSubFieldIdxMap.Add(59, 59);
                m_ignoreSubFieldIdxMap.Add(60, 60);
                m_ignoreSubFieldIdxMap.Add(61, 61);
                m_ignoreSubFieldIdxMap.Add(62, 62);
                m_ignoreSubFieldIdxMap.Add(63, 63);
                m_ignoreSubFieldIdxMap.Add(64, 64);
                for (int i = 65; i <= 72; i++)
                {
                    m_ignoreSubFieldIdxMap.Add(i, i);
                }
                m_ignoreSubFieldIdxMap.Add(76, 76);
            }

            var str1 = cci1.SubListRecord;
            var str2 = cci2.SubListRecord;
            // Columns 0..76 are scanned, so both records need at least 77 entries. Each column
            // outside the ignore set whose strings differ ordinally is added.
            for (int i = 0; i < 77; i++)
            {
                if (m_ignoreSubFieldIdxMap.ContainsKey(i)) continue;
                string strSub1 = cci1.SubListRecord[i];
                string strSub2 = cci2.SubListRecord[i];
                if (!strSub1.Equals(strSub2)) result.Add(i, i);
            }
            return result;
        }
        /// <summary>
        /// Exchanges sixteen fixed column pairs in place. No column appears in two pairs, so the
        /// order of the swaps does not matter and a second call restores the record.
        /// </summary>
        static void SwapSubContactInfo(string[] record)
        {
            if (m_swapIdxTable == null)
            {
                m_swapIdxTable = new List<Pair<int, int>>()
                {
                    new Pair<int, int>(37, 41),
                    new Pair<int, int>(38, 42),
                    new Pair<int, int>(36, 40),
                    new Pair<int, int>(10, 13),
                    new Pair<int, int>(15, 17),
                    new Pair<int, int>(16, 18),
                    new Pair<int, int>(8, 14),
                    new Pair<int, int>(19, 24),
                    new Pair<int, int>(20, 25),
                    new Pair<int, int>(21, 26),
                    new Pair<int, int>(22, 27),
                    new Pair<int, int>(23, 28),
                    new Pair<int, int>(6, 7),
                    new Pair<int, int>(33, 34),
                    new Pair<int, int>(31, 32),
                    new Pair<int, int>(73, 74),
                };
            }

            foreach (var idxPair in m_swapIdxTable)
            {
                int idx0 = idxPair.FirstItem;
                int idx1 = idxPair.SecondItem;
                string declaration = record[idx0];
                record[idx0] = record[idx1];
                record[idx1] = declaration;
            }
        }

        /// <summary>
        /// 꼭지 길이만 체크
        /// </summary>
        /// <param name="cci1"></param>
        /// <param name="cci2"></param>
        /// <param name="positionUnMatched"></param>
        /// <returns></returns>
        static List<int> GetUnMatchMidLengthIndice(CircuitCompareInfo cci1, CircuitCompareInfo cci2, bool positionUnMatched)
        {
            var result = new List<int>();

            // Column 54 is the first of four lengths. If it reads as zero in both records within
            // 0.0001, no length is compared and the list comes back empty.
            double totalLen1 = StringUtil.ToDouble(cci1.SubListRecord[54]);
            double totalLen2 = StringUtil.ToDouble(cci2.SubListRecord[54]);
            if (MathUtil.IsSame(0, totalLen1, 0.0001) && MathUtil.IsSame(0, totalLen2, 0.0001)) return result;
            // Column 5 of the second record is used only in the mirrored case below.
            double diameter1 = StringUtil.ToDouble(cci1.SubListRecord[5]);
            double diameter2 = StringUtil.ToDouble(cci2.SubListRecord[5]);

            var lenLst1 = new List<double>() { totalLen1 };
            var lenLst2 = new List<double>() { totalLen2 };
            for (int i = 55; i <= 57; i++)
            {
                lenLst1.Add(StringUtil.ToDouble(cci1.SubListRecord[i]));
                lenLst2.Add(StringUtil.ToDouble(cci2.SubListRecord[i]));
            }

            int lencnt = lenLst1.Count;
            for (int i = 0; i < lencnt; i++)
            {
                double len1 = lenLst1[i];
                double len2 = lenLst2[i];
                // After a swap, each length of the second record is measured from the other end as
                // column 5 minus the value. Example: column 5 = 1000 and column 55 = 300 give 700,
                // which matches a first-record value of 700.
                if (positionUnMatched)
                {
                    len2 = diameter2 - lenLst2[i];
                }
                // List positions map back to columns, so position 0 reports column 54 and position
                // 3 reports column 57.
                if (!MathUtil.IsSame(len1, len2, 0.0001)) result.Add(i + 54);
            }
            return result;
        }

        /// <summary>
        /// True when column 38 differs as strings between the records; it is checked before any
        /// swap takes place.
        /// </summary>
        static bool IsSwappableContactInfo(string[] record1, string[] record2)
        {
            string fstr = record1[38];
            string sstr = record2[38];
            return !fstr.Equals(sstr);
        }
        /// <summary>
        /// The four Sub types select the joint-circuit equality rule in the group comparison; every
        /// other type, including Main, uses full equality.
        /// </summary>
        static bool IsSubJointCircuit(CircuitCompareInfo cci)
        {
            return cci.Type == CircuitType.Sub ||
                    cci.Type == CircuitType.SubHasJoint ||
                    cci.Type == CircuitType.SubHasJointMultiBind ||
                    cci.Type == CircuitType.SubWithMultiBind;
        }
    }
}
