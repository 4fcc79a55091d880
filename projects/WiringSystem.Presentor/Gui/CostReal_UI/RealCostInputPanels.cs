// Written for this build from its callers because no file of the tree held them: the input panels the
// buttons of RealCostMainPanel and RealCostResultPanel open, each giving back what its caller reads
// after OK. Layout in code.
//   SelectCustomerCostPanel        the part numbers of the cost reports stored for the project (for the
//                                  project itself or one of its designs); the rows ticked in 선택 are
//                                  m_selectedDataList, each with the materials its quotation used
//                                  (CostHelper.GetMatListByPartnumber over the report's tables).
//   TotalMatrialCostSettingPanel   each material of the selection once, its quantities totalled, with a
//                                  purchase price (구매단가, editable): the confirmed SAP info-record
//                                  price (ET_DATA of the function the main panel called) weighted by the
//                                  quantity received, the fixed price of the materials not bought through
//                                  SAP, else 97% of the quoted price, as the cost report's real material
//                                  cost does.
//   InputOutSourcingCost           the outsourced processing cost (원 per unit) of each selected part.
//   InputOutSourcingMaterialCost   the outsourcing logistics of each selected part: per unit, per
//                                  container, and the share of a container one unit takes (%).
//   DirectLaborCostPanel           per plan year the people needed and the cost of one production
//                                  worker of the base plant (천원 a year), giving the direct labour cost.
//   Input4MDataPanel               the 4M change cost per plan year (천원) and the year the change
//                                  applies from.
//   InputPlanPanel                 the plan years with the cost improvement rate (%) of each scenario
//                                  (1안, 2안, 3안).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using SAP.Middleware.Connector;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    public class SelectCustomerCostPanel : RealCostGridPanel
    {
        private readonly DataTable m_table;
        private readonly Dictionary<string, CustomerCostData> m_data = new Dictionary<string, CustomerCostData>();
        // The material, part number cost and housing tables of the report each row comes from.
        private readonly Dictionary<string, DataTable[]> m_reportTables = new Dictionary<string, DataTable[]>();

        public List<CustomerCostData> m_selectedDataList =>
            m_table.Rows.Cast<DataRow>().Where(r => r["선택"] is bool b && b).Select(r => m_data[r["ID"].ToString()]).ToList();

        public Dictionary<string, List<PnMatData>> m_partnumberMatListMap
        {
            get
            {
                var map = new Dictionary<string, List<PnMatData>>();
                foreach (CustomerCostData data in m_selectedDataList)
                {
                    DataTable[] t = m_reportTables[data.ID];
                    map.Add(data.ID, CostHelper.GetMatListByPartnumber(t[0], t[1], t[2], data.PNO));
                }
                return map;
            }
        }

        public SelectCustomerCostPanel(string projectId)
        {
            m_table = Table(new string[0]);
            m_table.Columns.Add("선택", typeof(bool));
            foreach (string c in new[] { "보고서", "차수", "동가", "P/NO", "P/NAME" }) m_table.Columns.Add(c);
            m_table.Columns.Add("견적가", typeof(double));
            m_table.Columns.Add("ID");

            var owners = new HashSet<string> { projectId };
            foreach (Management.Design d in HarnessAppSettings.ProjectDB.Items<Management.Design>().Where(d => d.ParentProjectId == projectId))
            {
                owners.Add(d.Id);
                owners.Add(d.ParentRevisionId);
                owners.Add(d.ParentSectionItemId);
            }
            foreach (CostReportDbKeyData key in HarnessAppSettings.OptionBomDB.Items<CostReportDbKeyData>().Where(k => owners.Contains(k.DesignID)))
            {
                var value = HarnessAppSettings.OptionBomDB.Find<CostReportDbValueData>(key.Id);
                if (value == null || value.PnCost == null) continue;
                var tables = new[] { value.MatCost == null ? new DataTable() : CostHelper.GetDataTableByByteArr(value.MatCost), CostHelper.GetDataTableByByteArr(value.PnCost), HousingCodes(value.HsgBom) };
                foreach (DataRow row in tables[1].Rows)
                {
                    string pno = row["P/NO"].ToString();
                    string id = key.Id + "/" + pno;
                    if (pno == "" || m_data.ContainsKey(id)) continue;
                    var data = new CustomerCostData
                    {
                        ID = id, 보고서 = key.Name, PNO = pno, PNAME = Cell(row, "P/NAME"),
                        견적가 = Num(Cell(row, "ASS'Y")), 차수 = key.strRev, 동가 = key.strWireCost,
                    };
                    m_data.Add(id, data);
                    m_reportTables.Add(id, tables);
                    m_table.Rows.Add(false, data.보고서, data.차수, data.동가, data.PNO, data.PNAME, data.견적가, id);
                }
            }
            Bind(m_table, "선택");
            gridView1.Columns["ID"].Visible = false;
            Size = new Size(700, 400);
        }

        private static string Cell(DataRow row, string column) => row.Table.Columns.Contains(column) ? row[column].ToString() : "";

        /// <summary>The housing BOM of a report as the VenCode / TalrimexCode table the material
        /// roll-up matches material codes in.</summary>
        private static DataTable HousingCodes(byte[] hsgBom)
        {
            DataTable dt = Table(new[] { "VenCode", "TalrimexCode" });
            if (hsgBom == null) return dt;
            var items = JsonConvert.DeserializeObject<List<HsgOptionBomItem>>(CostHelper.UnCompress(hsgBom), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            foreach (HsgOptionBomItem item in items ?? new List<HsgOptionBomItem>()) dt.Rows.Add(item.VenCode, item.TalrimexCode);
            return dt;
        }
    }

    public class TotalMatrialCostSettingPanel : RealCostGridPanel
    {
        public List<PnMatData> m_totalMatData;

        public TotalMatrialCostSettingPanel(IRfcFunction sapFunction, List<CustomerCostData> selectedDataList, Dictionary<string, List<PnMatData>> partnumberMatListMap)
        {
            ILookup<string, IRfcStructure> infoRecords = sapFunction.GetTable("ET_DATA").Where(r => r.GetString("KOSRT") == "확정단가").ToLookup(r => r.GetString("MATNR"));
            var byCode = new Dictionary<string, PnMatData>();
            foreach (CustomerCostData data in selectedDataList)
            {
                if (!partnumberMatListMap.TryGetValue(data.ID, out List<PnMatData> materials)) continue;
                foreach (PnMatData material in materials)
                {
                    if (!byCode.TryGetValue(MaterialCode(material), out PnMatData total))
                    {
                        total = JsonConvert.DeserializeObject<PnMatData>(JsonConvert.SerializeObject(material));
                        total.소요량 = 0;
                        byCode.Add(MaterialCode(material), total);
                    }
                    total.소요량 += material.소요량;
                }
            }
            foreach (PnMatData total in byCode.Values)
            {
                total.구매단가 = PurchasePrice(total, infoRecords);
                total.금액 = total.소요량 * total.구매단가;
            }
            m_totalMatData = byCode.Values.ToList();
            Bind(m_totalMatData, "구매단가");
            gridView1.CellValueChanged += (s, e) =>
            {
                if (gridView1.GetRow(e.RowHandle) is PnMatData m) m.금액 = m.소요량 * m.구매단가;
            };
            Size = new Size(800, 420);
        }

        /// <summary>A material is known by its company code, else by its vendor code.</summary>
        internal static string MaterialCode(PnMatData material) => string.IsNullOrEmpty(material.YURACODE) ? material.MATCHCODE : material.YURACODE;

        private static double PurchasePrice(PnMatData material, ILookup<string, IRfcStructure> infoRecords)
        {
            if (CostHelper.isOutMaterialForRealCost(material.MATCHCODE)) return Num(CostHelper.GetRealCostOutMaterial(material.MATCHCODE));
            double amount = 0, received = 0;
            var unitPrices = new List<double>();
            foreach (IRfcStructure record in infoRecords[material.YURACODE])
            {
                // A foreign price is converted at the quotation's rate for that currency.
                string currency = record.GetString("WAERS");
                double rate = currency == "" || currency == "KRW" ? 1 : currency == material.통화 ? Num(material.적용환율) : 0;
                double per = Num(record.GetString("PEINH"));
                if (rate == 0 || per == 0) continue;
                double price = Num(record.GetString("NETPR")) * rate / per, quantity = Num(record.GetString("MENGE"));
                amount += price * quantity;
                received += quantity;
                unitPrices.Add(price);
            }
            if (received > 0) return Math.Round(amount / received, 5);
            if (unitPrices.Count > 0) return unitPrices.Average();
            double quoted = Num(material.단가);
            return quoted > 0 ? quoted * 0.97 : 0;
        }
    }

    public class InputOutSourcingCost : RealCostGridPanel
    {
        public DataTable m_dt;

        public InputOutSourcingCost(List<CustomerCostData> selectedDataList)
        {
            m_dt = Table(new[] { "품번", "품명" }, "견적가", "외주가공비");
            foreach (CustomerCostData data in selectedDataList) m_dt.Rows.Add(data.PNO, data.PNAME, data.견적가, 0.0);
            Bind(m_dt, "외주가공비");
        }
    }

    public class InputOutSourcingMaterialCost : RealCostGridPanel
    {
        private readonly DataTable m_dt;

        public List<PnLogisticsCost> 대당물류비 => Rows().Select(r => new PnLogisticsCost { 품번 = r["품번"].ToString(), 대당물류비 = Num(r["대당물류비"]) }).ToList();
        public List<ContainerLogisticsCost> 컨테이너당물류비 => Rows().Select(r => new ContainerLogisticsCost { 품번 = r["품번"].ToString(), 컨테이너당물류비 = Num(r["컨테이너당물류비"]) }).ToList();
        public List<ContainerLogisticsShre> 컨테이너점유율 => Rows().Select(r => new ContainerLogisticsShre { 품번 = r["품번"].ToString(), 컨테이너점유율 = Num(r["컨테이너점유율"]) }).ToList();

        public InputOutSourcingMaterialCost(List<CustomerCostData> selectedDataList)
        {
            m_dt = Table(new[] { "품번", "품명" }, "대당물류비", "컨테이너당물류비", "컨테이너점유율");
            foreach (CustomerCostData data in selectedDataList ?? new List<CustomerCostData>()) m_dt.Rows.Add(data.PNO, data.PNAME, 0.0, 0.0, 0.0);
            Bind(m_dt, "대당물류비", "컨테이너당물류비", "컨테이너점유율");
        }

        private IEnumerable<DataRow> Rows() => m_dt.Rows.Cast<DataRow>();
    }

    public class DirectLaborCostPanel : RealCostGridPanel
    {
        public DataTable m_dt;

        public DirectLaborCostPanel(DataTable yearAndCount, IList<CostFactoryProfile> plantList)
        {
            double perWorker = RealCostPlant.PerHead(plantList[0], "생산직");
            m_dt = Table(new[] { "연도" }, "생산수량", "소요인원", "인당인건비", "직접노무비");
            foreach (var y in Years(yearAndCount)) m_dt.Rows.Add(y.연도, y.수량, 0.0, perWorker, 0.0);
            m_dt.ColumnChanged += (s, e) =>
            {
                if (e.Column.ColumnName != "직접노무비") e.Row["직접노무비"] = Num(e.Row["소요인원"]) * Num(e.Row["인당인건비"]);
            };
            Bind(m_dt, "소요인원", "인당인건비");
        }
    }

    public class Input4MDataPanel : RealCostGridPanel
    {
        public DataTable m_dt;
        public ComboBoxEdit comboBoxEdit연도;

        public string m_4mYear => comboBoxEdit연도.Text;

        public Input4MDataPanel(DataTable yearAndCount)
        {
            comboBoxEdit연도 = new ComboBoxEdit { Name = "comboBoxEdit연도", Width = 120 };
            AddTool(new LabelControl { Text = "4M year", AutoSize = false, Width = 60, Height = 24 });
            AddTool(comboBoxEdit연도);
            m_dt = Table(new[] { "연도" }, "4M비용");
            foreach (var y in Years(yearAndCount))
            {
                m_dt.Rows.Add(y.연도, 0.0);
                comboBoxEdit연도.Properties.Items.Add(y.연도);
            }
            if (m_dt.Rows.Count > 0) comboBoxEdit연도.SelectedIndex = 0;
            Bind(m_dt, "4M비용");
        }
    }

    public class InputPlanPanel : RealCostGridPanel
    {
        public DataTable m_reduceRatePlanDt;

        public InputPlanPanel(DataTable yearAndCount)
        {
            m_reduceRatePlanDt = Table(new[] { "연도", "생산수량" }, "1안", "2안", "3안");
            foreach (var y in Years(yearAndCount)) m_reduceRatePlanDt.Rows.Add(y.연도, y.수량, 0.0, 0.0, 0.0);
            Bind(m_reduceRatePlanDt, "생산수량", "1안", "2안", "3안");
        }
    }
}
