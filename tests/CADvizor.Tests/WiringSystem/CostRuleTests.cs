using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SAP.Middleware.Connector;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using Xunit;

namespace CADvizor.Tests.WiringSystem
{
    // Cost reports: the material list of one part number rolled up from the option columns
    // it carries (CostHelper.GetMatListByPartnumber), the fixed prices of the materials not bought
    // through SAP, and the real purchase prices the cost report reads from SAP's info records
    // (ZMMF_SEND_INFORECORD, answered here from the stand-in's data file).
    public class CostRuleTests
    {
        private static readonly string[] MatColumns =
            { "MATCHCODE", "순위1", "순위2", "순위3", "품명1", "품명2", "규격", "단위", "적출국", "FOB단가", "통화", "적용환율", "LDC율", "관세율", "관세", "단가" };

        private static DataTable Table(params string[] columns)
        {
            var dt = new DataTable();
            foreach (var c in columns) dt.Columns.Add(c);
            return dt;
        }

        private static void AddMat(DataTable dt, string code, string qty1, string amount1, string qty2, string amount2)
        {
            var row = dt.NewRow();
            row["MATCHCODE"] = code;
            row["품명1"] = "H";
            row["OPT1소요량"] = qty1;
            row["OPT1금액"] = amount1;
            row["OPT2소요량"] = qty2;
            row["OPT2금액"] = amount2;
            dt.Rows.Add(row);
        }

        [Fact]
        public void APartNumbersMaterialsAddUpTheOptionsItCarries()
        {
            var mat = Table(MatColumns.Concat(new[] { "OPT1소요량", "OPT1금액", "OPT2소요량", "OPT2금액" }).ToArray());
            AddMat(mat, "M1", "2", "200", "5", "500");
            AddMat(mat, "M2", "", "", "3", "300");      // only in OPT2
            AddMat(mat, "M3", "x", "50", "", "");       // no usable quantity
            mat.Rows.Add(mat.NewRow());                 // a row without MATCHCODE

            var pn = Table("P/NO", "OPT1", "OPT2");
            pn.Rows.Add("", "1", "1");
            pn.Rows.Add("P-1", "1", "");
            pn.Rows.Add("P-2", "1", "1");

            var hsg = Table("VenCode", "TalrimexCode");
            hsg.Rows.Add("M1", "T-1");

            var p1 = CostHelper.GetMatListByPartnumber(mat, pn, hsg, "P-1");
            var m1 = Assert.Single(p1);
            Assert.Equal("M1", m1.MATCHCODE);
            Assert.Equal(2, m1.소요량);
            Assert.Equal(200, m1.금액);
            Assert.Equal("T-1", m1.YURACODE);

            var p2 = CostHelper.GetMatListByPartnumber(mat, pn, hsg, "P-2");
            Assert.Equal(new[] { "M1", "M2" }, p2.Select(m => m.MATCHCODE).ToArray());
            Assert.Equal(new[] { 7.0, 3.0 }, p2.Select(m => m.소요량).ToArray());
            Assert.Equal(new[] { 700.0, 300.0 }, p2.Select(m => m.금액).ToArray());
            Assert.Equal("", p2[1].YURACODE);

            Assert.Empty(CostHelper.GetMatListByPartnumber(mat, pn, hsg, "P-9"));
        }

        [Fact]
        public void MaterialsOutsideSapHaveTheirOwnPrices()
        {
            foreach (var code in new[] { "TAPE(PVC)", "TAPE(PE)", "고무밴드(대)", "cspad-10", "SPAD-5", "VSHEET-20" })
            {
                Assert.True(CostHelper.isOutMaterialForRealCost(code), code);
                Assert.NotEqual("", CostHelper.GetRealCostOutMaterial(code));
            }
            Assert.Equal("10.76", CostHelper.GetRealCostOutMaterial("TAPE(PVC)"));
            // Pads and sheets are priced by their size: 42.3 per 10 for CSPAD (CSPAD also holds
            // "SPAD", and is still priced as CSPAD), 24.4 for SPAD, 18.6 for VSHEET.
            Assert.Equal(42.3, double.Parse(CostHelper.GetRealCostOutMaterial("cspad-10")), 6);
            Assert.Equal(12.2, double.Parse(CostHelper.GetRealCostOutMaterial("SPAD-5")), 6);
            Assert.Equal(37.2, double.Parse(CostHelper.GetRealCostOutMaterial("VSHEET-20")), 6);

            Assert.False(CostHelper.isOutMaterialForRealCost("tape(pvc)"));
            Assert.Equal("", CostHelper.GetRealCostOutMaterial("M-100"));
        }

        [Fact]
        public void AShieldWireWithOnlyUnsizedWiresBeforeItTakesSizeZero()
        {
            // A shield wire (Qty 0) takes the size of the nearest earlier wire with a size; the
            // second wire of the list has only an unsized one before it.
            var panel = (CostReportPanel)FormatterServices.GetUninitializedObject(typeof(CostReportPanel));
            GC.SuppressFinalize(panel);
            var wires = new List<WireOptionBomItem>
            {
                new WireOptionBomItem { Qty = "0", Category = "WIRE" },
                new WireOptionBomItem { Qty = "0", Category = "WIRE_S" },
            };
            var size = typeof(CostReportPanel).GetMethod("GetShieldQty", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { wires, 1 });
            Assert.Equal(0.0, size);
        }

        [Fact]
        public void RealPurchasePricesAreTheReceiptWeightedAverageOfSapsFixedPrices()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var data = Path.Combine(dir, "SapRfcData.json");
            File.WriteAllText(data, @"{ ""ZMMF_SEND_INFORECORD"": { ""ET_DATA"": [
                { ""MATNR"": ""T-1"", ""NETPR"": ""1200"", ""WAERS"": ""KRW"", ""PEINH"": ""100"", ""MENGE"": ""500"",  ""KOSRT"": ""확정단가"",
                  ""LIFNR"": ""V1"", ""LIFNX"": ""Vendor"", ""MAKTX"": ""Terminal"", ""KMEIN"": ""EA"" },
                { ""MATNR"": ""T-1"", ""NETPR"": ""1300"", ""WAERS"": ""KRW"", ""PEINH"": ""100"", ""MENGE"": ""1500"", ""KOSRT"": ""확정단가"" },
                { ""MATNR"": ""T-1"", ""NETPR"": ""9999"", ""WAERS"": ""KRW"", ""PEINH"": ""1"",   ""MENGE"": ""9999"", ""KOSRT"": ""임시단가"" },
                { ""MATNR"": ""T-2"", ""NETPR"": ""2"",    ""WAERS"": ""USD"", ""PEINH"": ""1"",   ""MENGE"": ""0"",    ""KOSRT"": ""확정단가"" },
                { ""MATNR"": ""T-2"", ""NETPR"": ""4"",    ""WAERS"": ""USD"", ""PEINH"": ""1"",   ""MENGE"": ""0"",    ""KOSRT"": ""확정단가"" } ] } }");
            var old = Environment.GetEnvironmentVariable("CADVIZOR_SAP_DATA");
            Environment.SetEnvironmentVariable("CADVIZOR_SAP_DATA", data);
            try
            {
                // The report panel as the cost report holds it, with its exchange rates read.
                var panel = (CostReportPanel)FormatterServices.GetUninitializedObject(typeof(CostReportPanel));
                GC.SuppressFinalize(panel);
                typeof(CostReportPanel).GetField("USD", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, (double?)1300.0);
                Func<string, object[], object> call = (name, args) =>
                    typeof(CostReportPanel).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, args);

                // Nothing to ask for: no call.
                Assert.Null(call("GetRfcTable", new object[] { new List<string> { "", "-" } }));

                var table = (IRfcTable)call("GetRfcTable", new object[] { new List<string> { "T-1", "-", "T-2" } });
                var prices = (Dictionary<string, double>)call("GetRealMatCost_TEST", new object[] { table });
                // (12 * 500 + 13 * 1500) / 2000; T-2 was never received: the mean unit price in won.
                Assert.Equal(12.75, prices["T-1"]);
                Assert.Equal(3 * 1300.0, prices["T-2"]);

                // The info record table as the real-cost window shows it.
                var shown = CostHelper.GetDataTableFromRFCTable(table);
                Assert.Equal(new[] { "자재", "공급업체", "공급업체명", "자재내역", "단가구분", "단가", "통화", "가격단위", "구매단위", "입고수량" },
                    shown.Columns.Cast<DataColumn>().Take(10).Select(c => c.ColumnName).ToArray());
                Assert.Equal(5, shown.Rows.Count);
                Assert.Equal("T-1", shown.Rows[0]["자재"]);

                // What the program sent: the two material numbers of plant 1510.
                var sent = File.ReadAllText(data + ".calls");
                Assert.Contains("1510", sent);
                Assert.Contains("T-2", sent);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CADVIZOR_SAP_DATA", old);
                Directory.Delete(dir, true);
            }
        }
    }
}
