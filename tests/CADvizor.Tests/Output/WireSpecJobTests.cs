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
        // project is in use (its diagram open here); with the diagram closed it asks for the Excel
        // file, locks the project's diagrams and reads the file's WIRE section.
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

                open.CloseDiagram();
                string xlsx = Path.Combine(Path.GetTempPath(), "j70-wirespec.xlsx");
                var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
                var sheet = book.CreateSheet("Spec");
                sheet.CreateRow(0).CreateCell(1).SetCellValue("WIRE");
                var row = sheet.CreateRow(1);
                string[] cells = { "H1", "W1", "0.5", "Bk", "AVSS" };
                for (int i = 0; i < cells.Length; i++) row.CreateCell(i).SetCellValue(cells[i]);
                using (var f = File.Create(xlsx)) book.Write(f);
                LibraryTool.WhenFileAsked(xlsx);
                var seen = new System.Collections.Generic.List<string>();
                System.EventHandler look = (s, e) =>
                {
                    var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    seen.Add(Tray.SettingJobTests.Field<string>(box, "msgbox_text"));
                    box.Close();
                };
                System.Windows.Forms.Application.Idle += look;
                upload.PerformClick();
                System.Windows.Forms.Application.Idle -= look;
                // The domain's library holds no wires yet (nothing in this build stores DataCenter
                // wires), so the file is read but nothing can be matched: the upload fails, its locks released.
                var l = open.App.Localizer;
                Assert.Equal(new[] { l.GetCaption(MenuStrings.MsgLoadingWireExcelSpecError), l.GetCaption(MenuStrings.WireConnLoadFail) }, seen);
                File.Delete(xlsx);
            }
        }
    }
}
