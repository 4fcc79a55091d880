/*
 * Report command that looks up the project and its name by id in the app's project tree at
 * construction, so the lookup happens once, before Run. When no id was given, Run uses the
 * design's own project id, and it always returns true.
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
    public class GenerateReportCommand : CircuitCommand
    {
        private IProject _Prj;
        private string _PrjId;
        private string _PrjName;
        private IApp _App;

        public GenerateReportCommand(
            IApp app,
            ICircuitDesign design,
            string prjId) : base(design)
        {
            _App = app;
            _PrjId = prjId;
            _Prj = _App.ProjectTree.FindProject(prjId);
            _PrjName = _App.ProjectTree.ProjectName(prjId);
        }

        public override bool Run()
        {
            if (string.IsNullOrEmpty(_PrjId))
            { 
                _PrjId =  _design.Project.Id;
            }
            return true;
        }
    }
}
