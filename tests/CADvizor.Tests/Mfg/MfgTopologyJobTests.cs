using System.Linq;
using System.Reflection;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Gui.MFG.Topology;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgTopologyJobTests
    {
        public MfgTopologyJobTests(ServerStandIn servers) { }

        // The segment-length dialog answered with the given length (OK) or cancelled (null).
        static void Length(int? length)
        {
            ServerStandIn.WhenShown<FrmSegment>(f =>
            {
                T Get<T>(string n) => (T)typeof(FrmSegment).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                if (length == null) { Get<DevExpress.XtraEditors.SimpleButton>("btnCancel").PerformClick(); return; }
                Get<DevExpress.XtraEditors.SpinEdit>("seLength").Value = length.Value;
                Get<DevExpress.XtraEditors.SimpleButton>("btnOk").PerformClick();
            });
        }

        // Build the harness topology: the segment button (S) sets the node-with-segment tool;
        // two clicks draw a bundle segment between two new nodes, with the length typed into its
        // dialog, which the save button stores in the drawing's entities. A segment whose length
        // dialog is cancelled is not made.
        [Fact]
        public void SegmentDrawnWithTwoClicksIsStoredWithItsLength()
        {
            using (var mfg = new MfgDiagram("Harness topology"))
            {
                mfg.Click("bar_btn_segment");
                mfg.Mouse("Down", 100, 100);
                mfg.Mouse("Move", 300, 100);
                Length(250);
                mfg.Mouse("Down", 300, 100);
                mfg.Click("bar_btn_save");

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, mfg.Design.CDocument.EntityMgr.Id);
                Assert.Equal(new[] { 250.0 }, stored.Convert<WhtBundle>().Select(b => b.Length));

                int figures = mfg.Cad.FigureContainer.TotalFigures;
                mfg.Mouse("Move", 300, 250);
                Length(null);
                mfg.Mouse("Down", 300, 250);
                Assert.Equal(figures, mfg.Cad.FigureContainer.TotalFigures);
                Assert.Single(mfg.Design.CDocument.EntityMgr.Convert<WhtBundle>());
            }
        }

        // Build the harness topology (redraw segment lengths): a segment drawn not to scale
        // (fake segment) keeps the dragged length on the sheet, its entered length in the model; the
        // lengthen button moves its end node so the segment is drawn at the entered length, kept
        // after a save and a reopen. A second press finds the segment at its length and moves nothing.
        [Fact]
        public void LengthenRedrawsASegmentAtItsEnteredLength()
        {
            using (var mfg = new MfgDiagram("Harness topology lengthen"))
            {
                mfg.Click("bar_btn_fakeSegment");
                mfg.Mouse("Down", 100, 100);
                mfg.Mouse("Move", 300, 100);
                Length(40);
                mfg.Mouse("Down", 300, 100);
                double Drawn() { var n = MfgLayoutJobTests.Nodes(mfg); return System.Math.Sqrt(System.Math.Pow(n[1].CenterX - n[0].CenterX, 2) + System.Math.Pow(n[1].CenterY - n[0].CenterY, 2)); }
                Assert.NotEqual(40, Drawn(), 1);

                mfg.Click("bar_btn_Lengthen");
                Assert.Equal(40, Drawn(), 1);
                var redrawn = MfgLayoutJobTests.Nodes(mfg).Select(c => (c.CenterX, c.CenterY)).ToArray();
                mfg.Click("bar_btn_Lengthen");
                Assert.Equal(redrawn, MfgLayoutJobTests.Nodes(mfg).Select(c => (c.CenterX, c.CenterY)));
                MfgLayoutJobTests.SaveAndReopen(mfg);
                Assert.Equal(redrawn, MfgLayoutJobTests.Nodes(mfg).Select(c => (c.CenterX, c.CenterY)));
                Assert.Equal(new[] { 40.0 }, mfg.Design.CDocument.EntityMgr.Convert<WhtBundle>().Select(b => b.Length));
            }
        }
    }
}
