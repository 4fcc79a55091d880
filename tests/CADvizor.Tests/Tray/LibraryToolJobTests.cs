using System.Linq;
using AccessConfigService;
using CADVizorLibrary;
using CADVizorLibrary.Gui.Form;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    // J-99, the older library tool (CADVizorLibraryApp, 003_; nothing in the tree starts it, so the
    // test opens its main window after kim's login): a wire made in the wire tab with the ribbon's
    // New, typed into and saved is stored in the domain's library.
    [Collection(ServerStandIn.Collection)]
    public class LibraryToolJobTests
    {
        [Fact]
        public void NewWireIsStoredInTheLibrary()
        {
            string domain = AccessConfiguration.Domain;
            Assert.Equal(NetDataAccess.Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            try
            {
                using (var app = new CADVizorLibraryApp())
                {
                    app.Show();
                    Field<BarButtonItem>(app, "btn_wire").PerformClick();
                    Field<BarButtonItem>(app, "btn_new").PerformClick();
                    var wires = Field<GridView>(Field<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>(app, "MaintabbedView").ActiveDocument.Control, "WireMainGridView");
                    wires.FocusedRowHandle = wires.RowCount - 1;
                    wires.SetFocusedRowCellValue("BaseNumber", "W-0.5-RD");
                    wires.SetFocusedRowCellValue("Name", "AVSS 0.5");

                    ServerStandIn.WhenShown<RevisionManagerForm>(f =>
                    {
                        Field<MemoEdit>(f, "memoBox").Text = "first wire";
                        Field<SimpleButton>(f, "btnOk").PerformClick();
                    });
                    var saved = WhenNoticed();
                    Field<BarButtonItem>(app, "bar_btn_save").PerformClick();
                    Assert.NotNull(saved());
                }
                var db = DatabaseNames.GetName("acme", CommPackage.Apps.LibraryTool.ToString());
                var wire = NetObjGetter.FindDocuments<DWire>(db, CollectionNames.DWire).Values.Single(w => w.BaseNumber == "W-0.5-RD");
                Assert.Equal("AVSS 0.5", wire.Name);
            }
            finally
            {
                AccessConfiguration.Domain = domain;
            }
        }
    }
}
