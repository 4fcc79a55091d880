/*
 * Records pin numbers as used in the shared pin number entity of one pin container, as an undoable
 * action. Executing makes sure the container's ShareUsedPinNumberEntity exists in the design's
 * SharedPinNumberMgr and calls Use for each number; undoing calls UnUse for the same numbers. The
 * manager is read from the design once, when the action is constructed.
 */
#region

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using GuiLabs.Undo;
using MongoRepository;

#endregion

namespace CircuitDesignPresentor.Action
{
    #region

    #region Document - Update

    #region Shared Pin Number

    /// <summary>
    /// 심볼 단자 공유 도면에서의 사용된 번호를 추가한다. (배타적 선점)
    /// </summary>
    public class AddShareUsedPinNumber : AbstractAction
    {
        private readonly ICircuitDesign _design;
        private readonly EntityManager _sharedUsedPinNumberMgr;

        private readonly string _pinContainerEntityId;
        private readonly System.Collections.Generic.List<int> _pinNumbers;

        /// <summary>
        /// Single-number form: wraps the number in a one-element list and hands it to the list
        /// constructor.
        /// </summary>
        public AddShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId, int pinNumber)
            : this (design, pinContainerEntityId, new System.Collections.Generic.List<int>() { pinNumber })
        {
        }

        public AddShareUsedPinNumber(ICircuitDesign design, string pinContainerEntityId, System.Collections.Generic.IEnumerable<int> pinNumbers)
        {
            _design = design;
            _sharedUsedPinNumberMgr = design.SharedPinNumberMgr;

            _pinContainerEntityId = pinContainerEntityId;
            // Copying into a new list means later changes to the caller's sequence do not change
            // what execute and undo apply.
            _pinNumbers = new System.Collections.Generic.List<int>(pinNumbers);
        }

        protected override void ExecuteCore()
        {
            // The entity is keyed by the pin container id. The first use for a container creates
            // it with the design id, and later uses reuse it.
            if (!_sharedUsedPinNumberMgr.Contains(_pinContainerEntityId))
                _sharedUsedPinNumberMgr.Add(new ShareUsedPinNumberEntity(_design.Id, _pinContainerEntityId));
            var usedPinNumberEnt = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);
            {
                if (_pinNumbers != null)
                {
                    foreach (int number in _pinNumbers)
                    {
                        usedPinNumberEnt.Use(number);
                    }
                }
            }
        }

        protected override void UnExecuteCore()
        {
            // Undo looks the entity up again instead of keeping a reference, so it needs the
            // entity to still be in the manager.
            var usedPinNumberEnt = _sharedUsedPinNumberMgr.Find<ShareUsedPinNumberEntity>(_pinContainerEntityId);
            {
                if (_pinNumbers != null)
                {
                    foreach (int number in _pinNumbers)
                    {
                        usedPinNumberEnt.UnUse(number);
                    }
                }
            }
        }
    }
    #endregion

    #endregion

    #endregion
}
