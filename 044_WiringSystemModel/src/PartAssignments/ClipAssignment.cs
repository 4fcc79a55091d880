/*
 * Describes a clip part assignment with section, clip code, razor type, band selection and hold
 * direction strings on top of the common PartAssignment data; Copy returns a new instance built by
 * the copy constructor.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class ClipAssignment : PartAssignment
  {
    public ClipAssignment()
    {
      Section = "";
      ClipCode = "";
      RazorType = "";
      ClipBandSelect = "";
      Category = -9997;
      HoldDirection = string.Empty;
    }

    public ClipAssignment(ClipAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      Section = ca.Section;
      ClipCode = ca.ClipCode;
      RazorType = ca.RazorType;
      ClipBandSelect = ca.ClipBandSelect;
      // Category is pinned to -9997 rather than taken from ca, matching the default constructor.
      Category = -9997;
      HoldDirection = ca.HoldDirection;

    }

    public string Section { get; set; }
    public string RazorType { get; set; }
    public string ClipCode { get; set; }
    public string ClipBandSelect { get; set; }
    public string HoldDirection { get; set; }
    public override BaseItem Copy()
    {
      return new ClipAssignment(this);
    }
  }
}
