/*
 * Fills per-option process counts for battery (BT) and high-voltage (HV) cost rows, adds subtotal
 * rows to those tables, and builds, styles and exports the part-number cost grid. Each count
 * handler is keyed by a process code and acts only when both the ProcessingCostItem and the
 * DataRow carry that exact code. It then scans m_wireList or m_hsgList for items whose cost code
 * (CostCodeB for battery, CostCodeH for high voltage) occurs inside data.품명. For each such item it
 * adds a count, sometimes weighted, to the row column named "공정수" plus the item's Option, and
 * records the item's ids through SetProCodeFigureListMap. 공정수산출_고전압 offers one row to every HV
 * handler, and SetPNCostDataTable creates the grid columns first, derives a DataTable from them,
 * fills it in three ordered steps and binds it.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;

#endregion

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        /// <summary>
        /// Adds wire counts to a battery row whose code matches. The BACABLE1 and BACABLE2 cost
        /// codes weigh each wire by 1 and 2, so a wire with Count 3 under BACABLE2 adds 6; any
        /// other matching code adds Count unchanged.
        /// </summary>
        private void 배터리BT_8_9(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            // Both guards are needed because the caller may pass a data item and a row that belong
            // to different codes; the method writes only when code, data.코드 and the row's 코드 all
            // agree.
            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            // m_wireList is also scanned by the high-voltage wire handler, which filters on
            // CostCodeH instead of CostCodeB.
            foreach (var o in m_wireList)
            {
                if (string.IsNullOrEmpty(o.CostCodeB)) continue;
                // The match is a substring test on 품명, so a 품명 naming several cost codes pulls in
                // wires of each, and a short code also matches any longer code that contains it.
                if (!data.품명.Contains(o.CostCodeB)) continue;

                double count = Convert.ToDouble(o.Count);
                if(o.CostCodeB == "BACABLE1") count *= 1;
                else if (o.CostCodeB == "BACABLE2") count *= 2;

                // DataTable column names are unique, so at most one column matches per wire; if no
                // "공정수" column exists for the wire's Option, the wire adds nothing and none of its
                // ids are recorded.
                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    // The value is accumulated rather than overwritten, so several wires with the
                    // same Option sum into one cell.
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    // Ids are recorded only after a column matched, so the map for a code lists
                    // exactly the items counted into it.
                    SetProCodeFigureListMap(code, o.FirstCircuitReferenceId);
                    SetProCodeFigureListMap(code, o.SecondCircuitReferenceId);
                    SetProCodeFigureListMap(code, o.segmentIdList);
                }
            }
        }
        /// <summary>
        /// Adds housing quantities to a battery row whose code matches. WSEAL000 and WSEAL100 items
        /// are negated, so a Qty of 4 takes 4 off the cell, while TML00000, TMLS0000 and all other
        /// matching codes add Qty as it is.
        /// </summary>
        private void 배터리BT_22(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            // The battery housing handlers scan m_hsgList and record only each item's FigureID.
            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeB)) continue;
                if (!data.품명.Contains(o.CostCodeB)) continue;

                double count = o.Qty;
                // The empty branch keeps the two terminal codes out of the seal test below, so
                // they always add their quantity positively.
                if (o.CostCodeB == "TML00000" || o.CostCodeB == "TMLS0000") { }
                else if (o.CostCodeB == "WSEAL000" || o.CostCodeB == "WSEAL100") count = -count;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }

        /// <summary>
        /// Adds housing quantities to a battery row whose code matches. HSG-coded items are scaled
        /// by the character at index 3 of the cost code, read as a number; for example, "HSG3L000"
        /// with Qty 2 adds 2 × 3 = 6.
        /// </summary>
        private void 배터리BT_25(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeB)) continue;
                if (!data.품명.Contains(o.CostCodeB)) continue;

                double count = o.Qty;
                // The length check guarantees that index 3 exists before it is read. The Contains
                // test does not fix where "HSG" sits, yet the multiplier is always taken from
                // index 3.
                if (o.CostCodeB.Contains("HSG") && o.CostCodeB.Length > 4)     // hsgj2l10 
                {
                    var num = ChangeToDouble(o.CostCodeB[3].ToString());  // hsg x0l ~ hsg x9l
                    count *= num;
                }

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }

        /// <summary>
        /// Appends one labelled subtotal row to the end of dt when the current row's 코드 closes a
        /// section: sumRow1 at BT-17, sumRow2 at BT-22 and sumRow3 at BT-29; other codes add
        /// nothing. A DataRow can be added to a table only once, so each of these codes must reach
        /// this method only once per table.
        /// </summary>
        private void Add소계_배터리(DataRow row, DataTable dt, DataRow sumRow1, DataRow sumRow2, DataRow sumRow3)
        {
            if (row["코드"].ToString() == "BT-17")
            {
                sumRow1["공정명"] = "WIRE 절단, 압착공정 계";
                dt.Rows.Add(sumRow1);
            }
            else if (row["코드"].ToString() == "BT-22")
            {
                sumRow2["공정명"] = "ASS'Y 준비공정 계";
                dt.Rows.Add(sumRow2);
            }
            else if (row["코드"].ToString() == "BT-29")
            {
                sumRow3["공정명"] = "SUB ASS'Y 공정 계";
                dt.Rows.Add(sumRow3);
            }
        }

        /// <summary>
        /// Offers one row to every high-voltage handler in turn. Each handler returns unless both
        /// data.코드 and the row's 코드 equal its code, and every code string here is distinct, so only
        /// the matching handler changes the row. Composite codes such as "HV-17/24/25" are compared
        /// whole and never trigger the plain "HV-25" handler.
        /// </summary>
        private void 공정수산출_고전압(ref DataRow row, DataTable dt, ProcessingCostItem data)
        {
            고전압Wire("HV-1", dt, data, ref row);
            고전압Wire("HV-2", dt, data, ref row);
            고전압Wire("HV-3", dt, data, ref row);

            // For wires the last argument multiplies: HV-4 adds each wire's Count twice, so a
            // Count of 5 adds 10.
            고전압Wire("HV-4", dt, data, ref row, 2);

            // For housings the last argument divides Qty, so a value of 1 leaves the quantity
            // unchanged.
            고전압Hsg("HV-5", dt, data, ref row, 1);
            고전압Hsg("HV-6", dt, data, ref row, 1);
            고전압Hsg("HV-7", dt, data, ref row, 1);
            고전압Hsg("HV-8", dt, data, ref row, 1);
            고전압Hsg("HV-9", dt, data, ref row, 1);
            고전압Hsg("HV-10", dt, data, ref row, 1);

            고전압HV_11("HV-11/11-1", dt, data, ref row);
            고전압Hsg("HV-12", dt, data, ref row, 1);
            고전압Hsg("HV-13", dt, data, ref row, 1);
            고전압Hsg("HV-14", dt, data, ref row, 1);
            고전압Hsg("HV-15", dt, data, ref row, 1);
            고전압Hsg("HV-16", dt, data, ref row, 1);

            고전압Hsg("HV-19", dt, data, ref row, 1);
            고전압Hsg("HV-20", dt, data, ref row, 1);
            고전압Hsg("HV-21", dt, data, ref row, 1);
            고전압Hsg("HV-22", dt, data, ref row, 1);
            고전압Hsg("HV-23", dt, data, ref row, 1);

            고전압HV_17_24_25("HV-17/24/25", dt, data, ref row);
            고전압Hsg("HV-25", dt, data, ref row, 1);
            고전압Hsg("HV-26", dt, data, ref row, 1);
            고전압Hsg("HV-27", dt, data, ref row, 1);

            고전압HV_29_30_31("HV-29/30/31", dt, data, ref row);
            고전압Hsg("HV-32", dt, data, ref row, 1);
            고전압Hsg("HV-33", dt, data, ref row, 1);
            고전압Hsg("HV-34", dt, data, ref row, 1);

            고전압Wire("HV-36", dt, data, ref row);
            고전압Wire("HV-37", dt, data, ref row);
            고전압Hsg("HV-38", dt, data, ref row, 1);
            고전압Hsg("HV-39", dt, data, ref row, 1);
            고전압Hsg("HV-40", dt, data, ref row, 1);
            고전압Hsg("HV-41", dt, data, ref row, 1);

            고전압Hsg("HV-42", dt, data, ref row, 1);
            고전압Hsg("HV-43", dt, data, ref row, 1);
            고전압Hsg("HV-44", dt, data, ref row, 1);

            고전압HV_46("HV-46", dt, data, ref row);
            고전압Hsg("HV-47", dt, data, ref row, 1);

            고전압Hsg("HV-49", dt, data, ref row, 1);
            고전압Hsg("HV-50", dt, data, ref row, 1);
            고전압Hsg("HV-51", dt, data, ref row, 1);
            고전압Hsg("HV-52", dt, data, ref row, 1);
            고전압Hsg("HV-53", dt, data, ref row, 1);
            고전압Hsg("HV-54", dt, data, ref row, 1);
            고전압Hsg("HV-55", dt, data, ref row, 1);
            고전압Hsg("HV-56", dt, data, ref row, 1);
            고전압Hsg("HV-57", dt, data, ref row, 1);
            고전압Hsg("HV-58", dt, data, ref row, 1);
            고전압Hsg("HV-59", dt, data, ref row, 1);
            고전압Hsg("HV-60", dt, data, ref row, 1);
            고전압Hsg("HV-61", dt, data, ref row, 1);
            고전압Hsg("HV-62", dt, data, ref row, 1);

            // This divides by 2, so a housing with Qty 6 adds 3.
            고전압Hsg("HV-63", dt, data, ref row, 2);

            고전압Hsg("HV-64", dt, data, ref row, 1);
            고전압Hsg("HV-65", dt, data, ref row, 1);
            고전압Hsg("HV-66", dt, data, ref row, 1);
            고전압Hsg("HV-67", dt, data, ref row, 1);

            고전압Hsg("HV-68", dt, data, ref row, 1);
            고전압Hsg("HV-69", dt, data, ref row, 1);
            고전압Hsg("HV-70", dt, data, ref row, 1);
            고전압Hsg("HV-71", dt, data, ref row, 1);
            고전압Hsg("HV-72", dt, data, ref row, 1);
                        
            // This divides by 2.5, and the next call divides by 4: Qty 10 adds 4 here, and Qty 8
            // adds 2 under HV-76.
            고전압Hsg("HV-75", dt, data, ref row, 2.5);

            고전압Hsg("HV-76", dt, data, ref row, 4);

            // Divisors below 1 enlarge the count: Qty 3 / 0.12 adds 25 here, and Qty 3 / 0.15 adds
            // 20 under HV-79 to HV-81.
            고전압Hsg("HV-77", dt, data, ref row, 0.12);
            고전압HV_73_78("HV-73/78", dt, data, ref row);
            고전압Hsg("HV-79", dt, data, ref row, 0.15);
            고전압Hsg("HV-80", dt, data, ref row, 0.15);
            고전압Hsg("HV-81", dt, data, ref row, 0.15);

            
            고전압Hsg("HV-100", dt, data, ref row, 1);

            고전압Wire("HV-101", dt, data, ref row);
            고전압Wire("HV-102", dt, data, ref row);
            고전압Hsg("HV-103", dt, data, ref row, 1);
            고전압Hsg("HV-104", dt, data, ref row, 1);

            고전압Hsg("HV-105", dt, data, ref row, 1);
            고전압Hsg("HV-106", dt, data, ref row, 1);
            고전압Hsg("HV-107", dt, data, ref row, 1);
            고전압Hsg("HV-108", dt, data, ref row, 1);
        }
        /// <summary>
        /// Adds high-voltage wire counts to the option column of a row whose code matches, using
        /// each wire's Count times para (default 1). It records both circuit reference ids and the
        /// segment id list for each counted wire.
        /// </summary>
        private void 고전압Wire(string code, DataTable dt, ProcessingCostItem data, ref DataRow row, double para = 1)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_wireList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    // A cell that is still empty is set to 0 first, so the addition below starts
                    // from a numeric zero.
                    if (string.IsNullOrEmpty(row[col.ColumnName].ToString())) row[col.ColumnName] = 0;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + ChangeToDouble(o.Count) * para;

                    SetProCodeFigureListMap(code, o.FirstCircuitReferenceId);
                    SetProCodeFigureListMap(code, o.SecondCircuitReferenceId);
                    SetProCodeFigureListMap(code, o.segmentIdList);
                }
            }
        }
        /// <summary>
        /// Adds each matching housing's Qty divided by para. Every caller here passes a positive
        /// constant, and para must stay non-zero for the count to be finite.
        /// </summary>
        private void 고전압Hsg(string code, DataTable dt, ProcessingCostItem data, ref DataRow row, double para)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + o.Qty / para;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }
        /// <summary>
        /// Handles HV-11/11-1. It works like the plain housing handler with para 1, except that
        /// WSEAL000 and WSEAL100 items are subtracted, so a seal with Qty 2 lowers the cell by 2.
        /// </summary>
        private void 고전압HV_11(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                double count = o.Qty;
                if (o.CostCodeH == "WSEAL000" || o.CostCodeH == "WSEAL100") count = -count;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }
        /// <summary>
        /// Applies the same subtraction rule, with CSEAL000 added to the negated codes; any other
        /// matching item adds its Qty.
        /// </summary>
        private void 고전압HV_17_24_25(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                double count = o.Qty;
                if (o.CostCodeH == "WSEAL000" || o.CostCodeH == "WSEAL100" || o.CostCodeH == "CSEAL000") count = -count;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }

        /// <summary>
        /// Scales HSG-coded housings by the character at index 3 of the cost code, read as a
        /// number; a result of 0 is treated as 1 so the item still counts once. For example,
        /// "HSG2L000" with Qty 3 adds 6, and "HSG0L000" with Qty 3 adds 3.
        /// </summary>
        private void 고전압HV_29_30_31(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                double count = o.Qty;
                if (o.CostCodeH.Contains("HSG") && o.CostCodeH.Length > 4)     // hsgj2l10 
                {
                    var num = ChangeToDouble(o.CostCodeH[3].ToString());  // hsg x0l ~ hsg x9l
                    if (num == 0) num = 1;
                    count *= num;
                }

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }

        /// <summary>
        /// Adds twice each matching housing's Qty, so a Qty of 4 adds 8.
        /// </summary>
        private void 고전압HV_46(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + o.Qty * 2;

                    SetProCodeFigureListMap(code, o.FigureID);
                }
            }
        }

        /// <summary>
        /// Weights two cost codes: TPCR0000 counts 0.43 per unit and TPGR0000 counts 0.3 per unit,
        /// so a Qty of 10 adds 4.3 or 3. Other matching items add Qty unchanged.
        /// </summary>
        private void 고전압HV_73_78(string code, DataTable dt, ProcessingCostItem data, ref DataRow row)
        {

            if (data.코드 != code) return;
            if (row["코드"].ToString() != code) return;

            foreach (var o in m_hsgList)
            {
                if (string.IsNullOrEmpty(o.CostCodeH)) continue;
                if (!data.품명.Contains(o.CostCodeH)) continue;

                double count = o.Qty;
                if (o.CostCodeH == "TPCR0000")
                    count *= 0.43;
                else if (o.CostCodeH == "TPGR0000")
                    count *= 0.3;

                foreach (DataColumn col in dt.Columns)
                {
                    if (col.ColumnName != "공정수" + o.Option) continue;
                    row[col.ColumnName] = ChangeToDouble(row[col.ColumnName].ToString()) + count;

                    SetProCodeFigureListMap(code, o.FigureID);
                }

            }
        }

        /// <summary>
        /// Does the same subtotal step for high-voltage tables: sumRow1 is appended at HV-19,
        /// sumRow2 at HV-17/24/25 and sumRow3 at HV-36. The same add-once rule holds.
        /// </summary>
        private void Add소계_고전압(DataRow row, DataTable dt, DataRow sumRow1, DataRow sumRow2, DataRow sumRow3)
        {
            if (row["코드"].ToString() == "HV-19")
            {
                sumRow1["공정명"] = "WIRE 절단, 압착공정 계";
                dt.Rows.Add(sumRow1);
            }
            else if (row["코드"].ToString() == "HV-17/24/25")
            {
                sumRow2["공정명"] = "ASS'Y 준비공정 계";
                dt.Rows.Add(sumRow2);
            }
            else if (row["코드"].ToString() == "HV-36")
            {
                sumRow3["공정명"] = "SUB ASS'Y 공정 계";
                dt.Rows.Add(sumRow3);
            }
        }

        /// <summary>
        /// Asks for confirmation, then exports the part-number cost grid to Excel under a name made
        /// of a fixed prefix and the current date in yyyyMMdd form.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            var dr = new YesNoBox("Export Excel", "가격참조를 Excel파일로 저장하시겠습니까?", false).ShowDialog();
            // Only an explicit No cancels; any other dialog result goes on to save.
            if (dr == DialogResult.No) return;

            SaveToExcel(gridControlPNCost, "가격참조_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Bands the cost grid. Among data rows (non-negative handles, since DevExpress gives group
        /// and other non-data rows negative handles) that carry a P/NO, rows with odd handles get a
        /// light grey background. Rows with an empty P/NO keep the default look.
        /// </summary>
        private void bandedGridViewPNCost_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var View = sender as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
            if (e.RowHandle >= 0)
            {
                var row = View.GetDataRow(e.RowHandle);
                if (!string.IsNullOrEmpty(row["P/NO"].ToString()))
                {
                    if ((e.RowHandle % 2) == 1)
                    {
                        e.Appearance.BackColor = Color.FromArgb(242, 242, 242);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the cost grid's bands and columns, then derives the DataTable from those columns,
        /// so the table's field names and column order follow the grid exactly. The option columns
        /// come from m_optionList, which must be filled before this runs.
        /// </summary>
        private void SetPNCostDataTable()
        {
            #region column 1 : 순

            // The first two bands are fixed to the left, so 순 and P/NO stay visible while the
            // wider cost columns scroll.
            var bandorder = new DevExpress.XtraGrid.Views.BandedGrid.GridBand()
            { Caption = "순", Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left };

            var order = bandedGridViewPNCost.Columns.AddField("순");
            order.OwnerBand = bandorder;
            order.Visible = true;

            #endregion

            #region column 2 : P/N

            var bandPN = new DevExpress.XtraGrid.Views.BandedGrid.GridBand()
            { Caption = "P/NO", Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left };

            var pn = bandedGridViewPNCost.Columns.AddField("P/NO");
            pn.OwnerBand = bandPN;
            pn.Visible = true;

            #endregion

            #region column 3 : Partnumber 명

            var bandPNName = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "P/NAME" };

            var pnname = bandedGridViewPNCost.Columns.AddField("P/NAME");
            pnname.OwnerBand = bandPNName;
            pnname.Visible = true;

            #endregion

            #region column 4 : ASS'Y

            var bandASSY = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "ASS'Y" };

            var assy = bandedGridViewPNCost.Columns.AddField("ASS'Y");
            assy.OwnerBand = bandASSY;
            assy.Visible = true;

            #endregion

            #region column 5 : 재료비

            // This band holds a value column and its 율 column side by side, and the next two
            // regions repeat the same pairing for 노무비 and 경비.
            var bandMatCost = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "재료비" };

            var MatCost = bandedGridViewPNCost.Columns.AddField("재료비");
            MatCost.OwnerBand = bandMatCost;
            MatCost.Visible = true;

            var MatRatio = bandedGridViewPNCost.Columns.AddField("재료비율");
            MatRatio.OwnerBand = bandMatCost;
            MatRatio.Visible = true;

            #endregion

            #region column 6 : 노무비

            var bandWC = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "노무비" };

            var WC = bandedGridViewPNCost.Columns.AddField("노무비");
            WC.OwnerBand = bandWC;
            WC.Visible = true;


            var WCRatio = bandedGridViewPNCost.Columns.AddField("노무비율");
            WCRatio.OwnerBand = bandWC;
            WCRatio.Visible = true;

            #endregion

            #region column 7 : 경비 

            var bandMC = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "경비" };

            var MC = bandedGridViewPNCost.Columns.AddField("경비");
            MC.OwnerBand = bandMC;
            MC.Visible = true;

            var MCRatio = bandedGridViewPNCost.Columns.AddField("경비율");
            MCRatio.OwnerBand = bandMC;
            MCRatio.Visible = true;

            #endregion

            #region column 8 : 물류비 

            var bandLogi = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "물류비" };

            var LC = bandedGridViewPNCost.Columns.AddField("물류비");
            LC.OwnerBand = bandLogi;
            LC.Visible = true;

            #endregion

            #region column 9 : 임가공관세

            var bandtariff = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "임가공관세" };

            var ttar = bandedGridViewPNCost.Columns.AddField("임가공관세");
            ttar.OwnerBand = bandtariff;
            ttar.Visible = true;

            #endregion

            #region column 10 : 일관비

            var bandil = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "일관비" };

            var il = bandedGridViewPNCost.Columns.AddField("일관비");
            il.OwnerBand = bandil;
            il.Visible = true;

            #endregion

            #region column 11 : 이윤

            var bandprof = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "이윤" };

            var prof = bandedGridViewPNCost.Columns.AddField("이윤");
            prof.OwnerBand = bandprof;
            prof.Visible = true;

            #endregion

            #region column 12 : 재관비

            var bandpv = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "재관비" };

            var pv = bandedGridViewPNCost.Columns.AddField("재관비");
            pv.OwnerBand = bandpv;
            pv.Visible = true;

            #endregion

            #region column 13 : R&D

            var bandRD = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "R&D" };

            var RD = bandedGridViewPNCost.Columns.AddField("R&D");
            RD.OwnerBand = bandRD;
            RD.Visible = true;

            #endregion

            #region column 14 : 회로수

            var bandCircuitCount = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "회로수" };

            var count = bandedGridViewPNCost.Columns.AddField("회로수");
            count.OwnerBand = bandCircuitCount;
            count.Visible = true;

            #endregion

            #region column 15 : 회로당 원가
            // The 회로당금액 band groups two per-circuit figures, 회로ASS'Y and 가공비, under one caption.
            var bandCircuitCost = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "회로당금액" };

            var circailAss = bandedGridViewPNCost.Columns.AddField("회로ASS'Y");
            circailAss.OwnerBand = bandCircuitCost;
            circailAss.Visible = true;

            var processing = bandedGridViewPNCost.Columns.AddField("가공비");
            processing.OwnerBand = bandCircuitCost;
            processing.Visible = true;
            #endregion

            #region column 16 : 부품관세
            var bandtariffComponent = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "부품관세" };

            var tariffComponent = bandedGridViewPNCost.Columns.AddField("부품관세");
            tariffComponent.OwnerBand = bandtariffComponent;
            tariffComponent.Visible = true;
            #endregion

            #region option columns

            // The caption-less band holds the OPTION column followed by one column for each entry
            // of m_optionList, in list order.
            var bandOption = new DevExpress.XtraGrid.Views.BandedGrid.GridBand() { Caption = "" };

            var option = bandedGridViewPNCost.Columns.AddField("OPTION");
            option.OwnerBand = bandOption;
            option.Visible = true;

            foreach (string op in m_optionList)
            {
                var f = bandedGridViewPNCost.Columns.AddField(op);
                f.OwnerBand = bandOption;
                f.Visible = true;
            }

            #endregion

            // Each DataColumn is created from a name only, so every column of the table has the
            // string type.
            var dt = new DataTable();

            // Column names in a DataTable must be unique, ignoring case, so an m_optionList entry
            // that repeats another entry or a fixed field name makes Add throw
            // DuplicateNameException.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in bandedGridViewPNCost.Columns)
            {
                var dc = new DataColumn(col.FieldName);

                dt.Columns.Add(dc);
            }

            // The table passes by ref through three fill steps in this order: base rows,
            // part-number rows, then part-number cost data.
            SetPNCOSTBaseRows(ref dt);
            SetPNCOSTPartnumberRows(ref dt);
            SetPNCOSTPartnumberCostDatas(ref dt);

            // Binding happens only after the table is filled, so BestFitColumns can size the
            // columns to the loaded content.
            gridControlPNCost.DataSource = dt;
            bandedGridViewPNCost.BestFitColumns();
            gridControlPNCost.MouseClick += new MouseEventHandler(gridControlPNCost_MouseClick);
        }

    }
}
