using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using PanelUI.ProjectMgr;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Network
{
    // The project dialog of a new project: a project stored by the current create message
    // (NMCProjectCreate) is among the names the dialog, reading in the older form, refuses; the
    // dialog that edits that project lets it keep its own name.
    [Collection(ServerStandIn.Collection)]
    public class ProjectDialogJobTests
    {
        [Fact]
        public void StoredProjectNameIsTakenExceptForTheProjectItself()
        {
            string user = AccessConfiguration.User, domain = AccessConfiguration.Domain;
            Form main = null;
            // The entity managers are packed with the model types of CircuitDesignPackage.dll beside
            // the running exe (here the test runner's).
            string beside = Path.Combine(Application.StartupPath, "CircuitDesignPackage.dll");
            bool copied = !File.Exists(beside);
            if (copied) File.Copy(typeof(ProjectDB).Assembly.Location, beside);
            try
            {
                main = DesignProgram.DesignSession.LogInAndOpen();
                DesignProgram.DesignSession.Choose(main.Controls.OfType<Gui.Editor.PackageEditor>().Single(), "Logic");

                var stored = new ProjectDB();
                stored.Name = "Alpha";
                bool ok;
                NetObjUtil.Send(new NMCProjectCreate(stored, null), true, out ok);
                Assert.True(ok);

                using (var dialog = new FrmProject())
                {
                    var name = NameBox(dialog);
                    name.Text = "Alpha";
                    Assert.True(name.DuplicateInputName);
                    name.Text = "Beta";
                    Assert.False(name.DuplicateInputName);
                    name.Text = " ";
                    Assert.True(name.InvalidInputName);
                }

                using (var dialog = new FrmProject(stored, false))
                {
                    var name = NameBox(dialog);
                    Assert.Equal("Alpha", name.Text);
                    Assert.False(name.DuplicateInputName);
                }
            }
            finally
            {
                DesignProgram.DesignSession.End(main, domain);
                AccessConfiguration.User = user;
                if (copied) File.Delete(beside);
            }
        }

        private static PanelUI.DetectSameTextBox NameBox(Form dialog)
        {
            return dialog.Controls.Find("PnlProject", true).OfType<PnlLogicProject>().Single().TxtProjectName;
        }
    }
}
