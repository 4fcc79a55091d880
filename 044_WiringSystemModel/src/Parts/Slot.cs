/*
 * Slot item tagged with Category 1020, holding its cavities as a list of strings that starts
 * empty.
 */
using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
    public class Slot : BaseItem
    {
        public Slot()
        {
            Cavities = new List<string>();
            Category = 1020;
        }

        public IList<string> Cavities { get; set; }
    }
}
