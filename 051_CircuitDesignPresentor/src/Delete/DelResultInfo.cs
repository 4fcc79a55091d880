/*
 * Holds a deletion's result for the design it was built with: a list of undo actions and a
 * string-to-int id map. Both are created empty and can be replaced through their setters.
 */
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Delete
{
    public class DelResultInfo
    {
        private readonly ICircuitDesign _design;

        public DelResultInfo(ICircuitDesign design)
        {
            _design = design;
            Actions = new List<AbstractAction>();
            EnforceUpdatedDesignIds = new Dictionary<string, int>();
        }

        public List<AbstractAction> Actions
        {
            get;
            set;
        }

        public Dictionary<string, int> EnforceUpdatedDesignIds
        {
            get;
            set;
        }
    }
}
