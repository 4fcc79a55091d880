/*
 * A circuit item with a signal name, a description, a list of contact point strings and lists of
 * processing and installation instructions. The constructor starts every list empty and sets
 * Category to ItemCategory.Circuit.
 */
using System.Collections.Generic;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Connectivity
{
    public class Circuit : BaseItem
    {
        public Circuit() 
        {
            this.SignalName = "";
            this.Description = "";
            this.ContactPoints = new List<string>();
            this.ProcessingInstructions = new List<ProcessingInstruction>();
            this.InstallationInstructions = new List<InstallationInstruction>();

            this.Category = (int)ItemCategory.Circuit;
        }

        public string SignalName { get; set; }
        public string Description { get; set; }
        public IList<string> ContactPoints { get; set; }
        public IList<ProcessingInstruction> ProcessingInstructions { get; set; }
        public IList<InstallationInstruction> InstallationInstructions { get; set; }
    }
}
