/*
 * Builds a two-tab cost report window for a harness design's option BOMs. The constructor copies
 * the design's figures into a local CAD view and groups wire and housing BOM items by option into
 * per-option lists, with one summary card per option. It then fills card costs from a DataTable
 * and plots cost and weight per option. The first tab shows the cards in a carousel and highlights
 * an option's segments and housings when a card is focused. The second tab splits option names
 * into elements and offers one toggle button per element; each toggle recomputes which options are
 * selected, sums their cards into one simulation card and redraws only their figures in a second
 * CAD view. Every handler reads the same option-keyed dictionaries, so each option in m_optionList
 * must have an entry in every map before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using ZenbeNex;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;
using DevExpress.XtraCharts;
namespace WiringSystem.Presentor.Gui.Cost_UI
{
    /// <summary>
    /// Form holding the report; all state is built once in the constructor, except optMap, eleMap
    /// and the second tab's card and drawing, which are rebuilt on each element toggle.
    /// </summary>
    public class ModularReport : XtraForm
    {
        /// <summary>
        /// Raw wire BOM passed in; read by GetOptionList and GetOptionMap only.
        /// </summary>
        List<WireOptionBomItem> m_wireBom;
        List<HsgOptionBomItem> m_hsgBom;
        /// <summary>
        /// Wraps cadControl1 rather than the caller's design, so highlighting and figure lookups
        /// work on the local copies.
        /// </summary>
        IHarnessDesign m_design;
        DataTable m_dt;
        /// <summary>
        /// Distinct option names in display order: "STD" first when present, then the rest sorted
        /// by length and then by string comparison.
        /// </summary>
        List<string> m_optionList = new List<string>();
        /// <summary>
        /// Distinct elements taken from option names by splitting on ( ) ^ - * +, in first-seen
        /// order; one toggle button exists per element.
        /// </summary>
        List<string> optEleList = new List<string>();
        /// <summary>
        /// Option name to selected flag for the simulation tab; starts all false and is rebuilt on
        /// every toggle.
        /// </summary>
        Dictionary<string, bool> optMap = new Dictionary<string, bool>();
        /// <summary>
        /// Element name to checked state, rebuilt from the buttons on every toggle and handed to
        /// PartList.
        /// </summary>
        Dictionary<string, bool> eleMap = new Dictionary<string, bool>();

        /// <summary>
        /// Per-option groupings; each key of m_optionList gets an entry in all three maps, even
        /// when no BOM item uses it.
        /// </summary>
        Dictionary<string, List<WireOptionBomItem>> m_wireMap = new Dictionary<string, List<WireOptionBomItem>>();
        Dictionary<string, List<HsgOptionBomItem>> m_hsgMap = new Dictionary<string, List<HsgOptionBomItem>>();
        Dictionary<string, CardItem> m_cardMap = new Dictionary<string, CardItem>();

        private System.ComponentModel.IContainer components = null;
        private GridControl gridControl1;
        private LayoutView layoutView1;
        private LayoutViewCard layoutViewCard1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private CadControl cadControl1;
        private TabPage tabPage2;
        private TableLayoutPanel tableLayoutPanel1;
        private SplitContainer splitContainer3;
        private GroupControl groupControl1;
        private GridControl gridControl3;
        private GridView gridView3;
        private GroupControl groupControl4;
        private ChartControl chartControl1;
        private PanelControl panelControl1;
        private SplitContainer splitContainer4;
        private GridControl gridControl2;
        private LayoutView layoutView2;
        private LayoutViewCard layoutViewCard2;
        private CadControl cadControl2;
        private GroupControl groupControl2;

        /// <summary>
        /// The calls below must run in this order: the option list feeds the maps, the cards must
        /// exist before costs are read, and both the chart and the second tab read the filled cards
        /// and option list.
        /// </summary>
        public ModularReport(List<WireOptionBomItem> wireBom, List<HsgOptionBomItem> hsgBom, IHarnessDesign design, DataTable dt)
        {
            InitializeComponent();

            m_wireBom = wireBom;
            m_hsgBom = hsgBom;
            m_dt = dt;

            // Each figure is copied and recolored white, and the copy keeps the source UniqueName
            // so BOM segment and figure ids still match the copies.
            var figures = design.Presentor.FigureContainer.AllFigures;
            foreach (var item in figures)
            {
                var copy = item.Copy();
                FindHelper.FigureColorChange(copy, Color.White, false);
                copy.UniqueName = item.UniqueName;
                this.cadControl1.FigureContainer.AddFigure(copy);
            }
            this.cadControl1.RenderAll(true);
            this.cadControl1.ZoomDocumentArea();
            // Presentor is set to cadControl1, so ApplyOpt later reads figures from these copies
            // and not from the caller's design.
            m_design = new HarnessDesign(cadControl1, design.Id);
            m_design.Presentor = cadControl1;
            GetOptionList();
            GetOptionMap();
            SetCost();
            // A snapshot list of the cards is bound, so cards added to m_cardMap later would not
            // appear.
            this.gridControl1.DataSource = m_cardMap.Values.ToList();
            layoutView1.FocusedRowChanged += new FocusedRowChangedEventHandler(layoutView1_FocusedRowChanged);
            layoutView1.CustomFieldValueStyle += new LayoutViewFieldValueStyleEventHandler(layoutView1_CustomFieldValueStyle);

            layoutView1.OptionsView.ViewMode = LayoutViewMode.Carousel;
            layoutView1.OptionsBehavior.Editable = false;
            SetChart();
            Set2Page();
        }
        /// <summary>
        /// Plots one cost point and one weight point per non-STD card. The counter advances before
        /// the STD skip, so labels follow the enumeration position: with cards STD, A, B the points
        /// are named OPT2 and OPT3.
        /// </summary>
        void SetChart()
        {
            Series series1 =
    new Series("원가", ViewType.Line);
            Series series2 =
    new Series("중량", ViewType.Line);
            int count = 0;
            foreach (var item in this.m_cardMap)
            {
                count ++;
                if(item.Key == "STD")
                {
                    continue;
                }
                series1.Points.Add(new SeriesPoint("OPT"+count.ToString(), item.Value.원가));
                series2.Points.Add(new SeriesPoint("OPT" + count.ToString(), item.Value.중량));
            }

            // Auto scale type lets the chart pick a scale for the "OPT" + count text arguments.
            series1.ArgumentScaleType = ScaleType.Auto;
            series2.ArgumentScaleType = ScaleType.Auto;
            chartControl1.Series.Add(series1);
            chartControl1.Series.Add(series2);

            ((LineSeriesView)series1.View).LineMarkerOptions.Kind = MarkerKind.Triangle;
            ((LineSeriesView)series1.View).LineStyle.DashStyle = DashStyle.Solid;
            ((LineSeriesView)series1.View).Color = Color.Red;
            ((LineSeriesView)series2.View).LineMarkerOptions.Kind = MarkerKind.Triangle;
            ((LineSeriesView)series2.View).LineStyle.DashStyle = DashStyle.Solid;
            ((LineSeriesView)series2.View).Color = Color.SkyBlue;
            ((XYDiagram)chartControl1.Diagram).Rotated = false;
        }
        /// <summary>
        /// Colors the 옵션, 원가 and 중량 fields light yellow and every other count field light blue; it
        /// is shared by both card views.
        /// </summary>
        void layoutView1_CustomFieldValueStyle(object sender, LayoutViewFieldValueStyleEventArgs e)
        {
            var view = sender as LayoutView;
            if (e.Column.FieldName != "옵션"
                && e.Column.FieldName != "원가"
&& e.Column.FieldName != "중량")
            e.Appearance.BackColor = Color.LightBlue;
            else
            {
                e.Appearance.BackColor = Color.LightYellow;
            }
        }
        /// <summary>
        /// Highlights the focused option's wire segments and housing figures in cadControl1 by
        /// installing a FindCostItemsTool as its controller. Cards without an entry in both maps
        /// return early; this includes the simulation card, since layoutView2 also uses this
        /// handler.
        /// </summary>
        void layoutView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var view = sender as LayoutView;
            var obj = view.GetFocusedRow();
            var card = obj as CardItem;
            if (card == null || !m_wireMap.ContainsKey(card.옵션) || !m_hsgMap.ContainsKey(card.옵션))
                return;
            var idList = new List<string>();
            // Wire items add all of their segment ids, and housing items add their single
            // FigureID; duplicates are not removed here.
            foreach (var wireItem in m_wireMap[card.옵션])
            {
                idList.AddRange(wireItem.segmentIdList);
            }
            foreach (var hsgItem in m_hsgMap[card.옵션])
            {
                idList.Add(hsgItem.FigureID);
            }

            var selectPen = new Pen(Color.Yellow);
            selectPen.Width = 5.0f;
            var tool = new FindCostItemsTool(m_design, "", idList, 1.3, true, selectPen, new SolidBrush(Color.Yellow), false);
            this.cadControl1.Controller = tool;
        }
        /// <summary>
        /// Collects the distinct non-STD options from both BOMs, sorts them, then writes them into
        /// m_optionList after "STD".
        /// </summary>
        void GetOptionList()
        {
            var pList = new List<string>();
            foreach (var item in m_wireBom)
            {
                if (item.Option == "STD") continue;
                if (!pList.Contains(item.Option))
                {
                    pList.Add(item.Option);
                }
            }
            foreach (var item in m_hsgBom)
            {
                if (item.Option == "STD") continue;
                if (!pList.Contains(item.Option))
                {
                    pList.Add(item.Option);
                }
            }

            // Shorter names come first and equal lengths fall back to CompareTo, so "B", "A10",
            // "A2" sort to "B", "A2", "A10".
            pList.Sort((p1, p2) =>
            {
                int p1Length = p1.Length;
                int p2Length = p2.Length;
                if (p1Length == p2Length)
                    return p1.CompareTo(p2);
                else
                    return p1.Length.CompareTo(p2.Length);
            });


            // "STD" goes first in the list when either BOM has it. The final loop
            // below then appends any housing option not yet present, so the list holds every
            // option from both BOMs.
            if (m_hsgBom.Any(h => h.Option == "STD") || m_wireBom.Any(w => w.Option == "STD"))
                m_optionList.Add("STD");
            foreach (var item in pList)
            {
                if (!m_optionList.Contains(item)) m_optionList.Add(item);
            }
            foreach (var item in m_hsgBom)
            {
                if (!m_optionList.Contains(item.Option))
                {
                    m_optionList.Add(item.Option);
                }
            }
        }
        /// <summary>
        /// Creates empty entries for every option, then files each BOM item under its option and
        /// counts it on that option's card.
        /// </summary>
        void GetOptionMap()
        {
            foreach (var item in m_optionList)
            {
                // Dictionary.Add throws on a duplicate key; m_optionList is kept distinct, so each
                // option is added once.
                m_wireMap.Add(item, new List<WireOptionBomItem>());
                m_hsgMap.Add(item, new List<HsgOptionBomItem>());
                m_cardMap.Add(item, new CardItem(item));
            }
            foreach (var item in m_wireBom)
            {
                // Indexing by item.Option throws KeyNotFoundException for any option missing from
                // m_optionList. Wire options are only added there when they are not "STD", so a
                // wire item tagged "STD" relies on "STD" having been added first from either BOM.
                m_wireMap[item.Option].Add(item);
                // Wire items are counted by item, not by quantity: a CostCode containing "BAG"
                // (case-sensitive) counts toward WIRE_ABAG, and any other CostCode counts toward
                // WIRE.
                if (item.CostCode.Contains("BAG"))
                {
                    m_cardMap[item.Option].WIRE_ABAG += 1;
                }
                else
                {
                    m_cardMap[item.Option].WIRE += 1;
                }
            }
            foreach (var item in m_hsgBom)
            {
                // Housing items add their Qty to the card field whose name matches Category
                // exactly; an unmatched category is still listed in m_hsgMap but adds nothing to
                // the card.
                m_hsgMap[item.Option].Add(item);
                if (item.Category == "B_CABLE") m_cardMap[item.Option].B_CABLE += item.Qty;
                if (item.Category == "B_SEAL") m_cardMap[item.Option].B_SEAL += item.Qty;
                if (item.Category == "C_CLIP") m_cardMap[item.Option].C_CLIP += item.Qty;
                if (item.Category == "C_COVER") m_cardMap[item.Option].C_COVER += item.Qty;
                if (item.Category == "C_TUBE") m_cardMap[item.Option].C_TUBE += item.Qty;
                if (item.Category == "CS_PAD") m_cardMap[item.Option].CS_PAD += item.Qty;
                if (item.Category == "EARTH") m_cardMap[item.Option].EARTH += item.Qty;
                if (item.Category == "ETC") m_cardMap[item.Option].ETC += item.Qty;
                if (item.Category == "GROMT") m_cardMap[item.Option].GROMT += item.Qty;
                if (item.Category == "HMT") m_cardMap[item.Option].HMT += item.Qty;
                if (item.Category == "HRETR") m_cardMap[item.Option].HRETR += item.Qty;
                if (item.Category == "HSG") m_cardMap[item.Option].HSG += item.Qty;
                if (item.Category == "OIL_GROMT") m_cardMap[item.Option].OIL_GROMT += item.Qty;
                if (item.Category == "PROTR") m_cardMap[item.Option].PROTR += item.Qty;
                if (item.Category == "RTML") m_cardMap[item.Option].RTML += item.Qty;
                if (item.Category == "S_TML") m_cardMap[item.Option].S_TML += item.Qty;
                if (item.Category == "SLEEVE") m_cardMap[item.Option].SLEEVE += item.Qty;
                if (item.Category == "TML") m_cardMap[item.Option].TML += item.Qty;
                if (item.Category == "TP_A") m_cardMap[item.Option].TP_A += item.Qty;
                if (item.Category == "TP_BOTHSIDE") m_cardMap[item.Option].TP_BOTHSIDE += item.Qty;
                if (item.Category == "TP_GROMT") m_cardMap[item.Option].TP_GROMT += item.Qty;
                if (item.Category == "TP_PVCA") m_cardMap[item.Option].TP_PVCA += item.Qty;
                if (item.Category == "TP_PVCB") m_cardMap[item.Option].TP_PVCB += item.Qty;
                if (item.Category == "TP_SJ") m_cardMap[item.Option].TP_SJ += item.Qty;
                if (item.Category == "TP_T") m_cardMap[item.Option].TP_T += item.Qty;
                if (item.Category == "TP_식별") m_cardMap[item.Option].TP_식별 += item.Qty;
                if (item.Category == "TP_천T") m_cardMap[item.Option].TP_천T += item.Qty;
                if (item.Category == "V_SHEET") m_cardMap[item.Option].V_SHEET += item.Qty;
                if (item.Category == "W_SEAL") m_cardMap[item.Option].W_SEAL += item.Qty;
                if (item.Category == "WTML") m_cardMap[item.Option].WTML += item.Qty;
            }
        }
        /// <summary>
        /// Sets each card's 원가 from the DataTable column whose name, with "금액" removed, equals the
        /// card's option; for example a "STD금액" column feeds the "STD" card. Cards with no matching
        /// column keep their default cost.
        /// </summary>
        void SetCost()
        {
            if (m_dt == null) return;
            foreach (var item in this.m_cardMap)
            {
                foreach (DataColumn col in m_dt.Columns)
                {
                    if(col.ColumnName.Contains("금액"))
                    {
                        var key = col.ColumnName.Replace("금액", "");
                        if(key != item.Key)
                        {
                            continue;
                        }
                        item.Value.원가 = Convert.ToDouble(m_dt.Rows[22][col]);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the simulation tab: it derives the element list, starts every option unselected,
        /// adds one toggle per element and binds the option list with row coloring.
        /// </summary>
        void Set2Page()
        {
            this.optEleList = new List<string>();
            foreach (var item in m_optionList)
            {
                // For example "(A^B)+C" gives the elements A, B and C; "STD" contains no
                // delimiter, so it becomes its own element whenever it is an option.
                var strs = item.Split(new char[] { '(', ')', '^', '-', '*', '+' }, StringSplitOptions.RemoveEmptyEntries);
                var strList = strs.ToList();
                foreach (var str in strList)
                {
                    if (!optEleList.Contains(str))
                        optEleList.Add(str);
                }
            }

            this.optMap = new Dictionary<string, bool>();
            foreach (var item in this.m_optionList)
            {
                this.optMap.Add(item, false);
            }
            int count = 0;
            foreach (var item in optEleList)
            {
                CheckButton cb = new CheckButton();
                cb.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                cb.Text = item;
                cb.Size = new Size(35, 30);
                // Buttons sit in one row 40 pixels apart starting at x = 10, so the third button
                // lands at x = 90.
                cb.Location = new Point(10 + count * 40, 5);
                this.panelControl1.Controls.Add(cb);
                cb.CheckedChanged += new EventHandler(chkBt_CheckedChanged);
                count++;
            }
            // The grid is bound to the plain string list, so each row's display text is an option
            // name that can be looked up in optMap.
            this.gridControl3.DataSource = this.m_optionList;
            this.gridView3.OptionsBehavior.Editable = false;
            this.gridView3.RowStyle += new RowStyleEventHandler(gridView3_RowStyle);
        }

        /// <summary>
        /// Paints a row light blue when its option is selected in optMap and white otherwise;
        /// negative handles are skipped because they are not data rows.
        /// </summary>
        void gridView3_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.RowHandle < 0)
                return;
            foreach (GridColumn col in view.Columns)
            {
                string val = view.GetRowCellDisplayText(e.RowHandle, col);
                if (this.optMap.ContainsKey(val))
                {
                    if (this.optMap[val])
                        e.Appearance.BackColor = Color.LightBlue;
                    else
                        e.Appearance.BackColor = Color.White;
                }
            }
        }
        /// <summary>
        /// Recolors the toggled button, rebuilds eleMap from the checked state of every button in
        /// the panel, recomputes optMap and then refreshes the simulation through ApplyOpt.
        /// </summary>
        void chkBt_CheckedChanged(object sender, EventArgs e)
        {
            var bt = sender as CheckButton;

            if (bt.Checked)
            {
                bt.Appearance.BackColor = Color.LightGreen;
                bt.Appearance.BackColor2 = Color.DarkGreen;
            }
            else
            {
                bt.Appearance.BackColor = Color.LightBlue;
                bt.Appearance.BackColor2 = Color.DarkBlue;
            }
            this.eleMap = new Dictionary<string, bool>();

            // Every element starts false, so unchecked buttons and any element without a button
            // are reported as off.
            foreach (var item in this.optEleList)
            {
                this.eleMap.Add(item, false);
            }
           
            var btns = this.panelControl1.Controls;
            foreach (var control in btns)
            {
                var btn = control as CheckButton;
                if (btn == null)
                    continue;
                if (btn.Checked)
                    this.eleMap[btn.Text] = true;
            }

            var partList = new PartList();
            partList.OptionFair.Add(this.eleMap);

            this.optMap = new Dictionary<string, bool>();
            foreach (var item in this.m_optionList)
            {
                if (item == "STD")
                {
                    // STD bypasses PartList and follows its own button; the "STD" key exists
                    // because Set2Page turns the STD option into an element.
                    this.optMap.Add(item, this.eleMap["STD"]);
                }
                else
                {
                    // Every other option is selected exactly when PartList.Pass returns true for
                    // its name, evaluated against the element map registered in OptionFair.
                    if (partList.Pass(item, true))
                        this.optMap.Add(item, true);
                    else
                        this.optMap.Add(item, false);
                }
            }

            ApplyOpt();
        }
        /// <summary>
        /// Rebuilds the simulation tab from optMap: it sums the selected cards into one card, shows
        /// it, and redraws only the selected options' figures in cadControl2.
        /// </summary>
        void ApplyOpt()
        {
            // Refreshing the option grid reruns gridView3_RowStyle, so the row colors follow the
            // new optMap.
            this.gridView3.RefreshData();
            var simpCard = new CardItem("품번 시뮬레이션");

            foreach (var item in m_cardMap)
            {
                // Every card key comes from m_optionList, and optMap is rebuilt from that same
                // list, so this lookup always finds a key.
                if(this.optMap[item.Key])
                {
                    simpCard.원가 += item.Value.원가;
                    simpCard.WIRE += item.Value.WIRE;
                    simpCard.WIRE_ABAG += item.Value.WIRE_ABAG;
                    simpCard.HSG += item.Value.HSG;
                    simpCard.B_CABLE += item.Value.B_CABLE;
                    simpCard.B_SEAL += item.Value.B_SEAL;
                    simpCard.C_CLIP += item.Value.C_CLIP;
                    simpCard.C_COVER += item.Value.C_COVER;
                    simpCard.C_TUBE += item.Value.C_TUBE;
                    simpCard.CS_PAD += item.Value.CS_PAD;
                    simpCard.EARTH += item.Value.EARTH;
                    simpCard.ETC += item.Value.ETC;
                    simpCard.GROMT += item.Value.GROMT;
                    simpCard.HMT += item.Value.HMT;
                    simpCard.HRETR += item.Value.HRETR;
                    simpCard.OIL_GROMT += item.Value.OIL_GROMT;
                    simpCard.PROTR += item.Value.PROTR;
                    simpCard.RTML += item.Value.RTML;
                    simpCard.S_TML += item.Value.S_TML;
                    simpCard.SLEEVE += item.Value.SLEEVE;
                    simpCard.TML += item.Value.TML;
                    simpCard.TP_A += item.Value.TP_A;
                    simpCard.TP_BOTHSIDE += item.Value.TP_BOTHSIDE;
                    simpCard.TP_GROMT += item.Value.TP_GROMT;
                    simpCard.TP_PVCA += item.Value.TP_PVCA;
                    simpCard.TP_PVCB += item.Value.TP_PVCB;
                    simpCard.TP_SJ += item.Value.TP_SJ;
                    simpCard.TP_T += item.Value.TP_T;
                    simpCard.TP_식별 += item.Value.TP_식별;
                    simpCard.TP_천T += item.Value.TP_천T;
                    simpCard.V_SHEET += item.Value.V_SHEET;
                    simpCard.W_SEAL += item.Value.W_SEAL;
                    simpCard.WTML += item.Value.WTML;
                }
            }

            // A new one-item list is bound on every call, replacing the previous simulation card.
            this.gridControl2.DataSource = new List<CardItem>() {simpCard};

            layoutView2.FocusedRowChanged += new FocusedRowChangedEventHandler(layoutView1_FocusedRowChanged);
            layoutView2.CustomFieldValueStyle += new LayoutViewFieldValueStyleEventHandler(layoutView1_CustomFieldValueStyle);

            layoutView2.OptionsView.ViewMode = LayoutViewMode.Carousel;
            layoutView2.OptionsBehavior.Editable = false;

            gridControl2.RefreshDataSource();
            this.layoutView2.RefreshData();
            layoutView2.Refresh();

            // The view is cleared first so figures of options that are no longer selected
            // disappear.
            this.cadControl2.FigureContainer.Clear();
            var idList = new List<string>();

            var figures = m_design.Presentor.FigureContainer.AllFigures;

            foreach (var item2 in this.m_wireMap)
            {
                if (this.optMap[item2.Key])
                {
                    foreach (var item in item2.Value)
                    {
                        foreach (var item3 in item.segmentIdList)
                        {
                            if(!idList.Contains(item3))
                            {
                                idList.Add(item3);
                            }
                        }
                        // Besides segments, each selected wire brings both circuit reference ids,
                        // so the figures at its two ends are drawn too.
                        if (!idList.Contains(item.FirstCircuitReferenceId)) idList.Add(item.FirstCircuitReferenceId);
                        if (!idList.Contains(item.SecondCircuitReferenceId)) idList.Add(item.SecondCircuitReferenceId);
                    }
                }
            }

            foreach (var item2 in this.m_hsgMap)
            {
                if (this.optMap[item2.Key])
                {
                    foreach (var item in item2.Value)
                    {
                        if(!idList.Contains(item.FigureID))
                        {
                            idList.Add(item.FigureID);
                        }
                    }
                }
            }

            // Figures are taken from m_design, that is cadControl1's copies, and matched by
            // UniqueName against the collected ids; each match is copied again, so the two views
            // never share figure objects.
            foreach (var item in figures)
            {
                if(!idList.Contains(item.UniqueName))
                {
                    continue;
                }
                var copy = item.Copy();
                FindHelper.FigureColorChange(copy, Color.White, false);
                copy.UniqueName = item.UniqueName;
                this.cadControl2.FigureContainer.AddFigure(copy);
            }
            this.cadControl2.RenderAll(true);
            this.cadControl2.ZoomDocumentArea();

        }

        /// <summary>
        /// Standard form disposal: the designer container is disposed only on an explicit dispose,
        /// then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tab one puts the card carousel left and the CAD view above the cost
        /// chart on the right; tab two has a 70-pixel row of element buttons above the option list,
        /// the simulation card and the second CAD view.
        /// </summary>
        private void InitializeComponent()
        {
            LineSeriesView lineSeriesView1 = new LineSeriesView();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModularReport));
            this.gridControl1 = new GridControl();
            this.layoutView1 = new LayoutView();
            this.layoutViewCard1 = new LayoutViewCard();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.splitContainer2 = new SplitContainer();
            this.splitContainer1 = new SplitContainer();
            this.cadControl1 = new CadControl();
            this.groupControl4 = new GroupControl();
            this.chartControl1 = new ChartControl();
            this.tabPage2 = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.splitContainer3 = new SplitContainer();
            this.groupControl1 = new GroupControl();
            this.gridControl3 = new GridControl();
            this.gridView3 = new GridView();
            this.splitContainer4 = new SplitContainer();
            this.gridControl2 = new GridControl();
            this.layoutView2 = new LayoutView();
            this.layoutViewCard2 = new LayoutViewCard();
            this.cadControl2 = new CadControl();
            this.groupControl2 = new GroupControl();
            this.panelControl1 = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(0, 0);
            this.gridControl1.MainView = this.layoutView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(621, 611);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.layoutView1});
            // 
            // layoutView1
            // 
            this.layoutView1.Appearance.ViewBackground.BackColor = Color.White;
            this.layoutView1.Appearance.ViewBackground.Options.UseBackColor = true;
            this.layoutView1.GridControl = this.gridControl1;
            this.layoutView1.Name = "layoutView1";
            this.layoutView1.TemplateCard = this.layoutViewCard1;
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Name = "layoutViewCard1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1078, 646);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer2);
            this.tabPage1.Location = new Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new Size(1070, 619);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "자재 모듈화 결과";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.Location = new Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.gridControl1);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new Size(1064, 613);
            this.splitContainer2.SplitterDistance = 623;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.cadControl1);
            this.splitContainer1.Panel2.Controls.Add(this.groupControl4);
            this.splitContainer1.Size = new Size(437, 613);
            this.splitContainer1.SplitterDistance = 432;
            this.splitContainer1.TabIndex = 1;
            // 
            // cadControl1
            // 
            this.cadControl1.BackColor = Color.Black;
            this.cadControl1.CanDrawHitTestBitmap = true;
            this.cadControl1.CrossHairColor = Color.WhiteSmoke;
            this.cadControl1.Dock = DockStyle.Fill;
            this.cadControl1.Id = null;
            this.cadControl1.Location = new Point(0, 0);
            this.cadControl1.Name = "cadControl1";
            this.cadControl1.Size = new Size(435, 430);
            this.cadControl1.SurfaceColor = Color.Black;
            this.cadControl1.TabIndex = 0;
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.chartControl1);
            this.groupControl4.Dock = DockStyle.Fill;
            this.groupControl4.Location = new Point(0, 0);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new Size(435, 175);
            this.groupControl4.TabIndex = 27;
            this.groupControl4.Text = "옵션별 원가 그래프";
            // 
            // chartControl1
            // 
            this.chartControl1.Dock = DockStyle.Fill;
            this.chartControl1.Location = new Point(2, 22);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.SeriesSerializable = new Series[0];
            this.chartControl1.SeriesTemplate.View = lineSeriesView1;
            this.chartControl1.Size = new Size(431, 151);
            this.chartControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutPanel1);
            this.tabPage2.Location = new Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new Size(1070, 619);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "품번 시뮬레이션";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupControl2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1064, 613);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.FixedPanel = FixedPanel.Panel1;
            this.splitContainer3.Location = new Point(3, 73);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.groupControl1);
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new Size(1058, 537);
            this.splitContainer3.SplitterDistance = 179;
            this.splitContainer3.TabIndex = 3;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.gridControl3);
            this.groupControl1.Dock = DockStyle.Fill;
            this.groupControl1.Location = new Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(177, 535);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "옵션 적용 결과";
            // 
            // gridControl3
            // 
            this.gridControl3.Dock = DockStyle.Fill;
            this.gridControl3.Location = new Point(2, 22);
            this.gridControl3.MainView = this.gridView3;
            this.gridControl3.Name = "gridControl3";
            this.gridControl3.Size = new Size(173, 511);
            this.gridControl3.TabIndex = 0;
            this.gridControl3.ViewCollection.AddRange(new BaseView[] {
            this.gridView3});
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControl3;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsView.ShowGroupPanel = false;
            // 
            // splitContainer4
            // 
            this.splitContainer4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer4.Dock = DockStyle.Fill;
            this.splitContainer4.Location = new Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Controls.Add(this.gridControl2);
            this.splitContainer4.Panel2.Controls.Add(this.cadControl2);
            this.splitContainer4.Size = new Size(875, 537);
            this.splitContainer4.SplitterDistance = 253;
            this.splitContainer4.TabIndex = 0;
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = DockStyle.Fill;
            this.gridControl2.Location = new Point(0, 0);
            this.gridControl2.MainView = this.layoutView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new Size(251, 535);
            this.gridControl2.TabIndex = 1;
            this.gridControl2.ViewCollection.AddRange(new BaseView[] {
            this.layoutView2});
            // 
            // layoutView2
            // 
            this.layoutView2.Appearance.ViewBackground.BackColor = Color.White;
            this.layoutView2.Appearance.ViewBackground.Options.UseBackColor = true;
            this.layoutView2.GridControl = this.gridControl2;
            this.layoutView2.Name = "layoutView2";
            this.layoutView2.TemplateCard = this.layoutViewCard2;
            // 
            // layoutViewCard2
            // 
            this.layoutViewCard2.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard2.Name = "layoutViewCard1";
            // 
            // cadControl2
            // 
            this.cadControl2.BackColor = Color.Black;
            this.cadControl2.CanDrawHitTestBitmap = true;
            this.cadControl2.CrossHairColor = Color.WhiteSmoke;
            this.cadControl2.Dock = DockStyle.Fill;
            this.cadControl2.Id = null;
            this.cadControl2.Location = new Point(0, 0);
            this.cadControl2.Name = "cadControl2";
            this.cadControl2.Size = new Size(616, 535);
            this.cadControl2.SurfaceColor = Color.Black;
            this.cadControl2.TabIndex = 1;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.panelControl1);
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.Location = new Point(3, 3);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(1058, 64);
            this.groupControl2.TabIndex = 4;
            this.groupControl2.Text = "적용 옵션 선택";
            // 
            // panelControl1
            // 
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(2, 22);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(1054, 40);
            this.panelControl1.TabIndex = 4;
            // 
            // ModularReport
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1078, 646);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ModularReport";
            this.Text = "Modular Report";
            this.WindowState = FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
