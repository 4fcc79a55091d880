// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPresentor.Helper.DrawingHelper; (no file declares this namespace)
using CircuitDesignCommands;
// using CircuitDesignPresentor.Helper.Query; (no file declares this namespace)
using CircuitDesignPackage;


namespace CircuitDesignCommands.DrawingCommand
{
    /// <summary>
    /// Adds an indicator in two steps: IndicatorAdder builds the operation info, then
    /// CircuitComponentCreation executes it.
    /// </summary>
    public class AddIndicatorCommand : CircuitCommand
    {
        private IFigure _indicator;
        private IFigure _addNewIndicator;

    	public AddIndicatorCommand(ICircuitDesign design, IFigure indicator, IFigure addNewIndicator)
            :base(design)
        {
            _indicator = indicator;
            _addNewIndicator = addNewIndicator;
        }

        public override bool Run()
        {
            if (_design == null)
                return false;

            IndicatorAdder addCreater = new IndicatorAdder(_design, _indicator, _addNewIndicator, true);

            EntityOperationInfo opInfo = addCreater.Create();
            // A null operation info means nothing is created or redrawn, and Run reports false.
            if (opInfo == null)
                return false;

            CircuitComponentCreation creation = new CircuitComponentCreation(_design, opInfo);
            creation.Execute();

            // The whole view is redrawn with RenderAll(true), which is reached only after a
            // non-null operation info has been executed.
            _design.Presentor.View.RenderAll(true);

            return true;
        }
    }
}
