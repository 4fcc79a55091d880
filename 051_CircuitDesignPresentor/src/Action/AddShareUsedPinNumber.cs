/*
 * Undoably marks pin numbers as used on a pin container's shared record in the design's
 * SharedPinNumberMgr, creating that record the first time; undo un-marks the same numbers.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class AddShareUsedPinNumber : AbstractAction
    {
        private readonly ICircuitDesign _design;
        private readonly EntityManager _sharedUsedPinNumberMgr;
        private readonly string _pinContainerEntityId;
        private readonly List<int> _pinNumbers;

        /// <summary>
        /// Single-pin form that wraps the number in a one-item list.
        /// </summary>
        public AddShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId, int pinNumber)
            : this(design, pinContainerEntityId, new List<int> { pinNumber })
        {
        }
        public AddShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId,IEnumerable<int> pinNumbers)
        {
            _design = design;
            _sharedUsedPinNumberMgr = design.SharedPinNumberMgr;
            _pinContainerEntityId = pinContainerEntityId;
            // Copied into a private list, so later changes to the caller's collection do not alter
            // what Execute and undo apply.
            _pinNumbers = new List<int>(pinNumbers);
        }



        protected override void ExecuteCore()
        {
            // Adding the record first makes sure the Find below has an entry for this container
            // id.
            if(!_sharedUsedPinNumberMgr.Contains(_pinContainerEntityId))
                _sharedUsedPinNumberMgr.Add(new ShareUsedPinNumberEntity(_design.Id, _pinContainerEntityId));
            ShareUsedPinNumberEntity usedPinNumber = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);
            if (_pinNumbers != null)
            {
                foreach (var pinNumber in _pinNumbers)
                {
                    usedPinNumber.Use(pinNumber);
                }
            }
        }
        /// <summary>
        /// Un-marks each stored number but leaves the record in the manager, even one that
        /// ExecuteCore created.
        /// </summary>
        protected override void UnExecuteCore()
        {
            ShareUsedPinNumberEntity usedPinNumber =
                _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);
            if (_pinNumbers != null)
            {
                foreach (var pinNumber in _pinNumbers)
                {
                    usedPinNumber.UnUse(pinNumber);
                }
            }
        }
    }
}
