using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.CreationTool;
// using CircuitDesignPresentor.Global; (no file declares this namespace)
using LocalizationPackage;
using Lemonade;
using ZenbeNex.Controller;
// using ZenbeNex.CadExt; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)
// using ZenbeNex.Global; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using DevExpress.XtraEditors;
using CircuitDesignCommands;
// using WiringSystem.Document; (no file declares this namespace)
using AccessConfigService;
using CommPackage;

namespace CircuitDesignCommands.DrawingCommand.Shared
{
    /// <summary>
    /// Starts interactive drawing of a shared wire by giving the wire and multicore entity packs to
    /// a WireDrawTool.
    /// </summary>
    public class CreateShareWireCommand : CircuitCommand
    {
        private EntityPack _wireEntity;
        private EntityPack _multicoreEntity;

        public CreateShareWireCommand(ICircuitDesign design, EntityPack wireEntity, EntityPack multicoreEntity)
            : base(design)
        {
            this._wireEntity = wireEntity;
            this._multicoreEntity = multicoreEntity;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            WireDrawTool wdt = new WireDrawTool(_design, _wireEntity, _multicoreEntity);
            // Assigning the controller hands all later mouse input to the draw tool; this method
            // returns before any wire is created.
            _design.Presentor.Controller = wdt;
            return true;
        }
    }
}
