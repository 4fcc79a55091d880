/*
 * Shows one list of revision-check errors at a time in a DevExpress grid, and lets the user export
 * that list to Excel or open a print preview of it. Each public Set...DataTable method takes error
 * items from the caller and replaces the window caption when it is given one. It then builds a new
 * all-string DataTable whose columns suit that error kind and binds it to the grid, replacing
 * whatever table was shown before. The wire-based methods first sort the caller's list in place
 * with WirelistSort, and three of them also collapse wires that share a key. Both buttons act on
 * whatever table is currently bound, and the export file name is built from the current caption.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace WiringSystem.Presentor.Gui.Etc
{
    public partial class RevisionErrorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only creates the grid, its view and the two buttons; the grid stays empty until one of
        /// the Set methods binds a table.
        /// </summary>
        public RevisionErrorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists every wire passed in as a duplicated circuit number, with the from and to
        /// connector, pin and terminal type, so colliding wires can be compared side by side; there
        /// is no deduplication, so each wire gets its own row.
        /// </summary>
        public void SetDuplicateWireErrorDataTable(List<Presentor.Management.WireList> wireError ,string caption)
        {
            // A null or empty caption keeps the current title, and that title is also the stem of
            // the exported file name.
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            // A fresh table on each call; binding it below discards the previous table, so the
            // form only shows the most recent error kind.
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("HARN", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("From CONNECTOR", typeof(string)));
            dt.Columns.Add(new DataColumn("From PIN", typeof(string)));
            dt.Columns.Add(new DataColumn("From T.", typeof(string)));
            dt.Columns.Add(new DataColumn("To CONNECTOR", typeof(string)));
            dt.Columns.Add(new DataColumn("To PIN", typeof(string)));
            dt.Columns.Add(new DataColumn("To T.", typeof(string)));
            dt.Columns.Add(new DataColumn("APP.CODE", typeof(string)));

            // Sorts the caller's list in place by pair id, then wire name, so wires of one pair
            // sit in adjacent rows; the caller sees the list reordered after this returns.
            wireError.Sort(WirelistSort);

            foreach (Management.WireList info in wireError)
            {
                // NewRow only builds a row with this table's schema; the row is not part of the
                // table until Rows.Add.
                DataRow row = dt.NewRow();
                row["ERROR"] = " 회로번호 중복";
                row["HARN"] = info.SectionItem;
                row["WIRE"] = info.WireName;
                // Fixed two-decimal text, so a size of 0.5 shows as 0.50 and 2 as 2.00; the
                // decimal separator follows the current culture.
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                row["MAT."] = info.MAT;
                row["From CONNECTOR"] = info.FromConnectorId;
                row["From PIN"] = info.FromPinId;
                row["From T."] = info.FromPinPlatingType;
                row["To CONNECTOR"] = info.ToConnectorId;
                row["To PIN"] = info.ToPinId;
                row["To T."] = info.ToPinPlatingType;
                row["APP.CODE"] = info.OptionExpression;
                dt.Rows.Add(row);
            }
            // The grid builds its columns from the table's column names, so the names added above
            // are the headers the user sees.
            gridControl1.DataSource = dt;
            // Column widths are fitted to the new content; the designer turns ColumnAutoWidth off
            // and always shows the horizontal scrollbar, so wide tables scroll instead of
            // squeezing.
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Reports wires whose material, pair and size combination is missing from the General
        /// library, showing only the first wire of each distinct combination.
        /// </summary>
        public void SetGeneralWireErrorDataTable(List<Management.WireList> generalWireError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            
            generalWireError.Sort(WirelistSort);

            // Keys already given a row; Contains is a linear scan, so the cost grows with the
            // square of the number of distinct keys.
            List<string> list = new List<string>();

            foreach (Management.WireList info in generalWireError)
            {
                // Key is material, pair id and two-decimal size joined by '|': material AVS, pair
                // P1 and size 0.5 give AVS|P1|0.50. Color is not in the key, so wires that differ
                // only in color collapse into one row.
                string findStr = info.MAT + "|" + info.PairId + "|" + info.CrossSectionAreaVal.ToString("0.00");
                // Because the list was sorted first, the row kept for each key belongs to the wire
                // that sorts first by pair id and wire name.
                if (list.Contains(findStr))
                    continue;
                else
                    list.Add(findStr);
                DataRow row = dt.NewRow();
                row["ERROR"] = "General 미등록 - Library를 확인하세요.";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Lists every wire passed in, choosing one error text per wire from its name and its HC,
        /// internal number and pair fields; there is no deduplication.
        /// </summary>
        public void SetHybridWireErrorDataTable(List<Management.WireList> hybridWireError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));

            hybridWireError.Sort(WirelistSort);

            // Read once before the loop; any wire whose name contains this text is judged only by
            // its HC field.
            string hvChar = HarnessAppSettings.HvChar;
            foreach (Management.WireList info in hybridWireError)
            {
                // Stays empty when no branch below matches, and the wire still gets a row with a
                // blank ERROR cell.
                string errStr = "";
                // Checks run in order and the first match wins. If the name contains hvChar, an
                // empty HC gives the HC-missing text and any other HC gives the check-HC-duplicate
                // text. Otherwise an empty internal number gives the internal-number-missing text.
                // Otherwise a non-empty pair id gives the HC connection error.
                if (info.WireName.Contains(hvChar))
                {
                    if (string.IsNullOrEmpty(info.HC))
                        errStr = "HC 누락";
                    else
                        errStr = "HC 중복 확인";
                }
                else if (string.IsNullOrEmpty(info.InternalNumber))
                    errStr = "Internal Number 누락";
                else if (!string.IsNullOrEmpty(info.PairId))
                    errStr = "HC 연결 에러"; 
                DataRow row = dt.NewRow();
                row["ERROR"] = errStr;
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Reports wires missing from the SpecialWire library, one row for each distinct
        /// combination of base material, size and color.
        /// </summary>
        public void SetSpecialWireErrorDataTable(List<Management.WireList> specialWireError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));

            specialWireError.Sort(WirelistSort);

            // Keys already given a row; the first wire in sorted order wins each key, as in the
            // General list.
            List<string> list = new List<string>();
            
            foreach (Management.WireList info in specialWireError)
            {
                // Split('_')[0] keeps the material up to its first underscore, or the whole text
                // if it has none. Materials AVSS_A and AVSS_B with size 0.5 and color B both
                // become AVSS|0.50|B, so only the first is shown. Unlike the General key, pair id
                // is left out and color is included.
                string findStr = info.MAT.Split('_')[0] + "|" + info.CrossSectionAreaVal.ToString("0.00") + "|" + info.Color;
                if (list.Contains(findStr))
                    continue;
                else
                    list.Add(findStr);
                

                DataRow row = dt.NewRow();
                row["ERROR"] = "SpecialWire 미등록 - Library를 확인하세요.";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Lists every multi-core wire the caller flagged for a differing size, one row per wire;
        /// the pair-first sort puts members of one pair next to each other so their SQUA. values
        /// can be compared.
        /// </summary>
        public void SetDifferentSQErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));

            differSQError.Sort(WirelistSort);

            foreach (Management.WireList info in differSQError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " [MultiCore] SQ가 다름.";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Lists wires flagged for a missing bracket in their option expression, adding the
        /// APP.CODE column so the faulty expression is visible next to each wire.
        /// </summary>
        public void SetOptionBraketsErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            dt.Columns.Add(new DataColumn("APP.CODE", typeof(string)));

            differSQError.Sort(WirelistSort);

            foreach (Management.WireList info in differSQError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " Option 이 잘못 입력됨(괄호 누락).";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                row["APP.CODE"] = info.OptionExpression;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Lists multi-core wires flagged for options that differ within a pair, showing APP.CODE
        /// so members of one pair can be compared row by row.
        /// </summary>
        public void SetDifferentOptErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            dt.Columns.Add(new DataColumn("APP.CODE", typeof(string)));

            differSQError.Sort(WirelistSort);

            foreach (Management.WireList info in differSQError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " [MultiCore] Option이 다름.";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                row["APP.CODE"] = info.OptionExpression;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Lists multi-core wires flagged for differing sub settings, with an extra Sub column
        /// holding each wire's flag.
        /// </summary>
        public void SetDifferentSubCheckErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            dt.Columns.Add(new DataColumn("Sub", typeof(string)));

            differSQError.Sort(WirelistSort);

            foreach (Management.WireList info in differSQError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " [MultiCore] SUB회로 설정이 다름.";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                // The flag is written as the fixed text True or False, because every column in the
                // table is typed as string.
                row["Sub"] = info.Sub ? "True" : "False";
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Lists multi-core wires flagged for a twist core count that needs checking, one row per
        /// wire, with APP.CODE shown.
        /// </summary>
        public void SetTwistCoreCntErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("Pair", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            dt.Columns.Add(new DataColumn("APP.CODE", typeof(string)));

            differSQError.Sort(WirelistSort);

            foreach (Management.WireList info in differSQError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " [MultiCore] Twist Core수 확인 필요";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["Pair"] = info.PairId;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                row["APP.CODE"] = info.OptionExpression;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Lists wires whose two ends share a sub position, showing connector and pin for both
        /// ends; there are no color or pair columns here.
        /// </summary>
        public void SetWireFromToErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("From CONNECTOR", typeof(string)));
            dt.Columns.Add(new DataColumn("From PIN", typeof(string)));
            dt.Columns.Add(new DataColumn("To CONNECTOR", typeof(string)));
            dt.Columns.Add(new DataColumn("To PIN", typeof(string)));
            
            differSQError.Sort(WirelistSort);

            foreach (Management.WireList info in differSQError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " [From - To] 서브 위치가 동일함. SUBLIST 구성 불가.";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["From CONNECTOR"] = info.FromConnectorId;
                row["From PIN"] = info.FromPinId;
                row["To CONNECTOR"] = info.ToConnectorId;
                row["To PIN"] = info.ToPinId;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Lists wires flagged for internal-number problems, one row per distinct base material,
        /// size and color, showing the internal number of the first wire with that key.
        /// </summary>
        public void SetWireInternalNumberErrorDataTable(List<Management.WireList> differSQError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("WIRE", typeof(string)));
            dt.Columns.Add(new DataColumn("MAT.", typeof(string)));
            dt.Columns.Add(new DataColumn("SQUA.", typeof(string)));
            dt.Columns.Add(new DataColumn("COL.", typeof(string)));
            dt.Columns.Add(new DataColumn("Internal Number", typeof(string)));

            differSQError.Sort(WirelistSort);

            List<string> list = new List<string>();

            foreach (Management.WireList info in differSQError)
            {
                // Same key as the special wire list: the material up to its first underscore, the
                // two-decimal size and the color, joined by '|'.
                string findStr = info.MAT.Split('_')[0] + "|" + info.CrossSectionAreaVal.ToString("0.00") + "|" + info.Color;
                if (list.Contains(findStr))
                    continue;
                else
                    list.Add(findStr);
                DataRow row = dt.NewRow();
                row["ERROR"] = " [InternalNumber] 와이어 재질, 색상 확인필요";
                row["WIRE"] = info.WireName;
                row["MAT."] = info.MAT;
                row["SQUA."] = info.CrossSectionAreaVal.ToString("0.00");
                row["COL."] = info.Color;
                row["Internal Number"] = info.InternalNumber;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// Takes plain strings, not wires: there is no sort and no deduplication, so rows follow
        /// the caller's order and a repeated string gives repeated rows.
        /// </summary>
        public void SetDuplicatePartnumberErrorDataTable(List<string> partnumberError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("PARTNUMBER", typeof(string)));

            foreach (string info in partnumberError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " PartNumber 중복";
                row["PARTNUMBER"] = info;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// One row per part number the caller found with a character from the set named in the
        /// message; the strings are shown unchanged, with no sort or deduplication.
        /// </summary>
        public void SetErrWordsInPartnumberErrorDataTable(List<string> partnumberError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("PARTNUMBER", typeof(string)));

            foreach (string info in partnumberError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " 사용할 수 없는 문자(/:*?<>|)";
                row["PARTNUMBER"] = info;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }

        /// <summary>
        /// One row per option string passed in, shown in the APP.CODE column in the caller's order.
        /// </summary>
        public void SetDuplicateOptionErrorDataTable(List<string> optionError, string caption)
        {
            if (!string.IsNullOrEmpty(caption)) this.Text = caption;
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ERROR", typeof(string)));
            dt.Columns.Add(new DataColumn("APP.CODE", typeof(string)));

            foreach (string info in optionError)
            {
                DataRow row = dt.NewRow();
                row["ERROR"] = " OPTION 중복";
                row["APP.CODE"] = info;
                dt.Rows.Add(row);
            }
            gridControl1.DataSource = dt;
            gridView1.BestFitColumns();
            gridView1.RefreshData();
        }
        /// <summary>
        /// Exports the currently bound grid to an .xlsx file; cancelling the dialog writes nothing.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog()
                                     {
                                         Filter = "Excel files (*.xlsx)|*.xlsx",
                                         FileName = this.Text + DateTime.Now.ToString("yyyyMMdd(HHmmss)")
                                     };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Export goes through the grid control, so the file follows the grid's columns and
                // widths as shown.
                gridControl1.ExportToXlsx(dlg.FileName);
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Each click builds a new printing system and link, so the preview always reflects the
            // table bound at that moment.
            DevExpress.XtraPrinting.PrintableComponentLink link1 = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem());
            link1.Component = gridControl1;
            // Pages must be built from the grid before the print tool is created; without this
            // step the preview would have nothing to show.
            link1.CreateDocument();
            DevExpress.XtraPrinting.PrintTool tool = new DevExpress.XtraPrinting.PrintTool(link1.PrintingSystemBase);
            // Opens a modal preview, from which the user can print or save the document.
            tool.ShowPreviewDialog();
        }


        /// <summary>
        /// Orders wires by PairId and WireName joined into one string and compared with
        /// String.CompareTo, which is culture-sensitive. A null part joins as empty, so wires
        /// without a pair id are ordered by name alone. With no separator, pair P1 with wire 01 and
        /// pair P10 with wire 1 both give P101 and compare equal; List.Sort is unstable, so the
        /// order of such equal keys can vary.
        /// </summary>
        static int WirelistSort(Management.WireList x, Management.WireList y)
        {
            string comp1 = x.PairId + x.WireName;
            string comp2 = y.PairId + y.WireName;

            return comp1.CompareTo(comp2);
        }
    }
}
