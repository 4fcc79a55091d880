/*
 * Hosts a set of report panels as tabs under a menu bar, shows or hides menu buttons by active
 * module, domain and user, and sends each click to a handler. Three pairs of button list and
 * dictionary, keyed by button Name, hold the delegates, and three click handlers call them with no
 * argument, with the button Tag, or with the button Caption. Handlers reach the hosted panels
 * through GetReportCtrl, which picks a panel by type and, for PnlReportList, by a Tag equal to a
 * localized caption. From those panels the handlers write Excel and DXF files, push an update to
 * the server, insert rows over SQL or switch the drawing tool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.Utils;

using CircuitDesignPackage.Document;
using LocalizationPackage;
using Localization;
using AccessConfigService;
using CommPackage;

using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataAccess;

using ZenbeNex.Controller;
using DialogUI;
using CircuitDesignPresentor.Util;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Report;
using ZenbeNex;

using System.Linq;

using ReportResult;

using System.Data.SqlClient;

namespace ReportResult.Gui
{
    [Localizable(true)]
    public partial class FrmReportResult : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The panels passed in by the caller; Init puts each one on a tab, and every later lookup
        /// (GetReportCtrl, Save) walks this same list, so it must not be replaced after
        /// construction.
        /// </summary>
        private List<XtraUserControl> _userCtrls = null;
        /// <summary>
        /// Project taken from the report document; GetReport uses its ConnListMgrId, and
        /// ExportReportToExcel uses its Name and Revision in the default file name.
        /// </summary>
        private ProjectDB _project = null;
        /// <summary>
        /// Stays null when the document's app has no active design, so the default Excel file name
        /// then ends in a bare "_".
        /// </summary>
        private string _designName;

        /// <summary>
        /// Plain command buttons; each one's Name is a key in _cmds, and barBtn_ItemClick resolves
        /// the click through that key.
        /// </summary>
        private List<BarButtonItem> _barBtnItems;
        private Dictionary<string, Execute> _cmds;

        /// <summary>
        /// Drawing buttons; all of them map to Shape, and the button Tag ("Line", "Circle",
        /// "Rectangle", "Text") chooses the shape.
        /// </summary>
        private List<BarButtonItem> _barBtnDrawings;
        private Dictionary<string, Drawing> _drawingCmds;

        /// <summary>
        /// Excel export buttons; all of them map to ExportReportToExcel, and the clicked button's
        /// Caption tells it which report or reports to write.
        /// </summary>
        private List<BarButtonItem> _barBtnReports;
        private Dictionary<string, ExportExcel> _excelCmds;

        private IApp _app;
        /// <summary>
        /// Call order matters: InitializeComponent must run first because Init and InitEvent use
        /// the tab control and bar items it creates, and Init must run before any click because it
        /// sets _psd, which Shape needs.
        /// </summary>
        public FrmReportResult(IApp app, List<XtraUserControl> ucs, ReportDocument doc)
        {
            InitializeComponent();

            _app = app;

            _userCtrls = ucs;

            //init
            this._project = doc._project;
            // Only the design name is read here; with no active design the project is still taken
            // and _designName keeps its null value.
            if (doc._app.ActiveDesign != null)
                _designName = doc._app.ActiveDesign.Name;

            this._barBtnItems = new List<BarButtonItem>();
            this._cmds = new Dictionary<string, Execute>();

            this._barBtnDrawings = new List<BarButtonItem>();
            this._drawingCmds = new Dictionary<string, Drawing>();

            this._barBtnReports = new List<BarButtonItem>();
            this._excelCmds = new Dictionary<string, ExportExcel>();

            // Localizer for menu captions; the handlers compare Tags and Captions against its
            // strings, so it must exist before any click arrives.
            this._lcz = LocalizerUtil.GetMenuLocalizer();
            this.Init();
            this.InitEvent();
        }

        private MenuLocalizer _lcz;
        /// <summary>
        /// First PnlSymbolDrawing found among the hosted panels, or null when none is present; it
        /// decides whether the drawing menu is shown and is the target of Shape.
        /// </summary>
        private PnlSymbolDrawing _psd;
        private void Init()
        {
            // setup ctrls
            foreach (XtraUserControl c in _userCtrls)
            {
                // Each panel must carry a non-null Tag, because its string becomes both the page
                // Name and the caption of its tab.
                XtraTabPage page = new XtraTabPage();
                page.Name = c.Tag.ToString();
                page.Text = c.Tag.ToString();
                page.Controls.Add(c);

                // If the list holds more than one PnlSymbolDrawing, the last one seen here wins,
                // while GetReportCtrl returns the first.
                if (c is PnlSymbolDrawing)
                    this._psd = c as PnlSymbolDrawing;

                this.Tab.TabPages.Add(page);
                // Docking is set after the page joins the tab control, so the panel fills the
                // page.
                c.Dock = DockStyle.Fill;
            }
            this.Tab.Refresh();
            
            // Only the DrariRel and EcoWIRING modules change button visibility here. Any other
            // module keeps the visibility set in the designer resources.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DrariRel.ToString())
            {
                this.barBtn_WireListExcel.Visibility = BarItemVisibility.Always;
                this.barBtn_ConnListExcel.Visibility = BarItemVisibility.Always;
                this.barBtn_OptListExcel.Visibility = BarItemVisibility.Always;
                this.barBtn_BomListExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_WiringTableExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_InsWiringTableExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_ErpWiringTableExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_Save.Visibility = BarItemVisibility.Never;
                this.barBtn_DxfExport.Visibility = BarItemVisibility.Always;
                this.barBtn_InsertMesDB.Visibility = BarItemVisibility.Never;

                // Relies on the loop above having run, because _psd is set there; with no symbol
                // drawing panel the whole drawing menu is hidden.
                if (this._psd == null)
                    this.barLinkContainerItem_Drawing.Visibility = BarItemVisibility.Never;
                else
                    this.barLinkContainerItem_Drawing.Visibility = BarItemVisibility.Always;
            }

            // For this module the wire, connector and option exports and the DXF, Save and MES
            // insert buttons are hidden, and only the BOM list and wiring table exports are shown
            // unless the domain check below adds more.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.EcoWIRING.ToString())
            {
                this.barBtn_WireListExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_ConnListExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_OptListExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_BomListExcel.Visibility = BarItemVisibility.Always;
                this.barBtn_WiringTableExcel.Visibility = BarItemVisibility.Always;
                this.barBtn_InsWiringTableExcel.Visibility = BarItemVisibility.Never;
                this.barBtn_ErpWiringTableExcel.Visibility = BarItemVisibility.Never;

                this.barBtn_Save.Visibility = BarItemVisibility.Never;
                this.barBtn_DxfExport.Visibility = BarItemVisibility.Never;
                this.barBtn_InsertMesDB.Visibility = BarItemVisibility.Never;

                // Only in this domain do the insertion and ERP wiring table exports become
                // visible, and the MES insert button is shown to one named user only.
                if (AccessConfigService.AccessConfiguration.Domain == "DRARIREL1")
                {
                    this.barBtn_InsWiringTableExcel.Visibility = BarItemVisibility.Always;
                    this.barBtn_ErpWiringTableExcel.Visibility = BarItemVisibility.Always;
                    if (AccessConfigService.AccessConfiguration.User == "TestUserB")
                        this.barBtn_InsertMesDB.Visibility = BarItemVisibility.Always;
                }
            }
        }

        /// <summary>
        /// Registers the buttons and their delegates; Dictionary.Add throws on a repeated key, so
        /// each button Name used here must be distinct, which the designer's Name assignments keep.
        /// </summary>
        private void InitEvent()
        {
            _barBtnItems.Add(barBtn_Find);
            _barBtnItems.Add(barBtn_Print);
            _barBtnItems.Add(barBtn_DxfExport);
            _barBtnItems.Add(barBtn_Save);
            _barBtnItems.Add(barBtn_InsertMesDB);

            this._barBtnDrawings.Add(barBtn_Line);
            this._barBtnDrawings.Add(barBtn_Circle);
            this._barBtnDrawings.Add(barBtn_Rectangle);
            this._barBtnDrawings.Add(barBtn_Text);

            // The key is the button Name, the same value barBtn_ItemClick reads back from the
            // clicked item.
            this._cmds.Add(barBtn_Find.Name, new Execute(Find));
            this._cmds.Add(barBtn_Print.Name, new Execute(Print));
            this._cmds.Add(barBtn_DxfExport.Name, new Execute(ExportDxf));
            this._cmds.Add(barBtn_Save.Name, new Execute(Save));
            this._cmds.Add(barBtn_InsertMesDB.Name, new Execute(InsertMesDB));

            // All four drawing buttons share Shape; the Tag set in the designer is what tells the
            // shapes apart.
            this._drawingCmds.Add(barBtn_Line.Name, new Drawing(Shape));
            this._drawingCmds.Add(barBtn_Circle.Name, new Drawing(Shape));
            this._drawingCmds.Add(barBtn_Rectangle.Name, new Drawing(Shape));
            this._drawingCmds.Add(barBtn_Text.Name, new Drawing(Shape));

            this._barBtnReports.Add(barBtn_AllListExcel);
            this._barBtnReports.Add(barBtn_WireListExcel);
            this._barBtnReports.Add(barBtn_ConnListExcel);
            this._barBtnReports.Add(barBtn_OptListExcel);
            this._barBtnReports.Add(barBtn_BomListExcel);
            this._barBtnReports.Add(barBtn_WiringTableExcel);
            this._barBtnReports.Add(barBtn_InsWiringTableExcel);
            this._barBtnReports.Add(barBtn_ErpWiringTableExcel);

            // All eight export buttons share one handler; ExportReportToExcel works out the report
            // set from the caption it receives.
            this._excelCmds.Add(barBtn_AllListExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_WireListExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_ConnListExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_OptListExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_BomListExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_WiringTableExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_InsWiringTableExcel.Name, new ExportExcel(ExportReportToExcel));
            this._excelCmds.Add(barBtn_ErpWiringTableExcel.Name, new ExportExcel(ExportReportToExcel));

            // Each button joins exactly one handler group, so a click runs one delegate.
            foreach (BarButtonItem item in this._barBtnItems)
                item.ItemClick += new ItemClickEventHandler(barBtn_ItemClick);
            foreach (BarButtonItem item in this._barBtnDrawings)
                item.ItemClick += new ItemClickEventHandler(barDrawingBtn_ItemClick);
            foreach (BarButtonItem item in this._barBtnReports)
                item.ItemClick += new ItemClickEventHandler(barReportBtn_ItemClick);
        }

        /// <summary>
        /// Serves the plain command buttons; the dictionary indexer throws on an unknown key, and
        /// every button wired to this handler in InitEvent has an entry in _cmds.
        /// </summary>
        private void barBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = e.Item as BarButtonItem;
            if (item == null) return;

            string name = item.Name;
            Execute ex = _cmds[name];
            if (ex != null)
                ex();
        }

        private void barDrawingBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = e.Item as BarButtonItem;
            if (item == null) return;

            string name = item.Name;
            // The button's Tag is passed on as a string; a button with no Tag does nothing.
            Drawing drawing = _drawingCmds[name];
            if (drawing != null)
            {
                object tag = item.Tag;
                if (tag != null)
                    drawing(tag as string);
            }
        }

        /// <summary>
        /// Passes the visible Caption, not the Name, so ExportReportToExcel's comparisons depend on
        /// the captions loaded from resources matching the localized menu strings.
        /// </summary>
        private void barReportBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = e.Item as BarButtonItem;
            if (item == null) return;

            string name = item.Name;
            ExportExcel ex = _excelCmds[name];
            if (ex != null)
                ex(item.Caption);
        }

        #region methods

        /// <summary>
        /// Both Find and Print only show a localized notice box and take no other action.
        /// </summary>
        private void Find()
        {

            XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.ErrorPreparing), this._lcz.GetCaption(MenuStrings.Apps), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void Print()
        {
            XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.ErrorPreparing), this._lcz.GetCaption(MenuStrings.Apps), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Gathers wire and connector data from the matching panels into the project's
        /// EntityManager and sends it as an update to the ConnList_Mgr table.
        /// </summary>
        private void Save()
        {
            NetMessage m = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
            NetQuery q = new NetQuery(Operations.Update);
            
            // GetReport may create the manager on the server side first; see GetReport for when it
            // returns null.
            EntityManager em = this.GetReport();
            foreach (XtraUserControl c in _userCtrls)
            {
                if (c.Tag == null)
                    continue;

                // Panels are matched by Tag against the localized caption, so a Tag in another
                // language is not matched and its data is not saved.
                if (c.Tag.ToString() == this._lcz.GetCaption(MenuStrings.Wires))
                {
                    Dictionary<string, List<WireData>> wiresDic = (c as PnlWireList).WireLists;
                    // Only the first list in the dictionary's enumeration order is saved; with an
                    // empty dictionary nothing is added for this panel.
                    List<List<WireData>> wires = wiresDic.Values.ToList<List<WireData>>();
                    if (wires.Count != 0)
                        em.Adds(wires[0]);
                }

                if (c.Tag.ToString() == this._lcz.GetCaption(MenuStrings.Connectors))
                {
                    Dictionary<string, List<ConnectorData>> connsDic = (c as PnlConnectorList).ConnectorLists;
                    List<List<ConnectorData>> conns = connsDic.Values.ToList<List<ConnectorData>>();
                    if (conns.Count != 0)
                        em.Adds(conns[0]);
                }
            }

            // The update is sent once, after every panel has been gathered, so one call carries
            // the wires and connectors together.
            NetObjAdder.AddUpdate<EntityManager>(em, Tables.ConnList_Mgr, q);
            XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.ExportSucceed), this._lcz.GetCaption(MenuStrings.Apps), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Writes one row per ReportData of the insertion wiring table into the SUBLIST_TEST table,
        /// with the connection string read from the MES_DB_CONNECTION_STRING environment variable.
        /// </summary>
        private void InsertMesDB()
        {
            string connectionString = Environment.GetEnvironmentVariable("MES_DB_CONNECTION_STRING");
            SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();

            string sql = string.Empty;
            SqlCommand cmd = new SqlCommand(sql, conn);

            // Takes the PnlReportList whose Tag equals the localized InsList caption; its Reports
            // dictionary is keyed by part code.
            XtraUserControl ctrl = this.GetReportCtrl(ReportType.InsList);
            PnlReportList prl = ctrl as PnlReportList;

            Dictionary<string, List<ReportData>> dic = prl.Reports;
            foreach (string key in dic.Keys)
            {
                foreach (ReportData r in dic[key])
                {
                    // Values are bound as parameters, so none of the row data is spliced into the
                    // SQL text.
                    sql = @"Insert into dbo.SUBLIST_TEST(
                    LOT,PARTCD,REV,CIRNO,CIRNO_FROM,CIRNO_TO,SUBGRP,WIRECODE,AREV,WCD,WSQ,WCOLOR,CUTLEN,LSTRIP,RSTRIP,
                    LM,LTML,LSEAL,RM,RTML,RSEAL,
                    LHEIGHT,LINSULATION,RHEIGHT,RINSULATION,LWMIN,LWMAX,LIMIN,LIMAX,RWMIN,RWMAX,RIMIN,RIMAX,
                    LSMTR1,LSMTR2,LSMTR3,RSMTR1,RSMTR2,RSMTR3,
                    G1,G2,G3,G4,G5,G6,G7,G8,G9,G10,G11,G12,G13,G14,G15,G16,G17,G18,G19,G20,G21,G22,G23,G24,G25,
                    INS1,INS2,INS_L,INS_R,EDITOR) values(
                    @LOT,@PARTCD,@REV,@CIRNO,@CIRNO_FROM,@CIRNO_TO,@SUBGRP,@WIRECODE,@AREV,@WCD,@WSQ,@WCOLOR,@CUTLEN,@LSTRIP,@RSTRIP,
                    @LM,@LTML,@LSEAL,@RM,@RTML,@RSEAL,
                    @LHEIGHT,@LINSULATION,@RHEIGHT,@RINSULATION,@LWMIN,@LWMAX,@LIMIN,@LIMAX,@RWMIN,@RWMAX,@RIMIN,@RIMAX,
                    @LSMTR1,@LSMTR2,@LSMTR3,@RSMTR1,@RSMTR2,@RSMTR3,
                    @G1,@G2,@G3,@G4,@G5,@G6,@G7,@G8,@G9,@G10,@G11,@G12,@G13,@G14,@G15,@G16,@G17,@G18,@G19,@G20,@G21,@G22,@G23,@G24,@G25,
                    @INS1,@INS2,@INS_L,@INS_R,@EDITOR)";

                    // A new command is built per row, and its parameters are bound to that row
                    // alone.
                    cmd = new SqlCommand(sql, conn);
                    // LOT is the same fixed text on every row, and PARTCD is the dictionary key
                    // the row was listed under.
                    cmd.Parameters.AddWithValue("@LOT", "SUBLISTTEST");
                    cmd.Parameters.AddWithValue("@PARTCD", key);
                    cmd.Parameters.AddWithValue("@REV", r.Rev);
                    cmd.Parameters.AddWithValue("@CIRNO", r.WireNo);
                    cmd.Parameters.AddWithValue("@CIRNO_FROM", r.From);
                    cmd.Parameters.AddWithValue("@CIRNO_TO", r.To);
                    // An empty subgroup is stored as 0.
                    if (string.IsNullOrEmpty(r.SUBGROUP))
                    {
                        cmd.Parameters.AddWithValue("@SUBGRP", 0);
                    }
                    else
                    {
                        // The number after the letter G is taken: "G12" splits into "" and "12"
                        // and stores 12, "G1G2" stores 1, and "12" with no G has no second piece,
                        // so it stores 0.
                        string[] subGroupValues = r.SUBGROUP.Split('G');
                        int subGroupValue = 0;
                        if (subGroupValues.IsValidIndex(1))
                        {
                            try
                            {
                                // Text that is not a whole number, for example "G1A", makes the
                                // conversion throw, and the catch leaves the value at 0.
                                subGroupValue = Convert.ToInt32(subGroupValues[1]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        cmd.Parameters.AddWithValue("@SUBGRP", subGroupValue);
                    }
                    cmd.Parameters.AddWithValue("@WIRECODE", r.PartNumber);
                    cmd.Parameters.AddWithValue("@AREV", r.PartRev);
                    cmd.Parameters.AddWithValue("@WCD", r.Material);
                    cmd.Parameters.AddWithValue("@WSQ", r.Diameter);
                    cmd.Parameters.AddWithValue("@WCOLOR", r.Color);
                    cmd.Parameters.AddWithValue("@CUTLEN", r.Length);
                    cmd.Parameters.AddWithValue("@LSTRIP", r.FromStrip);
                    cmd.Parameters.AddWithValue("@RSTRIP", r.ToStrip);
                    // The left manual flag is "1" only when the value is exactly "V"; empty or any
                    // other text gives "0".
                    if (string.IsNullOrEmpty(r.FromManual))
                    {
                        cmd.Parameters.AddWithValue("@LM", "0");
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@LM", r.FromManual == "V" ? "1" : "0");
                    }
                    cmd.Parameters.AddWithValue("@LTML", r.FromTerminal);
                    cmd.Parameters.AddWithValue("@LSEAL", r.FromSeal);
                    // The right manual flag uses the same rule: exactly "V" gives "1", anything
                    // else gives "0".
                    if (string.IsNullOrEmpty(r.ToManual))
                    {
                        cmd.Parameters.AddWithValue("@RM", "0");
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@RM", r.ToManual == "V" ? "1" : "0");
                    }
                    cmd.Parameters.AddWithValue("@RTML", r.ToTerminal);
                    cmd.Parameters.AddWithValue("@RSEAL", r.ToSeal);
                    // Each measurement field from here down is bound as the double 0 when empty
                    // and otherwise passed as the string it holds.
                    if (string.IsNullOrEmpty(r.LHEIGHT))
                        cmd.Parameters.AddWithValue("@LHEIGHT", 0d);
                    else
                        cmd.Parameters.AddWithValue("@LHEIGHT", r.LHEIGHT);

                    if (string.IsNullOrEmpty(r.LINSULATION))
                        cmd.Parameters.AddWithValue("@LINSULATION", 0d);
                    else
                        cmd.Parameters.AddWithValue("@LINSULATION", r.LINSULATION);

                    if (string.IsNullOrEmpty(r.RHEIGHT))
                        cmd.Parameters.AddWithValue("@RHEIGHT", 0d);
                    else
                        cmd.Parameters.AddWithValue("@RHEIGHT", r.RHEIGHT);

                    if (string.IsNullOrEmpty(r.RINSULATION))
                        cmd.Parameters.AddWithValue("@RINSULATION", 0d);
                    else
                        cmd.Parameters.AddWithValue("@RINSULATION", r.RINSULATION);

                    if (string.IsNullOrEmpty(r.LWMIN))
                        cmd.Parameters.AddWithValue("@LWMIN", 0d);
                    else
                        cmd.Parameters.AddWithValue("@LWMIN", r.LWMIN);

                    if (string.IsNullOrEmpty(r.LWMAX))
                        cmd.Parameters.AddWithValue("@LWMAX", 0d);
                    else
                        cmd.Parameters.AddWithValue("@LWMAX", r.LWMAX);

                    if (string.IsNullOrEmpty(r.LIMIN))
                        cmd.Parameters.AddWithValue("@LIMIN", 0d);
                    else
                        cmd.Parameters.AddWithValue("@LIMIN", r.LIMIN);

                    if (string.IsNullOrEmpty(r.LIMAX))
                        cmd.Parameters.AddWithValue("@LIMAX", 0d);
                    else
                        cmd.Parameters.AddWithValue("@LIMAX", r.LIMAX);

                    if (string.IsNullOrEmpty(r.RWMIN))
                        cmd.Parameters.AddWithValue("@RWMIN", 0d);
                    else
                        cmd.Parameters.AddWithValue("@RWMIN", r.RWMIN);

                    if (string.IsNullOrEmpty(r.RWMAX))
                        cmd.Parameters.AddWithValue("@RWMAX", 0d);
                    else
                        cmd.Parameters.AddWithValue("@RWMAX", r.RWMAX);

                    if (string.IsNullOrEmpty(r.RIMIN))
                        cmd.Parameters.AddWithValue("@RIMIN", 0d);
                    else
                        cmd.Parameters.AddWithValue("@RIMIN", r.RIMIN);

                    if (string.IsNullOrEmpty(r.RIMAX))
                        cmd.Parameters.AddWithValue("@RIMAX", 0d);
                    else
                        cmd.Parameters.AddWithValue("@RIMAX", r.RIMAX);

                    cmd.Parameters.AddWithValue("@LSMTR1", r.FromSubMaterial1);
                    cmd.Parameters.AddWithValue("@LSMTR2", r.FromSubMaterial2);
                    cmd.Parameters.AddWithValue("@LSMTR3", r.FromSubMaterial3);
                    cmd.Parameters.AddWithValue("@RSMTR1", r.ToSubMaterial1);
                    cmd.Parameters.AddWithValue("@RSMTR2", r.ToSubMaterial2);
                    cmd.Parameters.AddWithValue("@RSMTR3", r.ToSubMaterial3);
                    // The 25 joint fields map one to one onto columns G1 to G25.
                    cmd.Parameters.AddWithValue("@G1", r.JointG1);
                    cmd.Parameters.AddWithValue("@G2", r.JointG2);
                    cmd.Parameters.AddWithValue("@G3", r.JointG3);
                    cmd.Parameters.AddWithValue("@G4", r.JointG4);
                    cmd.Parameters.AddWithValue("@G5", r.JointG5);
                    cmd.Parameters.AddWithValue("@G6", r.JointG6);
                    cmd.Parameters.AddWithValue("@G7", r.JointG7);
                    cmd.Parameters.AddWithValue("@G8", r.JointG8);
                    cmd.Parameters.AddWithValue("@G9", r.JointG9);
                    cmd.Parameters.AddWithValue("@G10", r.JointG10);
                    cmd.Parameters.AddWithValue("@G11", r.JointG11);
                    cmd.Parameters.AddWithValue("@G12", r.JointG12);
                    cmd.Parameters.AddWithValue("@G13", r.JointG13);
                    cmd.Parameters.AddWithValue("@G14", r.JointG14);
                    cmd.Parameters.AddWithValue("@G15", r.JointG15);
                    cmd.Parameters.AddWithValue("@G16", r.JointG16);
                    cmd.Parameters.AddWithValue("@G17", r.JointG17);
                    cmd.Parameters.AddWithValue("@G18", r.JointG18);
                    cmd.Parameters.AddWithValue("@G19", r.JointG19);
                    cmd.Parameters.AddWithValue("@G20", r.JointG20);
                    cmd.Parameters.AddWithValue("@G21", r.JointG21);
                    cmd.Parameters.AddWithValue("@G22", r.JointG22);
                    cmd.Parameters.AddWithValue("@G23", r.JointG23);
                    cmd.Parameters.AddWithValue("@G24", r.JointG24);
                    cmd.Parameters.AddWithValue("@G25", r.JointG25);
                    cmd.Parameters.AddWithValue("@INS1", r.INS1);
                    cmd.Parameters.AddWithValue("@INS2", r.INS2);
                    cmd.Parameters.AddWithValue("@INS_L", r.INS_L);
                    cmd.Parameters.AddWithValue("@INS_R", r.INS_R);
                    // EDITOR is always written as an empty string.
                    cmd.Parameters.AddWithValue("@EDITOR", string.Empty);

                    // Rows are sent one at a time with no transaction, so a failure partway leaves
                    // the earlier rows inserted.
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
            }

            conn.Close();
            MessageBox.Show("Completed Inserting Data.");
        }

        /// <summary>
        /// Switches the active design's controller to the tool named by tag; it returns quietly
        /// when there is no symbol drawing panel, no design map, no design for the panel's current
        /// Hnc, or a null design.
        /// </summary>
        private void Shape(string tag)
        {
            if (this._psd == null)
                return;
            if (this._psd._designMapPerHnc == null)
                return;
            string hnc = this._psd.Hnc;
            if(!this._psd._designMapPerHnc.ContainsKey(hnc))
                return;
            ICircuitDesign design = this._psd._designMapPerHnc[hnc];
            if (design == null)
                return;

            // The checks are separate ifs, not else-ifs, but the tags are distinct, so at most one
            // branch runs for a given tag.
            if (tag == "Line")
            {
                design.Presentor.Controller = new SegmentDrawTool(design.Presentor);
            }
            if (tag == "Circle")
            {
                design.Presentor.Controller = new CircleDrawTool(design.Presentor);
            }
            if (tag == "Rectangle")
            {
                design.Presentor.Controller = new RectDrawTool(design.Presentor);
            }
            if (tag == "Text")
            {
                // Return and both scroll bars are enabled so that multi-line text can be typed
                // into the content box.
                DlgSinglelineText dlg = new DlgSinglelineText("", null);
                dlg.me_content.Properties.AcceptsReturn = true;
                dlg.me_content.Properties.ScrollBars = ScrollBars.Both;
                
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    TextProperties tp = GUIUtil.GetTextProperties(dlg);
                    IFigure oText;
                    // The align-box option adds the alignment category from the dialog; both kinds
                    // of figure take the content, font, style, colour, height and tag from the
                    // same TextProperties.
                    if (dlg.ceUseAlignBox.Checked)
                    {
                        AlignBoxTextFigure atf = new AlignBoxTextFigure(tp.Content, tp.FontFamily, tp.Style, new Lemonade.Mathmatics.PointD(0, 0), tp.Height);
                        atf.FillColor = tp.Color;
                        atf.Tag = tp.Tag;
                        atf.AlignCategory = tp.AlignCatg;
                        oText = atf;
                    }
                    else
                    {
                        TextFigure normTf = new TextFigure(tp.Content, tp.FontFamily, tp.Style, new Lemonade.Mathmatics.PointD(0, 0), tp.Height);
                        normTf.FillColor = tp.Color;
                        normTf.Tag = tp.Tag;
                        oText = normTf;
                    }

                    // The figure is made at the origin (0,0), and the paste tool carries it so
                    // that it is placed in the design with the mouse.
                    PasteDrawTool pdt = new PasteDrawTool(design.Presentor, new List<IFigure>() { oText });
                    design.Presentor.Controller = pdt;
                }
            }
        }

        /// <summary>
        /// Looks up the EntityManager by the project's ConnListMgrId; when none exists it sends the
        /// project as a ProjectDB update and, only if a reply comes back, returns a new empty
        /// manager with that id, otherwise null.
        /// </summary>
        private EntityManager GetReport()
        {
            string guid = _project.ConnListMgrId;
            EntityManager em = NetObjGetter.FindOneDocument<EntityManager>(Tables.ConnList_Mgr, guid, AccessConfigService.AccessConfiguration.ActiveModule);
            if (em == null)
            {
                List<NetUpdateInfo> creates = new List<NetUpdateInfo>();
                creates.Add(new NetUpdateInfo(this._project, Tables.ProjectDB));

                NetMessage m = NetObjUtil.Send(true, null, creates);
                if (m != null)
                {
                    em = new EntityManager();
                    em.Id = guid;
                }
            }
            return em;
        }

        /// <summary>
        /// Writes one DXF file per entry of the symbol drawing panel's CAD map into a folder the
        /// user picks.
        /// </summary>
        private void ExportDxf()
        {
            XtraUserControl ctrl = this.GetReportCtrl(ReportType.Drawing);
            if (ctrl == null)
            {
                // The same warning is shown when there is no drawing panel and when the panel has
                // no CAD map.
                XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.NoFormationResult), this._lcz.GetCaption(MenuStrings.Warning), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PnlSymbolDrawing personalDrawing = ctrl as PnlSymbolDrawing;
            if (personalDrawing._cadMap == null)
            {
                XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.NoFormationResult), this._lcz.GetCaption(MenuStrings.Warning), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ExportToCadFile ectf = new ExportToCadFile();

            FolderBrowserDialog save = new FolderBrowserDialog();
            // Cancelling the folder dialog writes nothing and shows no message.
            if (save.ShowDialog() != DialogResult.OK)
            {
                save.Dispose();
                save = null;
            }
            else
            {
                foreach (string hnc in personalDrawing._cadMap.Keys)
                {
                    // Each file is named after its map key, so the key "H1" gives "H1.dxf" in the
                    // chosen folder; an existing file of the same name is handled by
                    // ExportToCadFile.
                    ectf.Excute(personalDrawing._cadMap[hnc], save.SelectedPath, hnc + ".dxf");
                }

                Localization.MenuLocalizer lcz = Localization.LocalizerUtil.GetMenuLocalizer();
                string caption = lcz.GetCaption(MenuStrings.ExportSucceed);
                XtraMessageBox.Show(caption);
            }
        }

        /// <summary>
        /// Builds the list of panels to export from the caption and the active module, then writes
        /// each one to its own .xlsx file beside the name the user picks.
        /// </summary>
        private void ExportReportToExcel(string type)
        {
            List<XtraUserControl> ctrlList = new List<XtraUserControl>();

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DrariRel.ToString())
            {
                // The AllReport caption matches every branch, so "all" gathers each report the
                // module allows, while a single caption gathers one.
                if (type == this._lcz.GetCaption(MenuStrings.Wires) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                {
                    XtraUserControl wireCtrl;
                    wireCtrl = this.GetReportCtrl(ReportType.WireList);
                    if (wireCtrl != null)
                        ctrlList.Add(wireCtrl);

                    // Only for two named users is a second copy of the wire list built from the
                    // same data and tagged RefWires, which the export loop saves under a
                    // "_WireList_Reference" name.
                    if (AccessConfigService.AccessConfiguration.User == "TestUserA" || AccessConfigService.AccessConfiguration.User == "TestUserB")
                    {
                        PnlWireList pwl = wireCtrl as PnlWireList;
                        if (pwl != null)
                        {
                            Dictionary<string, List<WireData>> dic = pwl.WireLists;
                            PnlWireList pwlRef = new PnlWireList(dic, null, this._app, true);
                            pwlRef.Tag = this._lcz.GetCaption(MenuStrings.RefWires);
                            ctrlList.Add(pwlRef);
                        }
                    }
                }
                if (type == this._lcz.GetCaption(MenuStrings.Connectors) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                {
                    XtraUserControl connCtrl;
                    connCtrl = this.GetReportCtrl(ReportType.ConnList);
                    if (connCtrl != null)
                        ctrlList.Add(connCtrl);
                }
                if (type == this._lcz.GetCaption(MenuStrings.Options) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                {
                    XtraUserControl optCtrl;
                    optCtrl = this.GetReportCtrl(ReportType.OptList);
                    if (optCtrl != null)
                        ctrlList.Add(optCtrl);
                }
               
            }

            // The BOM and sub lists are open in this module, and the insertion and ERP lists only
            // in the domain checked below, the same rule Init uses to show their buttons.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.EcoWIRING.ToString())
            {
                if (type == this._lcz.GetCaption(MenuStrings.BomList) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                {
                    XtraUserControl bomCtrl;
                    bomCtrl = this.GetReportCtrl(ReportType.BomList);
                    if (bomCtrl != null)
                        ctrlList.Add(bomCtrl);
                }
                if (type == this._lcz.GetCaption(MenuStrings.SubList) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                {
                    XtraUserControl subCtrl;
                    subCtrl = this.GetReportCtrl(ReportType.SubList);
                    if (subCtrl != null)
                        ctrlList.Add(subCtrl);
                }
                if (AccessConfigService.AccessConfiguration.Domain == "DRARIREL1")
                {
                    if (type == this._lcz.GetCaption(MenuStrings.InsList) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                    {
                        XtraUserControl subCtrl;
                        subCtrl = this.GetReportCtrl(ReportType.InsList);
                        if (subCtrl != null)
                            ctrlList.Add(subCtrl);
                    }
                    if (type == this._lcz.GetCaption(MenuStrings.ErpList) || type == this._lcz.GetCaption(MenuStrings.AllReport))
                    {
                        XtraUserControl subCtrl;
                        subCtrl = this.GetReportCtrl(ReportType.ErpList);
                        if (subCtrl != null)
                            ctrlList.Add(subCtrl);
                    }
                }
            }

            // With nothing gathered, for example a caption no branch accepts or no matching panel,
            // a warning is shown and no save dialog opens.
            if (ctrlList.Count == 0)
            {
                XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.NoReportResult), this._lcz.GetCaption(MenuStrings.Warning), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                string fname = "";
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = "C:";
                // Default name is project Name, "-", Revision, "_", design name, so project
                // "Harness", revision "02" and design "Main" give "Harness-02_Main".
                dlg.FileName = _project.Name + "-" + _project.Revision + "_" + _designName;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    dlg.Dispose();
                    dlg = null;
                }
                else
                {
                    // FileName here is the full chosen path, and each panel adds its own suffix,
                    // so "C:\out\Harness-02_Main" gives
                    // "C:\out\Harness-02_Main_ConnectorList.xlsx".
                    foreach (XtraUserControl ctrl in ctrlList)
                    {
                        XtraUserControl refCtrl = ctrl;

                        if (refCtrl is PnlWireList)
                        {
                            PnlWireList wireCtrl = refCtrl as PnlWireList;
                            // Equals compares the Tag object with the caption string, so the plain
                            // wire list and the reference copy get different file names.
                            if (Equals(wireCtrl.Tag, this._lcz.GetCaption(MenuStrings.Wires)))
                                fname = dlg.FileName + "_WireList.xlsx";
                            else if (Equals(wireCtrl.Tag, this._lcz.GetCaption(MenuStrings.RefWires)))
                                fname = dlg.FileName + "_WireList_Reference.xlsx";
                            (refCtrl as PnlWireList).ExportToExcel(fname);         
                        }
                        else if (refCtrl is PnlConnectorList)
                        {
                            fname = dlg.FileName + "_ConnectorList.xlsx";
                            (refCtrl as PnlConnectorList).ExportToExcel(fname);
                        }
                        else if (refCtrl is PnlOptionList)
                        {
                            fname = dlg.FileName + "_OptionList.xlsx";
                            (refCtrl as PnlOptionList).ExportToExcel(fname);
                        }
                        else if (refCtrl is PnlReportList)
                        {
                            // A report panel with a null Tag is skipped and writes no file.
                            if (refCtrl.Tag != null)
                            {
                                if (refCtrl.Tag.ToString() == this._lcz.GetCaption(MenuStrings.BomList))
                                    fname = dlg.FileName + "_BomList.xlsx";
                                else if (refCtrl.Tag.ToString() == this._lcz.GetCaption(MenuStrings.SubList))
                                    fname = dlg.FileName + "_WiringTable.xlsx";
                                else if (refCtrl.Tag.ToString() == this._lcz.GetCaption(MenuStrings.InsList))
                                    fname = dlg.FileName + "_InsWiringTable.xlsx";
                                else if (refCtrl.Tag.ToString() == this._lcz.GetCaption(MenuStrings.ErpList))
                                    fname = dlg.FileName + "_ErpWiringTable.xlsx";

                                (refCtrl as PnlReportList).ExportToExcel(fname);
                            }
                        }
                    }
                    // The success message follows the loop, so it shows once for the whole export.
                    XtraMessageBox.Show(this._lcz.GetCaption(MenuStrings.ExportSucceed), this._lcz.GetCaption(MenuStrings.Apps), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the first hosted panel of the requested kind, or null; the four PnlReportList
        /// kinds share one type and are told apart only by Tag.
        /// </summary>
        private XtraUserControl GetReportCtrl(ReportType rt)
        {
            XtraUserControl refCtrl = null;
            foreach (XtraUserControl ctrl in this._userCtrls)
            {
                if (rt == ReportType.Drawing)
                {
                    refCtrl = ctrl as PnlSymbolDrawing;
                    if (refCtrl != null)
                        return refCtrl;
                }
                else if (rt == ReportType.WireList)
                {
                    refCtrl = ctrl as PnlWireList;
                    if (refCtrl != null)
                        return refCtrl;
                }
                else if (rt == ReportType.ConnList)
                {
                    refCtrl = ctrl as PnlConnectorList;
                    if (refCtrl != null)
                        return refCtrl;
                }
                else if (rt == ReportType.OptList)
                {
                    refCtrl = ctrl as PnlOptionList;
                    if (refCtrl != null)
                        return refCtrl;
                }
                else if (rt == ReportType.BomList ||
                         rt == ReportType.SubList ||
                         rt == ReportType.InsList ||
                         rt == ReportType.ErpList)
                {
                    refCtrl = ctrl as PnlReportList;
                    // A panel of another type is skipped here, so the search goes on to the next
                    // control.
                    if (refCtrl == null)
                        continue;

                    if (refCtrl.Tag != null)
                    {
                        // Gives the localized caption for the requested list, so a panel matches
                        // only if its Tag was set to that same caption.
                        string tag = this.GetReportTag(rt);
                        if (refCtrl.Tag.ToString() == tag)
                            return refCtrl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Maps each of the four list kinds to its localized caption; any other kind gives an empty
        /// string.
        /// </summary>
        private string GetReportTag(ReportType rt) 
        {
            string tag = string.Empty;
            if (rt == ReportType.BomList) tag = this._lcz.GetCaption(MenuStrings.BomList);
            if (rt == ReportType.SubList) tag = this._lcz.GetCaption(MenuStrings.SubList);
            if (rt == ReportType.InsList) tag = this._lcz.GetCaption(MenuStrings.InsList);
            if (rt == ReportType.ErpList) tag = this._lcz.GetCaption(MenuStrings.ErpList);

            return tag;
        }

        //delegate
        private delegate void Execute();
        /// <summary>
        /// Called with the clicked drawing button's Tag, which names the shape.
        /// </summary>
        private delegate void Drawing(string tag);
        /// <summary>
        /// Called with the clicked export button's Caption, which names the report set.
        /// </summary>
        private delegate void ExportExcel(string type); 
    }
}
