using System.Linq;
using System.Reflection;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Foundation;
using Xunit;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class ViewJobTests
    {
        public ViewJobTests(ServerStandIn servers) { }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // Answers the option dialog of the options panel with a name and OK.
        private static void AddOption(PanelUI.ProjectMgr.PnlOption panel, string name)
        {
            ServerStandIn.WhenShown<PanelUI.ProjectMgr.FrmOpt>(f =>
            {
                Field<DevExpress.XtraEditors.TextEdit>(f, "teOption").Text = name;
                Field<DevExpress.XtraEditors.TextEdit>(f, "teDesc").Text = "variant " + name;
                Field<DevExpress.XtraEditors.SimpleButton>(f, "btnOk").PerformClick();
            });
            panel.BarBtnAddOption.PerformClick();
        }

        // Maintain project options: the nav-bar options panel's refresh button picks the open
        // project, its add button stores an option in the project's option manager (the one the
        // project's creation made) once the project's diagram is closed.
        [Fact]
        public void OptionIsAddedToTheProjectList()
        {
            using (var open = new OpenDiagram("View options"))
            {
                var panel = open.App.Guis.OptionPanel;
                panel.BarBtnRefresh.PerformClick();
                Assert.Equal(open.App.Project.Id, panel.CurrentProjectId);
                // Options are not changed while a diagram of the project is open.
                open.CloseDiagram();
                AddOption(panel, "OPT1");

                var options = open.App.Project.OptionMgrFromDB.Convert<Option>();
                Assert.Equal(new[] { "OPT1" }, options.Select(o => o.Id));
                Assert.Equal("variant OPT1", options.Single().Description);
            }
        }
    }
}
