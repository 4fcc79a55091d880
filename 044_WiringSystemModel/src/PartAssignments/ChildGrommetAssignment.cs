/*
 * Grommet variant of the multi-segment location assignment; it differs only in tagging Category as
 * -9984 and in Copy returning this type.
 */
namespace WiringSystem.Model.PartAssignments
{
	/// <summary>
	/// 다중 세그먼트의 고무 튜브 할당 정보
	/// </summary>
	public class ChildGrommetAssignment : ChildMultiSegmentLocationAssignment
	{
		public ChildGrommetAssignment() : base("")
		{
		}

		/// <summary>
		/// The base constructor sets -9977 first, so this line must run after it to leave -9984.
		/// </summary>
		public ChildGrommetAssignment(string parentAssignmentId) : base(parentAssignmentId)
		{
			Category = -9984;
		}

		public ChildGrommetAssignment(ChildGrommetAssignment cga) : base(cga)
		{
			Category = -9984;
		}

		public override BaseItem Copy()
		{
			return new ChildGrommetAssignment(this);
		}
	}
}
