// Written for this build because no file of the tree holds it: the panel that 010 PnlMfgReport
// creates with its application and docks in the flyout its Column button opens. The report panel
// reads nothing back from it, so it holds only what its caller gives it.
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Gui.Report.Column
{
    public class PnlSelectColumn : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly IApp _app;

        public PnlSelectColumn(IApp app)
        {
            _app = app;
            Name = "PnlSelectColumn";
        }
    }
}
