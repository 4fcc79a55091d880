/*
 * Models a wire group as a BaseItem holding a type string, a list of AssignmentInfo entries and a
 * list of ProcessingInstruction entries. Copy goes through the copy constructor, which creates
 * fresh lists and copies each entry through that entry type's own copy constructor, so adding or
 * removing entries on the copy leaves the source lists unchanged.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Model.Connectivity
{
    public class WireGroup : BaseItem
    {
        private String type;
        private IList<AssignmentInfo> childAssignments;
        private IList<ProcessingInstruction> processingInstructions;

        public WireGroup() : base()
        {
            this.type = "";
            this.childAssignments = new List<AssignmentInfo>();
            this.processingInstructions = new List<ProcessingInstruction>();
            // Category is 1010 for every wire group, whichever constructor builds it.
            this.Category = 1010;
        }

        public WireGroup(WireGroup wg) : base()
        {
            // This runs before any field is set, and Category is assigned last below, so the copy
            // ends with 1010 whatever this call transferred.
            ModelCopyHelper.SetBaseProperty(wg, this);
            this.type = wg.Type;
            this.childAssignments = new List<AssignmentInfo>();
            // wg and both of its lists must be non-null, because both lists are enumerated here.
            foreach (AssignmentInfo assignment in wg.ChildAssignments)
            {
                this.childAssignments.Add(new AssignmentInfo(assignment));
            }
            this.processingInstructions = new List<ProcessingInstruction>();
            foreach (ProcessingInstruction pi in wg.ProcessingInstructions)
            {
                this.processingInstructions.Add(new ProcessingInstruction(pi));
            }
            this.Category = 1010;
        }

        public String Type
        {
            get { return type; }
            set { type = value; }
        }

        public IList<AssignmentInfo> ChildAssignments
        {
            get { return childAssignments; }
            set { childAssignments = value; }
        }

        public IList<ProcessingInstruction> ProcessingInstructions
        {
            get { return processingInstructions; }
            set { processingInstructions = value; }
        }

        /// <summary>
        /// Returns a copy of the current instance
        /// </summary>
        /// <returns>WireGroup.</returns>
        public override BaseItem Copy()
        {
            return new WireGroup(this);
        }
    }
}
