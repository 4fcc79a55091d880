// Written from its caller because no file of the tree holds it: the "Public" tab
// of the 008 library editor (LibraryEditor.SetCadvizorDataPortalUI: new ucPortal(app), found again
// by its Tag "Public", caption MenuStrings.FrmLibPortal), added for a Standard licence. It shows the
// data-portal parts through the part-data host of the tree (CommunalUC.ucPartdata, whose
// ucRecentPartdata searches the DATAPORTAL domain), as ui_CollectedPartdata shows it.
using System.Windows.Forms;
using CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC;
using DevExpress.XtraEditors;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    public class ucPortal : XtraUserControl
    {
        public ucPortal(AboveApp app)
        {
            Name = "ucPortal";
            Tag = "Public";
            var data = new ucPartdata(app);
            data.Dock = DockStyle.Fill;
            Controls.Add(data);
        }
    }
}
