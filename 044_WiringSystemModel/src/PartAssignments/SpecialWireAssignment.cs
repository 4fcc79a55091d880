/*
 * A wire assignment that also holds core assignments. The copy constructor runs the WireAssignment
 * copy first, which sets Categories.Wire, and then resets Category to Categories.SpecialWire. It
 * rebuilds the core list from copied CoreAssignment objects, and Copy returns that copy.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Harnesses;

namespace WiringSystem.Model.PartAssignments
{
    public class SpecialWireAssignment : WireAssignment
    {
        #region public properties

        public IList<CoreAssignment> CoreAssignments { get; set; }


        #endregion

        #region public methods

        public SpecialWireAssignment()
        {
            Category = Categories.SpecialWire;
            CoreAssignments = new List<CoreAssignment>();
        }

        public SpecialWireAssignment(SpecialWireAssignment swa) : base(swa)
        {
            Category = Categories.SpecialWire;
            CoreAssignments = new List<CoreAssignment>();
            foreach (var core in swa.CoreAssignments)
            {
                CoreAssignments.Add(new CoreAssignment(core));
            }
        }

        public override BaseItem Copy()
        {
            return new SpecialWireAssignment(this);
        }

        #endregion
    }
}
