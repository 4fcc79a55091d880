/*
 * Fills in and totals the material-cost rows of the cost report table, and styles and exports the
 * processing-cost grid. CreateMatRowDataByRateInfo copies exchange, LDC, tariff and wire FOB
 * values into a row by matching the selected year (StrRates) or wire price key (StrWireCost).
 * CreateMatRowDataEachCost then turns each option's quantity into an amount using the loss and
 * scrap rates of revision StrRev. CreateMatRowDataTotalCost sums those amounts by category into
 * summary rows appended to the table. Amounts must be computed before totals read the 금액 columns,
 * and the grand-total row is kept in the shared field 재료비RowTotal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Presentor.OptionBom_CostTeam;
using System.Data;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
using WiringSystem.Presentor.Management;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : System.Windows.Forms.UserControl
    {
        #region 항목별 로직구현

        #region 견적서 - 재료비

        //재료비 Row 생성된 상태에서, DB값(RATE,LOSSRATE,SCRAPRATE,LDC,TRIFF,WIRECOST)값 셋팅(하드코딩으로 붙임)
        private void CreateMatRowDataByRateInfo(ref DataRow row)
        {
            // Won rows keep whatever 적용환율 they already hold. Other currencies take the value for
            // year StrRates from the RatesList entry with the same currency.
            if (row["통화"].ToString() != "KWR")
            {
                foreach (var rate in RatesList)
                {
                    if (rate.환종 == row["통화"].ToString())
                    {
                        foreach (var value in rate.데이타)
                        {
                            if (value.연도 == StrRates)
                            {
                                row["적용환율"] = value.Value;
                                break;
                            }
                        }
                        // Only the first entry for a currency is searched. If it has no StrRates
                        // year, the cell stays as it was and later entries are not tried.
                        break;
                    }
                }
            }
            // LDC and tariff rates are both keyed by export country, and both are skipped when
            // that cell is blank.
            if (!string.IsNullOrEmpty(row["적출국"].ToString()))
            {
                foreach (var ldc in LdcRateList)
                {
                    if (ldc.나라 == row["적출국"].ToString())
                    {
                        foreach (var value in ldc.데이타)
                        {
                            if (value.연도 == StrRates)
                            {
                                row["LDC율"] = value.Value;
                                break;
                            }
                        }
                        break;
                    }
                }
                // Same lookup as the LDC one, against TriffRateList, writing 관세율.
                foreach (var tariff in TriffRateList)
                {
                    if (tariff.나라 == row["적출국"].ToString())
                    {
                        foreach (var value in tariff.데이타)
                        {
                            if (value.연도 == StrRates)
                            {
                                row["관세율"] = value.Value;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            // Only wire rows get an FOB price. The price table is chosen by StrWireCost and the
            // item by UploadCode equal to MATCHCODE; with no match, FOB단가 is left untouched.
            if (row["품명1"].ToString() == "W")
            { 
                foreach (var wire in WireCostList)
                {
                    if (wire.무게당단가 == StrWireCost)
                    {
                        foreach (var value in wire.데이타)
                        {
                            if (value.UploadCode == row["MATCHCODE"].ToString())
                            {
                                row["FOB단가"] = value.Value;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Computes 금액 for every row and option from 단가, quantity and the loss and scrap rates
        /// found by 품명2, then runs SetPnColumn for each sample part number.
        /// </summary>
        private void CreateMatRowDataEachCost(ref DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                foreach (string option in m_optionList)
                {
                    // Options with zero quantity are skipped, so their 금액 cell keeps its prior
                    // value.
                    if (CostHelper.ObjToDouble(row["소요량" + option]) == 0)
                        continue;
                    //첫번째 소계 구함
                    try
                    {
                        //소수점 5째자리에서 반올림됨
                        double lossRate = FindLossRate(row["품명2"].ToString());
                        double scrapRate = FindScrapRate(row["품명2"].ToString());

                        // Loss raises and scrap lowers the amount, e.g. 단가 2, 소요량 3, loss 5, scrap
                        // 2 gives 2*3*1.05*0.98 = 6.174, rounded to 5 decimals with midpoints away
                        // from zero and stored as text.
                        row["금액" + option] = Math.Round(CostHelper.ObjToDouble(row["단가"]) * CostHelper.ObjToDouble(row["소요량" + option]) * (1 + lossRate * 0.01) * (1 - scrapRate * 0.01), 5, MidpointRounding.AwayFromZero).ToString();
                    }
                    catch
                    {
                        // A failure for one cell marks only that cell instead of stopping the
                        // whole table.
                        row["금액" + option] = "ERROR";
                    }
                }
            }
            // This second pass starts only after every amount is set, so SetPnColumn sees the
            // final 소요량 and 금액 values of all rows.
            foreach (DataRow row in dt.Rows)
            {
                foreach (string option in m_optionList)
                {
                    foreach (var pn in _samplePnList)
                    {
                        SetPnColumn(row, pn, option, "소요량");
                        SetPnColumn(row, pn, option, "금액");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the loss-rate percent for a code from the first LossRateList entry whose
        /// revision equals StrRev, or 0 when the revision or code is absent. The inner loop has no
        /// break, so if a code repeats, its last value wins.
        /// </summary>
        private double FindLossRate(string costCode)
        {
            double ret = 0;
            foreach (var loss in LossRateList)
            {
                if (loss.차수 == StrRev)
                {
                    foreach(CostRateItem value in loss.데이타)
                    {
                        if (value.코드 == costCode)
                        {
                            ret = CostHelper.ObjToDouble(value.value);
                        }
                    }
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Same search as FindLossRate, over ScrapRateList; 0 means no scrap reduction.
        /// </summary>
        private double FindScrapRate(string costCode)
        {
            double ret = 0;
            foreach (var loss in ScrapRateList)
            {
                if (loss.차수 == StrRev)
                {
                    foreach (CostRateItem value in loss.데이타)
                    {
                        if (value.코드 == costCode)
                        {
                            ret = CostHelper.ObjToDouble(value.value);
                        }
                    }
                    break;
                }
            }
            return ret;
        }
        //재료비 Total

        private void CreateMatRowDataTotalCost(ref DataTable dt)
        {
            //헤더
            DataRow rowHeader = dt.NewRow();
            // In summary rows the 단가 column serves as the label column.
            rowHeader["단가"] = "[재료비 TOTAL]";
            DataRow rowWire = dt.NewRow();
            rowWire["단가"] = "WIRE TOTAL =";
            DataRow rowHSG = dt.NewRow();
            rowHSG["단가"] = "HSG TOTAL =";
            DataRow rowTML = dt.NewRow();
            rowTML["단가"] = "TML TOTAL =";
            DataRow rowESEAL = dt.NewRow();
            rowESEAL["단가"] = "SEAL TOTAL =";
            DataRow rowETC = dt.NewRow();
            rowETC["단가"] = "기타 TOTAL =";
            // Kept in a field rather than a local so the grand-total row stays reachable after the
            // table is built.
            재료비RowTotal = dt.NewRow();
            재료비RowTotal["단가"] = "총      합 =";
            //DB에서 읽혀진 패키지 컬럼명 읽기.
            List<string> totalColList = new List<string>();
            // Summary columns cover each non-null sample part number with a non-empty PartNumber,
            // then each option. Both use the same 소요량/금액/비고 prefixes.
            foreach (var pn in _samplePnList)
            {
                if (pn == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(pn.PartNumber))
                    totalColList.Add(pn.PartNumber);
            }
            foreach (string option in m_optionList)
            {
                //품번별 컬럼명, 견적서 컬럼명
                totalColList.Add(option);
            }
            foreach (string cost in totalColList)
            {
                // The three column groups are repurposed in summary rows: 소요량 holds the K total,
                // 금액 the G total and 비고 their sum.
                rowHeader["소요량" + cost] = "KD(K)";
                rowHeader["금액" + cost] = "LP구매(G)";
                rowHeader["비고" + cost] = "합계";
            }
            // Only rows already in the table are scanned, because the summary rows are added
            // afterwards. Rows whose 품명1 is not W, H, T, S or E, or whose 순위2 is not K or G, add
            // nothing. Example: wire rows K with 금액 10 and G with 4 give rowWire 소요량 10 and 금액 4.
            foreach (var v in dt.Rows)
            {
                DataRow row = v as DataRow;
                foreach (string cost in totalColList)
                {
                    if (row["품명1"].ToString() == "W")
                    {
                        if (row["순위2"].ToString() == "K")
                            rowWire["소요량" + cost] = CostHelper.ObjToDouble(rowWire["소요량" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                        else if (row["순위2"].ToString() == "G")
                            rowWire["금액" + cost] = CostHelper.ObjToDouble(rowWire["금액" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                    }
                    else if (row["품명1"].ToString() == "H")
                    {
                        if (row["순위2"].ToString() == "K")
                            rowHSG["소요량" + cost] = CostHelper.ObjToDouble(rowHSG["소요량" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                        else if (row["순위2"].ToString() == "G")
                            rowHSG["금액" + cost] = CostHelper.ObjToDouble(rowHSG["금액" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                    }
                    else if (row["품명1"].ToString() == "T")
                    {
                        if (row["순위2"].ToString() == "K")
                            rowTML["소요량" + cost] = CostHelper.ObjToDouble(rowTML["소요량" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                        else if (row["순위2"].ToString() == "G")
                            rowTML["금액" + cost] = CostHelper.ObjToDouble(rowTML["금액" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                    }
                    else if (row["품명1"].ToString() == "S")
                    {
                        if (row["순위2"].ToString() == "K")
                            rowESEAL["소요량" + cost] = CostHelper.ObjToDouble(rowESEAL["소요량" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                        else if (row["순위2"].ToString() == "G")
                            rowESEAL["금액" + cost] = CostHelper.ObjToDouble(rowESEAL["금액" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                    }
                    else if (row["품명1"].ToString() == "E")
                    {
                        if (row["순위2"].ToString() == "K")
                            rowETC["소요량" + cost] = CostHelper.ObjToDouble(rowETC["소요량" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                        else if (row["순위2"].ToString() == "G")
                            rowETC["금액" + cost] = CostHelper.ObjToDouble(rowETC["금액" + cost]) + CostHelper.ObjToDouble(row["금액" + cost]);
                    }
                }
            }
            // Each category's 비고 is its K plus G sum, e.g. 10 + 4 = 14 for the wire example.
            foreach (string cost in totalColList)
            {
                rowWire["비고" + cost] = CostHelper.ObjToDouble(rowWire["소요량" + cost]) + CostHelper.ObjToDouble(rowWire["금액" + cost]);
                rowHSG["비고" + cost] = CostHelper.ObjToDouble(rowHSG["소요량" + cost]) + CostHelper.ObjToDouble(rowHSG["금액" + cost]);
                rowTML["비고" + cost] = CostHelper.ObjToDouble(rowTML["소요량" + cost]) + CostHelper.ObjToDouble(rowTML["금액" + cost]);
                rowESEAL["비고" + cost] = CostHelper.ObjToDouble(rowESEAL["소요량" + cost]) + CostHelper.ObjToDouble(rowESEAL["금액" + cost]);
                rowETC["비고" + cost] = CostHelper.ObjToDouble(rowETC["소요량" + cost]) + CostHelper.ObjToDouble(rowETC["금액" + cost]);
            }
            // The grand total adds the five category rows column by column, so its 비고 also equals
            // its own 소요량 plus 금액.
            foreach (string cost in totalColList)
            {
                재료비RowTotal["소요량" + cost] = CostHelper.ObjToDouble(rowWire["소요량" + cost]) + CostHelper.ObjToDouble(rowHSG["소요량" + cost]) + CostHelper.ObjToDouble(rowTML["소요량" + cost]) + CostHelper.ObjToDouble(rowESEAL["소요량" + cost]) + CostHelper.ObjToDouble(rowETC["소요량" + cost]);
                재료비RowTotal["금액" + cost] = CostHelper.ObjToDouble(rowWire["금액" + cost]) + CostHelper.ObjToDouble(rowHSG["금액" + cost]) + CostHelper.ObjToDouble(rowTML["금액" + cost]) + CostHelper.ObjToDouble(rowESEAL["금액" + cost]) + CostHelper.ObjToDouble(rowETC["금액" + cost]);
                재료비RowTotal["비고" + cost] = CostHelper.ObjToDouble(rowWire["비고" + cost]) + CostHelper.ObjToDouble(rowHSG["비고" + cost]) + CostHelper.ObjToDouble(rowTML["비고" + cost]) + CostHelper.ObjToDouble(rowESEAL["비고" + cost]) + CostHelper.ObjToDouble(rowETC["비고" + cost]);
            }
            //Rows에 추가
            dt.Rows.Add(dt.NewRow());
            // A blank row precedes this block. Each call appends another block, so calling it
            // twice duplicates the summary.
            dt.Rows.Add(rowHeader);
            dt.Rows.Add(rowWire);
            dt.Rows.Add(rowHSG);
            dt.Rows.Add(rowTML);
            dt.Rows.Add(rowESEAL);
            dt.Rows.Add(rowETC);
            dt.Rows.Add(재료비RowTotal);
        }

        /// <summary>
        /// Maps a cost code to the 품명1 category letter by substring, checked in order. WIRE or ABAG
        /// wins first, so "WIRE_SEAL" gives W. BSEAL is tested before SEAL because every BSEAL code
        /// also contains SEAL. Anything unmatched falls to E.
        /// </summary>
        private string GetMatCodeByCostCode(string costCode)
        {
            string invRank1 = "";
            if ((costCode.Contains("WIRE")) || (costCode.Contains("ABAG")))
                invRank1 = "W";
            else if (costCode.Contains("HSG"))
                invRank1 = "H";
            else if (costCode.Contains("TML"))
                invRank1 = "T";
            else if (costCode.Contains("BSEAL"))
                invRank1 = "E";
            else if (costCode.Contains("SEAL"))
                invRank1 = "S";
            else
                invRank1 = "E";
            return invRank1;

        }
        #endregion


        #endregion

        #region UI 이벤트 로직

        #region 재료비


        //Export Excel
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Only an explicit No cancels. The file name is 가공비_ plus today's date in yyyyMMdd
            // form.
            YesNoBox nb = new YesNoBox("Export Excel", "가공비를 Excel파일로 저장하시겠습니까?", false);
            if (nb.ShowDialog() == DialogResult.No)
                return;
            SaveToExcel(this.gridControlProCost, "가공비_" + DateTime.Now.ToString("yyyyMMdd"));
        }
        //RowColor
        private void bandedGridViewProCost_RowStyle(object sender, RowStyleEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            // Negative row handles, used by the grid for non-data rows, get no styling.
            if (e.RowHandle >= 0)
            {
                // This sets a column-wide cell appearance and repeats it on every row event, not
                // just for this row.
                foreach (BandedGridColumn col in view.Columns)
                {
                    if(col.Caption == "공정수")
                    {
                        col.AppearanceCell.BackColor = Color.LightGray;
                    }
                }
                
                
                // Odd row handles get a light gray band.
                if (e.RowHandle % 2 == 1)
                {
                    e.Appearance.BackColor = Color.FromArgb(242, 242, 242);
                }

                string processName = view.GetRowCellDisplayText(e.RowHandle, view.Columns["공정명"]);
                // Subtotal rows are recognised by their exact 공정명 display text. Their yellow is
                // set after the banding, so it overrides it.
                if (processName == "WIRE 절단, 압착공정 계" || processName == "ASS'Y 준비공정 계" || processName == "SUB ASS'Y 공정 계" || processName == "MAIN ASS'Y 공정 계" || processName == "가  공  비  =")
                {
                    e.Appearance.BackColor = Color.FromArgb(255, 255, 150);
                }
            }
        }
        #endregion 가공비 이벤트 로직
        #endregion
    }
}
