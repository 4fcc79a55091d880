using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Undoable replacement of a hole number; both directions do nothing if the key is absent.
    /// </summary>
    public class UpdateSymbolHoleAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _oldHoleNum;
        private readonly SymbolHoleNumber _newHoleNum;

        public UpdateSymbolHoleAction(ICircuitDesign diagram, string cavityTextNumberId,
            SymbolHoleNumber oldHoleNum, SymbolHoleNumber newHoleNum)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            _oldHoleNum = oldHoleNum;
            _newHoleNum = newHoleNum;
        }

        protected override void ExecuteCore()
        {
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes[_cavityTextNumberId] = _newHoleNum;
        }

        protected override void UnExecuteCore()
        {
            if (_diagram.SymDocument.Holes.ContainsKey(_cavityTextNumberId))
                _diagram.SymDocument.Holes[_cavityTextNumberId] = _oldHoleNum;
        }
    }

    /// <summary>
    /// Undoable removal of a hole number; the removed value is read in the constructor so undo can
    /// put it back.
    /// </summary>
#if DUPLICATE_COPY // RmvSymbolHoleAction builds from 051_CircuitDesignPresentor/src/Action/GeneralModelAction.cs
    public class RmvSymbolHoleAction : AbstractAction
    {
        private readonly ICircuitDesign _diagram;
        private readonly string _cavityTextNumberId;
        private readonly SymbolHoleNumber _cs;

        public RmvSymbolHoleAction(ICircuitDesign diagram, string cavityTextNumberId)
        {
            _diagram = diagram;
            _cavityTextNumberId = cavityTextNumberId;
            // Throws if the key is absent, because the dictionary indexer is used.
            _cs = diagram.SymDocument.Holes[cavityTextNumberId];
        }

        protected override void ExecuteCore()
        {
            _diagram.SymDocument.Holes.Remove(_cavityTextNumberId);
        }

        protected override void UnExecuteCore()
        {
            // Add throws if the key was re-added between execute and undo.
            _diagram.SymDocument.Holes.Add(_cavityTextNumberId, _cs);

        }
    }
#endif
}
