/*
 * Starts placing a shared device by making a DeviceDrawTool, preset with the given entity, the
 * controller. It passes true as the last argument, where CreateDeviceCommand passes false, and
 * fails only when there is no design.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CreationTool;
using CommPackage;

namespace CircuitDesignCommands.DrawingCommand.Shared
{
    public class CreateSharedDeviceCommand : CircuitCommand
    {
        private EntityPack m_deviceEntity;
        public CreateSharedDeviceCommand(ICircuitDesign design, EntityPack devEntity) : base(design) { m_deviceEntity = devEntity; }

        public override bool Run()
        {
            if (_design == null) return false;

            var _ao = new DeviceDrawTool(_design, m_deviceEntity, true);

            _design.Presentor.Controller = _ao;
            return true;
        }
    }
}
