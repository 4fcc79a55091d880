// Written for this build from its callers because no file of the tree held them: the sheets of the
// real cost estimation report (RealCostResultPanel builds them and shows one at a time), each showing
// the figures worked out from what it is handed, and giving on what the later sheets read. Money per
// unit in 원, per year in 천원, sales in 억원; the base plant is the first plant picked, its profile
// amounts read in 천원 a year and its sales in 억원. Layout in code.
//   Report_Matrial      per part number: the approved material cost of its quotation (the 금액 of its
//                       materials) and the purchase material cost (소요량 x 구매단가), each as a share of
//                       the quoted price (m_matCostReportList).
//   Report_Sales        per plan year: the unit price (the quoted prices of the selection, lowered each
//                       year by the first scenario's improvement rate), sales and material costs
//                       (m_salesReportList; m_입찰가격합계 the summed quoted price).
//   Report_OutSourcing  outsourced processing per part and year (m_dt) and per year with its logistics
//                       (m_연도별외주가공비Dt, 합계).
//   Report_Logistics    the outsourcing logistics of the outsourced parts: per unit, the unit cost plus
//                       the container cost times the unit's container share, per part and year.
//   Report_Labor        the base plant's labour cost (salary and insurances per head times the staff of
//                       each kind, raised each year by the wage increase rate) in the share of the
//                       plant's sales the project's sales take (m_dt, 노무비).
//   Report_Expenses     the base plant's direct and indirect expenses in the same share (m_dt, 경비).
//   Report_SG           the company's sales and administration costs in the share of its total sales
//                       (m_판관비추정Dt, 판관비).
//   Report_Main         the cover: the project's profit and loss report.
//   Report_Income       the profit and loss of one scenario per year: sales at its improvement rates,
//                       less material, labour, expenses, outsourcing, SG&A and 4M costs.
//   Report_Graph1       declared by the result panel, created by nothing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.OptionBom_CostTeam;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    /// <summary>The figures of a plant profile the report sheets read (its tables are stored
    /// serialized on the profile).</summary>
    internal static class RealCostPlant
    {
        private static DataTable Sheet(byte[] table) => table == null ? new DataTable() : CostHelper.GetDataTableByByteArr(table) ?? new DataTable();

        /// <summary>Salary and insurances of one person of the kind (관리직, 생산직) a year.</summary>
        internal static double PerHead(CostFactoryProfile plant, string kind)
        {
            DataTable dt = Sheet(plant.LaborExpenses);
            return dt.Rows.Cast<DataRow>().Where(r => r["구분"].ToString() == kind)
                .Sum(r => dt.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "구분").Sum(c => RealCostGridPanel.Num(r[c])));
        }

        /// <summary>The staff of the kind over the plant's teams.</summary>
        internal static double Heads(CostFactoryProfile plant, string kind) => Total(plant.PlantPersonnelDescription, kind);

        internal static double Total(byte[] table, string column)
        {
            DataTable dt = Sheet(table);
            return dt.Columns.Contains(column) ? dt.Rows.Cast<DataRow>().Sum(r => RealCostGridPanel.Num(r[column])) : 0;
        }
    }

    public class RealCostReport : RealCostGridPanel
    {
        protected readonly LabelControl m_title;

        public RealCostReport(string title)
        {
            m_title = new LabelControl { Name = "labelControlTitle", Text = title, AutoSize = false, Dock = DockStyle.Top, Height = 28 };
            m_title.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            Controls.Add(m_title);
        }

        /// <summary>A bar chart below the grid, one series per value member of the rows.</summary>
        protected ChartControl Chart(object rows, string argument, params string[] values)
        {
            var chart = new ChartControl { Name = "chartControl1", Dock = DockStyle.Bottom, Height = 240 };
            foreach (string value in values)
            {
                var series = new Series(value, ViewType.Bar) { ArgumentDataMember = argument };
                series.ValueDataMembers.AddRange(new[] { value });
                chart.Series.Add(series);
            }
            chart.DataSource = rows;
            Controls.Add(chart);
            return chart;
        }

        /// <summary>A table per year: 연도, the sales (억원) and the share of them taken, then the
        /// cost columns.</summary>
        protected static DataTable YearTable(params string[] costs) => Table(new[] { "연도" }, new[] { "매출액", "배분율" }.Concat(costs).ToArray());

        protected static double Sales(List<SalesReport> salesReportList, string year) => Num(salesReportList.FirstOrDefault(s => s.구분 == year)?.매출액_억원);

        /// <summary>The column's value in the year's rows of a per-year table.</summary>
        protected static double YearValue(DataTable dt, string year, string column) =>
            dt == null || !dt.Columns.Contains(column) ? 0 : dt.Rows.Cast<DataRow>().Where(r => r["연도"].ToString() == year).Sum(r => Num(r[column]));

        protected static double R(double value) => Math.Round(value, 2);

        protected static string F(double value) => R(value).ToString();

        protected static string Ratio(double part, double whole) => whole == 0 ? "" : F(part / whole * 100) + "%";
    }

    public class Report_Matrial : RealCostReport
    {
        public List<RealMaterialReport> m_matCostReportList = new List<RealMaterialReport>();

        public Report_Matrial(List<CustomerCostData> selectedDataList, Dictionary<string, List<PnMatData>> partnumberMatListMap, List<PnMatData> pnMatDataList)
            : base("구매재료비 (원)")
        {
            var prices = new Dictionary<string, double>();
            foreach (PnMatData total in pnMatDataList) prices[TotalMatrialCostSettingPanel.MaterialCode(total)] = total.구매단가;
            var chart = new List<ChartRecordMat>();
            foreach (CustomerCostData data in selectedDataList)
            {
                partnumberMatListMap.TryGetValue(data.ID, out List<PnMatData> materials);
                materials = materials ?? new List<PnMatData>();
                double approved = materials.Sum(m => m.금액);
                double purchased = materials.Sum(m => prices.TryGetValue(TotalMatrialCostSettingPanel.MaterialCode(m), out double p) ? m.소요량 * p : 0);
                int unpriced = materials.Count(m => !prices.ContainsKey(TotalMatrialCostSettingPanel.MaterialCode(m)));
                m_matCostReportList.Add(new RealMaterialReport
                {
                    순 = (m_matCostReportList.Count + 1).ToString(), ITEM = data.보고서, PNO = data.PNO, PNAME = data.PNAME,
                    견적가 = F(data.견적가), 인정재료비 = F(approved), 인정재료비율 = Ratio(approved, data.견적가),
                    구매재료비 = F(purchased), 구매재료비율 = Ratio(purchased, data.견적가), 차액 = F(approved - purchased),
                    비고 = unpriced == 0 ? "" : unpriced + " material(s) without purchase price",
                });
                chart.Add(new ChartRecordMat(data.PNO, R(approved), R(purchased), data.PNAME));
            }
            Bind(m_matCostReportList);
            Chart(chart, "ITEM", "인정재료비", "구매재료비");
        }
    }

    public class Report_Sales : RealCostReport
    {
        public List<SalesReport> m_salesReportList = new List<SalesReport>();
        public double m_입찰가격합계;

        public Report_Sales(string 차수, string 임율, string 동가, Dictionary<string, double> 환율Map, List<CustomerCostData> selectedDataList, DataTable reduceRatePlanDt, List<RealMaterialReport> matCostReportList)
            : base("매출액")
        {
            m_title.Text = "매출액   차수 " + 차수 + "   임율 " + 임율 + "   동가 " + 동가 + "   환율 " + string.Join(", ", 환율Map.Select(p => p.Key + " " + p.Value));
            m_입찰가격합계 = selectedDataList.Sum(d => d.견적가);
            double approved = matCostReportList.Sum(m => Num(m.인정재료비)), purchased = matCostReportList.Sum(m => Num(m.구매재료비));
            DataColumn plan = reduceRatePlanDt.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.Contains("안"));
            double factor = 1;
            foreach (DataRow row in reduceRatePlanDt.Rows)
            {
                string year = row["연도"].ToString();
                if (year == "") continue;
                double count = Num(row["생산수량"]), rate = plan == null ? 0 : Num(row[plan]);
                factor *= 1 - rate / 100;
                double price = m_입찰가격합계 * factor;
                m_salesReportList.Add(new SalesReport
                {
                    구분 = year, 생산수량 = F(count), 원가개선율 = F(rate) + "%", 대당단가_원 = F(price), 매출액_억원 = F(price * count / 1e8),
                    대당재료비_인정 = F(approved), 대당재료비_구매 = F(purchased),
                    연간재료비_인정 = F(approved * count / 1e8), 연간재료비_구매 = F(purchased * count / 1e8),
                });
            }
            Bind(m_salesReportList);
            Chart(m_salesReportList.Select(s => new { s.구분, 매출액 = Num(s.매출액_억원) }).ToList(), "구분", "매출액");
        }
    }

    public class Report_OutSourcing : RealCostReport
    {
        public DataTable m_dt;
        public DataTable m_연도별외주가공비Dt;

        public Report_OutSourcing(DataTable yearAndCount, DataTable outSourcingCostDt) : base("외주가공비 (천원)")
        {
            var years = Years(yearAndCount).ToList();
            m_dt = Table(new[] { "품번", "품명" }, new[] { "외주가공비" }.Concat(years.Select(y => y.연도)).ToArray());
            foreach (DataRow source in outSourcingCostDt.Rows)
            {
                double perUnit = Num(source["외주가공비"]);
                DataRow row = m_dt.Rows.Add(source["품번"], source["품명"], perUnit);
                foreach (var y in years) row[y.연도] = R(perUnit * y.수량 / 1000);
            }
            m_연도별외주가공비Dt = Table(new[] { "연도" }, "생산수량", "외주가공비", "외주물류비", "합계");
            foreach (var y in years)
            {
                double cost = m_dt.Rows.Cast<DataRow>().Sum(r => (double)r[y.연도]);
                m_연도별외주가공비Dt.Rows.Add(y.연도, y.수량, cost, 0.0, cost);
            }
            Bind(m_dt);
        }

        /// <summary>Adds the outsourcing logistics: per part over all years, and per year to the
        /// yearly total.</summary>
        public void Set외주물류비(Dictionary<string, Dictionary<string, double>> 품번연도별물류비Map, Dictionary<string, double> 연도별물류비천원Map)
        {
            m_dt.Columns.Add("외주물류비", typeof(double));
            foreach (DataRow row in m_dt.Rows)
                row["외주물류비"] = 품번연도별물류비Map.TryGetValue(row["품번"].ToString(), out var byYear) ? R(byYear.Values.Sum()) : 0;
            foreach (DataRow row in m_연도별외주가공비Dt.Rows)
            {
                연도별물류비천원Map.TryGetValue(row["연도"].ToString(), out double logistics);
                row["외주물류비"] = logistics;
                row["합계"] = (double)row["외주가공비"] + logistics;
            }
            gridView1.PopulateColumns();
        }

        public void SetChart()
        {
            Chart(m_연도별외주가공비Dt, "연도", "외주가공비", "외주물류비");
        }
    }

    public class Report_Logistics : RealCostReport
    {
        public Dictionary<string, Dictionary<string, double>> m_품번연도별물류비Map = new Dictionary<string, Dictionary<string, double>>();
        public Dictionary<string, double> m_연도별물류비천원Map = new Dictionary<string, double>();

        public Report_Logistics(DataTable yearAndCount, List<PnLogisticsCost> 대당물류비, List<ContainerLogisticsCost> 컨테이너당물류비, List<ContainerLogisticsShre> 컨테이너점유율, List<RealMaterialReport> matCostReportList, DataTable outSourcingDt)
            : base("물류비 (원, 천원)")
        {
            var years = Years(yearAndCount).ToList();
            var outsourced = new HashSet<string>(outSourcingDt.Rows.Cast<DataRow>().Where(r => Num(r["외주가공비"]) > 0).Select(r => r["품번"].ToString()));
            DataTable dt = Table(new[] { "품번", "품명" }, new[] { "대당물류비", "컨테이너당물류비", "컨테이너점유율", "대당합계" }.Concat(years.Select(y => y.연도)).ToArray());
            foreach (var y in years) m_연도별물류비천원Map[y.연도] = 0;
            foreach (RealMaterialReport part in matCostReportList)
            {
                if (!outsourced.Contains(part.PNO) || m_품번연도별물류비Map.ContainsKey(part.PNO)) continue;
                double unit = 대당물류비.Where(c => c.품번 == part.PNO).Sum(c => c.대당물류비);
                double container = 컨테이너당물류비.Where(c => c.품번 == part.PNO).Sum(c => c.컨테이너당물류비);
                double share = 컨테이너점유율.Where(c => c.품번 == part.PNO).Sum(c => c.컨테이너점유율);
                double perUnit = unit + container * share / 100;
                DataRow row = dt.Rows.Add(part.PNO, part.PNAME, unit, container, share, R(perUnit));
                var byYear = new Dictionary<string, double>();
                foreach (var y in years)
                {
                    double cost = R(perUnit * y.수량 / 1000);
                    row[y.연도] = byYear[y.연도] = cost;
                    m_연도별물류비천원Map[y.연도] += cost;
                }
                m_품번연도별물류비Map.Add(part.PNO, byYear);
            }
            Bind(dt);
        }
    }

    public class Report_Labor : RealCostReport
    {
        public DataTable m_dt;

        public Report_Labor(string wageIncreaseRate, DataTable yearAndCount, IList<CostFactoryProfile> plantList, List<SalesReport> salesReportList) : base("노무비 (천원)")
        {
            CostFactoryProfile plant = plantList[0];
            double office = RealCostPlant.PerHead(plant, "관리직") * RealCostPlant.Heads(plant, "관리직");
            double production = RealCostPlant.PerHead(plant, "생산직") * RealCostPlant.Heads(plant, "생산직");
            double increase = Num(wageIncreaseRate) / 100;
            m_dt = YearTable("관리직", "생산직", "노무비");
            int n = 0;
            foreach (var y in Years(yearAndCount))
            {
                double sales = Sales(salesReportList, y.연도), share = plant.PlantSaleCost == 0 ? 0 : sales / plant.PlantSaleCost;
                double raise = Math.Pow(1 + increase, n++);
                m_dt.Rows.Add(y.연도, sales, R(share * 100), R(office * raise * share), R(production * raise * share), R((office + production) * raise * share));
            }
            Bind(m_dt);
        }
    }

    public class Report_Expenses : RealCostReport
    {
        public DataTable m_dt;

        public Report_Expenses(DataTable yearAndCount, IList<CostFactoryProfile> plantList, List<SalesReport> salesReportList) : base("경비 (천원)")
        {
            CostFactoryProfile plant = plantList[0];
            double direct = RealCostPlant.Total(plant.DirectExpenses, "직접경비"), indirect = RealCostPlant.Total(plant.IndirectExpenses, "간접경비");
            m_dt = YearTable("직접경비", "간접경비", "경비");
            foreach (var y in Years(yearAndCount))
            {
                double sales = Sales(salesReportList, y.연도), share = plant.PlantSaleCost == 0 ? 0 : sales / plant.PlantSaleCost;
                m_dt.Rows.Add(y.연도, sales, R(share * 100), R(direct * share), R(indirect * share), R((direct + indirect) * share));
            }
            Bind(m_dt);
        }
    }

    public class Report_SG : RealCostReport
    {
        public DataTable m_판관비추정Dt;

        public Report_SG(DataTable yearAndCount, IList<CostFactoryProfile> plantList, List<SalesReport> salesReportList) : base("판매관리비 (천원)")
        {
            CostFactoryProfile plant = plantList[0];
            double sg = RealCostPlant.Total(plant.SalesAdminExpenses, "판관비");
            m_판관비추정Dt = YearTable("판관비");
            foreach (var y in Years(yearAndCount))
            {
                double sales = Sales(salesReportList, y.연도), share = plant.TotalSaleCost == 0 ? 0 : sales / plant.TotalSaleCost;
                m_판관비추정Dt.Rows.Add(y.연도, sales, R(share * 100), R(sg * share));
            }
            Bind(m_판관비추정Dt);
        }
    }

    public class Report_Main : UserControl
    {
        public Report_Main(string projectName)
        {
            var title = new LabelControl { Name = "labelControlTitle", Text = "손익보고서", AutoSize = false, Dock = DockStyle.Top, Height = 48 };
            title.Appearance.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            var project = new LabelControl { Name = "labelControlProject", Text = "Project: " + projectName + "    " + DateTime.Now.ToString("yyyy-MM-dd"), AutoSize = false, Dock = DockStyle.Top, Height = 28 };
            Controls.Add(project);
            Controls.Add(title);
            Padding = new Padding(16);
        }
    }

    public class Report_Income : RealCostReport
    {
        public DataTable m_dt;

        public Report_Income(string reportKey, Dictionary<string, Dictionary<string, double>> reduceMap, Dictionary<string, int> yearCntMap,
            List<SalesReport> salesReportList, double 입찰가격합계, DataTable laborDt, DataTable expensesDt, DataTable outSourcingDt, DataTable sgDt, DataTable _4mDt)
            : base("손익보고서 " + reportKey + " (천원)")
        {
            string[] items = { "매출액", "재료비", "노무비", "경비", "외주가공비", "판매관리비", "4M", "영업이익" };
            var values = items.ToDictionary(i => i, i => new List<double>());
            double factor = 1;
            foreach (KeyValuePair<string, int> year in yearCntMap)
            {
                reduceMap[reportKey].TryGetValue(year.Key, out double rate);
                factor *= 1 - rate / 100;
                double sales = 입찰가격합계 * factor * year.Value / 1000;
                double material = Num(salesReportList.FirstOrDefault(s => s.구분 == year.Key)?.대당재료비_구매) * year.Value / 1000;
                double[] costs = { material, YearValue(laborDt, year.Key, "노무비"), YearValue(expensesDt, year.Key, "경비"), YearValue(outSourcingDt, year.Key, "합계"), YearValue(sgDt, year.Key, "판관비"), YearValue(_4mDt, year.Key, "4M비용") };
                values["매출액"].Add(sales);
                for (int i = 0; i < costs.Length; i++) values[items[i + 1]].Add(costs[i]);
                values["영업이익"].Add(sales - costs.Sum());
            }
            m_dt = Table(new[] { "항목" }, yearCntMap.Keys.Concat(new[] { "합계" }).ToArray());
            foreach (string item in items) m_dt.Rows.Add(new object[] { item }.Concat(values[item].Concat(new[] { values[item].Sum() }).Select(v => (object)R(v))).ToArray());
            var margins = values["영업이익"].Zip(values["매출액"], (p, s) => s == 0 ? 0 : p / s * 100).ToList();
            margins.Add(values["매출액"].Sum() == 0 ? 0 : values["영업이익"].Sum() / values["매출액"].Sum() * 100);
            m_dt.Rows.Add(new object[] { "이익률(%)" }.Concat(margins.Select(v => (object)R(v))).ToArray());
            Bind(m_dt);
            Chart(yearCntMap.Keys.Select((y, i) => new { 연도 = y, 매출액 = R(values["매출액"][i]), 영업이익 = R(values["영업이익"][i]) }).ToList(), "연도", "매출액", "영업이익");
        }
    }

    public class Report_Graph1 : UserControl
    {
    }
}
