/*
 * Builds cover-sheet rows 5 to 12 of the cost report table and exports or saves the finished
 * report. Each row method fills the per-option "금액" columns from shared totals rows (재료비RowTotal,
 * 가공비sumRowTotal) and percentage fields such as T07. Each method keeps its finished row in a
 * field, and the methods must run in order because Cover_Row11 and Cover_Row12 read rows built
 * earlier, including Cover재료비Row, Cover노무비Row, Cover경비Row and CorverLP재료비row. Export chains the
 * selected grids into one xlsx through a DevExpress composite link, then adds the design picture
 * through Excel interop. The DB save passes the grid tables and lists to
 * SaveOptionBom.SaveCostReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Excel = Microsoft.Office.Interop.Excel;
using Core = Microsoft.Office.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MongoDB.Bson;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        #region Method

        #region CoverTable

        /// <summary>
        /// Appends row 5 plus a blank spacer row. Each "금액" column whose suffix is in m_optionList
        /// gets (재료비RowTotal "소요량"+suffix + "금액"+suffix) × T07 %. For example 100 + 50 with T07 = 3
        /// gives 150 × 0.03 = 4.5.
        /// </summary>
        private void Cover_Row5(ref DataTable dt)
        {
            // 물류비
            Cover물류비Row = dt.NewRow();
            Cover물류비Row["항목"] = "5. 물 류 비";
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    // Strips "금액" to get the option key, so "금액A" becomes "A". Columns whose key
                    // is not a current option stay empty, which also covers sample part-number
                    // columns.
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        // Math.Round with AwayFromZero rounds halves up in magnitude, so 0.125
                        // becomes 0.13 rather than the banker's 0.12.
                        Cover물류비Row[col.ColumnName] = Math.Round((ChangeToDouble(재료비RowTotal["소요량" + strValue].ToString()) + ChangeToDouble(재료비RowTotal["금액" + strValue].ToString())) * T07 * 0.01, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover물류비Row[col.ColumnName] = "재료비 ×";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    // The note columns show the formula text and the rate used, so the exported
                    // sheet explains how the amount was computed.
                    Cover물류비Row[col.ColumnName] = T07.ToString() + "%";
                }
            }
            dt.Rows.Add(Cover물류비Row);

            // The empty row is a visual separator between cover items, and every row method in
            // this group adds one.
            DataRow row = dt.NewRow();
            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 6 plus a spacer. Each option amount is (가공비sumRowTotal "노무비" + "경비") × T08
        /// %. For example 200 + 100 with T08 = 2 gives 6.
        /// </summary>
        private void Cover_Row6(ref DataTable dt)
        {
            // 임가공관세
            Cover임가공관세Row = dt.NewRow();
            Cover임가공관세Row["항목"] = "6. 임가공 관세";
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        // Reads the same processing totals that rows 8 and 9 use, so those totals
                        // must already be filled for every option in m_optionList.
                        Cover임가공관세Row[col.ColumnName] = Math.Round((ChangeToDouble(가공비sumRowTotal["노무비" + strValue].ToString()) + ChangeToDouble(가공비sumRowTotal["경비" + strValue].ToString())) * T08 * 0.01, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover임가공관세Row[col.ColumnName] = "(노무비+경비) ×";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    Cover임가공관세Row[col.ColumnName] = T08.ToString() + "%";
                }
            }
            dt.Rows.Add(Cover임가공관세Row);

            DataRow row = dt.NewRow();

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 7, the sum of the four base totals plus the row 5 and row 6 surcharges. Only
        /// "비고1" gets a label, so "비고2" stays blank here.
        /// </summary>
        private void Cover_Row7(ref DataTable dt)
        {
            // 제조원가
            Cover제조원가Row = dt.NewRow();
            Cover제조원가Row["항목"] = "7. 제조 원가";
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        // The surcharges are recomputed here unrounded rather than read from
                        // Cover물류비Row and Cover임가공관세Row. The rounded total can therefore differ by
                        // 0.01 from adding the rounded rows shown above it.
                        Cover제조원가Row[col.ColumnName] =
                            Math.Round
                            (
                                ChangeToDouble(재료비RowTotal["소요량" + strValue].ToString())
                                + ChangeToDouble(재료비RowTotal["금액" + strValue].ToString())
                                + ChangeToDouble(가공비sumRowTotal["노무비" + strValue].ToString())
                                + ChangeToDouble(가공비sumRowTotal["경비" + strValue].ToString())
                                + ((ChangeToDouble(재료비RowTotal["소요량" + strValue].ToString()) + ChangeToDouble(재료비RowTotal["금액" + strValue].ToString())) * T07 * 0.01) //물류비
                                + ((ChangeToDouble(가공비sumRowTotal["노무비" + strValue].ToString()) + ChangeToDouble(가공비sumRowTotal["경비" + strValue].ToString())) * T08 * 0.01) //임가공관세
                                , 2, MidpointRounding.AwayFromZero);
                    }

                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover제조원가Row[col.ColumnName] = "재료비 + 가공비";
                }
            }
            dt.Rows.Add(Cover제조원가Row);

            DataRow row = dt.NewRow();

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 8 plus a spacer. Each option amount is (노무비 + 경비) × T02 %. For example 200 +
        /// 100 with T02 = 10 gives 30.
        /// </summary>
        private void Cover_Row8(ref DataTable dt)
        {
            // 일반관리비
            Cover일반관리비Row = dt.NewRow();
            Cover일반관리비Row["항목"] = "8. 일반관리비";
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        Cover일반관리비Row[col.ColumnName] = Math.Round((ChangeToDouble(가공비sumRowTotal["노무비" + strValue].ToString()) + ChangeToDouble(가공비sumRowTotal["경비" + strValue].ToString())) * T02 * 0.01, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover일반관리비Row[col.ColumnName] = "가공비 ×";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    Cover일반관리비Row[col.ColumnName] = T02.ToString() + "%";
                }
            }
            dt.Rows.Add(Cover일반관리비Row);

            DataRow row = dt.NewRow();

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 9. The amount is (processing total + that total × T02 %) × T03 %, which
        /// applies T03 to processing plus the row 8 charge. For example 200 with T02 = 10 and T03 =
        /// 5 gives (200 + 20) × 0.05 = 11.
        /// </summary>
        private void Cover_Row9(ref DataTable dt)
        {
            // 이윤
            Cover이윤Row = dt.NewRow();
            Cover이윤Row["항목"] = "9. 이    윤";
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        // The row 8 charge is recomputed inline from T02, unrounded, instead of
                        // read from Cover일반관리비Row, so this row does not depend on the rounded row
                        // 8 value.
                        Cover이윤Row[col.ColumnName] =
                              Math.Round
                              (
                                    (
                                        (
                                        ChangeToDouble(가공비sumRowTotal["노무비" + strValue].ToString())
                                        + ChangeToDouble(가공비sumRowTotal["경비" + strValue].ToString())
                                        + (ChangeToDouble(가공비sumRowTotal["노무비" + strValue].ToString()) + ChangeToDouble(가공비sumRowTotal["경비" + strValue].ToString())) * T02 * 0.01
                                        ) * T03 * 0.01
                                    ), 2, MidpointRounding.AwayFromZero);
                    }

                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover이윤Row[col.ColumnName] = "(가공비+일관비) ×";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    Cover이윤Row[col.ColumnName] = T03.ToString() + "%";
                }
            }
            dt.Rows.Add(Cover이윤Row);

            DataRow row = dt.NewRow();

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 10 plus a spacer. Each option amount is (재료비RowTotal "소요량" + "금액") × T04 %,
        /// the same base that row 5 uses but a different rate.
        /// </summary>
        private void Cover_Row10(ref DataTable dt)
        {
            // 재료관리비
            Cover재료관리비Row = dt.NewRow();
            Cover재료관리비Row["항목"] = "10. 재료관리비";

            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        Cover재료관리비Row[col.ColumnName] = Math.Round((ChangeToDouble(재료비RowTotal["소요량" + strValue].ToString()) + ChangeToDouble(재료비RowTotal["금액" + strValue].ToString())) * T04 * 0.01, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover재료관리비Row[col.ColumnName] = "재관비율 :";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    Cover재료관리비Row[col.ColumnName] = T04.ToString() + "%";
                }
            }
            dt.Rows.Add(Cover재료관리비Row);

            DataRow row = dt.NewRow();

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 11 plus a spacer. It multiplies the sum of eight already-rounded cover rows
        /// by T09 %, so CorverLP재료비row, Cover노무비Row, Cover경비Row and rows 5, 6, 8, 9 and 10 must all
        /// exist first.
        /// </summary>
        private void Cover_Row11(ref DataTable dt)
        {
            CoverRnD비Row = dt.NewRow();
            CoverRnD비Row["항목"] = "11. R & D";

            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        // Sums CorverLP재료비row, not Cover재료비Row. Row 12 uses Cover재료비Row, so the
                        // two material rows feed different totals.
                        CoverRnD비Row[col.ColumnName] = Math.Round((ChangeToDouble(CorverLP재료비row["금액" + strValue].ToString()) + ChangeToDouble(Cover노무비Row["금액" + strValue].ToString()) + ChangeToDouble(Cover경비Row["금액" + strValue].ToString()) + ChangeToDouble(Cover물류비Row["금액" + strValue].ToString()) + ChangeToDouble(Cover임가공관세Row["금액" + strValue].ToString()) + ChangeToDouble(Cover일반관리비Row["금액" + strValue].ToString()) + ChangeToDouble(Cover이윤Row["금액" + strValue].ToString()) + ChangeToDouble(Cover재료관리비Row["금액" + strValue].ToString())) * T09 * 0.01, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    CoverRnD비Row[col.ColumnName] = "R&D비율 :";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    CoverRnD비Row[col.ColumnName] = T09.ToString() + "%";
                }
            }
            dt.Rows.Add(CoverRnD비Row);

            DataRow row = dt.NewRow();

            dt.Rows.Add(row);
        }

        /// <summary>
        /// Appends row 12, the quote total, followed by a tariff row instead of a plain spacer.
        /// This must run after Cover_Row11 because it reads CoverRnD비Row.
        /// </summary>
        private void Cover_Row12(ref DataTable dt)
        {
            Cover견적가격Row = dt.NewRow();
            Cover견적가격Row["항목"] = "12. 견 적 가 격";

            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("금액"))
                {
                    string strValue = col.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(strValue))
                    {
                        // Indexes every source row by the same column name, such as "금액A". Each
                        // source row must therefore have been created from a table with this
                        // column layout.
                        Cover견적가격Row[col.ColumnName] = Math.Round
                        (
                            ChangeToDouble(Cover재료비Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover노무비Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover경비Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover물류비Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover임가공관세Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover일반관리비Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover이윤Row[col.ColumnName].ToString())
                            + ChangeToDouble(Cover재료관리비Row[col.ColumnName].ToString())
                            + ChangeToDouble(CoverRnD비Row[col.ColumnName].ToString())
                        , 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (col.ColumnName.Contains("비고1"))
                {
                    Cover견적가격Row[col.ColumnName] = "회로수 :";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    // Strips "비고2" to get the column key. An option key gets a wire-circuit count
                    // for that option, and any other key is looked up as a sample part number.
                    string temp = col.ColumnName.Replace("비고2", "");
                    if (m_optionList.Contains(temp))
                    {
                        Cover견적가격Row[col.ColumnName] = CircuitCountByOption(temp).ToString() + "회로";
                    }
                    else
                    {
                        if (_samplePnList != null)
                        {
                            // The loop does not stop at a match, so if two samples share a part
                            // number the last one wins. If none matches, the cell stays empty.
                            foreach (PartList pn in _samplePnList)
                            {
                                if (temp == pn.PartNumber)
                                {
                                    Cover견적가격Row[col.ColumnName] = CircuitCountByPn(pn).ToString() + "회로";
                                }
                            }
                        }
                    }
                }
            }
            dt.Rows.Add(Cover견적가격Row);

            // The row after the quote lists, for every "비고2" column, the tariff total from
            // CalculateTariffByOption for that column's key.
            DataRow row = dt.NewRow();
            foreach (DataColumn col in dt.Columns)
            {
                if (col.ColumnName.Contains("비고1"))
                {
                    row[col.ColumnName] = "관  세 :";
                }
                else if (col.ColumnName.Contains("비고2"))
                {
                    string temp = col.ColumnName.Replace("비고2", "");
                    row[col.ColumnName] = CalculateTariffByOption(temp);
                }
            }
            dt.Rows.Add(row);
        }

        /// <summary>
        /// Sums tariff × usage over every row of the material-cost grid, using the "관세" column and
        /// the "소요량"+option column. Rows with a zero or unparsable value in either are skipped. For
        /// example rows (2, 3) and (0, 5) give 6.
        /// </summary>
        private double CalculateTariffByOption(string option)
        {
            double result = 0;
            DataTable dt = gridControlMatCost.DataSource as DataTable;
            string strTariff = "관세";
            string strUseLength = "소요량" + option;
            foreach (DataRow row in dt.Rows)
            {
                double tariff = ChangeToDouble(row[strTariff].ToString());
                double useLength = ChangeToDouble(row[strUseLength].ToString());
                if (tariff != 0 && useLength != 0)
                    result += tariff * useLength;
            }
            return result;
        }
        #endregion


        #region ButtonClick

        /// <summary>
        /// Opens the export options dialog with all eight parts checked. On OK it turns the checked
        /// boxes into keys in a fixed order, and that order becomes the sheet order in the
        /// workbook.
        /// </summary>
        private void simpleButtonToExcel_Click(object sender, EventArgs e)
        {
            SaveCostReportToExcelForm f = new SaveCostReportToExcelForm();
            f.checkEditDesign.Checked = true;
            f.checkEditPartnumberTable.Checked = true;
            f.checkEditWireBom.Checked = true;
            f.checkEditHsgBom.Checked = true;
            f.checkEditCover.Checked = true;
            f.checkEditMaterialCost.Checked = true;
            f.checkEditProcessingCost.Checked = true;
            f.checkEditPNCost.Checked = true;
            if (f.ShowDialog() == DialogResult.OK)
            {
                List<string> chkList = new List<string>();
                if (f.checkEditDesign.Checked)
                    chkList.Add("DesignImage");
                if (f.checkEditPartnumberTable.Checked)
                    chkList.Add("PNTable");
                if (f.checkEditWireBom.Checked)
                    chkList.Add("WireBom");
                if (f.checkEditHsgBom.Checked)
                    chkList.Add("HsgBom");
                if (f.checkEditCover.Checked)
                    chkList.Add("표지");
                if (f.checkEditMaterialCost.Checked)
                    chkList.Add("재료비");
                if (f.checkEditProcessingCost.Checked)
                    chkList.Add("가공비");
                if (f.checkEditPNCost.Checked)
                    chkList.Add("가격참조");
                SaveCostReportToExcel(chkList);
            }
        }

        /// <summary>
        /// Asks for a target file, shows a wait form, and exports the chosen grids as one xlsx with
        /// a page per grid. If "DesignImage" was chosen, it then reopens the file in Excel to add
        /// the picture sheet.
        /// </summary>
        private void SaveCostReportToExcel(List<string> chkList)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel files (*.xlsx)|*.xlsx";
            dlg.FileName = "CostReport_" + DateTime.Now.ToString("yyyyMMdd");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Any wait form already open is closed first, so only one is open when ShowForm
                // runs.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Export to Excel..");

                //링크리스트
                Dictionary<int, string> linkList = new Dictionary<int, string>();
                int index = 0;
                foreach (string item in chkList)
                {
                    if (item == "DesignImage")
                        continue;
                    linkList.Add(index, item);
                    index++;
                }

                OptionBom_CostTeam.MyPrintingSystem p = new OptionBom_CostTeam.MyPrintingSystem(linkList);
                DevExpress.XtraPrintingLinks.CompositeLinkBase compositeLink = new
                    DevExpress.XtraPrintingLinks.CompositeLinkBase();
                compositeLink.PrintingSystemBase = p;
                DevExpress.XtraPrinting.XlsxExportOptions xlsOptions =
                    new DevExpress.XtraPrinting.XlsxExportOptions();
                // SingleFilePageByPage together with CreatePageForEachLink writes each link to its
                // own page in one file.
                xlsOptions.ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFilePageByPage;

                // Each known key adds its grid as a printable link. "DesignImage" matches no
                // branch, so it adds nothing here.
                foreach (string item in chkList)
                {
                    if (item == "PNTable")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlPartnumberTable;
                        compositeLink.Links.Add(l1);
                    }
                    else if (item == "WireBom")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlWireList;
                        compositeLink.Links.Add(l1);
                    }
                    else if (item == "HsgBom")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlHsgList;
                        compositeLink.Links.Add(l1);
                    }
                    else if (item == "표지")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlCover;
                        compositeLink.Links.Add(l1);
                    }
                    else if (item == "재료비")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlMatCost;
                        compositeLink.Links.Add(l1);
                    }
                    else if (item == "가공비")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlProCost;
                        compositeLink.Links.Add(l1);
                    }
                    else if (item == "가격참조")
                    {
                        DevExpress.XtraPrintingLinks.PrintableComponentLinkBase l1 = new DevExpress.XtraPrintingLinks.PrintableComponentLinkBase();
                        l1.Component = this.gridControlPNCost;
                        compositeLink.Links.Add(l1);
                    }
                }
                
                compositeLink.CreatePageForEachLink();
                compositeLink.ExportToXlsx(dlg.FileName, xlsOptions);

                // The picture is added only after the xlsx is written, because Excel has to open
                // the finished file to insert a sheet into it. If pictureBox1 has no image, this
                // step is skipped and the success message still appears.
                if (chkList.Contains("DesignImage"))
                {
                    if (pictureBox1.Image != null)
                    {
                        try
                        {
                            #region save image to excel
                            string location = System.Windows.Forms.Application.StartupPath;
                            string imagelocation;
                            // The picture is written to a temporary file in the application
                            // startup folder because Shapes.AddPicture takes a file path. Any
                            // earlier file there is overwritten.
                            imagelocation = location + "\\DesignImage.jpg";
                            pictureBox1.Image.Save(imagelocation, System.Drawing.Imaging.ImageFormat.Bmp);




                            Excel.Application excelApp;
                            excelApp = new Excel.Application();
                            excelApp.DisplayAlerts = false;
                            Excel.Workbook workbook;
                            Excel.Worksheet excelSheet;
                            FileInfo fileInfo = new System.IO.FileInfo(dlg.FileName);
                            // If the export produced a file, any existing "DesignImage" sheet is
                            // deleted and replaced. Otherwise a new workbook is created to hold
                            // the picture alone.
                            if (fileInfo.Exists)
                            {
                                workbook = excelApp.Workbooks.Open(dlg.FileName);
                                Excel.Worksheet designImageSheet = null;
                                foreach (Excel.Worksheet wk in workbook.Sheets)
                                {
                                    if (wk.Name == "DesignImage")
                                        designImageSheet = wk;
                                }
                                if (designImageSheet != null)
                                    designImageSheet.Delete();
                                excelSheet = workbook.Sheets.Add();
                                excelSheet.Name = "DesignImage";
                            }
                            else
                            {
                                workbook = excelApp.Workbooks.Add(Type.Missing);
                                excelSheet = workbook.Sheets.Add();
                                excelSheet.Name = "DesignImage";
                            }

                            // The picture is placed at the sheet's top-left corner, sized to the
                            // image width and height. msoFalse/msoCTrue means it is embedded
                            // rather than linked.
                            excelSheet.Shapes.AddPicture(imagelocation, Core.MsoTriState.msoFalse,
                                    Core.MsoTriState.msoCTrue, 0, 0, pictureBox1.Image.Width, pictureBox1.Image.Height);
                            // Saves as xlsx to the same path, then closes the workbook, quits
                            // Excel and releases the COM object, so that no Excel process is left
                            // running.
                            workbook.SaveAs(dlg.FileName, Excel.XlFileFormat.xlOpenXMLWorkbook,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            workbook.Close(true);
                            excelApp.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
                            #endregion
                        }
                        catch
                        {
                            // Any interop failure closes the wait form, shows an error and
                            // returns, so the completion message is not shown. The xlsx written
                            // before this point stays on disk.
                            SplashScreenManager.CloseForm();
                            new MessBox("이미지 삽입 ERROR").ShowDialog();
                            return;
                        }
                    }
                }

                SplashScreenManager.CloseForm();
                new MessBox("Excel File Save Complete.").ShowDialog();
            }
        }

        /// <summary>
        /// Saves the report to the DB without any dialog, using the caller's user, name and
        /// description, then disposes this panel. Unlike the save button, it never prompts for a
        /// project when DesignId and HsgBomInfo are empty.
        /// </summary>
        public void AutoSaveAndClose(string user, string name, string description)
        {
            List<string> pnlist = new List<string>();
            foreach (PartList pn in m_partnumberList)
            {
                pnlist.Add(pn.PartNumber);
            }
            var op = new OptionBom_CostTeam.SaveOptionBom();

            // Passes the same arguments, in the same order, as simpleButtonSaveDb_Click, so the
            // two save paths store the same report content.
            op.SaveCostReport(DesignId, HsgBomInfo, name, user, description, DateTime.Now, pnlist, StrRev, StrWageRate, StrRates
                , StrWireCost, StrType, StrLineType, OriImage, gridControlPartnumberTable.DataSource as DataTable, m_wireList,
                m_hsgList, gridControlCover.DataSource as DataTable, gridControlMatCost.DataSource as DataTable, gridControlProCost.DataSource as DataTable, gridControlPNCost.DataSource as DataTable, proCodeFigureIdListMap);
            Dispose();
        }

        /// <summary>
        /// Exports one grid to a file the user picks. The export always writes xlsx content, even
        /// though the filter also offers .xls.
        /// </summary>
        private void SaveToExcel(GridControl gridControl, string fileName)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            dlg.FileName = fileName;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                gridControl.ExportToXlsx(dlg.FileName);
                new MessBox("Excel File Save Complete.").ShowDialog();
            }
        }

        /// <summary>
        /// Opens the save dialog prefilled with HsgBomInfo, the default name "REPORT" and the
        /// current user, and lists the part numbers in the combo box. On OK it stores the report
        /// through SaveOptionBom.SaveCostReport behind a wait form.
        /// </summary>
        private void simpleButtonSaveDb_Click(object sender, EventArgs e)
        {
            SaveCostReportForm f = new SaveCostReportForm();
            f.textEditInfo.Text = HsgBomInfo;
            f.textEditName.Text = "REPORT";
            f.textEditUser.Text = m_userName;
            List<string> pnlist = new List<string>();
            foreach (PartList pn in m_partnumberList)
            {
                f.comboBoxEditPnList.Properties.Items.Add(pn.PartNumber);
                pnlist.Add(pn.PartNumber);
            }
            if (f.ShowDialog() == DialogResult.OK)
            {
                // A project is requested only when both DesignId and HsgBomInfo are empty. If that
                // dialog is cancelled, the save still goes ahead with the values unchanged.
                if (string.IsNullOrEmpty(DesignId) && string.IsNullOrEmpty(HsgBomInfo))
                {
                    SelectProjectForm spf = new SelectProjectForm();
                    if (spf.ShowDialog() == DialogResult.OK)
                    {
                        DesignId = spf.m_selectedProjectNode.ID;
                        HsgBomInfo = spf.labelControlPath.Text;
                    }
                }
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Save DB Cost Report..");

                var op = new OptionBom_CostTeam.SaveOptionBom();

                op.SaveCostReport(DesignId, HsgBomInfo,
                    f.textEditName.Text, f.textEditUser.Text, f.textEditDescription.Text, DateTime.Now
                    , pnlist, StrRev, StrWageRate, StrRates
                    , StrWireCost, StrType, StrLineType, OriImage, gridControlPartnumberTable.DataSource as DataTable,
                    m_wireList, m_hsgList, gridControlCover.DataSource as DataTable, gridControlMatCost.DataSource as DataTable, gridControlProCost.DataSource as DataTable, gridControlPNCost.DataSource as DataTable, proCodeFigureIdListMap);

                SplashScreenManager.CloseForm();
                new MessBox("Save DB Complete.").ShowDialog();
            }
        }
        #endregion
        #region Utility
        private double ChangeToDouble(string str)
        {
            if (string.IsNullOrEmpty(str))
                return 0.0;
            else
            {
                double result = 0.0;
                try
                {
                    result = Convert.ToDouble(str);
                }
                catch
                {
                    return 0.0;
                }
                return result;
            }
        }

        /// <summary>
        /// Null, empty, non-integer or overflowing text gives 0. For example "3.5" fails
        /// Convert.ToInt32 and returns 0.
        /// </summary>
        private int ChangeToInt(string str)
        {
            if (string.IsNullOrEmpty(str))
                return 0;
            else
            {
                int result = 0;
                try
                {
                    result = Convert.ToInt32(str);
                }
                catch
                {
                    return 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Sums the Count of every wire item whose Option the part's Pass method accepts. Counts
        /// that cannot be read as whole numbers add 0.
        /// </summary>
        private int CircuitCountByPn(PartList pn)
        {
            int cnt = 0;
            foreach (WireOptionBomItem item in m_wireList)
            {
                if (pn.Pass(item.Option, true))
                {
                    cnt += ChangeToInt(item.Count);
                }
            }
            return cnt;
        }

        /// <summary>
        /// Sums the Count of wire items whose Option is exactly the given string. An option with no
        /// wires gives 0.
        /// </summary>
        private int CircuitCountByOption(string option)
        {
            int cnt = 0;

            foreach (WireOptionBomItem item in m_wireList)
            {
                if (item.Option == option)
                {
                    cnt += ChangeToInt(item.Count);
                }
            }
            return cnt;
        }

        /// <summary>
        /// Returns true if the value is a current option or the part number of a non-null sample
        /// part. Options are checked first.
        /// </summary>
        private bool isExistOption(string strValue)
        {
            foreach (var item in m_optionList)
            {
                if (strValue == item)
                    return true;
            }
            foreach (PartList pn in _samplePnList)
            {
                if (pn == null)
                    continue;
                if (strValue == pn.PartNumber)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the zero-based position of the first sample part with this part number, or -1
        /// for empty input or no match.
        /// </summary>
        private int GetSamplePnIndex(string str)
        {
            if (string.IsNullOrEmpty(str))
                return -1;
            else
            {
                int index = 0;
                foreach (PartList item in _samplePnList)
                {
                    if (item.PartNumber == str)
                        return index;
                    index++;
                }
                return -1;
            }
        }
        #endregion

        private void simpleButtonRealMat_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor only while RealMaterialCostDataTable_TEST runs on the UI
            // thread, then restores the default cursor.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            RealMaterialCostDataTable_TEST();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion
    }
}
