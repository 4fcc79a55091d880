/*
 * Finds the PinRequest with a given pin number under a parent's UnitRequest. The constructor
 * resolves the parent Schm and Cvty and picks which UnitRequestMgr to search. It uses the current
 * diagram's manager, or, for a shared parent whose UnitRequest is not there, the manager of
 * another diagram that uses the shared connection. Managers of diagrams that are not open are
 * loaded from the database through their DesignDB records. FindPinRequest then scans the
 * UnitRequest's child ids for a matching Number.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Connectivity;
using MongoDB.Driver;
using NetDataPkg;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Connection
{
    public class RequestPinNameLinker
    {
        private ICircuitDesign _diagram;
        private EntityManager _unitRequestMgr;
        EntityPack _parentEnt;

        public RequestPinNameLinker(ICircuitDesign diagram, string parentSchmId)
        {
            _diagram = diagram;
            SetParentUnitRequestMgr(parentSchmId);
        }

        private void SetParentUnitRequestMgr(string parentSchmId)
        {
            var parentSchm = CircuitDesignPackage.FindQueries.Schm(_diagram, parentSchmId);
            // A missing or inline parent leaves every field but _diagram null, so FindPinRequest
            // later returns null.
            if (parentSchm == null || parentSchm.Inline) return;

            var parentCvty = CircuitDesignPackage.FindQueries.Cvty(_diagram, parentSchm.EntityConnId);
            if (parentCvty == null) return;

            // From here on the fields are set one by one; an early return keeps whatever was
            // already set, and ExistRequest needs both the manager and the parent entity.
            _unitRequestMgr = _diagram.CDocument.UnitRequestMgr;
            if (_unitRequestMgr == null) return;

            _parentEnt = CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(_diagram, parentCvty);
            if (_parentEnt == null) return;

            // 상세도면의 경우 현재의 UnitRequestMgr는 GlueBox/ShareElementIndicator의 조상으로 선택된 경우라도 본인 상세도면의 UnitRequestMgr로 지정됨.
            // 조상의 Child가 아닌경우 UnitRequestMgr를 찾아서 변경해준다.
            var unitReq = _unitRequestMgr.Find<UnitRequest>(_parentEnt.Id);
            // The search across other diagrams runs only when this manager has no UnitRequest for
            // the parent and the parent Cvty is Shared.
            if (unitReq != null || !parentCvty.Shared) return;

            var shareConn = _diagram.Project.ShareConnMgrFromMemory.Find<ShareConn>(parentCvty.EntityId);
            if (shareConn == null) return;

            // Only diagrams that are not open need a database load; open ones are read from
            // LiveDesigns below.
            var unOpenedDiagramMap = _diagram.App.UnOpenedDiagramIds(shareConn.UsedSchemCountPerDesignMap.Keys);
            var unOpenedDiagramIds = unOpenedDiagramMap.Keys;

            var domain = AccessConfiguration.ActiveModule;
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, domain);

            var designs = NetObjGetter.FindDocuments<DesignDB>(dbName, CollectionNames.DESIGN, unOpenedDiagramIds);

            // Designs with an empty UnitRequestMgrId are skipped, so no empty id is queried.
            var reqbMgrIds = new List<string>();
            foreach (var pair in designs)
            {
                var reqMgrId = pair.Value.UnitRequestMgrId;
                if (string.IsNullOrEmpty(reqMgrId)) continue;
                reqbMgrIds.Add(reqMgrId);
            }

            var reqMgrMap = NetObjGetter.FindDocuments<EntityManager>(dbName, CollectionNames.ENTITYMGR, reqbMgrIds);

            // Maps each diagram id to its loaded manager; a design whose manager id was not
            // returned gets no entry.
            var dgmReqMgrMap = new Dictionary<string, EntityManager>();
            foreach (var pair in designs)
            {
                var reqMgrId = pair.Value.UnitRequestMgrId;
                if (!reqMgrMap.ContainsKey(reqMgrId)) continue;
                var reqMgr = reqMgrMap[reqMgrId];
                dgmReqMgrMap.Add(pair.Key, reqMgr);
            }

            // The first other diagram whose manager holds a UnitRequest for the parent entity
            // wins; if none does, _unitRequestMgr stays the current diagram's manager.
            foreach(var dgmId in shareConn.UsedSchemCountPerDesignMap.Keys)
            {
                // The current diagram is skipped because its manager was already checked above.
                if (dgmId.Equals(_diagram.Id)) continue;

                EntityManager reqMgr = null;
                if (_diagram.App.LiveDesigns.ContainsKey(dgmId))
                {
                    var dgm = _diagram.App.LiveDesigns[dgmId];
                    reqMgr = dgm.CDocument.UnitRequestMgr;
                }
                else
                {
                    if(dgmReqMgrMap.ContainsKey(dgmId))
                        reqMgr = dgmReqMgrMap[dgmId];
                }

                if(reqMgr != null)
                {
                    var req = reqMgr.Find<UnitRequest>(_parentEnt.Id);
                    if(req != null)
                    {
                        _unitRequestMgr = reqMgr;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True only when the constructor resolved both a manager and a parent entity.
        /// </summary>
        private bool ExistRequest()
        {
            if (_diagram == null || _unitRequestMgr == null || _parentEnt == null) return false;
            return true;
        }

        public PinRequest FindPinRequest(string pinNumber)
        {
            if (!ExistRequest()) return null;
            if (string.IsNullOrEmpty(pinNumber)) return null;

            var unitReq = _unitRequestMgr.Find<UnitRequest>(_parentEnt.Id); // 핀 부모의 UnitRequest
            if (unitReq == null) return null;

            // A UnitRequest without children yields null.
            if (!unitReq.ExistChildIds) return null;

            var pinReqIds = unitReq.ChildIds.Values; // 부모의 핀리퀘스트 목록
            foreach (var reqId in pinReqIds)
            {
                var pinReq = _unitRequestMgr.Find<PinRequest>(reqId);
                if (pinReq == null) continue;
                // Matching uses exact string equality on Number, and the first matching request
                // found is returned.
                if (pinReq.Number.Equals(pinNumber)) return pinReq;
            }

            return null;
        }
    }
}
