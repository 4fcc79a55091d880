/*
 * Copies a design through a modal dialog: the dialog's chosen database, project, design id, name,
 * revision and description go into an NMCDiagramCopy message, which MessageSender sends and waits
 * on. The reply decides success, and a message box reports the outcome. On success the project
 * tree gets the new design node.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using ProjectSystem.UI;
using AccessConfigService;
using System.Windows.Forms;

namespace ProjectSystem.Action
{
    public class DiagramCopier
    {
        private readonly IApp _app;
        /// <summary>
        /// Design id passed to FrmMfgDesignCopy when the dialog opens.
        /// </summary>
        private string _designId;

        public DiagramCopier(IApp app, string designId)
        {
            _app = app;
            _designId = designId;
        }

        public bool Copy()
        {
            var activeModule = AccessConfiguration.ActiveModule;
            var form = new FrmMfgDesignCopy(_app, _designId);
            // A cancelled dialog sends nothing and returns false; a failed copy returns false
            // too.
            if (form.ShowDialog() != DialogResult.OK) return false;

            var _ncdc = new NMCDiagramCopy(form._designDB, form._projectId, form._designId, form._designName, form._revsion, form._description);
            NetMessage nc = _ncdc.Create();
            MessageSender sender = new MessageSender(nc);
            NetMessage resultRemove = sender.Send(true);

            // Only a reply whose Handshake equals 1 counts as success; a null reply or any other
            // value leaves result false.
            var result = false;
            if (resultRemove != null)
            {
                if (resultRemove.Handshake > 0 && resultRemove.Handshake == 1) result = true;
            }

            if (result) MessageBox.Show("Diagram copy completed");
            else
            {
                MessageBox.Show("Diagram copy failure.");
                return false;
            }


            // The tree node is appended only after a successful copy.
            _app.ProjectTree.AppendDesignNode(form._projectId, form._designDB);


            return true;
        }
    }
}
