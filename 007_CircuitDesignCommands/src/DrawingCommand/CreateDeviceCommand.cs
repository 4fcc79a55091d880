/*
 * Starts device drawing by installing a DeviceDrawTool as the presentor's controller. The tool is
 * preloaded with a DeviceEntity built from a pending unit request when one applies and its name is
 * accepted; otherwise it starts without a preset entity.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity.Request;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateDeviceCommand : CircuitCommand
    {
        string _requestId;

        public CreateDeviceCommand(ICircuitDesign design, string requestId) : base(design)
        { 
            _requestId = requestId;
        }

        public override bool Run()
        {
            if (this._design == null) return false;

            // create Device..
            var entity = GetLogicRequestEntity();

            // 기존의 이름 허용여부를 재 점검.
            if (entity != null && !IsAllowName(entity)) entity = null;

            DeviceDrawTool ddt = new DeviceDrawTool(this._design, entity);
            _design.Presentor.Controller = ddt;
            return true;
        }

        /// <summary>
        /// Returns null when there is no request manager, the request id is empty, an entity with
        /// that id already exists or the request is missing. Otherwise the new DeviceEntity copies
        /// only the request's id and name.
        /// </summary>
        EntityPack GetLogicRequestEntity()
        {
            if (_design.CDocument.UnitRequestMgr == null || string.IsNullOrEmpty(_requestId)) return null;

            EntityPack device = FindQueries.EntityById<EntityPack>(_design, _requestId);
            if (device != null) return null;

            UnitRequest request = (UnitRequest)_design.CDocument.UnitRequestMgr.Find<UnitRequest>(_requestId);
            if (request == null) return null;

            DeviceEntity de = new DeviceEntity();

            de.Id = request.Id;
            de.Name = request.Name;
            return de;
        }
    }
}
