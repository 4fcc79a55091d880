/*
 * Extends MultiSegmentLocationAssignment with a length, a protection area and a hold direction for
 * grommets.
 */
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Topology;

namespace WiringSystem.Model.PartAssignments
{
  public class GrommetAssignment : MultiSegmentLocationAssignment
  {
    public GrommetAssignment()
    {
      Length = new NumericalValue();
      ProtectionArea = new ProtectionArea();
      Category = -9985;
      HoldDirection = string.Empty;
    }

    public GrommetAssignment(GrommetAssignment ga)
      : base(ga)
    {
      Length = new NumericalValue(ga.Length);
      ProtectionArea = new ProtectionArea(ga.ProtectionArea);
      // base(ga) sets Category to -9987, so it is reset here to the grommet value after the base
      // copy runs.
      Category = -9985;
      HoldDirection = ga.HoldDirection;
    }

    public string HoldDirection { get; set; }

    public NumericalValue Length { get; set; }

    public ProtectionArea ProtectionArea { get; set; }

    public override BaseItem Copy()
    {
      return new GrommetAssignment(this);
    }
  }
}
