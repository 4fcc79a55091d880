using GuiLabs.Undo;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Adds one hole under a text-number id, with undo removing it again.
    /// </summary>
    public class AddHoleNumberAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _cs;

        public AddHoleNumberAction(ICircuitDesign diagram, string cavityTextNumberId, SymbolHoleNumber cs)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            _cs = cs;
        }

        protected override void ExecuteCore()
        {
            // An existing hole is left untouched, so running this again never replaces it.
            if (!_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _cs);            
        }


        protected override void UnExecuteCore()
        {
            // Undo removes by id whether or not this action added the hole, so undoing after a
            // skipped add also removes the earlier hole.
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);
        }
    }
}
