/*
 * Describes a shrink-tube part assignment with a SquareSum number and a Divide string, starting at
 * 0 and empty; the copy constructor takes both plus InternalNumber from the source and pins
 * Category to -9972.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class ShrinkTubeAssignment : PartAssignment
  {
    public ShrinkTubeAssignment()
    {
      SquareSum = 0;
      Divide = ""; // 収縮チューブの情報
      Category = -9972;
    }

    public ShrinkTubeAssignment(ShrinkTubeAssignment sta)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(sta, this);
      SquareSum = sta.SquareSum;
      Divide = sta.Divide;
      InternalNumber = sta.InternalNumber;
      Category = -9972;
    }

    public double SquareSum { get; set; }

    public string Divide { get; set; }

    public override BaseItem Copy()
    {
      return new ShrinkTubeAssignment(this);
    }
  }

}
