/*
 * Describes a core part assignment with a wire number, a wire group and a list of wire lengths;
 * the copy constructor rebuilds the length list and Copy returns such a copy.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  public class CoreAssignment : PartAssignment
  {
    public CoreAssignment()
    {
      WireNumber = "";
      WireGroup = "";
      WireLengths = new List<NumericalValue>();
      Category = -9991;
    }

    public CoreAssignment(CoreAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      WireNumber = ca.WireNumber;
      WireGroup = ca.WireGroup;
      WireLengths = new List<NumericalValue>();
      // Each length goes into a new NumericalValue built from the source one, so the copy's list
      // holds its own objects.
      foreach (var wl in ca.WireLengths)
      {
        WireLengths.Add(new NumericalValue(wl));
      }
      Category = -9991;
    }

    public string WireNumber { get; set; }
    public string WireGroup { get; set; }

    public IList<NumericalValue> WireLengths { get; set; }

    public override BaseItem Copy()
    {
      return new CoreAssignment(this);
    }
  }
}
