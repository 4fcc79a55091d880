/*
 * Shows a profit and loss report built from cost inputs computed elsewhere and passed to the
 * constructor. The constructor fills the read-only base-info boxes, then loads wage-rate and
 * exchange-rate tables from the first stored CostRateDbModel. It then asks the user for a
 * cost-reduction plan in a modal dialog. Only if a plan comes back does it build the report tree
 * and the report panels. The panels are built in a fixed order because each one takes outputs from
 * the panels built before it. Clicking a tree node swaps the matching panel into the right side of
 * splitContainer1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Model.Parts;
using MongoDB.Driver;
using WiringSystem.Model;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    public partial class RealCostResultPanel : UserControl
    {
        /// <summary>
        /// InitInfoText looks the project up by this id and shows its Name in the project box.
        /// </summary>
        public string m_projectId;

        /// <summary>
        /// 대표 부품번호 연도, 총수량
        /// </summary>
        public DataTable m_yearAndCount;

        /// <summary>
        /// Only the first entry's PlantName is shown, so InitInfoText throws if the list is empty;
        /// the whole list is passed on to the labor, expense and SG panels.
        /// </summary>
        public IList<CostFactoryProfile> m_plantList;
        //임율
        public string m_wageRate;
        //환율
        public string m_rate;
        //임금상승률
        public string m_wageIncreaseRate;

        //선택된 customerData
        private List<CustomerCostData> m_selectedDataList;

        /// <summary>
        /// 품번에 따른 재료비 데이터
        /// Dictionary(key :wirecode, value : PnMatData(재료비 데이터(Connector+wire))
        /// </summary>
        private Dictionary<string, List<PnMatData>> m_partnumberMatListMap;

        /// <summary>
        /// 품번에 따른 재료비 데이터
        /// </summary>
        private List<PnMatData> m_pnMatDataList;

        /// <summary>
        /// 가공외주비용 추정 데이타테이블
        /// </summary>
        private DataTable m_outSourcingCostDt;

        /// <summary>
        /// 프로젝트에 있는 모든 품번들의 대당물류비
        /// (key : 품번, value : 대당 물류비)
        /// </summary>
        private List<PnLogisticsCost> 대당물류비;

        /// <summary>
        /// 영업에서 생성된 컨테이너 당 물류비
        /// (key : 품번, value : 컨테이너당 물류비)
        /// </summary>
        private List<ContainerLogisticsCost> 컨테이너당물류비;

        /// <summary>
        /// 영업에서 생성된 컨테이너 점유율
        /// (key : 품번, value : 컨테이너 점유율)
        /// </summary>
        private List<ContainerLogisticsShre> 컨테이너점유율;

        /// <summary>
        /// 직접 노무비
        /// </summary>
        private DataTable m_DirectLaberCost;
        
        /// <summary>
        /// 4M연도
        /// </summary>
        private string m_4mYear;

        /// <summary>
        /// 4M 데이터
        /// </summary>
        private DataTable m_4mDt;

        /// <summary>
        /// 원가개선율 추정 결과
        /// </summary>
        DataTable m_reduceRatePlanDt;

        /// <summary>
        /// key : year, value : count
        /// </summary>
        Dictionary<string, int> m_yearCntMap;

        /// <summary>
        /// key :year, value : (key :시나리오, value : 개선율)
        /// </summary>
        Dictionary<string, Dictionary<string, double>> m_resuceMap;








        #region constructor
        /// <summary>
        /// Stores every input, then runs the init steps. InitPlan opens a modal dialog while the
        /// control is still being constructed.
        /// </summary>
        public RealCostResultPanel(string projectId, DataTable yearAndCount, IList<CostFactoryProfile> plantList, string wageRate, string rate, string wageIncreaseRate ,
                                   List<CustomerCostData> selectedDataList , 
                                   Dictionary<string, List<PnMatData>> partnumberMatListMap, List<PnMatData> pnMatDataList,
                                   DataTable outSourcingCostDt, 
                                   List<PnLogisticsCost> 대당물류 , List<ContainerLogisticsCost> 컨테이너당물류, List<ContainerLogisticsShre> 컨테이너점유 , 
                                   DataTable directLaberCost,string _4mYear,DataTable _4mDt)
        {
            InitializeComponent();
            m_projectId = projectId;
            m_yearAndCount = yearAndCount;
            m_plantList = plantList;
            m_wageRate = wageRate;
            m_rate = rate;
            m_wageIncreaseRate = wageIncreaseRate;

            m_selectedDataList = selectedDataList;
            m_partnumberMatListMap = partnumberMatListMap;
            m_pnMatDataList = pnMatDataList;
            m_outSourcingCostDt = outSourcingCostDt;
            대당물류비 = 대당물류;
            컨테이너당물류비 = 컨테이너당물류;
            컨테이너점유율 = 컨테이너점유;
            m_DirectLaberCost = directLaberCost;
            m_4mYear = _4mYear;
            m_4mDt = _4mDt;

            // InitCostRate must run before InitReportPanels, because Report_Sales takes m_str차수,
            // m_str임율, m_str동가 and m_환율Map.
            InitInfoText();
            InitCostRate(); //기준임율, 기준환율
            InitPlan(); //원가개선율
            // If the plan dialog was not confirmed, no handlers, tree items or report panels are
            // created, and the tree stays empty.
            if (m_reduceRatePlanDt != null)
            {
                InitTreeList();
                InitReportPanels();
            }
        }

        /// <summary>
        /// 프로젝트, 생산연도 초기화
        /// </summary>
        private void InitInfoText()
        {
            var 선택된프로젝트 = HarnessAppSettings.ProjectDB.Find<Management.Project>(m_projectId);
            var name = 선택된프로젝트.Name;
            this.textEdit프로젝트.Text = name;
            // The production-year box shows the row count of m_yearAndCount plus a suffix, e.g. 5
            // rows gives "5개년"; the wage increase rate gets "%" appended, e.g. "3" becomes "3%".
            this.textEdit생산연도.Text = this.m_yearAndCount.Rows.Count.ToString() + "개년";
            this.textEdit플랜트.Text = m_plantList[0].PlantName;
            this.textEdit기준임율.Text = m_wageRate;
            this.textEdit기준환율.Text = m_rate;
            this.textEdit임금인상율.Text = m_wageIncreaseRate + "%";
        }
        /// <summary>
        /// 임율, 환율 계산
        /// </summary>
        private void InitCostRate()
        {

            // Takes the first selected entry whose 차수 and 동가 are both non-empty. If there is none,
            // both fields keep their "" defaults.
            foreach (CustomerCostData data in m_selectedDataList)
            {
                if (string.IsNullOrEmpty(data.차수)) continue;
                if (string.IsNullOrEmpty(data.동가)) continue;
                m_str차수 = data.차수;
                m_str동가 = data.동가;
                break;
            }


            var lrList = new List<LossRate>();
            var srList = new List<ScrapRate>();
            var tsmList = new List<TwistSldManagement>();
            var ecmList = new List<EtcCostManagementRate>();
            var wrList = new List<WageRate>();
            var ratesList = new List<Rates>();
            var ldcList = new List<LdcRate>();
            var trList = new List<TariffRate>();
            var wcList = new List<WireCost>();
            var pcList = new List<ProcessingCost>();

            // Only the first stored record is read. With no record every list stays empty, so
            // m_str임율 stays "" and m_환율Map stays empty.
            var list = HarnessAppSettings.OptionBomDB.Items<CostRateDbModel>();
            if (list.Count != 0)
            {
                lrList = DeSerialize<LossRate>(list[0].LossRate);
                srList = DeSerialize<ScrapRate>(list[0].ScrapRate);
                tsmList = DeSerialize<TwistSldManagement>(list[0].TwistSldManagement);
                ecmList = DeSerialize<EtcCostManagementRate>(list[0].EtcCostManagementRate);
                wrList = DeSerialize<WageRate>(list[0].WageRate);
                ratesList = DeSerialize<Rates>(list[0].Rates);
                ldcList = DeSerialize<LdcRate>(list[0].LdcRate);
                trList = DeSerialize<TariffRate>(list[0].TariffRate);
                wcList = DeSerialize<WireCost>(list[0].WireCost);
                pcList = DeSerialize<ProcessingCost>(list[0].ProcessingCost);
            }
            //임율 계산
            foreach (WageRate wr in wrList)
            {
                // m_wageRate is used as the item key 항목 within the WageRate whose 차수 matches. If
                // several items match, the last one's value wins.
                if (wr.차수 != this.m_str차수) continue;
                foreach (var item in wr.데이타)
                {
                    if (item.항목 != this.m_wageRate) continue;
                    this.m_str임율 = CostHelper.ObjToDouble(item.value).ToString();
                }
            }

            //환율 계산
            foreach (Rates rate in ratesList)
            {
                // m_rate is matched against each item's 연도, so it holds a period key such as the
                // "201605" in the comment, not a rate value. A currency with no matching period is
                // stored as 0.
                var 환종 = rate.환종; //"USD"
                double 환율 = 0;
                foreach (var item in rate.데이타)
                {
                    if (item.연도 != m_rate) continue; //"201605"
                    환율 = CostHelper.ObjToDouble(item.Value);
                }
                // If a currency appears twice, the first one keeps its value.
                if (!this.m_환율Map.ContainsKey(환종)) this.m_환율Map.Add(환종, 환율);
            }
        }

        /// <summary>
        /// These fields are filled by InitCostRate and read by InitReportPanels; they keep these
        /// defaults when no matching data exists.
        /// </summary>
        private string m_str차수 = "";
        private string m_str임율 = "";
        private string m_str동가 = "";
        private Dictionary<string, double> m_환율Map = new Dictionary<string, double>();

        /// <summary>
        /// String => List<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doc"></param>
        /// <returns></returns>
        List<T> DeSerialize<T>(String doc)
        {
            // Parses a JSON array into List<T>. TypeNameHandling.None means embedded type metadata
            // is not used to choose the concrete types.
            var t = JsonConvert.DeserializeObject<List<T>>(doc,
                        new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.None
                        });
            return t;
        }
        private void InitPlan()
        {
            // The plan panel is seeded from m_yearAndCount. Its table is taken only when the
            // dialog returns OK.
            InputPlanPanel inputPlan = new InputPlanPanel(this.m_yearAndCount);
            RealCostEmptyForm emptyForm = new RealCostEmptyForm(inputPlan, "원가개선율 입력", true);
            emptyForm.StartPosition = FormStartPosition.CenterParent;
            if (emptyForm.ShowDialog() == DialogResult.OK)
            {
                m_reduceRatePlanDt = inputPlan.m_reduceRatePlanDt;
            }
            // On cancel, m_yearCntMap and m_resuceMap stay null, which is why the constructor
            // skips the tree and panels.
            if (m_reduceRatePlanDt == null) return;

            // Maps each non-empty year to its 생산수량 as an int, rounded by Convert.ToInt32, e.g.
            // 1500.6 becomes 1501. A repeated year keeps its first count.
            m_yearCntMap = new Dictionary<string, int>();
            foreach (var v in m_reduceRatePlanDt.Rows)
            {
                DataRow row = v as DataRow;
                var year = row["연도"].ToString();
                if (string.IsNullOrEmpty(year)) continue;
                var cnt = CostHelper.ObjToDouble(row["생산수량"]);
                if (!m_yearCntMap.ContainsKey(year)) m_yearCntMap.Add(year, Convert.ToInt32(cnt));
            }
            // Every column other than 연도 and 생산수량 whose name contains "안" (for example "1안")
            // becomes a scenario key, mapping each year to that column's rate.
            m_resuceMap = new Dictionary<string, Dictionary<string, double>>();
            foreach (var v2 in m_reduceRatePlanDt.Columns)
            {
                DataColumn col = v2 as DataColumn;
                if (col.ColumnName == "연도") continue;
                if (col.ColumnName == "생산수량") continue;
                if (!col.ColumnName.Contains("안")) continue;

                var key = col.ColumnName;
                Dictionary<string, double> tempMap = new Dictionary<string, double>();
                foreach (var v3 in m_reduceRatePlanDt.Rows)
                {
                    DataRow row = v3 as DataRow;
                    var year = row["연도"].ToString();
                    if (string.IsNullOrEmpty(year)) continue;
                    var cnt = CostHelper.ObjToDouble(row[col]);
                    tempMap.Add(year, cnt);
                }
                m_resuceMap.Add(key, tempMap);
            }
        }
        #endregion

        #region Init
        /// <summary>
        /// TreeList
        /// </summary>
        private void InitTreeList()
        {
            // Handlers are attached only here, so a panel built without a plan never reacts to
            // clicks.
            this.tl_report.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.tl_report_GetStateImage);
            this.tl_report.MouseClick += new MouseEventHandler(this.tl_report_MouseClick);
            TreeItems items = new TreeItems();

            ItemsTreeItem 손익보고서 = new ItemsTreeItem();
            // The root gets a fresh ObjectId as its ID, so it cannot collide with the scenario
            // keys or sub-report names used as child IDs.
            var report = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            손익보고서.ID = report;  //Tree 식별자
            손익보고서.Name = "손익보고서"; //Name
            손익보고서.Category = 0;            //Type 식별자
            items.Add(손익보고서);

            foreach (var v in this.m_resuceMap.Keys)
            {
                ItemsTreeItem 손익보고서안 = new ItemsTreeItem();
                // The scenario key is the ID and "보고서" plus the key is the Name, e.g. "1안" gives
                // "보고서1안". tl_report_MouseClick parses this Name back into an index.
                손익보고서안.ID = v;
                손익보고서안.Name = "보고서" + v;
                손익보고서안.Category = 1;
                손익보고서안.ParentID = report;
                if (!items.Contains(손익보고서안))
                {
                    items.Add(손익보고서안);
                }
            }

            //서브 레포트
            var lstNames = new List<string>();
            // These names must match the strings compared in tl_report_MouseClick, or clicking the
            // node falls through to the scenario branch.
            lstNames.Add("매출액");
            lstNames.Add("구매재료비");
            lstNames.Add("외주가공비");
            lstNames.Add("노무비");
            lstNames.Add("경비");
            lstNames.Add("판매관리비");
            lstNames.Add("물류비");

            foreach (var v in lstNames)
            {
                ItemsTreeItem 서브레포트 = new ItemsTreeItem();
                서브레포트.ID = v;
                서브레포트.Name = v;
                서브레포트.Category = 2;
                서브레포트.ParentID = report;
                if (!items.Contains(서브레포트))
                {
                    items.Add(서브레포트);
                }
            }

            // Items form a flat list linked by ParentID; ExpandAll shows every child under the
            // root at once.
            this.tl_report.DataSource = items.ToList();
            this.tl_report.ExpandAll();

        }

        private void tl_report_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            // Category picks the image slot in ReportimageCollection16: 0 for the root, 1 for
            // scenarios, 2 for sub-reports. Any other category leaves the image unchanged.
            ItemsTreeItem node = (ItemsTreeItem)this.tl_report.GetDataRecordByNode(e.Node);
            if (node == null) return;
            if (node.Category == 0)
            {
                e.NodeImageIndex = 0;
            }
            else if (node.Category == 1)
            {
                e.NodeImageIndex = 1;
            }
            else if (node.Category == 2)
            {
                e.NodeImageIndex = 2;
            }
        }
        private void tl_report_MouseClick(object sender, MouseEventArgs e)
        {
            // Focuses whatever node lies under the cursor before reading it, so a click both
            // selects a node and opens it.
            this.tl_report.SetFocusedNode(this.tl_report.CalcHitInfo(new Point(e.X, e.Y)).Node);
            ItemsTreeItem node = (ItemsTreeItem)this.tl_report.GetDataRecordByNode(this.tl_report.FocusedNode);
            if (node == null) return;
            // Clicking the node already shown does nothing, so the panel is not cleared and
            // re-added.
            if (this.m_currName == node.Name) return;
            this.m_currName = node.Name;
            this.splitContainer1.Panel2.Controls.Clear();
            if (this.m_currName == "손익보고서") this.splitContainer1.Panel2.Controls.Add(this.Report_Main);
            else if (this.m_currName == "매출액") this.splitContainer1.Panel2.Controls.Add(this.Report_Sales);
            else if (this.m_currName == "구매재료비") this.splitContainer1.Panel2.Controls.Add(this.Report_Matrial);
            else if (this.m_currName == "외주가공비") this.splitContainer1.Panel2.Controls.Add(this.Report_OutSourcing);
            else if (this.m_currName == "노무비") this.splitContainer1.Panel2.Controls.Add(this.Report_Labor);
            else if (this.m_currName == "경비") this.splitContainer1.Panel2.Controls.Add(this.Report_Expenses);
            else if (this.m_currName == "판매관리비") this.splitContainer1.Panel2.Controls.Add(this.Report_SG);
            else if (this.m_currName == "물류비") this.splitContainer1.Panel2.Controls.Add(this.Report_Logistics);
            else
            {
                // Strips the prefix, "안" and spaces, e.g. "보고서2안" gives "2", then index 1. If the
                // parse fails, cnt stays 0 and the first scenario report is shown. The index lines
                // up because Report_ImcomeList was filled in the same key order as m_resuceMap.
                var x = m_currName.Replace("보고서", "").Replace("안", "").Replace(" ", "");
                int cnt = 0;
                try
                {
                    cnt = Convert.ToInt32(x) - 1;
                }
                catch
                {

                }
                this.splitContainer1.Panel2.Controls.Add(this.Report_ImcomeList[cnt]);
            }
        }

        /// <summary>
        /// Name of the node currently shown; null until the first click.
        /// </summary>
        private String m_currName;

        private void InitReportPanels()
        {
            // Report_Matrial is built first because Report_Sales and Report_Logistics take its
            // m_matCostReportList.
            this.Report_Matrial = new Report_Matrial(m_selectedDataList, m_partnumberMatListMap, m_pnMatDataList);
            this.Report_Matrial.Dock = DockStyle.Fill;

            this.Report_Sales = new Report_Sales(this.m_str차수, this.m_str임율, this.m_str동가, this.m_환율Map, 
                m_selectedDataList, this.m_reduceRatePlanDt, 
                Report_Matrial.m_matCostReportList);
            this.Report_Sales.Dock = DockStyle.Fill;

            this.Report_OutSourcing = new Report_OutSourcing(this.m_yearAndCount, this.m_outSourcingCostDt);
            this.Report_OutSourcing.Dock = DockStyle.Fill;

            // Labor, Expenses and SG all read Report_Sales.m_salesReportList, so they must follow
            // Report_Sales.
            this.Report_Labor = new Report_Labor(this.m_wageIncreaseRate, this.m_yearAndCount, m_plantList, this.Report_Sales.m_salesReportList);
            this.Report_Labor.Dock = DockStyle.Fill;

            this.Report_Expenses = new Report_Expenses(this.m_yearAndCount, m_plantList, this.Report_Sales.m_salesReportList);
            this.Report_Expenses.Dock = DockStyle.Fill;

            this.Report_SG = new Report_SG(this.m_yearAndCount, m_plantList, this.Report_Sales.m_salesReportList);
            this.Report_SG.Dock = DockStyle.Fill;

            // Needs Report_OutSourcing.m_dt, so Report_OutSourcing must already exist.
            this.Report_Logistics = new Report_Logistics(this.m_yearAndCount, this.대당물류비, this.컨테이너당물류비, this.컨테이너점유율, this.Report_Matrial.m_matCostReportList, this.Report_OutSourcing.m_dt);
            this.Report_Logistics.Dock = DockStyle.Fill;

            // Takes the project name from the text box that InitInfoText filled.
            this.Report_Main = new Report_Main(this.textEdit프로젝트.Text);
            this.Report_Main.Dock = DockStyle.Fill;

            Report_ImcomeList = new List<UserControl>();

            // The outsourcing panel receives the logistics maps only after Report_Logistics
            // exists, and SetChart runs after them so the chart can use them.
            this.Report_OutSourcing.Set외주물류비(this.Report_Logistics.m_품번연도별물류비Map, this.Report_Logistics.m_연도별물류비천원Map);
            this.Report_OutSourcing.SetChart();

            //개선율별 레포트 생성
            foreach (var v in m_resuceMap.Keys) //1안 ~ N안
            {
                var reportKey = v;
                // Each scenario report combines its key with the plan maps and the outputs of the
                // sales, labor, expense, outsourcing and SG panels, so it must be created after
                // all of those.
                Report_Income report2 = new Report_Income(reportKey, m_resuceMap, m_yearCntMap,
                                                          this.Report_Sales.m_salesReportList, this.Report_Sales.m_입찰가격합계, this.Report_Labor.m_dt, this.Report_Expenses.m_dt, this.Report_OutSourcing.m_연도별외주가공비Dt, this.Report_SG.m_판관비추정Dt, this.m_4mDt);
                report2.Dock = System.Windows.Forms.DockStyle.Fill;
                Report_ImcomeList.Add(report2);
            }
        }

        /// <summary>
        /// All report fields are assigned in InitReportPanels and stay null when the plan dialog
        /// was not confirmed.
        /// </summary>
        private Report_Main Report_Main;
        private List<UserControl> Report_ImcomeList;
        private Report_Sales Report_Sales;
        private Report_Matrial Report_Matrial;
        private Report_OutSourcing Report_OutSourcing;
        private Report_Labor Report_Labor;
        private Report_Expenses Report_Expenses;
        private Report_SG Report_SG;
        private Report_Logistics Report_Logistics;
        private Report_Graph1 Report_Graph1;
        #endregion









    }
}
