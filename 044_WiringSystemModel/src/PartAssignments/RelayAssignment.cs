/*
 * Describes a relay part assignment with a parent slot ID and an IntARGB integer, laid out like
 * DiodeAssignment; copies take the slot, InternalNumber, ManufactureNumber and IntARGB from the
 * source and keep Category at -9970.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class RelayAssignment : PartAssignment
  {
    public RelayAssignment()
    {
      ParentSlotId = "";
      IntARGB = 0;
      Category = -9970;
    }

    public RelayAssignment(RelayAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      ParentSlotId = ca.ParentSlotId;
      InternalNumber = ca.InternalNumber;
      ManufactureNumber = ca.ManufactureNumber;
      IntARGB = ca.IntARGB;
      Category = -9970;
    }

    public override BaseItem Copy()
    {
      return new RelayAssignment(this);
    }

    public string ParentSlotId { get; set; }

    public int IntARGB { get; set; }
  }
}
