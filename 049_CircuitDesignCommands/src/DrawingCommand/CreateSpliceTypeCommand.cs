/*
 * Installs a SpliceTypeDrawTool configured with m_type as the presentor's controller. The splice
 * is created later by that tool, and Run returns true once the tool is set.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CreationTool;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateSpliceTypeCommand : CircuitCommand
    {
        /// <summary>
        /// Passed unchanged to SpliceTypeDrawTool.
        /// </summary>
        int m_type;
        public CreateSpliceTypeCommand(ICircuitDesign design,int type)
            : base(design)
        {
            m_type = type;
        }

        public override bool Run()
        {
            
            if (_design == null) return false;
            SpliceTypeDrawTool spliceTypeDrawTool = new SpliceTypeDrawTool(_design,m_type);
            _design.Presentor.Controller = spliceTypeDrawTool;

            return true;
        }
    }
}
