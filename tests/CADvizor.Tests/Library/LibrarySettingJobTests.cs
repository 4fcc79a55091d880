using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;
using NetDataPkg.NewLibData;
using NewLibrary.Form;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Library
{
    [Collection(ServerStandIn.Collection)]
    public class LibrarySettingJobTests
    {
        // Set the library's manufacturers, colours and server connection: the library
        // tool's setting label opens the manufacturer list; a manufacturer added there and saved
        // is stored in the domain's library. The login label asks for the password again to
        // reconnect; closing that dialog leaves the session as it was.
        [Fact]
        public void ManufacturerAddedInTheSettingsIsStored()
        {
            string db;
            using (var tool = new LibraryTool())
            {
                db = tool.Db;
                ServerStandIn.WhenShown<CircuitDesignMain.frmLogin>(f => f.Close());
                Click(tool.Window, "label_login");
                Assert.Equal(("kim", "acme"), (AccessConfiguration.User, AccessConfiguration.Domain));

                Click(tool.Window, "label_setting");
                var setting = Application.OpenForms.OfType<FrmColorMfrSetting>().Single();
                var view = (GridView)setting.Controls.OfType<GridControl>().Single().MainView;
                view.AddNewRow();
                view.SetFocusedRowCellValue("Name", "Acme Terminals");
                var saved = LibraryTool.WhenNoticed();
                LibraryTool.All(setting).OfType<SimpleButton>().Single(b => b.Text == "Save").PerformClick();
                Assert.Equal("Saved.", saved());
                setting.Close();
            }
            var stored = NetObjGetter.FindDocuments<Manufacturer>(db, CollectionNames.Manufacturer, null).Values.Single(m => m.Name == "Acme Terminals");
            Assert.False(string.IsNullOrEmpty(stored.Id));
        }

        /// <summary>A click on the window's label, as a user clicks it.</summary>
        private static void Click(Form window, string label) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(window, label), new object[] { EventArgs.Empty });
    }
}
