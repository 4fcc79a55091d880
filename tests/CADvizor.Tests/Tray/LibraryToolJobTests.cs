/*
 * Drives the older library tool in-process: most tests log kim in, save
 * AccessConfiguration.Domain, open CADVizorLibraryApp and press its ribbon buttons through private
 * fields and handlers reached by name. Each dialog the tool opens (file picker, save confirmation,
 * revision memo) gets its answer armed before the click that opens it, and a WhenNoticed function
 * is read after the click to confirm a notice appeared. Results are checked by reading documents
 * back from the library tool's database, named by DatabaseNames.GetName. The finally blocks
 * restore the domain and any culture they changed, and delete any temp files they made.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
    // The older library tool (CADVizorLibraryApp, 003_; nothing in the tree starts it, so the
    // tests open its main window after kim's login): a wire made in the wire tab with the ribbon's
    // New, typed into and saved is stored in the domain's library; the favourites list takes it
    // when it is marked, and a double-click on the favourite finds it in the wire tab.
    [Collection(ServerStandIn.Collection)]
    public class LibraryToolJobTests
    {
        // A library XML file uploaded with the ribbon's XML button (picked in the open
        // dialog) puts its wire, with its colour and cross-section, into the domain's library.
        [Fact]
        public void UploadedXmlWireIsStored()
        {
            // A random name under the temp folder keeps runs from colliding; the finally block
            // deletes the file whatever happens.
            string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // The wire part, the wire and the spec share ids, so the upload must join all three to
            // get the part number, colour, cross-section and diameter that the later assertion
            // expects.
            File.WriteAllText(xml, "<library><wirepart libraryobject_id=\"x-w1\" partnumber=\"AVS 0.85\" outsidediameter=\"1.5\"/>" +
                "<librarywire librarywire_id=\"x-w1\" librarywirespec_id=\"s085\" wirecolor=\"-/GN\"/><librarywirespec librarywirespec_id=\"s085\" csa=\"0.85\"/></library>");
            // The domain is captured before login so the finally block can restore it for later
            // tests in the collection.
            string domain = AccessConfiguration.Domain;
            Assert.Equal(NetDataAccess.Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            try
            {
                using (var app = new CADVizorLibraryApp())
                {
                    app.Show();
                    // The file answer and the notice watcher are both set up before the XML button
                    // is clicked; the watcher's function is only read after the click has
                    // returned.
                    Library.LibraryTool.WhenFileAsked(xml);
                    var uploaded = WhenNoticed();
                    Field<BarButtonItem>(app, "btn_xmlUploader").PerformClick();
                    // A null here means no notice came from the upload.
                    Assert.NotNull(uploaded());
                }
                var db = DatabaseNames.GetName("acme", CommPackage.Apps.LibraryTool.ToString());
                var wire = NetObjGetter.FindDocument<DWire>(db, CollectionNames.DWire, "x-w1");
                // The stored colour is expected as "GN" alone, not the file's full "-/GN" value.
                Assert.Equal(("AVS 0.85", "GN", 0.85, 1.5), (wire.Description, wire.Color, wire.CrossSectionArea, wire.OutsideDiameter));
            }
            finally
            {
                AccessConfiguration.Domain = domain;
                File.Delete(xml);
            }
        }


        // On a machine whose culture writes a decimal comma: the file's dot decimals keep
        // their size.
        [Fact]
        public void UploadedXmlWireKeepsItsDecimalsUnderACommaCulture()
        {
            string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(xml, "<library><wirepart libraryobject_id=\"x-w2\" partnumber=\"AVS 0.5\" outsidediameter=\"1.2\"/>" +
                "<librarywire librarywire_id=\"x-w2\" librarywirespec_id=\"s05\" wirecolor=\"-/RD\"/><librarywirespec librarywirespec_id=\"s05\" csa=\"0.5\"/></library>");
            string domain = AccessConfiguration.Domain;
            // The thread's culture is captured outside try so the finally block can always put it
            // back.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Assert.Equal(NetDataAccess.Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            try
            {
                // de-DE writes decimals with a comma, so any parse of "0.5" or "1.2" that uses the
                // current culture would give a different number than the file holds.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                using (var app = new CADVizorLibraryApp())
                {
                    app.Show();
                    Library.LibraryTool.WhenFileAsked(xml);
                    var uploaded = WhenNoticed();
                    Field<BarButtonItem>(app, "btn_xmlUploader").PerformClick();
                    Assert.NotNull(uploaded());
                }
                var db = DatabaseNames.GetName("acme", CommPackage.Apps.LibraryTool.ToString());
                var wire = NetObjGetter.FindDocument<DWire>(db, CollectionNames.DWire, "x-w2");
                // Only the two decimal fields are checked, since they are the ones a culture-bound
                // parse would change.
                Assert.Equal((0.5, 1.2), (wire.CrossSectionArea, wire.OutsideDiameter));
            }
            finally
            {
                // The culture is restored first so a failure in later cleanup cannot leave it
                // switched for other tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                AccessConfiguration.Domain = domain;
                File.Delete(xml);
            }
        }

        // A colour code added in the code manager (ribbon's Codes) and saved is stored
        // where the library's colour list is read.
        [Fact]
        public void NewColourCodeIsStored()
        {
            string domain = AccessConfiguration.Domain;
            Assert.Equal(NetDataAccess.Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            try
            {
                using (var app = new CADVizorLibraryApp())
                {
                    app.Show();
                    Func<string> saved = null;
                    // The code manager is handled inside this callback because it only appears
                    // once btn_codes is clicked further down.
                    ServerStandIn.WhenShown<CodeManagerForm>(f =>
                    {
                        // The private New handler is called by name, with a null sender and null
                        // event args.
                        Invoke(f, "ColorMgr_New_Click", null, null);
                        var colours = Field<GridView>(f, "ColorMgrGridView");
                        // The last row is focused because the test expects the new colour's row
                        // there; the cell writes below go to the focused row.
                        colours.FocusedRowHandle = colours.RowCount - 1;
                        colours.SetFocusedRowCellValue("Name", "Signal red");
                        colours.SetFocusedRowCellValue("Abbreviation", "RD");
                        colours.SetFocusedRowCellValue("Color", System.Drawing.Color.Red);
                        // The save confirmation handler and the notice watcher are armed before
                        // btn_save, so both are ready when the save runs.
                        ServerStandIn.WhenShown<SaveForm>(s => Field<SimpleButton>(s, "btnOk").PerformClick());
                        saved = WhenNoticed();
                        Field<BarButtonItem>(f, "btn_save").PerformClick();
                        // The code manager is closed once its save has run.
                        f.Close();
                    });
                    Field<BarButtonItem>(app, "btn_codes").PerformClick();
                    Assert.NotNull(saved());
                }
                // Single fails if the store holds none or more than one "RD" colour, so a
                // duplicate left by an earlier run would also fail the test.
                var red = NetObjGetter.GetColorCodeElements().Single(c => c.Abbreviation == "RD");
                // The colour is compared as its ARGB integer, the same form the stored element
                // holds.
                Assert.Equal(("Signal red", System.Drawing.Color.Red.ToArgb()), (red.Name, red.Argb));
            }
            finally
            {
                AccessConfiguration.Domain = domain;
            }
        }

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
                    // btn_wire opens the wire tab; the tab must be active before btn_new, or the
                    // grid found below would belong to another tab.
                    Field<BarButtonItem>(app, "btn_wire").PerformClick();
                    Field<BarButtonItem>(app, "btn_new").PerformClick();
                    // The wire grid is a field of the control inside the active tabbed document,
                    // not of the main form.
                    var wires = Field<GridView>(Field<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>(app, "MaintabbedView").ActiveDocument.Control, "WireMainGridView");
                    wires.FocusedRowHandle = wires.RowCount - 1;
                    wires.SetFocusedRowCellValue("BaseNumber", "W-0.5-RD");
                    wires.SetFocusedRowCellValue("Name", "AVSS 0.5");
                    wires.SetFocusedRowCellValue("Material", "AVSS-05");
                    // Marked as a favourite it joins the favourites list.
                    wires.SetFocusedRowCellValue("Favorite", true);

                    // The revision memo form is answered with a text and OK; the handler is set up
                    // before the save click that shows it.
                    ServerStandIn.WhenShown<RevisionManagerForm>(f =>
                    {
                        Field<MemoEdit>(f, "memoBox").Text = "first wire";
                        Field<SimpleButton>(f, "btnOk").PerformClick();
                    });
                    var saved = WhenNoticed();
                    Field<BarButtonItem>(app, "bar_btn_save").PerformClick();
                    Assert.NotNull(saved());

                    // A double-click on the favourite filters the wire tab down to it.
                    var favourites = Field<GridView>(app, "FavoriteMainGridView");
                    // Each favourite row is shown as its category and part number; the expected
                    // part number is the Material value typed above.
                    Assert.Equal(new[] { "Wire AVSS-05" }, Enumerable.Range(0, favourites.RowCount)
                        .Select(i => (CADVizorLibrary.Manager.LibFavoriteGrid)favourites.GetRow(i)).Select(f => f.Catergory + " " + f.PartNumber));
                    favourites.FocusedRowHandle = 0;
                    // The double-click handler is called directly, with the favourites grid as
                    // sender and the focused row 0 as its target.
                    Invoke(app, "FavoriteMainGridView_DoubleClick", favourites, EventArgs.Empty);
                    // The filter text shows the wire tab was narrowed to the favourite's part
                    // number.
                    Assert.Equal("AVSS-05", wires.FindFilterText);
                }
                var db = DatabaseNames.GetName("acme", CommPackage.Apps.LibraryTool.ToString());
                // The wire is found by BaseNumber because its id is assigned on save and not known
                // to the test.
                var wire = NetObjGetter.FindDocuments<DWire>(db, CollectionNames.DWire).Values.Single(w => w.BaseNumber == "W-0.5-RD");
                Assert.Equal(("AVSS 0.5", true), (wire.Name, wire.Favorite));
            }
            finally
            {
                AccessConfiguration.Domain = domain;
            }
        }

        // The attachment form (the wire tab's attachment add): a second file picked with its
        // file button that cannot be read leaves the path box on the file that OK gives back.
        [Fact]
        public void AttachmentFormShowsTheFileItReturnsAfterAFailedRead()
        {
            // GetTempFileName creates both files, empty, so each path exists when it is picked.
            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            try
            {
                using (var form = new AttachmentManagerForm())
                {
                    form.Show();
                    Library.LibraryTool.WhenFileAsked(first);
                    // The first pick succeeds and sets the attachment's path.
                    Field<SimpleButton>(form, "btn_file").PerformClick();
                    // Opening the second file with FileShare.None inside this using block keeps it
                    // locked during the second pick, so the form cannot read it.
                    using (File.Open(second, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        Library.LibraryTool.WhenFileAsked(second);
                        var told = WhenNoticed();
                        Field<SimpleButton>(form, "btn_file").PerformClick();
                        // The notice shows the failed read was reported to the user.
                        Assert.NotNull(told());
                    }
                    // After the failed read the attachment still carries the first path, and the
                    // text box below must show that same path.
                    Assert.Equal(first, form._attInfo.Path);
                    Assert.Equal(form._attInfo.Path, Field<TextEdit>(form, "txt_imagePath").Text);
                }
            }
            finally
            {
                // Both temp files are deleted; the lock on the second has been released by the end
                // of its using block.
                File.Delete(first);
                File.Delete(second);
            }
        }
    }
}
