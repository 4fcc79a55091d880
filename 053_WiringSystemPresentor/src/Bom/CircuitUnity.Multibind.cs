/*
 * Merges circuit union nodes whose wires share a multiple-crimp contact into single linked chains.
 * The both-side pass groups candidates by the link number of each multibindable end, then walks
 * those groups recursively, with a shared visit-count map deciding when to stop. Next, for each
 * contact point it collects the referenced circuits found in cunMap, sorts them by name and drops
 * entries already chained to an earlier one. It then takes the head with the longest chain as
 * pivot and attaches the rest to it. UniteMultibindOnFollow chooses the end and direction for each
 * attached node.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;

using WiringSystem.Model;
using WiringSystem.Model.Connectivity;

using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom {
    public partial class CircuitUnity {
        public static void UniteMultibind(IHarnessDesign orgDesign, Dictionary<string, ContactPoint> multiBindWireCpMap,
            Dictionary<string, CircuitUnionNode> cunMap, Dictionary<string, CircuitUnionNode> locChangeCandidateCunMap, Dictionary<string, LinkInfo> linkInfoMap,
            WireReferenceInfo wri) {
            // This runs before the per-contact-point loop, so that loop's deduplication and
            // chain-length counts see the chains it has already built.
            UniteMultibindOnBothSide(orgDesign, multiBindWireCpMap, cunMap, locChangeCandidateCunMap, linkInfoMap);

            // 단면 복수 압착(multiBindWireCpMap.Count == 1)에 대한 처리  시작
            foreach (ContactPoint cp in multiBindWireCpMap.Values) {
                // BindableWire에 속한 CircuitReference중에 asm에 포함된 회로만 찾아서 List화
                List<CircuitUnionNode> infoUnions =
                    cp.CircuitReferencesID
                    .Select(  crId => orgDesign.Document.Connectivities.FindItem<CircuitReference>(crId) )
                    .Where(  cr => cunMap.ContainsKey(cr.CircuitName) )
                    .Select(  cr => cunMap[cr.CircuitName] )
                .ToList();

                // 이름순으로 정렬
                infoUnions.Sort(CircuitNameComparator.Default);

                // Keys are indexes of later entries whose chain shares a circuit name with an
                // earlier entry's chain. If entries 0 and 2 already sit in one chain, key 2 is
                // returned and entry 2 is dropped below.
                Dictionary<int, int> dupulicateMap = DupulicateMultibindMap(infoUnions);

                    // signals  ( signals에 포함된 회로들)
                List<CircuitUnionNode> infoUnions2 =
                    new List<CircuitUnionNode>();

                int infoCount = infoUnions.Count;

                // 필요없는 회로 신호 삭제
                if (dupulicateMap.Count > 0) {
                    // Entries whose index is a key are skipped, so only the first entry of each
                    // existing chain is kept, in name order.
                    for (int i = 0; i < infoCount; ++i) {
                        if (!dupulicateMap.ContainsKey(i))
                            infoUnions2.Add(infoUnions[i]);
                    }
                    infoUnions = infoUnions2;
                    infoCount = infoUnions.Count;
                }

                // With one entry or none left there is nothing to merge at this contact point.
                if ((infoCount <= 1))
                {
                    continue;
                }

                // The first entry is the fallback pivot: if no entry is a head, max_pick_index
                // stays 0 and entry 0 is removed and used.
                CircuitUnionNode headCun = infoUnions[0];

                int head_count = 0;
                int max_pick_index = 0;

                // Enumerating a node yields its whole chain, so this count is the chain length. A
                // non-head first entry leaves the count at 0, so any later head wins.
                if (headCun.IsHead)
                    head_count = new List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>>(headCun).Count;

                for (int i = 1; i < infoCount; ++i) {
                    CircuitUnionNode cun = infoUnions[i];
                    List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>> cursors = new List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>>(cun);

                    // The comparison is strict, so ties keep the earlier, name-ordered entry. For
                    // example, heads with chain lengths 3, 5 and 5 pick index 1.
                    if (cun.IsHead && cursors.Count > head_count) {
                        headCun = cun;
                        max_pick_index = i;

                        head_count = cursors.Count;
                    }
                }

                // The pivot is removed so it is not attached to itself.
                infoUnions.RemoveAt(max_pick_index);

                foreach (CircuitUnionNode cun in infoUnions)
                    UniteMultibindOnFollow(headCun, cun);

                CircuitUnionNode firstCun = headCun.FirstNode as CircuitUnionNode;
                // The as-cast yields null when the first node is not a circuit union node, and
                // then no reversal happens.
                if (firstCun != null) {
                    if (wri.IsSpecialCore(firstCun.CircuitName))
                        DoubleLinkHelper.Reverse(headCun.FirstNode);
                }
            }
            // 단면 압착 처리 끝
        }

        // 압착 회로 중에 오른쪽과 왼쪽이 모두 복수 압착인 회로만  처리
        static void UniteMultibindOnBothSide(IHarnessDesign orgDesign, Dictionary<string, ContactPoint> multiBindWireCpMap,
            Dictionary<string, CircuitUnionNode> cunMap, Dictionary<string, CircuitUnionNode> locChangeCandidateCunMap,
            Dictionary<string, LinkInfo> linkInfoMap) {

            // With no candidates the both-side pass only writes a debug message and leaves every
            // node unchanged.
            if (locChangeCandidateCunMap.Count == 0) {
                System.Diagnostics.Debug.WriteLine("");
                System.Diagnostics.Debug.WriteLine("None call of UniteMultibindOnBothSide()!");
                System.Diagnostics.Debug.WriteLine("");

                return;
            }

            // List화. 이름순
            List<CircuitUnionNode> circuitUnions = new List<CircuitUnionNode>( locChangeCandidateCunMap.Values);
            // Nodes multibindable on both sides are sorted before the others, and each group is in
            // name order.
            circuitUnions.Sort(BothSideMultibindCompare);

            // 압착 번호(복수 압착)별 회로 리스트화, 전후가 모두 복수 압착.
            Dictionary<int, List<CircuitUnionNode>> bindNumToCunsMap = new Dictionary<int, List<CircuitUnionNode>>();

            // left
            foreach (CircuitUnionNode cun in circuitUnions) {
                // A node is listed once per multibindable end, so it can appear under two numbers.
                // If both ends share one number, it appears twice in that list.
                if (cun.L.IsMultiBindable) {
                    // left
                    int seed = linkInfoMap[ cun.L.Cavity.ContactPoint ].Number;
                    if (!bindNumToCunsMap.ContainsKey(seed)) {
                        bindNumToCunsMap.Add(seed, new List<CircuitUnionNode>());
                    }
                    bindNumToCunsMap[seed].Add(cun);
                }

                if (cun.R.IsMultiBindable) {
                    int seed = linkInfoMap[ cun.R.Cavity.ContactPoint ].Number;
                    if (!bindNumToCunsMap.ContainsKey(seed)) {
                        bindNumToCunsMap.Add(seed, new List<CircuitUnionNode>());
                    }
                    bindNumToCunsMap[seed].Add(cun);
                }
            }

            // markMap counts visits per link number and is shared by every walk started below, so
            // groups reached in one walk cut later walks short.
            Dictionary<int, int>  markMap = new Dictionary<int, int>();
            int cunCount = circuitUnions.Count;
            // Each candidate starts a walk in sorted order, but only nodes that are terminals on
            // both sides do any work.
            for (int i = 0; i < cunCount; ++i) {
                CircuitUnionNode terminal = circuitUnions[i];
                UniteMultibindOnBothSideRecursive(terminal, bindNumToCunsMap, linkInfoMap, markMap);
            }
        }

        static void UniteMultibindOnBothSideRecursive(CircuitUnionNode c,  Dictionary<int, List<CircuitUnionNode>> bindNumToCunsMap, Dictionary<string, LinkInfo> linkInfoMap,
            Dictionary<int, int> markMap) {

            // 양 단부가 모두 복수 압착
            if (c.IsBothSideMultibindTerminal) {

                // Both ends' numbers are counted on every entry, including re-entry from a
                // neighbour, and a node stops once both numbers have been seen before.
                int seed1 = linkInfoMap[c.L.Cavity.ContactPoint].Number;
                int seed2 = linkInfoMap[c.R.Cavity.ContactPoint].Number;

                // 방문 검사
                if (markMap.ContainsKey(seed1)) ++markMap[seed1];
                else markMap[seed1] = 1; // visit

                if (markMap.ContainsKey(seed2)) ++markMap[seed2];
                else markMap[seed2] = 1; // visit

                int seed1Visit = markMap[seed1];
                int seed2Visit = markMap[seed2];
                if (seed1Visit > 1 && seed2Visit > 1)
                    return;


                // seed는 2방향
                // 방문하지 않은 회로를 진행한다.
                // 하나가 방문했으면 둘중 방문 안한 seed를 사용
                // 둘다 미방문이면 만났던건 방문했다는 뜻
                // 둘다 방문했다는 lock은 없습니다.
                int visitingSeed = 0;
                // Both numbers are new, so the left group is walked. If only the right has been
                // seen, the left is walked; if only the left has, the right is. For example, seed1
                // = 4 with count 2 and seed2 = 7 with count 1 walks group 7.
                if (seed1Visit == 1 && seed2Visit == 1) {
                    visitingSeed = seed1;
                }
                else if (seed2Visit > 1) {
                    visitingSeed = seed1;
                }
                else {
                    visitingSeed = seed2;
                }

                // The group is copied so that sorting does not reorder the list held in
                // bindNumToCunsMap.
                List<CircuitUnionNode> seedCuns =
                    new List<CircuitUnionNode>(bindNumToCunsMap[visitingSeed]);

                // sort
                seedCuns.Sort(BothSideMultibindCompare);

                foreach (CircuitUnionNode circuitUnion in seedCuns) {
                    // The node is skipped by name, because it is listed in its own group.
                    if (c.CircuitName.Equals(circuitUnion.CircuitName)) {
                        continue;
                    }

                    // Each group member is attached to the current node first and is then used as
                    // the starting point for its other end's group.
                    UniteMultibindOnFollow(c, circuitUnion);
                    UniteMultibindOnBothSideRecursive(circuitUnion, bindNumToCunsMap, linkInfoMap, markMap);
                }
            }
        }

        /// <summary>
        /// A tail follower is reversed first; the branches below then pick the attach point from
        /// the follower's and pivot's positions in their chains.
        /// </summary>
        static void UniteMultibindOnFollow(CircuitUnionNode pivotCun, CircuitUnionNode followCun) {

            //////////////////////////////////////////////////////////////////
            // 회로 뒤집기 세팅 //
            if (followCun.IsTail) {
                DoubleLinkHelper.Reverse(followCun);
            }

            /////////////////////////////////////////////////////////////////
            // 결과 뭉치기 시작
            if (followCun.IsHead) {
                // A head follower is appended whole after the pivot chain's last node.
                pivotCun.AttachAtLastRear(followCun);
            }

            // 양여쪽 접합 회로는 복수 압착 정보에 따라 외형 순서가 달라진다.
            else if (pivotCun.Isolated && followCun.Isolated) {
                // Both nodes are isolated here, so the follower's chain is appended behind the
                // pivot.
                pivotCun.AttachAtLastRear(followCun.FirstNode);
            }

            // pivot Head도 따진다.
            // LBranch or Leg
            else if (pivotCun.IsHead) {
                // head개수가 동일함.
                if (followCun.Isolated) {
                    // A pivot head that already has a rear neighbour takes the isolated follower
                    // at its front; otherwise the follower goes at the rear.
                    if (pivotCun.ExistRear)
                        pivotCun.AttachAtFirstFront(followCun.LastNode);
                    else
                        pivotCun.AttachAtLastRear(followCun.FirstNode);
                }

                // middle이어도 상관없다.
                else if (followCun.ExistFront) {
                    // A follower that has a front neighbour goes before the pivot, attached
                    // through its last node, so its chain keeps its direction.
                    pivotCun.AttachAtFirstFront(followCun.LastNode);
                }
                else {
                    pivotCun.AttachAtLastRear(followCun.FirstNode);
                }
            }
            else {
                // A tail pivot extends at the rear. A middle pivot inserts the follower beside
                // itself: behind it if it has a front neighbour, otherwise before it.
                if (pivotCun.IsTail) {
                    pivotCun.AttachAtLastRear(followCun.FirstNode);
                }
                else {
                    // middle 스플라이스 처리 로직
                    if (pivotCun.ExistFront)
                        pivotCun.InsertRear(followCun.FirstNode);
                    else
                        pivotCun.InsertFront(followCun.LastNode);
                }
            }
        }

        /// <summary>
        /// Circuits multi-bound on both sides come first, and each group is ordered by name,
        /// so non-qualifying circuits drift to the end.
        /// </summary>
        static int BothSideMultibindCompare(CircuitUnionNode x, CircuitUnionNode y) {
            // For example, if x is multibindable on both sides and y only on its left, -1 is
            // returned, so x is placed before y.
            bool xBoth = x.L.IsMultiBindable && x.R.IsMultiBindable;
            bool yBoth = y.L.IsMultiBindable && y.R.IsMultiBindable;
            if (xBoth == yBoth) {
                return x.CircuitName.CompareTo(y.CircuitName);
            }
            else {
                return xBoth ? -1 : 1;
            }
        }

        static Dictionary<int, int> DupulicateMultibindMap(List<CircuitUnionNode> cuns) {
            // A null or one-entry list has no pairs, so an empty map is returned.
            if (cuns == null)
                return new Dictionary<int, int>();

            int cunCount = cuns.Count;
            if (cunCount < 2)
                return new Dictionary<int, int>();

            Dictionary<int, int> dupulMap = new Dictionary<int, int>();
            for (int i = 0; i < cunCount; ++i) {
                // Each pair (i, j) with i < j is compared, and both chains are rebuilt by
                // enumeration for every pair. Only the later index j is marked, so the earliest
                // entry of a shared chain survives.
                List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>> cursors = new List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>>(cuns[i]);
                Dictionary<string, string> subValues = Convert(cursors);
                for (int j = i + 1; j < cunCount; ++j) {
                    List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>> jCursors = new List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>>(cuns[j]);
                    Dictionary<string, string> jSubValues = Convert(jCursors);

                    // 서브리스트는 서로 참조관계가 성립안함.
                    foreach (string cName in subValues.Values) {
                        // Contained.
                        if (jSubValues.ContainsKey(cName)) {
                            // The map is used as a set, so an index matched by several names or
                            // pairs is added once.
                            if (!dupulMap.ContainsKey(j))
                                dupulMap.Add(j, j);
                        }
                    }
                }
            }

            return dupulMap;
        }

        /// <summary>
        /// Builds a name-to-name lookup of a chain's circuit names; each node is cast to
        /// CircuitUnionNode, and Dictionary.Add throws ArgumentException if a name repeats.
        /// </summary>
        static Dictionary<string, string> Convert(List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>> nodes) {
            Dictionary<string, string> dics = new Dictionary<string, string>();
            foreach (DoubleLinkNode<WiringSystem.Presentor.Management.WireList> node in nodes) {
                CircuitUnionNode cun = node as CircuitUnionNode;
                dics.Add(cun.CircuitName, cun.CircuitName);
            }
            return dics;
        }
    }
}
