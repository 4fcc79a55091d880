/*
 * Creates a terminal through the category-based part library tool and reads it back, with its
 * revision, from the tool's database.
 */
using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using NetDataPkg;
using NetDataPkg.NewLibData;
using Xunit;

namespace CADvizor.Tests.Tray
{
    /// <summary>
    /// Shares the server collection with the other tray tests, so xUnit does not run them at the
    /// same time.
    /// </summary>
    [Collection(ServerStandIn.Collection)]
    public class PartLibraryJobTests
    {
        // Edit the part library by category: on the Terminal tab, New asks for the terminal
        // (OK stays off while the part number is empty); the terminal is stored in the domain's
        // library with its first revision.
        [Fact]
        public void NewTerminalIsStoredWithItsRevision()
        {
            string db;
            using (var tool = new LibraryTool())
            {
                // The database name is kept so it can be read after the tool is disposed.
                db = tool.Db;
                tool.Tile("tile_btn_Terminal");
                bool refusedEmpty = false;
                ServerStandIn.WhenShown<FlyoutDialog>(d =>
                {
                    // Every field but the part number is filled first, so the state of OK can be
                    // read with only that one empty.
                    foreach (var (field, text) in new[] { ("InternalNumberEdit", "T-100"), ("CSAminEdit", "0.5"), ("CSAmaxEdit", "2.5"), ("StripEdit", "3.5"), ("WeightEdit", "0.2") })
                        d.Controls.Find(field, true).Single().Text = text;
                    var ok = (SimpleButton)d.Controls.Find("Btn_Save", true).Single();
                    refusedEmpty = !ok.Enabled;
                    d.Controls.Find("PartNumberEdit", true).Single().Text = "TRM-100";
                    ok.PerformClick();
                });
                // New raises the flyout, which the handler above fills and confirms.
                tool.Command("New");
                Assert.True(refusedEmpty);
            }
            var terminal = NetObjGetter.FindDocuments<Terminal>(db, CollectionNames.Terminal, null).Values.Single(t => t.PartNumber == "TRM-100");
            // CSAmaxEdit feeds the upper end of the cross-section range; the strip and the
            // internal number are stored as typed.
            Assert.Equal(("T-100", 2.5, 3.5), (terminal.InternalNumber, terminal.CrossSectionAreaRange.Maximum, terminal.Strip));
            // The terminal's RevisionId must point at a stored Revision document.
            Assert.NotNull(NetObjGetter.FindDocument<NetDataPkg.NewLibData.Revision>(db, CollectionNames.Revision, terminal.RevisionId));
        }
    }
}
