/*
 * Adds a symbol hole to the design's symbol document as an undoable step, keyed by the cavity text
 * number id. Execution adds the hole and undo takes it away again.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using GuiLabs.Undo;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Action
{
    public class CreateSymbolHoleAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _sh;
        public CreateSymbolHoleAction (ICircuitDesign diagram,string cavityTextNumberId , SymbolHoleNumber sh)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            _sh = sh;
        }

        protected override void ExecuteCore()
        {
            // Any hole already stored under the key is kept as it is. The check comes first
            // because Dictionary.Add throws on a duplicate key.
            if (!_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _sh);
        }

        protected override void UnExecuteCore()
        {
            // Undo removes whatever entry is under the key, and an absent key is left alone.
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);
        }
    }
}
