/*
 * Converts cost-rate settings between the model lists and the DataTables that the panel's grids
 * display, and saves the edited grids back to the option BOM database. Loss, scrap, twist/SLD and
 * other-cost rates become tables with one row per 코드 and one column per 차수. Wage, exchange, LDC
 * and tariff rates become tables with one row per entry and one column per distinct item or 연도.
 * Processing costs become one fixed-column table per 차수. The save handler reads every grid's bound
 * table, rebuilds the model lists, serializes each list to a string, and replaces the stored
 * CostRateDbModel. The add-revision handler adds a new 차수 column to the four code-keyed grids and
 * a new row to the wage grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using WiringSystem.Presentor.OptionBom_CostTeam;
using Newtonsoft.Json;
using DevExpress.Printing.Parameters;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
// using WiringSystem.Presentor.Print; (no file declares this namespace)
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
// using WiringSystem.Presentor.Gui.Authentication; (no file declares this namespace)
// using WiringSystem.Presentor.ErrorMessage; (no file declares this namespace)
using WiringSystem.Model;
// using WiringSystem.Model.Common; (no file declares this namespace)
// using WiringSystem.Model.OptionBom; (no file declares this namespace)
// using WiringSystem.Model.CalDLL; (no file declares this namespace)
// using WiringSystem.Model.Infos; (no file declares this namespace)


namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostRateSettingPanel : UserControl
    {
        #region DataGet
        /// <summary>
        /// Rebuilds processing-cost models from one DataTable per 차수. Each column is read by
        /// position, so the tables must keep the 0–15 column order that GetProcessingCostDataTable
        /// creates. The result keeps the dictionary's enumeration order, and rows keep their table
        /// order.
        /// </summary>
        private List<ProcessingCost> GetProcessingCostData(Dictionary<string, DataTable> dataTableMap)
        {
            List<ProcessingCost> tempList = new List<ProcessingCost>();
            foreach (KeyValuePair<string, DataTable> kv in dataTableMap)
            {
                ProcessingCost processingCost = new ProcessingCost();
                // The dictionary key, not any cell, supplies the 차수 of each ProcessingCost.
                processingCost.차수 = kv.Key;
                foreach (DataRow row in kv.Value.Rows)
                {
                    #region 해당차수 데이타 설정
                    double dResult = 0;
                    Nullable<double> nData = null;

                    ProcessingCostItem item = new ProcessingCostItem();
                    item.코드 = row[0].ToString();
                    item.공정명 =
                    row[1].ToString();
                    item.단위 =
                    row[2].ToString();
                    // Worked case: the cell text "12.5" passes TryParse and yields 12.5. A DBNull
                    // cell gives an empty string, which fails TryParse and yields null. Both calls
                    // parse with the current culture.
                    item.준비시간 =
                    double.TryParse(row[3].ToString(), out dResult) ? Convert.ToDouble(row[3]) : nData;
                    item.NET_CT1 =
                    double.TryParse(row[4].ToString(), out dResult) ? Convert.ToDouble(row[4]) : nData;
                    item.NET_CT2 =
                    double.TryParse(row[5].ToString(), out dResult) ? Convert.ToDouble(row[5]) : nData;


                    // Text fields are copied as their string form, so an empty or DBNull cell
                    // becomes "" rather than null.
                    item.NET_CT수식 = row[6].ToString();
                    item.경비율 =
                    double.TryParse(row[7].ToString(), out dResult) ? Convert.ToDouble(row[7]) : nData;
                    item.기계경비 =
                    double.TryParse(row[8].ToString(), out dResult) ? Convert.ToDouble(row[8]) : nData;

                    item.컨베이어적용 =
                    double.TryParse(row[9].ToString(), out dResult) ? Convert.ToDouble(row[9]) : nData;
                    item.수식Type = row[10].ToString();
                    item.ItemType = row[11].ToString();
                    item.생산수량_길이 = row[12].ToString();
                    item.품명 = row[13].ToString();
                    item.자재Type = row[14].ToString();

                    // 소요량 stays a string here, unlike the numeric fields above.
                    item.소요량 = row[15].ToString();

                    processingCost.데이타.Add(item);

                    #endregion
                }
                tempList.Add(processingCost);
            }
            return tempList;
        }
        #endregion
        #region DataTable 설정

        /// <summary>
        /// Pivots loss rates so that each distinct 코드 is one row and each LossRate's 차수 is one
        /// column holding that 코드's value. Example: R1 has {코드 1: 0.5} and R2 has {코드 1: 0.6, 코드 2:
        /// 0.7}. The result has columns 코드, 항목, R1 and R2, a row 1 with R1=0.5 and R2=0.6, and a
        /// row 2 with R2=0.7 and R1 left DBNull.
        /// </summary>
        private DataTable GetLossRateDataTable(List<LossRate> lossRateList)
        {
            DataTable dataTableReturn = new DataTable();

            // Columns added by name only have the default string type, so assigned values are
            // stored as text.
            dataTableReturn.Columns.Add("코드");
            dataTableReturn.Columns.Add("항목");

            // All 차수 columns are created before any row is filled, so a row made from an early 차수
            // already has a cell for every later one. A repeated 차수, or one named 코드 or 항목, makes
            // Columns.Add throw.
            foreach (LossRate item in lossRateList)
            {
                DataColumn column = new DataColumn(item.차수);
                dataTableReturn.Columns.Add(column);
            }
            foreach (LossRate item in lossRateList)
            {
                foreach (CostRateItem dataItem in item.데이타)
                {
                    DataRow row = null;
                    // Rows are matched on the string form of 코드 by a linear scan, so the cost
                    // grows with rows times items.
                    foreach (DataRow r in dataTableReturn.Rows)
                    {
                        if (r["코드"].ToString() == dataItem.코드.ToString())
                        {
                            row = r;
                            break;
                        }
                    }

                    // For a row that already exists, only the current 차수 cell is written. 항목 keeps
                    // the value from the first 차수 that produced the row.
                    if (row != null)
                    {
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                    }
                    else
                    {
                        row = dataTableReturn.NewRow();

                        row["코드"] = dataItem.코드;
                        row["항목"] = dataItem.항목;
                        // Scanning the columns for the one named 차수 writes a single cell, the same
                        // cell that indexing the row by that name would write.
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                        dataTableReturn.Rows.Add(row);
                    }
                }
            }
            return dataTableReturn;
        }
        /// <summary>
        /// Builds the same 코드-by-차수 pivot as GetLossRateDataTable, for scrap rates.
        /// </summary>
        private DataTable GetScrapDataTable(List<ScrapRate> scrapList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("코드");
            dataTableReturn.Columns.Add("항목");

            foreach (ScrapRate item in scrapList)
            {
                DataColumn column = new DataColumn(item.차수);
                dataTableReturn.Columns.Add(column);
            }
            foreach (ScrapRate item in scrapList)
            {
                foreach (CostRateItem dataItem in item.데이타)
                {
                    DataRow row = null;
                    foreach (DataRow r in dataTableReturn.Rows)
                    {
                        if (r["코드"].ToString() == dataItem.코드.ToString())
                        {
                            row = r;
                            break;
                        }
                    }

                    if (row != null)
                    {
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                    }
                    else
                    {
                        row = dataTableReturn.NewRow();

                        row["코드"] = dataItem.코드;
                        row["항목"] = dataItem.항목;
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                        dataTableReturn.Rows.Add(row);
                    }
                }
            }
            return dataTableReturn;
        }
        /// <summary>
        /// Builds the same 코드-by-차수 pivot as GetLossRateDataTable, for twist/SLD management rates.
        /// </summary>
        private DataTable GetTwistSldManagementDataTable(List<TwistSldManagement> twistSldManagementList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("코드");
            dataTableReturn.Columns.Add("항목");

            foreach (TwistSldManagement item in twistSldManagementList)
            {
                DataColumn column = new DataColumn(item.차수);
                dataTableReturn.Columns.Add(column);
            }
            foreach (TwistSldManagement item in twistSldManagementList)
            {
                foreach (CostRateItem dataItem in item.데이타)
                {
                    DataRow row = null;
                    foreach (DataRow r in dataTableReturn.Rows)
                    {
                        if (r["코드"].ToString() == dataItem.코드.ToString())
                        {
                            row = r;
                            break;
                        }
                    }

                    if (row != null)
                    {
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                    }
                    else
                    {
                        row = dataTableReturn.NewRow();

                        row["코드"] = dataItem.코드;
                        row["항목"] = dataItem.항목;
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                        dataTableReturn.Rows.Add(row);
                    }
                }
            }
            return dataTableReturn;
        }
        /// <summary>
        /// Builds the same 코드-by-차수 pivot as GetLossRateDataTable, for other cost-management rates.
        /// </summary>
        private DataTable GetEtcCostManagementRateDataTable(List<EtcCostManagementRate> etcCostManagementRateList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("코드");
            dataTableReturn.Columns.Add("항목");

            foreach (EtcCostManagementRate item in etcCostManagementRateList)
            {
                DataColumn column = new DataColumn(item.차수);
                dataTableReturn.Columns.Add(column);
            }
            foreach (EtcCostManagementRate item in etcCostManagementRateList)
            {
                foreach (CostRateItem dataItem in item.데이타)
                {
                    DataRow row = null;
                    foreach (DataRow r in dataTableReturn.Rows)
                    {
                        if (r["코드"].ToString() == dataItem.코드.ToString())
                        {
                            row = r;
                            break;
                        }
                    }

                    if (row != null)
                    {
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                    }
                    else
                    {
                        row = dataTableReturn.NewRow();

                        row["코드"] = dataItem.코드;
                        row["항목"] = dataItem.항목;
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.차수)
                            {
                                row[column] = dataItem.value;
                            }
                        }
                        dataTableReturn.Rows.Add(row);
                    }
                }
            }
            return dataTableReturn;
        }
        /// <summary>
        /// Lays wage rates out the other way round from the 코드-keyed tables: each WageRate is a row
        /// labelled by its 차수 in the 항목 column, and each distinct item name is a column.
        /// </summary>
        private DataTable GetWageRateDataTable(List<WageRate> wageRateList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("항목");
            // A null list still yields a table with the 항목 column, so a grid can bind to it.
            if (wageRateList == null) return dataTableReturn;

            List<string> itemNameStrList = new List<string>();

            // Item names are collected across all rates in first-seen order before any column is
            // made, so each name gets one column even when several rates share it.
            foreach (WageRate item in wageRateList)
            {
                foreach (CostRateItem dataItem in item.데이타)
                {
                    if (!itemNameStrList.Contains(dataItem.항목))
                    {
                        itemNameStrList.Add(dataItem.항목);
                    }
                }
            }
            foreach (string str in itemNameStrList)
            {
                DataColumn column = new DataColumn(str);
                dataTableReturn.Columns.Add(column);
            }
            // Example: rates R1 {A: 1, B: 2} and R2 {B: 3} give columns 항목, A and B, with row R1
            // holding A=1 and B=2 and row R2 holding B=3 and A left DBNull.
            foreach (WageRate item in wageRateList)
            {
                DataRow row = dataTableReturn.NewRow();
                row["항목"] = item.차수;
                foreach (CostRateItem dataItem in item.데이타)
                {
                    // The item name is used directly as the column index, which always succeeds
                    // because every name was added as a column above.
                    row[dataItem.항목] = dataItem.value;
                }
                dataTableReturn.Rows.Add(row);
            }

            return dataTableReturn;
        }
        /// <summary>
        /// Makes one row per Rates entry, labelled by 환종, and one column per distinct 연도 in
        /// first-seen order. A year missing for an entry leaves that cell DBNull.
        /// </summary>
        private DataTable GetRatesDataTable(List<Rates> ratesList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("항목");
            if (ratesList == null) return dataTableReturn;

            List<string> itemNameStrList = new List<string>();

            foreach (Rates item in ratesList)
            {
                foreach (CountryRateItem dataItem in item.데이타)
                {
                    if (!itemNameStrList.Contains(dataItem.연도))
                    {
                        itemNameStrList.Add(dataItem.연도);
                    }
                }
            }
            foreach (string str in itemNameStrList)
            {
                DataColumn column = new DataColumn(str);
                dataTableReturn.Columns.Add(column);
            }
            foreach (Rates item in ratesList)
            {
                DataRow row = dataTableReturn.NewRow();
                row["항목"] = item.환종;
                foreach (CountryRateItem dataItem in item.데이타)
                {
                    row[dataItem.연도] = dataItem.Value;
                }
                dataTableReturn.Rows.Add(row);
            }

            return dataTableReturn;
        }
        /// <summary>
        /// Has the same row-per-entry, column-per-연도 layout as GetRatesDataTable, with each row
        /// labelled by 나라.
        /// </summary>
        private DataTable GetLdcRateDataTable(List<LdcRate> ldcRateList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("항목");
            if (ldcRateList == null) return dataTableReturn;

            List<string> itemNameStrList = new List<string>();

            foreach (LdcRate item in ldcRateList)
            {
                foreach (CountryRateItem dataItem in item.데이타)
                {
                    if (!itemNameStrList.Contains(dataItem.연도))
                    {
                        itemNameStrList.Add(dataItem.연도);
                    }
                }
            }
            foreach (string str in itemNameStrList)
            {
                DataColumn column = new DataColumn(str);
                dataTableReturn.Columns.Add(column);
            }
            foreach (LdcRate item in ldcRateList)
            {
                DataRow row = dataTableReturn.NewRow();
                row["항목"] = item.나라;
                foreach (CountryRateItem dataItem in item.데이타)
                {
                    row[dataItem.연도] = dataItem.Value;
                }
                dataTableReturn.Rows.Add(row);
            }

            return dataTableReturn;
        }
        /// <summary>
        /// Has the same row-per-entry, column-per-연도 layout as GetRatesDataTable, for tariff rates,
        /// with each row labelled by 나라.
        /// </summary>
        private DataTable GetTriffRateDataTable(List<TariffRate> triffRateList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("항목");
            if (triffRateList == null) return dataTableReturn;

            List<string> itemNameStrList = new List<string>();

            foreach (TariffRate item in triffRateList)
            {
                foreach (CountryRateItem dataItem in item.데이타)
                {
                    if (!itemNameStrList.Contains(dataItem.연도))
                    {
                        itemNameStrList.Add(dataItem.연도);
                    }
                }
            }
            foreach (string str in itemNameStrList)
            {
                DataColumn column = new DataColumn(str);
                dataTableReturn.Columns.Add(column);
            }
            foreach (TariffRate item in triffRateList)
            {
                DataRow row = dataTableReturn.NewRow();
                row["항목"] = item.나라;
                foreach (CountryRateItem dataItem in item.데이타)
                {
                    row[dataItem.연도] = dataItem.Value;
                }
                dataTableReturn.Rows.Add(row);
            }

            return dataTableReturn;
        }
        /// <summary>
        /// Pivots wire costs so that each distinct UploadCode is one row and each WireCost's 무게당단가
        /// string is one column. The four fixed columns come first and a null list returns only
        /// those.
        /// </summary>
        private DataTable GetWireCostDataTable(List<WireCost> wireCostList)
        {
            DataTable dataTableReturn = new DataTable();

            dataTableReturn.Columns.Add("구분");
            dataTableReturn.Columns.Add("UPLOAD CODE");
            dataTableReturn.Columns.Add("단위");
            dataTableReturn.Columns.Add("통화");
            if (wireCostList == null) return dataTableReturn;

            // The 무게당단가 string serves as a column name. Duplicates among the entries, or with one
            // of the fixed column names, make Columns.Add throw.
            foreach (WireCost item in wireCostList)
            {
                DataColumn column = new DataColumn(item.무게당단가);
                dataTableReturn.Columns.Add(column);
            }
            foreach (WireCost item in wireCostList)
            {
                foreach (WireCostItem dataItem in item.데이타)
                {
                    DataRow row = null;
                    foreach (DataRow r in dataTableReturn.Rows)
                    {
                        if (r["UPLOAD CODE"].ToString() == dataItem.UploadCode.ToString())
                        {
                            row = r;
                            break;
                        }
                    }
                    //해당 Upload Code 가 속한 Row를 검색//
                    //해당 Row가 있으면 무게당단가 column의 해당row//
                    //해당 Row가 없으면//

                    if (row != null)
                    {
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.무게당단가)
                            {
                                row[column] = dataItem.Value;
                            }
                        }
                    }
                    else
                    {
                        row = dataTableReturn.NewRow();

                        // 구분, 단위 and 통화 are taken from the first item that creates the row. Later
                        // items with the same UploadCode only fill their own price column.
                        row["UPLOAD CODE"] = dataItem.UploadCode;
                        row["구분"] = dataItem.구분;
                        row["단위"] = dataItem.단위;
                        row["통화"] = dataItem.통화;
                        foreach (DataColumn column in dataTableReturn.Columns)
                        {
                            if (column.ColumnName == item.무게당단가)
                            {
                                row[column] = dataItem.Value;
                            }
                        }
                        dataTableReturn.Rows.Add(row);
                    }
                }
            }
            return dataTableReturn;
        }
        /// <summary>
        /// Builds one table per ProcessingCost with a fixed column set, keyed by 차수. The tab
        /// control's tables are later read back by GetProcessingCostData through column positions.
        /// </summary>
        private Dictionary<string, DataTable> GetProcessingCostDataTable(List<ProcessingCost> processingCostList)
        {
            Dictionary<string, DataTable> dicDataTable = new Dictionary<string, DataTable>();
            // A null list yields an empty dictionary, so no processing-cost tables are built.
            if (processingCostList == null) return dicDataTable;
            foreach (ProcessingCost item in processingCostList)
            {
                DataTable dt = new DataTable();

                dt.Columns.Add("코드");
                dt.Columns.Add("공정명");
                dt.Columns.Add("단위");
                dt.Columns.Add("준비시간(초)");
                dt.Columns.Add("NET C/T 1");
                dt.Columns.Add("NET C/T 2");
                dt.Columns.Add("NET C/T 수식");
                dt.Columns.Add("경비율(%)");
                dt.Columns.Add("기계경비");
                dt.Columns.Add("컨베이어적용");
                dt.Columns.Add("수식 Type");
                dt.Columns.Add("Item Type");
                dt.Columns.Add("생상수량/길이");
                dt.Columns.Add("품명");
                dt.Columns.Add("자재 Type");
                dt.Columns.Add("소요량");

                // Cells are written by index in the same order as the columns above. Reordering
                // either list would misplace values here and when GetProcessingCostData reads them
                // back.
                foreach (ProcessingCostItem desItem in item.데이타)
                {
                    DataRow row = dt.NewRow();
                    row[0] = desItem.코드;
                    row[1] = desItem.공정명;
                    row[2] = desItem.단위;
                    row[3] = desItem.준비시간;
                    row[4] = desItem.NET_CT1;
                    row[5] = desItem.NET_CT2;
                    row[6] = desItem.NET_CT수식;
                    row[7] = desItem.경비율;
                    row[8] = desItem.기계경비;
                    row[9] = desItem.컨베이어적용;

                    row[10] = desItem.수식Type;
                    row[11] = desItem.ItemType;

                    row[12] = desItem.생산수량_길이;
                    row[13] = desItem.품명;
                    row[14] = desItem.자재Type;
                    row[15] = desItem.소요량;

                    dt.Rows.Add(row);
                }
                // Dictionary.Add throws ArgumentException if two entries share a 차수.
                dicDataTable.Add(item.차수, dt);
            }
            return dicDataTable;
        }
        #endregion
        // DB Update //
        #region 공정원가 Save
        private void simpleButtonSaveDB_Click(object sender, EventArgs e)
        {
            // Nothing is read or written unless the user answers Yes.
            YesNoBox yesNoBox = new YesNoBox(" Update DB", "현재 DATA로 LIBRARY를 Update합니다.\r이전 DATA는 삭제됩니다.\r정말 진행하시겠습까?", false);
            if (yesNoBox.ShowDialog() == DialogResult.Yes)
            {
                // Any splash form left open is closed first, so only the loading panel is shown
                // while the save runs.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Update DB..");

                // Each grid's DataSource is cast with as, which yields null when the source is not
                // a DataTable. That table is what the matching Get…Data method turns back into
                // models.
                List<LossRate> lossRateList = GetLossRateData(gridControlLossRate.DataSource as DataTable);
                List<ScrapRate> scrapRateList = GetScrapRateData(gridControlScrapRate.DataSource as DataTable);
                List<TwistSldManagement> twistSldManagementList = GetTwistSldManagementData(gridControlTwistSldManagement.DataSource as DataTable);
                List<EtcCostManagementRate> etcCostManagementRateList = GetEtcCostManagementRateData(gridControlEtcCostManagementRate.DataSource as DataTable);
                List<WageRate> wagteRateList = GetWageRateData(gridControlWageRate.DataSource as DataTable);
                List<Rates> ratesList = GetRatesData(gridControlRates.DataSource as DataTable);
                List<LdcRate> ldcRateList = GetLdcRateData(gridControlLdcRate.DataSource as DataTable);
                List<TariffRate> tariffRateList = GetTariffRateData(gridControlTariffRate.DataSource as DataTable);
                List<WireCost> wireCostList = GetWireCostData(gridControlWireCost.DataSource as DataTable);
                // The processing-cost tables are gathered from the tab control into a 차수-keyed map
                // and then rebuilt into models by GetProcessingCostData.
                List<ProcessingCost> processingCostList = GetProcessingCostData(GetProcessingCostDataTableMap(xtraTabControlProcessingCost));

                // Each list is serialized to a string because CostRateDbModel stores every
                // category as a string property.
                string loss = GetSerializeStr(lossRateList);
                string scrap = GetSerializeStr(scrapRateList);
                string twist = GetSerializeStr(twistSldManagementList);
                string etc = GetSerializeStr(etcCostManagementRateList);
                string wageRate = GetSerializeStr(wagteRateList);
                string rates = GetSerializeStr(ratesList);
                string ldcRate = GetSerializeStr(ldcRateList);
                string triffRate = GetSerializeStr(tariffRateList);
                string wireCost = GetSerializeStr(wireCostList);
                string processingCost = GetSerializeStr(processingCostList);


                CostRateDbModel saveModel = new CostRateDbModel();
                saveModel.LossRate = loss;
                saveModel.ScrapRate = scrap;
                saveModel.TwistSldManagement = twist;
                saveModel.EtcCostManagementRate = etc;
                saveModel.WageRate = wageRate;
                saveModel.Rates = rates;
                saveModel.LdcRate = ldcRate;
                saveModel.TariffRate = triffRate;
                saveModel.WireCost = wireCost;
                saveModel.ProcessingCost = processingCost;


                // The new record is written before the old ones are deleted, so the table holds
                // only the new record afterwards; if the write throws, the old data is kept and
                // the splash form stays open.
                IList<CostRateDbModel> oldModels = HarnessAppSettings.OptionBomDB.Items<CostRateDbModel>();
                // The snapshot read just above predates this write, so the loop below deletes only
                // the records that existed before the save.
                HarnessAppSettings.OptionBomDB.Update<CostRateDbModel>(saveModel);
                // Records are deleted one by one by Id.
                foreach (CostRateDbModel oldModel in oldModels) HarnessAppSettings.OptionBomDB.Delete<CostRateDbModel>(oldModel.Id);

                // The splash closes and the completion message appears only when the write and the
                // deletes finish without throwing.
                SplashScreenManager.CloseForm();
                new MessBox("Update Library Complete.").ShowDialog();
            }
        }
        #endregion
        #region 공정원가관리 차수 추가

        /// <summary>
        /// Adds a 차수 named by the user. The four code-keyed grids get a new column and the wage
        /// grid gets a new row. The exchange, LDC, tariff, wire and processing-cost grids are left
        /// unchanged.
        /// </summary>
        private void simpleButtonAddRev_Click(object sender, EventArgs e)
        {
            InsertOrderNumberForm form = new InsertOrderNumberForm();

            if (form.ShowDialog() == DialogResult.OK)
            {
                // Empty input or a cancelled dialog changes nothing.
                if (string.IsNullOrEmpty(form.textEdit1.Text)) return;
                string str = form.textEdit1.Text;

                bool existLossCol = false;
                bool existScrapCol = false;
                bool existTwistSldCol = false;
                bool existEtcManageCol = false;

                // A view already holding a column with this FieldName is skipped, so entering an
                // existing 차수 adds no duplicate column.
                foreach (object obj in gridViewLossRate.Columns)
                {
                    GridColumn column = obj as GridColumn;
                    if (column.FieldName == str)
                    {
                        existLossCol = true;
                        break;
                    }
                }
                foreach (object obj in gridViewScrapRate.Columns)
                {
                    GridColumn column = obj as GridColumn;
                    if (column.FieldName == str)
                    {
                        existScrapCol = true;
                        break;
                    }
                }
                foreach (object obj in gridViewTwistSldManagement.Columns)
                {
                    GridColumn column = obj as GridColumn;
                    if (column.FieldName == str)
                    {
                        existTwistSldCol = true;
                        break;
                    }
                }
                foreach (object obj in gridViewEtcCostManagementRate.Columns)
                {
                    GridColumn column = obj as GridColumn;
                    if (column.FieldName == str)
                    {
                        existEtcManageCol = true;
                        break;
                    }
                }

                // The view column is added even when no table is bound. The DataTable column is
                // what stores edited values, and the save handler reads it back through
                // gridControlLossRate.DataSource.
                if (!existLossCol)
                {
                    gridViewLossRate.Columns.Add(new GridColumn() { FieldName = str,Visible = true});

                    DataTable dt = gridControlLossRate.DataSource as DataTable;
                    if (dt != null)
                    {
                        dt.Columns.Add(new DataColumn(str));
                        // RefreshData makes the view pick up the column just added to its bound
                        // table.
                        gridViewLossRate.RefreshData();
                    }
                }
                // Applies the same column addition to the scrap-rate grid.
                if (!existScrapCol)
                {
                    gridViewScrapRate.Columns.Add(new GridColumn() { FieldName = str, Visible = true});

                    DataTable dt = gridControlScrapRate.DataSource as DataTable;
                    if (dt != null)
                    {
                        dt.Columns.Add(new DataColumn(str));
                        gridViewScrapRate.RefreshData();
                    }
                }
                // Applies the same column addition to the twist/SLD grid.
                if (!existTwistSldCol)
                {
                    gridViewTwistSldManagement.Columns.Add(new GridColumn() { FieldName = str, Visible = true});

                    DataTable dt = gridControlTwistSldManagement.DataSource as DataTable;
                    if (dt != null)
                    {
                        dt.Columns.Add(new DataColumn(str));
                        gridViewTwistSldManagement.RefreshData();
                    }
                }
                // Applies the same column addition to the other cost-management grid.
                if (!existEtcManageCol)
                {
                    gridViewEtcCostManagementRate.Columns.Add(new GridColumn() { FieldName = str,Visible = true });

                    DataTable dt = gridControlEtcCostManagementRate.DataSource as DataTable;
                    if (dt != null)
                    {
                        dt.Columns.Add(new DataColumn(str));
                        gridViewEtcCostManagementRate.RefreshData();
                    }
                }
                //Wage Rates//

                DataTable dtWages = gridControlWageRate.DataSource as DataTable;
                // In the wage table each 차수 is a row label in the 항목 column, so a new 차수 is added
                // as a row rather than a column. Nothing is added when no table is bound.
                if (dtWages != null)
                {
                    bool exist = false;
                    foreach (object obj in dtWages.Rows)
                    {
                        DataRow row = obj as DataRow;
                        // Comparing the 항목 text prevents a second row for a 차수 that is already
                        // present.
                        if (row["항목"].ToString() == str)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        // The new row has only its 항목 set. Every item cell stays DBNull until
                        // edited.
                        DataRow insert = dtWages.NewRow();
                        insert["항목"] = str;
                        dtWages.Rows.Add(insert);
                        gridViewWageRate.RefreshData();
                    }
                }
            }
        }
         
        #endregion
    }
}
