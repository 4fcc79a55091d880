// Written from its caller because no file of the tree held it: when a BOM or binding drawing is done,
// FrmPnSelect (053 Report/FrmPnSelect.cs) sends a notice to the mobile phone of the user and of the
// drawing's creator through MobilePushProcessor.request(organisation user id, title, message). The
// company's push service is not part of this build, so a notice is kept in a local outbox instead:
// one line per notice (time, user, title, message) appended to MobilePushOutbox.log in the
// CADVizor folder of the local application data (path chosen for this build). A notice for a user
// without an organisation id is not sent, and a failure to write never stops the BOM job.
using System;
using System.IO;

namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public static class MobilePushProcessor
    {
        /// <summary>The outbox file the notices are appended to.</summary>
        public static string OutboxPath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CADVizor", "MobilePushOutbox.log");

        /// <summary>Sends a notice; returns false when it was not sent.</summary>
        public static bool request(string orgUserId, string title, string message)
        {
            if (string.IsNullOrEmpty(orgUserId)) return false;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(OutboxPath));
                string line = string.Join("\t", DateTime.Now.ToString("s"), orgUserId,
                    (title ?? "").Replace('\n', ' '), (message ?? "").Replace("\r", "").Replace('\n', ' ').Trim());
                File.AppendAllText(OutboxPath, line + Environment.NewLine);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }
    }
}
