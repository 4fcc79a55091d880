/*
 * Makes removing one hole-number entry from the design's symbol document undoable. The constructor
 * captures the entry stored under the key, so UnExecuteCore can add it back under that same key
 * after ExecuteCore has removed it.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class RmvHoleNumberAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _cs;

        public RmvHoleNumberAction(ICircuitDesign diagram, string cavityTextNumberId)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            // The entry is read here, before any ExecuteCore call removes it, so the key must
            // exist when the action is built.
            _cs = diagram.SymDocument.Holes[cavityTextNumberId];
        }

        protected override void ExecuteCore()
        {
            _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);
        }

        protected override void UnExecuteCore()
        {
            _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _cs);
        }
    }
}
