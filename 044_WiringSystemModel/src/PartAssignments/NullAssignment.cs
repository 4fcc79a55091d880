/*
 * Is a PartAssignment that only sets Category to -1000, leaving every other field at the base
 * defaults.
 */
namespace WiringSystem.Model.PartAssignments
{
  public class NullAssignment : PartAssignment
  {
    public NullAssignment()
    {
      Category = -1000;
    }
  }
}
