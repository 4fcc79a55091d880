/*
 * Sets the hole number stored for one cavity text id in the design's symbol document as an
 * undoable step: execute writes the new value and undo writes the old one.
 */
using System;
using CircuitDesignPackage;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor.Action
{
    public class UpdateSymbolHoleAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _oldHoleNum;
        private readonly SymbolHoleNumber _newHoleNum;

        public UpdateSymbolHoleAction(ICircuitDesign diagram, string cavityTextNumberId, SymbolHoleNumber oldHoleNum, SymbolHoleNumber newHoleNum)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            _oldHoleNum = oldHoleNum;
            _newHoleNum = newHoleNum;
        }

        protected override void ExecuteCore()
        {
            // Only an existing key is changed. A missing id is a no-op in both directions, so the
            // action never adds an entry.
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes[_cavityTextNumberId] = _newHoleNum;
        }

        protected override void UnExecuteCore()
        {
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes[_cavityTextNumberId] = _oldHoleNum;
        }
    }
}
