using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;
using GenericPluginLoader = CircuitDesignPresentor.Gui.Report.PlugIn.GenericPluginLoader<CircuitDesignPackage.Misc.IPlugIn>;
using Xunit;

namespace CADvizor.Tests.Reports
{
    // A design with three nets as the drawing tools store them: a schematic connection (type NET)
    // on an entity connection that names its net entity. N1 (harness H1) joins pin A of device F1
    // and pin 1 of device LAMP, N2 (harness H2) pin 2 of LAMP, N3 (harness H2) nothing. A pin's
    // entity connection has its device's as parent. A wire in the same design is no net.
    internal sealed class SmallNetDesign
    {
        public readonly DesignDB Design = new DesignDB { Id = "d1", Name = "MAIN-A", SchematicConnMgrId = "scm", EntityConnMgrId = "ecm", EntityMgrId = "em" };
        private readonly EntityManager _schm = new EntityManager(), _conn = new EntityManager(), _ent = new EntityManager();

        public SmallNetDesign(string wireHarness = "H1")
        {
            Device("f1", "F1", "a", "A");
            Device("lamp", "LAMP", "l1", "1", "l2", "2");
            Net("n1", "N1", "H1", "a", "l1");
            Net("n2", "N2", "H2", "l2");
            Net("n3", "N3", "H2");
            _schm.Add(new SchmConn("w1", "ec-w1") { Type = SchmConn.WIRE });
            _conn.Add(new EntityConn("e-w1") { Id = "ec-w1" });
            _ent.Add(new WireEntity { Id = "e-w1", Name = "W1", HarnessCode = wireHarness });
        }

        // A net whose entity connection names an entity the design doesn't hold.
        public void AddBrokenNet(string id)
        {
            _schm.Add(new SchmConn(id, "ec-" + id) { Type = SchmConn.NET });
            _conn.Add(new EntityConn("e-" + id) { Id = "ec-" + id });
        }

        // The report document as ReportFindHelper.GetReportDocument hands it to a plug-in: the
        // design and its three managers read, harness names mapped, the objects arranged (Do).
        public ReportDocument Document(params ReportType[] reports)
        {
            var doc = new ReportDocument(null, "p1", "BL1", new List<string> { Design.Id }, reports.ToList());
            doc.DesignMap.Add(Design.Id, Design);
            doc.ModelMap.Add("scm", _schm);
            doc.ModelMap.Add("ecm", _conn);
            doc.ModelMap.Add("em", _ent);
            doc.SharedEntyMgr = new EntityManager();
            doc.HncMap.Add("H1", "MAIN");
            doc.Do();
            return doc;
        }

        private void Device(string id, string name, params string[] pins)
        {
            _conn.Add(new EntityConn("e-" + id) { Id = "ec-" + id });
            _ent.Add(new DeviceEntity { Id = "e-" + id, Name = name });
            for (int i = 0; i < pins.Length; i += 2)
            {
                _conn.Add(new EntityConn("e-" + pins[i]) { Id = "ec-" + pins[i], ParentId = "ec-" + id });
                _ent.Add(new PinEntity { Id = "e-" + pins[i], Name = pins[i + 1] });
            }
        }

        private void Net(string id, string name, string harness, params string[] pins)
        {
            _schm.Add(new SchmConn(id, "ec-" + id) { Type = SchmConn.NET });
            var conn = new EntityConn("e-" + id) { Id = "ec-" + id };
            foreach (var pin in pins) conn.AddMatchId("ec-" + pin);
            _conn.Add(conn);
            _ent.Add(new NetEntity { Id = "e-" + id, Name = name, HarnessCode = harness });
        }
    }

    // The reports read their captions from menu_languages beside the program; the shipped English
    // captions are installed as the program's localizer.
    internal static class EnglishCaptions
    {
        static EnglishCaptions()
        {
            var loc = new Localization.MenuLocalizer();
            loc.Load(Path.Combine(Path.GetDirectoryName(typeof(EnglishCaptions).Assembly.Location), "menu_languages", "en.csv"));
            typeof(Localization.LocalizerUtil).GetField("_ml", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, loc);
        }

        public static void Install() { }
    }

    // The design program's report plug-ins, loaded from the Plugins folder beside it, and
    // the standard plug-in's net list run on a small design.
    public class ReportPlugInJobTests
    {
        public ReportPlugInJobTests() => EnglishCaptions.Install();

        // ReportPlugin.LoadPlugins looks in Plugins beside CircuitDesignMain.exe; the build copies
        // the plug-ins there.
        private static readonly string PluginsDir = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(ReportPlugInJobTests).Assembly.Location),
            "..", "..", "..", "..", "projects", "CircuitDesignMain", "bin", "Debug", "Plugins"));

        [Fact]
        public void TheLoaderFindsTheThreeReportPlugInsInThePluginsFolder()
        {
            var names = GenericPluginLoader.LoadPlugins(PluginsDir).Select(p => p.Name).OrderBy(n => n).ToList();

            Assert.Equal(new[] { "DRARIREL", "IXBELOR", "Standard" }, names);
        }

        [Fact]
        public void ANativeDllBesideAPlugInIsSkippedAndThePlugInStillLoads()
        {
            var dir = Path.Combine(Path.GetTempPath(), "plugins-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.Copy(Path.Combine(PluginsDir, "PlugInStandardReport.Execute.dll"), Path.Combine(dir, "PlugInStandardReport.Execute.dll"));
                File.WriteAllBytes(Path.Combine(dir, "native.dll"), new byte[] { 0x4D, 0x5A, 0, 0 });

                Assert.Equal(new[] { "Standard" }, GenericPluginLoader.LoadPlugins(dir).Select(p => p.Name));
            }
            finally { Directory.Delete(dir, true); }
        }

        // The standard plug-in's net list, taken from its DLL in the Plugins folder as the loader
        // loads it and run as the progress form runs a report.
        [Fact]
        public void StandardNetListShowsOneRowPerNetPinGroupedByMappedHarness()
        {
            var asm = Assembly.Load(AssemblyName.GetAssemblyName(Path.Combine(PluginsDir, "PlugInStandardReport.Execute.dll")));
            var doc = new SmallNetDesign().Document(ReportType.NetList);
            var report = (AboveReport)System.Activator.CreateInstance(asm.GetType("PlugInStandardReport.Execute.ReportNetList", true), doc);

            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            Assert.Equal(string.Empty, report.Do(worker, new DoWorkEventArgs(null)));

            using (var panel = report.Create())
            {
                var grids = All(panel).OfType<DevExpress.XtraGrid.GridControl>().Where(g => g.Name.StartsWith("m_Gc")).ToList();
                Assert.Equal(new[] { "m_GcH2", "m_GcMAIN" }, grids.Select(g => g.Name));

                var main = ((IEnumerable<NetData>)grids[1].DataSource).ToList();
                Assert.Equal(new[] { "N1/F1/A", "N1/LAMP/1" }, main.Select(r => r.NET + "/" + r.PARENT + "/" + r.PIN));
                Assert.All(main, r => Assert.Equal("MAIN-A", r.DESIGN));

                var h2 = ((IEnumerable<NetData>)grids[0].DataSource).ToList();
                Assert.Equal(new[] { "N2/LAMP/2", "N3//" }, h2.Select(r => r.NET + "/" + r.PARENT + "/" + r.PIN));
            }
            Assert.False(report.ErrResult.ExistError);
        }

        // The standard plug-in's wire list puts a wire listed under "H1, H2" once under each
        // harness and under no blank harness.
        [Fact]
        public void StandardWireListPutsAWireUnderEachOfItsHarnessCodes()
        {
            var asm = Assembly.Load(AssemblyName.GetAssemblyName(Path.Combine(PluginsDir, "PlugInStandardReport.Execute.dll")));
            var doc = new SmallNetDesign("H1, H2").Document(ReportType.WireList);
            var report = (AboveReport)System.Activator.CreateInstance(asm.GetType("PlugInStandardReport.Execute.ReportWireList", true), doc);

            Assert.Equal(string.Empty, report.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));
            Assert.Equal(new[] { "H2", "MAIN" }, report.WireListMap.Keys.OrderBy(k => k));
        }

        // A net that lost its entity is no row: the document records the broken link under the
        // design (the error window lists it) and the net list leaves it out.
        [Fact]
        public void ANetWithoutItsEntityIsReportedAndLeftOutOfTheNetList()
        {
            var design = new SmallNetDesign();
            design.AddBrokenNet("n4");
            var doc = design.Document(ReportType.NetList);

            var err = Assert.Single(doc.ErrMap["d1"]);
            Assert.Equal("n4", err.SchmId);
            Assert.Equal("e-n4", err.EntId);
            Assert.Equal("MAIN-A", err.DesignName);
            Assert.Equal(new[] { "n1", "n2", "n3" }, doc.NetSchmMap.Keys.OrderBy(k => k));
        }

        // The IXBELOR symbol drawing lays its plugs out in rows keyed page.row (1.1, 1.2, ...).
        // On a computer whose decimal separator is a comma every row is still placed on page 1.
        [Fact]
        public void IxbelorSymbolDrawingPlacesEveryRowWithACommaDecimalSeparator()
        {
            var asm = Assembly.Load(AssemblyName.GetAssemblyName(Path.Combine(PluginsDir, "PlugInIXBELORReport.dll")));
            var report = (AboveReport)System.Activator.CreateInstance(asm.GetType("PlugInIXBELORReport.Execute.SymbolDrawing", true),
                new SmallNetDesign().Document(ReportType.SymbolDrawing), null);
            report._bw = new BackgroundWorker { WorkerReportsProgress = true };

            // Three rows of one plug each, keyed as the layout counts them: 1.1, then 0.1 more.
            var rows = new SortedList<double, List<PlugCollection>>();
            double key = 1.1;
            for (int i = 0; i < 3; i++, key += 0.1)
                rows.Add(key, new List<PlugCollection> { new PlugCollection(70, 90, 70, 90,
                    new SymbolDrawingConnInfo { ConnectorName = "C" + i, OverFlowWireMap = new Dictionary<string, List<global::ZenbeNex.IFigure>>() }) });

            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var placed = (Dictionary<string, Dictionary<int, List<PlugPlacementInfo>>>)report.GetType()
                    .GetMethod("SetPlugPlacementInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(report, new object[] { new Dictionary<string, SortedList<double, List<PlugCollection>>> { { "MAIN", rows } } });

                var page = Assert.Single(placed["MAIN"]);
                Assert.Equal(1, page.Key);
                Assert.Equal(new[] { "C0", "C1", "C2" }, page.Value.Select(p => p.Pi.ConnectorName));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }
}
