/*
 * Adds no fields to MultiSegmentLocationAssignment; both constructors only replace the base
 * Category of -9987 with -9988, and Copy returns such a copy.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class OptionTapeAssignment : MultiSegmentLocationAssignment
  {
    public OptionTapeAssignment()
    {
      Category = -9988;
    }

    public OptionTapeAssignment(OptionTapeAssignment oa)
      : base(oa)
    {
      Category = -9988;
    }

    public override BaseItem Copy()
    {
      return new OptionTapeAssignment(this);
    }
  }
}
