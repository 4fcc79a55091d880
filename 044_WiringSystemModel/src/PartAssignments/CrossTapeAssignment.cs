/*
 * Describes a cross-tape part assignment carrying MktapeMaterialCode; the copy constructor takes
 * that code and InternalNumber from the source, pins Category to -9978, and Copy returns such a
 * copy.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class CrossTapeAssignment : PartAssignment
  {
    public CrossTapeAssignment()
    {
      MktapeMaterialCode = "";
      Category = -9978;
    }

    public CrossTapeAssignment(CrossTapeAssignment cta)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(cta, this);
      InternalNumber = cta.InternalNumber;
      MktapeMaterialCode = cta.MktapeMaterialCode;
      Category = -9978;
    }

    public string MktapeMaterialCode { get; set; }

    public override BaseItem Copy()
    {
      return new CrossTapeAssignment(this);
    }
  }
}
