/*
 * Applies batches of unit and pin request entities to the design's request entity manager, then
 * persists the whole manager over the network. Each public edit method checks its arguments and
 * gets the manager through FindRequestManager, which calls RepairRequestManagers to create and
 * register one when the document has none. It then builds a list of create, update and delete
 * actions, executes them in list order, and ends with UpdateRequestManager. The removal methods
 * also rewrite the parent request so its child id list no longer names the removed child.
 */
namespace CircuitDesignPresentor.Update
{
    using AccessConfigService;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity.Request;
    using CircuitDesignPresentor.Action;
    using CircuitDesignPresentor.Network;
    using System;
    using System.Collections.Generic;
    using MongoRepository;
    using NetDataPkg;
    using NetDataAccess;
    using GuiLabs.Undo;

    public static class RequestEntityUpdator
    {
        /// <summary>
        /// Creates each UnitRequest whose id is not yet in the manager and updates the stored one
        /// otherwise; entities of other types are ignored.
        /// </summary>
        public static void EditUnitRequests(ICircuitDesign design, List<ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;

            var urm = FindRequestManager(design);
            if (urm == null) return;

            var actions = new List<AbstractAction>();
            foreach (var entity in entities)
            {
                var urq = entity as UnitRequest;
                if (urq == null) continue;

                var fromEnt = urm.Find<UnitRequest>(urq.Id);
                if (fromEnt == null)
                    actions.Add(new CreateEntityAction(urm, urq));
                else
                    actions.Add(new UpdateEntityAction(urm, fromEnt, urq));
            }

            // All actions are built before any is executed, so the lookups above see the manager
            // as it was on entry.
            foreach (var action in actions)
            {
                action.Execute();
            }

            UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Creates or updates PinRequests. The UnitRequest branch always issues an update, using
        /// whatever Find returned as the previous value.
        /// </summary>
        public static void EditPinRequests(ICircuitDesign design, List<ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;

            var urm = FindRequestManager(design);
            if (urm == null) return;

            var actions = new List<AbstractAction>();
            foreach (var entity in entities)
            {
                // Create/Update Pin Request
                if (entity is PinRequest)
                {
                    var urq = entity as PinRequest;
                    var fromEnt = urm.Find<PinRequest>(urq.Id);
                    if (fromEnt == null)
                        actions.Add(new CreateEntityAction(urm, urq));
                    else
                        actions.Add(new UpdateEntityAction(urm, fromEnt, urq));
                }

                // Update Connected Uint Request ( Set Connected Flag )
                else if (entity is UnitRequest)
                {
                    var urq = entity as UnitRequest;
                    var fromEnt = urm.Find<UnitRequest>(urq.Id);
                    
                    actions.Add(new UpdateEntityAction(urm, fromEnt, urq));
                }
            }

            foreach (var action in actions)
            {
                action.Execute();
            }

            UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Deletes each given UnitRequest. For type 2000, it also deletes the requests named in its
        /// ChildIds and the PinRequests under each of them. For type 3000, it rewrites the parent
        /// without this id and deletes the PinRequests under it.
        /// </summary>
        public static void RemoveUnitRequests(ICircuitDesign design, List<ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;

            var urm = FindRequestManager(design);
            if (urm == null) return;

            // Remove Request.
            var actions = new List<AbstractAction>();
            // Holds the latest rewritten copy of each parent touched in this batch, so that
            // removing several children of one parent chains the copies. Removing t1 and then t2
            // from parent U yields an update from U to U1 (without t1), then from U1 to U2
            // (without t1 and t2), and executing them in order leaves U2.
            var updatedParents = new List<UnitRequest>();
            foreach (var entity in entities)
            {
                var urq = entity as UnitRequest;
                actions.Add(new DeleteEntityAction(urm, urq));
                if(urq.Type == 2000) // Pin Container
                {
                    foreach(var pair in urq.ChildIds)
                    {
                        var symbUrq = urm.Find<UnitRequest>(pair.Key);
                        if (symbUrq == null) continue;

                        actions.Add(new DeleteEntityAction(urm, symbUrq));
                         
                        foreach(var pinPair in symbUrq.ChildIds)
                        {
                            var pinUrq = urm.Find<PinRequest>(pinPair.Key);
                            if (pinUrq == null) continue;

                            actions.Add(new DeleteEntityAction(urm, pinUrq));
                        }
                    }
                }
                else if(urq.Type == 3000) // Terminal Request.
                {
                    // A parent already rewritten in this batch is taken from updatedParents before
                    // falling back to the manager.
                    var pUnitRequest = updatedParents.Find(p => Equals(p.Id, urq.ParentId)) ?? urm.Find<UnitRequest>(urq.ParentId);
                    var updatedPUnitRequest = new UnitRequest(pUnitRequest);
                    updatedPUnitRequest.RemoveChildId(urq.Id);
                    // The older copy is replaced so the list keeps one entry per parent.
                    updatedParents.Remove(pUnitRequest);
                    updatedParents.Add(updatedPUnitRequest);

                    actions.Add(new UpdateEntityAction(urm, pUnitRequest, updatedPUnitRequest));

                    // Pin Request
                    foreach (var pair in urq.ChildIds)
                    {
                        var pinUrq = urm.Find<PinRequest>(pair.Key);
                        if (pinUrq == null) continue;

                        actions.Add(new DeleteEntityAction(urm, pinUrq));
                    }
                }
            }

            foreach (var action in actions)
            {
                action.Execute();
            }

            UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Deletes each given PinRequest and rewrites its parent UnitRequest without the pin's id,
        /// chaining copies of a shared parent through updatedParents in the same way as
        /// RemoveUnitRequests.
        /// </summary>
        public static void RemovePinRequests(ICircuitDesign design, List<ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;

            var urm = FindRequestManager(design);
            if (urm == null) return;

            // Remove Request.
            var actions = new List<AbstractAction>();
            var updatedParents = new List<UnitRequest>();
            foreach (var entity in entities)
            {
                var urq = entity as PinRequest;
                actions.Add(new DeleteEntityAction(urm, urq));

                // 연결여부 수정.
                var pUnitRequest = updatedParents.Find(p => Equals(p.Id, urq.ParentId)) ?? urm.Find<UnitRequest>(urq.ParentId);
                var updatedPUnitRequest = new UnitRequest(pUnitRequest);
                updatedPUnitRequest.RemoveChildId(urq.Id);
                updatedParents.Remove(pUnitRequest);
                updatedParents.Add(updatedPUnitRequest);

                actions.Add(new UpdateEntityAction(urm, pUnitRequest, updatedPUnitRequest));
            }

            foreach (var action in actions)
            {
                action.Execute();
            }

            UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Creates or updates each UnitRequest and PinRequest depending on whether its id is
        /// already stored; the continue after an update skips the create for that unit request.
        /// </summary>
        public static void AddRequests(ICircuitDesign design, List<ICircuitEntity> entities)
        {
            if (design == null || entities == null) return;

            var urm = FindRequestManager(design);
            if (urm == null) return;

            // Add/Update Request.
            var actions = new List<AbstractAction>();
            foreach (var entity in entities)
            {
                if (entity is UnitRequest)
                {
                    var urq = entity as UnitRequest;
                    var fromEnt = urm.Find<UnitRequest>(entity.Id);
                    if (fromEnt != null)
                    {
                        actions.Add(new UpdateEntityAction(urm, fromEnt, urq));
                        continue;
                    }

                    actions.Add(new CreateEntityAction(urm, urq));
                }

                if (entity is PinRequest)
                {
                    var prq = entity as PinRequest;
                    var fromEnt = urm.Find<PinRequest>(entity.Id);
                    if (fromEnt != null)
                    {
                        actions.Add(new UpdateEntityAction(urm, fromEnt, prq));
                    }
                    else
                        actions.Add(new CreateEntityAction(urm, prq));
                }
            }

            foreach (var action in actions)
            {
                action.Execute();
            }

            UpdateRequestManager(design, urm);
        }

        /// <summary>
        /// Returns null when the design or its document is null. When the document lacks a manager
        /// it attempts a repair, then returns whatever manager the document holds afterwards, which
        /// is still null if the repair exits before creating one.
        /// </summary>
        public static EntityManager FindRequestManager(ICircuitDesign design)
        {
            if (design == null || design.CDocument == null) return null;

            if (design.CDocument.UnitRequestMgr == null)
                RepairRequestManagers(design);

            return design.CDocument.UnitRequestMgr;
        }

        /// <summary>
        /// 설계도면의 네트워크 리소스를 재구성함
        /// 설계도면에 난입한 경우 예외적으로 생길 수 있는 공유자원에 대한 null reference 방지
        /// 
        /// 그리고 설계도면의 네트워크 리소스 일부가 없는 경우 생성시킴.
        /// 
        /// </summary>
        private static bool RepairRequestManagers(ICircuitDesign design)
        {
            // Repair needs the document's FromDB record, because the new manager's id is written
            // into it.
            if (design == null || design.CDocument == null || design.CDocument.FromDB == null)
                return false;

            var updatedUrm = design.CDocument.UnitRequestMgr;
            // Nothing is done when a manager already exists.
            if (updatedUrm != null)
                return false;

            var msg = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
            
            updatedUrm = new EntityManager();

            // Add UnitRequest Manager to Database.
            {
                var query = NetQuery.CreateQuery();
                // The manager is attached to the document before the message is sent, so it stays
                // attached even when the send fails and the method returns false.
                design.CDocument.UnitRequestMgr = updatedUrm;
                NetObjAdder.AddCreateLargeDoc(updatedUrm, "EntityManager", design.Id, query);
                msg.Queries.Add(query);
            }

            // Update Design
            {
                var query = NetQuery.UpdateQuery();
                // Both queries go in one message: the new manager document is created, and the
                // design's document record is updated to point at its id.
                design.CDocument.FromDB.UnitRequestMgrId = updatedUrm.Id;
                NetObjAdder.AddUpdate(design.CDocument.FromDB, Tables.Document, query);
                msg.Queries.Add(query);
            }

            var sender = new MessageSender(msg);
            var reply = sender.Send(true);
            // A null reply or a negative Handshake counts as failure.
            if (reply == null || reply.Handshake < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Sends the whole manager to the server. It looks the manager up by id in the
        /// EntityManager table of the active module, issues a create query when none is found and
        /// an update query otherwise, then reports success as RepairRequestManagers does.
        /// </summary>
        private static bool UpdateRequestManager(ICircuitDesign design, EntityManager updatedUrm)
        {
            if (design == null || updatedUrm == null) return false;

            string activeModule = AccessConfiguration.ActiveModule;
            var msg = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
                
            var fromUrm = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, updatedUrm.Id, activeModule);
            if (fromUrm == null)
            {
                var query = NetQuery.CreateQuery();
                NetObjAdder.AddCreateLargeDoc(updatedUrm, "EntityManager", design.Id, query);
                msg.Queries.Add(query);
            }
            else
            {
                var query = NetQuery.UpdateQuery();
                NetObjAdder.AddUpdate(updatedUrm, Tables.EntityManager, query);
                msg.Queries.Add(query);
            }

            var sender = new MessageSender(msg);
            var reply = sender.Send(true);
            if (reply == null || reply.Handshake < 0)
                return false;

            return true;
        }
    }
}
