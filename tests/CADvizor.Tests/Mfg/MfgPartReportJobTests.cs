using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgPartReportJobTests
    {
        public MfgPartReportJobTests(ServerStandIn servers) { }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // A part number typed into the drawing's ECD table and stored with its design update, as the ECD tests do.
        internal static void EcdPartNumber(MfgDiagram mfg, string partNumber)
        {
            mfg.Click("bar_btn_ECD");
            var ecd = Application.OpenForms.OfType<CircuitDesignPresentor.Gui.MFG.Component.FrmECDTable>().Last();
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(ecd, "gridView_partlist");
            typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("EditCell", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { 0, view.Columns["P/NO"], partNumber });
            Field<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").PerformClick();
            ecd.Close();
        }

        // Produce the part-number reports as a batch: the part-number report button asks for
        // the part numbers (one stored through the ECD table) and a folder, then writes for each part
        // its material BOM, wire BOM and sub list there (the drawing outputs unticked; a dash in the
        // part number becomes "_" in the file names). OK with no
        // folder chosen is refused with a message and the dialog stays open.
        [Fact]
        public void PartNumberReportsAreWrittenToTheChosenFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                using (var mfg = new MfgDiagram("Harness part reports"))
                {
                    EcdPartNumber(mfg, "PN-100");

                    int asked = -1;
                    ServerStandIn.WhenShown<FrmPartNumberReport>(f =>
                    {
                        var ok = f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<DevExpress.XtraEditors.SimpleButton>()).Single(b => b.Text == "OK");
                        int before = mfg.Answered;
                        ok.PerformClick();
                        for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
                        asked = mfg.Answered - before;
                        f.ce_partdrawing_dwg.Checked = f.ce_partdrawing_pdf.Checked = false;
                        Field<DevExpress.XtraEditors.ButtonEdit>(f, "be_path").Text = dir;
                        ok.PerformClick();
                    });
                    var thrown = Record.Exception(() => mfg.Click("bar_btn_MFGPartNumberReport"));
                    Assert.Equal(1, asked);
                    Assert.Equal(new[] { "Material_PN_100.xlsx", "Sublist_PN_100.xlsx", "Wire_PN_100.xlsx" },
                        Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
                    // The folder is opened last with Windows' explorer.exe, which this machine lacks.
                    Assert.True(thrown == null || thrown is System.ComponentModel.Win32Exception, thrown?.ToString());
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
