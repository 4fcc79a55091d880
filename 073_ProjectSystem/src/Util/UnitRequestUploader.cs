// 부품 등록 요청서를 생성하고 DB에 저장하는 임시 클래스

#region Using Directives

using System.Collections.Generic;
using AccessConfigService;
using CacheDB;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CircuitDesignCommands;
using GuiLabs.Undo;
using NetDataPkg;
using NetDataAccess;
using System;
using ProjectSystem.Util;


#endregion


namespace ProjectSystem.Util
{
    /// <summary>
    /// Builds a fixed tree of part requests and saves it to the server: one device, two connectors
    /// and nine pins under each connector. They go into the active design's unit-request manager.
    /// </summary>
    public class UnitRequestUploader
    {
        protected readonly IApp _app;

        public UnitRequestUploader(IApp app)
        {
            _app = app;
        }
        /// <summary>
        /// Returns false when there is no active design, or when the server response is null or has
        /// a negative handshake.
        /// </summary>
        public bool Do()
        {
            if (_app.ActiveDesign == null) return false;

                string module = AccessConfigService.AccessConfiguration.ActiveModule;
                EntityManager unitmgr = _app.ActiveDesign.CDocument.UnitRequestMgr;
                // The manager is created on first use, and its Id is recorded on FromDB so the
                // document links to the stored manager.
                if (unitmgr == null)
                {
                    unitmgr = new EntityManager();
                    _app.ActiveDesign.CDocument.UnitRequestMgr = unitmgr;
                    _app.ActiveDesign.CDocument.FromDB.UnitRequestMgrId = unitmgr.Id;
                }

                string designId = _app.ActiveDesign.Id;
                // This must come after the manager exists, because GetDeviceRequestCount reads
                // UnitRequestMgr.Entities. It also runs before the new entities are added, so only
                // earlier requests are counted.
                List<ICircuitEntity> EntityList = GetTestRequestData();
                foreach (var E in EntityList)
                {
                    // Each entity is added by executing a CreateEntityAction directly against the
                    // manager.
                    var createCompoAction = new CreateEntityAction(unitmgr, E);
                    createCompoAction.Execute();
                }

                NetMessage message = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
                // Whether a manager with this Id is already stored in Tables.EntityReqTest decides
                // the query type. If it is absent, a large-document create tied to the design Id
                // is sent; otherwise an update is sent.
                EntityManager prevEManager = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityReqTest, unitmgr.Id, module);

                if (prevEManager == null)
                {
                    NetQuery qEM = NetQuery.CreateQuery();
                    NetObjAdder.AddCreateLargeDoc(unitmgr, "EntityManager", designId, qEM);
                    message.Queries.Add(qEM);
                }
                else
                {
                    NetQuery qEM = NetQuery.UpdateQuery();

                    NetObjAdder.AddUpdate(unitmgr, Tables.EntityReqTest, qEM);
                    message.Queries.Add(qEM);
                }

                var ms = new MessageSender(message);

                NetMessage response = ms.Send(true);

                // A handshake of zero or above counts as success.
                if (response == null || response.Handshake < 0)
                    return false;

                return true;
        }

        /// <summary>
        /// Returns 21 entities: the device, two connectors and 18 pins. Every parent/child link is
        /// set on both sides, through AddChildId and ParentId.
        /// </summary>
        private List<ICircuitEntity> GetTestRequestData()    // Unit Test 코드
        {
            var TestDatas = new List<ICircuitEntity>();

            //적재된 Dev.를 가져와 count를 +1 한 Dev명 추가
            int deviceRequestCount = GetDeviceRequestCount();
            // Device numbering continues from earlier requests; for example, two existing
            // type-2000 requests give Dev_3 and DEV_P/N3. Connector names are fixed, so repeated
            // calls reuse Con_1 and Con_2.
            int currentNum = deviceRequestCount + 1;
            UnitRequest Dev = new CircuitDesignPackage.Entity.Request.UnitRequest();
            Dev.Type = 2000;
            Dev.Description = "Desc: Dev_" + currentNum + "_Test";
            Dev.Name = "Dev_" + currentNum;
            Dev.PartNumber = "DEV_P/N" + currentNum;

            UnitRequest Con1 = new CircuitDesignPackage.Entity.Request.UnitRequest();
            Con1.Type = 3000;
            Con1.Description = "Desc: Con_1_Test";
            Con1.Name = "Con_1";
            Con1.PartNumber = "CON_P/N1";

            UnitRequest Con2 = new CircuitDesignPackage.Entity.Request.UnitRequest();
            Con2.Type = 3000;
            Con2.Description = "Desc: Con_2_Test";
            Con2.Name = "Con_2";
            Con2.PartNumber = "CON_P/N2";

            Dev.AddChildId(Con1.Id);
            Con1.ParentId = Dev.Id;
            Dev.AddChildId(Con2.Id);
            Con2.ParentId = Dev.Id;

            TestDatas.Add(Dev);
            TestDatas.Add(Con1);
            TestDatas.Add(Con2);

            int index = 0;
            // Loops nine times with index running from 1 to 9. Each pin is copied, and the copy is
            // attached to Con2 so both connectors get matching pins.
            for (int i = 0; i < 9; i++)
            {
                index++;
                PinRequest Pin = new PinRequest();
                Pin.Type = 1000;     // PIN
                Pin.Description = "Desc: Pin_" + index + "_Test";
                Pin.Name = "Pin_" + index;
                Pin.Number = index.ToString();
                Pin.Plate = "@";
                Pin.Multicore = "Twist";

                Con1.AddChildId(Pin.Id);
                Pin.ParentId = Con1.Id;

                PinRequest Pin2 = Pin.Copy();
                Con2.AddChildId(Pin2.Id);
                Pin2.ParentId = Con2.Id;
                TestDatas.Add(Pin);
                TestDatas.Add(Pin2);
            }
            return TestDatas;
        }

        /// <summary>
        /// Counts the manager's entities that are UnitRequest objects of type 2000, the type used
        /// for device requests here. Other entity kinds and other types are skipped.
        /// </summary>
        private int GetDeviceRequestCount()
        {
            var Entities = _app.ActiveDesign.CDocument.UnitRequestMgr.Entities;
            int requestCount = 0;

            foreach (var item in Entities)
            {
                var device = item.Value as UnitRequest;
                if (device == null) continue;
                if (device.Type != 2000) continue;

                requestCount++;
            }
            return requestCount;
        }
    }
}
