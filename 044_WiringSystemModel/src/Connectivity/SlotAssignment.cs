/*
 * A part assignment for a slot, holding its parent connector assignment string and the strings of
 * the cavity assignments inside it.
 */
namespace WiringSystem.Model.Connectivity
{
    public class SlotAssignment : PartAssignments.PartAssignment
    {
        public SlotAssignment() 
        {
            this.ParentAssignmentConnector = "";
            this.CavityAssignments = new System.Collections.Generic.List<string>();

            this.Category = (int)ItemCategory.SlotAssignment;
        }

        /// <summary>
        /// Copy constructor used by Copy; CavityAssignments goes through
        /// ModelCopyHelper.CopyStrings and Category is reset to SlotAssignment so the copy keeps
        /// its type.
        /// </summary>
        public SlotAssignment(SlotAssignment sa)
        {
            ModelCopyHelper.SetPartAssignmentProperty(sa, this);
            this.ParentAssignmentConnector = sa.ParentAssignmentConnector;
            this.CavityAssignments = ModelCopyHelper.CopyStrings(sa.CavityAssignments);

            this.Category = (int)ItemCategory.SlotAssignment;
        }

        public string ParentAssignmentConnector { get; set; }
        
        public System.Collections.Generic.IList<string> CavityAssignments { get; set; }

        public override BaseItem Copy()
        {
            return new SlotAssignment(this); 
        }
    }
}
