/*
 * Starts placing a shared device. Run installs a DeviceDrawTool for the given entity as the
 * presentor's controller and returns true, leaving the placement itself to that tool; it returns
 * false only when there is no design.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand.Shared
{
    public class CreateSharedDeviceCommand : CircuitCommand
    {
        private EntityPack m_deviceEntity;

        public CreateSharedDeviceCommand(ICircuitDesign design, EntityPack devEntity)
            : base(design)
        {
            m_deviceEntity= devEntity;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            DeviceDrawTool tool = new DeviceDrawTool(_design, m_deviceEntity, true);
            _design.Presentor.Controller = tool;

            return true;
        }
    }
}
