/*
 * Marks pin numbers of one pin container as no longer used in the design's shared pin number
 * manager, and marks them as used again on undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Action {
    public class RmvShareUsedPinNumber : AbstractAction {
        readonly ICircuitDesign _design;
        readonly EntityManager _sharedUsedPinNumberMgr;
        readonly string _pinContainerEntityId;
        readonly List<int> _pinNumbers;

        public RmvShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId, int pinNumber)
            : this(design, pinContainerEntityId, new List<int>() { pinNumber }) {
        }

        public RmvShareUsedPinNumber(
            ICircuitDesign design,
            string pinContainerEntityId,
            IEnumerable<int> pinNumbers) {
            _design = design;
            _sharedUsedPinNumberMgr = design.SharedPinNumberMgr;
            _pinContainerEntityId = pinContainerEntityId;
            // The numbers are copied into a new list, so the action keeps its own set even if the
            // caller later changes the source collection.
            _pinNumbers = new List<int>(pinNumbers);
        }

        protected override void ExecuteCore() {
            // A container without an entry gets a new ShareUsedPinNumberEntity for the design id
            // and container id before the numbers are released; undo does not remove that entity.
            if (!_sharedUsedPinNumberMgr.Contains(_pinContainerEntityId))
                _sharedUsedPinNumberMgr.Add(
                    new ShareUsedPinNumberEntity(_design.Id, _pinContainerEntityId));
            var ent = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);
            if (_pinNumbers != null)
                if (_pinNumbers.Count > 0) {
                    foreach (var num in _pinNumbers) {
                        ent.UnUse(num);
                    }
                }
        }

        protected override void UnExecuteCore() {
            // Undo depends on the entity that ExecuteCore found or created, so it has to run after
            // an execute.
            var ent = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);
            if (_pinNumbers != null)
                if (_pinNumbers.Count > 0) {
                    foreach (var num in _pinNumbers) {
                        ent.Use(num);
                    }
                }
        }
    }
}
