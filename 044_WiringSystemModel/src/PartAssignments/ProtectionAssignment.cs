/*
 * Extends MultiSegmentLocationAssignment with a protection area, a hold direction and a list of
 * additional internal numbers; Copy returns a copy built by the copy constructor.
 */
using System.Collections.Generic;
using WiringSystem.Model.Topology;

namespace WiringSystem.Model.PartAssignments
{
  public class ProtectionAssignment : MultiSegmentLocationAssignment
  {
    public ProtectionAssignment()
    {
      ProtectionArea = new ProtectionArea();
      Category = -9979;
      AdditionalInternalNumbers = new List<string>();
      HoldDirection = string.Empty;
    }

    public ProtectionAssignment(ProtectionAssignment pa)
      : base(pa)
    {
      ProtectionArea = new ProtectionArea(pa.ProtectionArea);
      Category = -9979;
      // A null source list becomes an empty list, so the copy's AdditionalInternalNumbers is never
      // null; a source list of, say, two numbers becomes a new list with the same two.
      AdditionalInternalNumbers = pa.AdditionalInternalNumbers == null
        ? new List<string>()
        : new List<string>(pa.AdditionalInternalNumbers);
      HoldDirection = pa.HoldDirection;
    }

    public string HoldDirection { get; set; }

    public ProtectionArea ProtectionArea { get; set; }

    public List<string> AdditionalInternalNumbers { get; set; }

    public override BaseItem Copy()
    {
      return new ProtectionAssignment(this);
    }
  }
}
