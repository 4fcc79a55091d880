/*
 * Loads saved cost-rate settings into a tab-based set of DevExpress grids, and turns edited grid
 * tables back into model lists. The constructor reads the first stored CostRateDbModel record,
 * deserializes each of its JSON string properties into a typed list, and builds a DataTable from
 * each list for its grid. Processing-cost data becomes a dictionary of tables that is turned into
 * tab pages, not bound to a single grid. The GetXxxData converters do the reverse: each reads a
 * DataTable and rebuilds the model list, with GetSerializeStr producing the JSON text that
 * DeSerialize reads back. InitializeComponent must run before anything touches the grid fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.Controls;
using WiringSystem.Model;

using MongoRepository;

using System.Collections;
using System.Data;

using WiringSystem.Presentor;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostRateSettingPanel : UserControl
    {
        /// <summary>
        /// Grid controls and views are public, while the layout, tab and menu members below are
        /// private. The constructor sets each grid's DataSource and then calls BestFitColumns on
        /// its view.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridControlWageRate;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewWageRate;
        public DevExpress.XtraGrid.GridControl gridControlRates;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewRates;
        public DevExpress.XtraGrid.GridControl gridControlTariffRate;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewTariffRate;
        public DevExpress.XtraGrid.GridControl gridControlLdcRate;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewLdcRate;
        public DevExpress.XtraGrid.GridControl gridControlLossRate;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewLossRate;
        public DevExpress.XtraGrid.GridControl gridControlScrapRate;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewScrapRate;
        public DevExpress.XtraGrid.GridControl gridControlTwistSldManagement;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewTwistSldManagement;
        public DevExpress.XtraGrid.GridControl gridControlEtcCostManagementRate;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewEtcCostManagementRate;
        public DevExpress.XtraGrid.GridControl gridControlWireCost;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewWireCost;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageWage;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageRev;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageProcessingCost;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageCopperCost;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.GroupControl groupControlLossRate;
        private DevExpress.XtraEditors.GroupControl groupControlTwistSldManagement;
        private DevExpress.XtraEditors.GroupControl groupControlScrapRate;
        private DevExpress.XtraEditors.GroupControl groupControlEtcCostManagementRate;
        private DevExpress.XtraEditors.GroupControl groupControlWageRate;
        private DevExpress.XtraEditors.GroupControl groupControlRates;
        private DevExpress.XtraEditors.GroupControl groupControlWireCost;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlProcessingCost;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// Menu items and buttons are created by InitializeComponent. Their click handlers are not
        /// attached in this constructor.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 전선가격ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 전선가격추가ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 전선가격삭제ToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.MenuStrip menuStrip7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.MenuStrip menuStrip6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.MenuStrip menuStrip5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.MenuStrip menuStrip4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.MenuStrip menuStrip3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem excelUploadToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toExcelToolStripMenuItem6;
        private System.Windows.Forms.MenuStrip menuStrip8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private DevExpress.XtraEditors.GroupControl groupControlProcessingCost;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSaveDB;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveYear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddYear;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveRev;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddRev;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOpenFolder;
        private DevExpress.XtraEditors.GroupControl groupControlTariffRate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private DevExpress.XtraEditors.GroupControl groupControlLdcRate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.MenuStrip menuStrip10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.MenuStrip menuStrip9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        /// <summary>
        /// Designer component container, null until InitializeComponent fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        

        #region 생성자 && 외부 프로젝트


        /// <summary>
        /// Builds the whole panel: wires the grid mouse handlers, loads and binds the saved data,
        /// and attaches the shared code lookup to three grids. The work is in the constructor, so
        /// any failure in the database read or the deserialization stops the control from being
        /// created.
        /// </summary>
        public CostRateSettingPanel()
        {

            // Must come first, because every line after it dereferences grid fields that
            // InitializeComponent creates.
            InitializeComponent();

            this.gridControlLdcRate.MouseClick += new MouseEventHandler(gridControlLdcRate_MouseClick);
            this.gridControlTariffRate.MouseClick += new MouseEventHandler(gridControlTriffRate_MouseClick);
            this.gridControlLossRate.MouseClick += new MouseEventHandler(gridControlLossRate_MouseClick);
            this.gridControlScrapRate.MouseClick += new MouseEventHandler(gridControlScrapRate_MouseClick);
            this.gridControlTwistSldManagement.MouseClick += new MouseEventHandler(gridControlTwistSldManagement_MouseClick);
            this.gridControlEtcCostManagementRate.MouseClick += new MouseEventHandler(gridControlEtcCostManagementRate_MouseClick);
            this.gridControlWireCost.MouseClick += new MouseEventHandler(gridControlWireCost_MouseClick);

            // Every list starts empty, so when no record is stored the table builders still get
            // valid, empty input and the grids bind to empty tables instead of null.
            List<LossRate> lossRateData = new List<LossRate>();
            List<ScrapRate> scrapRateData = new List<ScrapRate>();
            List<TwistSldManagement> twistSldManagementData = new List<TwistSldManagement>();
            List<EtcCostManagementRate> etcCostManagementRateData = new List<EtcCostManagementRate>();
            List<WageRate> wageRateData = new List<WageRate>();
            List<Rates> rateData = new List<Rates>();
            List<LdcRate> ldcRateData = new List<LdcRate>();
            List<TariffRate> tariffRateData = new List<TariffRate>();
            List<WireCost> wireCostData = new List<WireCost>();
            List<ProcessingCost> processingCostData = new List<ProcessingCost>();

            // Reads every stored CostRateDbModel item. Only index 0 is used below, so any extra
            // records have no effect on what the panel shows.
            IList<CostRateDbModel> dbmodel = HarnessAppSettings.OptionBomDB.Items<CostRateDbModel>();

            // With zero records the empty lists from above are kept. With one or more records,
            // every list is replaced by the deserialized contents of the first record.
            if (dbmodel.Count != 0)
            {

                // Each property of the record holds one JSON array as text, shaped like
                // GetSerializeStr output, and is read into the matching model type by
                // DeSerialize<T>.
                lossRateData = DeSerialize<LossRate>(dbmodel[0].LossRate);
                scrapRateData = DeSerialize<ScrapRate>(dbmodel[0].ScrapRate);
                twistSldManagementData = DeSerialize<TwistSldManagement>(dbmodel[0].TwistSldManagement);
                etcCostManagementRateData = DeSerialize<EtcCostManagementRate>(dbmodel[0].EtcCostManagementRate);
                wageRateData = DeSerialize<WageRate>(dbmodel[0].WageRate);
                rateData = DeSerialize<Rates>(dbmodel[0].Rates);
                ldcRateData = DeSerialize<LdcRate>(dbmodel[0].LdcRate);
                tariffRateData = DeSerialize<TariffRate>(dbmodel[0].TariffRate);
                wireCostData = DeSerialize<WireCost>(dbmodel[0].WireCost);
                processingCostData = DeSerialize<ProcessingCost>(dbmodel[0].ProcessingCost);
            }


            // Each list is turned into a grid-ready DataTable. The tables for loss, scrap and
            // twist data must expose a column named 코드, because the lookup editor below is
            // attached to that column by name.
            System.Data.DataTable lossRate = GetLossRateDataTable(lossRateData);
            System.Data.DataTable scrap = GetScrapDataTable(scrapRateData);
            System.Data.DataTable twistSldManagement = GetTwistSldManagementDataTable(twistSldManagementData);
            System.Data.DataTable etcCostManagementRate = GetEtcCostManagementRateDataTable(etcCostManagementRateData);
            System.Data.DataTable wageRate = GetWageRateDataTable(wageRateData);
            System.Data.DataTable rates = GetRatesDataTable(rateData);
            System.Data.DataTable ldcRate = GetLdcRateDataTable(ldcRateData);
            System.Data.DataTable triffRate = GetTriffRateDataTable(tariffRateData);
            System.Data.DataTable wireCost = GetWireCostDataTable(wireCostData);
            // Processing cost does not map to one grid. It yields a dictionary of tables keyed by
            // string, and CreateProcessingCostTabPages builds its pages from that map rather than
            // from a fixed grid field.
            Dictionary<string, System.Data.DataTable> processingCostMap = GetProcessingCostDataTable(processingCostData);

            // Binding the DataTable directly means the grid edits the table in place. The
            // GetXxxData converters later read those same tables back into model lists.
            gridControlLossRate.DataSource = lossRate;
            gridControlScrapRate.DataSource = scrap;
            gridControlTwistSldManagement.DataSource = twistSldManagement;
            gridControlEtcCostManagementRate.DataSource = etcCostManagementRate;
            gridControlWageRate.DataSource = wageRate;
            gridControlRates.DataSource = rates;
            gridControlLdcRate.DataSource = ldcRate;
            gridControlTariffRate.DataSource = triffRate;
            gridControlWireCost.DataSource = wireCost;

            // Tab pages are created after the fixed grids are bound. The processing-cost pages
            // therefore do not depend on the order of the bindings above.
            this.CreateProcessingCostTabPages(processingCostMap);
            
            // Column widths are fitted only after binding, so they are sized to the loaded values.
            // Calling this before DataSource was set would fit empty columns.
            this.gridViewLossRate.BestFitColumns();
            this.gridViewScrapRate.BestFitColumns();
            this.gridViewTwistSldManagement.BestFitColumns();
            this.gridViewEtcCostManagementRate.BestFitColumns();
            this.gridViewWageRate.BestFitColumns();
            this.gridViewRates.BestFitColumns();
            this.gridViewLdcRate.BestFitColumns();
            this.gridViewTariffRate.BestFitColumns();
            this.gridViewWireCost.BestFitColumns();


            // Builds the value list for the 코드 lookup from three code dictionaries on
            // CostCodeHelper, read in the order m_categoryCode, m_categoryCodeB, m_categoryCodeH.
            var helper = new CostCodeHelper();
            var codes = new List<string>();
            // The empty string goes first so users can pick a blank code. It is the only empty
            // entry, because empty values from the dictionaries are filtered out below.
            codes.Add("");
            foreach (var code in helper.m_categoryCode.Values)
            {
                // Null or empty dictionary values are skipped. Repeated codes are not removed, so
                // a code present in two dictionaries appears twice in the lookup.
                if(!string.IsNullOrEmpty(code))
                    codes.Add(code);
            }

            foreach (var code in helper.m_categoryCodeB.Values)
            {
                if (!string.IsNullOrEmpty(code))
                    codes.Add(code);
            }

            foreach (var code in helper.m_categoryCodeH.Values)
            {
                if (!string.IsNullOrEmpty(code))
                    codes.Add(code);
            }
            // A single RepositoryItemLookUpEdit instance is shared by all three grids, so a change
            // to its settings or DataSource affects every 코드 column that uses it.
            var codelist = new RepositoryItemLookUpEdit();
            codelist.DataSource = codes;

            // Column lookup is by name, so each of these three tables must contain a column called
            // 코드 when the assignment runs.
            this.gridViewLossRate.Columns["코드"].ColumnEdit = codelist;
            this.gridViewScrapRate.Columns["코드"].ColumnEdit = codelist;
            this.gridViewTwistSldManagement.Columns["코드"].ColumnEdit = codelist;
        }
       

        #endregion


        //Universal //public 일 경우,  instance wrapper와 meth header의 일치성이 보장되지 않음.
        private string GetSerializeStr<T>(List<T> data)
        {
            //Universal //20140612 DevExpress의 Framework에 SelfReferenceLoop 에러 발생 NewtonJson Library로 삽입 처리.
            string doc = Newtonsoft.Json.JsonConvert.SerializeObject(data,Newtonsoft.Json.Formatting.Indented,
                                                      new Newtonsoft.Json.JsonSerializerSettings
                                                      {
                                                          TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Objects,
                                                      });
            // TypeNameHandling.Objects writes a $type entry for each object into the indented JSON
            // text, so the output is larger than plain serialization of the same list.
            return doc;
        }

        /// <summary>
        /// Reads a JSON array into List&lt;T&gt;. With TypeNameHandling.None the element type comes
        /// from T alone, not from any $type names stored in the text.
        /// </summary>
        private List<T> DeSerialize<T>(string doc)
        {
            //Universal //20140612 DevExpress의 Framework에 SelfReferenceLoop 에러 발생 NewtonJson Library로 삽입 처리.
            var data = Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(doc,
                                                      new Newtonsoft.Json.JsonSerializerSettings
                                                      {
                                                          TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
                                                      });


            // The list is returned as Json.NET produced it; this method adds no null or empty
            // check.
            return data;
        }
        //Universal //위치 
        private List<LossRate> GetLossRateData(System.Data.DataTable dataTable)
        {
            // Pivots a wide table into one LossRate per value column. The first pass creates the
            // objects and the second pass fills them row by row. Example: columns 코드, 항목, 1차, 2차
            // with rows (A, x, 1.5, 2) and (B, y, "", 3) give two LossRate objects. The 1차 object
            // holds items (A, x, 1.5) and (B, y, 0); the 2차 object holds (A, x, 2) and (B, y, 3).
            List<LossRate> LossRates = new List<LossRate>();

            foreach (DataColumn column in dataTable.Columns)
            {
                // 코드 and 항목 are row keys, not periods, so they never become LossRate objects or
                // values.
                if (column.ColumnName == "코드" || column.ColumnName == "항목")
                {
                    continue;
                }

                // Skips a column whose name already has a LossRate, so each column name maps to at
                // most one object and the second pass finds exactly one match.
                bool isExist = false;
                foreach (LossRate LossRate in LossRates)
                {
                    if (LossRate.차수 == column.ColumnName)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    LossRate inputLossRate = new LossRate();
                    inputLossRate.차수 = column.ColumnName;
                    LossRates.Add(inputLossRate);
                }

            }

            // The second pass walks rows in table order. Within each LossRate, the items therefore
            // keep the same row order as the grid.
            foreach (DataRow row in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    foreach (LossRate LossRate in LossRates)
                    {
                        if (LossRate.차수 != column.ColumnName)
                            continue;
                        double value = 0;
                        try
                        {
                            value = Convert.ToDouble(row[column.ColumnName]);
                        }
                        catch
                        {
                            value = 0;
                        }

                        // Every row contributes one item per value column, so each LossRate ends
                        // up with exactly as many items as the table has rows. The row's 코드 and 항목
                        // are copied into every item.
                        LossRate.데이타.Add(new CostRateItem { 코드 = row["코드"].ToString(), 항목 = row["항목"].ToString(), value = value });
                    }

                }
            }

            return LossRates;


        }
        //Universal //위치 
        private List<ScrapRate> GetScrapRateData(System.Data.DataTable dataTable)
        {
            // Same two-pass pivot as GetLossRateData, producing one ScrapRate per column other
            // than 코드 and 항목, with that column name stored in 차수.
            List<ScrapRate> ScrapRates = new List<ScrapRate>();

            foreach (DataColumn column in dataTable.Columns)
            {
                if (column.ColumnName == "코드" || column.ColumnName == "항목")
                {
                    continue;
                }

                bool isExist = false;
                foreach (ScrapRate ScrapRate in ScrapRates)
                {
                    if (ScrapRate.차수 == column.ColumnName)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    ScrapRate inputScrapRate = new ScrapRate();
                    inputScrapRate.차수 = column.ColumnName;
                    ScrapRates.Add(inputScrapRate);
                }

            }

            // Each row adds one item to every ScrapRate, carrying the row's 코드 and 항목 and that
            // column's parsed value.
            foreach (DataRow row in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    foreach (ScrapRate ScrapRate in ScrapRates)
                    {
                        if (ScrapRate.차수 != column.ColumnName)
                            continue;
                        // Unconvertible cells, including empty ones, become 0, so a blank grid
                        // cell is saved as a zero rate.
                        double value = 0;
                        try
                        {
                            value = Convert.ToDouble(row[column.ColumnName]);
                        }
                        catch
                        {
                            value = 0;
                        }

                        ScrapRate.데이타.Add(new CostRateItem { 코드 = row["코드"].ToString(), 항목 = row["항목"].ToString(), value = value });
                    }

                }
            }

            return ScrapRates;


        }
        //Universal //위치 
        private List<TwistSldManagement> GetTwistSldManagementData(System.Data.DataTable dataTable)
        {
            // Same two-pass pivot as GetLossRateData, producing one TwistSldManagement per value
            // column named by 차수.
            List<TwistSldManagement> TwistSldManagements = new List<TwistSldManagement>();

            foreach (DataColumn column in dataTable.Columns)
            {
                if (column.ColumnName == "코드" || column.ColumnName == "항목")
                {
                    continue;
                }

                bool isExist = false;
                foreach (TwistSldManagement TwistSldManagement in TwistSldManagements)
                {
                    if (TwistSldManagement.차수 == column.ColumnName)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    TwistSldManagement inputTwistSldManagement = new TwistSldManagement();
                    inputTwistSldManagement.차수 = column.ColumnName;
                    TwistSldManagements.Add(inputTwistSldManagement);
                }

            }

            foreach (DataRow row in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    foreach (TwistSldManagement TwistSldManagement in TwistSldManagements)
                    {
                        if (TwistSldManagement.차수 != column.ColumnName)
                            continue;
                        double value = 0;
                        try
                        {
                            value = Convert.ToDouble(row[column.ColumnName]);
                        }
                        catch
                        {
                            value = 0;
                        }

                        TwistSldManagement.데이타.Add(new CostRateItem { 코드 = row["코드"].ToString(), 항목 = row["항목"].ToString(), value = value });
                    }

                }
            }

            return TwistSldManagements;


        }
        //Universal //위치
        private List<EtcCostManagementRate> GetEtcCostManagementRateData(System.Data.DataTable dataTable)
        {
            // Same two-pass pivot as GetLossRateData, producing one EtcCostManagementRate per
            // value column named by 차수.
            List<EtcCostManagementRate> EtcCostManagementRates = new List<EtcCostManagementRate>();

            foreach (DataColumn column in dataTable.Columns)
            {
                if (column.ColumnName == "코드" || column.ColumnName == "항목")
                {
                    continue;
                }

                bool isExist = false;
                foreach (EtcCostManagementRate EtcCostManagementRate in EtcCostManagementRates)
                {
                    if (EtcCostManagementRate.차수 == column.ColumnName)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    EtcCostManagementRate inputEtcCostManagementRate = new EtcCostManagementRate();
                    inputEtcCostManagementRate.차수 = column.ColumnName;
                    EtcCostManagementRates.Add(inputEtcCostManagementRate);
                }

            }

            foreach (DataRow row in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    foreach (EtcCostManagementRate EtcCostManagementRate in EtcCostManagementRates)
                    {
                        if (EtcCostManagementRate.차수 != column.ColumnName)
                            continue;
                        // Blank or non-numeric cells are stored as 0.
                        double value = 0;
                        try
                        {
                            value = Convert.ToDouble(row[column.ColumnName]);
                        }
                        catch
                        {
                            value = 0;
                        }

                        EtcCostManagementRate.데이타.Add(new CostRateItem { 코드 = row["코드"].ToString(), 항목 = row["항목"].ToString(), value = value });
                    }

                }
            }

            return EtcCostManagementRates;


        }
        //Universal //위치
        private List<WageRate> GetWageRateData(System.Data.DataTable dataTable)
        {
            // The orientation is the reverse of the pivots above: one WageRate per row, with 차수
            // taken from the row's 항목 cell and one item per other column. Example: a row with 항목
            // "A" and columns 2020 = 3.1 and 2021 = "" gives WageRate A with items (2020, 3.1) and
            // (2021, 0).
            List<WageRate> WageRates = new List<WageRate>();

            foreach (DataRow row in dataTable.Rows)
            {
                WageRate wageRate = new WageRate();
                wageRate.차수 = row["항목"].ToString();
                foreach (DataColumn column in dataTable.Columns)
                {
                    // The 코드 column is skipped here and its value is not copied into the WageRate
                    // items.
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    double value = 0;
                    try
                    {
                        value = Convert.ToDouble(row[column.ColumnName]);
                    }
                    catch
                    {
                        value = 0;
                    }
                    // In these items 항목 holds the column name, not the row's 항목 cell. 코드 is left
                    // unset.
                    wageRate.데이타.Add(new CostRateItem { 항목 = column.ColumnName, value = value });

                }


                WageRates.Add(wageRate);
            }
            return WageRates;
        }
        //Universal //위치
        private List<Rates> GetRatesData(System.Data.DataTable dataTable)
        {
            // One Rates object per row, keyed by 환종 from the 항목 cell. Every other column except 코드
            // becomes a CountryRateItem whose 연도 is the column name.
            List<Rates> WageRates = new List<Rates>();

            foreach (DataRow row in dataTable.Rows)
            {
                WiringSystem.Presentor.OptionBom_CostTeam.Model.Rates wageRate = new WiringSystem.Presentor.OptionBom_CostTeam.Model.Rates();
                wageRate.환종 = row["항목"].ToString();
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    // Cells that fail conversion, including empty ones, are stored as 0.
                    double value = 0;
                    try
                    {
                        value = Convert.ToDouble(row[column.ColumnName]);
                    }
                    catch
                    {
                        value = 0;
                    }
                    wageRate.데이타.Add(new CountryRateItem { 연도 = column.ColumnName, Value = value });

                }


                WageRates.Add(wageRate);
            }
            return WageRates;
        }
        //Universal //위치
        private List<LdcRate> GetLdcRateData(System.Data.DataTable dataTable)
        {
            // One LdcRate per row with 나라 taken from 항목. Each remaining column becomes a
            // CountryRateItem named by the column in 연도, so the items follow column order.
            List<LdcRate> LdcRates = new List<LdcRate>();

            foreach (DataRow row in dataTable.Rows)
            {
                LdcRate wageRate = new LdcRate();
                wageRate.나라 = row["항목"].ToString();
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    // A blank or non-numeric cell becomes 0 rather than being skipped, so every
                    // LdcRate has one item per value column.
                    double value = 0;
                   
                        try
                        {
                            value = Convert.ToDouble(row[column.ColumnName]);
                        }
                        catch
                        {
                            value = 0;
                        }
                     
                  
                    wageRate.데이타.Add(new CountryRateItem { 연도 = column.ColumnName, Value = value });

                }


                LdcRates.Add(wageRate);
            }
            return LdcRates;
        }
        //Universal //위치
        private List<TariffRate> GetTariffRateData(System.Data.DataTable dataTable)
        {
            // Same row-wise conversion as GetLdcRateData, producing one TariffRate per row keyed
            // by 나라.
            List<TariffRate> TariffRates = new List<TariffRate>();

            foreach (DataRow row in dataTable.Rows)
            {
                TariffRate wageRate = new TariffRate();
                wageRate.나라 = row["항목"].ToString();
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "코드" || column.ColumnName == "항목")
                    {
                        continue;
                    }

                    double value = 0;

                    try
                    {
                        value = Convert.ToDouble(row[column.ColumnName]);
                    }
                    catch
                    {
                        value = 0;
                    }
                  
                    // 연도 is the column name as it stands, so the model keeps whatever header text
                    // the grid table has.
                    wageRate.데이타.Add(new CountryRateItem { 연도 = column.ColumnName, Value = value });

                }


                TariffRates.Add(wageRate);
            }
            return TariffRates;
        }
        //Universal //위치
        private List<WireCost> GetWireCostData(System.Data.DataTable dataTable)
        {
            // Pivots the wire-cost table into one WireCost per value column, with the column name
            // stored in 무게당단가. Example: columns 구분, UPLOAD CODE, 단위, 통화, P1, P2 with three rows
            // give two WireCost objects of three items each.
            List<WireCost> WireCostes = new List<WireCost>();

            foreach (DataColumn column in dataTable.Columns)
            {
                // These four descriptor columns are copied into each item instead of becoming
                // WireCost objects. All four must exist, or the row lookups below fail.
                if (column.ColumnName == "구분" || column.ColumnName == "UPLOAD CODE" || column.ColumnName == "단위" || column.ColumnName == "통화")
                {
                    continue;
                }

                // A column name already present is not added again, so each 무게당단가 value belongs to
                // one WireCost.
                bool isExist = false;
                foreach (WireCost WireCost in WireCostes)
                {
                    if (WireCost.무게당단가 == column.ColumnName)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    WireCost inputWireCost = new WireCost();
                    inputWireCost.무게당단가 = column.ColumnName;
                    WireCostes.Add(inputWireCost);
                }

            }

            // Rows are read in table order, and every row appends one item to each WireCost.
            foreach (DataRow row in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    if (column.ColumnName == "구분" || column.ColumnName == "UPLOAD CODE" || column.ColumnName == "단위" || column.ColumnName == "통화")
                    {
                        continue;
                    }

                    foreach (WireCost WireCost in WireCostes)
                    {
                        if (WireCost.무게당단가 == column.ColumnName)
                        {
                            // Unconvertible cells such as DBNull or text become 0.
                            double value = 0;
                            try
                            {
                                value = Convert.ToDouble(row[column.ColumnName]);
                            }
                            catch
                            {
                                value = 0;
                            }

                            // Each item copies all four descriptor cells from its row as text,
                            // plus the parsed value for this column.
                            WireCost.데이타.Add(new WireCostItem { 구분 = row["구분"].ToString(), UploadCode = row["UPLOAD CODE"].ToString(), 단위 = row["단위"].ToString(), 통화 = row["통화"].ToString(), Value = value });
                        }
                    }

                }
            }

            // The returned list keeps the table's column order. With no value columns it is empty,
            // and with no rows each WireCost has no items.
            return WireCostes;


        }
    }

}
