/*
 * Describes a diode part assignment with a parent slot ID and an IntARGB integer; the copy
 * constructor applies ModelCopyHelper.SetPartAssignmentProperty, takes the slot, both numbers and
 * IntARGB from the source, and pins Category to -9969.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class DiodeAssignment : PartAssignment
  {
    public DiodeAssignment()
    {
      ParentSlotId = "";
      IntARGB = 0;
      Category = -9969;
    }

    public DiodeAssignment(DiodeAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      ParentSlotId = ca.ParentSlotId;
      InternalNumber = ca.InternalNumber;
      ManufactureNumber = ca.ManufactureNumber;
      IntARGB = ca.IntARGB;
      Category = -9969;
    }

    public override BaseItem Copy()
    {
      return new DiodeAssignment(this);
    }

    public string ParentSlotId { get; set; }

    public int IntARGB { get; set; }
  }
}
