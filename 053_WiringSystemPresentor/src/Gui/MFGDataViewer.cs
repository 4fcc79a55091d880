/*
 * Shows a read-only viewer of stored manufacturing data for one part number and revision, in five
 * grid tabs. The constructor shows a wait form, sets the window title and the shared
 * partNumber_Rev through confirmText, then has dataGridSet fill the grids. dataGridSet first drops
 * circuits from the design it receives: those with no group number and those whose option
 * expression fails the matching part list. It then loads five data pools from BomManagerDB, keyed
 * by partNumber_Rev and the revision id, and binds each to a grid as a DataTable. The M/H tab also
 * gets per-group rows derived from the design. The menu handlers export or print whichever grid's
 * tab is selected.
 */
namespace WiringSystem.Presentor.Gui
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraSplashScreen;

    using MongoDB.Bson;
    using MongoDB.Driver;
    using MongoDB.Driver.Builders;

    using WiringSystem.Model.Connectivity;
    using WiringSystem.Presentor.Bom;
    using WiringSystem.Presentor.Helper;
    using WiringSystem.Presentor.Management;

    #endregion

    public partial class MFGDataViewer : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Picks the matching part list in dataGridSet and becomes part of the window title.
        /// </summary>
        private readonly string partNumber;
        private readonly string revisionId;
        /// <summary>
        /// Static, so it holds the value from the latest confirmText call on any instance. The
        /// database queries and the export file names read it.
        /// </summary>
        private static string partNumber_Rev;
        /// <summary>
        /// The order matters. InitializeComponent must create the grids, and confirmText must set
        /// partNumber_Rev, before dataGridSet queries with it and binds the grids.
        /// </summary>
        public MFGDataViewer(string partNumber, string revisionId, IHarnessDesign design)
        {
            // Closes any wait form that is already showing, because SplashScreenManager.Default
            // tracks only one at a time.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("MFG Data ");
            SplashScreenManager.Default.SetWaitFormDescription("Data Loading...");
            this.InitializeComponent();
            this.partNumber = partNumber;
            this.revisionId = revisionId;
            this.confirmText();
            // dataGridSet removes circuits from the design it is given, and it is given the object
            // FindHelper.DesignCopy returns rather than the caller's design argument.
            HarnessDesign DesignCopyForLength = WiringSystem.Presentor.Helper.FindHelper.DesignCopy(design);
            this.dataGridSet(DesignCopyForLength);
            // Also reached after dataGridSet returns early on a missing part list or a failed pool
            // query, so the wait form closes in those cases too.
            SplashScreenManager.CloseForm();
        }
        /// <summary>
        /// Sums the topology length of each circuit group. It builds a set of the group's circuits'
        /// nodes, keyed by node id. It then asks FindHelper for the segments those nodes span and
        /// adds the first property's VirtualLength component of each segment. For example, group
        /// "3" whose segments measure 120.5 and 80 maps to 200.5.
        /// </summary>
        private Dictionary<string, double> GetAllGroupLengthByHarnessDesign(IHarnessDesign design)
        {
            var result = new Dictionary<string, double>();
            // With no design the dictionary is empty, so the M/H tab gets no group rows.
            if (design == null) return result;
            var groups = design.Document.Connectivities.GetItems<CircuitReference>();
            // Holds the distinct non-empty group numbers in first-seen order.
            var GroupinfoList = new List<string>();
            foreach (CircuitReference circuit in groups)
            {
                if (string.IsNullOrEmpty(circuit.GroupNo)) continue;
                if (!GroupinfoList.Contains(circuit.GroupNo)) GroupinfoList.Add(circuit.GroupNo);

            }
            foreach (string GN in GroupinfoList)
            {
                // Keyed by node id, so two circuits ending on the same node add that node once.
                var NodeDic = new Dictionary<string, Model.Topology.Node>();
                foreach (var crg in groups)
                {
                    if (string.IsNullOrEmpty(crg.GroupNo)) continue;
                    if (crg.GroupNo != GN) continue;
                    var node = WiringSystem.Presentor.Helper.FindHelper.GetNodeModelByCircuitModel(design, crg);
                    if (!NodeDic.ContainsKey(node.Id)) NodeDic.Add(node.Id, node);
                }
                double totalLength = 0;
                var segmentMap = WiringSystem.Presentor.Helper.FindHelper.GetSegmentModelMapByNodeModelMap_TEST(design, NodeDic);
                foreach (Model.Topology.Segment s in segmentMap.Values)
                {

                    // A segment whose property or length cannot be read adds nothing instead of
                    // stopping the sum.
                    try { totalLength += s.Properties[0].VirtualLength.Value.Component; }
                    catch { }
                }
                // Each group number occurs once in GroupinfoList, so Add never sees a duplicate
                // key.
                result.Add(GN, totalLength);
            }

            return result;
        }

        /// <summary>
        /// Maps each non-empty group number to its distinct circuit names, in first-seen order. For
        /// example, circuits (G1, C1), (G1, C1) and (G1, C2) give G1 → [C1, C2], a count of 2. It
        /// reads the same circuits as the length method, so both dictionaries have the same keys,
        /// and the lookup in dataGridSet relies on this.
        /// </summary>
        private Dictionary<string, List<string>> GetAllGroupLengthCirCountByHarnessDesign(IHarnessDesign design)
        {
            var result = new Dictionary<string, List<string>>();
            if (design == null) return result;
            var groups = design.Document.Connectivities.GetItems<CircuitReference>();
            foreach (CircuitReference circuit in groups)
            {
                if (string.IsNullOrEmpty(circuit.GroupNo)) continue;
                if (!result.ContainsKey(circuit.GroupNo))
                {
                    result.Add(circuit.GroupNo, new List<string> { circuit.CircuitName });
                    continue;
                }
                else
                {
                    if (!result[circuit.GroupNo].Contains(circuit.CircuitName)) result[circuit.GroupNo].Add(circuit.CircuitName);
                    continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the window title and partNumber_Rev from the revision text, joined with "/". rev
        /// is the last segment. The title drops the last three characters of the text, then appends
        /// "/", the part number, "-" and rev. For example, "AB/CD/01" with part "123" gives rev
        /// "01", title "AB/CD/123-01" and partNumber_Rev "123-01". Text shorter than three
        /// characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private void confirmText()
        {
            string rev_text = HarnessProjectHelper.GetRevisionInfoByRevID(this.revisionId, "/");
            string rev = rev_text.Split('/').Last();
            int text_length = rev_text.Length;
            this.Text = rev_text.Substring(0, text_length - 3) + "/" + this.partNumber + "-" + rev;
            partNumber_Rev = this.partNumber + "-" + rev;

        }
        /// <summary>
        /// Prunes the design, then fills the tabs in order: usage, sub list, CST, M/H and circuit
        /// BOM. If a pool query throws, a message box appears and the method returns, so that tab
        /// and all later tabs stay unbound. A pool document that is not found gives an empty grid
        /// instead.
        /// </summary>
        private void dataGridSet(IHarnessDesign design)
        {
            if (design != null)
            {
                // The first part list whose PartNumber equals this form's part number wins.
                var plList = FindHelper.GetDbPartListByIHarnessDesignId(design.Id);
                PartList plConfig = null;
                foreach (PartList pl in plList)
                {
                    if (pl.PartNumber != this.partNumber) continue;
                    plConfig = pl;
                    break;
                }
                // Without a matching part list, the method returns before any grid is bound, with
                // no message.
                if (plConfig == null) return;
                var circuits = design.Document.Connectivities.GetItems<CircuitReference>();
                var deleteCircuits = new List<string>();
                foreach (CircuitReference circuit in circuits)
                {
                    // A circuit with no group number is always removed. A circuit with an empty
                    // option expression is kept. Any other circuit stays only if the part list's
                    // Pass accepts its expression.
                    if (string.IsNullOrEmpty(circuit.GroupNo)) { deleteCircuits.Add(circuit.Id); continue; }
                    string expression = circuit.OptionExpression.Content;
                    if (string.IsNullOrEmpty(expression)) continue;
                    var passed = plConfig.Pass(expression, true);
                    if (!passed)
                    {
                        deleteCircuits.Add(circuit.Id);
                    }
                }
                // The ids are collected first and removed after the loop, so the collection being
                // enumerated is not changed mid-iteration. The removals shrink the group lengths
                // and circuit counts computed later for the M/H tab.
                foreach (string deleteId in deleteCircuits) design.Document.Connectivities.RemoveItem<CircuitReference>(deleteId);
            }
            // One variable is reused. Each tab gets a fresh DataTable, so the tables bound to the
            // grids stay separate.
            DataTable DataTable = new DataTable();
            List<BOMData> UsedList = null;
            List<WireSubRecordDX> SUBData = null;
            List<CSTData> CSTData0 = null;
            List<CSTData> CSTData1 = null;
            List<MHData> MHData = null;
            List<CircuitBom> CirData = null;
            try
            {

                // The MongoDB filter matches ManufacturingPartNumber to partNumber_Rev, then Find
                // takes the first result whose RevisionId equals this form's revision. If nothing
                // matches, the tab shows an empty list.
                MFGBomDataPool bomdata = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", partNumber_Rev), null).Find(m => m.RevisionId == this.revisionId);
                UsedList = (bomdata == null) ? new List<BOMData>() : bomdata.UsageList;

            }
            catch { XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다."); return; }
            // Clearing the columns lets the grid view create its columns again from the new table
            // when DataSource is set.
            this.BOMgridView.Columns.Clear();
            DataTable = new DataTable();
            // Column names must match the case labels in gridviewColumnset. On this tab "Part_no",
            // "ItCode", "Dia", "Weight" and "g_Weight" are hidden, and "Dim" and "Qty" are
            // right-aligned.
            DataTable.Columns.Add("Part_no");
            DataTable.Columns.Add("InternalNumber");
            DataTable.Columns.Add("Dim", typeof(double));
            DataTable.Columns.Add("Qty", typeof(double));
            DataTable.Columns.Add("Unit");
            DataTable.Columns.Add("Work");
            DataTable.Columns.Add("Description");
            DataTable.Columns.Add("Manufacturer");
            DataTable.Columns.Add("ManufacturerNumber");
            DataTable.Columns.Add("OEMNumber");
            DataTable.Columns.Add("Dia", typeof(double));
            DataTable.Columns.Add("Type");
            DataTable.Columns.Add("ItCode", typeof(int));
            DataTable.Columns.Add("Weight", typeof(double));
            DataTable.Columns.Add("g_Weight", typeof(double));
            DataTable.Columns.Add("MaterialType");
            if (UsedList != null)
                foreach (BOMData BD in UsedList)
                {
                    DataRow r = DataTable.NewRow();
                    r["Part_no"] = partNumber_Rev;
                    r["InternalNumber"] = BD.InternalNumber;
                    r["Dim"] = BD.Dim;
                    r["Qty"] = BD.Qty;
                    r["Unit"] = BD.Unit;
                    r["Work"] = BD.Work;
                    r["Description"] = BD.Description;
                    r["Manufacturer"] = BD.Manufacturer;
                    r["ManufacturerNumber"] = BD.ManufacturerNumber;
                    r["OEMNumber"] = BD.OEMNumber;
                    r["Dia"] = BD.Dia;
                    r["Type"] = BD.Type;
                    r["ItCode"] = BD.ItCode;
                    r["Weight"] = BD.Weight;
                    r["g_Weight"] = BD.g_Weight;
                    r["MaterialType"] = BD.MaterialType;
                    DataTable.Rows.Add(r);
                }
            this.BOMgridControl.DataSource = DataTable;
            // Runs after binding because the columns exist only once DataSource is set.
            // BestFitColumns then sizes them, since column auto-width is off in the designer.
            gridviewColumnset(this.BOMgridView);
            this.BOMgridView.BestFitColumns();

            try
            {
                // Same lookup as the usage pool, against the sub-list collection.
                MFGSubDataPool subdata = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", partNumber_Rev), null).Find(m => m.RevisionId == this.revisionId);
                SUBData = (subdata == null) ? new List<WireSubRecordDX>() : subdata.SubList;
            }
            catch { XtraMessageBox.Show("SUBList Data가 생성되지 않은 품번입니다."); return; }
            this.SUBgridView.Columns.Clear();
            DataTable = new DataTable();
            DataTable.Columns.Add("Part_no");
            DataTable.Columns.Add("subno");
            DataTable.Columns.Add("cir_no");
            DataTable.Columns.Add("w_name");
            DataTable.Columns.Add("sq");
            DataTable.Columns.Add("color");
            DataTable.Columns.Add("dim", typeof(int));
            DataTable.Columns.Add("tw_length", typeof(double));
            DataTable.Columns.Add("fstrip");
            DataTable.Columns.Add("tstrip");
            DataTable.Columns.Add("fpc");
            DataTable.Columns.Add("fsd");
            DataTable.Columns.Add("ftml");
            DataTable.Columns.Add("jsb");
            DataTable.Columns.Add("tsd");
            DataTable.Columns.Add("ttml");
            DataTable.Columns.Add("tpc");
            DataTable.Columns.Add("ftml2");
            DataTable.Columns.Add("ftml3");
            DataTable.Columns.Add("ttml2");
            DataTable.Columns.Add("ttml3");
            DataTable.Columns.Add("fpc1");
            DataTable.Columns.Add("fpc2");
            DataTable.Columns.Add("fpc3");
            DataTable.Columns.Add("fpc4");
            DataTable.Columns.Add("fpc5");
            DataTable.Columns.Add("tpc1");
            DataTable.Columns.Add("tpc2");
            DataTable.Columns.Add("tpc3");
            DataTable.Columns.Add("tpc4");
            DataTable.Columns.Add("tpc5");
            DataTable.Columns.Add("a_dim", typeof(int));
            DataTable.Columns.Add("dim_p", typeof(int));
            DataTable.Columns.Add("fw_in", typeof(int));
            DataTable.Columns.Add("tw_in", typeof(int));
            DataTable.Columns.Add("f_adj", typeof(int));
            DataTable.Columns.Add("t_adj", typeof(int));
            DataTable.Columns.Add("f_cno");
            DataTable.Columns.Add("f_hno");
            DataTable.Columns.Add("l_c_id");
            DataTable.Columns.Add("l_c_loc");
            DataTable.Columns.Add("t_cno");
            DataTable.Columns.Add("t_hno");
            DataTable.Columns.Add("r_c_id");
            DataTable.Columns.Add("r_c_loc");
            DataTable.Columns.Add("ad");
            DataTable.Columns.Add("acir_no");
            DataTable.Columns.Add("bd");
            DataTable.Columns.Add("bcir_no");
            DataTable.Columns.Add("j_sym1");
            DataTable.Columns.Add("j_sym2");
            DataTable.Columns.Add("j_sym3");
            DataTable.Columns.Add("j_sym4");
            DataTable.Columns.Add("j_sym5");
            DataTable.Columns.Add("j_sym6");
            DataTable.Columns.Add("j_sym7");
            DataTable.Columns.Add("mdim1", typeof(int));
            DataTable.Columns.Add("mdim2", typeof(int));
            DataTable.Columns.Add("mdim3", typeof(int));
            DataTable.Columns.Add("mdim4", typeof(int));
            DataTable.Columns.Add("w_code");
            DataTable.Columns.Add("tw");
            DataTable.Columns.Add("cir_no1");
            DataTable.Columns.Add("cir_no2");
            DataTable.Columns.Add("cir_no3");
            DataTable.Columns.Add("cir_no4");
            DataTable.Columns.Add("cir_no5");
            DataTable.Columns.Add("sl", typeof(int));
            DataTable.Columns.Add("sr", typeof(int));
            DataTable.Columns.Add("m1", typeof(int));
            DataTable.Columns.Add("m2", typeof(int));
            DataTable.Columns.Add("m3", typeof(int));
            DataTable.Columns.Add("m4", typeof(int));
            DataTable.Columns.Add("tl", typeof(int));
            DataTable.Columns.Add("tr", typeof(int));
            DataTable.Columns.Add("cutstl", typeof(int));
            DataTable.Columns.Add("cutstr", typeof(int));
            DataTable.Columns.Add("m_str", typeof(int));
            DataTable.Columns.Add("opt_code");
            DataTable.Columns.Add("grpno");
            DataTable.Columns.Add("l_c_grp");
            DataTable.Columns.Add("r_c_grp");
            DataTable.Columns.Add("tw_wind_d", typeof(double));
            DataTable.Columns.Add("tw_wind_t", typeof(double));
            DataTable.Columns.Add("tw_core", typeof(int));
            DataTable.Columns.Add("tw_non_l", typeof(int));
            DataTable.Columns.Add("tw_non_r", typeof(int));
            DataTable.Columns.Add("tw_bfr", typeof(int));
            DataTable.Columns.Add("tw_aft", typeof(int));
            DataTable.Columns.Add("uniqueId");
            if (SUBData != null)
                foreach (WireSubRecordDX W in SUBData)
                {
                    DataRow r = DataTable.NewRow();
                    r["Part_no"] = partNumber_Rev;
                    r["subno"] = W.subno;
                    r["cir_no"] = W.cir_no;
                    r["w_name"] = W.w_name;
                    // sq, fstrip and tstrip are stored as formatted text, so their columns are
                    // string columns. For example, sq 0.5 shows as "0.50" and fstrip 5 shows as
                    // "5.0".
                    r["sq"] = W.sq.ToString("0.00");
                    r["color"] = W.color;
                    r["dim"] = W.dim;
                    r["tw_length"] = W.tw_length;
                    r["fstrip"] = W.fstrip.ToString("0.0");
                    r["tstrip"] = W.tstrip.ToString("0.0");
                    r["fpc"] = W.fpc;
                    r["fsd"] = W.fsd;
                    r["ftml"] = W.ftml;
                    r["jsb"] = W.jsb;
                    r["tsd"] = W.tsd;
                    r["ttml"] = W.ttml;
                    r["tpc"] = W.tpc;
                    r["ftml2"] = W.ftml2;
                    r["ftml3"] = W.ftml3;
                    r["ttml2"] = W.ttml2;
                    r["ttml3"] = W.ttml3;
                    r["fpc1"] = W.fpc1;
                    r["fpc2"] = W.fpc2;
                    r["fpc3"] = W.fpc3;
                    r["fpc4"] = W.fpc4;
                    r["fpc5"] = W.fpc5;
                    r["tpc1"] = W.tpc1;
                    r["tpc2"] = W.tpc2;
                    r["tpc3"] = W.tpc3;
                    r["tpc4"] = W.tpc4;
                    r["tpc5"] = W.tpc5;
                    r["a_dim"] = W.a_dim;
                    r["dim_p"] = W.dim_p;
                    r["fw_in"] = W.fw_in;
                    r["tw_in"] = W.tw_in;
                    r["f_adj"] = W.f_adj;
                    r["t_adj"] = W.t_adj;
                    r["f_cno"] = W.f_cno;
                    r["f_hno"] = W.f_hno;
                    r["l_c_id"] = W.l_c_id;
                    r["l_c_loc"] = W.l_c_loc;
                    r["t_cno"] = W.t_cno;
                    r["t_hno"] = W.t_hno;
                    r["r_c_id"] = W.r_c_id;
                    r["r_c_loc"] = W.r_c_loc;
                    r["ad"] = W.ad;
                    r["acir_no"] = W.acir_no;
                    r["bd"] = W.bd;
                    r["bcir_no"] = W.bcir_no;
                    r["j_sym1"] = W.j_sym1;
                    r["j_sym2"] = W.j_sym2;
                    r["j_sym3"] = W.j_sym3;
                    r["j_sym4"] = W.j_sym4;
                    r["j_sym5"] = W.j_sym5;
                    r["j_sym6"] = W.j_sym6;
                    r["j_sym7"] = W.j_sym7;
                    r["mdim1"] = W.mdim1;
                    r["mdim2"] = W.mdim2;
                    r["mdim3"] = W.mdim3;
                    r["mdim4"] = W.mdim4;
                    r["w_code"] = W.w_code;
                    r["tw"] = W.tw;
                    r["cir_no1"] = W.cir_no1;
                    r["cir_no2"] = W.cir_no2;
                    r["cir_no3"] = W.cir_no3;
                    r["cir_no4"] = W.cir_no4;
                    r["cir_no5"] = W.cir_no5;
                    r["sl"] = W.sl;
                    r["sr"] = W.sr;
                    r["m1"] = W.m1;
                    r["m2"] = W.m2;
                    r["m3"] = W.m3;
                    r["m4"] = W.m4;
                    r["tl"] = W.tl;
                    r["tr"] = W.tr;
                    r["cutstl"] = W.cutstl;
                    r["cutstr"] = W.cutstr;
                    r["m_str"] = W.m_str;
                    r["opt_code"] = W.opt_code;
                    r["grpno"] = W.grpno;
                    r["l_c_grp"] = W.l_c_grp;
                    r["r_c_grp"] = W.r_c_grp;
                    r["tw_wind_d"] = W.tw_wind_d;
                    r["tw_wind_t"] = W.tw_wind_t;
                    r["tw_core"] = W.tw_core;
                    r["tw_non_l"] = W.tw_non_l;
                    r["tw_non_r"] = W.tw_non_r;
                    r["tw_bfr"] = W.tw_bfr;
                    r["tw_aft"] = W.tw_aft;
                    r["uniqueId"] = W.uniqueId;
                    DataTable.Rows.Add(r);
                }
            this.SUBgridControl.DataSource = DataTable;
            gridviewColumnset(this.SUBgridView);
            this.SUBgridView.BestFitColumns();
            try
            {
                MFGCstDataPool cstdata = HarnessAppSettings.BomManagerDB.FindQuery<MFGCstDataPool>(Query.EQ("ManufacturingPartNumber", partNumber_Rev), null).Find(m => m.RevisionId == this.revisionId);
                // The left half of the CST tab comes from this pool's CHSList, and the right half
                // from the second pool's CstList.
                CSTData0 = (cstdata == null) ? new List<CSTData>() : cstdata.CHSList;
            }
            catch { XtraMessageBox.Show("CST Data가 생성되지 않은 품번입니다."); return; }
            try
            {
                MFGCst2DataPool cst2data = HarnessAppSettings.BomManagerDB.FindQuery<MFGCst2DataPool>(Query.EQ("ManufacturingPartNumber", partNumber_Rev), null).Find(m => m.RevisionId == this.revisionId);
                CSTData1 = (cst2data == null) ? new List<CSTData>() : cst2data.CstList;
            }
            catch { XtraMessageBox.Show("CST Data가 생성되지 않은 품번입니다."); return; }
            this.CSTgridView.Columns.Clear();
            DataTable = new DataTable();
            DataTable.Columns.Add("part_no");
            DataTable.Columns.Add("desc");
            DataTable.Columns.Add("unit");
            DataTable.Columns.Add("qty", typeof(double));
            // Never assigned, so it stays a blank column between the two halves.
            DataTable.Columns.Add("_");
            DataTable.Columns.Add("part_no_");
            DataTable.Columns.Add("desc_");
            DataTable.Columns.Add("unit_");
            DataTable.Columns.Add("qty_", typeof(double));
            // Rows are paired by index, and the row count is CSTData0.Count. With 5 left and 3
            // right entries, rows 4 and 5 have empty right cells. With 3 left and 5 right entries,
            // right entries 4 and 5 are not shown.
            for (int i = 0; i < CSTData0.Count; i++)
            {
                DataRow r = DataTable.NewRow();
                r["part_no"] = CSTData0[i].part_no;
                r["desc"] = CSTData0[i].desc;
                r["unit"] = CSTData0[i].unit;
                r["qty"] = CSTData0[i].qty;
                if (i < CSTData1.Count)
                {
                    r["part_no_"] = CSTData1[i].part_no;
                    r["desc_"] = CSTData1[i].desc;
                    r["unit_"] = CSTData1[i].unit;
                    r["qty_"] = CSTData1[i].qty;
                }
                DataTable.Rows.Add(r);
            }
            this.CSTgridControl.DataSource = DataTable;
            gridviewColumnset(this.CSTgridView);
            this.CSTgridView.BestFitColumns();
            try
            {
                MFGMhDataPool mhdata = HarnessAppSettings.BomManagerDB.FindQuery<MFGMhDataPool>(Query.EQ("ManufacturingPartNumber", partNumber_Rev), null).Find(m => m.RevisionId == this.revisionId);
                MHData = (mhdata == null) ? new List<MHData>() : mhdata.MhDataList;
            }
            catch { XtraMessageBox.Show("M/H Data가 생성되지 않은 품번입니다."); return; }
            // Both dictionaries are built from the pruned design and have the same keys, so the
            // lookup by m_grp.Key below finds an entry.
            var groupLengths = GetAllGroupLengthByHarnessDesign(design);
            var lengthGroups = GetAllGroupLengthCirCountByHarnessDesign(design);
            var malist2 = new List<MHData>();
            foreach (KeyValuePair<string, double> m_grp in groupLengths)
            {
                MHData MD = new MHData();
                // Each group becomes one row. For example, group "07" spanning 350.2 with circuits
                // C1, C2 and C3 gives IDNO "GP07", Length 350.2, Qty 3 and Category "GR_DIM".
                MD.IDNO = "GP" + m_grp.Key;
                MD.Length = m_grp.Value;
                MD.Qty = Convert.ToDouble(lengthGroups[m_grp.Key].Count());
                MD.Category = "GR_DIM";
                malist2.Add(MD);
            }
            // This is a text comparison, so "GP10" sorts before "GP2".
            malist2.Sort((p1, p2) => p1.IDNO.CompareTo(p2.IDNO));
            // The group rows come after the stored M/H rows.
            MHData.AddRange(malist2);
            this.MHgridView.Columns.Clear();
            DataTable = new DataTable();
            DataTable.Columns.Add("IDNO");
            DataTable.Columns.Add("Dia", typeof(double));
            DataTable.Columns.Add("Branch", typeof(int));
            DataTable.Columns.Add("Length", typeof(double));
            DataTable.Columns.Add("Material");
            DataTable.Columns.Add("Method");
            DataTable.Columns.Add("Qty", typeof(double));
            DataTable.Columns.Add("Location");
            DataTable.Columns.Add("Category");
            if (MHData != null)
                foreach (MHData M in MHData)
                {
                    DataRow r = DataTable.NewRow();
                    r["IDNO"] = M.IDNO;
                    r["Dia"] = M.Dia;
                    r["Branch"] = M.Branch;
                    r["Length"] = M.Length;
                    r["Material"] = M.Material;
                    r["Method"] = M.Method;
                    r["Qty"] = M.Qty;
                    r["Location"] = M.Location;
                    r["Category"] = M.Category;
                    DataTable.Rows.Add(r);
                }

            this.MHgridControl.DataSource = DataTable;
            gridviewColumnset(this.MHgridView);
            this.MHgridView.BestFitColumns();

            try
            {
                // Same lookup as the other pools, against the circuit BOM collection.
                MFGCirDataPool CirData2 = HarnessAppSettings.BomManagerDB.FindQuery<MFGCirDataPool>(Query.EQ("ManufacturingPartNumber", partNumber_Rev), null).Find(m => m.RevisionId == this.revisionId);
                CirData = (CirData2 == null) ? new List<CircuitBom>() : CirData2.CirBomList;
            }
            catch { XtraMessageBox.Show("CircuitBOM Data가 생성되지 않은 품번입니다."); return; }
            this.CIRgridView.Columns.Clear();
            DataTable = new DataTable();
            DataTable.Columns.Add("PartNumber");
            DataTable.Columns.Add("Circuit");
            DataTable.Columns.Add("Category");
            DataTable.Columns.Add("InternalNumber");
            DataTable.Columns.Add("QTY", typeof(double));
            DataTable.Columns.Add("Unit");
            if (CirData != null)
                foreach (CircuitBom C in CirData)
                {
                    DataRow r = DataTable.NewRow();
                    r["PartNumber"] = C.PartNumber;
                    r["Circuit"] = C.Circuit;
                    r["Category"] = C.Category;
                    r["InternalNumber"] = C.InternalNumber;
                    double qtyValue;
                    // QTY is text. It is parsed first in the current culture, then in the
                    // invariant culture with thousands separators allowed, so "1,250" becomes 1250
                    // if the first parse fails. A null or unparseable value leaves the cell empty.
                    if (C.QTY != null && (double.TryParse(C.QTY.Trim(), System.Globalization.NumberStyles.Float, null, out qtyValue) ||
                        double.TryParse(C.QTY.Trim(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out qtyValue))) r["QTY"] = qtyValue;
                    r["Unit"] = C.Unit;
                    DataTable.Rows.Add(r);
                }
            this.CIRgridControl.DataSource = DataTable;
            gridviewColumnset(this.CIRgridView);
            this.CIRgridView.BestFitColumns();
        }
        /// <summary>
        /// Applied to each grid after binding. It makes every column read-only with a centred,
        /// untrimmed header, then acts on the field name. Listed identity columns are pinned left,
        /// numeric ones are right-aligned, some are hidden, and the joint-symbol columns get a
        /// fixed 9-point font.
        /// </summary>
        private static void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            foreach (var col in gridView.Columns)
            {
                GridColumn col1 = col as GridColumn;
                col1.AppearanceHeader.Options.UseTextOptions = true;
                col1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col1.AppearanceHeader.Options.UseFont = true;
                col1.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                col1.OptionsColumn.ReadOnly = true;
                col1.OptionsColumn.AllowEdit = false;
                switch (col1.FieldName)
                {

                    case "PartNumber":
                    case "subno":
                    case "cir_no":
                    case "w_name":
                    // PartNumber on the circuit tab, and subno, cir_no, w_name and color on the
                    // sub-list tab, stay pinned while the grid scrolls horizontally.
                    case "color": col1.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left; break;
                    // sq holds formatted number text, so it is right-aligned as well as pinned.
                    case "sq": col1.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        col1.AppearanceCell.Options.UseTextOptions = true;
                        col1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case "Dim":
                    case "Qty":
                    case "QTY":
                    case "It Code":
                    case "length":
                    case "fstrip":
                    case "tstrip":
                    case "m1":
                    case "m2":
                    case "m3":
                    case "m4":
                    case "mdim1":
                    case "mdim2":
                    case "mdim3":
                    case "mdim4":
                        col1.AppearanceCell.Options.UseTextOptions = true;
                        col1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case "hcbl":
                    case "hangger":
                    case "Result":
                    case "ItCode":
                    case "fjdim":
                    case "tjdim":
                    case "fjcd":
                    case "tjcd":
                    case "ftcnt":
                    case "ttcnt":
                    case "rf1":
                    case "lnk_ind":
                    case "lnk_ind2":
                    case "Part_no":
                        // Part_no holds partNumber_Rev in every row of the usage and sub-list
                        // tables, so hiding it loses nothing per row.
                        col1.Visible = false; break;
                    case "jsb":
                    case "j_sym1":
                    case "j_sym2":
                    case "j_sym3":
                    case "j_sym4":
                    case "j_sym5":
                    case "j_sym6":
                    case "j_sym7":
                        col1.AppearanceCell.Options.UseTextOptions = true;
                        col1.AppearanceCell.Font = new System.Drawing.Font("돋움체", 9.0F, System.Drawing.FontStyle.Regular);
                        break;
                    case "Dia":
                        // Dia is hidden only on the usage grid, and the check relies on the Name
                        // set in the designer. The M/H grid keeps it visible.
                        if (gridView.Name == "BOMgridView")
                        {
                            col1.Visible = false; break;
                        }
                        else break;
                    case "Weight":
                    case "g_Weight":
                        col1.Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the selected tab's grid and offers partNumber_Rev plus a tab suffix as the file
        /// name, for example "123-01-SUB". It writes the view to .xlsx only if the dialog returns
        /// OK. An unbound grid, left so by an early return in dataGridSet, exports nothing.
        /// </summary>
        private void exportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevExpress.XtraGrid.GridControl gridControl = null;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = null;
            string fileName = "";
            if (this.xtraTabControl.SelectedTabPage == this.BOMTabPage)
            {
                gridControl = this.BOMgridControl;
                gridView = this.BOMgridView;
                fileName = partNumber_Rev + "-USG";
            }
            else if (this.xtraTabControl.SelectedTabPage == this.SUBTabPage)
            {
                gridControl = this.SUBgridControl;
                gridView = this.SUBgridView;
                fileName = partNumber_Rev + "-SUB";
            }
            else if (this.xtraTabControl.SelectedTabPage == this.CSTTabPage)
            {
                gridControl = this.CSTgridControl;
                gridView = this.CSTgridView;
                fileName = partNumber_Rev + "-CST";
            }
            else if (this.xtraTabControl.SelectedTabPage == this.MHTabPage)
            {
                gridControl = this.MHgridControl;
                gridView = this.MHgridView;
                fileName = partNumber_Rev + "-MH";
            }
            else if (this.xtraTabControl.SelectedTabPage == this.CIRTabPage)
            {
                gridControl = this.CIRgridControl;
                gridView = this.CIRgridView;
                fileName = partNumber_Rev + "-CIR";
            }
            if (gridControl == null) return;
            if (gridView == null) return;
            if (gridControl.DataSource == null) return;
            SaveFileDialog sfdialog = new SaveFileDialog();
            sfdialog.Filter = "Excel files (*.xlsx)|*.xlsx";
            sfdialog.FileName = fileName;

            if (sfdialog.ShowDialog() == DialogResult.OK)
                gridView.ExportToXlsx(sfdialog.FileName);
            // Reapplies the column settings to the sub-list grid after the dialog closes, whether
            // or not a file was written.
            if (this.xtraTabControl.SelectedTabPage == this.SUBTabPage)
                gridviewColumnset(this.SUBgridView);
        }

        /// <summary>
        /// Only two cases are handled: the usage tab prints on portrait A4, and every other tab
        /// prints its own grid on landscape A3.
        /// </summary>
        private void exportPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any tab not matched here falls through to the sub-list grid.
            var gridControl = this.xtraTabControl.SelectedTabPage == this.BOMTabPage ? this.BOMgridControl
                : this.xtraTabControl.SelectedTabPage == this.CSTTabPage ? this.CSTgridControl
                : this.xtraTabControl.SelectedTabPage == this.MHTabPage ? this.MHgridControl
                : this.xtraTabControl.SelectedTabPage == this.CIRTabPage ? this.CIRgridControl
                : this.SUBgridControl;
            var paperKind = this.xtraTabControl.SelectedTabPage == this.BOMTabPage ? System.Drawing.Printing.PaperKind.A4 : System.Drawing.Printing.PaperKind.A3;
            bool landscape = (this.xtraTabControl.SelectedTabPage != this.BOMTabPage);
            // An unbound grid prints nothing.
            if (gridControl.DataSource == null) return;

            // The header shows the window title, aligned to the bottom of the header area.
            PageHeaderArea header = new PageHeaderArea();
            header.Content.Add(this.Text);
            header.LineAlignment = BrickAlignment.Far;

            PageFooterArea footer = new PageFooterArea();
            // The printing system replaces these bracketed placeholders with the current page
            // number and the page count.
            footer.Content.Add("[Page # of Pages #]");
            footer.LineAlignment = BrickAlignment.Far;

            PageHeaderFooter pageHeaderFooter = new PageHeaderFooter(header, footer);

            PrintableComponentLink link = new PrintableComponentLink(new PrintingSystem())
            {
                Component = gridControl,
                PaperKind = paperKind,
                Landscape = landscape,
                Margins = new System.Drawing.Printing.Margins(10, 10, 40, 40),
                PageHeaderFooter = pageHeaderFooter
            };
            // The document must be built before PrintTool can preview it. The user prints from the
            // preview dialog.
            link.CreateDocument();
            PrintTool tool = new PrintTool(link.PrintingSystemBase);
            tool.ShowPreviewDialog();
        }
    }

}
