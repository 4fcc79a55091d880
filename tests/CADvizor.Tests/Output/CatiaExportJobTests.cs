using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CADvizor.Tests.Tray;
using Catia = CATIA.StandIn;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.Report;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CADvizor.Tests.Output
{
    // The CATIA V5 exports of the report group, run against the CATIA stand-in (stubs/CATIA.StandIn):
    // a session started by the test, holding the harness product whose connectors carry the
    // diagram's connector names.
    [Collection(ServerStandIn.Collection)]
    public class CatiaExportJobTests
    {
        public CatiaExportJobTests(ServerStandIn servers) { }

        // A saved diagram with two connectors joined by a wire, put in "BuildList 1" with the
        // report window's build-list button; gives the connectors' names.
        private static string[] TwoConnectorsInABuildList(OpenDiagram open)
        {
            foreach (int x in new[] { 100, 400 })
            {
                open.Click("bar_btn_add_plug");
                open.Mouse("Down", x, 100);
                open.Mouse("Move", x + 100, 160);
                open.Mouse("Down", x + 100, 160);
            }
            // A connector's pins sit on its right side: the wire's clicks there give each a pin.
            open.Click("bar_btn_add_wire");
            foreach (int x in new[] { 200, 500 })
            {
                open.Mouse("Move", x, 130);
                open.Mouse("Down", x, 130);
            }
            // The names the user gives them in the properties (placing leaves them unnamed).
            var connectors = Named<ConnectorEntity>(open, MfgConstant.CT_PLUG, "J");
            Named<WireEntity>(open, MfgConstant.CT_WIRE, "W");
            open.Click("bar_btn_save");
            var panel = BuildListJobTests.ReportPanel(open);
            panel.btn_BuildList.PerformClick();
            panel.FindForm().Close();
            return connectors;
        }

        private static string[] Named<T>(OpenDiagram open, int type, string prefix) where T : EntityPack
        {
            var entities = Schematic.SchematicJobTests.Schms(open.Design, type).Select(s => FindQueries.EntityBySchmId<EntityPack>(open.Design, s.Id)).OfType<T>().ToList();
            for (int i = 0; i < entities.Count; i++) entities[i].Name = prefix + (i + 1);
            return entities.Select(e => e.Name).ToArray();
        }

        // The reduced report window the ribbon item opens: its build list and its Execute button.
        private static (PnlLogicReport, Button) ExportWindow(OpenDiagram open, string item)
        {
            open.Click(item);
            var panel = Application.OpenForms.OfType<FrmReportMain>().Last(f => f.Visible).Controls.Find("PnlLogicReport", true).OfType<PnlLogicReport>().Last();
            return (panel, (Button)panel.layoutControl1.Controls.Find("btn_runReportWithoutOption", true).Single());
        }

        // The harness product of the CATIA session: the connectors under their diagram names,
        // each with its reference designator and two cavities (CATIA's electrical parameters).
        private static Catia.Application HarnessInCatia(string[] connectors)
        {
            var catia = new Catia.Application();
            var harness = catia.Documents.Open(new Catia.ProductDocument("/catia/Harness.CATProduct", "Harness")).Product;
            foreach (string name in connectors)
            {
                var parameters = harness.Products.Add(new Catia.Product(name)).Parameters;
                parameters.Add("Harness\\" + name + "\\Elec_Ref_Des", "CID-" + name);
                foreach (int cavity in new[] { 1, 2 })
                    parameters.Add("Harness\\" + name + "\\ElectricalItem\\Cavity." + cavity + "\\Id Number", cavity.ToString());
            }
            return catia;
        }

        private static readonly XNamespace Ixf = "http://www.ixfstd.org/std/ns/core/1.0", Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        // Export the wire routing to CATIA V5 (XML): the ribbon's XML export item opens the
        // reduced report window; Execute with "BuildList 1" chosen (no rule check) writes the
        // harness exchange file: the connectors under the ids CATIA gives them, their pins, and
        // the wire linked to a pin of each. With no build list chosen it only warns.
        [Fact]
        public void WireRoutingIsWrittenAsHarnessXml()
        {
            string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            string[] connectors;
            using (var open = new OpenDiagram("Catia XML"))
            {
                connectors = TwoConnectorsInABuildList(open);
                var catia = HarnessInCatia(connectors);
                var (panel, execute) = ExportWindow(open, "bar_btn_XmlExport");
                try
                {
                    string noBuildList = open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.MSG199);
                    string noRuleCheck = open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.MSG168);
                    using (var answers = new Answers(xml, (noRuleCheck, DialogResult.No)))
                    {
                        execute.PerformClick();
                        Assert.Equal(new[] { noBuildList }, answers.Seen);
                        panel.Lsb_BuildList.SelectedIndex = 0;
                        execute.PerformClick();
                        // No failed connection to list: the save follows the rule-check question.
                        Assert.Equal(new[] { noBuildList, noRuleCheck, "Save Complete" }, answers.Seen);
                    }
                }
                finally
                {
                    catia.Quit();
                }
            }
            try
            {
                var objects = XDocument.Load(xml).Descendants(Ixf + "object").ToList();
                Func<string, IEnumerable<XElement>> typed = t => objects.Where(o => (string)o.Attribute(Xsi + "type") == "tns:" + t);
                Assert.Equal(connectors.Select(n => "CID-" + n).OrderBy(i => i), typed("Connector").Select(o => (string)o.Attribute("id")).OrderBy(i => i));
                var pins = typed("Pin").Select(o => (string)o.Attribute("id")).ToList();
                var ends = typed("WireLink").Select(o => o.Descendants().Last().Attribute("href").Value.TrimStart('#')).ToList();
                Assert.Single(typed("Wire"));
                Assert.Equal(2, ends.Count);
                Assert.All(ends, end => Assert.Contains(end, pins));
            }
            finally
            {
                File.Delete(xml);
            }
        }

        // The routed harness in the CATIA session: the connectors placed at the ends of a route
        // part whose ElecRouteBody holds the route's two points and its length (100 mm).
        private static Catia.Application RoutedHarnessInCatia(string[] connectors)
        {
            var catia = new Catia.Application();
            var route = catia.Documents.Add(new Catia.PartDocument("/catia/Route.CATPart", "Route"));
            var body = route.Part.HybridBodies.Add(new Catia.HybridBody { Name = "ElecRouteBody.1" });
            body.HybridShapes.Add(new Catia.Point("Point.1", 0, 0, 0));
            body.HybridShapes.Add(new Catia.Point("Point.2", 100, 0, 0));
            route.Part.Parameters.Add("Route\\ElecRouteBody.1\\Flexible Curve.1\\Length.3", "100mm");
            var harness = new Catia.ProductDocument("/catia/Harness.CATProduct", "Harness").Product;
            harness.Products.Add(Catia.Product.InstanceOf("Route.1", route.Product));
            for (int i = 0; i < connectors.Length; i++)
            {
                var part = catia.Documents.Add(new Catia.PartDocument("/catia/" + connectors[i] + ".CATPart", connectors[i]));
                harness.Products.Add(Catia.Product.InstanceOf(connectors[i], part.Product)).Position.SetComponents(1, 0, 0, 0, 1, 0, 0, 0, 1, 100 * i, 0, 0);
            }
            catia.Documents.Open((Catia.ProductDocument)harness.Parent);
            return catia;
        }

        // Export CATIA body-routing data (JSON): the ribbon's CATIA data item opens the
        // reduced report window; Execute with "BuildList 1" chosen (no rule check) reads the routed
        // harness from the running CATIA and writes one JSON file per assembly: the route as a
        // segment, the connectors at its ends. With no CATIA running it warns and writes nothing.
        [Fact]
        public void BodyRoutingIsWrittenAsJson()
        {
            string json = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            string written = Path.Combine(Path.GetDirectoryName(json), Path.GetFileNameWithoutExtension(json) + "_Harness.json");
            string[] connectors;
            using (var open = new OpenDiagram("Catia JSON"))
            {
                connectors = TwoConnectorsInABuildList(open);
                string noRuleCheck = open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.QRunDesignRuleCheckBeforeCreateReport);
                using (var answers = new Answers(json, (noRuleCheck, DialogResult.No)))
                {
                    var (panel, execute) = ExportWindow(open, "bar_btn_CATIADataInput");
                    panel.Lsb_BuildList.SelectedIndex = 0;
                    execute.PerformClick();
                    Assert.Contains("CATIA is not running.", answers.Seen.Last());
                    Assert.False(File.Exists(written));

                    var catia = RoutedHarnessInCatia(connectors);
                    try
                    {
                        (panel, execute) = ExportWindow(open, "bar_btn_CATIADataInput");
                        panel.Lsb_BuildList.SelectedIndex = 0;
                        execute.PerformClick();
                        Assert.Equal("Save Complete", answers.Seen.Last());
                    }
                    finally
                    {
                        catia.Quit();
                    }
                }
            }
            try
            {
                var content = JObject.Parse(File.ReadAllText(written));
                var segment = (JObject)Assert.Single(content["SegmentList"]);
                Assert.Equal(100.0, (double)segment["length"]);
                Assert.EndsWith("Point.1", (string)segment["fromNodeId"]);
                Assert.EndsWith("Point.2", (string)segment["toNodeId"]);
                // Each connector is given the route node at its place (J1 at the start, J2 at the end).
                Assert.Equal(new[] { connectors[0] + "=" + segment["fromNodeId"], connectors[1] + "=" + segment["toNodeId"] },
                    content["ConnectorList"].Select(c => c["connectorName"] + "=" + c["nodeId"]));
            }
            finally
            {
                File.Delete(written);
            }
        }

        // Answers what the job asks while it lives, as a user does: each message box with the
        // answer for the first text it contains (else OK), a save dialog with the path; Seen holds
        // the texts shown.
        private sealed class Answers : IDisposable
        {
            public readonly List<string> Seen = new List<string>();
            private readonly EventHandler _look;

            public Answers(string path, params (string, DialogResult)[] answers)
            {
                _look = (s, e) =>
                {
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            string text = SettingJobTests.Field<string>(f, "msgbox_text");
                            Seen.Add(text);
                            f.DialogResult = answers.Where(a => text.Contains(a.Item1)).Select(a => a.Item2).DefaultIfEmpty(DialogResult.OK).First();
                        }
                        else if (f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                        {
                            SettingJobTests.Field<ComboBox>(SettingJobTests.Field<FileDialog>(f, "owner"), "fileNameComboBox").Text = path;
                            f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                        }
                };
                Application.Idle += _look;
            }

            public void Dispose() => Application.Idle -= _look;
        }
    }
}
