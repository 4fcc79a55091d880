/*
 * Compares a wire list taken from an ECD with the current wire list, wire by wire, and shows both
 * lists next to the result. The constructor fills the ECD grid and the wire-list grid from the two
 * lists. It then calls compare, which matches rows by wire name, marks eight fields OK or NG, and
 * passes the rows to ResultSetGrid; ResultView_CustomDrawCell colours that grid as it draws. The
 * SubList button loads a stored sub list for each part number the user picks under the held
 * Revision, compares it with the ECD rows in compareSublist, and adds one tab per part number
 * through ptnGsetGrid. Export writes the grid of every tab into one workbook, while Print previews
 * the grid of one of the three fixed tabs.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Bom;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Presentor.Tool;
using System.Drawing;

namespace WiringSystem.Presentor.Gui
{
    public partial class ECDVerification : XtraForm
    {
        /// <summary>
        /// ECD rows as passed to the constructor, held by reference. This is the ECD side of both
        /// compare and compareSublist, and neither method alters the list.
        /// </summary>
        private IList<WireList> ECDList;
        /// <summary>
        /// Current wire list, the CAD side of the main comparison. The field shares its name with
        /// the WireList type. Where WireList is used as a type (foreach declarations) it means the
        /// type; where it is used as a value (WireList.Where, WireList.Any) it means this field.
        /// </summary>
        private IList<WireList> WireList;
        /// <summary>
        /// Revision whose CreatedBomList gates the SubList button and whose Id selects which stored
        /// sub lists are loaded.
        /// </summary>
        Revision mRevision;

        #region Instructor
        /// <summary>
        /// InitializeComponent has to run first because it creates the views and controls that the
        /// SetGrid calls fill. compare runs last because it fills the result grid, which the
        /// designer makes the tab shown on opening.
        /// </summary>
        public ECDVerification(IList<WireList> ECDWireList, IList<WireList> currWireList, Revision rev)
        {
            InitializeComponent();
            // This caption also becomes the page header text when a grid is printed.
            Text = "ECD 검증";
            ECDList = ECDWireList;
            WireList = currWireList;
            mRevision = rev;

            // Each SetGrid call builds its own DataTable, so the two source grids are only views
            // of the lists and are not linked to them.
            ECDSetGrid(ECDList);
            WireListSetGrid(WireList);
            // Fills the result tab. It reads only ECDList and WireList, so it depends on the
            // fields set above, not on the grids.
            compare();
        }
        #endregion

        #region 
        /// <summary>
        /// Builds one result row per wire name in two passes. The first pass goes over the ECD rows
        /// and marks each one "삭제" (no current wire of that name) or "변경" (present, but at least
        /// one of the eight fields differs). The second pass adds current wires whose name is not
        /// in the ECD list, marked "추가". A name present on both sides with all fields equal gets no
        /// Result text.
        /// </summary>
        private void compare()
        {
            // The map is keyed by wire name, so a name appears at most once in the result grid.
            Dictionary<String, ECDverifiCompare> ecdCompareList = new Dictionary<string, ECDverifiCompare>();

            ECDverifiCompare compareSpecific;
            foreach (WireList ecd in ECDList)
            {
                // Only the ECD side is filled here. The CAD fields and all eight result flags
                // start null and are set below only when a current wire of the same name exists.
                compareSpecific = new ECDverifiCompare()
                {
                    WireName = ecd.WireName,
                    sqECD = ecd.CrossSectionAreaVal.ToString(),
                    colECD = ecd.Color,
                    matECD = ecd.MAT,
                    flocECD = ecd.FromConnectorId,
                    fpinECD = ecd.FromPinId,
                    tlocECD = ecd.ToConnectorId,
                    tpinECD = ecd.ToPinId,
                    optECD = ecd.OptionExpression
                };
                // When several current rows share the name, each one overwrites the CAD fields in
                // turn, so the last matching row is the one that gets compared.
                foreach (WireList wire in WireList.Where(w => w.WireName.Equals(ecd.WireName)))
                {
                    compareSpecific.sqCAD = wire.CrossSectionAreaVal.ToString();
                    compareSpecific.colCAD = wire.Color;
                    compareSpecific.matCAD = wire.MAT;
                    compareSpecific.flocCAD = wire.FromConnectorId;
                    compareSpecific.fpinCAD = wire.FromPinId;
                    compareSpecific.tlocCAD = wire.ToConnectorId;
                    compareSpecific.tpinCAD = wire.ToPinId;
                    compareSpecific.optCAD = wire.OptionExpression;
                }

                // The same name test as the loop above. It decides between a field-by-field check
                // and a deletion mark.
                if (WireList.Any(w => w.WireName.Equals(ecd.WireName)))
                {
                    // String equality on both sides. Cross-section areas are compared as their
                    // ToString text, so values are equal only if they print the same way. Two null
                    // values count as equal and give OK.
                    compareSpecific.sqRES = compareSpecific.sqECD == compareSpecific.sqCAD ? "OK" : "NG";
                    compareSpecific.colRES = compareSpecific.colECD == compareSpecific.colCAD ? "OK" : "NG";
                    compareSpecific.matRES = compareSpecific.matECD == compareSpecific.matCAD ? "OK" : "NG";
                    compareSpecific.flocRES = compareSpecific.flocECD == compareSpecific.flocCAD ? "OK" : "NG";
                    compareSpecific.fpinRES = compareSpecific.fpinECD == compareSpecific.fpinCAD ? "OK" : "NG";
                    compareSpecific.tlocRES = compareSpecific.tlocECD == compareSpecific.tlocCAD ? "OK" : "NG";
                    compareSpecific.tpinRES = compareSpecific.tpinECD == compareSpecific.tpinCAD ? "OK" : "NG";
                    compareSpecific.optRES = compareSpecific.optECD == compareSpecific.optCAD ? "OK" : "NG";
                    // Joins the eight flags, e.g. "OK|OK|NG|OK|OK|OK|OK|OK". A single NG is enough
                    // to mark the row as changed.
                    string ecdresStr = compareSpecific.sqRES + "|" +
                                       compareSpecific.colRES + "|" +
                                       compareSpecific.matRES + "|" +
                                       compareSpecific.flocRES + "|" +
                                       compareSpecific.fpinRES + "|" +
                                       compareSpecific.tlocRES + "|" +
                                       compareSpecific.tpinRES + "|" +
                                       compareSpecific.optRES;
                    // With all eight flags OK the string has no "NG", Result stays unset, and the
                    // Result cell is drawn light gray.
                    bool isDiff = ecdresStr.Contains("NG");
                    if (isDiff) compareSpecific.Result = "변경";
                }
                else
                {
                    // Only the ECD columns of such a row hold values. Its CAD fields and result
                    // flags stay null, so its comparison cells are empty.
                    compareSpecific.Result = "삭제";
                }
                // Keyed by wire name, so a name that appears twice in the ECD list keeps only
                // its last row; the ECD rows occupy the map first, in ECD order.
                ecdCompareList[ecd.WireName] = compareSpecific;
            }
            // Second pass: current wires that have no ECD row of the same name.
            foreach (WireList wire in WireList)
            {
                // Linear scan of the ECD list for each current row. Names found there were already
                // handled in the first pass.
                if (ECDList.Any(e => e.WireName.Equals(wire.WireName))) { continue; }
                // Only the CAD side and Result are set. The ECD fields and comparison flags stay
                // null, which draws those comparison cells light gray.
                compareSpecific = new ECDverifiCompare()
                {
                    WireName = wire.WireName,
                    Result = "추가",
                    sqCAD = wire.CrossSectionAreaVal.ToString(),
                    colCAD = wire.Color,
                    matCAD = wire.MAT,
                    flocCAD = wire.FromConnectorId,
                    fpinCAD = wire.FromPinId,
                    tlocCAD = wire.ToConnectorId,
                    tpinCAD = wire.ToPinId,
                    optCAD = wire.OptionExpression
                };
                // A design wire name that appears twice, and is absent from the ECD list, is
                // stored once, with its last row.
                ecdCompareList[wire.WireName] = compareSpecific;
            }
            // The map values, ECD-derived rows and then added rows, become the result grid's rows.
            ResultSetGrid(ecdCompareList.Values.ToList());
        }

        /// <summary>
        /// Compares one part number's sub list with the ECD rows and returns one record per sub
        /// row, in sub-list order, with duplicates kept. The CAD side comes from the sub record,
        /// and the ECD side comes from the ECD row with the same wire name. No Result text is set
        /// here.
        /// </summary>
        private List<ECDverifiCompare> compareSublist(List<WireSubRecordDX> subList)
        {
            List<ECDverifiCompare> returnCompareList = new List<ECDverifiCompare>();
            ECDverifiCompare compareSpecific;

            // Each sub row yields exactly one output record, even when no ECD row matches its
            // name.
            foreach (WireSubRecordDX sub in subList)
            {
                // sq is turned into text so it can be compared with the ECD area as a string, the
                // same way compare does it.
                compareSpecific = new ECDverifiCompare()
                {
                    WireName = sub.cir_no,
                    sqCAD = sub.sq.ToString(),
                    colCAD = sub.color,
                    matCAD = sub.w_name,
                    flocCAD = sub.l_c_loc,
                    fpinCAD = sub.f_hno,
                    tlocCAD = sub.r_c_loc,
                    tpinCAD = sub.t_hno,
                    optCAD = sub.opt_code
                };

                // When several ECD rows share the name, the last one's values remain. With no
                // match the ECD fields stay null, and most flags below come out NG.
                foreach (WireList wire in ECDList.Where(w => w.WireName.Equals(sub.cir_no)))
                {
                    compareSpecific.sqECD = wire.CrossSectionAreaVal.ToString();
                    compareSpecific.colECD = wire.Color;
                    compareSpecific.matECD = wire.MAT;

                    // Aligns the ECD ends with the sub row's ends when the ECD wire is recorded in
                    // the other direction. Example: sub from "A" to "B", ECD from "B" to "A".
                    // flocCAD "A" equals the ECD ToConnectorId, so the ECD to-end is shown as from
                    // "A" and the from-end as to "B", and both location checks give OK.
                    if (compareSpecific.flocCAD.Equals(wire.ToConnectorId) || compareSpecific.tlocCAD.Equals(wire.FromConnectorId))
                    {
                        compareSpecific.flocECD = wire.ToConnectorId;
                        compareSpecific.fpinECD = wire.ToPinId;
                        compareSpecific.tlocECD = wire.FromConnectorId;
                        compareSpecific.tpinECD = wire.FromPinId;
                    }
                    else
                    {
                        // Otherwise the ECD ends are kept as recorded, from to from and to to to.
                        compareSpecific.flocECD = wire.FromConnectorId;
                        compareSpecific.fpinECD = wire.FromPinId;
                        compareSpecific.tlocECD = wire.ToConnectorId;
                        compareSpecific.tpinECD = wire.ToPinId;
                    }

                    // Option expression does not depend on direction, so it is copied outside the
                    // swap.
                    compareSpecific.optECD = wire.OptionExpression;
                }
                // Flags are computed for every record, including those without an ECD match. A
                // null ECD value against a non-null sub value gives NG.
                compareSpecific.sqRES = compareSpecific.sqECD == compareSpecific.sqCAD ? "OK" : "NG";
                compareSpecific.colRES = compareSpecific.colECD == compareSpecific.colCAD ? "OK" : "NG";
                compareSpecific.matRES = compareSpecific.matECD == compareSpecific.matCAD ? "OK" : "NG";
                compareSpecific.flocRES = compareSpecific.flocECD == compareSpecific.flocCAD ? "OK" : "NG";
                compareSpecific.fpinRES = compareSpecific.fpinECD == compareSpecific.fpinCAD ? "OK" : "NG";
                compareSpecific.tlocRES = compareSpecific.tlocECD == compareSpecific.tlocCAD ? "OK" : "NG";
                compareSpecific.tpinRES = compareSpecific.tpinECD == compareSpecific.tpinCAD ? "OK" : "NG";
                compareSpecific.optRES = compareSpecific.optECD == compareSpecific.optCAD ? "OK" : "NG";
                returnCompareList.Add(compareSpecific);
            }
            return returnCompareList;
        }

        #region ECD Grid
        /// <summary>
        /// Rebuilds the ECD tab: a DataTable with one row per ECD wire, bound to ECDControl, after
        /// which its columns are styled.
        /// </summary>
        private void ECDSetGrid(IList<WireList> wData)
        {
            // With the columns cleared, the grid generates them again from the DataTable when
            // DataSource is assigned below, and ECDViewColumnset then styles those generated
            // columns.
            ECDView.Columns.Clear();
            // Replaces the blank row indicator with a row number.
            ECDView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(ECDViewRowIndicator);
            // The indicator width grows with the digit count of the row total. For 1234 rows: 4
            // digits, so 25 + 4 × 7 = 53 pixels.
            int gene = wData.Count.ToString().Length;
            int generate = 25 + gene * 7;
            ECDView.IndicatorWidth = generate;

            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("HARN");
            dataSource.Columns.Add("WIRE");
            dataSource.Columns.Add("MAT.");
            // Typed as double so the column sorts numerically and the "n2" display format can
            // apply.
            dataSource.Columns.Add("SQUA.", typeof(double));
            dataSource.Columns.Add("COL.");
            dataSource.Columns.Add("APP.CODE");
            dataSource.Columns.Add("Pair");
            dataSource.Columns.Add("FROM CONNECTOR");
            dataSource.Columns.Add("From PIN");
            dataSource.Columns.Add("From T.");
            dataSource.Columns.Add("TO CONNECTOR");
            dataSource.Columns.Add("To PIN");
            dataSource.Columns.Add("To T.");

            // An empty list leaves a table with columns only, so the grid still shows its headers.
            if (wData.Count != 0)
            {
                foreach (WireList wire in wData)
                {
                    DataRow newRow = dataSource.NewRow();
                    newRow["HARN"] = wire.SectionItem;
                    newRow["WIRE"] = wire.WireName;
                    newRow["MAT."] = wire.MAT;
                    newRow["SQUA."] = wire.CrossSectionAreaVal;
                    newRow["COL."] = wire.Color;
                    newRow["APP.CODE"] = wire.OptionExpression;
                    newRow["Pair"] = wire.PairId;
                    newRow["FROM CONNECTOR"] = wire.FromConnectorId;
                    newRow["From PIN"] = wire.FromPinId;
                    newRow["From T."] = wire.FromPinPlatingType;

                    newRow["TO CONNECTOR"] = wire.ToConnectorId;
                    newRow["To PIN"] = wire.ToPinId;
                    newRow["To T."] = wire.ToPinPlatingType;

                    dataSource.Rows.Add(newRow);
                }
            }
            // Binding must come before ECDViewColumnset, which loops over the columns that this
            // binding creates.
            ECDControl.DataSource = dataSource;
            ECDViewColumnset();

        }

        /// <summary>
        /// Styles every generated ECD column. Headers are centred and not trimmed, cells are
        /// read-only, the identifying columns are pinned, and the area is right-aligned with two
        /// decimals.
        /// </summary>
        private void ECDViewColumnset()
        {
            foreach (var cols in ECDView.Columns)
            {
                var col = cols as GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                // ReadOnly together with AllowEdit false keeps the grid display-only.
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;

                switch (col.FieldName)
                {
                    // HARN and WIRE are pinned to the left so a row stays identifiable while
                    // scrolling across the wide table.
                    case "HARN":
                        col.Fixed = FixedStyle.Left;
                        break;
                    case "WIRE":
                        col.Fixed = FixedStyle.Left;
                        break;
                    // Shows areas with two decimals, e.g. 0.5 is shown as 0.50, aligned right.
                    case "SQUA.":
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        col.DisplayFormat.FormatString = "n2";
                        break;
                    default:
                        break;
                }
            }
            // Runs after the header and format settings so the widths fit the styled content.
            ECDView.BestFitColumns();
        }

        /// <summary>
        /// Shows a 1-based row number in the ECD grid's indicator column.
        /// </summary>
        private void ECDViewRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Handles that are not data rows keep the default indicator drawing.
            if (!this.ECDView.IsValidRowHandle(e.RowHandle)) return;
            // Row handles start at 0, so the first data row is labelled 1.
            int rowNumber = e.RowHandle + 1;
            e.Info.DisplayText = rowNumber.ToString();
        }
        #endregion

        #region Wiring Grid
        /// <summary>
        /// Builds the wire-list tab the same way ECDSetGrid builds the ECD tab, with extra columns
        /// for the sub marker, HC, joint area, diameter, wire type, length addition and internal
        /// number.
        /// </summary>
        private void WireListSetGrid(IList<WireList> wData)
        {
            WireListView.Columns.Clear();
            WireListView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(WireListViewRowIndicator);
            int gene = wData.Count.ToString().Length;
            int generate = 25 + gene * 7;
            // Same width rule as the ECD grid: 25 pixels plus 7 per digit of the row count.
            WireListView.IndicatorWidth = generate;

            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("HARN");
            dataSource.Columns.Add("WIRE");
            dataSource.Columns.Add("Sub");
            dataSource.Columns.Add("MAT.");
            dataSource.Columns.Add("SQUA.", typeof(double));
            dataSource.Columns.Add("COL.");
            dataSource.Columns.Add("APP.CODE");
            dataSource.Columns.Add("HC");
            dataSource.Columns.Add("Pair");
            dataSource.Columns.Add("FROM CONNECTOR");
            dataSource.Columns.Add("From PIN");
            dataSource.Columns.Add("From T.");

            dataSource.Columns.Add("TO CONNECTOR");
            dataSource.Columns.Add("To PIN");
            dataSource.Columns.Add("To T.");

            // Typed as double, but unlike SQUA. these columns get no numeric display format in
            // WireListViewColumnset.
            dataSource.Columns.Add("JointSQUA", typeof(double));
            dataSource.Columns.Add("WireDia", typeof(double));
            dataSource.Columns.Add("WireType");
            dataSource.Columns.Add("+/-");
            dataSource.Columns.Add("InternalNumber");

            if (wData.Count != 0)
            {
                foreach (WireList wire in wData)
                {
                    DataRow newRow = dataSource.NewRow();
                    newRow["HARN"] = wire.SectionItem;
                    newRow["WIRE"] = wire.WireName;
                    // A wire flagged Sub is shown with the mark "○", and any other wire with an
                    // empty cell.
                    newRow["Sub"] = wire.Sub ? "○" : "";
                    newRow["MAT."] = wire.MAT;
                    newRow["SQUA."] = wire.CrossSectionAreaVal;
                    newRow["COL."] = wire.Color;
                    newRow["APP.CODE"] = wire.OptionExpression;
                    newRow["HC"] = wire.HC;
                    newRow["Pair"] = wire.PairId;
                    newRow["FROM CONNECTOR"] = wire.FromConnectorId;
                    newRow["From PIN"] = wire.FromPinId;
                    newRow["From T."] = wire.FromPinPlatingType;

                    newRow["TO CONNECTOR"] = wire.ToConnectorId;
                    newRow["To PIN"] = wire.ToPinId;
                    newRow["To T."] = wire.ToPinPlatingType;

                    newRow["InternalNumber"] = wire.InternalNumber;
                    newRow["+/-"] = wire.AdditionLength;
                    newRow["WireType"] = wire.Wiretype;
                    newRow["WireDia"] = wire.OutsideDiaMeter;
                    newRow["JointSQUA"] = wire.JointCrossSectionArea;

                    dataSource.Rows.Add(newRow);
                }
            }
            // Binding creates the columns that WireListViewColumnset styles, so this order must be
            // kept.
            WireListControl.DataSource = dataSource;
            WireListViewColumnset();
        }

        /// <summary>
        /// Applies the same column styling as ECDViewColumnset to the wire-list grid.
        /// </summary>
        private void WireListViewColumnset()
        {
            foreach (var cols in WireListView.Columns)
            {
                var col = cols as GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;

                switch (col.FieldName)
                {
                    case "HARN":
                        col.Fixed = FixedStyle.Left;
                        break;
                    case "WIRE":
                        col.Fixed = FixedStyle.Left;
                        break;
                    case "SQUA.":
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        col.DisplayFormat.FormatString = "n2";
                        break;
                    default:
                        break;
                }
            }
            WireListView.BestFitColumns();
        }

        /// <summary>
        /// Numbers the wire-list rows from 1, skipping handles that are not data rows.
        /// </summary>
        private void WireListViewRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!this.WireListView.IsValidRowHandle(e.RowHandle)) return;
            int rowNumber = e.RowHandle + 1;
            e.Info.DisplayText = rowNumber.ToString();
        }
        #endregion

        #region ECD result
        /// <summary>
        /// Turns the comparison records into an all-text DataTable bound to ResultControl. For each
        /// field the column order is ECD value, CAD value, then its flag, after the wire name and
        /// Result.
        /// </summary>
        private void ResultSetGrid(List<ECDverifiCompare> wData)
        {
            ResultView.Columns.Clear();
            ResultView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(ResultView_RowIndicator);
            int gene = wData.Count.ToString().Length;
            int generate = 25 + gene * 7;
            // Same width rule as the other grids, based on the number of comparison rows.
            ResultView.IndicatorWidth = generate;
            // Every column is untyped, so comparison values and flags are held as text, including
            // the SQ and pin columns.
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("WIRE");
            dataSource.Columns.Add("Result");
            dataSource.Columns.Add("ECD SQ");
            dataSource.Columns.Add("CAD SQ");
            dataSource.Columns.Add("SQ 비교");
            dataSource.Columns.Add("ECD COL");
            dataSource.Columns.Add("CAD COL");
            dataSource.Columns.Add("COL 비교");
            dataSource.Columns.Add("ECD MAT");
            dataSource.Columns.Add("CAD MAT");
            dataSource.Columns.Add("MAT 비교");
            dataSource.Columns.Add("ECD FROM");
            dataSource.Columns.Add("CAD FROM");
            dataSource.Columns.Add("FROM 비교");
            dataSource.Columns.Add("ECD FROM PIN");
            dataSource.Columns.Add("CAD FROM PIN");
            dataSource.Columns.Add("FROM PIN 비교");
            dataSource.Columns.Add("ECD TO");
            dataSource.Columns.Add("CAD TO");
            dataSource.Columns.Add("TO 비교");
            dataSource.Columns.Add("ECD TO PIN");
            dataSource.Columns.Add("CAD TO PIN");
            dataSource.Columns.Add("TO PIN 비교");
            dataSource.Columns.Add("ECD OPT");
            dataSource.Columns.Add("CAD OPT");
            dataSource.Columns.Add("OPT 비교");
            // With no records, only the headers are shown.
            if (wData.Count != 0)
            {
                foreach (ECDverifiCompare compareSpecific in wData)
                {
                    DataRow newRow = dataSource.NewRow();
                    newRow["WIRE"] = compareSpecific.WireName;
                    newRow["Result"] = compareSpecific.Result;
                    newRow["ECD SQ"] = compareSpecific.sqECD;
                    newRow["CAD SQ"] = compareSpecific.sqCAD;
                    newRow["SQ 비교"] = compareSpecific.sqRES;
                    newRow["ECD COL"] = compareSpecific.colECD;
                    newRow["CAD COL"] = compareSpecific.colCAD;
                    newRow["COL 비교"] = compareSpecific.colRES;
                    newRow["ECD MAT"] = compareSpecific.matECD;
                    newRow["CAD MAT"] = compareSpecific.matCAD;
                    newRow["MAT 비교"] = compareSpecific.matRES;
                    newRow["ECD FROM"] = compareSpecific.flocECD;
                    newRow["CAD FROM"] = compareSpecific.flocCAD;
                    newRow["FROM 비교"] = compareSpecific.flocRES;
                    newRow["ECD FROM PIN"] = compareSpecific.fpinECD;
                    newRow["CAD FROM PIN"] = compareSpecific.fpinCAD;
                    newRow["FROM PIN 비교"] = compareSpecific.fpinRES;
                    newRow["ECD TO"] = compareSpecific.tlocECD;
                    newRow["CAD TO"] = compareSpecific.tlocCAD;
                    newRow["TO 비교"] = compareSpecific.tlocRES;
                    newRow["ECD TO PIN"] = compareSpecific.tpinECD;
                    newRow["CAD TO PIN"] = compareSpecific.tpinCAD;
                    newRow["TO PIN 비교"] = compareSpecific.tpinRES;
                    newRow["ECD OPT"] = compareSpecific.optECD;
                    newRow["CAD OPT"] = compareSpecific.optCAD;
                    newRow["OPT 비교"] = compareSpecific.optRES;

                    dataSource.Rows.Add(newRow);
                }
            }
            // Binding creates the columns, and ResultViewColumnset then styles them.
            ResultControl.DataSource = dataSource;
            ResultViewColumnset();
        }

        /// <summary>
        /// Styles the result columns. Headers are left-aligned here, unlike the centred headers of
        /// the two source grids. Cell colours are not set here; ResultView_CustomDrawCell sets them
        /// while drawing.
        /// </summary>
        private void ResultViewColumnset()
        {
            foreach (var cols in ResultView.Columns)
            {
                var col = cols as GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;

                switch (col.FieldName)
                {
                    case "WIRE":
                        col.Fixed = FixedStyle.Left;
                        break;
                    // Result is pinned next to WIRE and centred so the verdict stays in view while
                    // scrolling.
                    case "Result":
                        col.Fixed = FixedStyle.Left;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    // The eight comparison columns are centred. Their fill is chosen per cell in
                    // ResultView_CustomDrawCell.
                    case "SQ 비교":
                    case "COL 비교":
                    case "MAT 비교":
                    case "FROM 비교":
                    case "FROM PIN 비교":
                    case "TO 비교":
                    case "TO PIN 비교":
                    case "OPT 비교":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    // The SQ columns are right-aligned and given a two-decimal numeric format.
                    case "ECD SQ":
                    case "CAD SQ":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        col.DisplayFormat.FormatString = "n2";
                        break;
                    // The pin columns are right-aligned and given a numeric format type with no
                    // format string.
                    case "ECD FROM PIN":
                    case "CAD FROM PIN":
                    case "ECD TO PIN":
                    case "CAD TO PIN":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        break;
                    default:
                        break;
                }
            }
            ResultView.BestFitColumns();
        }

        /// <summary>
        /// Numbers the result rows from 1, skipping handles that are not data rows.
        /// </summary>
        private void ResultView_RowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!this.ResultView.IsValidRowHandle(e.RowHandle)) return;
            int rowNumber = e.RowHandle + 1;
            e.Info.DisplayText = rowNumber.ToString();
        }
        #endregion

        #region 파트넘버별 비교
        /// <summary>
        /// Fills one part-number tab's grid with compareSublist records. It takes the view and
        /// control as arguments because every selected part number gets its own pair. It has no
        /// Result column, and the CAD columns carry plain names such as "SQ" instead of "CAD SQ".
        /// </summary>
        private void ptnGsetGrid(List<ECDverifiCompare> wData, GridView gridView, DevExpress.XtraGrid.GridControl gridControl)
        {
            gridView.Columns.Clear();
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("WIRE");
            dataSource.Columns.Add("ECD SQ");
            dataSource.Columns.Add("SQ");
            dataSource.Columns.Add("SQ 비교");
            dataSource.Columns.Add("ECD COL");
            dataSource.Columns.Add("COL");
            dataSource.Columns.Add("COL 비교");
            dataSource.Columns.Add("ECD MAT");
            dataSource.Columns.Add("MAT");
            dataSource.Columns.Add("MAT 비교");
            dataSource.Columns.Add("ECD FROM");
            dataSource.Columns.Add("FROM");
            dataSource.Columns.Add("FROM 비교");
            dataSource.Columns.Add("ECD FROM PIN");
            dataSource.Columns.Add("FROM PIN");
            dataSource.Columns.Add("FROM PIN 비교");
            dataSource.Columns.Add("ECD TO");
            dataSource.Columns.Add("TO");
            dataSource.Columns.Add("TO 비교");
            dataSource.Columns.Add("ECD TO PIN");
            dataSource.Columns.Add("TO PIN");
            dataSource.Columns.Add("TO PIN 비교");
            dataSource.Columns.Add("ECD OPT");
            dataSource.Columns.Add("OPT");
            dataSource.Columns.Add("OPT 비교");
            // An empty sub list gives a grid that has headers but no rows.
            if (wData.Count != 0)
            {
                foreach (ECDverifiCompare compareSpecific in wData)
                {
                    DataRow newRow = dataSource.NewRow();
                    newRow["WIRE"] = compareSpecific.WireName;
                    newRow["ECD SQ"] = compareSpecific.sqECD;
                    newRow["SQ"] = compareSpecific.sqCAD;
                    newRow["SQ 비교"] = compareSpecific.sqRES;
                    newRow["ECD COL"] = compareSpecific.colECD;
                    newRow["COL"] = compareSpecific.colCAD;
                    newRow["COL 비교"] = compareSpecific.colRES;
                    newRow["ECD MAT"] = compareSpecific.matECD;
                    newRow["MAT"] = compareSpecific.matCAD;
                    newRow["MAT 비교"] = compareSpecific.matRES;
                    newRow["ECD FROM"] = compareSpecific.flocECD;
                    newRow["FROM"] = compareSpecific.flocCAD;
                    newRow["FROM 비교"] = compareSpecific.flocRES;
                    newRow["ECD FROM PIN"] = compareSpecific.fpinECD;
                    newRow["FROM PIN"] = compareSpecific.fpinCAD;
                    newRow["FROM PIN 비교"] = compareSpecific.fpinRES;
                    newRow["ECD TO"] = compareSpecific.tlocECD;
                    newRow["TO"] = compareSpecific.tlocCAD;
                    newRow["TO 비교"] = compareSpecific.tlocRES;
                    newRow["ECD TO PIN"] = compareSpecific.tpinECD;
                    newRow["TO PIN"] = compareSpecific.tpinCAD;
                    newRow["TO PIN 비교"] = compareSpecific.tpinRES;
                    newRow["ECD OPT"] = compareSpecific.optECD;
                    newRow["OPT"] = compareSpecific.optCAD;
                    newRow["OPT 비교"] = compareSpecific.optRES;
                    dataSource.Rows.Add(newRow);
                }
            }
            // Binding first lets ptnViewColumnset find the generated columns.
            gridControl.DataSource = dataSource;
            ptnViewColumnset(gridView);
        }

        /// <summary>
        /// Styles a part-number grid. Comparison columns get a fixed orange background whether the
        /// flag reads OK or NG, because the per-cell colouring handler is attached only to
        /// ResultView.
        /// </summary>
        private void ptnViewColumnset(GridView gridView)
        {
            foreach (var cols in gridView.Columns)
            {
                var col = cols as GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;

                switch (col.FieldName)
                {
                    case "WIRE":
                    case "Result":
                        col.Fixed = FixedStyle.Left;
                        break;
                    case "SQ 비교":
                    case "COL 비교":
                    case "MAT 비교":
                    case "FROM 비교":
                    case "FROM PIN 비교":
                    case "TO 비교":
                    case "TO PIN 비교":
                    case "OPT 비교":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        // This applies to the whole column, not to single cells.
                        col.AppearanceCell.BackColor = System.Drawing.Color.Orange;
                        break;
                    case "ECD SQ":
                    case "SQ":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        col.DisplayFormat.FormatString = "n2";
                        break;
                    case "ECD FROM PIN":
                    case "FROM PIN":
                    case "ECD TO PIN":
                    case "TO PIN":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = FormatType.Numeric;
                        break;
                }
            }
            // Refreshes the bound data and then fits the widths to the styled columns.
            gridView.RefreshData();
            gridView.BestFitColumns();
        }
        #endregion
        #endregion

        #region 내보내기
        /// <summary>
        /// Asks for a file name and writes every tab's grid to one workbook, one sheet per grid,
        /// each named after its tab caption.
        /// </summary>
        private void barButtonItem_ToXls_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog only supplies the path. If it is cancelled, nothing is collected or
            // written.
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "Excel files (*.xls)|*.xlsx";
            save.FileName = "ECD검증결과.xlsx";
            if (save.ShowDialog() == DialogResult.OK)
            {
                // Keys 0, 1, 2 and so on are added in the same order as GridList, so position n in
                // GridList pairs with key n.
                Dictionary<int, string> TabNameDic = new Dictionary<int, string>();
                List<DevExpress.XtraGrid.GridControl> GridList = new List<DevExpress.XtraGrid.GridControl>();

                int cnt = 0;
                // Tab order sets sheet order: the result, ECD and wire-list tabs first, then any
                // part-number tabs added by SubList.
                foreach (var ctrl in MainTabControl.TabPages)
                {
                    var page = ctrl as DevExpress.XtraTab.XtraTabPage;
                    if (page == null) continue;
                    string name = page.Text;
                    foreach (var myctrl in page.Controls)
                    {
                        var grid = myctrl as DevExpress.XtraGrid.GridControl;
                        if (grid == null) continue;
                        GridList.Add(grid);
                        TabNameDic.Add(cnt, name);
                        cnt++;
                    }
                }

                // Exports and confirms only when at least one grid was found on the tabs.
                if (TabNameDic.Count != 0 && GridList.Count != 0)
                {
                    ExcelUtil.MultipleSheetsExportToExcel(save.FileName, TabNameDic, GridList);
                    XtraMessageBox.Show("저장 완료");
                }
            }
        }

        /// <summary>
        /// Opens a print preview of one grid on A3 landscape, with the form caption as a centred
        /// page header and a page counter as the footer.
        /// </summary>
        private void barButtonItem_ToPrnt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the three designer tabs are told apart here. Any other selected tab, such as a
            // part-number tab, leads to WireListControl.
            DevExpress.XtraGrid.GridControl printGrid = MainTabControl.SelectedTabPage == ResultTabPage ?
                                    ResultControl : MainTabControl.SelectedTabPage == ECDTabPage ?
                                    ECDControl : WireListControl;
            DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem());
            System.Drawing.Printing.PaperKind paper = System.Drawing.Printing.PaperKind.A3;
            bool land = true;
            // Returns before any settings are applied when the chosen grid was never bound.
            if (printGrid.DataSource == null) return;
            printableComponentLink1.Component = printGrid;
            var area = new DevExpress.XtraPrinting.PageHeaderArea();
            area.Content.Add(Text);
            area.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
            var pageArea = new DevExpress.XtraPrinting.PageFooterArea();
            // DevExpress fills in the current page number and the page count at each "#".
            pageArea.Content.Add("[Page # of Pages #]");
            pageArea.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
            var headFoot = new DevExpress.XtraPrinting.PageHeaderFooter(area, pageArea);
            printableComponentLink1.PaperKind = paper;
            printableComponentLink1.Landscape = land;
            printableComponentLink1.Margins.Bottom = 40;
            printableComponentLink1.Margins.Left = 10;
            printableComponentLink1.Margins.Right = 10;
            printableComponentLink1.Margins.Top = 40;
            printableComponentLink1.PageHeaderFooter = headFoot;
            // The document has to be built before PrintTool can preview it.
            printableComponentLink1.CreateDocument();

            DevExpress.XtraPrinting.PrintTool tool = new DevExpress.XtraPrinting.PrintTool(printableComponentLink1.PrintingSystemBase);
            tool.ShowPreviewDialog();
        }

        /// <summary>
        /// Adds one comparison tab for each part number the user picks from the revision's created
        /// BOM list.
        /// </summary>
        private void btnSublist_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A revision with no created BOM entries ends here with a message and no dialog.
            if (mRevision.CreatedBomList.Count() == 0)
            {
                XtraMessageBox.Show("SubList Data를 찾을 수 없습니다.");
                return;
            }

            SelectPartNumberForm ptnForm = new SelectPartNumberForm(mRevision.CreatedBomList);
            ptnForm.ShowDialog();
            // Only an OK close of the selection form adds tabs.
            if (ptnForm.DialogResult.Equals(DialogResult.OK))
            {
                #region 선택된 파트넘버 리스트
                // Each selected part number gets a new tab. Picking the same number on a later
                // click adds another tab with the same caption.
                foreach (string ptn in ptnForm.selPtnList)
                {
                    ///서브리스트 불러오기
                    List<WireSubRecordDX> subList = HarnessAppSettings.BomManagerDB.Find<MFGSubDataPool>(mb => mb.PartNumber.Equals(ptn) && mb.RevisionId.Equals(mRevision.Id)).SubList;
                    // subList comes from the stored MFGSubDataPool whose PartNumber and RevisionId
                    // match, and is compared against the ECD rows.
                    List<ECDverifiCompare> bomGrid = compareSublist(subList);
                    // A new view, control and page for each part number, so tabs share no grid
                    // state.
                    DevExpress.XtraGrid.Views.Grid.GridView typeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
                    DevExpress.XtraGrid.GridControl typeGridControl = new DevExpress.XtraGrid.GridControl();
                    DevExpress.XtraTab.XtraTabPage typeTabPage = new DevExpress.XtraTab.XtraTabPage();

                    typeTabPage.Controls.Add(typeGridControl);
                    typeTabPage.Name = ptn;
                    typeTabPage.Text = ptn;
                    typeGridControl.MainView = typeGridView;
                    typeGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    typeGridControl.Location = new System.Drawing.Point(0, 0);
                    typeGridControl.MainView = typeGridView;
                    typeGridControl.MenuManager = barManager;
                    // Shares the designer's text-edit repository item with the result grid.
                    typeGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemTextEdit });
                    typeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { typeGridView });
                    typeGridView.GridControl = typeGridControl;
                    typeGridView.Name = ptn;
                    typeGridView.OptionsView.ColumnAutoWidth = false;
                    typeGridView.OptionsView.EnableAppearanceEvenRow = true;
                    typeGridView.OptionsView.ShowGroupPanel = false;
                    // Fills and styles the new grid before its page is added to the tab control.
                    ptnGsetGrid(bomGrid, typeGridView, typeGridControl);

                    typeGridView.BestFitColumns();
                    // Appended after the existing tabs, so later exports include it as an extra
                    // sheet.
                    MainTabControl.TabPages.Add(typeTabPage);
                }
                #endregion
            }
        }
        
        #endregion

        #region 색상 결정
        /// <summary>
        /// Colours result cells as they are drawn. A comparison cell is orange for NG and light
        /// gray for anything else, including OK or empty. A Result cell is orange when it has text
        /// and light gray when empty.
        /// </summary>
        private void ResultView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView wm = sender as GridView;
            // The substring test catches all eight comparison columns, e.g. "FROM PIN 비교", with
            // one check.
            if (e.Column.FieldName.Contains("비교"))
            {
                // The value is read back from the bound row, so the colour always follows the
                // current DataTable content.
                string isOk = (wm.GetRowCellValue(e.RowHandle, e.Column.FieldName)).ToString();
                if (isOk == "NG") e.Appearance.BackColor = System.Drawing.Color.Orange;
                else e.Appearance.BackColor = System.Drawing.Color.LightGray;
            }
            // Only the Result column's field name contains "Result".
            if (e.Column.FieldName.Contains("Result"))
            {
                string re = (wm.GetRowCellValue(e.RowHandle, e.Column.FieldName)).ToString();
                // An empty Result means a wire present on both sides with all fields matching. A
                // non-empty Result ("변경", "삭제" or "추가") is highlighted.
                if (re == "")
                    e.Appearance.BackColor = System.Drawing.Color.LightGray;
                else
                    e.Appearance.BackColor = System.Drawing.Color.Orange;
            }
        }
        #endregion
    }
}
