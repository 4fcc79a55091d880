/*
 * Helpers for placing circuit union nodes around a main node: a child is attached at the front or
 * rear end depending on which neighbour it already has, and two checks test both-joint nodes.
 */
using System;
using System.Linq;

using Lemonade;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Bom
{
	// 외형 회로를 상대적인 위치에 두는 로직
	public partial class CircuitUnity
	{
		// Bothjoints 처리
		private static void AttachInGeneralCase(
			CircuitUnionNode mainCun, CircuitUnionNode childCun)
		{
			// A child already linked on both sides is left where it is, and a child with no links
			// also falls through every branch without being attached.
			if (childCun.ExistFront && childCun.ExistRear)
			{
				return;
			}
			else if (childCun.ExistFront)
			{
				mainCun.AttachAtFirstFront(childCun);
			}
			else if (childCun.ExistRear)
			{
				mainCun.AttachAtLastRear(childCun);
			}
		}



		private static bool IsBothJointAreShieldCore(CircuitUnionNode cun, WireReferenceInfo wri)
		{
			if (cun.IsBothJoints)
			{
				string lParentName = cun.L.ParentCircuitName;
				string rParentName = cun.R.ParentCircuitName;

				if (wri.IsSpecialCore(lParentName) && wri.IsSpecialCore(rParentName))
					return true;
			}
			return false;
		}


		private static bool IsOnlyOneBothJointLink(MainCircuitSplitInfo mcsi)
		{
			// The count covers every split group, so two groups holding one both-joint node each
			// give 2, which returns false.
			int sum = mcsi.SplitInfos.Sum(ccrc => ccrc.CircuitUnionNodes.Count(cr => cr.IsBothJoints));
			if (sum == 1)
				return true;
			return false;
		}
	}
}
