/*
 * Circuit command bound to a design and to a project id given at construction. Run returns true
 * without touching the design, the selection or the undo history.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList.Nodes;
using GuiLabs.Undo;
using static CircuitDesignCommands.ReportCommand.EnumDefine;
using CircuitDesignPresentor.Commands;

namespace CircuitDesignCommands.ReportCommand
{
    public class GenerateOrganizeDesignCommand : CircuitCommand
    {
        private string _ProjectId;
        public GenerateOrganizeDesignCommand(
            ICircuitDesign design,
            string projectId) : base(design)
        {
            _ProjectId = projectId;
        }

        public override bool Run()
        {
           
            return true;
        }

       
    }
}
