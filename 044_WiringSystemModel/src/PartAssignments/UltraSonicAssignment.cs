/*
 * Extends ConnectorAssignment with left and right positions; its copy constructor reuses the
 * connector copy, gives each position a new NumericalValue and then replaces the Category the base
 * copied with -9980.
 */
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  public class UltraSonicAssignment : ConnectorAssignment
  {
    public UltraSonicAssignment()
    {
      LeftPosition = new NumericalValue();
      RightPosition = new NumericalValue();
      Category = -9980;
    }

    public UltraSonicAssignment(UltraSonicAssignment usa)
      : base(usa)
    {
      LeftPosition = new NumericalValue(usa.LeftPosition);
      RightPosition = new NumericalValue(usa.RightPosition);
      Category = -9980;
    }

    public NumericalValue LeftPosition { get; set; }

    public NumericalValue RightPosition { get; set; }

  }
}
