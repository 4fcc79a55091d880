/*
 * Starts device placement by making a DeviceDrawTool the design's controller. The tool is preset
 * with an entity built from a pending unit request when one applies and its name passes
 * IsAllowName; otherwise it gets null.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor.CreationTool;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using AccessConfigService;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateDeviceCommand : CircuitCommand
    {
        private string _requestId;

        public CreateDeviceCommand(ICircuitDesign design, string requestId) : base(design)
        {
            _requestId = requestId;
        }

        public override bool Run()
        {
            if (_design == null) return false;

            EntityPack o = GetLogicRequestEntity();
            if (o != null && !IsAllowName(o)) o = null;

            var _ao = new DeviceDrawTool(_design, o, false);

            _design.Presentor.Controller = _ao;
            return true;
        }

        private EntityPack GetLogicRequestEntity()
        {
            // Returns null unless a request manager exists, the id is non-empty, no entity with
            // that id exists yet, and a UnitRequest is found. Only Id and Name are copied into the
            // new DeviceEntity.
            if (_design.CDocument.UnitRequestMgr == null || string.IsNullOrEmpty(_requestId)) 
                return null;

            var entity = FindQueries.EntityById<EntityPack>(_design, _requestId);
            if (entity != null) 
                return null;

            var unitReq = _design.CDocument.UnitRequestMgr.Find<UnitRequest>(_requestId);
            if (unitReq == null) 
                return null;

            var item = new DeviceEntity {Id = unitReq.Id, Name = unitReq.Name};
            return item;
        }
    }
}
