/*
 * Adds an indicator figure by letting IndicatorAdder build the creation data from the existing and
 * new indicator. The command then wraps that data in a CircuitComponentCreation, executes it and
 * redraws the view. It returns false without changing anything when the design is missing or the
 * adder produces nothing.
 */
using ZenbeNex;
using LemonGeometries = Lemonade.Geometry;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;

namespace CircuitDesignCommands.DrawingCommand
{
    public class AddIndicatorCommand : CircuitCommand
    {
        private IFigure _indicator;
        private IFigure _addNewIndicator;

        public AddIndicatorCommand(ICircuitDesign design, IFigure indicator, IFigure addNewIndicator)
            : base(design)
        {
            _indicator = indicator;
            _addNewIndicator = addNewIndicator;
        }

        public override bool Run()
        {
            if (_design == null) return false;

            var indicatorAdder = new IndicatorAdder(_design, _indicator, _addNewIndicator, true);
            // A null result means the adder could not build the indicator, so nothing is executed
            // or redrawn.
            var componentCreation = indicatorAdder.Create();
            if (componentCreation == null) return false;

            var compositeAction = new CircuitComponentCreation(_design, componentCreation);
            compositeAction.Execute();
            _design.Presentor.View.RenderAll(true);

            return true;
        }
    }
}
