/*
 * Undoable action that registers a pin under a figure id in the design's symbol document pin
 * table, and removes it again on undo.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Foundation;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
	public class AddPinNumberAction : AbstractAction
	{
		private ICircuitDesign _diagram;
		private string _pinId;
		private SymbolPin _pin;
		/// <summary>
		/// Set on every execute. It is true only when the id was absent and this action inserted
		/// the pin, so undo leaves alone an entry that already existed.
		/// </summary>
		private bool _added;

		public AddPinNumberAction(ICircuitDesign diagram, string pinId, SymbolPin pin)
		{
            _diagram = diagram;
            _pinId = pinId;
            _pin = pin;
		}

        protected override void ExecuteCore()
        {
            _added = !_diagram.SymDocument.Pins.ContainsKey(_pinId);
            if (_added)
                _diagram.SymDocument.Pins.Add(_pinId, _pin);
        }

        /// <summary>
        /// Removes by id, only an entry this action added.
        /// </summary>
        protected override void UnExecuteCore()
        {
            if (_added && _diagram.SymDocument.Pins.ContainsKey(_pinId))
                _diagram.SymDocument.Pins.Remove(_pinId);
        }
	}
}
