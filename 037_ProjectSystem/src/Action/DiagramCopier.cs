/*
 * Copies a design through a modal copy dialog, then sends an NMC copy message built from the
 * dialog's chosen database, project, id, name, revision and description. Success needs a non-null
 * reply whose Handshake is exactly 1. On success the new design node is added to the project tree.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using ProjectSystem.UI;
using System.Windows.Forms;

namespace ProjectSystem.Action
{
    public class DiagramCopier
    {
        private readonly IApp _app;
        private string _designId;

        public DiagramCopier(IApp app, string designId)
        {
            _app = app;
            _designId = designId;
        }

        public bool Copy()
        {
            string designDbType = AccessConfiguration.ActiveModule;
            var frmMfgDesignCopy = new FrmMfgDesignCopy(_app, _designId);

            // Cancelling the dialog returns false before any message is sent.
            if (frmMfgDesignCopy.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // nmc 전송 부분.
            var nmc = new NMCDiagramCopy(frmMfgDesignCopy._designDB, frmMfgDesignCopy._projectId, frmMfgDesignCopy._designId, frmMfgDesignCopy._designName, frmMfgDesignCopy._revsion, frmMfgDesignCopy._description);
            var msg = nmc.Create();
            var result = new MessageSender(msg).Send(true);
            // A null reply or any handshake other than 1, such as 0 or 2, counts as failure.
            bool success = false;
            if (result != null)
            {
                if (result.Handshake > 0)
                {
                    if (result.Handshake == 1)
                    {
                        success = true;
                    }
                }
            }
            if (!success)
            {
                // On failure the user sees this message, the tree is not touched and the method
                // returns false.
                MessageBox.Show("Diagram copy failure.");
                return false;
            }

            // The tree node is added and true returned only after a successful copy.
            _app.ProjectTree.AppendDesignNode(frmMfgDesignCopy._projectId, frmMfgDesignCopy._designDB);
            return true;
        }
    }
}
