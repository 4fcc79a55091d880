/*
 * Part assignment tied to a parent assignment through ParentAssignmentId and tagged with Category
 * -9977. Copy builds a new instance through the copy constructor, which the three subclasses also
 * run before they overwrite Category with their own value.
 */
namespace WiringSystem.Model.PartAssignments
{
    /// <summary>
    /// 다중 세그먼트로의 위치로 파트 할당정보
    /// </summary>
    public class ChildMultiSegmentLocationAssignment : PartAssignment
    {
        public ChildMultiSegmentLocationAssignment() : this("")
        {
        }

        public ChildMultiSegmentLocationAssignment(string parentGrommentAssignmentId)
        {
            ParentAssignmentId = parentGrommentAssignmentId;
            Category = -9977;
        }

        public ChildMultiSegmentLocationAssignment(ChildMultiSegmentLocationAssignment cmsla)
        {
            // Runs first, so the ParentAssignmentId and Category set below replace whatever the
            // helper wrote to them.
            ModelCopyHelper.SetPartAssignmentProperty(cmsla, this);
            ParentAssignmentId = cmsla.ParentAssignmentId;
            Category = -9977;
        }

        public string ParentAssignmentId { get; set; }
        public object Property { get; set; }

        public override BaseItem Copy()
        {
            return new ChildMultiSegmentLocationAssignment(this);
        }
    }
}
