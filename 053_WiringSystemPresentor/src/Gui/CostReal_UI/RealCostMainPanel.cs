/*
 * Collects every input of a real-cost estimate on one panel and hands them to a report window.
 * Each button opens a modal dialog; on OK it copies the dialog's result into a field and turns the
 * button blue, and afterwards it calls CheckDataVariable. That method enables the calculate button
 * only once all fifteen tested fields are non-null. Some steps depend on others: customer cost
 * data needs a project id, and purchase price and outsourced processing need that customer data,
 * so re-running the customer step resets both. A background worker started by the constructor
 * connects to SAP and publishes a finished RFC function for the purchase price step.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using SAP.Middleware.Connector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    /// <summary>
    /// Results are held as plain fields: each step's field is null until its dialog returns OK, and
    /// the handlers use null to tell that a step is still pending.
    /// </summary>
    public class RealCostMainPanel : UserControl
    {
        /// <summary>
        /// Null while unchosen and empty when OK was pressed with no tree node; 고객원가 treats both
        /// cases as no project.
        /// </summary>
        public string m_projectId;
        /// <summary>
        /// Table with columns 연도 and 생산수량, one row per production year; its row count is what the
        /// 생산연도 box shows as N개년.
        /// </summary>
        public DataTable m_yearAndCount = null;
        /// <summary>
        /// Chosen plants; 직접노무비 needs at least one, and only entry 0 is shown in the text box.
        /// </summary>
        public IList<CostFactoryProfile> m_plantList = null;
        /// <summary>
        /// m_wageRate, m_rate and m_wageIncreaseRate hold the text shown in the matching boxes and
        /// are set to null while their dialog is open, so cancelling leaves them null.
        /// </summary>
        public string m_wageRate = null;
        public string m_rate = null;
        public string m_wageIncreaseRate = null;

        /// <summary>
        /// Customer cost entries chosen in the 고객원가 dialog; the 부품구매가, 외주가공비 and 외주물류비 panels are
        /// built from it.
        /// </summary>
        List<CustomerCostData> m_selectedDataList = null;
        /// <summary>
        /// Material lists keyed by CustomerCostData.ID, filled by the same dialog as
        /// m_selectedDataList and reset together with it.
        /// </summary>
        Dictionary<string, List<PnMatData>> m_partnumberMatListMap = null;

        /// <summary>
        /// Purchase material result of the 부품구매가 dialog; cleared whenever customer data is
        /// reloaded.
        /// </summary>
        List<PnMatData> m_pnMatDataList = null;

        /// <summary>
        /// Table from the 외주가공비 dialog; also cleared whenever customer data is reloaded.
        /// </summary>
        DataTable m_outSourcingCostDt = null;

        /// <summary>
        /// 외주물류비
        /// </summary>
        List<PnLogisticsCost> 대당물류비 = null;
        /// <summary>
        /// These two lists and 대당물류비 are set and cleared together by the 외주물류비 handler.
        /// </summary>
        List<ContainerLogisticsCost> 컨테이너당물류비 = null;
        List<ContainerLogisticsShre> 컨테이너점유율 = null;

        /// <summary>
        /// Table from the 직접노무비 dialog, built from the year table and plant list current at that
        /// time.
        /// </summary>
        DataTable m_DirectLaberCost = null;

        /// <summary>
        /// Year and table from the 4M dialog; only m_4mDt is tested by CheckDataVariable, but both
        /// go to the report.
        /// </summary>
        string m_4mYear = null;
        DataTable m_4mDt = null;

        /// <summary>
        /// Each base input has a button that opens its dialog and a disabled text box that only
        /// displays the chosen value.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton프로젝트;
        private DevExpress.XtraEditors.TextEdit textEdit프로젝트;
        private DevExpress.XtraEditors.TextEdit textEdit임금인상율;
        private DevExpress.XtraEditors.TextEdit textEdit생산지정보;
        private DevExpress.XtraEditors.TextEdit textEdit기준환율;
        private DevExpress.XtraEditors.TextEdit textEdit기준임율;
        private DevExpress.XtraEditors.TextEdit textEdit생산연도;
        private DevExpress.XtraEditors.SimpleButton simpleButton생산연도;
        private DevExpress.XtraEditors.SimpleButton simpleButton생산지정보;
        private DevExpress.XtraEditors.SimpleButton simpleButton기준임율;
        private DevExpress.XtraEditors.SimpleButton simpleButton기준환율;
        private DevExpress.XtraEditors.SimpleButton simpleButton임금인상율;
        private DevExpress.XtraEditors.SimpleButton simpleButton4M정보;
        private DevExpress.XtraEditors.SimpleButton simpleButton외주가공비;
        private DevExpress.XtraEditors.SimpleButton simpleButton부품구매가;
        private DevExpress.XtraEditors.SimpleButton simpleButton고객원가;
        private DevExpress.XtraEditors.SimpleButton simpleButton공장정보셋팅;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton simpleButton외주물류비;
        private DevExpress.XtraEditors.SimpleButton simpleButton직접노무비;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;

        /// <summary>
        /// Invoke 변수
        /// </summary>
        public IRfcFunction SAP_function = null;

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fills the base information with defaults so only the cost steps must be run before
        /// calculating.
        /// </summary>
        public RealCostMainPanel()
        {
            InitializeComponent();

            // Started first so the SAP call runs on its worker while the rest of the constructor
            // and the user's first steps proceed.
            SapSetting();

            // Runs before the defaults below are assigned; the calculate button comes out
            // disabled, and it would stay so anyway because every cost result is still null.
            CheckDataVariable();

            textEdit프로젝트.Text = "OS";
            // Default project id paired with the text above; the project button replaces both.
            m_projectId = "553ee08125123f0d50ef06c8";

            m_wageRate = "2015년";
            textEdit기준임율.Text = "2015년";
            m_rate = "2015년";
            textEdit기준환율.Text = "2015년";
            m_wageIncreaseRate = "5";
            textEdit임금인상율.Text = "5";

            m_yearAndCount = new DataTable();
            m_yearAndCount.Columns.Add("연도");
            m_yearAndCount.Columns.Add("생산수량");

            // Seven rows starting two years after the current year: run in year Y they cover Y+2
            // through Y+8.
            for (int i = 0; i < 7; i++)
            {
                DataRow dr = m_yearAndCount.NewRow();
                // Years are stored as four-digit strings.
                dr["연도"] = System.DateTime.Now.AddYears(i + 2).ToString("yyyy");
                dr["생산수량"] = 0;
                m_yearAndCount.Rows.Add(dr);
            }

            // Row 0 gets its own quantity and rows 1 to 6 share another; these are the defaults
            // the 연도 및 수량 dialog shows for editing.
            m_yearAndCount.Rows[0]["생산수량"] = 56167;
            m_yearAndCount.Rows[1]["생산수량"] = 135000;
            m_yearAndCount.Rows[2]["생산수량"] = 135000;
            m_yearAndCount.Rows[3]["생산수량"] = 135000;
            m_yearAndCount.Rows[4]["생산수량"] = 135000;
            m_yearAndCount.Rows[5]["생산수량"] = 135000;
            m_yearAndCount.Rows[6]["생산수량"] = 135000;

            // With the seven rows above this shows 7개년.
            string 생산연도 = m_yearAndCount.Rows.Count.ToString() + "개년";
            textEdit생산연도.Text = 생산연도;

            m_plantList = new List<CostFactoryProfile>();

            // Keeps the first profile whose PlantName equals 경주 and stops; if none matches, the
            // list stays empty, the box shows an empty string and 직접노무비 refuses to run.
            IList<CostFactoryProfile> costPlantPro = HarnessAppSettings.OptionBomDB.Items<CostFactoryProfile>();
            foreach (CostFactoryProfile a in costPlantPro)
            {
                if (a.PlantName == "경주")
                {
                    m_plantList.Add(a);
                    break;
                }
            }

            string 지정보 = m_plantList.Count > 0 ? m_plantList[0].PlantName : "";

            textEdit생산지정보.Text = 지정보;
        }

        private void SapSetting()
        {
            // Only DoWork is wired, so completion is seen only through SAP_function becoming
            // non-null; if DoWork throws, BackgroundWorker holds the exception for
            // RunWorkerCompleted, which has no handler here, and SAP_function stays null.
            BackgroundWorker worker = new BackgroundWorker();
            //ReportProgress를 사용하기위해선 `WorkerReportsProgress'가 사전에 `True'로 설정되있어야 한다.
            worker.WorkerSupportsCancellation = true;
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(sapBw_DoWork);

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread: builds a destination from fixed logon parameters, creates
        /// ZMMF_SEND_INFORECORD, fills it, calls it and only then stores it in SAP_function.
        /// </summary>
        private void sapBw_DoWork(object sender, DoWorkEventArgs e)
        {
            RfcConfigParameters parameters = new RfcConfigParameters();

            parameters.Add(RfcConfigParameters.Name, "CEP");
            parameters.Add(RfcConfigParameters.MessageServerHost, "erp-msg.example");
            parameters.Add(RfcConfigParameters.LogonGroup, "IF_PUBLIC");
            parameters.Add(RfcConfigParameters.Client, "100");
            parameters.Add(RfcConfigParameters.User, "<SAP_USER>");
            parameters.Add(RfcConfigParameters.Password, "<SAP_PASSWORD>");
            parameters.Add(RfcConfigParameters.Language, "KO");
            parameters.Add(RfcConfigParameters.MessageServerService, "sapmsCEP");
            parameters.Add(RfcConfigParameters.SystemNumber, "10");

            RfcDestination destination = RfcDestinationManager.GetDestination(parameters);

            RfcRepository repository = destination.Repository;

            // Date window for the call, from 90 days before now up to today, both formatted as
            // yyyyMMdd.
            string last = System.DateTime.Now.AddDays(-90).ToString("yyyyMMdd");
            string today = System.DateTime.Now.ToString("yyyyMMdd");

            // SAP_function is published only after Invoke returns. A non-null value means the
            // call has finished.
            IRfcFunction function = repository.CreateFunction("ZMMF_SEND_INFORECORD");

            function.SetValue("i_werks", "1510");
            function.SetValue("i_fdatum", last);
            function.SetValue("i_tdatum", today);

            // IT_DATA gets exactly one row, with MATNR set, before the call.
            IRfcTable inTable = function.GetTable("IT_DATA");
            inTable.Append();
            inTable.SetValue("MATNR", "111");

            // Invoke blocks only this worker thread until SAP answers, so the panel stays
            // responsive meanwhile.
            function.Invoke(destination);

            SAP_function = function;
        }

        private void simpleButton프로젝트_Click(object sender, EventArgs e)
        {
            // Cleared first, so closing the dialog without OK leaves the project unset and the
            // calculate button disabled.
            m_projectId = null;

            // A wait form covers building the project tree panel and is closed before the modal
            // dialog opens, so it never sits over the dialog.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("실제원가");
            SplashScreenManager.Default.SetWaitFormDescription("Project Tree 로딩..");

            TestGridForm selectPnOfProjectForm = new TestGridForm(new DataTable());
            selectPnOfProjectForm.Controls.Clear();
            SelectProjectPanel _SelectProjectPanel = new SelectProjectPanel();
            selectPnOfProjectForm.Controls.Add(_SelectProjectPanel);
            _SelectProjectPanel.Dock = DockStyle.Fill;
            selectPnOfProjectForm.Size = new System.Drawing.Size(300, 500);
            selectPnOfProjectForm.Text = "Project Infomation";
            selectPnOfProjectForm.StartPosition = FormStartPosition.CenterParent;

            SplashScreenManager.CloseForm();

            // OK with no tree node selected stores an empty id, which 고객원가 rejects just like null.
            if (selectPnOfProjectForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ProjectTreeItem p = _SelectProjectPanel.m_selectedProjectNode;

                if (p != null)
                {
                    textEdit프로젝트.Text = p.Name;
                    m_projectId = p.ID;
                }
                else
                {
                    textEdit프로젝트.Text = "";
                    m_projectId = "";
                }
            }

            CheckDataVariable();
        }

        private void simpleButton생산연도_Click(object sender, EventArgs e)
        {
            // The box is blanked while the dialog is open; on cancel it stays blank although
            // m_yearAndCount keeps its earlier table.
            textEdit생산연도.Text = "";

            InputYearAndCountPanel inputYearAndCountPanel = new InputYearAndCountPanel();

            if (m_yearAndCount != null)
            {
                // Existing rows are handed to the grid so the user edits the current values rather
                // than starting empty.
                inputYearAndCountPanel.gridControl1.DataSource = m_yearAndCount;
                inputYearAndCountPanel.gridView1.RefreshData();
                inputYearAndCountPanel.gridView1.BestFitColumns();
            }

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(inputYearAndCountPanel, "연도 및 생산수량 입력", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                // The panel's m_dt replaces the table as a whole; results already built from the
                // old table, such as direct labour, are not redone.
                m_yearAndCount = inputYearAndCountPanel.m_dt;

                string 생산연도 = m_yearAndCount.Rows.Count.ToString() + "개년";
                textEdit생산연도.Text = 생산연도;
            }

            CheckDataVariable();
        }

        private void simpleButton생산지정보_Click(object sender, EventArgs e)
        {
            // Set to null rather than emptied, so cancelling leaves 직접노무비 blocked by its null
            // check.
            m_plantList = null;

            textEdit생산지정보.Text = "";

            // The ID column is hidden from this panel's grid before the dialog is shown.
            SelectFactoryPanel plantProfilePanel = new SelectFactoryPanel();
            ((ColumnView)plantProfilePanel.gridView1).Columns["ID"].Visible = false;

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(plantProfilePanel, "생산지 정보 선택", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                m_plantList = plantProfilePanel.m_selPlantList;

                string 지정보 = m_plantList[0].PlantName;

                textEdit생산지정보.Text = 지정보;
            }

            CheckDataVariable();
        }

        private void simpleButton기준임율_Click(object sender, EventArgs e)
        {
            m_wageRate = null;

            textEdit기준임율.Text = "";

            // Collects each distinct strWageRate in first-seen storage order; the Contains check
            // keeps duplicates out of the combo box.
            List<string> wageRateList = new List<string>();
            IList<CostReportDbKeyData> keyDatas = HarnessAppSettings.OptionBomDB.Items<CostReportDbKeyData>();
            foreach (CostReportDbKeyData key in keyDatas)
            {
                if (!wageRateList.Contains(key.strWageRate))
                {
                    wageRateList.Add(key.strWageRate);
                }
            }

            SelectRealCostComboBoxPanel selectRealCostComboBoxPanel = new SelectRealCostComboBoxPanel();

            foreach (string rate in wageRateList)
            {
                selectRealCostComboBoxPanel.comboBoxEdit1.Properties.Items.Add(rate);
            }

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(selectRealCostComboBoxPanel, "기준 임율 선택", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                // OK without a selection leaves m_wageRate null and the calculate button disabled.
                if (selectRealCostComboBoxPanel.comboBoxEdit1.SelectedItem != null)
                {
                    textEdit기준임율.Text = selectRealCostComboBoxPanel.comboBoxEdit1.SelectedItem.ToString();

                    m_wageRate = textEdit기준임율.Text;
                }
            }

            CheckDataVariable();
        }

        private void simpleButton기준환율_Click(object sender, EventArgs e)
        {
            // Same flow as the wage rate button, over the distinct strRates values.
            m_rate = null;

            textEdit기준환율.Text = "";

            List<string> rateList = new List<string>();
            IList<CostReportDbKeyData> keyDatas = HarnessAppSettings.OptionBomDB.Items<CostReportDbKeyData>();
            foreach (CostReportDbKeyData key in keyDatas)
            {
                if (!rateList.Contains(key.strRates))
                {
                    rateList.Add(key.strRates);
                }
            }

            SelectRealCostComboBoxPanel selectRealCostComboBoxPanel = new SelectRealCostComboBoxPanel();

            foreach (string rate in rateList)
            {
                selectRealCostComboBoxPanel.comboBoxEdit1.Properties.Items.Add(rate);
            }

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(selectRealCostComboBoxPanel, "기준 환율 선택", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                if (selectRealCostComboBoxPanel.comboBoxEdit1.SelectedItem != null)
                {
                    textEdit기준환율.Text = selectRealCostComboBoxPanel.comboBoxEdit1.SelectedItem.ToString();

                    m_rate = textEdit기준환율.Text;
                }
            }

            CheckDataVariable();
        }

        private void simpleButton임금인상율_Click(object sender, EventArgs e)
        {
            m_wageIncreaseRate = null;

            textEdit임금인상율.Text = "";

            // The input form's text is stored as typed with no parsing here, so even an empty
            // entry counts as set for CheckDataVariable.
            CostTextInputForm costTextInputForm = new CostTextInputForm();
            costTextInputForm.labelControl1.Text = "임금 인상율 입력";
            costTextInputForm.Text = "임금 인상율";

            if (costTextInputForm.ShowDialog() == DialogResult.OK)
            {
                textEdit임금인상율.Text = costTextInputForm.textEdit1.Text;

                m_wageIncreaseRate = textEdit임금인상율.Text;
            }

            CheckDataVariable();
        }

        private void simpleButton공장정보셋팅_Click(object sender, EventArgs e)
        {
            // Opened modeless with Show, so the next line runs at once; nothing in this handler
            // changes a tested field.
            CostDbFactoryPanel costDbFactoryPanel = new CostDbFactoryPanel();

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(costDbFactoryPanel, "공장 프로파일 설정", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;
            realCostEmptyForm.Show();

            CheckDataVariable();
        }

        private void simpleButton고객원가_Click(object sender, EventArgs e)
        {
            // Null or empty id means no project, and customer cost data is loaded per project, so
            // nothing is reset here.
            if (string.IsNullOrEmpty(m_projectId))
            {
                //프로젝트 먼저 선택
                MessBox 프로젝트먼저 = new MessBox("프로젝트를 먼저 선택해주세요.");
                DialogResult res = 프로젝트먼저.ShowDialog();
                return;
            }

            // Confirmation appears only when earlier customer data exists; answering No leaves
            // every result untouched.
            if (m_selectedDataList != null)
            {
                YesNoBox yesNoBox = new YesNoBox("실제 원가", "기존 셋팅된 값들이 사라집니다.\n\r(고객원가, 부품구매가, 외주가공비)\n\r재설정 하시겠습니까?", false);

                if (yesNoBox.ShowDialog() == DialogResult.No) return;
            }

            // Resets customer data and the two results built from it and turns their buttons
            // black; logistics, labour and 4M results are kept.
            m_selectedDataList = null;
            m_partnumberMatListMap = null;
            simpleButton고객원가.ForeColor = System.Drawing.Color.Black;

            m_pnMatDataList = null;
            simpleButton부품구매가.ForeColor = System.Drawing.Color.Black;

            m_outSourcingCostDt = null;
            simpleButton외주가공비.ForeColor = System.Drawing.Color.Black;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("실제원가");
            SplashScreenManager.Default.SetWaitFormDescription("고객원가 Data 로딩..");

            // The panel is created while the wait form shows, and the wait form is closed before
            // the modal dialog opens.
            SelectCustomerCostPanel selectCustomerCostPanel = new SelectCustomerCostPanel(m_projectId);

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(selectCustomerCostPanel, "고객원가 Data 선택", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            SplashScreenManager.CloseForm();

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                // Both customer fields are taken from the same panel in one step, so they always
                // belong to the same selection.
                m_selectedDataList = selectCustomerCostPanel.m_selectedDataList;
                m_partnumberMatListMap = selectCustomerCostPanel.m_partnumberMatListMap;
                // Blue marks a step whose result is set; black marks it pending.
                simpleButton고객원가.ForeColor = System.Drawing.Color.Blue;
            }

            CheckDataVariable();
        }

        private void simpleButtonViewSelectPnList_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton부품구매가_Click(object sender, EventArgs e)
        {
            // SAP_function is assigned on the background worker started in the constructor. It
            // stays null until that worker finishes Invoke, so this button refuses to run
            // until then.
            if (SAP_function == null)
            {
                MessBox sap연결 = new MessBox("SAP 연결중입니다.\n\r잠시 후 다시 시도해주세요.");
                DialogResult res = sap연결.ShowDialog();
                return;
            }
            // Guards run in order: SAP ready, then customer data present, then confirmation before
            // overwriting an earlier result.
            if (m_selectedDataList == null)
            {
                MessBox sap연결 = new MessBox("고객원가 Data를 먼저 실행해주세요.");
                DialogResult res = sap연결.ShowDialog();
                return;
            }
            if (m_pnMatDataList != null)
            {
                YesNoBox yesNoBox = new YesNoBox("실제 원가", "기존 셋팅된 값들이 사라집니다.\n\r재설정 하시겠습니까?", false);

                if (yesNoBox.ShowDialog() == DialogResult.No) return;
            }

            m_pnMatDataList = null;
            simpleButton부품구매가.ForeColor = System.Drawing.Color.Black;

            // Sums BOM quantities per material code over the selected customer data; see
            // SetCoustomerMatData.
            var totalMatData = SetCoustomerMatData();

            // The panel receives the finished SAP function together with the customer data and its
            // material map.
            TotalMatrialCostSettingPanel totalMatrialCostSettingPanel = new TotalMatrialCostSettingPanel(SAP_function, m_selectedDataList, m_partnumberMatListMap);

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(totalMatrialCostSettingPanel, "구매 재료비 Setting", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                m_pnMatDataList = totalMatrialCostSettingPanel.m_totalMatData;
                simpleButton부품구매가.ForeColor = System.Drawing.Color.Blue;
            }

            CheckDataVariable();
        }

        private void simpleButton외주가공비_Click(object sender, EventArgs e)
        {
            if (m_selectedDataList == null)
            {
                MessBox sap연결 = new MessBox("고객원가 Data를 먼저 실행해주세요.");
                DialogResult res = sap연결.ShowDialog();
                return;
            }

            if (m_outSourcingCostDt != null)
            {
                YesNoBox yesNoBox = new YesNoBox("실제 원가", "기존 셋팅된 값들이 사라집니다.\n\r재설정 하시겠습니까?", false);

                if (yesNoBox.ShowDialog() == DialogResult.No) return;
            }

            m_outSourcingCostDt = null;
            simpleButton외주가공비.ForeColor = System.Drawing.Color.Black;

            InputOutSourcingCost inputOutSourcingCost = new InputOutSourcingCost(m_selectedDataList);

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(inputOutSourcingCost, "외주 가공비 입력", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                m_outSourcingCostDt = inputOutSourcingCost.m_dt;
                simpleButton외주가공비.ForeColor = System.Drawing.Color.Blue;
            }

            CheckDataVariable();
        }

        private void simpleButton외주물류비_Click(object sender, EventArgs e)
        {
            // Only 대당물류비 is tested for the overwrite prompt; the three logistics lists are always
            // replaced together.
            if (대당물류비 != null)
            {
                YesNoBox yesNoBox = new YesNoBox("실제 원가", "기존 셋팅된 값들이 사라집니다.\n\r재설정 하시겠습니까?", false);

                if (yesNoBox.ShowDialog() == DialogResult.No) return;
            }

            대당물류비 = null;
            컨테이너당물류비 = null;
            컨테이너점유율 = null;

            simpleButton외주물류비.ForeColor = System.Drawing.Color.Black;

            InputOutSourcingMaterialCost inputOutSourcingMaterialCost = new InputOutSourcingMaterialCost(m_selectedDataList);

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(inputOutSourcingMaterialCost, "외주 물류비 입력", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                대당물류비 = inputOutSourcingMaterialCost.대당물류비;
                컨테이너당물류비 = inputOutSourcingMaterialCost.컨테이너당물류비;
                컨테이너점유율 = inputOutSourcingMaterialCost.컨테이너점유율;
                simpleButton외주물류비.ForeColor = System.Drawing.Color.Blue;
            }

            CheckDataVariable();
        }

        private void simpleButton직접노무비_Click(object sender, EventArgs e)
        {
            // A null list and an empty list show the same message, since both leave no plant to
            // cost labour for.
            if (m_plantList == null)
            {
                MessBox sap연결 = new MessBox("거점 공장을 먼저 선택해주세요.");
                DialogResult res = sap연결.ShowDialog();
                return;
            }
            if (m_plantList.Count == 0)
            {
                MessBox sap연결 = new MessBox("거점 공장을 먼저 선택해주세요.");
                DialogResult res = sap연결.ShowDialog();
                return;
            }
            if (m_yearAndCount == null)
            {
                MessBox sap연결 = new MessBox("연도 및 수량을 먼저 입력해주세요.");
                DialogResult res = sap연결.ShowDialog();
                return;
            }

            if (m_DirectLaberCost != null)
            {
                YesNoBox yesNoBox = new YesNoBox("실제 원가", "기존 셋팅된 값들이 사라집니다.\n\r재설정 하시겠습니까?", false);

                if (yesNoBox.ShowDialog() == DialogResult.No) return;
            }

            m_DirectLaberCost = null;
            simpleButton직접노무비.ForeColor = System.Drawing.Color.Black;

            // The labour panel takes the current years and plants; changing either later does not
            // redo this table, so this step has to be run again after such a change.
            DirectLaborCostPanel directLaborCostPanel = new DirectLaborCostPanel(m_yearAndCount, m_plantList);

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(directLaborCostPanel, "직접 노무비 입력", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                m_DirectLaberCost = directLaborCostPanel.m_dt;
                simpleButton직접노무비.ForeColor = System.Drawing.Color.Blue;
            }

            CheckDataVariable();
        }

        private void simpleButton4M정보_Click(object sender, EventArgs e)
        {
            // Overwrite prompt only when a 4M table already exists.
            if (m_4mDt != null)
            {
                YesNoBox yesNoBox = new YesNoBox("실제 원가", "기존 셋팅된 값들이 사라집니다.\n\r재설정 하시겠습니까?", false);

                if (yesNoBox.ShowDialog() == DialogResult.No) return;
            }

            m_4mDt = null;
            simpleButton4M정보.ForeColor = System.Drawing.Color.Black;

            // 4M input is built from the year table; m_4mYear is taken from the panel together
            // with its table.
            Input4MDataPanel input4MDataPanel = new Input4MDataPanel(m_yearAndCount);

            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(input4MDataPanel, "4M 정보 입력", true);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;

            if (realCostEmptyForm.ShowDialog() == DialogResult.OK)
            {
                m_4mDt = input4MDataPanel.m_dt;
                m_4mYear = input4MDataPanel.m_4mYear;
                simpleButton4M정보.ForeColor = System.Drawing.Color.Blue;
            }

            CheckDataVariable();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Passes every collected value, including m_4mYear, which CheckDataVariable does not
            // test.
            RealCostResultPanel realCostResultPanel = new RealCostResultPanel(m_projectId, m_yearAndCount, m_plantList, m_wageRate, m_rate, m_wageIncreaseRate, m_selectedDataList, m_partnumberMatListMap, m_pnMatDataList, m_outSourcingCostDt, 대당물류비, 컨테이너당물류비, 컨테이너점유율, m_DirectLaberCost, m_4mYear, m_4mDt);

            // Modeless and maximized, so this panel stays usable and several report windows can be
            // open at once.
            RealCostEmptyForm realCostEmptyForm = new RealCostEmptyForm(realCostResultPanel, "Real Cost Estimation Report", false);
            realCostEmptyForm.StartPosition = FormStartPosition.CenterParent;
            realCostEmptyForm.WindowState = FormWindowState.Maximized;
            realCostEmptyForm.Show();
        }

        /// <summary>
        /// Enables the calculate button only when all fifteen tested fields are non-null; emptiness
        /// is not checked, so an empty project id or an empty list still passes.
        /// </summary>
        private void CheckDataVariable()
        {
            if (m_projectId != null && m_yearAndCount != null && m_plantList != null && m_wageRate != null && m_rate != null && m_wageIncreaseRate != null
                && m_selectedDataList != null && m_partnumberMatListMap != null && m_pnMatDataList != null && m_outSourcingCostDt != null && m_4mDt != null && 대당물류비 != null && 컨테이너당물류비 != null && 컨테이너점유율 != null && m_DirectLaberCost != null)
            {
                simpleButtonOk.Enabled = true;
            }
            else
            {
                simpleButtonOk.Enabled = false;
            }
        }

        private Dictionary<string, double> SetCoustomerMatData()
        {
            Dictionary<string, double> returnData = new Dictionary<string, double>();

            foreach (CustomerCostData a in m_selectedDataList)
            {
                //재료비 BOM 가져오기
                if (!m_partnumberMatListMap.ContainsKey(a.ID)) continue;

                List<PnMatData> matDataList = m_partnumberMatListMap[a.ID];

                foreach (PnMatData pnMatData in matDataList)
                {
                    double i = 0;

                    try
                    {
                        i = Convert.ToDouble(pnMatData.소요량);
                    }
                    catch
                    {

                    }

                    if (i == 0) continue;

                    // The first occurrence of a code adds it, and later occurrences accumulate
                    // onto it.
                    if (returnData.ContainsKey(pnMatData.YURACODE))
                    {
                        returnData[pnMatData.YURACODE] = returnData[pnMatData.YURACODE] + i;
                    }
                    else
                    {
                        returnData.Add(pnMatData.YURACODE, i);
                    }
                }
            }


            return returnData;
        }

        /// <summary>
        /// Disposes the designer components, then lets the base control dispose itself and its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: base information buttons and read-only boxes sit in a group box on the
        /// left, cost input buttons in a column to the right, the calculate button at the far
        /// right, and two pictures between the columns; each button's Click is wired to its handler
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealCostMainPanel));
            this.simpleButton프로젝트 = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit프로젝트 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit임금인상율 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit생산지정보 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit기준환율 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit기준임율 = new DevExpress.XtraEditors.TextEdit();
            this.textEdit생산연도 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton생산연도 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton생산지정보 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton기준임율 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton기준환율 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton임금인상율 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton4M정보 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton외주가공비 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton부품구매가 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton고객원가 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton공장정보셋팅 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton외주물류비 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton직접노무비 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit프로젝트.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit임금인상율.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit생산지정보.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준환율.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준임율.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit생산연도.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton프로젝트
            // 
            this.simpleButton프로젝트.Location = new System.Drawing.Point(17, 20);
            this.simpleButton프로젝트.Name = "simpleButton프로젝트";
            this.simpleButton프로젝트.Size = new System.Drawing.Size(103, 26);
            this.simpleButton프로젝트.TabIndex = 44;
            this.simpleButton프로젝트.Text = "Project";
            this.simpleButton프로젝트.Click += new System.EventHandler(this.simpleButton프로젝트_Click);
            // 
            // textEdit프로젝트
            // 
            this.textEdit프로젝트.Enabled = false;
            this.textEdit프로젝트.Location = new System.Drawing.Point(126, 20);
            this.textEdit프로젝트.Name = "textEdit프로젝트";
            this.textEdit프로젝트.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdit프로젝트.Properties.Appearance.Options.UseFont = true;
            this.textEdit프로젝트.Size = new System.Drawing.Size(81, 26);
            this.textEdit프로젝트.TabIndex = 43;
            // 
            // textEdit임금인상율
            // 
            this.textEdit임금인상율.Enabled = false;
            this.textEdit임금인상율.Location = new System.Drawing.Point(126, 148);
            this.textEdit임금인상율.Name = "textEdit임금인상율";
            this.textEdit임금인상율.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdit임금인상율.Properties.Appearance.Options.UseFont = true;
            this.textEdit임금인상율.Size = new System.Drawing.Size(81, 26);
            this.textEdit임금인상율.TabIndex = 54;
            // 
            // textEdit생산지정보
            // 
            this.textEdit생산지정보.Enabled = false;
            this.textEdit생산지정보.Location = new System.Drawing.Point(126, 180);
            this.textEdit생산지정보.Name = "textEdit생산지정보";
            this.textEdit생산지정보.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdit생산지정보.Properties.Appearance.Options.UseFont = true;
            this.textEdit생산지정보.Size = new System.Drawing.Size(81, 26);
            this.textEdit생산지정보.TabIndex = 53;
            // 
            // textEdit기준환율
            // 
            this.textEdit기준환율.Enabled = false;
            this.textEdit기준환율.Location = new System.Drawing.Point(125, 116);
            this.textEdit기준환율.Name = "textEdit기준환율";
            this.textEdit기준환율.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdit기준환율.Properties.Appearance.Options.UseFont = true;
            this.textEdit기준환율.Size = new System.Drawing.Size(81, 26);
            this.textEdit기준환율.TabIndex = 52;
            // 
            // textEdit기준임율
            // 
            this.textEdit기준임율.Enabled = false;
            this.textEdit기준임율.Location = new System.Drawing.Point(125, 84);
            this.textEdit기준임율.Name = "textEdit기준임율";
            this.textEdit기준임율.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdit기준임율.Properties.Appearance.Options.UseFont = true;
            this.textEdit기준임율.Size = new System.Drawing.Size(81, 26);
            this.textEdit기준임율.TabIndex = 51;
            // 
            // textEdit생산연도
            // 
            this.textEdit생산연도.Enabled = false;
            this.textEdit생산연도.Location = new System.Drawing.Point(126, 52);
            this.textEdit생산연도.Name = "textEdit생산연도";
            this.textEdit생산연도.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEdit생산연도.Properties.Appearance.Options.UseFont = true;
            this.textEdit생산연도.Size = new System.Drawing.Size(81, 26);
            this.textEdit생산연도.TabIndex = 50;
            // 
            // simpleButton생산연도
            // 
            this.simpleButton생산연도.Location = new System.Drawing.Point(17, 52);
            this.simpleButton생산연도.Name = "simpleButton생산연도";
            this.simpleButton생산연도.Size = new System.Drawing.Size(103, 26);
            this.simpleButton생산연도.TabIndex = 55;
            this.simpleButton생산연도.Text = "연도 및 수량";
            this.simpleButton생산연도.Click += new System.EventHandler(this.simpleButton생산연도_Click);
            // 
            // simpleButton생산지정보
            // 
            this.simpleButton생산지정보.Location = new System.Drawing.Point(17, 180);
            this.simpleButton생산지정보.Name = "simpleButton생산지정보";
            this.simpleButton생산지정보.Size = new System.Drawing.Size(103, 26);
            this.simpleButton생산지정보.TabIndex = 56;
            this.simpleButton생산지정보.Text = "거점 공장";
            this.simpleButton생산지정보.Click += new System.EventHandler(this.simpleButton생산지정보_Click);
            // 
            // simpleButton기준임율
            // 
            this.simpleButton기준임율.Location = new System.Drawing.Point(17, 84);
            this.simpleButton기준임율.Name = "simpleButton기준임율";
            this.simpleButton기준임율.Size = new System.Drawing.Size(103, 26);
            this.simpleButton기준임율.TabIndex = 57;
            this.simpleButton기준임율.Text = "기준 임율";
            this.simpleButton기준임율.Click += new System.EventHandler(this.simpleButton기준임율_Click);
            // 
            // simpleButton기준환율
            // 
            this.simpleButton기준환율.Location = new System.Drawing.Point(17, 116);
            this.simpleButton기준환율.Name = "simpleButton기준환율";
            this.simpleButton기준환율.Size = new System.Drawing.Size(103, 26);
            this.simpleButton기준환율.TabIndex = 58;
            this.simpleButton기준환율.Text = "기준 환율";
            this.simpleButton기준환율.Click += new System.EventHandler(this.simpleButton기준환율_Click);
            // 
            // simpleButton임금인상율
            // 
            this.simpleButton임금인상율.Location = new System.Drawing.Point(17, 148);
            this.simpleButton임금인상율.Name = "simpleButton임금인상율";
            this.simpleButton임금인상율.Size = new System.Drawing.Size(103, 26);
            this.simpleButton임금인상율.TabIndex = 59;
            this.simpleButton임금인상율.Text = "임금 인상율";
            this.simpleButton임금인상율.Click += new System.EventHandler(this.simpleButton임금인상율_Click);
            // 
            // simpleButton4M정보
            // 
            this.simpleButton4M정보.Appearance.Options.UseBackColor = true;
            this.simpleButton4M정보.Location = new System.Drawing.Point(401, 214);
            this.simpleButton4M정보.Name = "simpleButton4M정보";
            this.simpleButton4M정보.Size = new System.Drawing.Size(94, 39);
            this.simpleButton4M정보.TabIndex = 63;
            this.simpleButton4M정보.Text = "4M 정보";
            this.simpleButton4M정보.Click += new System.EventHandler(this.simpleButton4M정보_Click);
            // 
            // simpleButton외주가공비
            // 
            this.simpleButton외주가공비.Appearance.Options.UseBackColor = true;
            this.simpleButton외주가공비.Location = new System.Drawing.Point(401, 79);
            this.simpleButton외주가공비.Name = "simpleButton외주가공비";
            this.simpleButton외주가공비.Size = new System.Drawing.Size(94, 39);
            this.simpleButton외주가공비.TabIndex = 62;
            this.simpleButton외주가공비.Text = "외주 가공비";
            this.simpleButton외주가공비.Click += new System.EventHandler(this.simpleButton외주가공비_Click);
            // 
            // simpleButton부품구매가
            // 
            this.simpleButton부품구매가.Appearance.Options.UseBackColor = true;
            this.simpleButton부품구매가.Location = new System.Drawing.Point(401, 33);
            this.simpleButton부품구매가.Name = "simpleButton부품구매가";
            this.simpleButton부품구매가.Size = new System.Drawing.Size(94, 39);
            this.simpleButton부품구매가.TabIndex = 61;
            this.simpleButton부품구매가.Text = "부품 구매가";
            this.simpleButton부품구매가.Click += new System.EventHandler(this.simpleButton부품구매가_Click);
            // 
            // simpleButton고객원가
            // 
            this.simpleButton고객원가.Appearance.Options.UseBackColor = true;
            this.simpleButton고객원가.Location = new System.Drawing.Point(251, 33);
            this.simpleButton고객원가.Name = "simpleButton고객원가";
            this.simpleButton고객원가.Size = new System.Drawing.Size(94, 85);
            this.simpleButton고객원가.TabIndex = 60;
            this.simpleButton고객원가.Text = "고객원가\r\n견적서";
            this.simpleButton고객원가.Click += new System.EventHandler(this.simpleButton고객원가_Click);
            // 
            // simpleButton공장정보셋팅
            // 
            this.simpleButton공장정보셋팅.Location = new System.Drawing.Point(17, 212);
            this.simpleButton공장정보셋팅.Name = "simpleButton공장정보셋팅";
            this.simpleButton공장정보셋팅.Size = new System.Drawing.Size(190, 26);
            this.simpleButton공장정보셋팅.TabIndex = 81;
            this.simpleButton공장정보셋팅.Text = "공장 정보 관리";
            this.simpleButton공장정보셋팅.Click += new System.EventHandler(this.simpleButton공장정보셋팅_Click);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(544, 33);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(94, 85);
            this.simpleButtonOk.TabIndex = 90;
            this.simpleButtonOk.Text = "실제원가\r\n계산";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButton외주물류비
            // 
            this.simpleButton외주물류비.Appearance.Options.UseBackColor = true;
            this.simpleButton외주물류비.Location = new System.Drawing.Point(401, 124);
            this.simpleButton외주물류비.Name = "simpleButton외주물류비";
            this.simpleButton외주물류비.Size = new System.Drawing.Size(94, 39);
            this.simpleButton외주물류비.TabIndex = 93;
            this.simpleButton외주물류비.Text = "외주 물류비";
            this.simpleButton외주물류비.Click += new System.EventHandler(this.simpleButton외주물류비_Click);
            // 
            // simpleButton직접노무비
            // 
            this.simpleButton직접노무비.Appearance.Options.UseBackColor = true;
            this.simpleButton직접노무비.Location = new System.Drawing.Point(401, 169);
            this.simpleButton직접노무비.Name = "simpleButton직접노무비";
            this.simpleButton직접노무비.Size = new System.Drawing.Size(94, 39);
            this.simpleButton직접노무비.TabIndex = 94;
            this.simpleButton직접노무비.Text = "직접 노무비";
            this.simpleButton직접노무비.Click += new System.EventHandler(this.simpleButton직접노무비_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton프로젝트);
            this.groupBox1.Controls.Add(this.textEdit프로젝트);
            this.groupBox1.Controls.Add(this.textEdit생산연도);
            this.groupBox1.Controls.Add(this.textEdit기준임율);
            this.groupBox1.Controls.Add(this.textEdit기준환율);
            this.groupBox1.Controls.Add(this.textEdit생산지정보);
            this.groupBox1.Controls.Add(this.textEdit임금인상율);
            this.groupBox1.Controls.Add(this.simpleButton생산연도);
            this.groupBox1.Controls.Add(this.simpleButton생산지정보);
            this.groupBox1.Controls.Add(this.simpleButton기준임율);
            this.groupBox1.Controls.Add(this.simpleButton기준환율);
            this.groupBox1.Controls.Add(this.simpleButton임금인상율);
            this.groupBox1.Controls.Add(this.simpleButton공장정보셋팅);
            this.groupBox1.Location = new System.Drawing.Point(15, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(221, 251);
            this.groupBox1.TabIndex = 96;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Base Information";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(351, 65);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(37, 26);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 97;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(501, 65);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(37, 26);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 98;
            this.pictureBox3.TabStop = false;
            // 
            // RealCostMainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton직접노무비);
            this.Controls.Add(this.simpleButton외주물류비);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButton4M정보);
            this.Controls.Add(this.simpleButton외주가공비);
            this.Controls.Add(this.simpleButton부품구매가);
            this.Controls.Add(this.simpleButton고객원가);
            this.Name = "RealCostMainPanel";
            this.Size = new System.Drawing.Size(658, 277);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit프로젝트.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit임금인상율.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit생산지정보.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준환율.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit기준임율.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit생산연도.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
