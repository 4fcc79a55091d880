using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Bom;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Tool;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.WiringSystem
{
    // BOMs: which wires and parts a part number takes is decided by its options
    // (PartList.Pass on each item's option expression: + or, * and, - not, STD always), and
    // the bundle diameter written for each segment groups twisted pairs and shield cores
    // (BOMHelper.GetSegDiameter).
    public class BomRuleTests
    {
        private static PartList PartNumber(params (string option, bool on)[] options)
        {
            var pn = new PartList { PartNumber = "P-1" };
            var map = new Dictionary<string, bool>();
            foreach (var o in options) map.Add(o.option, o.on);
            pn.OptionFair.Add(map);
            return pn;
        }

        [Fact]
        public void APartNumberTakesTheItemsItsOptionsPass()
        {
            // A single option and an empty expression: the supply BOM job test
            // (Tray/ManHourBomJobTests).
            var pn = PartNumber(("LHD", true), ("RHD", false), ("AT", true), ("MT", false));

            Assert.True(pn.Pass("LHD*AT"));
            Assert.False(pn.Pass("LHD*MT"));
            Assert.True(pn.Pass("RHD+AT"));
            Assert.False(pn.Pass("RHD+MT"));
            Assert.True(pn.Pass("(RHD+LHD)*AT"));
            Assert.True(pn.Pass("-MT"));
            Assert.True(pn.Pass("LHD*-MT"));
            Assert.False(pn.Pass("LHD*-AT"));

            // Standard items go into every part number; an option the part number doesn't know
            // counts as off.
            Assert.True(pn.Pass("STD"));
            Assert.False(pn.Pass("STD", false));
            Assert.False(pn.Pass("SUNROOF"));
            Assert.True(pn.Pass("SUNROOF+AT"));

            // A part number without options takes only the items that need none.
            var bare = new PartList { PartNumber = "P-0" };
            Assert.False(bare.Pass("LHD"));
            Assert.True(bare.Pass("STD"));
        }

        [Fact]
        public void AnOptionWhoseNameStartsAnotherOptionLeavesTheLongerNameAlone()
        {
            // AT is on and ATX off: ATX must not be read as AT followed by stray letters.
            var pn = PartNumber(("AT", true), ("ATX", false));

            Assert.False(pn.Pass("ATX"));
            Assert.True(pn.Pass("AT*-ATX"));
        }

        [Fact]
        public void MergingOptionRulesTellsApartRulesOverMoreThanTenOptions()
        {
            // The HSG BOM merges items whose option rules are the same (PartList.Pass2). With
            // eleven and more options, (K+A)*L and (L+A)*K differ (K off, L and A on).
            var pl = new PartList();
            const string common = "A*B*C*D*E*F*G*H*I*J*";

            Assert.True(pl.Pass2(common + "(K+A)*L", common + "L*(A+K)"));
            Assert.False(pl.Pass2(common + "(K+A)*L", common + "(L+A)*K"));
        }

        [Fact]
        public void ReducingAnOptionRuleLeavesLongerOptionNamesAlone()
        {
            // ATX*AT+ATX*-AT is just ATX: ATX must not be read as AT followed by a stray X.
            var pl = new PartList();

            Assert.Equal("ATX", pl.OptionReducer(true, "ATX*AT+ATX*-AT", 8));
        }

        private static WireList Wire(double dia, string type = "", string pair = "")
        {
            return new WireList { OutsideDiaMeter = dia, Wiretype = type, PairId = pair };
        }

        [Fact]
        public void BundleDiameterCountsPairsOnceAndNeverUndercutsTheTwoThickestWires()
        {
            // Fewer than three wires lie side by side; a joint adds 2 mm.
            Assert.Equal(3.6, BOMHelper.GetSegDiameter(new List<WireList> { Wire(1.6), Wire(2.0) }, false), 6);
            Assert.Equal(5.6, BOMHelper.GetSegDiameter(new List<WireList> { Wire(1.6), Wire(2.0) }, true), 6);

            // Three or more: root of the summed squares times the spread factor (1.25 for three).
            Assert.Equal(Math.Sqrt(12) * 1.25, BOMHelper.GetSegDiameter(new List<WireList> { Wire(2.0), Wire(2.0), Wire(2.0) }, false), 6);
            // ... but at least the two thickest side by side (5 + 4 against 8.03 from the root).
            Assert.Equal(9.0, BOMHelper.GetSegDiameter(new List<WireList> { Wire(0.5), Wire(5.0), Wire(4.0) }, false), 6);
            // A joint adds 8.5 under the root (four wires: 1.3) and 2 to the floor.
            var four = new List<WireList> { Wire(2.0), Wire(2.0), Wire(2.0), Wire(2.0) };
            Assert.Equal(Math.Sqrt(16 + 8.5) * 1.3, BOMHelper.GetSegDiameter(four, true), 6);
            Assert.Equal(6.0, BOMHelper.GetSegDiameter(new List<WireList> { Wire(2.0), Wire(2.0), Wire(2.0) }, true), 6);

            // A twisted pair is one round of 1.8 x its wire; two plain wires beside it (4 wires: 1.3).
            var twisted = new List<WireList> { Wire(1.5, "Twisted", "P1"), Wire(1.0), Wire(1.5, "Twisted", "P1"), Wire(1.0) };
            Assert.Equal(Math.Sqrt(Math.Pow(1.8 * 1.5, 2) + 2) * 1.3, BOMHelper.GetSegDiameter(twisted, false), 4);

            // Shield cores add nothing themselves: with them left, fewer than three wires remain.
            var shield = new List<WireList> { Wire(0.8, "ShieldCore", "S1"), Wire(2.0), Wire(0.8, "ShieldCore", "S1"), Wire(1.0) };
            Assert.Equal(3.0, BOMHelper.GetSegDiameter(shield, false), 6);
        }

        [Fact]
        public void EachUsageViewOpensAndExportsUnderItsOwnPartNumber()
        {
            // The usage view (cstView) of a part whose wire list holds a wire with no pair id, then
            // a second view for another part; the first one exports under its own part number.
            var dir = Path.Combine(Path.GetTempPath(), "cstView-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var sub = new MFGSubDataPool();
            sub.SubList.Add(new WireSubRecordDX { cir_no = "W1", w_name = "AVSS" });
            var wires = new List<WireList> { new WireList { WireName = "W1", PairId = null } };
            try
            {
                using (var first = new cstView("P-1", new MFGBomDataPool(), sub, null, null, wires))
                using (var second = new cstView("P-2", new MFGBomDataPool(), new MFGSubDataPool(), null, null, new List<WireList>()))
                {
                    first.ExportToExcel(dir + Path.DirectorySeparatorChar);
                    Assert.True(File.Exists(Path.Combine(dir, "P-1-SUB.xlsx")));
                    Assert.False(File.Exists(Path.Combine(dir, "P-2-SUB.xlsx")));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EachJointSymbolIsWrittenSevenWideWithItsCode()
        {
            // A tee (U+2533, code 42675) in the first of seven columns; a space is code 32.
            var sub = new WireSubRecordDX { j_sym1 = "\u2533" };
            var subs = new List<WireSubRecordDX> { sub };
            BOMHelper.CreateASC_G(ref subs);

            Assert.Equal("\u2533      ", sub.j_sym1);
            Assert.Equal("42675 " + string.Concat(System.Linq.Enumerable.Repeat("32 ", 48)), sub.asc_g);
        }

        [Fact]
        public void AMainCircuitWithoutUnionNodeGetsItsNameBack()
        {
            // M1 and M2 share split circuit C; M1 borrows "C" for the join, and no union node has
            // that name either.
            var map = new Dictionary<string, MainCircuitSplitInfo>();
            foreach (var name in new[] { "M1", "M2" })
            {
                var csi = new ChildSplitInfo(null);
                csi.CircuitUnionNodes.Add(new CircuitUnionNode("C", new ContactInfo(), new ContactInfo()));
                map.Add(name, new MainCircuitSplitInfo(name, CoreType.General));
                map[name].SplitInfos.Add(csi);
            }

            CircuitUnity.UniteGeneral(map, new Dictionary<string, CircuitUnionNode>(), null);

            Assert.Equal("M1", map["M1"].CircuitName);
            Assert.Equal("M2", map["M2"].CircuitName);
        }

        [Fact]
        public void AnEarthConnectorWithAWireWithoutDataIsSkipped()
        {
            // A and B both end on an earth connector with a shrink tube code; B has no wire data.
            var earth = new ConnectorAssignment { ShrinkTubeCode = "ES" };
            Func<ConnectorAssignment, ContactInfo> end = c => new ContactInfo { Connector = c };
            var a = new CircuitUnionNode("A", end(earth), end(new ConnectorAssignment())) { Data = Wire(1.6) };
            var b = new CircuitUnionNode("B", end(earth), end(new ConnectorAssignment()));

            WireSubListHelper.SetEarthAttachedShrinkLib(new Dictionary<string, CircuitUnionNode> { { "A", a }, { "B", b } });

            Assert.Equal("", a.L.ShrinkTubePartNumber);
        }

        [Fact]
        public void TheBomViewShowsCircuitQuantitiesWrittenWithADotUnderACommaCulture()
        {
            // The circuit BOM holds fixed quantities such as "120.00" next to ones the current
            // culture wrote; on a machine with a decimal comma both keep their size.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                using (var view = new FrmBomView())
                {
                    var cir = new List<CircuitBom>
                    {
                        new CircuitBom { PartNumber = "P-100", Circuit = "1#", Category = "ETC", InternalNumber = "A0119-201B0", QTY = "120.00", Unit = "MM" },
                        new CircuitBom { PartNumber = "P-100", Circuit = "1#", Category = "W_CODE", InternalNumber = "WAV00500B00", QTY = string.Format("{0,10:#.00}", 1000.5), Unit = "MM" }
                    };
                    view.Setting("P-100-01", null, null, null, null, null, cir);

                    var table = (DataTable)Field<DevExpress.XtraGrid.GridControl>(view, "m_GcCir").DataSource;
                    Assert.Equal(120.0, (double)table.Rows[0]["QTY"]);
                    Assert.Equal(1000.5, (double)table.Rows[1]["QTY"]);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CotTapingAddsToABundleOfThirtyOne()
        {
            // The bundle sizes come rounded up; from 31 on, COT adds 6.
            Assert.Equal(32.0, global::WiringSystem.Presentor.Helper.FBDHelper.GetAdjustmentLengthByMaterialName("COT", 30, true));
            Assert.Equal(37.0, global::WiringSystem.Presentor.Helper.FBDHelper.GetAdjustmentLengthByMaterialName("COT", 31, true));
        }

        [Fact]
        public void APartListReadFromOptionAndPartTablesTakesOptionsUpToTheLastColumn()
        {
            // The option table's header row names an option in every column after number and
            // description; the part table marks each for the part number (its "-01" cut off).
            var opt = new DataTable();
            var ptn = new DataTable();
            for (int c = 0; c < 4; c++) { opt.Columns.Add("C" + c); ptn.Columns.Add("C" + c); }
            opt.Rows.Add("", "", "LHD", "RHD");
            ptn.Rows.Add("P-100-01", "Door", "True", "False");

            var parts = DesignDataExcelInput.XlsReadPartNumberList(opt, ptn);

            var part = Assert.Single(parts);
            Assert.Equal("P-100", part.PartNumber);
            Assert.Equal(new Dictionary<string, bool> { { "LHD", true }, { "RHD", false } }, Assert.Single(part.OptionFair));
        }
    }
}
