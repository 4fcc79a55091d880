/*
 * Describes a marking-tape part assignment with a type plus MktapeMaterialCode and
 * MktapeColorCode, all starting empty; the copy constructor applies
 * ModelCopyHelper.SetPartAssignmentProperty, takes the three strings from the source and keeps
 * Category at -9983.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class MarkingTapeAssignment : PartAssignment
  {
    public MarkingTapeAssignment()
    {
      Type = "";
      MktapeMaterialCode = "";
      MktapeColorCode = "";
      Category = -9983;
    }

    public MarkingTapeAssignment(MarkingTapeAssignment mt)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(mt, this);
      Type = mt.Type;
      MktapeMaterialCode = mt.MktapeMaterialCode;
      MktapeColorCode = mt.MktapeColorCode;
      Category = -9983;
    }

    public string Type { get; set; }
    public string MktapeMaterialCode { get; set; }
    public string MktapeColorCode { get; set; }
    public override BaseItem Copy()
    {
      return new MarkingTapeAssignment(this);
    }
  }
}
