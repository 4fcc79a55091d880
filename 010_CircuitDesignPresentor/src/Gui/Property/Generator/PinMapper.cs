/*
 * Builds and replays an undoable pin-mapping step for a circuit design. On the first execution it
 * resolves each schematic connection to its entity pack and pin manager. It then turns each (old
 * pin, new pin) pair into actions. Later executions and undos only replay that stored action list.
 * Pairs on non-shared connections each become an entity update, while pairs on shared connections
 * are gathered into one shared-model update and also adjust the pack's pin numbers. Pin numbers
 * are added to the pin manager at once while building, but changes to the shared used-pin lists
 * are deferred into actions.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using Lemonade;
using DevExpress.Utils.Controls;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    public class PinMapper : Mapper
    {
        #region 전역변수
        Act _act;
        List<SchmConn> _psc;
        List<Pair<EntityPack, EntityPack>> _pinPairs;
        List<ObjectName> _oldObjNames;
        List<ObjectName> _newObjNames;

        /// <summary>
        /// Guards the one-time build. It is set before the null checks, so a call that returns
        /// early is never retried, and later calls only run whatever is already in _actions.
        /// </summary>
        bool _onceExecuted = false;
        #endregion

        #region 생성자
        public PinMapper(ICircuitDesign dgn,
            List<SchmConn> psc,
            Act act,
            List<Pair<EntityPack, EntityPack>> pinPairs)
            : base(dgn)
        {
            _act = act;
            _psc = psc;
            _pinPairs = pinPairs;
        }
        #endregion

        #region ExecuteCore
        protected override void ExecuteCore()
        {   
            if (!_onceExecuted)
            {
                _onceExecuted = true;

                if (_psc == null) return;
                // Mapping needs pin pairs; for any other Act a null list is allowed, and
                // UpdateModel then sees no pairs.
                if (_act == Act.Mapping && _pinPairs == null) return;

                // The build happens once; redo after an undo replays the same action objects
                // instead of rebuilding them.
                Init(_psc, _act);
                UpdateModel();
            }

            if (_actions != null) foreach (AbstractAction a in _actions) a.Execute();
        }
        #endregion

        #region UnExecuteCore
        protected override void UnExecuteCore()
        {
            // Undo walks the actions in the same forward order as Execute, not in reverse.
            if (_actions != null) foreach (AbstractAction a in _actions) a.UnExecute();
        }
        #endregion

        #region UpdateModel
        public override void UpdateModel()
        {
            // Gathers pairs from the shared connections of every connection, so they end up in a
            // single UpdateShareModelAction queued after all per-connection actions.
            List<Pair<EntityPack, EntityPack>> sharedPin = new List<Pair<EntityPack, EntityPack>>();

            foreach (Pair<ICircuitDesign, ICircuitEntity> pair in _parentPair)
            {
                ICircuitDesign dgn = pair.FirstItem;
                SchmConn sc = pair.SecondItem as SchmConn;

                if (sc == null) continue;

                // A connection is skipped when it has no connectivity entry, entity pack or pin
                // manager.
                EntityConn ec = FindQueries.Cvty(_design, sc);

                if (ec == null) continue;

                EntityPack ep = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, ec);

                if (ep == null) continue;

                // Recreated for each connection that gets this far, so after the loop they hold
                // only the names from the last such connection.
                _oldObjNames = new List<ObjectName>();
                _newObjNames = new List<ObjectName>();

                List<int> addInUsedPin = new List<int>();
                List<int> rmvInUsedPin = new List<int>();

                PinManager pm = _design.Project.FindPinManager(ep.Id, true);
                if (pm == null) continue;

                foreach (Pair<EntityPack, EntityPack> sPair in _pinPairs ?? new List<Pair<EntityPack, EntityPack>>())
                {
                    if (sPair.FirstItem == null) continue;
                    if (sPair.SecondItem == null) continue;

                    PinEntity pole = sPair.FirstItem as PinEntity;
                    PinEntity rpole = sPair.SecondItem as PinEntity;

                    // Shared connections defer the pin change to the combined shared action;
                    // others get one UpdateEntityAction per pair.
                    if (ec.Shared) sharedPin.Add(new Pair<EntityPack, EntityPack>() { FirstItem = pole, SecondItem = rpole });
                    else _actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, pole, rpole));

                    _oldObjNames.Add(new ObjectName(pole.Id)
                    {
                        Name = pole.Name,
                        Type = (EntityType)pole.Type
                    });

                    _newObjNames.Add(new ObjectName(rpole.Id)
                    {
                        Name = rpole.Name,
                        Type = (EntityType)rpole.Type
                    });

                    if (ec.Shared)
                    {
                        // A pair with a numbered pin on either side is mapped by number. A
                        // Number of -1 means "no number".
                        if (pole.Number != -1 || rpole.Number != -1) //숫자 핀을 기준으로 맵핑
                        {
                            // Example: pole unnumbered, rpole 5 and 5 not yet used: the manager
                            // gains 5, its pin count rises by one and 5 is queued for the shared
                            // used list; if 5 is already used nothing changes.
                            if (pole.Number == -1 && rpole.Number != -1) //rpole 번호 추가
                            {
                                if (!pm.UsedPinNumber(rpole.Number))
                                {
                                    pm.AddPinNumber(rpole.Number);
                                    pm.IncreasePin();

                                    addInUsedPin.Add(rpole.Number);
                                }
                            }
                            else if (pole.Number != -1 && rpole.Number != -1) //pole 제거 rpole 번호 추가
                            {
                                // Numbered to numbered, e.g. 3 to 5: 5 is added to the manager
                                // with no used check and no pin-count increase, 3 is queued for
                                // removal and 5 for addition.
                                pm.AddPinNumber(rpole.Number);

                                rmvInUsedPin.Add(pole.Number);
                                addInUsedPin.Add(rpole.Number);
                            }
                            else if (pole.Number != -1 && rpole.Number == -1)//pole 번호 제거
                            {
                                rmvInUsedPin.Add(pole.Number);
                            }
                        }
                        else //문자 핀을 기준으로 맵핑
                        {
                            // Both are text pins (a name with Number -1, as FrmPinMapping reads
                            // them): the pin manager and the shared used-pin list count pin
                            // numbers only, so a text-to-text mapping changes neither.
                        }
                    }
                }

                // Writes the manager back once per connection, even when no pair changed it.
                _design.Project.UpdatePinManagers(new List<PinManager> { pm });

                // The used-pin changes become actions, so they are applied and reverted with the
                // rest; removal is queued ahead of addition.
                if (rmvInUsedPin.Count > 0) _actions.Add(new RmvShareUsedPinNumber(_design, ep.Id, rmvInUsedPin));
                if (addInUsedPin.Count > 0) _actions.Add(new AddShareUsedPinNumber(_design, ep.Id, addInUsedPin));
            }

            if (sharedPin.Count != 0)  _actions.Add(new UpdateShareModelAction(_design.Project, sharedPin));
        }
        #endregion
    }
}
