/*
 * Wire protection variant of the multi-segment location assignment, tagged with Category -9975 and
 * copied as this type.
 */
namespace WiringSystem.Model.PartAssignments
{
	public class ChildWireProtectionAssignment : ChildMultiSegmentLocationAssignment
	{
		public ChildWireProtectionAssignment() : base("")
		{
		}

		public ChildWireProtectionAssignment(string parentGrommentAssignmentId) : base(parentGrommentAssignmentId)
		{
            Category = -9975;
		}

		/// <summary>
		/// The base copy constructor sets -9977, so this must follow it.
		/// </summary>
		public ChildWireProtectionAssignment(ChildWireProtectionAssignment cpa) : base(cpa)
		{
			Category = -9975;
		}

		public override BaseItem Copy()
		{
			return new ChildWireProtectionAssignment(this);
		}
	}
}
