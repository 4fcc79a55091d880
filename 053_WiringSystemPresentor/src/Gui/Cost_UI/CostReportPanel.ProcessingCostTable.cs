/*
 * Builds the processing-cost grid for the selected revision and lets the user find a cost row's
 * figures in the open design. The table gets fixed process-attribute columns, then one band of
 * 공정수/노무비/경비 columns for each sample part number and each option. It fills one row per cost item,
 * works out labour and expense per option, rolls those into the part columns and subtotal rows,
 * and binds the result. SetProcessingCostDataTable must run first because it attaches the
 * right-click handler. That handler stores the clicked process code and option code in fields, and
 * the two menu actions read those fields back. The actions turn the mapped figure ids into either
 * wire-route pairs for a circuit tool or a plain id list for a cost-item tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

using Lemonade;
using ZenbeNex.Controller;

using WiringSystem.Presentor.Helper;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
using WiringSystem.Presentor.CreationTool;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        /// <summary>
        /// Adds the grid columns, builds an untyped DataTable that mirrors them, and fills one row
        /// per cost item of the current revision. It then computes 노무비 for every row and option,
        /// and 경비 for conveyor rows only, and sums both into the subtotal and total rows. Every
        /// later lookup indexes rows by field-name strings built here, so those names must stay in
        /// step.
        /// </summary>
        private void SetProcessingCostDataTable()
        {

            #region Main 공정 BandedGridview 준비

            // The fixed attribute columns sit under a band with an empty caption. The right-click
            // handler reads band captions as option codes, so this band yields an empty code.
            GridBand basicBand = new GridBand();
            basicBand.Caption = "";

            // These captions are also the field names, and the rest of the file reads row cells by
            // these exact strings. Renaming one here without updating those lookups makes the
            // indexer throw.
            string[] basicBandColumnCaptionArr =
            {
                "코드", "공정명", "단위", "준비시간(초)",
                "NET C/T 1", "NET C/T 2", "NET C/T 수식",
                "경비율(%)", "기계경비", "컨베이어적용", "수식Type", "품명"
            };
            int basicBandColumnCaptionArrLeng = basicBandColumnCaptionArr.Length;

            BandedGridColumn[] columnArr1 = new BandedGridColumn[basicBandColumnCaptionArrLeng];

            for (int k = 0; k < basicBandColumnCaptionArrLeng; k++)
            {
                columnArr1[k] = this.bandedGridViewProCost.Columns.AddField(basicBandColumnCaptionArr[k]);
                columnArr1[k].OwnerBand = basicBand;
                columnArr1[k].Visible = true;
            }
            #endregion



            #region 자재명별 공정수, 노무비, 경비를 넣어준다

            // Each valid sample part gets its own band. Field names join the caption and the part
            // number, for example "노무비" + part number, which keeps them unique across parts. Null
            // parts and blank part numbers are skipped here and in every later part loop, so the
            // same filter must be kept everywhere.
            foreach (PartList partList in _samplePnList)
            {
                if (partList == null) continue;

                if (String.IsNullOrEmpty(partList.PartNumber))
                    continue;

                GridBand gridBand1 = new GridBand();
                gridBand1.Caption = partList.PartNumber;

                string[] columnCaptionArr = { "공정수", "노무비", "경비" };
                int columnCaptionArrLeng = columnCaptionArr.Length;

                BandedGridColumn[] columnArr = new BandedGridColumn[columnCaptionArrLeng];

                for (int k = 0; k < columnCaptionArrLeng; k++)
                {
                    columnArr[k] = this.bandedGridViewProCost.Columns.AddField(columnCaptionArr[k] + partList.PartNumber);
                    columnArr[k].Caption = columnCaptionArr[k];
                    columnArr[k].OwnerBand = gridBand1;
                    columnArr[k].Visible = true;
                }
            }
            #endregion

            #region 옵션별 공정수, 노무비, 경비를 넣어준다
            // Each option code gets a band with the same three columns. The field names are
            // caption + option code, which is the key the cost formulas below write to.
            foreach (string optCode in m_optionList)
            {
                GridBand gridBand1 = new GridBand();
                gridBand1.Caption = optCode;

                string[] columnCaptionArr = { "공정수", "노무비", "경비" };
                int columnCaptionArrLeng = columnCaptionArr.Length;

                BandedGridColumn[] columnArr = new BandedGridColumn[columnCaptionArrLeng];

                for (int k = 0; k < columnCaptionArrLeng; k++)
                {
                    columnArr[k] = this.bandedGridViewProCost.Columns.AddField(columnCaptionArr[k] + optCode);
                    columnArr[k].Caption = columnCaptionArr[k];
                    columnArr[k].OwnerBand = gridBand1;
                    columnArr[k].Visible = true;
                }
            }
            #endregion

            // DataColumn(string) creates string-typed columns, so every number stored later is
            // kept as text. That is why the code reads values back through CostHelper.ObjToDouble
            // and tests for emptiness with ToString.
            DataTable result = new DataTable();
            foreach (BandedGridColumn column in bandedGridViewProCost.Columns)
            {
                var dataColumn = new DataColumn(column.FieldName);
                result.Columns.Add(dataColumn);
            }


            // Only the first ProcessingCost whose 차수 equals StrRev is used. If none matches, the
            // list stays empty and the table holds only the summary rows added below.
            List<ProcessingCostItem> CostItemList = new List<ProcessingCostItem>();

            foreach (ProcessingCost pc in ProcessingCostList)
            {
                if (pc.차수 == StrRev)
                {
                    CostItemList = pc.데이타;
                    break;
                }
            }

            // This value chooses which 공정수산출/Add소계 pair runs for each item. It also chooses
            // whether the wire match below uses CostCodeB or CostCodeH. A value other than 0, 1 or
            // 2 adds the row with its attributes only.
            int 가공비Type = Get가공비Type(StrRev);
            #region 소계 정보를 단순히 더해준다.
            // The three subtotal rows are created detached and passed to the Add소계 methods. The
            // summing region later places each item by comparing its position with these rows in
            // result.
            DataRow R01sumRow = result.NewRow();
            DataRow R11sumRow = result.NewRow();
            DataRow R21sumRow = result.NewRow();

            foreach (var item in CostItemList)
            {
                DataRow Pro = result.NewRow();
                Pro["코드"] = item.코드;
                Pro["공정명"] = item.공정명;
                Pro["단위"] = item.단위;
                Pro["준비시간(초)"] = item.준비시간;
                Pro["NET C/T 1"] = item.NET_CT1;
                Pro["NET C/T 2"] = item.NET_CT2;
                Pro["NET C/T 수식"] = item.NET_CT수식;
                Pro["경비율(%)"] = item.경비율;
                Pro["기계경비"] = item.기계경비;
                Pro["컨베이어적용"] = item.컨베이어적용;
                Pro["수식Type"] = item.수식Type;
                Pro["품명"] = item.품명;

                // 주선 -> 컨베이어 적용
                if (StrLineType == "주선" && item.컨베이어적용 == 0) Pro["컨베이어적용"] = 1;
                // The 공정수산출 methods fill the quantity cells through ref Pro. Add소계 then runs
                // before Pro is appended, so any row it inserts lands ahead of this item's row.
                if (가공비Type == 0)
                {
                    공정수산출_저전압(ref Pro, result, item);
                    Add소계_저전압(Pro, result, R01sumRow, R11sumRow, R21sumRow);
                }
                else if (가공비Type == 1)
                {
                    공정수산출_배터리(ref Pro, result, item);
                    Add소계_배터리(Pro, result, R01sumRow, R11sumRow, R21sumRow);
                }
                else if (가공비Type == 2)
                {
                    공정수산출_고전압(ref Pro, result, item);
                    Add소계_고전압(Pro, result, R01sumRow, R11sumRow, R21sumRow);
                }
                result.Rows.Add(Pro);
            }
            #endregion

            // Appended after every item, so items that come after the last subtotal row roll into
            // this main total.
            DataRow mainSumRow = result.NewRow();
            mainSumRow["공정명"] = "MAIN ASS'Y 공정 계";
            result.Rows.Add(mainSumRow);

            // This row is kept in a field, so the grand-total row stays reachable after this
            // method returns.
            가공비sumRowTotal = result.NewRow();
            가공비sumRowTotal["공정명"] = "가  공  비  =";
            result.Rows.Add(가공비sumRowTotal);

            #region Main 공정에 대한 경비 세팅

            // Example: T01 = 100 gives wageB = 1.0, which scales each NET C/T value before the
            // set-up time C1 is added.
            double wageB = T01 * 0.01; ;

            // Visits every row, including the summary rows, for every option. The empty-quantity
            // check skips any row that has no 공정수 for that option.
            foreach (DataRow row in result.Rows)
            {
                foreach (string optCode in m_optionList)
                {
                    // DBNull.ToString() returns an empty string, so an unset quantity cell is
                    // skipped here.
                    if (String.IsNullOrEmpty(row["공정수" + optCode].ToString()))
                        continue;
                    try
                    {
                        double C1 = CostHelper.ObjToDouble(row["준비시간(초)"]);
                        double N1 = CostHelper.ObjToDouble(row["NET C/T 1"]);
                        double N2 = CostHelper.ObjToDouble(row["NET C/T 2"]);
                        string Formula = row["수식Type"].ToString();
                        string NetFormula = row["NET C/T 수식"].ToString();
                        double proQty = CostHelper.ObjToDouble(row["공정수" + optCode]);
                        double qtyXnetCt = 0.0;
                        double netCt = 0.0;
                        // All three branches use the same 노무비 formula and differ only in how netCt
                        // is found. Example: proQty 2, netCt 10, wageB 1, C1 5, Wage 3600 gives 2
                        // × (10 + 5) × 3600 / 3600 = 30, rounded to 5 places with midpoints away
                        // from zero.
                        if (가공비Type == 0)
                        {
                            netCt = N1;
                            row["노무비" + optCode] = Math.Round((proQty * (netCt * wageB + C1) * Wage) / 3600.0, 5, MidpointRounding.AwayFromZero);
                        }
                        else if (가공비Type == 1)
                        {
                            // Spaces are stripped so the formula text matches however it was
                            // spaced. For matching rows, netCt adds N2 times the summed Qty of
                            // wires in this option whose CostCodeB appears in the row's 품명.
                            // Example: N1 4, N2 0.5, matching wire quantities 3 and 5 give 4 + 0.5
                            // × 8 = 8.
                            if (NetFormula.Replace(" ", "").Equals("NET/CT1+NET/CT2*회로길이"))
                            {
                                foreach (WireOptionBomItem item2 in m_wireList)
                                {
                                    if (row["품명"].ToString().Contains(item2.CostCodeB) && optCode == item2.Option)
                                        qtyXnetCt += CostHelper.ObjToDouble(item2.Qty);
                                }
                                netCt = N1 + N2 * qtyXnetCt;
                            }
                            else
                            {
                                netCt = N1;
                            }
                            row["노무비" + optCode] = Math.Round((proQty * (netCt * wageB + C1) * Wage) / 3600.0, 5, MidpointRounding.AwayFromZero);
                        }
                        else if (가공비Type == 2)
                        {
                            if (NetFormula.Replace(" ", "").Equals("NET/CT1+NET/CT2*회로길이"))
                            {
                                foreach (WireOptionBomItem item2 in m_wireList)
                                {
                                    // Same accumulation as the 배터리 branch, but it matches the
                                    // wire's CostCodeH against the row's 품명.
                                    if (row["품명"].ToString().Contains(item2.CostCodeH) && optCode == item2.Option)
                                        qtyXnetCt += CostHelper.ObjToDouble(item2.Qty);
                                }
                                netCt = N1 + N2 * qtyXnetCt;
                            }
                            else
                            {
                                netCt = N1;
                            }
                            row["노무비" + optCode] = Math.Round((proQty * (netCt * wageB + C1) * Wage) / 3600.0, 5, MidpointRounding.AwayFromZero);
                        }
                    }
                    catch
                    {
                        // Any exception while converting or computing writes "ERROR" into this
                        // option's cell, so one bad row does not stop the rest of the table.
                        row["노무비" + optCode] = "ERROR";
                    }

                    #region 자재별 설계에 대한 노무비 세팅
                    // Runs once per option that has a quantity in this row. Each part therefore
                    // accumulates the 공정수 and 노무비 of every option it passes, plus STD.
                    foreach (PartList partList in _samplePnList)
                    {
                        if (partList == null) continue;

                        if (String.IsNullOrEmpty(partList.PartNumber))
                            continue;

                        SetPnColumn(row, partList, optCode, "공정수");
                        SetPnColumn(row, partList, optCode, "노무비");
                    }
                    #endregion
                }
            }
            #endregion

            #region Sub 공정에 대한 경비 세팅
            // Expense applies only to rows whose 컨베이어적용 is set and nonzero. For 주선 lines, the item
            // loop above has already raised a zero value to 1.
            foreach (DataRow row in result.Rows)
            {
                if (String.IsNullOrEmpty(row["컨베이어적용"].ToString()))
                    continue;
                if (Convert.ToDouble(row["컨베이어적용"]) == 0.0)
                    continue;

                foreach (string optCode in m_optionList)
                {
                    if (String.IsNullOrEmpty(row["공정수" + optCode].ToString()))
                        continue;

                    try
                    {
                        double C1 = CostHelper.ObjToDouble(row["준비시간(초)"]);
                        double Kikei = CostHelper.ObjToDouble(row["기계경비"]);
                        double rate = CostHelper.ObjToDouble(row["경비율(%)"]);
                        double con = CostHelper.ObjToDouble(row["컨베이어적용"]);

                        double N1 = CostHelper.ObjToDouble(row["NET C/T 1"]);
                        double N2 = CostHelper.ObjToDouble(row["NET C/T 2"]);
                        string Formula = row["수식Type"].ToString();
                        string NetFormula = row["NET C/T 수식"].ToString();
                        double proQty = CostHelper.ObjToDouble(row["공정수" + optCode]);
                        double qtyXnetCt = 0.0;
                        double netCt = 0.0;

                        // 저전압 공정 계산
                        if (가공비Type == 0)
                        {
                            netCt = N1;
                            // The conveyor factor con scales the whole expense. Example: proQty 2,
                            // netCt 10, wageB 1, C1 5, Kikei 3600, rate 10, con 1 gives (2 × 15 ×
                            // 3600 / 3600) × 1.1 × 1 = 33.
                            row["경비" + optCode] = Math.Round((proQty * ((netCt * wageB) + C1) * Kikei / 3600.0) * (1 + rate * 0.01) * con, 5, MidpointRounding.AwayFromZero);
                        }
                        // 배터리 공정 계산
                        else if (가공비Type == 1)
                        {
                            // netCt is found the same way as in the 노무비 pass, so both values for a
                            // row use the same wire quantities.
                            if (NetFormula.Replace(" ", "").Equals("NET/CT1+NET/CT2*회로길이"))
                            {
                                foreach (WireOptionBomItem item2 in m_wireList)
                                {
                                    if (row["품명"].ToString().Contains(item2.CostCodeB) && optCode == item2.Option)
                                        qtyXnetCt += CostHelper.ObjToDouble(item2.Qty);
                                }
                                netCt = N1 + N2 * qtyXnetCt;
                            }
                            else
                            {
                                netCt = N1;
                            }
                            row["경비" + optCode] = Math.Round((proQty * ((netCt * wageB) + C1) * Kikei / 3600.0) * (1 + rate * 0.01) * con, 5, MidpointRounding.AwayFromZero);
                        }
                        // 고전압 공정 계산
                        else if (가공비Type == 2)
                        {
                            if (NetFormula.Replace(" ", "").Equals("NET/CT1+NET/CT2*회로길이"))
                            {
                                foreach (WireOptionBomItem item2 in m_wireList)
                                {
                                    if (row["품명"].ToString().Contains(item2.CostCodeH) && optCode == item2.Option)
                                        qtyXnetCt += CostHelper.ObjToDouble(item2.Qty);
                                }
                                netCt = N1 + N2 * qtyXnetCt;
                            }
                            else
                            {
                                netCt = N1;
                            }
                            row["경비" + optCode] = Math.Round((proQty * ((netCt * wageB) + C1) * Kikei / 3600.0) * (1 + rate * 0.01) * con, 5, MidpointRounding.AwayFromZero);
                        }
                    }
                    catch
                    {
                        // Marks only this option's expense cell. The part roll-up below still runs
                        // for the row.
                        row["경비" + optCode] = "ERROR";
                    }
                    // Part 경비 columns are filled only here, so a part gets expense only from
                    // conveyor rows of the options it passes.
                    foreach (PartList partList in _samplePnList)
                    {
                        if (partList == null) continue;
                        if (String.IsNullOrEmpty(partList.PartNumber))
                            continue;
                        SetPnColumn(row, partList, optCode, "경비");
                    }
                }
            }
            #endregion



            #region 소계 세팅
            // Collects part numbers first and option codes second. The subtotal loops then cover
            // the columns of both kinds of band.
            List<string> samplePartReferenceCodeList = new List<string>();
            foreach (PartList partList in _samplePnList)
            {
                if (partList == null) continue;
                if (String.IsNullOrEmpty(partList.PartNumber))
                    continue;
                samplePartReferenceCodeList.Add(partList.PartNumber);
            }
            foreach (string op in m_optionList)
            {
                samplePartReferenceCodeList.Add(op);
            }
            // Rows without a 코드 are skipped. That includes mainSumRow and 가공비sumRowTotal, which
            // this method creates with only 공정명 set.
            foreach (DataRow row in result.Rows)
            {
                if (String.IsNullOrEmpty(row["코드"].ToString()))
                    continue;
                foreach (string item in samplePartReferenceCodeList)
                {
                    if (!String.IsNullOrEmpty(row["노무비" + item].ToString()))
                    {
                        double value = CostHelper.ObjToDouble(row["노무비" + item]);
                        // A row adds into the first summary row that comes after it. Example: if
                        // R01sumRow sits at index 5, rows 0–4 go to R01, and later rows go to R11,
                        // R21 or the main total. DataRowCollection.IndexOf returns -1 for a row
                        // not in the table, so a subtotal row that was never inserted collects
                        // nothing.
                        if (result.Rows.IndexOf(row) < result.Rows.IndexOf(R01sumRow))
                        {
                            double sum = CostHelper.ObjToDouble(R01sumRow["노무비" + item]);
                            R01sumRow["노무비" + item] = sum + value;
                        }
                        else if (result.Rows.IndexOf(row) < result.Rows.IndexOf(R11sumRow))
                        {
                            double sum = CostHelper.ObjToDouble(R11sumRow["노무비" + item]);
                            R11sumRow["노무비" + item] = sum + value;
                        }
                        else if (result.Rows.IndexOf(row) < result.Rows.IndexOf(R21sumRow))
                        {
                            double sum = CostHelper.ObjToDouble(R21sumRow["노무비" + item]);
                            R21sumRow["노무비" + item] = sum + value;
                        }
                        else if (result.Rows.IndexOf(row) < result.Rows.IndexOf(mainSumRow))
                        {
                            double sum = CostHelper.ObjToDouble(mainSumRow["노무비" + item]);
                            mainSumRow["노무비" + item] = sum + value;
                        }
                    }

                    // Expense uses the same position rule as labour, checked separately so a row
                    // can have one value without the other.
                    if (!String.IsNullOrEmpty(row["경비" + item].ToString()))
                    {
                        double value = CostHelper.ObjToDouble(row["경비" + item]);

                        if (result.Rows.IndexOf(row) < result.Rows.IndexOf(R01sumRow))
                        {
                            double sum = CostHelper.ObjToDouble(R01sumRow["경비" + item]);
                            R01sumRow["경비" + item] = sum + value;
                        }
                        else if (result.Rows.IndexOf(row) < result.Rows.IndexOf(R11sumRow))
                        {
                            double sum = CostHelper.ObjToDouble(R11sumRow["경비" + item]);
                            R11sumRow["경비" + item] = sum + value;
                        }
                        else if (result.Rows.IndexOf(row) < result.Rows.IndexOf(R21sumRow))
                        {
                            double sum = CostHelper.ObjToDouble(R21sumRow["경비" + item]);
                            R21sumRow["경비" + item] = sum + value;
                        }
                        else if (result.Rows.IndexOf(row) < result.Rows.IndexOf(mainSumRow))
                        {
                            double sum = CostHelper.ObjToDouble(mainSumRow["경비" + item]);
                            mainSumRow["경비" + item] = sum + value;
                        }
                    }
                }

            }

            // For each part and option column, the grand total is the sum of the four summary
            // rows. Example: R01 10, R11 20, R21 0 and main 5 give 35 in 가공비sumRowTotal.
            foreach (string item in samplePartReferenceCodeList)
            {
                double R01노무비 = CostHelper.ObjToDouble(R01sumRow["노무비" + item]);
                double R11노무비 = CostHelper.ObjToDouble(R11sumRow["노무비" + item]);
                double R21노무비 = CostHelper.ObjToDouble(R21sumRow["노무비" + item]);
                double main노무비 = CostHelper.ObjToDouble(mainSumRow["노무비" + item]);
                double 가공비소계노무비 = CostHelper.ObjToDouble(가공비sumRowTotal["노무비" + item]);
                가공비sumRowTotal["노무비" + item] = R01노무비 + R11노무비 + R21노무비 + main노무비;

                double R01경비 = CostHelper.ObjToDouble(R01sumRow["경비" + item]);
                double R11경비 = CostHelper.ObjToDouble(R11sumRow["경비" + item]);
                double R21경비 = CostHelper.ObjToDouble(R21sumRow["경비" + item]);
                double main경비 = CostHelper.ObjToDouble(mainSumRow["경비" + item]);
                double 가공비소계경비 = CostHelper.ObjToDouble(가공비sumRowTotal["경비" + item]);
                가공비sumRowTotal["경비" + item] = R01경비 + R11경비 + R21경비 + main경비;
            }

            #endregion


            // Binding the DataTable makes the grid fill its columns by field name. BestFitColumns
            // then sizes them to their content.
            gridControlProCost.DataSource = result;
            bandedGridViewProCost.BestFitColumns();
            // The context menu and both find actions depend on this handler, so they work only
            // after this method has run.
            gridControlProCost.MouseClick += new MouseEventHandler(gridControlProCost_MouseClick);
        }

        /// <summary>
        /// Adds this row's option value for strCode into the part's matching column, but only when
        /// the part passes the option or the option is STD. Example: part cell 3 and option cell 2
        /// make the part cell 5. It returns early for a null part or an option the part does not
        /// pass.
        /// </summary>
        private void SetPnColumn(DataRow row, PartList pn, string opt, string strCode) {
            if (pn == null)
                return;
            bool isIncluded = pn.Pass(opt, true);
            // STD, in either case, counts for every part whatever Pass returns.
            if (opt == "STD" || opt=="std")
                isIncluded = true;

            if (!isIncluded)
                return;

            double prevValPn = CostHelper.ObjToDouble(row[strCode + pn.PartNumber]);
            double prevValOpt = CostHelper.ObjToDouble(row[strCode + opt]);

            double currPn = prevValPn + prevValOpt;

            // A zero total leaves the cell as it was, so parts with nothing to add keep an empty
            // cell instead of showing 0.
            if (currPn == 0) return;
            row[strCode + pn.PartNumber] = currPn;
        }



        /// <summary>
        /// Every click clears the stored selection. A right click on a row with a 코드 then opens a
        /// menu with a process-level find action and, where possible, an option-level one.
        /// </summary>
        private void gridControlProCost_MouseClick(object sender, MouseEventArgs e)
        {
            selectedProCode = "";
            selectedOptionCode = "";
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {

                // The focused row and column are used rather than the click position, so the menu
                // follows whichever cell the grid has focused.
                ColumnView activeView = (ColumnView)gridControlProCost.FocusedView;
                DataRow selectedRow = activeView.GetDataRow(activeView.FocusedRowHandle);

                if (selectedRow == null) return;
                selectedProCode = selectedRow["코드"].ToString();
                if (String.IsNullOrEmpty(selectedProCode)) return;

                BandedGridColumn focusedColumn = activeView.FocusedColumn as BandedGridColumn;
                // The owner band's caption is a part number, an option code, or empty for the
                // attribute band.
                selectedOptionCode = focusedColumn.OwnerBand.Caption;

                // Unless isExistOption accepts the caption and the column has a field name, the
                // option is cleared, so only the plain Find Design item is offered.
                if (!isExistOption(selectedOptionCode) || String.IsNullOrEmpty(activeView.FocusedColumn.FieldName))
                {
                    selectedOptionCode = "";
                }

                ContextMenu contextMenu = new ContextMenu();
                //Find Design
                MenuItem menuItem1Pro = new MenuItem();
                // Menu text treats "&" as a mnemonic marker, so ampersands in the process name are
                // doubled to show literally.
                menuItem1Pro.Text = "[" + selectedRow["공정명"].ToString().Replace("&", "&&") + "] Find Design (&F)";
                menuItem1Pro.Click += new System.EventHandler(mItemPro_Click);
                contextMenu.MenuItems.Add(menuItem1Pro);

                if(!String.IsNullOrEmpty(selectedOptionCode))
                {
                    try
                    {
                        // The option-level item is added only when this row has a quantity under
                        // the chosen band. A missing column throws, is ignored, and leaves just
                        // the first item.
                        string strQty = selectedRow["공정수" + selectedOptionCode].ToString();

                        if (!String.IsNullOrEmpty(strQty))
                        {
                            MenuItem menuItem2OptPro = new MenuItem();
                            menuItem2OptPro.Text = "[" + selectedRow["공정명"].ToString().Replace("&", "&&") + "] && [" + selectedOptionCode + "] Find Design (&O)";
                            menuItem2OptPro.Click += new System.EventHandler(mItemOptPro_Click);
                            contextMenu.MenuItems.Add(menuItem2OptPro);
                        }
                    }
                    catch
                    {
                    }
                }
                contextMenu.Show(gridControlProCost, new Point(e.X, e.Y));
            }
        }
        private void mItemOptPro_Click(object sender, EventArgs e)
        {
            FindOptProItemInDrawing();
        }
        private void mItemPro_Click(object sender, EventArgs e)
        {
            FindProItemInDrawing();
        }
        /// <summary>
        /// Highlights the selected process's figures, limited to those tied to the selected band.
        /// An option band limits them to that option. A part band limits them to STD plus the
        /// options the part passes. If 품명 is known, a figure also has to match it.
        /// </summary>
        private void FindOptProItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (design == null) return;

            ColumnView activeView = (ColumnView)gridControlProCost.FocusedView;
            DataRow selectedRow = activeView.GetDataRow(activeView.FocusedRowHandle);
            string selectedUnitCode = selectedRow["단위"].ToString();

            // Nothing happens when the process code has no figure list, unlike
            // FindProItemInDrawing, which shows a message.
            if (!proCodeFigureIdListMap.ContainsKey(selectedProCode)) return;
            List<string> figureIdList = proCodeFigureIdListMap[selectedProCode];

            if (figureIdList == null) return;

            ViewOptionDesign optDesign = new ViewOptionDesign(design, m_wireList, m_hsgList);
            if (optDesign.OptionFigureIdMap == null) return;
            if (optDesign.OptionFigureIdMap.Count == 0) return;

            List<Pair<string, string>> targetSignCodeList = new List<Pair<string, string>>();
            // An index of -1 means the selected band is an option rather than a sample part.
            int samplePnIndex = GetSamplePnIndex(selectedOptionCode);
            if (samplePnIndex == -1)
            {
                targetSignCodeList = optDesign.OptionFigureIdMap[selectedOptionCode];
            }
            else {
                foreach (KeyValuePair<string, List<Pair<string, string>>> kv in optDesign.OptionFigureIdMap)
                {
                    string optCode = kv.Key;
                    // For a part band, STD entries are always taken. Other options are taken only
                    // when the part passes them.
                    if (kv.Key == "STD" || kv.Key == "std")
                    {
                        targetSignCodeList.AddRange(kv.Value);
                    }
                    else {
                        if (_samplePnList[samplePnIndex].Pass(optCode, true)) {
                            targetSignCodeList.AddRange(kv.Value);
                        }
                    }
                }
            }

            // Looks up 품명 for the row's 코드 in the same revision that built the table. It stays
            // empty if no item matches.
            string str품명 = "";
            string proCode = selectedRow["코드"].ToString();
            if (!String.IsNullOrEmpty(proCode))
            {
                List<ProcessingCostItem> CostItemList = new List<ProcessingCostItem>();

                foreach (ProcessingCost pc in ProcessingCostList)
                {
                    if (pc.차수 == StrRev)
                    {
                        CostItemList = pc.데이타;
                        break;
                    }
                }

                foreach (ProcessingCostItem item in CostItemList)
                {
                    if (item.코드 == proCode)
                    {
                        str품명 = item.품명;
                        break;
                    }
                }
            }

            // Keeps each figure id once, and only if some target pair's second item equals the id.
            // When 품명 is known, the pair's first item must also appear in 품명.
            List<string> disFigureIdList = new List<string>();
            foreach (string id in figureIdList)
            {
                if (disFigureIdList.Contains(id))
                    continue;
                bool isExist = false;
                foreach (Pair<string, string> s in targetSignCodeList)
                {
                    if (!String.IsNullOrEmpty(str품명))
                    {
                        if (id == s.SecondItem && str품명.Contains(s.FirstItem)) isExist = true;
                    }
                    else
                    {
                        if (id == s.SecondItem) isExist = true;
                    }
                }
                if (isExist) disFigureIdList.Add(id);
            }
            if (disFigureIdList.Count == 0) return;

            // Figures counted by 회로수 are shown as wire routes. Any other unit highlights the
            // figure ids directly.
            if (selectedUnitCode == "회로수")
            {
                List<CircuitReference> circuitList = new List<CircuitReference>();
                foreach (string id in disFigureIdList)
                {
                    CircuitReference cir = design.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (cir == null) continue;
                    if (!circuitList.Contains(cir)) circuitList.Add(cir);
                }
                if (circuitList.Count == 0) return;



                List<WireOptionBomItem> wireOptionBomItemList = new List<WireOptionBomItem>();

                foreach (CircuitReference circuit in circuitList)
                {
                    foreach (WireOptionBomItem item in m_wireList)
                    {
                        // A wire counts if either end touches one of the found circuits. Each wire
                        // is added only once.
                        if (item.FirstCircuitReferenceId == circuit.Id || item.SecondCircuitReferenceId == circuit.Id)
                        {
                            if (!wireOptionBomItemList.Contains(item))
                            {
                                wireOptionBomItemList.Add(item);
                            }
                        }
                    }
                }

                if (wireOptionBomItemList.Count == 0) return;

                List<CircuitPair> pairList = new List<CircuitPair>();
                foreach (WireOptionBomItem item in wireOptionBomItemList)
                {
                    CircuitPair circuitPair = new CircuitPair();
                    circuitPair.FirstCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(item.FirstCircuitReferenceId);
                    circuitPair.SecondCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(item.SecondCircuitReferenceId);
                    circuitPair.SegmentIdList = item.segmentIdList;
                    circuitPair.OptionExpressions.Add(item.Option);

                    // One CircuitPair per wire carries both circuit ends, the segment ids, the
                    // wire's option and its net length for the route view.
                    circuitPair.Length = ChangeToDouble(item.NetLen);
                    pairList.Add(circuitPair);
                }

                // The route list is filled before the tool is created, because the tool receives
                // the same list view and dock panel.
                FindHelper.SetRouteListView(pairList, design, ref RouteInfoListView, null);

                string message = "[" + selectedProCode + "] && [" + selectedOptionCode + "] " + str품명;
                FindCircuitConnectionTool tool = new FindCircuitConnectionTool(design, message, pairList, this.RouteInfoDockPanel, this.RouteInfoListView, true);
                // Assigning the tool to the design's presentor makes it the design's active
                // controller.
                design.Presentor.Controller = tool;
            }
            else
            {

                // The message carries the process code, the option code and 품명 so the highlighted
                // set can be identified.
                string message = "[" + selectedProCode + "] && [" + selectedOptionCode + "] " + str품명;
                FindCostItemsTool tool = new FindCostItemsTool(design,
                    message, disFigureIdList, 1.5, true, null, null, true);

                design.Presentor.Controller = tool;
            }
        }
        /// <summary>
        /// Highlights every figure mapped to the selected process code, with no option or part
        /// filter. It uses the same circuit or plain-figure split by unit as the option-level
        /// action.
        /// </summary>
        private void FindProItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (design == null) return;


            // The only feedback to the user here: a process code with no mapped figures shows a
            // message box instead of returning silently.
            if (!proCodeFigureIdListMap.ContainsKey(selectedProCode))
            {
                new MessBox("Figure has not found.").ShowDialog();
                return;
            }

            ColumnView activeView = (ColumnView)gridControlProCost.FocusedView;
            DataRow selectedRow = activeView.GetDataRow(activeView.FocusedRowHandle);
            string selectedUnitCode = selectedRow["단위"].ToString();

            List<string> figureIdList = proCodeFigureIdListMap[selectedProCode];

            if (figureIdList == null) return;

            
            // The 회로수 path mirrors the option-level one, but it starts from the unfiltered figure
            // list.
            if (selectedUnitCode == "회로수")
            {
                List<CircuitReference> circuitList = new List<CircuitReference>();
                foreach (string id in figureIdList)
                {
                    CircuitReference cir = design.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (cir != null)
                    {
                        if (!circuitList.Contains(cir)) circuitList.Add(cir);
                    }
                }
                if (circuitList.Count == 0) return;

                List<WireOptionBomItem> wireOptionBomItemList = new List<WireOptionBomItem>();

                foreach (CircuitReference circuit in circuitList)
                {
                    foreach (WireOptionBomItem item in m_wireList)
                    {
                        if (item.FirstCircuitReferenceId == circuit.Id || item.SecondCircuitReferenceId == circuit.Id)
                        {
                            if (!wireOptionBomItemList.Contains(item))
                            {
                                wireOptionBomItemList.Add(item);
                            }
                        }
                    }
                }

                if (wireOptionBomItemList.Count == 0) return;

                List<CircuitPair> pairList = new List<CircuitPair>();
                foreach (WireOptionBomItem item in wireOptionBomItemList)
                {
                    CircuitPair circuitPair = new CircuitPair();

                    circuitPair.FirstCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(item.FirstCircuitReferenceId);
                    circuitPair.SecondCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(item.SecondCircuitReferenceId);
                    circuitPair.SegmentIdList = item.segmentIdList;
                    circuitPair.OptionExpressions.Add(item.Option);

                    circuitPair.Length = ChangeToDouble(item.NetLen);
                    pairList.Add(circuitPair);
                }
                FindHelper.SetRouteListView(pairList, design, ref RouteInfoListView, null);
                FindCircuitConnectionTool tool = new FindCircuitConnectionTool(design, selectedProCode, pairList, this.RouteInfoDockPanel, this.RouteInfoListView, true);
                design.Presentor.Controller = tool;
            }
            else
            {
                // Non-circuit units hand the full figure list to the cost-item tool, with the
                // process code as its message.
                FindCostItemsTool tool = new FindCostItemsTool(design,
                    selectedProCode, figureIdList, 1.5, true, null, null, true);
                design.Presentor.Controller = tool;
            }
        }

    }
}
