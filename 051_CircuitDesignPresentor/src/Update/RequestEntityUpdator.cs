/*
 * Applies edits to the request EntityManager kept in design.CDocument.UnitRequestMgr and saves the
 * results through the network message service. Most public methods get the manager from
 * FindRequestManager, which creates and saves an empty one when the document has none. They then
 * build Create, Update or Delete entity actions, execute them at once in list order, and save the
 * whole manager as one document in RequestManagers keyed by the design Id. EditUnitRequests and
 * RemoveRequest instead save or delete single entity documents by their own Ids. Every send waits
 * for a reply, and a null reply or a negative Handshake counts as failure. Each method returns
 * early on a null design or list, or when no manager can be found or made.
 */
using CircuitDesignPresentor.Network;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using MongoDB.Bson;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Holds no state of its own; everything it touches lives in the design document and in
    /// AccessConfigService.
    /// </summary>
    public static class RequestEntityUpdator
    {
        /// <summary>
        /// Saves each GroupRequest in entities as its own document in RequestManagers, keyed by its
        /// Id, and ignores other entity kinds. The manager lookup only decides whether to go on,
        /// though it may itself create and save a manager.
        /// </summary>
        public static void EditUnitRequests(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities, CircuitDesignPackage.Document.EntityManager em = null)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);
            if (urm == null) return;

            if (em != null)
                urm = em;

            // This overload takes the entity list, unlike the one the other methods call with the
            // whole manager.
            bool resUpdate = UpdateRequestManager(design, entities);
        }

        /// <summary>
        /// Puts every GroupRequest save into one message and sends it once, so the saves are made
        /// in a single round trip.
        /// </summary>
        private static bool UpdateRequestManager(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> _entities)
        {
            if (design == null) return false;
            if (_entities == null) return false;

            string selectedModuleID = AccessConfigService.AccessConfiguration.ActiveModule;
            NetMessage umsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // The database is named from the configured domain and active module, derived the same
            // way by every sender in this class.
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, selectedModuleID);

            foreach (var entity in _entities)
            {
                CircuitDesignPackage.Entity.Request.GroupRequest groupreq;
                if ((groupreq = entity as CircuitDesignPackage.Entity.Request.GroupRequest) != null)
                {
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Entity.Request.GroupRequest>(umsg, dbname, NetDataPkg.CollectionNames.RequestManagers, groupreq,groupreq.Id, "RequestManager",string.Empty);
                }
            }

            MessageSender usender = new MessageSender(umsg);
            // Send(true) waits for the reply; a missing reply or a negative Handshake returns
            // false.
            NetMessage rmsg = usender.Send(true);
            if (rmsg == null || rmsg.Handshake < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// EntityManager를 찾을 수 없는 경우
        /// EntityManager를 생성한다.
        /// </summary>
        public static void EditPinRequests(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);
            if (urm == null) return;

            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            #region Dispatch entities by type
            // A PinRequest is created when the manager has no entry with its Id and updated
            // otherwise; entities of any other kind are skipped.
            foreach (var entity in entities)
            {
                if (entity is CircuitDesignPackage.Entity.Request.PinRequest)
                {
                    var newReq = entity as CircuitDesignPackage.Entity.Request.PinRequest;
                    CircuitDesignPackage.Entity.Request.PinRequest preReq = urm.Find<CircuitDesignPackage.Entity.Request.PinRequest>(newReq.Id);
                    if (preReq == null)
                    {
                        actions.Add(new Action.CreateEntityAction(urm, newReq));
                    }
                    else
                    {
                        actions.Add(new Action.UpdateEntityAction(urm, preReq, newReq));
                    }
                }
                else if (entity is CircuitDesignPackage.Entity.Request.UnitRequest)
                {
                    // A UnitRequest is always passed as an update of the manager entry with the
                    // same Id.
                    var newReq = entity as CircuitDesignPackage.Entity.Request.UnitRequest;
                    CircuitDesignPackage.Entity.Request.UnitRequest preReq = urm.Find<CircuitDesignPackage.Entity.Request.UnitRequest>(newReq.Id);
                    actions.Add(new Action.UpdateEntityAction(urm, preReq, newReq));
                }
            }
            #endregion
            // The actions change the in-memory manager first, so the save below writes the edited
            // state.
            foreach (var act in actions)
            {
                act.Execute();
            }

            bool resUpdate = UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Deletes one RequestManagers document per entity Id and leaves the in-memory manager as
        /// it is; em replaces the found manager only for the null check.
        /// </summary>
        public static void RemoveRequest(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities, CircuitDesignPackage.Document.EntityManager em = null)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);

            if (em != null)
                urm = em;
            if (urm == null) return;

            string selectedModuleID = AccessConfigService.AccessConfiguration.ActiveModule;
            NetMessage umsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbname = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, selectedModuleID);

            foreach (var i in entities)
            {
                // Each entity must implement IEntity<string>; otherwise this cast throws
                // InvalidCastException.
                MongoRepository.IEntity<string> entity = (MongoRepository.IEntity<string>)i;

                string testID = entity.Id;

                NetObjAdder.AddDeleteDoc(umsg, dbname, CollectionNames.RequestManagers, testID);
            }

            MessageSender usender = new MessageSender(umsg);
            // The reply is not checked here.
            usender.Send(true);
        }

        /// <summary>
        /// Remove UnitRequest, frame's portrequest
        /// </summary>
        /// <param name="design"></param>
        /// <param name="entities"></param>
        public static void RemoveUnitRequests(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);
            if (urm == null) return;

            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            // Holds the newest rebuilt copy of each parent, so several terminals under one parent
            // each build on the previous removal.
            var updatedParents = new List<CircuitDesignPackage.Entity.Request.UnitRequest>();
            foreach (var entity in entities)
            {
                var unitReq = entity as CircuitDesignPackage.Entity.Request.UnitRequest;
                actions.Add(new Action.DeleteEntityAction(urm, unitReq));
                // A container request also deletes its child units and those units' pins; child
                // Ids the manager cannot find are skipped.
                if (unitReq.Type == 2000) // pin container request, as the 010 copy tests it
                {
                    foreach (var cid in unitReq.ChildIds)
                    {
                        var pin = urm.Find<CircuitDesignPackage.Entity.Request.UnitRequest>(cid.Key);
                        if (pin == null)
                        {
                            continue;
                        }
                        actions.Add(new Action.DeleteEntityAction(urm, pin));
                        foreach (var pcid in pin.ChildIds)
                        {
                            var pinR = urm.Find<CircuitDesignPackage.Entity.Request.PinRequest>(pcid.Key);
                            if (pinR == null)
                            {
                                continue;
                            }
                            actions.Add(new Action.DeleteEntityAction(urm, pinR));
                        }
                    }
                }
                else if (unitReq.Type == 3000) // terminal request
                {
                    // Example: parent P has ChildIds {T1, T2, T3}; removing T1 and T2 yields P1 =
                    // P without T1 and then P2 = P1 without T2, and the two updates run in order
                    // so P ends with {T3}.
                    var parentReq = updatedParents.Find(p => Equals(p.Id, unitReq.ParentId)) ?? urm.Find<CircuitDesignPackage.Entity.Request.UnitRequest>(unitReq.ParentId);
                    var newParentReq = new CircuitDesignPackage.Entity.Request.UnitRequest(parentReq);
                    newParentReq.RemoveChildId(unitReq.Id);
                    // Dropping the older copy keeps only one entry per parent in the list.
                    updatedParents.Remove(parentReq);
                    updatedParents.Add(newParentReq);
                    actions.Add(new Action.UpdateEntityAction(urm, parentReq, newParentReq));

                    // The pins under the removed terminal are deleted as well.
                    foreach (var cid in unitReq.ChildIds)
                    {
                        var pinR = urm.Find<CircuitDesignPackage.Entity.Request.PinRequest>(cid.Key);
                        if (pinR == null)
                        {
                            continue;
                        }
                        actions.Add(new Action.DeleteEntityAction(urm, pinR));
                    }
                }
            }

            // Runs the deletes and parent updates in the order they were added, before the manager
            // is saved.
            foreach (var act in actions)
            {
                act.Execute();
            }
            bool resUpdate = UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Remove PinRequest, unit's parent's UnitRequest
        /// </summary>
        /// <param name="design"></param>
        /// <param name="entities"></param>
        public static void RemovePinRequests(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);
            if (urm == null)
                return;

            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            var updatedParents = new List<CircuitDesignPackage.Entity.Request.UnitRequest>();
            foreach (var entity in entities)
            {
                // Each PinRequest also updates its parent unit so the pin's Id leaves that unit's
                // ChildIds. When several pins share one parent, each update is built from the
                // previous update of that parent.
                var pinReq = entity as CircuitDesignPackage.Entity.Request.PinRequest;
                actions.Add(new Action.DeleteEntityAction(urm, pinReq));

                // With pins A and B under unit U, A's update turns U into U1 without A, and B's
                // update turns U1 into U2 without A and B.
                var unitReq = updatedParents.Find(p => Equals(p.Id, pinReq.ParentId)) ?? urm.Find<CircuitDesignPackage.Entity.Request.UnitRequest>(pinReq.ParentId);
                var unitReqN = new CircuitDesignPackage.Entity.Request.UnitRequest(unitReq);
                unitReqN.RemoveChildId(pinReq.Id);
                updatedParents.Remove(unitReq);
                updatedParents.Add(unitReqN);
                actions.Add(new Action.UpdateEntityAction(urm, unitReq, unitReqN));

            }

            foreach (var act in actions)
            {
                act.Execute();
            }
            // The whole edited manager is saved once, after all the actions have run.
            bool resUpdate = UpdateRequestManager(design, urm);
        }

        public static void RemoveWireRequests(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);
            if (urm == null)
                return;

            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            foreach (var entity in entities)
            {
                // Each entity is queued for deletion as a WireRequest, with no parent bookkeeping.
                var wireReq = entity as CircuitDesignPackage.Entity.Request.WireRequest;
                actions.Add(new Action.DeleteEntityAction(urm, wireReq));
            }
            foreach (var act in actions)
            {
                act.Execute();
            }
            bool resUpdate = UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Detect new or restored entityrequest type.
        /// UnitReqeust, PinRequest, WireRequest
        /// </summary>
        /// <param name="design"></param>
        /// <param name="entities"></param>
        public static void AddRequests(CircuitDesignPackage.Document.ICircuitDesign design, List<CircuitDesignPackage.Document.ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;
            var urm = FindRequestManager(design);
            if (urm == null)
                return;

            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            foreach (var entity in entities)
            {
                if (entity is CircuitDesignPackage.Entity.Request.UnitRequest)
                {
                    var newEnt = entity as CircuitDesignPackage.Entity.Request.UnitRequest;
                    CircuitDesignPackage.Entity.Request.UnitRequest preEnt = urm.Find<CircuitDesignPackage.Entity.Request.UnitRequest>(entity.Id);
                    if (preEnt == null)
                    {
                        actions.Add(new Action.CreateEntityAction(urm, newEnt));
                    }
                    else
                    {
                        actions.Add(new Action.UpdateEntityAction(urm, preEnt, newEnt));
                        // After an update, continue skips the remaining type checks for this
                        // entity.
                        continue;
                    }
                }
                if (entity is CircuitDesignPackage.Entity.Request.PinRequest)
                {
                    var newEnt = entity as CircuitDesignPackage.Entity.Request.PinRequest;
                    CircuitDesignPackage.Entity.Request.PinRequest preEnt = urm.Find<CircuitDesignPackage.Entity.Request.PinRequest>(entity.Id);
                    if (preEnt == null)
                    {
                        actions.Add(new Action.CreateEntityAction(urm, newEnt));
                    }
                    else
                    {
                        actions.Add(new Action.UpdateEntityAction(urm, preEnt, newEnt));
                        continue;
                    }
                }   
                if (entity is CircuitDesignPackage.Entity.Request.WireRequest)
                {
                    var newEnt = entity as CircuitDesignPackage.Entity.Request.WireRequest;
                    CircuitDesignPackage.Entity.Request.WireRequest preEnt = urm.Find<CircuitDesignPackage.Entity.Request.WireRequest>(entity.Id);
                    if (preEnt == null)
                    {
                        actions.Add(new Action.CreateEntityAction(urm, newEnt));
                    }
                    else
                    {
                        actions.Add(new Action.UpdateEntityAction(urm, preEnt, newEnt));
                        continue;
                    }
                }
            }

            foreach (var act in actions)
            {
                act.Execute();
            }
            bool resUpdate = UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// design의 urm을 반환한다. 
        /// urm이 null인 경우 EntityManager를 찾아본 후 없으면 새로 할당하여 반환한다.
        /// 그래도 없으면 null을 반환한다
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static CircuitDesignPackage.Document.EntityManager FindRequestManager(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            if (design == null || design.CDocument == null) return null;
            // urm 복구 시도
            if (design.CDocument.UnitRequestMgr == null) RepairRequestManagers(design);
            return design.CDocument.UnitRequestMgr;
        }

        /// <summary>
        /// design의 urm이 null인 경우 새 EntityManager를 만들어
        /// design에 할당하고 DB에 저장한다.
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        private static bool RepairRequestManagers(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            // FromDB is required because the new manager's Id is written into it.
            if (design == null || design.CDocument == null || design.CDocument.FromDB == null) return false;

            var urm = design.CDocument.UnitRequestMgr;
            if (urm != null) return false; // 복구 필요 없음
           
            urm = new CircuitDesignPackage.Document.EntityManager();
            // The manager is attached before the send, so the document keeps it even if saving
            // fails.
            design.CDocument.UnitRequestMgr = urm;

            NetMessage umsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var dbname = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);

            // Saves the new manager under the design Id and updates the design record with
            // UnitRequestMgrId, both in one message.
            NetObjAdder.AddSaveSzDoc(umsg, dbname, CollectionNames.RequestManagers, urm, "EntityManager", design.Id);

            design.CDocument.FromDB.UnitRequestMgrId = urm.Id;
            NetObjAdder.AddUpdateContent(umsg, dbname, CollectionNames.Designs, design.CDocument.FromDB);

            MessageSender usender = new MessageSender(umsg);
            NetMessage rmsg = usender.Send(true);
            // Returns false on a missing reply or a negative Handshake; the manager stays assigned
            // either way.
            if (rmsg == null || rmsg.Handshake < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serializes the whole manager and saves it in RequestManagers under the design Id, the
        /// same key the repair path uses.
        /// </summary>
        private static bool UpdateRequestManager(CircuitDesignPackage.Document.ICircuitDesign design, CircuitDesignPackage.Document.EntityManager updatedUrm)
        {
            if (design == null) return false;
            if (updatedUrm == null) return false;

            string selectedModuleID = AccessConfigService.AccessConfiguration.ActiveModule;
            NetMessage umsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, selectedModuleID);

            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(umsg, dbname, CollectionNames.RequestManagers, updatedUrm, "EntityManager", design.Id);

            //네트워크로 연결하여 해당 Manager 정보 update 시도
            MessageSender usender = new MessageSender(umsg);
            NetMessage rmsg = usender.Send(true);
            if (rmsg == null || rmsg.Handshake < 0)
            {
                return false;
            }

            return true;
        }
    }
}
