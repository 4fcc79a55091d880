/*
 * Finds a pin request by pin number for the entity behind a parent Schm connection. The
 * constructor settles which unit request manager holds the parent's UnitRequest. It takes the
 * design's own manager, and for a shared, non-inline connection with no local request it searches
 * the other designs in the ShareConn usage map, using open designs directly and loading the rest
 * through Network.NetObjGetter. FindPinRequest then scans the parent request's children, and
 * returns null whenever setup stopped early.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Connection
{
    public class RequestPinNameLinker
    {
        private ICircuitDesign _diagram = null;
        private EntityManager _unitRequestMgr = null;
        private EntityPack _parentEnt = null;

        public RequestPinNameLinker(ICircuitDesign diagram, string parentSchmId)
        {
            _diagram = diagram;

            SetParentUnitRequestMgr(parentSchmId);
        }

        private void SetParentUnitRequestMgr(string parentSchmId)
        {
            var ps = FindQueries.Schm(_diagram, parentSchmId);

            if (null == ps) return;

            // Inline parents stop here with _unitRequestMgr still null, so every later
            // FindPinRequest returns null.
            if (ps.Inline) return;

            var pec = FindQueries.Cvty(_diagram, ps.EntityConnId);

            if (null == pec) return;

            _unitRequestMgr = _diagram.CDocument.UnitRequestMgr;

            if (null == _unitRequestMgr) return;

            _parentEnt = FindQueries.EntityByCvty<EntityPack>(_diagram, pec);

            if (null == _parentEnt) return;

            var parentUr = _unitRequestMgr.Find<UnitRequest>(_parentEnt.Id);

            // The local manager is kept when it already holds the parent's request, and also for a
            // non-shared connection without one, in which case FindPinRequest returns null.
            if (null != parentUr || !pec.Shared) return;

            var sc = _diagram.Project.ShareConnMgrFromMemory.Find<ShareConn>(pec.EntityId);

            if (null == sc) return;

            // Only designs that are not open are loaded from the stored tables; open designs are
            // read from LiveDesigns in the last loop.
            var unopenedIds = _diagram.App.UnOpenedDiagramIds
                (sc.UsedSchemCountPerDesignMap.Keys);

            var unopeneds = unopenedIds.Keys;
            var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            var designMap = Network.NetObjGetter.FindDocuments<DesignDB>
                (NetDataPkg.Tables.DesignDB, unopeneds, activeModule);
            var urIds = new List<string>();

            foreach (var kv in designMap)
            {
                var db = kv.Value;
                var urId = db.UnitRequestMgrId;

                if (string.IsNullOrEmpty(urId))
                {
                    continue;
                }
                urIds.Add(urId);
            }

            var urMap = Network.NetObjGetter.FindDocuments<EntityManager>
                (NetDataPkg.Tables.EntityManager, urIds, activeModule);
            // Re-keys fetched managers by design id: design D1 with UnitRequestMgrId U7 maps D1 to
            // the manager fetched as U7, and designs whose manager did not come back are left out.
            var unmgrMap = new Dictionary<string, EntityManager>();

            foreach (var kv in designMap)
            {
                var db = kv.Value;
                var urId = db.UnitRequestMgrId;

                if (string.IsNullOrEmpty(urId) || !urMap.ContainsKey(urId))
                {
                    continue;
                }
                var urMgr = urMap[urId];

                unmgrMap.Add(kv.Key, urMgr);
            }

            foreach (var desId in sc.UsedSchemCountPerDesignMap.Keys)
            {
                // The current design is skipped because its own manager was already checked above.
                if (desId.Equals(_diagram.Id)) continue;

                EntityManager urMgr = null;

                if (_diagram.App.LiveDesigns.ContainsKey(desId))
                {
                    var live = _diagram.App.LiveDesigns[desId];

                    urMgr = live.CDocument.UnitRequestMgr;
                }
                else
                {
                    if (unmgrMap.ContainsKey(desId)) urMgr = unmgrMap[desId];
                }
                if (null == urMgr) continue;

                var parent = urMgr.Find<UnitRequest>(_parentEnt.Id);

                // The first design whose manager holds the parent's UnitRequest replaces the local
                // manager; if none does, the local one stays and lookups return null.
                if (null != parent)
                {
                    _unitRequestMgr = urMgr;
                    break;
                }
            }
        }

        private bool ExistRequest()
        {
            if (null == _diagram || null == _unitRequestMgr || null == _parentEnt)
                return false;

            return true;
        }

        public PinRequest FindPinRequest(string pinNumber)
        {
            if (!ExistRequest() || String.IsNullOrEmpty(pinNumber))
                return null;

            var parentUr = _unitRequestMgr.Find<UnitRequest>(_parentEnt.Id);

            if (null == parentUr) return null;

            if (!parentUr.ExistChildIds) return null;

            var childIds = parentUr.ChildIds.Values;

            foreach (var id in childIds)
            {
                var pr = _unitRequestMgr.Find<PinRequest>(id);

                if (null == pr) continue;

                // The first child whose Number equals pinNumber is returned, in the order
                // ChildIds.Values yields them.
                if (pr.Number.Equals(pinNumber))
                    return pr;
            }

            return null;
        }
    }
}
