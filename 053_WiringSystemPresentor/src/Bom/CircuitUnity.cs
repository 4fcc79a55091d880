using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Bom
{
	public partial class CircuitUnity
	{
		/// <summary>
		/// Joins each shielded or coaxial main circuit with the split circuits listed under it.
		/// Each split group is sorted by joint number first. Then both-joint circuits are attached,
		/// then the remaining split circuits, then any parent junction circuits that are not yet in
		/// the chain.
		/// </summary>
		public static void UniteSharp(Dictionary<string, MainCircuitSplitInfo> mcsiMap, Dictionary<string, CircuitUnionNode> cunMap, WireReferenceInfo wri)
		{
			SharpSorter ss = new SharpSorter(wri);

			// mcsi에는 포함될 수 밖에 없지만
			//  cunMap에 존재하지 않는 회로들은 차폐회로로서 이미 mcsi에 이미 회로명 정보가 포함되어 있다.
			//  따라서 여기서는 다루지 않는다.
			foreach (MainCircuitSplitInfo mcsi in mcsiMap.Values)
			{
				// A main circuit with no union node already carries its circuit name information,
				// so it is skipped here.
				if (cunMap.ContainsKey(mcsi.CircuitName) == false)
				{
					continue;
				}

				CircuitUnionNode cun = cunMap[mcsi.CircuitName];

				// 차폐나 동축이 아니면 나가라
				if (!wri.IsSpecialCore(cun.CircuitName))
				{
					continue;
				}

				int splitCunNodeArrayLen = mcsi.SplitInfos.Count;

				for (int z = 0; z < splitCunNodeArrayLen; ++z)
				{
					ChildSplitInfo csi = mcsi.SplitInfos[z];
					// A group of 0 or 1 node needs no ordering.
					if (csi.CircuitUnionNodes.Count < 2)
					{
						continue;
					}

					// If every node in the group has a left joint, the sort uses only left joints,
					// and likewise for right joints. Otherwise the general comparer decides the
					// order.
					if (ss.AllLeftJoints(csi.CircuitUnionNodes))
					{
						csi.CircuitUnionNodes.Sort(ss.CompareOnlyLeftJoints);
					}
					else if (ss.AllRightJoints(csi.CircuitUnionNodes))
					{
						csi.CircuitUnionNodes.Sort(ss.CompareOnlyRightJoints);
					}
					else
					{
						csi.CircuitUnionNodes.Sort(ss.Compare);
					}
				}

				// 정렬을 마친 이후
				// 정렬 후
				// Lj Rj순으로 나열
				// 1. bothJoints의 리스트화 (ChildSplitInfo 순서)
				List<CircuitUnionNode> bothJoints = new List<CircuitUnionNode>();

				// 2. 나머지 특정 차단기 것들의 리스트화
				List<CircuitUnionNode> otherCuns = new List<CircuitUnionNode>();

				// The nodes are gathered in SplitInfos order, so the attach order below follows
				// the sorted groups.
				foreach (ChildSplitInfo csi in mcsi.SplitInfos)
				{
					foreach (CircuitUnionNode c in csi.CircuitUnionNodes)
					{
						if (c.IsBothJoints)
						{
							bothJoints.Add(c);
						}
						else
						{
							otherCuns.Add(c);
						}
					}
				}

				// flag
				bool isSpliterExist = otherCuns.Count > 0;

				// 3. shield에서 동축이 절단된 case이고, bothJoints가 있을 때,
				//    BothJoints를 차단기 앞에 붙인다.
				bool isMeetCutoffShield = CutoffShield(cun);

				// When split circuits exist, each both-joint chain is turned to end at its tail
				// and then hung in front of the main chain. Without split circuits, a left joint
				// number shared with the main circuit also puts the chain in front. Any other
				// joint number puts it at the rear, turned to start at its head.
				foreach (CircuitUnionNode c in bothJoints)
				{
					// ParentWire와 tail 부분이 동일하면 skip
					if (c.ExistNode(cun))
					{
						continue;
					}
					else if (isSpliterExist)
					{
						if (c.IsTail == false)
						{
							DoubleLinkHelper.Reverse(c);
						}

						cun.AttachAtFirstFront(c.LastNode);
					}
					else
					{
						// 차폐 절단 선이다.
						if (cun.L.JointNumber == c.L.JointNumber)
						{
							if (c.IsTail == false)
							{
								DoubleLinkHelper.Reverse(c);
							}

							cun.AttachAtFirstFront(c.LastNode);
						}
						else
						{
							if (c.IsHead == false)
							{
								DoubleLinkHelper.Reverse(c);
							}

							cun.AttachAtLastRear(c.FirstNode);
						}
					}
				}

				bool isBothJointsExist = bothJoints.Count > 0;

				bool isMeetCuttedShield = false;

				int leftJnt = 0;
				int rightJnt = 0;
				// A cut shield is assumed only when at least two split circuits exist and
				// junctions appear on both the left and the right side among them.
				if (otherCuns.Count > 1)
				{
					foreach (CircuitUnionNode c in otherCuns)
					{
						if (c.L.IsJunction)
						{
							++leftJnt;
						}

						if (c.R.IsJunction)
						{
							++rightJnt;
						}
					}

					isMeetCuttedShield = leftJnt > 0 && rightJnt > 0;
				}

				int otherCnt = otherCuns.Count;

				foreach (CircuitUnionNode c in otherCuns)
				{
					// isHead(non-branch leftHalf) 뒤에 붙여줘야 한다.
					if (c.IsMiddle == false)
					{
						// With no both-joint circuits and a cut shield, a circuit with its
						// junction on the left goes in front and all others go to the rear.
						// Otherwise a circuit goes to the rear once the main chain already has a
						// front.
						if (isBothJointsExist == false && isMeetCuttedShield == true)
						{
							// junction이 L로 가야지한다
							if (c.L.IsJunction)
							{
								AttachAtFirst(cun, c);
							}
							else
							{
								AttachAtLast(cun, c);
							}
						}
						else
						{
							if (cun.ExistFront)
							{
								AttachAtLast(cun, c);
							}
							else
							{
								AttachAtFirst(cun, c);
							}
						}
					}

					bool isHead = c.IsHead;

					// junction을 가진 놈을 찾은 후 메인 회로화
					List<string> parentJunctionNames = null;

					// ParentJunction이 존재한다.
					if (c.L.IsJunction && c.L.ParentCircuitNames.Count > 1)
					{
						parentJunctionNames = c.L.ParentCircuitNames;
					}

					// If both sides qualify, the right side's parent names win because this
					// assignment comes second.
					if (c.R.IsJunction && c.R.ParentCircuitNames.Count > 1)
					{
						parentJunctionNames = c.R.ParentCircuitNames;
					}

					// 부모가 없으면 루프 아웃
					if (parentJunctionNames == null)
					{
						continue;
					}

					bool isHeadVisiter = c.IsHead;

					foreach (string circuitName in parentJunctionNames)
					{
						// 각각의 parentJunctionName는 분리된 리스트의 형태이거나
						//  loop를 형성하는 리스트의 형태이다.
						//  이때, 모든 paraentJunctionName은 mcsiMap에 포함되어 있케 되고
						//  cunMap에도 포함된다. ( 조건: ! ParentCircuitName.Equals(cun.CircuitName) )
						if (circuitName.Equals(cun.CircuitName))
						{
							continue;
						}

						if (!cunMap.ContainsKey(circuitName))
						{
							continue;
						}

						CircuitUnionNode pjCun = cunMap[circuitName];

						// A parent junction circuit already in the main chain is not attached a
						// second time. This check prevents duplicate links.
						if (Contains(pjCun.CircuitName, cun.FirstNode as CircuitUnionNode))
						{
							continue;
						}

						// 펜딩하지 로직
						// 펜딩이 발생했다는 뜻은 위의 (otherCuns)반복문이 다음 (others)반복문에 의해 오염이 되었다는 뜻이다
						// 그래서 로직을 isHeadVisiter에서 isHead로 바꿔줘서
						// 다시 회로화를 시도해 보았음
						bool isReverse = isHeadVisiter;

						// With two or more split circuits and a chain that already has a front,
						// the earlier attach loop has already placed nodes. Reversing and
						// front-attaching here would then reorder them, so it is turned off.
						if (otherCnt >= 2 && cun.ExistFront)
						{
							isReverse = false;
						}

						if (isReverse)
						{
							if (pjCun.IsTail == false)
								DoubleLinkHelper.Reverse(pjCun);
							cun.AttachAtFirstFront(pjCun.LastNode);
						}
						else
						{
							// 뒤집지 않을 때가 있고 아닐때 잇다
						}
					} // End of foreach 

				} // End of foreach 
			}  // End of foreach 
		}


		/// <summary>
		/// An isolated follower is attached by itself. A linked follower is attached through its
		/// last node, so its whole chain ends up in front.
		/// </summary>
		private static void AttachAtFirst(
			CircuitUnionNode cunPivot, CircuitUnionNode cunFollow)
		{
			if (cunFollow.Isolated)
				cunPivot.AttachAtFirstFront(cunFollow);
			else
				cunPivot.AttachAtFirstFront(cunFollow.LastNode);
		}


		/// <summary>
		/// Mirror of AttachAtFirst. A linked follower is attached from its first node so that its
		/// whole chain goes to the rear.
		/// </summary>
		private static void AttachAtLast(
			CircuitUnionNode cunPivot, CircuitUnionNode cunFollow)
		{
			if (cunFollow.Isolated)
				cunPivot.AttachAtLastRear(cunFollow);
			else
				cunPivot.AttachAtLastRear(cunFollow.FirstNode);
		}


		private static bool Contains(string	wireName, CircuitUnionNode	cun)
		{
			if ((cun == null))
			{
				return false;
			}


			// Walks every node linked to cun and matches on circuit name. Nodes that are not
			// CircuitUnionNode are skipped.
			foreach (DoubleLinkNode<WiringSystem.Presentor.Management.WireList> cursor in cun)
			{
				CircuitUnionNode ccun = cursor as CircuitUnionNode;
				if ((ccun == null))
				{
					continue;
				}
				if (ccun.CircuitName.Equals(wireName))
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Unites non-shield main circuits with their split circuits. Main circuits that have no
		/// union node first take a shared child name so that they can be found in cunMap. Their
		/// original name is restored after joining.
		/// </summary>
		public static void UniteGeneral(Dictionary<string, MainCircuitSplitInfo> mcsiMap, Dictionary<string, CircuitUnionNode> cunMap, WireReferenceInfo wri)
		{
			List<MainCircuitSplitInfo> hasCunMcsis = new List<MainCircuitSplitInfo>();
			List<MainCircuitSplitInfo> hasNotCunMcsis = new List<MainCircuitSplitInfo>();


			// 1. mcsi 목록을 먼저 두개로 나눈다.
			//    작업 목표: 차폐/동축 선의 복수 회로명 정보 삽입작업
			//  - hasCunMcsis 
			//  - hasNotCunMcsis
			foreach (MainCircuitSplitInfo mcsi in mcsiMap.Values)
			{
				if (cunMap.ContainsKey(mcsi.CircuitName) == false)
				{
					hasNotCunMcsis.Add(mcsi);
					continue;
				}

				CircuitUnionNode cun = cunMap[mcsi.CircuitName];
				// Shielded and coaxial circuits were already handled by UniteSharp, so they are
				// left out of both lists.
				if (wri.IsSpecialCore(cun.CircuitName))
				{
					continue;
				}

				hasCunMcsis.Add(mcsi);
			}


			// 2. hasNotCunMcsis를 중심으로 복수 절단 회로명 정보가 공급원을 찾는는 작업입니다. (1)
			// 2.1 후보군 설정
			List<string> unionContainedNames = new List<string>();
			Dictionary<string, string> fromTo = new Dictionary<string, string>();

			// Collects child circuit names that appear in the first split group of two or more
			// different entries. Such names are shared and are candidates for the borrowed name.
			for (int i = 0; i < hasNotCunMcsis.Count; ++i)
			{
				if (hasNotCunMcsis[i].SplitInfos.Count == 0)
					continue;

				for (int j = 0; j < hasNotCunMcsis.Count; ++j)
				{
					// 나네 this branch
					if (i == j)
						continue;

					// 조사 대상 없음
					if (hasNotCunMcsis[j].SplitInfos.Count == 0)
						continue;

					// 일단 무조건 하나밖에 없는 상태
					foreach (CircuitUnionNode sCun in hasNotCunMcsis[i].SplitInfos[0].CircuitUnionNodes)
					{
						if (hasNotCunMcsis[j].SplitInfos[0].CircuitUnionNodes.Any(w => w.CircuitName == sCun.CircuitName))
						{
							if (!unionContainedNames.Contains(sCun.CircuitName))
								unionContainedNames.Add(sCun.CircuitName);
						}
					}
				}
			}

			// 2.2 후보군을 통회로화 대상군으로 설정
			foreach (MainCircuitSplitInfo mcsi in hasNotCunMcsis)
			{
				int containedCnt = 0;
				string containedFirst = "";
				string other = "";

				if (mcsi.SplitInfos.Count == 0)
					continue;

				// 일단 무조건 하나밖에 없는 상태
				foreach (CircuitUnionNode sCun in mcsi.SplitInfos[0].CircuitUnionNodes)
				{
					if (unionContainedNames.Contains(sCun.CircuitName))
					{
						++containedCnt;
						if (string.IsNullOrEmpty(containedFirst))
							containedFirst = sCun.CircuitName;
					}
					else
					{
						if (string.IsNullOrEmpty(other))
							other = sCun.CircuitName;
					}
				}

				// With exactly one shared child, the entry takes that child's name, and the name
				// is removed so no other entry takes it. Otherwise the entry takes the first
				// unshared child name. fromTo maps the borrowed name back to the original name. If
				// the name was already borrowed, the entry keeps its own name.
				if (containedCnt == 1)
				{
					if (fromTo.ContainsKey(containedFirst))
						continue;
					fromTo.Add(containedFirst, mcsi.CircuitName);
					mcsi.CircuitName = containedFirst;
					unionContainedNames.Remove(containedFirst);
				}
				else
				{
					if (fromTo.ContainsKey(other))
						continue;
					fromTo.Add(other, mcsi.CircuitName);
					mcsi.CircuitName = other;
				}
			}

			/////////////////////////////////////////////////////////////////////////////////////////

			foreach (MainCircuitSplitInfo mcsi in hasCunMcsis)
			{
				// A name that still has no union node falls back to uniting without a parent
				// joint.
				if (cunMap.ContainsKey(mcsi.CircuitName) == false)
				{
					UniteNoneParentJnt(mcsiMap, mcsi);
					continue;
				}

				CircuitUnionNode mainCun = cunMap[mcsi.CircuitName];
				bool isMainMiddle = mainCun.IsMiddle;

				foreach (ChildSplitInfo childInfo in mcsi.SplitInfos)
				{
					foreach (CircuitUnionNode childCun in childInfo.CircuitUnionNodes)
					{
						DoubleLinkNode<WiringSystem.Presentor.Management.WireList> dp =
							mainCun.FindNode(childCun);
						// A child already in the main chain is skipped. Middle nodes are inserted
						// directly behind the main node. Isolated children and children with a
						// rear go to the end. Children that have only a front go to the front when
						// they are both-joint circuits, and otherwise from their first node to the
						// end.
						if (dp != null)
						{
							continue;
						}
						else if (isMainMiddle || childCun.IsMiddle)
						{
							// insert here
							mainCun.InsertRear(childCun);
						}
						else if (childCun.Isolated || childCun.ExistRear)
						{
							mainCun.AttachAtLastRear(childCun);
						}
						else if (childCun.ExistFront)
						{
							if (childCun.IsBothJoints)
							{
								mainCun.AttachAtFirstFront(childCun);
							}
							else
							{
								mainCun.AttachAtLastRear(childCun.FirstNode);
							}
						}
					}
				}
			} // End of foreach 

			// hasNotCunMcsis를 처리하는 부분입니다. (2)
			foreach (MainCircuitSplitInfo mcsi in hasNotCunMcsis)
			{
				if (cunMap.ContainsKey(mcsi.CircuitName) == false)
				{
					UniteNoneParentJnt(mcsiMap, mcsi);
					if (fromTo.ContainsKey(mcsi.CircuitName))
					{
						mcsi.CircuitName = fromTo[mcsi.CircuitName];
					}
					continue;
				}
				CircuitUnionNode mainCun = cunMap[mcsi.CircuitName];
				bool isMainMiddle = mainCun.IsMiddle;

				foreach (ChildSplitInfo childInfo in mcsi.SplitInfos)
				{
					foreach (CircuitUnionNode childCun in childInfo.CircuitUnionNodes)
					{
						DoubleLinkNode<WiringSystem.Presentor.Management.WireList> dp = 
							mainCun.FindNode(childCun);
						if (dp != null)
						{
							continue;
						}
						else if (isMainMiddle || childCun.IsMiddle)
						{
							// insert here
							mainCun.InsertRear(childCun);
						}
						else if (childCun.Isolated || childCun.ExistRear)
						{
							mainCun.AttachAtLastRear(childCun);
						}
						else if (childCun.ExistFront)
						{
							if (childCun.IsBothJoints)
							{
								mainCun.AttachAtFirstFront(childCun);
							}
							else
							{
								mainCun.AttachAtLastRear(childCun.FirstNode);
							}
						}
					}
				}
				
				// 3. 끝
				if (fromTo.ContainsKey(mcsi.CircuitName))
				{
					string tmp = fromTo[mcsi.CircuitName];
					mcsi.CircuitName = tmp;
				}
			}

			// 4. 합침
			hasCunMcsis.AddRange(hasNotCunMcsis);
		}

 
		/// <summary>
		/// True when either end has a joint number of 0 or less. A shield that is cut on one side
		/// is shown without a joint number on that end.
		/// </summary>
		private static bool CutoffShield(CircuitUnionNode cun)
		{
			// shield의 절단이 흔한 일은 아니다.
			// shield의 절단은 곧 shield 앞에 붙어있을 다른 회로선로를 붙일 수 있다는 소리다.
			// shield를 절단한 선로는 [ oo 3 / / 4 oo ] 이런식으로 표현한다.
			// 따라서 다음의 조건을 고려하여 CircuitUnionNode의 isCutOffShied를 정한다.
			if (cun.L.JointNumber > 0 && cun.R.JointNumber > 0)
				return false;

			return true;
		}


		// mcsi.IsNoneParentJoint == true
		private static void UniteNoneParentJnt(
			Dictionary<string, MainCircuitSplitInfo> mcsiMap,
			MainCircuitSplitInfo mcsi)
		{
            // ParentJoint 없는 회로의 위쪽 회로는 반드시 ParentJoint를 가진 회로여만 합니다.
            if (!mcsi.IsNoneParentJoint)
            {
                return;
            }

			// Keys hold the names of circuits already linked or covered by a child entry. The
			// values are always 0 and are not read.
			Dictionary<string, int> contained =
				new Dictionary<string, int>();

			// 1. 선후보군 선출

			List<CircuitUnionNode> leftJunctions = new List<CircuitUnionNode>();
			List<CircuitUnionNode> rightJunctions = new List<CircuitUnionNode>();
			List<CircuitUnionNode> others = new List<CircuitUnionNode>();

			foreach (ChildSplitInfo csi in mcsi.SplitInfos)
			{
				foreach (CircuitUnionNode cun in csi.CircuitUnionNodes)
				{
					// Both-joint circuits are kept apart. Other circuits go into the left and/or
					// right junction lists, so one circuit can appear in both.
					if (cun.IsBothJoints)
					{
						others.Add(cun);
						continue;
					}

					if (cun.L.IsJunction)
						leftJunctions.Add(cun);
					if (cun.R.IsJunction)
						rightJunctions.Add(cun);
				}
			}

			CircuitUnionNode nextSeed = null;
			bool isBothJointsCircuit = false;
			// Tail 위주로 보는 로직
			if (others.Count > 0)
			{
                //       ParentWire.L                                                  ParentWire.R
                // o = o = o = o = o = o = o         o = o = o = o  o- - - - - - - - - -o = o = o = o = o
                //                                                  ^ BothJointWire   
                //                                                  ^ nextSeed
                int seedIndex = -1;
                for (int i = 0; i < others.Count; ++i)
                {
                    CircuitUnionNode other = others[i];
                    // The seed is the first both-joint circuit that is the end of a chain: it has
                    // a front but no rear. The other both-joint circuits are attached behind it.
                    if (other.ExistFront == true && other.ExistRear == false)
                    {
                        seedIndex = i;
                        nextSeed = other;
                        isBothJointsCircuit = true;
                        break;
                    }
                }

                if (seedIndex >= 0)
                {
                    others.RemoveAt(seedIndex);
                    foreach (CircuitUnionNode cun in others)
                    {
                        nextSeed.AttachAtLastRear(cun);
                    }
                }
			}


			// Without a both-joint seed, the first left junction is used, or failing that the
			// first right junction. It is removed from its list so it is not attached to itself.
			if (nextSeed == null)
			{
				if (leftJunctions.Count > 0)
				{
					nextSeed = leftJunctions[0];
					leftJunctions.RemoveAt(0);
				}
				else
				{
					if (rightJunctions.Count > 0)
					{
						nextSeed = rightJunctions[0];
						rightJunctions.RemoveAt(0);
					}
				}
			}

			if (nextSeed == null)
				return;


			// Circuits already chained to the seed are marked so they are not attached again.
			if (nextSeed.Isolated == false)
			{
				// nextSeed는 반드시 ccrc1, ccrc2, Tail 중 하나이다.
				// CircuitUnitNode nextSeed의 하나의 fit한 링킹 뺀다.
				List<CircuitUnionNode> cunList = LinkCircuitNodes(nextSeed);

				// 0은 dummy
				foreach (CircuitUnionNode node in cunList)
				{
					if (!contained.ContainsKey(node.CircuitName))
						contained.Add(node.CircuitName, 0);
				}
			}

			// 차폐 및 동축은 삽입이 되어있을 수 있는 case이다.

			List<CircuitUnionNode> results = new List<CircuitUnionNode>();
			results.AddRange(leftJunctions);
			results.AddRange(rightJunctions);

			// 방문한 회로들을 표시한다.
			foreach (CircuitUnionNode cun in results)
			{
				if (mcsiMap.ContainsKey(cun.CircuitName) == false)
				{
					continue;
				}

				MainCircuitSplitInfo childMcsi = mcsiMap[cun.CircuitName];

				foreach (ChildSplitInfo csi in childMcsi.SplitInfos)
				{
					foreach (CircuitUnionNode child in csi.CircuitUnionNodes)
					{
						if (!contained.ContainsKey(child.CircuitName))
							contained.Add(child.CircuitName, 0);
					}
				}
			}

			int leftJunctionPlug = -1;
			foreach (CircuitUnionNode cun in leftJunctions)
			{
				if (contained.ContainsKey(cun.CircuitName))
				{

				}
				else
					nextSeed.AttachAtLastRear(cun);
			}

			foreach (CircuitUnionNode cun in rightJunctions)
			{
				// Holds the right joint number of the last right junction, and stays -1 when there
				// is none. The both-joint circuits below keep their contact sides only when their
				// right joint matches it.
				leftJunctionPlug = cun.R.JointNumber;
				if (contained.ContainsKey(cun.CircuitName))
				{

				}
				else
					nextSeed.AttachAtLastRear(cun);
			}

			// 차폐 회로 양접합선이자 차폐끝의 조인트 번호가 차단기의 조인트 번호와 일치하지 않는 경우이다.
			if (isBothJointsCircuit == false)
			{
				// This runs only when no both-joint seed was found. Without a seed the others were
				// never attached above.
				foreach (CircuitUnionNode cun in others)
				{
					nextSeed.AttachAtLastRear(cun);

					// 차단기 뒤의 번호가 다를 경우 일단 뒤집는다.
					if (cun.R.JointNumber == leftJunctionPlug)
					{
						continue;
					}
					cun.ChangeContactLocation();
				}
			}
		}

		/// <summary>
		/// Returns every CircuitUnionNode in the chain from its first node on, which means all
		/// links of cun and not just its neighbours.
		/// </summary>
		public static List<CircuitUnionNode> LinkCircuitNodes(CircuitUnionNode cun)
		{
			// ParentWire, ChildWire, Splliter
			DoubleLinkNode<WiringSystem.Presentor.Management.WireList> dp = cun.FirstNode;
			List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>> ret = new List<DoubleLinkNode<WiringSystem.Presentor.Management.WireList>>(dp);


			List<CircuitUnionNode> cunList = new List<CircuitUnionNode>();

			foreach (DoubleLinkNode<WiringSystem.Presentor.Management.WireList> node in ret)
			{
				CircuitUnionNode cunWire = node as CircuitUnionNode;
				if (cunWire != null)
					cunList.Add(cunWire);
			}

			return cunList;
		}
	}
}
