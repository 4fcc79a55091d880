/*
 * Shows a list of wire sub records in a read-only grid beside a list of per-circuit errors, and
 * lets the user jump from a circuit name to its record. The constructor fills the error list,
 * builds a map from circuit name to record index, and loads the records into a DataTable bound to
 * the grid. The error list, the map and the table all follow the order of the input lists, so an
 * index taken from one can be used in another. Pressing Return in the search box, or selecting one
 * error, calls SearchCircuit, which focuses the matching grid row and stores that record as the
 * selected sub; UpdateUi then builds a detail message from it for certain error kinds. Toolbar
 * buttons preview the grid for printing, export it to xlsx, or build a crimp drawing from all
 * records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Lemonade;
using WiringSystem.Presentor.Bom;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace WiringSystem.Presentor.Gui
{
    public partial class SubListConfirmForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Maps each circuit name to the index of the first record in m_wxs with that name; later
        /// duplicates are not added, so a search always lands on the first one.
        /// </summary>
        Dictionary<string, int> m_circuitToRecordIdxMap;
        /// <summary>
        /// Each pair holds a circuit name and the result for it; the list position equals the
        /// ListView item index, which UpdateUi uses to get back the result of a clicked row.
        /// </summary>
        List<Pair<string, PartReturnVal>> m_errors;
        /// <summary>
        /// Starts as an empty record so the detail-message builders get a record even before any
        /// search has matched; afterwards only a successful SearchCircuit replaces it.
        /// </summary>
        WireSubRecordDX m_selectedSub;
        string m_partNumber;
        /// <summary>
        /// The records shown in the grid; their positions match the DataTable rows and the values
        /// in m_circuitToRecordIdxMap.
        /// </summary>
        List<WireSubRecordDX> m_wxs;

        /// <summary>
        /// Both lists are read right away (errors.Count and wxs.Count), so callers must pass
        /// non-null lists; partNumber is kept for the export file name and the crimp drawing.
        /// </summary>
        public SubListConfirmForm(List<WireSubRecordDX> wxs, List<Pair<string, PartReturnVal>> errors, string partNumber)
        {
            InitializeComponent();

            m_errors = errors;
            m_partNumber = partNumber;
            m_wxs = wxs;
            // Placeholder record; see the field comment.
            m_selectedSub = new WireSubRecordDX();

            // Items are added in list order, so item.Index always equals the position in m_errors;
            // sorting or removing items here would break that match in UpdateUi.
            foreach(var err in errors)
            {
                // The circuit goes in the first column and so becomes item.Text, which UpdateUi
                // passes to SearchCircuit.
                m_lwError.Items.Add(new ListViewItem(
                    new string[]{err.FirstItem, err.SecondItem.ErrorMessage, err.SecondItem.SubErrorMessage }));
            }

            m_circuitToRecordIdxMap = GetCircuitToRecordIdxMap(m_wxs);
            // The handlers are hooked on the repository item, so they fire for the editor the bar
            // shows; the sender is that TextEdit.
            m_barEditSearch.Edit.KeyDown += Edit_KeyDown;
            m_barEditSearch.Edit.EditValueChanged += Edit_EditValueChanged;
           

            // With no errors the lower pane has nothing to show, so the grid pane grows from 370
            // to 420 of the 476-pixel split, leaving 54 instead of 104 pixels for the error panes.
            if (errors.Count == 0) splitContainer1.SplitterDistance = 420;
            gridViewColumnset(m_gridView, m_wxs);
            // Runs after the data is bound so widths are fitted to the loaded cell text.
            m_gridView.BestFitColumns();
        }

        /// <summary>
        /// Copies every record into a DataTable and binds it, then styles the columns the grid
        /// creates from that table; the gridView argument must be the main view of m_gridControl,
        /// because the data source is set on the control while the columns are read from the view.
        /// </summary>
        void gridViewColumnset(GridView gridView, List<WireSubRecordDX> wxXLS)
        {
            // Columns added without a type hold strings; only the ones given typeof(int) hold
            // numbers and sort as numbers.
            DataTable wxVXL = new DataTable();

            wxVXL.Columns.Add("subno");
            wxVXL.Columns.Add("cir_no");
            wxVXL.Columns.Add("w_name");
            wxVXL.Columns.Add("sq");
            wxVXL.Columns.Add("color");
            wxVXL.Columns.Add("dim", typeof(int));
            wxVXL.Columns.Add("tw_length", typeof(int));
            wxVXL.Columns.Add("fstrip");
            wxVXL.Columns.Add("tstrip");
            wxVXL.Columns.Add("fpc");
            wxVXL.Columns.Add("fsd");
            wxVXL.Columns.Add("ftml");
            wxVXL.Columns.Add("jsb");
            wxVXL.Columns.Add("tsd");
            wxVXL.Columns.Add("ttml");
            wxVXL.Columns.Add("tpc");
            wxVXL.Columns.Add("ftml2");
            wxVXL.Columns.Add("ftml3");
            wxVXL.Columns.Add("ttml2");
            wxVXL.Columns.Add("ttml3");
            wxVXL.Columns.Add("fpc1");
            wxVXL.Columns.Add("fpc2");
            wxVXL.Columns.Add("fpc3");
            wxVXL.Columns.Add("fpc4");
            wxVXL.Columns.Add("fpc5");
            wxVXL.Columns.Add("tpc1");
            wxVXL.Columns.Add("tpc2");
            wxVXL.Columns.Add("tpc3");
            wxVXL.Columns.Add("tpc4");
            wxVXL.Columns.Add("tpc5");
            wxVXL.Columns.Add("a_dim", typeof(int));
            wxVXL.Columns.Add("dim_p", typeof(int));
            wxVXL.Columns.Add("fw_in", typeof(int));
            wxVXL.Columns.Add("tw_in", typeof(int));
            wxVXL.Columns.Add("f_adj", typeof(int));
            wxVXL.Columns.Add("t_adj", typeof(int));
            wxVXL.Columns.Add("f_cno");
            wxVXL.Columns.Add("f_hno");
            wxVXL.Columns.Add("l_c_id");
            wxVXL.Columns.Add("l_c_loc");
            wxVXL.Columns.Add("t_cno");
            wxVXL.Columns.Add("t_hno");
            wxVXL.Columns.Add("r_c_id");
            wxVXL.Columns.Add("r_c_loc");
            wxVXL.Columns.Add("ad");
            wxVXL.Columns.Add("acir_no");
            wxVXL.Columns.Add("bd");
            wxVXL.Columns.Add("bcir_no");
            wxVXL.Columns.Add("j_sym1");
            wxVXL.Columns.Add("j_sym2");
            wxVXL.Columns.Add("j_sym3");
            wxVXL.Columns.Add("j_sym4");
            wxVXL.Columns.Add("j_sym5");
            wxVXL.Columns.Add("j_sym6");
            wxVXL.Columns.Add("j_sym7");
            wxVXL.Columns.Add("mdim1", typeof(int));
            wxVXL.Columns.Add("mdim2", typeof(int));
            wxVXL.Columns.Add("mdim3", typeof(int));
            wxVXL.Columns.Add("mdim4", typeof(int));
            wxVXL.Columns.Add("w_code");
            wxVXL.Columns.Add("hc");
            wxVXL.Columns.Add("tw");
            wxVXL.Columns.Add("cir_no1");
            wxVXL.Columns.Add("cir_no2");
            wxVXL.Columns.Add("cir_no3");
            wxVXL.Columns.Add("cir_no4");
            wxVXL.Columns.Add("cir_no5"); 
            wxVXL.Columns.Add("sl", typeof(int));
            wxVXL.Columns.Add("sr", typeof(int));
            wxVXL.Columns.Add("m1", typeof(int));
            wxVXL.Columns.Add("m2", typeof(int));
            wxVXL.Columns.Add("m3", typeof(int));
            wxVXL.Columns.Add("m4", typeof(int));
            wxVXL.Columns.Add("tl", typeof(int));
            wxVXL.Columns.Add("tr", typeof(int));
            wxVXL.Columns.Add("cutstl", typeof(int));
            wxVXL.Columns.Add("cutstr", typeof(int));
            wxVXL.Columns.Add("m_str", typeof(int));
            wxVXL.Columns.Add("opt_code");
            wxVXL.Columns.Add("grpno");
            wxVXL.Columns.Add("l_c_grp");
            wxVXL.Columns.Add("r_c_grp");
            wxVXL.Columns.Add("dri", typeof(int));
            wxVXL.Columns.Add("ten", typeof(int));
            wxVXL.Columns.Add("tw_non_l", typeof(int));
            wxVXL.Columns.Add("tw_non_r", typeof(int));
            wxVXL.Columns.Add("tw_bfr", typeof(int));
            wxVXL.Columns.Add("tw_aft", typeof(int));

            // A null list gives an empty table with all columns.
            if (wxXLS != null)
            {
                foreach (WireSubRecordDX wx in wxXLS)
                {
                    DataRow row = wxVXL.NewRow();

                    row["subno"] = wx.subno;
                    row["cir_no"] = wx.cir_no;
                    row["w_name"] = wx.w_name;
                    // Stored as text, so the grid shows the fixed format; for example 0.5 becomes
                    // "0.50". The two strip values below use one decimal, so 2 becomes "2.0".
                    row["sq"] = wx.sq.ToString("0.00"); 
                    row["color"] = wx.color;
                    row["dim"] = wx.dim;
                    row["tw_length"] = wx.tw_length;
                    row["fstrip"] = wx.fstrip.ToString("0.0");
                    row["tstrip"] = wx.tstrip.ToString("0.0");
                    row["fpc"] = wx.fpc;
                    row["fsd"] = wx.fsd;
                    row["ftml"] = wx.ftml;
                    row["jsb"] = wx.jsb;
                    row["tsd"] = wx.tsd;
                    row["ttml"] = wx.ttml;
                    row["tpc"] = wx.tpc;
                    row["ftml2"] = wx.ftml2;
                    row["ftml3"] = wx.ftml3;
                    row["ttml2"] = wx.ttml2;
                    row["ttml3"] = wx.ttml3;
                    row["fpc1"] = wx.fpc1;
                    row["fpc2"] = wx.fpc2;
                    row["fpc3"] = wx.fpc3;
                    row["fpc4"] = wx.fpc4;
                    row["fpc5"] = wx.fpc5;
                    row["tpc1"] = wx.tpc1;
                    row["tpc2"] = wx.tpc2;
                    row["tpc3"] = wx.tpc3;
                    row["tpc4"] = wx.tpc4;
                    row["tpc5"] = wx.tpc5;
                    row["a_dim"] = wx.a_dim;
                    row["dim_p"] = wx.dim_p;
                    row["fw_in"] = wx.fw_in;
                    row["tw_in"] = wx.tw_in;
                    row["f_adj"] = wx.f_adj;
                    row["t_adj"] = wx.t_adj;
                    row["f_cno"] = wx.f_cno;
                    row["f_hno"] = wx.f_hno;
                    row["l_c_id"] = wx.l_c_id;
                    row["l_c_loc"] = wx.l_c_loc;
                    row["t_cno"] = wx.t_cno;
                    row["t_hno"] = wx.t_hno;
                    row["r_c_id"] = wx.r_c_id;
                    row["r_c_loc"] = wx.r_c_loc;
                    row["ad"] = wx.ad;
                    row["acir_no"] = wx.acir_no;
                    row["bd"] = wx.bd;
                    row["bcir_no"] = wx.bcir_no;
                    row["j_sym1"] = wx.j_sym1;
                    row["j_sym2"] = wx.j_sym2;
                    row["j_sym3"] = wx.j_sym3;
                    row["j_sym4"] = wx.j_sym4;
                    row["j_sym5"] = wx.j_sym5;
                    row["j_sym6"] = wx.j_sym6;
                    row["j_sym7"] = wx.j_sym7;
                    row["mdim1"] = wx.mdim1;
                    row["mdim2"] = wx.mdim2;
                    row["mdim3"] = wx.mdim3;
                    row["mdim4"] = wx.mdim4;
                    row["w_code"] = wx.w_code;
                    // A few table column names differ from the record members: "hc" comes from
                    // hcbl, and "dri" and "ten" below come from tw_wind_d and tw_wind_t.
                    row["hc"] = wx.hcbl;
                    row["tw"] = wx.tw;
                    row["cir_no1"] = wx.cir_no1;
                    row["cir_no2"] = wx.cir_no2;
                    row["cir_no3"] = wx.cir_no3;
                    row["cir_no4"] = wx.cir_no4;
                    row["cir_no5"] = wx.cir_no5;
                    row["sl"] = wx.sl;
                    row["sr"] = wx.sr;
                    row["m1"] = wx.m1;
                    row["m2"] = wx.m2;
                    row["m3"] = wx.m3;
                    row["m4"] = wx.m4;
                    row["tl"] = wx.tl;
                    row["tr"] = wx.tr;
                    row["cutstl"] = wx.cutstl;
                    row["cutstr"] = wx.cutstr;
                    row["m_str"] = wx.m_str;
                    row["opt_code"] = wx.opt_code;
                    row["grpno"] = wx.grpno;
                    row["l_c_grp"] = wx.l_c_grp;
                    row["r_c_grp"] = wx.r_c_grp;
                    row["dri"] = wx.tw_wind_d;
                    row["ten"] = wx.tw_wind_t;
                    row["tw_non_l"] = wx.tw_non_l;
                    row["tw_non_r"] = wx.tw_non_r;
                    row["tw_bfr"] = wx.tw_bfr;
                    row["tw_aft"] = wx.tw_aft;

                    // Rows are appended in list order, so row i of the table is m_wxs[i], which
                    // SearchCircuit relies on.
                    wxVXL.Rows.Add(row);
                }
            }

            // The grid builds its columns from the table when it is bound, so the loop below finds
            // one column per table column.
            m_gridControl.DataSource = wxVXL;

            foreach (var item in gridView.Columns)
            {
                // Headers are centered and never trimmed; every cell is read-only and cannot be
                // edited.
                GridColumn col = item as GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;

                switch (col.FieldName)
                {
                    case "subno":
                    case "cir_no":
                        // Pinned to the left so the sub number and circuit stay in view while
                        // scrolling across the many columns.
                        col.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        break;

                    case "sq":
                    case "fstrip":
                    case "tstrip":
                        // These values are stored as text and would otherwise align left; right
                        // alignment lines up the decimal places.
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case "lnk_ind":
                        col.Visible = false;
                        break;
                    case "lnk_ind2":
                        col.Visible = false;
                        break;
                    case "crpfstrip":
                        col.Visible = false;
                        break;
                    case "crptstrip":
                        col.Visible = false;
                        break;
                    case "crpftml":
                        col.Visible = false;
                        break;
                    case "crpttml":
                        col.Visible = false;
                        break;
                    case "jsb":
                    case "j_sym1":
                    case "j_sym2":
                    case "j_sym3":
                    case "j_sym4":
                    case "j_sym5":
                    case "j_sym6":
                    case "j_sym7":
                        col.AppearanceCell.Options.UseTextOptions = true;
                        // Symbol columns use the same font face as the error list and detail box.
                        col.AppearanceCell.Font = new System.Drawing.Font("돋움체", 9F);
                        break;
                }
            }
        }

        /// <summary>
        /// Only stores the text; the search itself runs on Return, so typing does not move the grid
        /// on each key.
        /// </summary>
        void Edit_EditValueChanged(object sender, EventArgs e)
        {
            var dxTextEdit = sender as DevExpress.XtraEditors.TextEdit;
            m_searchName = dxTextEdit.Text;
        }

        void Edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchCircuit(m_searchName);
            }
        }

        string m_searchName = "";
        /// <summary>
        /// Renders the grid into a new printing system and opens a preview; CreateDocument must run
        /// before the preview or it has nothing to show. Page width follows the view's print
        /// options, which turn off auto width.
        /// </summary>
        private void m_btiPrintOrExportFiles_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintableComponentLink link = new PrintableComponentLink(new PrintingSystem());
            link.Component = m_gridControl;

            link.CreateDocument();

            DevExpress.XtraPrinting.PrintTool tool = new DevExpress.XtraPrinting.PrintTool(
                link.PrintingSystemBase);
            tool.ShowPreviewDialog();
        }

        /// <summary>
        /// Loops j over the list and adds j under cir_no only if that name is not yet a key; for
        /// example records named "A1", "B2", "A1" give A1 to 0 and B2 to 1.
        /// </summary>
        Dictionary<string, int> GetCircuitToRecordIdxMap(List<WireSubRecordDX> wxs)
        {
            Dictionary<string, int> circuitToRecordIdMap = new Dictionary<string, int>();
            var count = wxs.Count;

            for (int j = 0; j < count; j++)
            {
                int recordIdx = j;
                if (!circuitToRecordIdMap.ContainsKey(wxs[j].cir_no))
                    circuitToRecordIdMap.Add(wxs[j].cir_no, recordIdx);
            }

            return circuitToRecordIdMap;
        }

        /// <summary>
        /// Empty or null input does nothing, so an empty search box leaves the focus where it is.
        /// </summary>
        private void SearchCircuit(string searchName)
        {
            var circuitName = searchName;
            if (string.IsNullOrEmpty(circuitName)) return; 

            int rowIndex = -1;
            // An exact match is tried first; only on a miss is the upper-cased name tried, so
            // typing "a12" finds a record stored as "A12", while a key stored in lower case can
            // only be found by typing it exactly.
            if (m_circuitToRecordIdxMap.ContainsKey(circuitName))
            {
                rowIndex = m_circuitToRecordIdxMap[circuitName];
            }
            
            if(rowIndex == -1)
            {
                var searchName2 = circuitName.ToUpper();
                if (m_circuitToRecordIdxMap.ContainsKey(searchName2))
                    rowIndex = m_circuitToRecordIdxMap[searchName2];
            }
            
            if (rowIndex >= 0)
            {
                // The map holds data-source indices, which differ from grid row handles once the
                // view is sorted or filtered, so the index is converted first.
                int rowHandle = m_gridView.GetRowHandle(rowIndex);
                m_gridView.MakeRowVisible(rowHandle, true);
                // The focus and selection changes are grouped into one update so the view redraws
                // once.
                m_gridView.BeginUpdate();
                m_gridView.FocusedRowHandle = rowHandle;
                m_gridView.SelectRow(rowHandle);
                m_gridView.EndUpdate();

                // Changed only on a hit; when nothing matches, the earlier selected record stays.
                m_selectedSub = m_wxs[rowIndex];
            }
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void m_lwError_DoubleClick(object sender, EventArgs e)
        {
            
        }

        private void m_lwError_KeyDown(object sender, KeyEventArgs e)
        {
          
        }

        /// <summary>
        /// Also fires when an item is deselected; UpdateUi ignores any state other than exactly one
        /// selected item.
        /// </summary>
        private void m_lwError_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateUi();
        }

        /// <summary>
        /// With exactly one error selected, focuses its circuit in the grid and, for two
        /// combinations of search-condition codes, fills the detail box from DetailErrorMessage.
        /// With no item or several items selected, nothing changes, including the detail text.
        /// </summary>
        void UpdateUi()
        {
            if (m_lwError.SelectedItems.Count == 1)
            {
                var select = m_lwError.SelectedItems;
                var item = select[0];
                var circuit = item.Text;

                // Must run before the message builders, because it sets m_selectedSub, which they
                // read; if the circuit is not in the grid, the record from the last match is used.
                SearchCircuit(circuit);

                var idx = item.Index;
                var partReturn = m_errors[idx].SecondItem;

                string errContinty = "";
                // Cleared first so text from the previous selection does not stay when the new
                // error yields no message.
                m_txtDetailError.Text = "";

                if (DetailErrorMessage.EnableDBG(partReturn))
                {
                    // The pair of codes, the inner pair's second item and the outer pair's second
                    // item as ints, chooses the builder; any other combination leaves the box
                    // empty.
                    if ((int)partReturn.SearchCondition.FirstItem.SecondItem == 1012 &&
                        (int)partReturn.SearchCondition.SecondItem == 1014)
                    {
                        errContinty = DetailErrorMessage.GetCavitySealMsg(partReturn, m_selectedSub);
                    }
                    else if((int)partReturn.SearchCondition.FirstItem.SecondItem == 1012 &&
                         (int)partReturn.SearchCondition.SecondItem == 1018)
                    {
                        // This builder also gets all records in addition to the selected one.
                        errContinty = DetailErrorMessage.GetTerminalMsg(partReturn, m_selectedSub, m_wxs);
                    }

                    if (!string.IsNullOrEmpty(errContinty))
                    {
                        m_txtDetailError.Text = errContinty;
                    }
                }
            }
        }

        private void m_btiExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Suggests a name built from the part number, for example "ABC" gives "ABC-SUB.xlsx";
            // the user may change it in the dialog.
            string fn = m_partNumber + "-SUB.xlsx";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
            saveFileDialog.FileName = fn;
            // The export runs only if the user confirms the dialog, and it writes the grid view as
            // it is shown.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                if (m_gridView != null)
                    m_gridView.ExportToXlsx(saveFileDialog.FileName);

        }

        /// <summary>
        /// Builds a crimp diagram from all records with empty file and project names and the form's
        /// part number, then calls Create.
        /// </summary>
        private void m_btiCrimp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var fn = "";
            var projectName = "";
            var partNumber = m_partNumber;

            CrimpDiagram c = new CrimpDiagram(m_wxs,
                fn, projectName, partNumber);
            c.Create();
        }
    }
}
