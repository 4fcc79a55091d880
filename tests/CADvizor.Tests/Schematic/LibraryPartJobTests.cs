using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.PropertyM;
using DevExpress.XtraEditors;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class LibraryPartJobTests
    {
        public LibraryPartJobTests(ServerStandIn servers) { }

        // J-41 Edit object properties, additional properties and sub-parts: the property panel
        // (Ctrl+Shift+Y) shows the selected device; its name changed there is stored with Enter.
        // An empty name is not saved.
        [Fact]
        public void DeviceNameIsEditedInThePropertyPanel()
        {
            using (var open = new OpenDiagram("Library J41"))
            {
                open.Click("bar_btn_add_device");
                foreach (var (what, x, y) in new[] { ("Down", 100, 100), ("Move", 200, 160), ("Down", 200, 160), ("Move", 100, 130), ("Down", 100, 130), ("Up", 100, 130) })
                    open.Mouse(what, x, y);
                var device = Schms(open.Design, MfgConstant.CT_D).Single();
                open.Key(Keys.Control | Keys.Shift | Keys.Y);
                var tab = open.App.Guis.MainPropertyFrm;
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(tab._logic, "gv_info");
                int name = grid.LocateByValue("Key", "Name");
                var save = Field<DevExpress.XtraTab.XtraTabControl>(tab, "mainTabControl").CustomHeaderButtons[1];
                grid.SetRowCellValue(name, "Value", "");
                Enter(tab);
                Assert.False(save.Enabled);
                grid.SetRowCellValue(name, "Value", "D-41");
                Assert.True(save.Enabled);
                Enter(tab);

                open.SaveAndReopen();
                Assert.Equal("D-41", FindQueries.EntityBySchmId<EntityPack>(open.Design, device.Id).Name);
            }
        }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // Enter pressed in the property panel, as its window receives it.
        private static void Enter(Control panel)
        {
            var msg = new Message();
            panel.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { msg, Keys.Return });
        }
    }
}
