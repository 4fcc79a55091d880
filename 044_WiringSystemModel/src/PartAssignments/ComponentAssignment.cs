/*
 * Holds a component part assignment with three string lists named for mounting connectors, slots
 * and cavities; each list starts empty and Category is set to -9999.
 */
using System.Collections.Generic;

namespace WiringSystem.Model.PartAssignments
{
  public class ComponentAssignment : PartAssignment
  {
    public ComponentAssignment()
    {
      MountingConnectorAssignments = new List<string>();
      MountingSlotAssignments = new List<string>();
      MountingCavityAssignments = new List<string>();
      Category = -9999;
    }
    public IList<string> MountingConnectorAssignments { get; set; }
    public IList<string> MountingSlotAssignments { get; set; }
    public IList<string> MountingCavityAssignments { get; set; }
  }
}
