/*
 * Starts drawing a shared wire by making a WireDrawTool, preset with both the wire entity and the
 * multicore entity given at construction, the controller. No lookup or name check is done on these
 * entities here; only a missing design makes Run return false.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using AccessConfigService;

namespace CircuitDesignCommands.DrawingCommand.Shared
{
    public class CreateShareWireCommand : CircuitCommand
    {
        private EntityPack _wireEntity;
        private EntityPack _multicoreEntity;
        public CreateShareWireCommand(ICircuitDesign design, EntityPack wireEntity, EntityPack multicoreEntity) : base(design)
        {
            _wireEntity = wireEntity;
            _multicoreEntity = multicoreEntity;
        }

        public override bool Run()
        {
            if (_design == null) return false;

            var tool = new WireDrawTool(_design, _wireEntity, _multicoreEntity);
            _design.Presentor.Controller = tool;
            return true;
        }
    }
}
