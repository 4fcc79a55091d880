/*
 * Undoable action that applies pin renames for the entity behind a schematic connection. On each
 * execute it builds a fresh list of child actions and runs them in order. For a non-shared
 * connectivity, each changed pin pair becomes an UpdateEntityAction. For a shared one, all changed
 * pairs go into one UpdateShareModelAction, and pin-number changes are recorded in the project's
 * pin manager and in remove/add used-number actions. Undo runs the children backwards and writes
 * back a copy of the pin manager taken before it was changed.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;
using Lemonade;
using AbstractAction = GuiLabs.Undo.AbstractAction;

namespace CircuitDesignPresentor.Action
{
    public class UpdatePinMappingAction : AbstractAction
    {
        #region fields
        private readonly ICircuitDesign _diagram;
        private readonly SchmConn _parentSchm;
        /// <summary>
        /// Each pair holds the old pin entity in FirstItem and the new one in SecondItem.
        /// </summary>
        private readonly List<Pair<EntityPack, EntityPack>> _pinEntityPairs;
        private List<AbstractAction> _actions;
        /// <summary>
        /// Copy made with the PinManager copy constructor before any change in
        /// UpdatePinModelActions; null when no manager was found.
        /// </summary>
        private PinManager _oldPinManager;
        #endregion

        #region constructors
        /// <summary>
        /// Delegates to the list constructor with a new list, then adds the single pair to it.
        /// </summary>
        public UpdatePinMappingAction(ICircuitDesign diagram, SchmConn parentSchm,
            EntityPack oldPinEnt, EntityPack newPinEnt)
            : this(diagram, parentSchm, new List<Pair<EntityPack, EntityPack>>()) {
            _pinEntityPairs.Add(new Pair<EntityPack, EntityPack>(oldPinEnt, newPinEnt));
        }

        public UpdatePinMappingAction(ICircuitDesign diagram, SchmConn parentSchm,
            List<Pair<EntityPack, EntityPack>> pinEntityPairs)
        {
            _diagram = diagram;
            _parentSchm = parentSchm;
            _pinEntityPairs = pinEntityPairs;
            _actions = new List<AbstractAction>();
        }




        #endregion

        #region methods

        protected override void ExecuteCore()
        {
            // Rebuilt on every execute, so a redo recomputes the children from the current state
            // and takes a new pin manager snapshot.
            _actions = UpdatePinModelActions();
            foreach (var a in _actions)
            {
                a.Execute();
            }

        }

        /// <summary>
        /// Children are undone in the reverse of the order they were executed, and the pin
        /// manager is saved back as it was before the execute.
        /// </summary>
        protected override void UnExecuteCore()
        {
            for (var i = _actions.Count - 1; i >= 0; i--)
            {
                _actions[i].UnExecute();
            }
            if (_oldPinManager != null)
                _diagram.Project.UpdatePinManagers(new List<PinManager>() { _oldPinManager });
        }

        private List<AbstractAction> UpdatePinModelActions()
        {
            var resultActions = new List<AbstractAction>();

            // Each early return yields an empty list, so execute does nothing and the pin manager
            // is neither read nor saved.
            if (_parentSchm == null || _pinEntityPairs.Count == 0) return resultActions;
            var cvty = _diagram.Cvty(_parentSchm);
            if (cvty == null) return resultActions;
            var entity = _diagram.EntityByCvty<EntityPack>(cvty);
            if (entity == null) return resultActions;
            var sharingPinPair = new List<Pair<EntityPack, EntityPack>>();
            var addPinNumbers = new List<int>();
            var removePinNumbers = new List<int>();
            var pinManager = _diagram.Project.FindPinManager(entity.Id, true);
            _oldPinManager = pinManager == null ? null : new PinManager(pinManager);

            foreach (var ep in _pinEntityPairs)
            {
                // Pairs are skipped when either side is missing, is not a PinEntity, or keeps the
                // same Name; a pair whose only change is its number is therefore ignored.
                if (ep.FirstItem == null || ep.SecondItem == null) continue;
                var oldPin = ep.FirstItem as PinEntity;
                var newPin = ep.SecondItem as PinEntity;
                if (oldPin == null || newPin == null) continue;
                if(oldPin.Name.Equals(newPin.Name)) continue;
                if (!cvty.Shared)
                {
                    resultActions.Add(new UpdateEntityAction(_diagram.CDocument.EntityMgr, oldPin, newPin));
                }
                else
                {
                    sharingPinPair.Add(ep);
                    if (pinManager != null)
                    {
                        // Example with numbers: old unmapped, new mapped as 5 adds 5 only if
                        // AddPinNumber(5) accepts it, and then raises the pin count. Old 3 and new
                        // 5, both mapped, add 5 to the manager whatever it returns, and queue 3
                        // for removal and 5 for adding. Old 3 mapped with new unmapped only queues
                        // 3 for removal.
                        if (!oldPin.MappedNumber && newPin.MappedNumber)
                        {
                            if(pinManager.AddPinNumber(newPin.Number))
                            {
                                pinManager.IncreasePin();
                                addPinNumbers.Add(newPin.Number);
                            }
                        }
                        if (oldPin.MappedNumber && newPin.MappedNumber)
                        {
                            pinManager.AddPinNumber(newPin.Number);
                            removePinNumbers.Add(oldPin.Number);
                            addPinNumbers.Add(newPin.Number);
                        }
                        if (oldPin.MappedNumber && !newPin.MappedNumber)
                        {
                            removePinNumbers.Add(oldPin.Number);
                        }


                    }
                }


            }

            //핀 매니저는 핀매핑을 할 때에만 수정되기 때문에(복사면 SetId 하면 됨)
            //핀매핑을 하는 이 시점에 수정된걸 DB에 적용하면됨.
            //공유 타입인 경우에만 핀매니저에 핀추가함. 비공유 타입은 핀추가를 할 수 없음
            if (pinManager != null)
                _diagram.Project.UpdatePinManagers(new List<PinManager>() { pinManager });


            // Children run in the order: share-model update, number removal, number adding; undo
            // reverses this.
            if (sharingPinPair.Count > 0)
                resultActions.Add(new UpdateShareModelAction(_diagram.Project, sharingPinPair));
            if (removePinNumbers.Count > 0)
                resultActions.Add(new RmvShareUsedPinNumber(_diagram, entity.Id, removePinNumbers));
            if (addPinNumbers.Count > 0)
                resultActions.Add(new AddShareUsedPinNumber(_diagram, entity.Id, addPinNumbers));

            return resultActions;
        }
        #endregion

    }
}
