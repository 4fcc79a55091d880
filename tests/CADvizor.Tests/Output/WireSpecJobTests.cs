using System.IO;
using System.Linq;
using System.Reflection;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using LocalizationPackage;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Output
{
    [Collection(ServerStandIn.Collection)]
    public class WireSpecJobTests
    {
        public WireSpecJobTests(ServerStandIn servers) { }

        // J-70 Upload a wire specification: the project panel's upload item refuses while the
        // project is in use (its diagram open here).
        [Fact]
        public void WireSpecIsUploadedFromTheProjectPanel()
        {
            using (var open = new OpenDiagram("WireSpec J70"))
            {
                var panel = (PnlLogicProjectMain)open.App.Guis.ProjectPanel;
                var upload = (DevExpress.XtraBars.BarItem)typeof(PnlLogicProjectMain)
                    .GetField("bar_btn_uploadwirespec", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                // The window enables the panel's items from the user's rights (OpenDiagram's edit rights).
                panel.InitButtonsEnable(open.App.AuthMgr);
                open.PressNode(open.App.Project.Id, DevExpress.XtraTreeList.HitInfoType.Cell, "Down", "Up");
                var notice = LibraryTool.WhenNoticed();
                upload.PerformClick();
                Assert.Equal(open.App.Localizer.GetCaption(MenuStrings.ExistUsers), notice());
            }
        }
    }
}
