/*
 * Undoably registers a symbol hole number in the design's symbol document under a cavity text id,
 * and removes it on undo.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class CreateSymbolHoleAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _sh;
        public CreateSymbolHoleAction(ICircuitDesign diagram, string cavityTextNumberId, SymbolHoleNumber sh)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            _sh = sh;
        }

        protected override void ExecuteCore()
        {
            // An entry already stored under the id is kept, and the given hole is not added.
            if (!_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _sh);
        }
        protected override void UnExecuteCore()
        {
            // Removes whatever entry is stored under the id.
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);
        }
    }
}
