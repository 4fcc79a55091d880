/*
 * Adds a generated set of unit requests to the active design's request manager and saves that
 * manager to the server. Do makes sure the manager exists and builds a device with two connectors
 * of nine pins each. It creates them through CreateEntityAction and sends the whole manager in one
 * message. It returns false when there is no active design or the send fails.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using AccessConfigService;

namespace ProjectSystem.Util
{
    /// <summary>
    /// 提出測試Device reauest的class
    /// </summary>
    public class UnitRequestUploader
    {
        protected readonly IApp _app;
        public UnitRequestUploader(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {

            if (_app.ActiveDesign == null) return false;
            // 目的同步到池子中
            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            var entityMgr = _app.ActiveDesign.CDocument.UnitRequestMgr;
            // A missing manager is created, attached to the document and its id recorded in
            // FromDB, so GetDeviceRequestCount below always finds one.
            if (entityMgr == null)
            {
                entityMgr = new EntityManager();
                _app.ActiveDesign.CDocument.UnitRequestMgr = entityMgr;
                _app.ActiveDesign.CDocument.FromDB.UnitRequestMgrId = entityMgr.Id;
            }

            var designId = _app.ActiveDesign.Id;
            // 以下為測試用,將圖面上不存在的元件塞到池子中
            var entities = GetTestRequestData();
            // Entities are created in list order: the device, both connectors, then each pin pair.
            foreach (var item in entities)
            {
                var action = new CreateEntityAction(entityMgr,item);
                action.Execute();
            }

            var msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var domainName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, module);
            // The full manager, not just the new requests, is saved to the BlockDocColl collection
            // under the design id.
            NetObjAdder.AddSaveSzDoc(msg, domainName, CollectionNames.BlockDocColl, entityMgr, "EntityManager", designId);
            var sender = new MessageSender(msg);
            var msg_send = sender.Send(true);
            // A null reply or a negative handshake counts as failure; the new requests remain in
            // the local manager either way.
            if (msg_send == null || msg_send.Handshake < 0) return false;

            return true;
        }

        // [DEV]Dev_1_Test
        // [CONN];CON_1
        // [CONN];CON_2
        List<ICircuitEntity> GetTestRequestData()
        {
            var cs = new List<ICircuitEntity>();
            var dCnt = GetDeviceRequestCount();
            // The device number is one more than the Type 2000 requests already present: with two,
            // the device is named Dev_3 with part number DEV_P/N3.
            var tDNo = dCnt + 1;
            var dev = new UnitRequest()
            {
                Type = 2000,
                Description = "Desc: Dev_" + tDNo.ToString() + "_Test",
                Name = "Dev_" + tDNo.ToString(),
                PartNumber = "DEV_P/N"+tDNo.ToString()
            };
            var conn1 = new UnitRequest()
            {
                Type = 3000,
                Description = "Desc: Con_1_Test",
                Name = "Con_1",
                PartNumber = "CON_P/N1"
            };
            var conn2 = new UnitRequest()
            {
                Type = 3000,
                Description = "Desc: Con_2_Test",
                Name = "Con_2",
                PartNumber = "CON_P/N2"
            };
            // Links are set both ways: the parent lists each child id, and each child stores its
            // parent id.
            dev.AddChildId(conn1.Id);
            conn1.ParentId = dev.Id;
            dev.AddChildId(conn2.Id);
            conn2.ParentId = dev.Id;
            cs.Add(dev);
            cs.Add(conn1);
            cs.Add(conn2);

            var seq = 0;
            // Nine pins per connector are numbered 1 to 9. The pin for Con_2 is a copy of the
            // Con_1 pin, re-parented to Con_2, giving 3 + 18 = 21 entities in all.
            for (var i = 0; i < 9; i++)
            {
                seq++;
                var pin1 = new PinRequest()
                {
                    Type = 1000,
                    Description = "Desc: Pin_" + seq.ToString() + "_Test",
                    Name = "Pin_" + seq.ToString(),
                    Number = seq.ToString(),
                    Plate = "@",
                    Multicore = "Twist"
                };
                conn1.AddChildId(pin1.Id);
                pin1.ParentId = conn1.Id;
                var pin2 = pin1.Copy() as PinRequest;
                conn2.AddChildId(pin2.Id);
                pin2.ParentId = conn2.Id;

                cs.Add(pin1);
                cs.Add(pin2);
            }

            return cs;
        }

        /// <summary>
        /// Counts UnitRequest entries of Type 2000, the type given to the device request. It runs
        /// before this batch is created, so the new device is not counted, and it relies on Do
        /// having ensured UnitRequestMgr exists.
        /// </summary>
        int GetDeviceRequestCount()
        {
            var items = _app.ActiveDesign.CDocument.UnitRequestMgr.Entities;
            var cnt = 0;
            foreach (var kvp in items)
            {
                var dev = kvp.Value as UnitRequest;
                if (dev == null) continue;
                if (dev.Type != 2000) continue;
                cnt++;
            }
            return cnt;
        }
    }
}
