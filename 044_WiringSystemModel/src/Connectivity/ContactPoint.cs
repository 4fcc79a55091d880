/*
 * A contact point item linking circuit strings, circuit reference ids, a cavity assignment string
 * and a list of AssignmentInfo entries, tagged with the ContactPoint category.
 */
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Model.Connectivity
{
    public class ContactPoint : BaseItem
    {
        public ContactPoint() 
        {
            this.Circuits = new List<string>();
            this.CircuitReferencesID = new List<string>();
            this.CavityAssignment = "";
            this.PartAssignments = new List<AssignmentInfo>();

            this.Category = (int)ItemCategory.ContactPoint;
        }

        /// <summary>
        /// Copy constructor behind Copy: both string lists go through ModelCopyHelper.CopyStrings
        /// and each AssignmentInfo is rebuilt with its own copy constructor, so the copy holds new
        /// entries rather than the source's objects; Category is set to ContactPoint again
        /// afterwards.
        /// </summary>
        public ContactPoint(ContactPoint cp)
        {
            ModelCopyHelper.SetBaseProperty(cp, this);
            this.Circuits = ModelCopyHelper.CopyStrings(cp.Circuits);
            this.CircuitReferencesID = ModelCopyHelper.CopyStrings(cp.CircuitReferencesID);
            this.CavityAssignment = cp.CavityAssignment;

            this.PartAssignments = new List<AssignmentInfo>();
            foreach (AssignmentInfo ai in cp.PartAssignments)
            {
                this.PartAssignments.Add(new AssignmentInfo(ai));
            }

            this.Category = (int)ItemCategory.ContactPoint;
        }

        public IList<string> Circuits { get; set; }
        public IList<string> CircuitReferencesID { get; set; }
        public string CavityAssignment { get; set; }
        public IList<AssignmentInfo> PartAssignments { get; set; }

        public override BaseItem Copy()
        {
            return new ContactPoint(this);
        }
    }
}
