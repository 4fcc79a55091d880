/*
 * A part assignment for a cavity that records, as strings, its contact point, its parent slot
 * assignment and the plug, seal and terminal assignments placed in it.
 */
namespace WiringSystem.Model.Connectivity
{
    public class CavityAssignment : PartAssignments.PartAssignment
    {
        /// <summary>
        /// New instances start with all five links as empty strings, not null.
        /// </summary>
        public CavityAssignment() 
        {
            this.ContactPoint = "";
            this.ParentSlotAssignment = "";
            this.CavityPlugAssignment = "";
            this.CavitySealAssignment = "";
            this.TerminalAssignment = "";

            this.Category = (int)ItemCategory.CavityAssignment;
        }

        /// <summary>
        /// Copy constructor behind Copy: the shared assignment fields go through ModelCopyHelper,
        /// the five strings are taken from the source, and Category is set again so every copy is
        /// typed CavityAssignment.
        /// </summary>
        public CavityAssignment(CavityAssignment ca)
        {
            ModelCopyHelper.SetPartAssignmentProperty(ca, this);
            this.ContactPoint = ca.ContactPoint;
            this.ParentSlotAssignment = ca.ParentSlotAssignment;
            this.CavityPlugAssignment = ca.CavityPlugAssignment;
            // CavitySealAssignment is copied here, so a copy keeps the source's seal assignment.
            this.CavitySealAssignment = ca.CavitySealAssignment;
            this.TerminalAssignment = ca.TerminalAssignment;

            this.Category = (int)ItemCategory.CavityAssignment;
        }

        public string ContactPoint { get; set; }
        public string ParentSlotAssignment { get; set; }
        public string CavitySealAssignment { get; set; }
        public string CavityPlugAssignment { get; set; }
        public string TerminalAssignment { get; set; }

        public override BaseItem Copy()
        {
            return new CavityAssignment(this);
        }
    }
}
