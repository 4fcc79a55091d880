/*
 * Provides an undoable step that adds a hole number symbol to the design's hole dictionary under
 * an id. ExecuteCore records in _added whether the id was absent, and UnExecuteCore depends on
 * that flag. So undoing before executing, or after an execute that found the id already taken,
 * leaves the dictionary as it was.
 */
using GuiLabs.Undo;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;

namespace CircuitDesignPresentor.Action
{
    public class AddHoleNumberAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _cs;
        private bool _added;

        public AddHoleNumberAction(ICircuitDesign diagram, string cavityTextNumberId, SymbolHoleNumber cs)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            _cs = cs;
        }

        protected override void ExecuteCore()
        {
            // A duplicate id is not overwritten: the existing hole stays and _added is false.
            _added = !_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId);
            if (_added)
                _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _cs);            
        }


        protected override void UnExecuteCore()
        {
            // Undo removes by id, only a hole this action added.
            if (_added && _diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);
        }
    }
}
