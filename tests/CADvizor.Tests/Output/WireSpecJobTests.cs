/*
 * Creates a library wire in the library tool, then draws and names one wire in a new diagram. It
 * then drives the project panel's upload item twice: first with the diagram open, expecting the
 * in-use notice, and then after closing it with a one-row Excel sheet, expecting the success
 * message. Finally the diagram's stored entity manager is read from the logic database to check
 * that the wire took the sheet's harness code and color and the library wire's id. The library id
 * is captured first because that last check compares against it.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using AccessConfigService;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Output
{
    [Collection(ServerStandIn.Collection)]
    public class WireSpecJobTests
    {
        public WireSpecJobTests(ServerStandIn servers) { }

        // Upload a wire specification: the project panel's upload item refuses while the
        // project is in use (its diagram open here); with the diagram closed it asks for the Excel
        // file, locks the project's diagrams and reads the file's WIRE section, matching each spec
        // to the library's wire (made in the library tool) and storing it on the diagram's wire.
        [Fact]
        public void WireSpecIsUploadedFromTheProjectPanel()
        {
            string libId;
            using (var tool = new LibraryTool())
            {
                tool.Tile("tile_btn_Wire");
                // The wire dialog opened by New is filled in by this callback, field by field, and
                // then saved.
                ServerStandIn.WhenShown<DevExpress.XtraBars.Docking2010.Views.WindowsUI.FlyoutDialog>(d =>
                {
                    foreach (var (field, text) in new[] { ("MaterialEdit", "AVSS"), ("CSAEdit", "0.5"), ("ColorEdit", "Bk"), ("WeightEdit", "1"), ("ODEdit", "1.2"), ("AllowableCurrentEdit", "5") })
                        d.Controls.Find(field, true).Single().Text = text;
                    ((DevExpress.XtraEditors.SimpleButton)d.Controls.Find("Btn_Save", true).Single()).PerformClick();
                });
                tool.Command("New");
                // The saved wire is found by its material; its id is the one the uploaded spec
                // must end up pointing at.
                libId = NetObjGetter.FindDocuments<NetDataPkg.NewLibData.Wire>(tool.Db, CollectionNames.Wire, null).Values.First(w => w.Material == "AVSS").Id;
            }
            using (var open = new OpenDiagram("WireSpec upload"))
            {
                Schematic.SchematicJobTests.TwoDevices(open);
                open.Click("bar_btn_add_wire");
                // Moving to and pressing at x 200 and then x 400, on the row y 130, gives the wire
                // its two ends.
                foreach (int x in new[] { 200, 400 }) { open.Mouse("Move", x, 130); open.Mouse("Down", x, 130); }
                // The name the user gives the wire in its properties (drawing leaves it unnamed).
                open.Design.CDocument.EntityMgr.Entities.Values.OfType<WireEntity>().Single().Name = "W1";
                open.Click("bar_btn_save");
                // The entity manager id is taken while the diagram is still open, because the
                // stored document is read by this id after closing.
                var mgrId = open.Design.CDocument.FromDB.EntityMgrId;
                var panel = open.App.Guis.ProjectPanel;
                // The upload item is a non-public field of the panel, so it is read through
                // reflection.
                var upload = (DevExpress.XtraBars.BarItem)typeof(PnlLogicProjectMain)
                    .GetField("bar_btn_uploadwirespec", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                // The window enables the panel's items from the user's rights (OpenDiagram's edit rights).
                panel.InitButtonsEnable(open.App.AuthMgr);
                // Pressing down and up on the project's cell in the tree selects it before the
                // upload.
                open.PressNode(open.App.Project.Id, DevExpress.XtraTreeList.HitInfoType.Cell, "Down", "Up");
                var notice = LibraryTool.WhenNoticed();
                upload.PerformClick();
                // With the diagram open, the upload stops at the ExistUsers notice.
                Assert.Equal(open.App.Localizer.GetCaption(MenuStrings.ExistUsers), notice());

                open.CloseDiagram();
                string xlsx = Path.Combine(Path.GetTempPath(), "j70-wirespec.xlsx");
                var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
                var sheet = book.CreateSheet("Spec");
                // The WIRE marker sits in the second column of the first row, and the spec row
                // follows under it. W1 names the diagram wire; 0.5, Bk and AVSS repeat the library
                // wire's values.
                sheet.CreateRow(0).CreateCell(1).SetCellValue("WIRE");
                var row = sheet.CreateRow(1);
                string[] cells = { "H1", "W1", "0.5", "Bk", "AVSS" };
                for (int i = 0; i < cells.Length; i++) row.CreateCell(i).SetCellValue(cells[i]);
                using (var f = File.Create(xlsx)) book.Write(f);
                LibraryTool.WhenFileAsked(xlsx);
                var seen = new System.Collections.Generic.List<string>();
                // Message boxes shown during the upload are caught on Application.Idle: their text
                // is recorded and the box is closed so that the click can return. Any extra or
                // error message would therefore show up in seen.
                System.EventHandler look = (s, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    seen.Add(Tray.SettingJobTests.Field<string>(box, "msgbox_text"));
                    box.Close();
                };
                System.Windows.Forms.Application.Idle += look;
                upload.PerformClick();
                // The handler is removed right after the click so that it cannot close message
                // boxes in later tests.
                System.Windows.Forms.Application.Idle -= look;
                File.Delete(xlsx);
                Assert.Equal(new[] { open.App.Localizer.GetCaption(MenuStrings.WireConnLoadSucc) }, seen);
                // The diagram lives in the logic module's database of the current domain, not in
                // the library tool's database.
                string logicDb = DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Logic.ToString());
                var wire = NetObjGetter.FindDocument<EntityManager>(logicDb, CollectionNames.EntityManager, mgrId).Entities.Values.OfType<WireEntity>().Single();
                Assert.Equal(("H1", "Bk", libId), (wire.HarnessCode, wire.Color, wire.LibraryId));
            }
        }
    }
}
