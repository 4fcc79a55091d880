/*
 * Describes a part assignment with a unit, a quantity and a process string, starting as unit "EA",
 * quantity 0 and process "A"; copies take all three from the source but keep Category at -9974.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class EtcAssignment : PartAssignment
  {
    public EtcAssignment()
    {
      Unit = "EA";
      Qty = 0;
      Category = -9974;
      Process = "A";
    }

    public EtcAssignment(EtcAssignment ca)
      : base()
    {
      ModelCopyHelper.SetPartAssignmentProperty(ca, this);
      Unit = ca.Unit;
      Qty = ca.Qty;
      Category = -9974;
      Process = ca.Process;
    }

    public string Unit { get; set; }
    public double Qty { get; set; }
    public string Process { get; set; }
    public override BaseItem Copy()
    {
      return new EtcAssignment(this);
    }
  }
}
