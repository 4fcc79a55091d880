using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Gui.Print;
using Xunit;

namespace CADvizor.Tests.Output
{
    [Collection(ServerStandIn.Collection)]
    public class PrintJobTests
    {
        public PrintJobTests(ServerStandIn servers) { }

        /// <summary>A diagram with one line drawn from the ribbon, saved and closed as the
        /// project output jobs want it (no diagram of the project open).</summary>
        internal static OpenDiagram DrawnAndClosed(string project)
        {
            var open = new OpenDiagram(project);
            open.Click("bar_btn_add_line");
            open.Mouse("Down", 100, 100);
            open.Mouse("Move", 300, 100);
            open.Mouse("Down", 300, 100);
            open.Click("bar_btn_save");
            // The user's next click is in the project panel, which takes the focus from the canvas.
            var tree = (Control)open.App.ProjectTree;
            tree.Focus();
            Assert.True(tree.Focused || tree.ContainsFocus, "focus");
            var tabs = open.App.Guis.TabView;
            tabs.Controller.Close(tabs.Documents.Single());
            Assert.Empty(open.App.LiveDesigns);
            return open;
        }

        /// <summary>A bar item of a panel, by its designer name.</summary>
        internal static DevExpress.XtraBars.BarItem Item(object owner, string name) =>
            (DevExpress.XtraBars.BarItem)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(owner);

        /// <summary>Runs answer on the shown form of that class name (a class the test can't name).</summary>
        internal static void WhenShown(string type, System.Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type);
                if (form == null) return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        // Export a project as PDF: the project panel's PDF item asks for the file in its save
        // dialog and writes one page per diagram; read back with PDFsharp. Cancelling the dialog
        // writes nothing.
        [Fact]
        public void ProjectPdfHasAPagePerDiagram()
        {
            string pdf = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".pdf");
            // The writer looks up the font files in the fonts folder, which Windows always has (Mono: ~/.fonts).
            System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts));
            using (var open = DrawnAndClosed("Pdf pages"))
            {
                var panel = open.App.Guis.ProjectPanel;
                WhenShown("HostForm", f => f.CancelButton.PerformClick());
                Item(panel, "bar_btn_export_pdf").PerformClick();
                Assert.False(System.IO.File.Exists(pdf));

                WhenShown("HostForm", f =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = pdf;
                    ((Button)f.AcceptButton).PerformClick();
                });
                Item(panel, "bar_btn_export_color_pdf").PerformClick();
            }
            try
            {
                using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    Assert.Equal(1, doc.PageCount);
            }
            finally
            {
                System.IO.File.Delete(pdf);
            }
        }
    }
}
