/*
 * Shows the bill-of-materials data for one part number in five DevExpress grid tabs and writes the
 * same data out as Excel files and as fixed-width or delimited text files. A caller constructs the
 * form and then calls Setting. Setting keeps the part number and the six lists in fields and calls
 * setGridColumn, which turns each list into a DataTable and binds it to its grid. ExportToExcel
 * and ExportToTXT read those same fields, so they only produce output after Setting has run;
 * getSubLine builds each fixed-width wire record for the .SUB file. ExportToCOMP works only on its
 * own arguments and names its file through makeFileName.
 */
namespace WiringSystem.Presentor.Report {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.IO;
    using System.Text;
    // using UserControls; (no file declares this namespace)
    using System.Windows.Forms;
    using WiringSystem.Presentor.Bom;
    using WW.Cad.Base;
    using WW.Cad.Drawing;
    using WW.Cad.IO;
    using WW.Cad.Model;
    using WW.Cad.Model.Tables;
    using WW.Math;
    using WW.Cad.Drawing.GDI;
    using System.Data.SqlClient;
    using System.Data;
    // using WiringSystem.Presentor.Misc; (no file declares this namespace)
    using System.Xml.Serialization;
    using DevExpress.LookAndFeel;
    

    /// <summary>
    /// A DevExpress form with one tab per data set (BOM, SubList, CST, MH, CirBOM). Every grid is
    /// filled from a DataTable that is rebuilt on each Setting call, never from the lists directly.
    /// </summary>
    public class FrmBomView : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// The lists below hold the references passed to Setting. A null list yields an empty grid
        /// with headers only, and its export files are skipped.
        /// </summary>
        List<BOMData> _BomDatas;
        List<WireSubRecordDX> _SubDatas;
        List<CSTData> _CstDatas;
        /// <summary>
        /// Second CST list, shown beside _CstDatas row by row in the CST grid. No export method
        /// reads it.
        /// </summary>
        List<CSTData> _Cst2Datas;
        List<MHData> _MhDatas;
        List<CircuitBom> _CirDatas;
        private TabControl m_Bom;
        private TabPage BomTabPg;
        private TabPage MhTabPg;
        private TabPage CstTabPg;
        private TabPage SubListTabPg;
        private TabPage CirBOMTabPg;
        private DevExpress.XtraGrid.GridControl m_GcBom;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBOM;
        private DevExpress.XtraGrid.GridControl m_GcMh;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMH;
        private DevExpress.XtraGrid.GridControl m_GcCst;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCST;
        private DevExpress.XtraGrid.GridControl m_GcSub;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSUB;
        private DevExpress.XtraGrid.GridControl m_GcCir;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCIR;
        /// <summary>
        /// Used as the prefix of every file that ExportToExcel and ExportToTXT write, and as the
        /// first field of each USG and SUB record.
        /// </summary>
        private string _PartNumber;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls. The grids stay empty until Setting binds data to them.
        /// </summary>
        public FrmBomView() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the part number and the lists, then rebuilds all five grids. BestFitColumns must
        /// follow setGridColumn because it sizes the columns created by the new binding;
        /// ColumnAutoWidth is off, so these widths stay and the grid scrolls horizontally. Calling
        /// Setting again replaces every earlier list and table.
        /// </summary>
        public void Setting(String partnumberRv, List<BOMData> bomDatas, List<WireSubRecordDX> subDatas, List<CSTData> cstDatas, List<CSTData> cst2Datas, List<MHData> mhDatas,List<CircuitBom> mcirData) {
            this._PartNumber = partnumberRv;
            _BomDatas = bomDatas;
            _SubDatas = subDatas;
            _CstDatas = cstDatas;
            _Cst2Datas = cst2Datas;
            _MhDatas = mhDatas;
            _CirDatas = mcirData;

            setGridColumn();

            gridViewBOM.BestFitColumns();
            gridViewSUB.BestFitColumns();
            gridViewCST.BestFitColumns();
            gridViewMH.BestFitColumns();
            gridViewCIR.BestFitColumns();
        }

        /// <summary>
        /// Builds five DataTables in turn, reusing the _Table variable, and binds each one to its
        /// grid. Each section clears the view's columns first so the grid generates its columns
        /// again from the new table's schema. If any step throws, the grids before it stay bound
        /// and the grids after it keep their old data.
        /// </summary>
        private void setGridColumn() {
            DataTable _Table = new DataTable();

            gridViewBOM.Columns.Clear();
            _Table = new DataTable();
            _Table.Columns.Add("InternalNumber");
            // Typed columns keep numeric values as doubles or ints, so the grid sorts them
            // numerically. Columns added without a type hold strings.
            _Table.Columns.Add("Dim", typeof(double));
            _Table.Columns.Add("Qty", typeof(double));
            _Table.Columns.Add("Unit");
            _Table.Columns.Add("Work");
            _Table.Columns.Add("Description");
            _Table.Columns.Add("Manufacturer");
            _Table.Columns.Add("ManufacturerNumber");
            _Table.Columns.Add("OEMNumber");
            _Table.Columns.Add("Type");

            _Table.Columns.Add("Weight", typeof(double));
            _Table.Columns.Add("g_Weight", typeof(double));
            _Table.Columns.Add("MaterialType");

            // A null list leaves the table with its columns but no rows, so the BOM tab still
            // shows its headers.
            if (_BomDatas != null) {
                foreach (BOMData d in _BomDatas) {
                    DataRow tableRow = _Table.NewRow();
                    tableRow["InternalNumber"] = d.InternalNumber;
                    tableRow["Dim"] = d.Dim;
                    tableRow["Qty"] = d.Qty;
                    tableRow["Unit"] = d.Unit;
                    tableRow["Work"] = d.Work;
                    tableRow["Description"] = d.Description;
                    tableRow["Manufacturer"] = d.Manufacturer;
                    tableRow["ManufacturerNumber"] = d.ManufacturerNumber;
                    tableRow["OEMNumber"] = d.OEMNumber;
                    tableRow["Type"] = d.Type;
                    tableRow["Weight"] = d.Weight;
                    tableRow["g_Weight"] = d.g_Weight;
                    tableRow["MaterialType"] = d.MaterialType;
                    _Table.Rows.Add(tableRow);
                }
            }

            m_GcBom.DataSource = _Table;
            // Runs after DataSource is set because the columns to hide exist only after binding.
            // Only the BOM grid hides columns.
            gridviewColumnVisible(gridViewBOM);

            // The SUB table has one column for each wire field shown. The .SUB text export writes
            // more fields than this through getSubLine, including ones with no column here.
            gridViewSUB.Columns.Clear();
            _Table = new DataTable();
            _Table.Columns.Add("subno");
            _Table.Columns.Add("cir_no");
            _Table.Columns.Add("w_name");
            _Table.Columns.Add("sq");
            _Table.Columns.Add("color");
            _Table.Columns.Add("dim", typeof(int));
            _Table.Columns.Add("tw_length", typeof(double));
            _Table.Columns.Add("fstrip");
            _Table.Columns.Add("tstrip");
            _Table.Columns.Add("fpc");
            _Table.Columns.Add("fsd");
            _Table.Columns.Add("ftml");
            _Table.Columns.Add("jsb");
            _Table.Columns.Add("tsd");
            _Table.Columns.Add("ttml");
            _Table.Columns.Add("tpc");
            _Table.Columns.Add("ftml2");
            _Table.Columns.Add("ftml3");
            _Table.Columns.Add("ttml2");
            _Table.Columns.Add("ttml3");
            _Table.Columns.Add("fpc1");
            _Table.Columns.Add("fpc2");
            _Table.Columns.Add("fpc3");
            _Table.Columns.Add("fpc4");
            _Table.Columns.Add("fpc5");
            _Table.Columns.Add("tpc1");
            _Table.Columns.Add("tpc2");
            _Table.Columns.Add("tpc3");
            _Table.Columns.Add("tpc4");
            _Table.Columns.Add("tpc5");
            _Table.Columns.Add("a_dim", typeof(int));
            _Table.Columns.Add("dim_p", typeof(int));
            _Table.Columns.Add("fw_in", typeof(int));
            _Table.Columns.Add("tw_in", typeof(int));
            _Table.Columns.Add("f_adj", typeof(int));
            _Table.Columns.Add("t_adj", typeof(int));
            _Table.Columns.Add("f_cno");
            _Table.Columns.Add("f_hno");
            _Table.Columns.Add("l_c_id");
            _Table.Columns.Add("l_c_loc");
            _Table.Columns.Add("t_cno");
            _Table.Columns.Add("t_hno");
            _Table.Columns.Add("r_c_id");
            _Table.Columns.Add("r_c_loc");
            _Table.Columns.Add("ad");
            _Table.Columns.Add("acir_no");
            _Table.Columns.Add("bd");
            _Table.Columns.Add("bcir_no");
            _Table.Columns.Add("j_sym1");
            _Table.Columns.Add("j_sym2");
            _Table.Columns.Add("j_sym3");
            _Table.Columns.Add("j_sym4");
            _Table.Columns.Add("j_sym5");
            _Table.Columns.Add("j_sym6");
            _Table.Columns.Add("j_sym7");
            _Table.Columns.Add("mdim1", typeof(int));
            _Table.Columns.Add("mdim2", typeof(int));
            _Table.Columns.Add("mdim3", typeof(int));
            _Table.Columns.Add("mdim4", typeof(int));
            _Table.Columns.Add("w_code");
            _Table.Columns.Add("tw");
            _Table.Columns.Add("cir_no1");
            _Table.Columns.Add("cir_no2");
            _Table.Columns.Add("cir_no3");
            _Table.Columns.Add("cir_no4");
            _Table.Columns.Add("cir_no5");
            _Table.Columns.Add("sl", typeof(int));
            _Table.Columns.Add("sr", typeof(int));
            _Table.Columns.Add("m1", typeof(int));
            _Table.Columns.Add("m2", typeof(int));
            _Table.Columns.Add("m3", typeof(int));
            _Table.Columns.Add("m4", typeof(int));
            _Table.Columns.Add("tl", typeof(int));
            _Table.Columns.Add("tr", typeof(int));
            _Table.Columns.Add("cutstl", typeof(int));
            _Table.Columns.Add("cutstr", typeof(int));
            _Table.Columns.Add("m_str", typeof(int));
            _Table.Columns.Add("opt_code");
            _Table.Columns.Add("grpno");
            _Table.Columns.Add("l_c_grp");
            _Table.Columns.Add("r_c_grp");
            _Table.Columns.Add("tw_wind_d", typeof(double));
            _Table.Columns.Add("tw_wind_t", typeof(double));
            _Table.Columns.Add("tw_core", typeof(int));
            _Table.Columns.Add("tw_non_l", typeof(int));
            _Table.Columns.Add("tw_non_r", typeof(int));
            _Table.Columns.Add("tw_bfr", typeof(int));
            _Table.Columns.Add("tw_aft", typeof(int));
            _Table.Columns.Add("uniqueId");


            if (_SubDatas != null) {
                foreach (WireSubRecordDX d in _SubDatas) {
                    DataRow tableRow = _Table.NewRow();
                    tableRow["subno"] = d.subno;
                    tableRow["cir_no"] = d.cir_no;
                    tableRow["w_name"] = d.w_name;
                    // sq goes into an untyped column, so it is stored as already formatted text,
                    // for example 1.5 becomes "1.50". It then sorts as a string.
                    tableRow["sq"] = d.sq.ToString("0.00");
                    tableRow["color"] = d.color;
                    tableRow["dim"] = d.dim;
                    tableRow["tw_length"] = d.tw_length;
                    // Strip lengths are likewise stored as one-decimal text: 4 becomes "4.0".
                    tableRow["fstrip"] = d.fstrip.ToString("0.0");
                    tableRow["tstrip"] = d.tstrip.ToString("0.0");
                    tableRow["fpc"] = d.fpc;
                    tableRow["fsd"] = d.fsd;
                    tableRow["ftml"] = d.ftml;
                    tableRow["jsb"] = d.jsb;
                    tableRow["tsd"] = d.tsd;
                    tableRow["ttml"] = d.ttml;
                    tableRow["tpc"] = d.tpc;
                    tableRow["ftml2"] = d.ftml2;
                    tableRow["ftml3"] = d.ftml3;
                    tableRow["ttml2"] = d.ttml2;
                    tableRow["ttml3"] = d.ttml3;
                    tableRow["fpc1"] = d.fpc1;
                    tableRow["fpc2"] = d.fpc2;
                    tableRow["fpc3"] = d.fpc3;
                    tableRow["fpc4"] = d.fpc4;
                    tableRow["fpc5"] = d.fpc5;
                    tableRow["tpc1"] = d.tpc1;
                    tableRow["tpc2"] = d.tpc2;
                    tableRow["tpc3"] = d.tpc3;
                    tableRow["tpc4"] = d.tpc4;
                    tableRow["tpc5"] = d.tpc5;
                    tableRow["a_dim"] = d.a_dim;
                    tableRow["dim_p"] = d.dim_p;
                    tableRow["fw_in"] = d.fw_in;
                    tableRow["tw_in"] = d.tw_in;
                    tableRow["f_adj"] = d.f_adj;
                    tableRow["t_adj"] = d.t_adj;
                    tableRow["f_cno"] = d.f_cno;
                    tableRow["f_hno"] = d.f_hno;
                    tableRow["l_c_id"] = d.l_c_id;
                    tableRow["l_c_loc"] = d.l_c_loc;
                    tableRow["t_cno"] = d.t_cno;
                    tableRow["t_hno"] = d.t_hno;
                    tableRow["r_c_id"] = d.r_c_id;
                    tableRow["r_c_loc"] = d.r_c_loc;
                    tableRow["ad"] = d.ad;
                    tableRow["acir_no"] = d.acir_no;
                    tableRow["bd"] = d.bd;
                    tableRow["bcir_no"] = d.bcir_no;
                    tableRow["j_sym1"] = d.j_sym1;
                    tableRow["j_sym2"] = d.j_sym2;
                    tableRow["j_sym3"] = d.j_sym3;
                    tableRow["j_sym4"] = d.j_sym4;
                    tableRow["j_sym5"] = d.j_sym5;
                    tableRow["j_sym6"] = d.j_sym6;
                    tableRow["j_sym7"] = d.j_sym7;
                    tableRow["mdim1"] = d.mdim1;
                    tableRow["mdim2"] = d.mdim2;
                    tableRow["mdim3"] = d.mdim3;
                    tableRow["mdim4"] = d.mdim4;
                    tableRow["w_code"] = d.w_code;
                    tableRow["tw"] = d.tw;
                    tableRow["cir_no1"] = d.cir_no1;
                    tableRow["cir_no2"] = d.cir_no2;
                    tableRow["cir_no3"] = d.cir_no3;
                    tableRow["cir_no4"] = d.cir_no4;
                    tableRow["cir_no5"] = d.cir_no5;
                    tableRow["sl"] = d.sl;
                    tableRow["sr"] = d.sr;
                    tableRow["m1"] = d.m1;
                    tableRow["m2"] = d.m2;
                    tableRow["m3"] = d.m3;
                    tableRow["m4"] = d.m4;
                    tableRow["tl"] = d.tl;
                    tableRow["tr"] = d.tr;
                    tableRow["cutstl"] = d.cutstl;
                    tableRow["cutstr"] = d.cutstr;
                    tableRow["m_str"] = d.m_str;
                    tableRow["opt_code"] = d.opt_code;
                    tableRow["grpno"] = d.grpno;
                    tableRow["l_c_grp"] = d.l_c_grp;
                    tableRow["r_c_grp"] = d.r_c_grp;
                    tableRow["tw_wind_d"] = d.tw_wind_d;
                    tableRow["tw_wind_t"] = d.tw_wind_t;
                    tableRow["tw_core"] = d.tw_core;
                    tableRow["tw_non_l"] = d.tw_non_l;
                    tableRow["tw_non_r"] = d.tw_non_r;
                    tableRow["tw_bfr"] = d.tw_bfr;
                    tableRow["tw_aft"] = d.tw_aft;
                    tableRow["uniqueId"] = d.uniqueId;
                    _Table.Rows.Add(tableRow);
                }
            }

            // The SUB grid is bound without hiding any columns.
            m_GcSub.DataSource = _Table;


            gridViewCST.Columns.Clear();
            _Table = new DataTable();
            _Table.Columns.Add("part_no");
            _Table.Columns.Add("desc");
            _Table.Columns.Add("unit");
            _Table.Columns.Add("qty", typeof(double));
            // This column never receives a value. It stays blank and separates the left half (from
            // _CstDatas) from the right half (from _Cst2Datas).
            _Table.Columns.Add("_");
            _Table.Columns.Add("part_no_");
            _Table.Columns.Add("desc_");
            _Table.Columns.Add("unit_");
            _Table.Columns.Add("qty_", typeof(double));

            // The row count follows _CstDatas only. Row i pairs _CstDatas[i] with _Cst2Datas[i]
            // when that index exists, so entries of the second list beyond the first list's count
            // are dropped. If the second list is shorter or null, the right-hand cells of the
            // extra rows stay DBNull.
            if (_CstDatas != null) {
                for (int i = 0; i < _CstDatas.Count; i++) {
                    DataRow tableRow = _Table.NewRow();
                    tableRow["part_no"] = _CstDatas[i].part_no;
                    tableRow["desc"] = _CstDatas[i].desc;
                    tableRow["unit"] = _CstDatas[i].unit;
                    tableRow["qty"] = _CstDatas[i].qty;
                    if (_Cst2Datas != null && i < _Cst2Datas.Count) {
                        tableRow["part_no_"] = _Cst2Datas[i].part_no;
                        tableRow["desc_"] = _Cst2Datas[i].desc;
                        tableRow["unit_"] = _Cst2Datas[i].unit;
                        tableRow["qty_"] = _Cst2Datas[i].qty;
                    }
                    _Table.Rows.Add(tableRow);
                }
            }

            m_GcCst.DataSource = _Table;

            gridViewMH.Columns.Clear();
            _Table = new DataTable();
            _Table.Columns.Add("IDNO");
            _Table.Columns.Add("Dia", typeof(double));
            _Table.Columns.Add("Branch", typeof(int));
            _Table.Columns.Add("Length", typeof(double));
            _Table.Columns.Add("Material");
            _Table.Columns.Add("Method");
            _Table.Columns.Add("Qty", typeof(double));
            _Table.Columns.Add("Location");
            _Table.Columns.Add("Category");
            if (_MhDatas != null) {
                foreach (MHData d in _MhDatas) {
                    DataRow tableRow = _Table.NewRow();
                    tableRow["IDNO"] = d.IDNO;
                    tableRow["Dia"] = d.Dia;
                    tableRow["Branch"] = d.Branch;
                    tableRow["Length"] = d.Length;
                    tableRow["Material"] = d.Material;
                    tableRow["Method"] = d.Method;
                    tableRow["Qty"] = d.Qty;
                    tableRow["Location"] = d.Location;
                    tableRow["Category"] = d.Category;
                    _Table.Rows.Add(tableRow);
                }
            }

            m_GcMh.DataSource = _Table;


            // The CIR grid stores QTY as a double parsed from the string in CircuitBom.QTY. The
            // .CIR text export writes the original string instead.
            gridViewCIR.Columns.Clear();
            _Table = new DataTable();
            _Table.Columns.Add("PartNumber");
            _Table.Columns.Add("Circuit");
            _Table.Columns.Add("Category");
            _Table.Columns.Add("InternalNumber");
            _Table.Columns.Add("QTY", typeof(double));
            _Table.Columns.Add("Unit");
            if (_CirDatas != null) {
                foreach (CircuitBom d in _CirDatas) {
                    DataRow tableRow = _Table.NewRow();
                    tableRow["PartNumber"] = d.PartNumber;
                    tableRow["Circuit"] = d.Circuit;
                    tableRow["Category"] = d.Category;
                    tableRow["InternalNumber"] = d.InternalNumber;
                    tableRow["Unit"] = d.Unit;
                    // First parses with the current culture and NumberStyles.Float, then falls
                    // back to the invariant culture if that throws. Example: under a culture that
                    // uses a comma as decimal separator, "1.5" fails the first parse because Float
                    // does not allow thousands separators, and the invariant retry gives 1.5. If
                    // the retry also throws, the exception leaves Setting and the CIR grid keeps
                    // its earlier data.
                    double r=0;
                    try {
                         r= Double.Parse(d.QTY.Trim(), System.Globalization.NumberStyles.Float);
                    }
                    catch(Exception ee) {
                         r = Double.Parse(d.QTY.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    tableRow["QTY"] = r;
                    _Table.Rows.Add(tableRow);
                }
            }

            m_GcCir.DataSource = _Table;


        }

        /// <summary>
        /// refFilePath is joined to the file name by plain concatenation, so it must already end
        /// with a directory separator. Each non-null list produces one xlsx exported from its grid.
        /// For example, part "P1" gives "P1-USG.xlsx" for BOM and "P1-SUB.xlsx" for SUB. The CST
        /// file holds the paired grid, including the second list.
        /// </summary>
        public void ExportToExcel(string refFilePath) {
            if (_BomDatas != null) m_GcBom.ExportToXlsx(refFilePath + this._PartNumber + "-USG.xlsx");

            if (_SubDatas != null) m_GcSub.ExportToXlsx(refFilePath + this._PartNumber + "-SUB.xlsx");

            if (_CstDatas != null) m_GcCst.ExportToXlsx(refFilePath + this._PartNumber + "-CST.xlsx");

            if (_MhDatas != null) m_GcMh.ExportToXlsx(refFilePath + this._PartNumber + "-MH.xlsx");

            if (_CirDatas != null) m_GcCir.ExportToXlsx(refFilePath + this._PartNumber + "-CIR.xlsx");
        }

        /// <summary>
        /// Writes up to four text files (USG, SUB, MH, CIR) into erpFilePath, which is concatenated
        /// just as in ExportToExcel. No CST file is written.
        /// </summary>
        public void ExportToTXT(string erpFilePath) {
            //=============== BOM ===============
            if (_BomDatas != null) {
                // The file is deleted first because FileMode.OpenOrCreate does not truncate.
                // Without the delete, a shorter new file would keep the old file's trailing bytes.
                // File.Delete does not throw when the file is absent.
                File.Delete(erpFilePath + _PartNumber + ".USG");
                // Encoding.Default is the system ANSI code page on .NET Framework. The column
                // widths below are counted in characters, so a double-byte character adds one byte
                // to the line.
                StreamWriter f1 = new StreamWriter(new FileStream(erpFilePath + _PartNumber + ".USG", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write), System.Text.Encoding.Default);
                foreach (BOMData d in _BomDatas) {
                    double Qty = d.Qty;
                    // Quantities below 0.01, including zero and negatives, are raised to 0.01. For
                    // example, 0.004 is written as "0.01".
                    if (Qty < 0.01)
                        Qty = 0.01;
                    // An empty or null group number becomes one space, which the padding below
                    // widens to five.
                    string gp = string.IsNullOrEmpty(d.GroupNo) ? " " : d.GroupNo;
                    // Fixed-width record: part 22, work 3, internal number 18, dim right-aligned
                    // 5, qty right-aligned 8 with two decimals, unit 3, group 5. PadRight and
                    // PadLeft never truncate, so an over-long value shifts every later field. A
                    // null Work, InternalNumber or Unit throws here.
                    f1.WriteLine(_PartNumber.PadRight(22, ' ') + d.Work.PadRight(3, ' ') + d.InternalNumber.PadRight(18, ' ') + d.Dim.ToString().PadLeft(5, ' ') + Qty.ToString("0.00").PadLeft(8, ' ') + d.Unit.PadRight(3, ' ') + gp.PadRight(5, ' '));
                }
                f1.Close();
            }
            //=============== SUB ===============
            if (_SubDatas != null) {
                File.Delete(erpFilePath + _PartNumber + ".SUB");
                StreamWriter f1 = new StreamWriter(new FileStream(erpFilePath + _PartNumber + ".SUB", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write), System.Text.Encoding.Default);
                foreach (WireSubRecordDX d in _SubDatas) {
                    // Each wire becomes one line built by getSubLine, which receives this form's
                    // part number.
                    string msubline = getSubLine(d, _PartNumber);
                    f1.WriteLine(msubline);
                }
                f1.Close();
            }
            //=============== MH ===============
            if (_MhDatas != null) {
                File.Delete(erpFilePath + _PartNumber + ".MH");
                StreamWriter f1 = new StreamWriter(new FileStream(erpFilePath + _PartNumber + ".MH", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write), System.Text.Encoding.Default);
                // MH lines are pipe-delimited, with fields in the order of the comment below. The
                // numbers use default ToString under the current culture, so the decimal separator
                // follows system settings.
                foreach (MHData d in _MhDatas) {
                    //IDNO|DIA|BRANCH|LENGTH|MATERIAL|METHOD|QTY|LOCATION|CATEGORY
                    f1.WriteLine(d.IDNO + "|" + d.Dia + "|" + d.Branch + "|" + d.Length + "|" + d.Material + "|" + d.Method + "|" + d.Qty + "|" + d.Location + "|" + d.Category);
                }
                f1.Close();
            }
            //=============== CIR ===============
            if (_CirDatas != null) {
                File.Delete(erpFilePath + _PartNumber + ".CIR");
                StreamWriter f1 = new StreamWriter(new FileStream(erpFilePath + _PartNumber + ".CIR", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write), System.Text.Encoding.Default);
                foreach (CircuitBom d in _CirDatas) {
                    
                    // CIR record widths are 20, 10, 10, 22, QTY right-aligned 8, and unit 3. QTY
                    // is the raw trimmed string, not the parsed value shown in the grid.
                    f1.WriteLine(d.PartNumber.PadRight(20) + d.Circuit.PadRight(10) + d.Category.PadRight(10) + d.InternalNumber.PadRight(22) +d.QTY.Trim().PadLeft(8) + d.Unit.PadRight(3)); 
                }
                f1.Close();
            }


        }

        /// <summary>
        /// Writes one comma-separated line per dictionary value, with a trailing comma, in the
        /// dictionary's enumeration order; keys are not written. FileMode.Create truncates an
        /// existing file, so no delete is needed here. The name comes from makeFileName with a
        /// ".TXT" extension, and filepath is concatenated directly.
        /// </summary>
        public void ExportToCOMP(Dictionary<string, CompressBom> m_CompBomDic, string filepath, string firstPno, string revNo)
        {
            //---生成部分資料
            string fname = makeFileName(firstPno, revNo, ".TXT");


            StreamWriter f1 = new StreamWriter(new FileStream(filepath + fname, System.IO.FileMode.Create, System.IO.FileAccess.Write), System.Text.Encoding.Default);
            foreach (KeyValuePair<string, CompressBom> kvp in m_CompBomDic)
            {
                f1.WriteLine(kvp.Value.Terminal + "," + kvp.Value.WireInfo + "," + kvp.Value.Sqaure + "," + kvp.Value.InsMaterial + "," + kvp.Value.PartNumber + "," + kvp.Value.Circuit + "," + kvp.Value.Connector + ",");
            }
            f1.Close();
        }

        /// <summary>
        /// Builds one SUB record by concatenating fixed-width fields; the parameter hides the field
        /// of the same name. Only the two connector ids (12) and the two locations (30) are
        /// truncated before padding. Any other field longer than its width pushes the rest of the
        /// line to the right.
        /// </summary>
        public string getSubLine(WireSubRecordDX wire, string _PartNumber) {
            string f_cno1 = wire.l_c_id.Length > 12 ? wire.l_c_id.Substring(0, 12) : wire.l_c_id;
            string t_cno1 = wire.r_c_id.Length > 12 ? wire.r_c_id.Substring(0, 12) : wire.r_c_id;
            string l_c_loc = wire.l_c_loc.Length > 30 ? wire.l_c_loc.Substring(0, 30) : wire.l_c_loc;
            string r_c_loc = wire.r_c_loc.Length > 30 ? wire.r_c_loc.Substring(0, 30) : wire.r_c_loc;
            // al and bl are "Y" when the wire has its own from/to terminal and "N" when the crp
            // terminal is used in its place in the next two lines.
            string al = string.IsNullOrEmpty(wire.ftml) ? "N" : "Y";
            string bl = string.IsNullOrEmpty(wire.ttml) ? "N" : "Y";
            string ftml1 = string.IsNullOrEmpty(wire.ftml) ? wire.crpftml : wire.ftml;
            string ttml1 = string.IsNullOrEmpty(wire.ttml) ? wire.crpttml : wire.ttml;
            // A missing w_code is written as "??". A missing ecn_no or uniqueId becomes an empty
            // field.
            string w_code1 = (string.IsNullOrEmpty(wire.w_code))? "??":wire.w_code;
            string ecn_no1 = string.IsNullOrEmpty(wire.ecn_no) ? "": wire.ecn_no;
            // Counts the extra bytes that ecn_no1 takes under Encoding.Default. For example, three
            // characters of which two are double-byte give 5 bytes and nEcnLength 2, so the value
            // is padded to 8 characters: 5 bytes plus 5 spaces, which keeps the field at 10 bytes.
            // If nEcnLength exceeded 10, PadRight would get a negative width and throw.
            int nEcnLength = Encoding.Default.GetBytes(ecn_no1).Length - ecn_no1.Length;
            string cust_pn1 = string.IsNullOrEmpty(wire.uniqueId) ? "" : wire.uniqueId;

            // ToString("#") renders 0 as an empty string, so a zero mdim becomes four spaces. The
            // seven j_sym values are joined with no padding and followed by ten spaces, so their
            // total width varies with their length. Only ftml, ttml, w_code, ecn_no and uniqueId
            // are checked for null; any other null string field throws NullReferenceException.
            string msubline = _PartNumber.PadRight(20, ' ') + 
                wire.subno.PadRight(5, ' ') + 
                wire.cir_no.PadRight(10,' ') + 
                wire.w_name.PadRight(9,' ') + 
                w_code1.PadRight(12,' ') + 
                wire.sq.ToString("0.00").PadLeft(5, ' ') + 
                wire.color.PadRight(5,' ') + 
                wire.dim.ToString().PadLeft(5, ' ') + 
                wire.mdim1.ToString("#").PadLeft(4, ' ') + 
                wire.mdim2.ToString("#").PadLeft(4, ' ') + 
                wire.mdim3.ToString("#").PadLeft(4, ' ') + 
                wire.mdim4.ToString("#").PadLeft(4, ' ') + 
                wire.fstrip.ToString("0.0").PadLeft(5, ' ') +
                wire.tstrip.ToString("0.0").PadLeft(5, ' ') + 
                wire.fsd.PadRight(2, ' ') + 
                al + 
                ftml1.PadRight(18, ' ') + 
                wire.tsd.PadRight(2, ' ') + 
                bl + 
                ttml1.PadRight(18, ' ') + 
                wire.lnk_ind2.PadRight(20, ' ') + 
                wire.fpc.PadRight(18, ' ') + 
                wire.fpc1.PadRight(18, ' ') + 
                wire.fpc2.PadRight(18, ' ') + 
                wire.tpc.PadRight(18, ' ') + 
                wire.tpc1.PadRight(18, ' ') + 
                wire.tpc2.PadRight(18, ' ') + 
                wire.f_cno.PadLeft(4, ' ') + 
                wire.f_hno.PadLeft(4, ' ') + 
                wire.t_cno.PadLeft(4, ' ') + 
                wire.t_hno.PadLeft(4, ' ') + 
                f_cno1.PadRight(12, ' ') + 
                t_cno1.PadRight(12, ' ') + 
                wire.tw.PadRight(2, ' ') + 
                wire.jsb.PadRight(3, ' ') + 
                wire.asc_g.PadRight(250, ' ') + 
                wire.j_sym1 + wire.j_sym2 + wire.j_sym3 + wire.j_sym4 + wire.j_sym5 + wire.j_sym6 + wire.j_sym7 + "          " +
                wire.a_dim.ToString().PadLeft(8, ' ') + 
                wire.ts.PadRight(1, ' ') + 
                wire.tw_l.PadRight(6, ' ') + 
                wire.tw_r.PadRight(6, ' ') + 
                wire.fjcd.PadRight(2, ' ') + 
                wire.ftcnt.ToString().PadLeft(2, ' ') + 
                wire.tjcd.PadRight(2, ' ') + 
                wire.ttcnt.ToString().PadLeft(2, ' ') +
                wire.fjdim.PadLeft(4, ' ') + 
                wire.tjdim.PadLeft(4, ' ') + 
                wire.sl.ToString().PadLeft(3, ' ') + 
                wire.sr.ToString().PadLeft(3, ' ') + 
                wire.m1.ToString().PadLeft(3, ' ') + 
                wire.m2.ToString().PadLeft(3, ' ') + 
                wire.m3.ToString().PadLeft(3, ' ') + 
                wire.m4.ToString().PadLeft(3, ' ') + 
                wire.tl.ToString().PadLeft(3, ' ') + 
                wire.tr.ToString().PadLeft(3, ' ') + 
                wire.ftml2.PadRight(18, ' ') + 
                wire.ftml3.PadRight(18, ' ') + 
                wire.ttml2.PadRight(18, ' ') + 
                wire.ttml3.PadRight(18, ' ') + 
                wire.fpc3.PadRight(18, ' ') + 
                wire.fpc4.PadRight(18, ' ') + 
                wire.fpc5.PadRight(18, ' ') + 
                wire.tpc3.PadRight(18, ' ') + 
                wire.tpc4.PadRight(18, ' ') + 
                wire.tpc5.PadRight(18, ' ') + 
                wire.rf1.PadRight(1, ' ') + 
                wire.cutstl.ToString().PadLeft(3, ' ') + 
                wire.cutstr.ToString().PadLeft(3, ' ') + 
                wire.m_str.ToString().PadLeft(2, ' ') + 
                wire.grpno.PadRight(4, ' ') + 
                wire.l_c_grp.PadRight(4, ' ') + 
                wire.r_c_grp.PadRight(4, ' ') + 
                wire.tw_wind_d.ToString().PadLeft(4, ' ') + 
                wire.tw_wind_t.ToString().PadLeft(4, ' ') + 
                wire.tw_core.ToString().PadLeft(1, ' ') + 
                wire.tw_length.ToString().PadLeft(5, ' ') + 
                wire.hcbl.PadRight(2,' ') + 
                "  " + 
                l_c_loc.PadRight(30,' ') + 
                r_c_loc.PadRight(30,' ') +
                ecn_no1.PadRight(10 - nEcnLength, ' ') +  //為了保證長度，需要修正一個英數字的寬度
                wire.tw_non_l.ToString().PadLeft(5,' ') + 
                wire.tw_non_r.ToString().PadLeft(5, ' ') + 
                wire.tw_bfr.ToString().PadLeft(5, ' ') + 
                wire.tw_aft.ToString().PadLeft(5, ' ') + 
                " " +
                cust_pn1.PadRight(15,' ') + 
                wire.prjCode.PadRight(10) +
                wire.grpCode.PadRight(5);

            return msubline;
        }

        /// <summary>
        /// Returns firstPno plus "-revNo" and ext, or just ext when revNo is empty, unless firstPno
        /// has a hyphen at index 1 or later followed by a segment of at least five characters. In
        /// that case the name is firstPno's first four characters, "0-", the two characters at
        /// index 6 and 7, "000", and the suffix. Example: "1234X-567890" with rev "B" gives
        /// "12340-56000-B.TXT". Positions 4 to 7 are fixed, so the substring calls assume the
        /// hyphen sits at index 5.
        /// </summary>
        private string makeFileName(string firstPno,string revNo,string ext) {
            string fname = "";
            string lastname = string.IsNullOrEmpty(revNo) ? (ext) : ("-" + revNo + ext);

            if (!firstPno.Contains("-")) //不是以「-」做分割做出來的pno
                fname = firstPno + lastname;
            else {
                // Index 1 of the split is the text between the first and second hyphen. Fewer than
                // five characters there keeps the full firstPno.
                if (firstPno.Split(new String[] { "-" }, StringSplitOptions.None)[1].Length < 5) {
                    fname = firstPno + lastname;
                }
                else {
                    // A hyphen at index 0 passes the checks above but keeps firstPno whole.
                    if (firstPno.IndexOf('-') <= 0) fname = firstPno + lastname;
                    else fname = firstPno.Substring(0, 4) + "0-" + firstPno.Substring(6, 2) + "000" + lastname;
                }
            }
            return fname;
        }

        /// <summary>
        /// Hides the Weight and g_Weight columns of the given view. The values stay in the bound
        /// DataTable.
        /// </summary>
        private static void gridviewColumnVisible(DevExpress.XtraGrid.Views.Base.ColumnView gridView) {
            foreach (var col in gridView.Columns) {
                // The view's columns are cast to GridColumn. A column of another type would give
                // null, and reading FieldName would throw.
                DevExpress.XtraGrid.Columns.GridColumn column = col as DevExpress.XtraGrid.Columns.GridColumn;
                switch (column.FieldName) {
                    case "Weight":
                    case "g_Weight":
                        column.Visible = false;
                        break;
                    default:
                        break;
                }

            }
        }

        public delegate void ReportProgressHandler(int CurrIdx);

        /// <summary>
        /// components is disposed only when disposing is true. The grids and tabs are released
        /// through the base form's control tree.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add sets the tab order: BOM, SubList, CST, MH, CirBOM. Each grid
        /// fills its page and has one GridView, with the group panel hidden and auto column width
        /// off, so BestFitColumns widths are kept. BeginInit/EndInit and SuspendLayout/ResumeLayout
        /// wrap the setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent() {
            this.m_Bom = new System.Windows.Forms.TabControl();
            this.BomTabPg = new System.Windows.Forms.TabPage();
            this.m_GcBom = new DevExpress.XtraGrid.GridControl();
            this.gridViewBOM = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.MhTabPg = new System.Windows.Forms.TabPage();
            this.m_GcMh = new DevExpress.XtraGrid.GridControl();
            this.gridViewMH = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CstTabPg = new System.Windows.Forms.TabPage();
            this.m_GcCst = new DevExpress.XtraGrid.GridControl();
            this.gridViewCST = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SubListTabPg = new System.Windows.Forms.TabPage();
            this.m_GcSub = new DevExpress.XtraGrid.GridControl();
            this.gridViewSUB = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CirBOMTabPg = new System.Windows.Forms.TabPage();
            this.m_GcCir = new DevExpress.XtraGrid.GridControl();
            this.gridViewCIR = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_Bom.SuspendLayout();
            this.BomTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GcBom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBOM)).BeginInit();
            this.MhTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GcMh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMH)).BeginInit();
            this.CstTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GcCst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCST)).BeginInit();
            this.SubListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GcSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSUB)).BeginInit();
            this.CirBOMTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GcCir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCIR)).BeginInit();
            this.SuspendLayout();
            // 
            // m_Bom
            // 
            this.m_Bom.Controls.Add(this.BomTabPg);
            this.m_Bom.Controls.Add(this.SubListTabPg);
            this.m_Bom.Controls.Add(this.CstTabPg);
            this.m_Bom.Controls.Add(this.MhTabPg);
            this.m_Bom.Controls.Add(this.CirBOMTabPg);
            this.m_Bom.Location = new System.Drawing.Point(12, 12);
            this.m_Bom.Name = "m_Bom";
            this.m_Bom.SelectedIndex = 0;
            this.m_Bom.Size = new System.Drawing.Size(1005, 547);
            this.m_Bom.TabIndex = 0;
            // 
            // BomTabPg
            // 
            this.BomTabPg.Controls.Add(this.m_GcBom);
            this.BomTabPg.Location = new System.Drawing.Point(4, 23);
            this.BomTabPg.Name = "BomTabPg";
            this.BomTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.BomTabPg.Size = new System.Drawing.Size(997, 520);
            this.BomTabPg.TabIndex = 0;
            this.BomTabPg.Text = "BOM";
            this.BomTabPg.UseVisualStyleBackColor = true;
            // 
            // m_GcBom
            // 
            this.m_GcBom.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_GcBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GcBom.Location = new System.Drawing.Point(3, 3);
            this.m_GcBom.MainView = this.gridViewBOM;
            this.m_GcBom.Name = "m_GcBom";
            this.m_GcBom.Size = new System.Drawing.Size(991, 514);
            this.m_GcBom.TabIndex = 0;
            this.m_GcBom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBOM});
            // 
            // gridViewBOM
            // 
            this.gridViewBOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridViewBOM.GridControl = this.m_GcBom;
            this.gridViewBOM.Name = "gridViewBOM";
            this.gridViewBOM.OptionsPrint.AutoWidth = false;
            this.gridViewBOM.OptionsPrint.PrintPreview = true;
            this.gridViewBOM.OptionsView.ColumnAutoWidth = false;
            this.gridViewBOM.OptionsView.ShowGroupPanel = false;
            // 
            // MhTabPg
            // 
            this.MhTabPg.Controls.Add(this.m_GcMh);
            this.MhTabPg.Location = new System.Drawing.Point(4, 23);
            this.MhTabPg.Name = "MhTabPg";
            this.MhTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.MhTabPg.Size = new System.Drawing.Size(997, 520);
            this.MhTabPg.TabIndex = 1;
            this.MhTabPg.Text = "MH";
            this.MhTabPg.UseVisualStyleBackColor = true;
            // 
            // m_GcMh
            // 
            this.m_GcMh.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_GcMh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GcMh.Location = new System.Drawing.Point(3, 3);
            this.m_GcMh.MainView = this.gridViewMH;
            this.m_GcMh.Name = "m_GcMh";
            this.m_GcMh.Size = new System.Drawing.Size(991, 514);
            this.m_GcMh.TabIndex = 1;
            this.m_GcMh.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMH});
            // 
            // gridViewMH
            // 
            this.gridViewMH.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridViewMH.GridControl = this.m_GcMh;
            this.gridViewMH.Name = "gridViewMH";
            this.gridViewMH.OptionsPrint.AutoWidth = false;
            this.gridViewMH.OptionsPrint.PrintPreview = true;
            this.gridViewMH.OptionsView.ColumnAutoWidth = false;
            this.gridViewMH.OptionsView.ShowGroupPanel = false;
            // 
            // CstTabPg
            // 
            this.CstTabPg.Controls.Add(this.m_GcCst);
            this.CstTabPg.Location = new System.Drawing.Point(4, 23);
            this.CstTabPg.Name = "CstTabPg";
            this.CstTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.CstTabPg.Size = new System.Drawing.Size(997, 520);
            this.CstTabPg.TabIndex = 2;
            this.CstTabPg.Text = "CST";
            this.CstTabPg.UseVisualStyleBackColor = true;
            // 
            // m_GcCst
            // 
            this.m_GcCst.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_GcCst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GcCst.Location = new System.Drawing.Point(3, 3);
            this.m_GcCst.MainView = this.gridViewCST;
            this.m_GcCst.Name = "m_GcCst";
            this.m_GcCst.Size = new System.Drawing.Size(991, 514);
            this.m_GcCst.TabIndex = 1;
            this.m_GcCst.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCST});
            // 
            // gridViewCST
            // 
            this.gridViewCST.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridViewCST.GridControl = this.m_GcCst;
            this.gridViewCST.Name = "gridViewCST";
            this.gridViewCST.OptionsPrint.AutoWidth = false;
            this.gridViewCST.OptionsPrint.PrintPreview = true;
            this.gridViewCST.OptionsView.ColumnAutoWidth = false;
            this.gridViewCST.OptionsView.ShowGroupPanel = false;
            // 
            // SubListTabPg
            // 
            this.SubListTabPg.Controls.Add(this.m_GcSub);
            this.SubListTabPg.Location = new System.Drawing.Point(4, 23);
            this.SubListTabPg.Name = "SubListTabPg";
            this.SubListTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.SubListTabPg.Size = new System.Drawing.Size(997, 520);
            this.SubListTabPg.TabIndex = 3;
            this.SubListTabPg.Text = "SubList";
            this.SubListTabPg.UseVisualStyleBackColor = true;
            // 
            // m_GcSub
            // 
            this.m_GcSub.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_GcSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GcSub.Location = new System.Drawing.Point(3, 3);
            this.m_GcSub.MainView = this.gridViewSUB;
            this.m_GcSub.Name = "m_GcSub";
            this.m_GcSub.Size = new System.Drawing.Size(991, 514);
            this.m_GcSub.TabIndex = 1;
            this.m_GcSub.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSUB});
            // 
            // gridViewSUB
            // 
            this.gridViewSUB.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridViewSUB.GridControl = this.m_GcSub;
            this.gridViewSUB.Name = "gridViewSUB";
            this.gridViewSUB.OptionsPrint.AutoWidth = false;
            this.gridViewSUB.OptionsPrint.PrintPreview = true;
            this.gridViewSUB.OptionsView.ColumnAutoWidth = false;
            this.gridViewSUB.OptionsView.ShowGroupPanel = false;
            // 
            // CirBOMTabPg
            // 
            this.CirBOMTabPg.Controls.Add(this.m_GcCir);
            this.CirBOMTabPg.Location = new System.Drawing.Point(4, 23);
            this.CirBOMTabPg.Name = "CirBOMTabPg";
            this.CirBOMTabPg.Padding = new System.Windows.Forms.Padding(3);
            this.CirBOMTabPg.Size = new System.Drawing.Size(997, 520);
            this.CirBOMTabPg.TabIndex = 4;
            this.CirBOMTabPg.Text = "CirBOM";
            this.CirBOMTabPg.UseVisualStyleBackColor = true;
            // 
            // m_GcCir
            // 
            this.m_GcCir.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_GcCir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GcCir.Location = new System.Drawing.Point(3, 3);
            this.m_GcCir.MainView = this.gridViewCIR;
            this.m_GcCir.Name = "m_GcCir";
            this.m_GcCir.Size = new System.Drawing.Size(991, 514);
            this.m_GcCir.TabIndex = 3;
            this.m_GcCir.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCIR});
            // 
            // gridViewCIR
            // 
            this.gridViewCIR.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.gridViewCIR.GridControl = this.m_GcCir;
            this.gridViewCIR.Name = "gridViewCIR";
            this.gridViewCIR.OptionsPrint.AutoWidth = false;
            this.gridViewCIR.OptionsPrint.PrintPreview = true;
            this.gridViewCIR.OptionsView.ColumnAutoWidth = false;
            this.gridViewCIR.OptionsView.ShowGroupPanel = false;
            // 
            // FrmBomView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 571);
            this.Controls.Add(this.m_Bom);
            this.Name = "FrmBomView";
            this.Text = "FrmBomView";
            this.m_Bom.ResumeLayout(false);
            this.BomTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GcBom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBOM)).EndInit();
            this.MhTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GcMh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMH)).EndInit();
            this.CstTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GcCst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCST)).EndInit();
            this.SubListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GcSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSUB)).EndInit();
            this.CirBOMTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_GcCir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCIR)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
