// Written from its callers because no file of the tree held it: the diagram dialog of the
// manufacturing module. NewDiagramCreator and DiagramEditor (037 and 073) create it with the
// application, the project id and the project's setting and use it as the logic diagram dialog
// (FrmLogicDesign); it also shows the diagram's item code, which DiagramEditor compares and whose
// change makes it rebuild the project's cached reports.
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;

namespace ProjectSystem.UI
{
    public class FrmMfgDesign : FrmLogicDesign
    {
        public FrmMfgDesign(IApp app, string projectId, ProjectSetting setting)
            : base(projectId, setting)
        {
        }

        protected override bool ShowItemCode
        {
            get { return true; }
        }
    }
}
