using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CADVizorMain;
using CADvizor.Tests.Network;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Gui.CostReal_UI;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;
using Timer = System.Windows.Forms.Timer;

namespace CADvizor.Tests.Tray
{
    // Real cost: the estimation panel of the tray's Cost window, on a cost report stored for
    // a design made through the harness panels, with the purchase info records of the SAP stand-in.
    [Collection(ServerStandIn.Collection)]
    public class RealCostJobTests
    {
        // The purchased material of the quotation: the housing at its confirmed SAP price (1200 per
        // 100, twice), the tape at its fixed price (10.76, three times), the rest at 97% of the
        // quoted 50; against the approved 280. The first scenario lowers the quoted 10000 by 2% in
        // the first plan year's 56167 units (천원). Purchase prices ask for the quotations first.
        [Fact]
        public void RealCostReportTakesPurchasePricesAndThePlan()
        {
            string sap = Path.GetTempFileName();
            File.WriteAllText(sap, "{ \"ZMMF_SEND_INFORECORD\": { \"ET_DATA\": [ { \"MATNR\": \"T-1\", \"NETPR\": \"1200\", \"WAERS\": \"KRW\", \"PEINH\": \"100\", \"MENGE\": \"500\", \"KOSRT\": \"확정단가\" } ] } }");
            string old = Environment.GetEnvironmentVariable("CADVIZOR_SAP_DATA");
            Environment.SetEnvironmentVariable("CADVIZOR_SAP_DATA", sap);
            try
            {
                HarnessStore.InWindow(ModuleNames.Cost, window =>
                {
                    Design design = HarnessStore.MakeDesign(window, "P-114");
                    StoreQuotation(design);
                    ((SimpleButton)window.Controls.Find("btnRealcost", true).Single()).PerformClick();
                    var panel = Application.OpenForms.OfType<RealCostEmptyForm>().Single(f => f.Visible && f.Text == "Real Cost").Controls.OfType<RealCostMainPanel>().Single();
                    Func<string, SimpleButton> button = name => Field<SimpleButton>(panel, "simpleButton" + name);
                    for (int i = 0; i < 100 && (panel.SAP_function == null || panel.SAP_function.GetTable("ET_DATA").RowCount == 0); i++) Thread.Sleep(100);
                    Thread.Sleep(200);

                    var refused = Noticed();
                    button("부품구매가").PerformClick();
                    Assert.Equal("고객원가 Data를 먼저 실행해주세요.", refused());

                    Answer<SelectProjectPanel>(p => p.tl_Project.FocusedNode = p.tl_Project.FindNodeByFieldValue("ID", design.ParentProjectId));
                    button("프로젝트").PerformClick();
                    Answer<SelectCustomerCostPanel>(p => p.gridView1.SetRowCellValue(0, "선택", true));
                    button("고객원가").PerformClick();
                    Answer<TotalMatrialCostSettingPanel>(p => { });
                    button("부품구매가").PerformClick();
                    Answer<InputOutSourcingCost>(p => { });
                    button("외주가공비").PerformClick();
                    Answer<InputOutSourcingMaterialCost>(p => { });
                    button("외주물류비").PerformClick();
                    Answer<DirectLaborCostPanel>(p => { });
                    button("직접노무비").PerformClick();
                    Answer<Input4MDataPanel>(p => { });
                    button("4M정보").PerformClick();
                    Answer<InputPlanPanel>(p => { for (int r = 0; r < p.gridView1.RowCount; r++) p.gridView1.SetRowCellValue(r, "1안", 2.0); });
                    button("Ok").PerformClick();

                    var result = Application.OpenForms.OfType<RealCostEmptyForm>().Single(f => f.Visible && f.Text == "Real Cost Estimation Report").Controls.OfType<RealCostResultPanel>().Single();
                    RealMaterialReport material = Field<Report_Matrial>(result, "Report_Matrial").m_matCostReportList.Single();
                    Assert.Equal(("P-114", "280", "104.78"), (material.PNO, material.인정재료비, material.구매재료비));
                    DataTable income = ((Report_Income)Field<List<UserControl>>(result, "Report_ImcomeList")[0]).m_dt;
                    Assert.Equal(("매출액", 550436.6), (income.Rows[0]["항목"], (double)income.Rows[0][1]));
                });
            }
            finally
            {
                // The panel and the report stay open after the window closes.
                foreach (Form form in Application.OpenForms.OfType<RealCostEmptyForm>().ToList()) form.Close();
                Environment.SetEnvironmentVariable("CADVIZOR_SAP_DATA", old);
                File.Delete(sap);
                File.Delete(sap + ".calls");
            }
        }

        /// <summary>Stores, in the option BOM store the window connected, the base plant profile
        /// and a cost report of the design: part number P-114 (variant STD) quoted at 10000, its
        /// materials (housing M1 of company code T-1, a tape, M3) and their quoted prices.</summary>
        private static void StoreQuotation(Design design)
        {
            var store = HarnessAppSettings.OptionBomDB;
            store.Create(new CostFactoryProfile { PlantName = "경주" });
            var key = new CostReportDbKeyData { DesignID = design.Id, Name = "Quotation", strRev = "R1", strWireCost = "W1" };
            store.Create(key);
            var materials = new DataTable();
            foreach (string c in "MATCHCODE 순위1 순위2 순위3 품명1 품명2 규격 단위 적출국 FOB단가 통화 적용환율 LDC율 관세율 관세 단가 STD소요량 STD금액".Split(' '))
                materials.Columns.Add(c).DefaultValue = "";
            foreach (string[] m in new[] { new[] { "M1", "100", "2", "200" }, new[] { "TAPE(PVC)", "10", "3", "30" }, new[] { "M3", "50", "1", "50" } })
            {
                DataRow row = materials.NewRow();
                row["MATCHCODE"] = m[0]; row["단가"] = m[1]; row["STD소요량"] = m[2]; row["STD금액"] = m[3];
                materials.Rows.Add(row);
            }
            var parts = new DataTable();
            foreach (string c in new[] { "P/NO", "P/NAME", "STD", "ASS'Y" }) parts.Columns.Add(c);
            parts.Rows.Add("P-114", "Harness", "1", "10000");
            var housings = new List<HsgOptionBomItem> { new HsgOptionBomItem { VenCode = "M1", TalrimexCode = "T-1" } };
            store.Create(new CostReportDbValueData(key.Id)
            {
                PnCost = CostHelper.GetByteArrByDataTable(parts),
                MatCost = CostHelper.GetByteArrByDataTable(materials),
                HsgBom = CostHelper.CompressString(JsonConvert.SerializeObject(housings, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects })),
            });
        }

        /// <summary>Does what the user does in the next input dialog holding the panel, then
        /// presses its OK.</summary>
        private static void Answer<T>(Action<T> fill) where T : Control
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.Controls.OfType<T>().Any());
                if (dialog == null) return;
                timer.Dispose();
                fill(dialog.Controls.OfType<T>().Single());
                ((SimpleButton)dialog.Controls.Find("simpleButtonOk", true).First()).PerformClick();
            };
            timer.Start();
        }

        /// <summary>Closes the panel's next message box; the function returned gives its message.</summary>
        private static Func<string> Noticed()
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<MessBox>().FirstOrDefault(f => f.Visible);
                if (box == null) return;
                timer.Dispose();
                text = box.Message;
                box.Close();
            };
            timer.Start();
            return () => text;
        }
    }
}
