/*
 * Describes a fuse part assignment with a parent slot ID, an IntARGB integer and an Ampere value,
 * each starting empty or zero; it mirrors DiodeAssignment and RelayAssignment, adding only Ampere,
 * and Copy returns a copy built by the copy constructor.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class FuseAssignment : PartAssignment
  {
    public FuseAssignment()
    {
      ParentSlotId = "";
      IntARGB = 0;
      Ampere = 0;
      Category = -9971;
    }

    /// <summary>
    /// Slot, numbers, IntARGB and Ampere come from the source, and Category is pinned to -9971.
    /// </summary>
    public FuseAssignment(FuseAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      ParentSlotId = ca.ParentSlotId;
      InternalNumber = ca.InternalNumber;
      ManufactureNumber = ca.ManufactureNumber;
      IntARGB = ca.IntARGB;
      Ampere = ca.Ampere;
      Category = -9971;
    }

    public override BaseItem Copy()
    {
      return new FuseAssignment(this);
    }

    public string ParentSlotId { get; set; }

    public int IntARGB { get; set; }

    public double Ampere { get; set; }
  }
}
