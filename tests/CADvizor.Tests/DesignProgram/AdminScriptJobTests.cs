/*
 * The test runs the real application against the servers shared by the ServerStandIn collection.
 * It logs in, opens the symbol module through SymbolJobTests, creates and saves one symbol
 * diagram, then types export commands into the Script tab's console. Private form fields and click
 * handlers are reached by name through reflection. The finally block deletes the symbol tree
 * document only if this test created it, then ends the session, disposes the symbol helper and
 * removes the export file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CADvizor.Tests.Symbol;
using CircuitDesignPresentor.Network;
using CommPackage;
using Gui.Editor;
using NetDataPkg;
using PythonScriptSupport;
using Xunit;

namespace CADvizor.Tests.DesignProgram
{
    /// <summary>
    /// Tests in one xUnit collection share a single ServerStandIn fixture and never run in parallel
    /// with each other.
    /// </summary>
    [Collection(ServerStandIn.Collection)]
    public class AdminScriptJobTests
    {
        private readonly SymbolJobTests _symbols;

        public AdminScriptJobTests(ServerStandIn servers) { _symbols = new SymbolJobTests(servers); }

        /// <summary>
        /// Field reads a private instance field by exact name; a missing field leaves GetField null
        /// and the read then throws.
        /// </summary>
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Administrative data uploads and fixes: typed in the Script tab's console, which hands
        // the application core to scripts as _app, the symbol library export writes the stored
        // symbol into the file its save dialog is given; with the dialog cancelled it writes none.
        [Fact]
        public void ConsoleScriptExportsTheSymbolLibrary()
        {
            // The domain is read before logging in and passed to DesignSession.End afterwards.
            string domain = AccessConfiguration.Domain;
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".jcpf");
            Form main = null;
            bool newTree = false;
            try
            {
                main = DesignSession.LogInAndOpen();
                // newTree is set true when the symbol tree was created here, and cleanup removes
                // that tree only in that case.
                PackageEditor package = SymbolJobTests.SymbolModule(main, "Export admin", out newTree);
                // The handler is registered before the new-diagram click below opens the form. It
                // names the symbol "Admin-Face" and confirms the form.
                ServerStandIn.WhenShown<ProjectSystem.UI.FrmSymbolDesign>(f =>
                {
                    Field<DevExpress.XtraEditors.TextEdit>(f, "te_name").Text = "Admin-Face";
                    Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok").PerformClick();
                });
                // The private click handler is invoked directly with a null sender and null event
                // arguments.
                typeof(PackageEditor).GetMethod("barBtn_newDiagram_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(package, new object[] { null, null });
                Field<DevExpress.XtraBars.BarButtonItem>(package, "bar_btn_save").PerformClick();
                var console = (TextBox)Field<PythonService>(package, "_python").Control;
                // With null the save dialog is answered as cancelled, so the export prints False
                // and writes no file.
                LibraryTool.WhenFileAsked(null);
                ((IConsoleTextBox)console).EnterCommand("print(_app.ExportSymbolLibrary())");
                Assert.Contains("False", console.Text);
                Assert.False(File.Exists(file));

                LibraryTool.WhenFileAsked(file);
                ((IConsoleTextBox)console).EnterCommand("print(_app.ExportSymbolLibrary())");
                // The console text keeps the earlier "False" output, so this check depends on the
                // second command adding "True".
                Assert.Contains("True", console.Text);
                var library = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(file));
                Assert.Equal(new[] { "Admin-Face" }, library["Diagrams"].Select(d => (string)d["Document"]["Name"]));
                // The Cvt node stored under the diagram's document id must have level 2.
                Assert.Equal(2, (int)library["Cvt"]["Nodes"][(string)library["Diagrams"][0]["Document"]["Id"]]["Level"]);
            }
            finally
            {
                if (newTree)
                {
                    // The cleanup message deletes the "SymbolTree" document from the symbol editor
                    // database's tree-structure collection and sends it at once.
                    var nm = new NetDataAccess.NetMessage(AccessConfiguration.User);
                    NetObjAdder.AddDeleteDoc(nm, DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.CVTreeStructure, "SymbolTree");
                    new MessageSender(nm).Send(true);
                }
                DesignSession.End(main, domain);
                _symbols.Dispose();
                File.Delete(file);
            }
        }
    }
}
