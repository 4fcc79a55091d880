using CircuitDesignPackage;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Command.Symbol; (no file declares this namespace)
// using CircuitDesignPackage.Undo; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Entity.Schematics; (no file declares this namespace)
// using ZenbeNex.Undo; (no file declares this namespace)
// using CircuitDesignPresentor.Helper.Symbol; (no file declares this namespace)
// using CircuitDesignPackage.FigureUtility; (no file declares this namespace)
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPackage.Report;

namespace CircuitDesignCommands.DrawingCommand.Symbol
{
    /// <summary>
    /// Switches the view into interactive pin drawing; the pins are created by the tool, not by
    /// this command.
    /// </summary>
    public class CreateSymbolPinCommand : CircuitCommand
    {
        public CreateSymbolPinCommand(ICircuitDesign design)
            : base(design)
        {

        }

        public override bool Run()
        {
            // Returns false without a design so nothing tries to replace the controller.
            if (_design == null) return false;
            CircuitDesignPresentor.CreationTool.SymbolPinDrawTool ctrler = new CircuitDesignPresentor.CreationTool.SymbolPinDrawTool(_design);
            // Replacing the controller ends whatever tool was active before.
            _design.Presentor.Controller = ctrler;
            return true;
        }
    }
}
