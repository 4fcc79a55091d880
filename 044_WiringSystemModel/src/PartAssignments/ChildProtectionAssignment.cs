/*
 * Protection variant of the multi-segment location assignment; it differs only in tagging Category
 * as -9976 and in Copy returning this type.
 */
namespace WiringSystem.Model.PartAssignments
{
    /// <summary>
    /// 이중 세그먼트로의 위치로 파트 할당정보
    /// </summary>
    public class ChildProtectionAssignment : ChildMultiSegmentLocationAssignment
    {
        public ChildProtectionAssignment() : base("")
        {
        }

        /// <summary>
        /// Set after the base constructor has written -9977, so -9976 is the value that remains.
        /// </summary>
        public ChildProtectionAssignment(string parentAssignmentId) : base(parentAssignmentId)
        {
            Category = -9976;
        }

        public ChildProtectionAssignment(ChildProtectionAssignment cpa) : base(cpa)
        {
            Category = -9976;
        }

        public override BaseItem Copy()
        {
            return new ChildProtectionAssignment(this);
        }
    }
}
