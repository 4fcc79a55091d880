/*
 * Switches the presentor into splice drawing by installing a SpliceTypeDrawTool built with the
 * type given at construction. Run returns false only when no design is attached.
 */
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateSpliceTypeCommand : CircuitCommand
    {
        private int m_type;
        public CreateSpliceTypeCommand(ICircuitDesign design ,int type)
            : base(design)
        {
            m_type = type;
        }
        public override bool Run()
        {
            if (_design == null) return false;
            SpliceTypeDrawTool tool = new SpliceTypeDrawTool(_design, m_type);
            _design.Presentor.Controller = tool;
            return true;
        }
    }
}
