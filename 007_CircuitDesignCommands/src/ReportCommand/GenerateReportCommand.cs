/*
 * Holds the app, design and project id for a report run, and looks up the project and its name in
 * the project tree when constructed; Run only fills in the design's project id when none was
 * given, then reports success.
 */
using System;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Entity.Lib; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;

namespace CircuitDesignCommands.ReportCommand
{
    public class GenerateReportCommand : CircuitCommand
    {
        private IProject _Prj;
        private string _PrjId;
        private string _PrjName;
        private IApp _App;

        public GenerateReportCommand(IApp app,ICircuitDesign design, String prjId)
            : base(design)
        {
            _App = app;
            _PrjId = prjId;
            _Prj = _App.ProjectTree.FindProject(prjId);
            _PrjName = _App.ProjectTree.ProjectName(prjId);

        }


        public override bool Run()
        {
            // A null or empty id falls back to the id of the project the design belongs to.
            if (String.IsNullOrEmpty(_PrjId))
            {
                _PrjId = _design.Project.Id;
            }
            return true;
        }
    }
}
