/*
 * Hosts a set of report panels in tabs under a toolbar that exports, saves and draws on them. The
 * constructor takes its project from a report document when one is given, otherwise from the
 * application. It then builds one tab per panel, sets button visibility by caller and active
 * module, localizes captions, and wires clicks through three name-keyed dictionaries of delegates.
 * Excel exports compare the clicked button's localized caption with the same captions to pick
 * panels through GetReportCtrl. Save serializes each panel's per-harness-code data into zipped
 * documents sent in one network message, and the drawing buttons swap the symbol panel's mouse
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using Localization;
using CircuitDesignPackage.Report;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using System.Data.SqlClient;
using NetDataPkg;
using NetDataAccess;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;

namespace ReportResult.Gui
{
    [System.ComponentModel.Localizable(true)]
    public partial class FrmReportResult : DevExpress.XtraEditors.XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Signature for toolbar commands that take no argument; Find, Print, ExportDxf, Save and
        /// InsertMesDB are stored under their button names in _cmds.
        /// </summary>
        private delegate void Execute();
        /// <summary>
        /// Drawing commands receive the button's Tag string, which Shape compares with exactly
        /// "Line", "Circle", "Rectangle" and "Text", the tags given to those buttons by the
        /// designer.
        /// </summary>
        private delegate void Drawing(string tag);
        /// <summary>
        /// Export commands receive the clicked button's caption; ExportReportToExcel works out the
        /// requested report by comparing it with localized captions, so the caption text acts as
        /// the key.
        /// </summary>
        private delegate void ExportExcel(string type);


        
       /// <summary>
       /// Report panels supplied by the caller; the same list drives tab creation, Save and
       /// GetReportCtrl lookups, and null entries are skipped or simply never match.
       /// </summary>
       List<DevExpress.XtraEditors.XtraUserControl> _userCtrls;
       /// <summary>
       /// Project whose name, revision, id and manager ids feed file names and saved documents;
       /// Save and ExportReportToExcel return at once while it is null.
       /// </summary>
       ProjectDB _project;
       /// <summary>
       /// Appended to the suggested Excel file name when it is not null or empty.
       /// </summary>
       string _designName;

       /// <summary>
       /// Buttons routed to barBtn_ItemClick; _cmds below maps each button's Name to the command it
       /// runs.
       /// </summary>
       List<DevExpress.XtraBars.BarButtonItem> _barBtnItems;
       Dictionary<string, Execute> _cmds;
     
       /// <summary>
       /// Buttons routed to barDrawingBtn_ItemClick; every entry in _drawingCmds points at Shape,
       /// and the button Tag decides the shape.
       /// </summary>
       List<DevExpress.XtraBars.BarButtonItem> _barBtnDrawings;
       Dictionary<string, Drawing> _drawingCmds;

       /// <summary>
       /// Buttons routed to barReportBtn_ItemClick; every entry in _excelCmds points at
       /// ExportReportToExcel, which tells reports apart by caption.
       /// </summary>
       List<DevExpress.XtraBars.BarButtonItem> _barBtnReports;
       Dictionary<string, ExportExcel> _excelCmds;



       /// <summary>
       /// Source of the project when no report document is given; also passed to the JSON
       /// serializer in SetLogicReportNetMassage.
       /// </summary>
       IApp _app;

        /// <summary>
        /// Localized captions from this localizer are used both as display text and as comparison
        /// keys during export, so the two uses must come from the same localizer.
        /// </summary>
        MenuLocalizer _lcz;
       
        #endregion

        /// <summary>
        /// Last PnlSymbolDrawing found by InitUI; it decides whether the drawing menu is shown and
        /// is the only panel Shape works on.
        /// </summary>
        PnlSymbolDrawing _psd;

        /// <summary>
        /// True when the constructor got no report document; it restricts the visible buttons and
        /// lets Excel export run whatever the active module is.
        /// </summary>
        private bool _callFromAnotherPlace;

        #region Constructors

       
        /// <summary>
        /// Chains to the main constructor with a null report document, so the project comes from
        /// the application.
        /// </summary>
        public FrmReportResult(IApp app, List<DevExpress.XtraEditors.XtraUserControl> ucs)
            :this(app,ucs,null)
        {
            
        }

        

        public FrmReportResult(IApp app , List<DevExpress.XtraEditors.XtraUserControl> ucs, CircuitDesignPackage.Report.ReportDocument doc)
        {
            // Creates the designer's bars and buttons first, because every step below reads or
            // changes them.
            InitializeComponent();
             
            _app = app;            
             _userCtrls = ucs;

             // With a report document its project is used and the window behaves as the module's
             // own report view.
             if (doc != null)
             {
                 _callFromAnotherPlace = false;
                 _project = doc.Project;
             }
             else
             {
                 _callFromAnotherPlace = true;
                 // If the application or its project is missing, _project stays null and Save and
                 // Excel export do nothing.
                 if(_app != null && _app.Project != null)
                     _project = _app.Project.PDB;
             }

             

             // The lists and dictionaries must exist before InitEvent fills them.
             _barBtnItems = new List< DevExpress.XtraBars.BarButtonItem>();
             _cmds = new Dictionary<string , Execute>();

             _barBtnDrawings = new List< DevExpress.XtraBars.BarButtonItem>();
             _drawingCmds = new Dictionary<string, Drawing>();

             _barBtnReports = new List< DevExpress.XtraBars.BarButtonItem>();
             _excelCmds = new Dictionary<string, ExportExcel>();

             _lcz =  LocalizerUtil.GetMenuLocalizer();

             // InitUI must run before InitButtonVisibility because it sets _psd, which decides
             // whether the drawing menu appears in the logic module.
             InitUI();
             InitButtonVisibility();
             InitButtonLocalization();
             InitEvent();
             
        }

       

        #endregion

        #region UI
        /// <summary>
        /// Wraps each non-null panel in its own tab page, filling the page, and remembers the
        /// symbol drawing panel for later drawing commands.
        /// </summary>
        void InitUI()
        {
            foreach (var uc in _userCtrls)
            {
                if (uc == null)
                    continue;
                DevExpress.XtraTab.XtraTabPage tabPage = new DevExpress.XtraTab.XtraTabPage();
                // Each non-null panel must carry a Tag; its text becomes both the tab name and the
                // tab caption.
                tabPage.Name = uc.Tag.ToString();
                tabPage.Text = uc.Tag.ToString();
                tabPage.Controls.Add(uc);
                // When several symbol drawing panels are present, each one overwrites _psd, so the
                // last one is kept.
                if(uc is PnlSymbolDrawing)
                    _psd = uc as PnlSymbolDrawing;
                Tab.TabPages.Add(tabPage);
                uc.Dock = DockStyle.Fill;
            }

            Tab.Refresh();

           
        }

        /// <summary>
        /// Chooses which export, save and drawing items are shown from how the window was opened
        /// and from the active module name.
        /// </summary>
        void InitButtonVisibility()
        {
            // Opened without a report document: wire list, net list, connector list, option list
            // and DXF export are offered, and saving and drawing stay hidden.
            if (_callFromAnotherPlace)
            {
                barBtn_WireListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barBtn_NetListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barBtn_WireListWithDeviceExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_ConnListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barBtn_OptListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barBtn_DxfExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barBtn_Print.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_BomListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_WiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_InsWiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_ErpWiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_Save.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBtn_InsertMesDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barLinkContainerItem_Drawing.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                // Logic module: wire and connector style lists, saving and DXF export are shown;
                // the drawing menu, hidden by the designer, appears only when a symbol drawing
                // panel exists.
                if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.App_Logic.ToString())
                {
                    barBtn_WireListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_NetListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_WireListWithDeviceExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_ConnListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_OptListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_BomListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_WiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_InsWiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_ErpWiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_Save.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_DxfExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_Print.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_InsertMesDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    if(_psd != null)
                        barLinkContainerItem_Drawing.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                // View module: only the BOM and wiring-table exports are shown. If the active
                // module matches neither name, the designer's defaults remain.
                if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.App_View.ToString())
                {
                    barBtn_WireListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_NetListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_WireListWithDeviceExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_ConnListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_OptListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_BomListExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_WiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barBtn_InsWiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_ErpWiringTableExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_Save.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_DxfExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_Print.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barBtn_InsertMesDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

            }
        }

        /// <summary>
        /// Captions set here are the strings ExportReportToExcel later compares against; buttons
        /// not set here, such as the insert and ERP wiring-table exports, keep their resource
        /// captions.
        /// </summary>
        void InitButtonLocalization()
        {
            barBtn_AllListExcel.Caption = _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_561_outputALL);
            barBtn_WireListExcel.Caption = _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1011_outputWirelist);
            barBtn_NetListExcel.Caption = _lcz.GetCaption (LocalizationPackage.MenuStrings.MENUID_472_outputNetlist);
            barBtn_WireListWithDeviceExcel.Caption = _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1013_outputwirelistwithdevice);
            barBtn_ConnListExcel.Caption = _lcz.GetCaption (LocalizationPackage.MenuStrings.MENUID_571_outputconnectorlist);
            barBtn_OptListExcel.Caption = _lcz.GetCaption (LocalizationPackage.MenuStrings.MENUID_509_outputotherslist);
            barBtn_BomListExcel.Caption = _lcz.GetCaption (LocalizationPackage.MenuStrings.MENUID_589_outputbomlist);
            barBtn_WiringTableExcel.Caption = _lcz.GetCaption (LocalizationPackage.MenuStrings.MENUID_1016_outputWiringTable);                      
        }

       

        #endregion

        #region Event Handler

        /// <summary>
        /// Registers buttons into their three groups, maps each button Name to a delegate and
        /// subscribes one shared click handler per group.
        /// </summary>
        void InitEvent()
        {
            _barBtnItems.Add(barBtn_Find);
            _barBtnItems.Add(barBtn_Print);
            _barBtnItems.Add(barBtn_DxfExport);
            _barBtnItems.Add(barBtn_Save);
            _barBtnItems.Add(barBtn_InsertMesDB);

            _barBtnDrawings.Add(this.barBtn_Line);
            _barBtnDrawings.Add(this.barBtn_Circle);
            _barBtnDrawings.Add(this.barBtn_Rectangle);
            _barBtnDrawings.Add(this.barBtn_Text);

            // Keys are the Name values set by the designer; Dictionary.Add throws if two buttons
            // share a name or if this method runs twice.
            _cmds.Add(barBtn_Find.Name, new Execute(Find));
            _cmds.Add(barBtn_Print.Name, new Execute(Print));
            _cmds.Add(barBtn_DxfExport.Name, new Execute(ExportDxf));
            _cmds.Add(barBtn_Save.Name, new Execute(Save));
            _cmds.Add(barBtn_InsertMesDB.Name, new Execute(InsertMesDB));
            _drawingCmds.Add(barBtn_Line.Name, new Drawing(Shape));
            _drawingCmds.Add(barBtn_Circle.Name, new Drawing(Shape));
            _drawingCmds.Add(barBtn_Rectangle.Name, new Drawing(Shape));
            _drawingCmds.Add(barBtn_Text.Name, new Drawing(Shape));           
            
            
            _barBtnReports.Add(barBtn_AllListExcel);
            _barBtnReports.Add(barBtn_WireListExcel);
            _barBtnReports.Add(barBtn_WireListWithDeviceExcel);
            _barBtnReports.Add(barBtn_ConnListExcel);
            _barBtnReports.Add(barBtn_OptListExcel);
            _barBtnReports.Add(this.barBtn_NetListExcel);
            _barBtnReports.Add(barBtn_BomListExcel);
            _barBtnReports.Add(barBtn_WiringTableExcel);
            _barBtnReports.Add(barBtn_InsWiringTableExcel);
            _barBtnReports.Add(barBtn_ErpWiringTableExcel);

            // All ten report buttons share one delegate; the caption passed at click time selects
            // the report.
            _excelCmds.Add(barBtn_AllListExcel.Name , new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_WireListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_WireListWithDeviceExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_ConnListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_OptListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_NetListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_BomListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_WiringTableExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_InsWiringTableExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_ErpWiringTableExcel.Name, new ExportExcel(ExportReportToExcel));

            // Each button is subscribed once here; subscribing again would run its command twice
            // per click.
            foreach (var b in _barBtnItems)
                b.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtn_ItemClick);
            foreach (var b in _barBtnDrawings)
                b.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barDrawingBtn_ItemClick);
            foreach (var b in _barBtnReports)
                b.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barReportBtn_ItemClick);
            
            
            
        }

        /// <summary>
        /// Looks up the command by the clicked item's Name; items that are not BarButtonItems or
        /// have no entry are ignored.
        /// </summary>
        void barBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarButtonItem it = e.Item as DevExpress.XtraBars.BarButtonItem;
            if (it == null)
                return;
            string name = it.Name;
            if (!_cmds.ContainsKey(name))
                return;
            Execute ftr = _cmds[name];
            if (ftr != null)
                ftr();
        }
        /// <summary>
        /// Buttons with no Tag are ignored; a Tag that is not a string reaches Shape as null and
        /// matches no shape.
        /// </summary>
        void barDrawingBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarButtonItem it = e.Item as DevExpress.XtraBars.BarButtonItem;
            if (it == null)
                return;
            string name = it.Name;
            if (!_drawingCmds.ContainsKey(name))
                return;
            Drawing ftr = _drawingCmds[name];
            if (ftr != null && it.Tag != null)
                ftr(it.Tag as string);
        }

        /// <summary>
        /// Passes the caption rather than the name, because ExportReportToExcel identifies the
        /// report from its localized text.
        /// </summary>
        void barReportBtn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraBars.BarButtonItem it = e.Item as DevExpress.XtraBars.BarButtonItem;
            if (it == null)
                return;
            string name = it.Name;
            if (!_excelCmds.ContainsKey(name))
                return;
            ExportExcel ftr = _excelCmds[name];
            if (ftr != null)
                ftr(it.Caption);

        }

        #endregion

        #region Commands

        /// <summary>
        /// Shows the localized coming-soon notice without doing anything else; Print behaves the
        /// same way.
        /// </summary>
        void Find()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_508_ComingSoon),
                _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1197_info), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        void Print()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_508_ComingSoon),
                _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1197_info), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Save 
        /// <summary>
        /// Builds one create query and one update query, lets SetLogicReportNetMassage add each
        /// tagged panel's document to one of them, and sends both in one message as the current
        /// user and module.
        /// </summary>
        void Save()
        {
            if (_project == null)
                return;

            NetQuery docCreateQuery = new NetQuery(Operations.Create);
            NetQuery docUpdateQuery = new NetQuery(Operations.Update);
            foreach (var uc in _userCtrls)
            {
                if (uc == null)
                    continue;
                if (uc.Tag == null)
                    continue;

                SetLogicReportNetMassage(docCreateQuery, docUpdateQuery, uc);
            }

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, AccessConfigService.AccessConfiguration.ActiveModule);
            msg.Queries.Add(docCreateQuery);
            msg.Queries.Add(docUpdateQuery);

            MessageSender sender = new MessageSender(msg);

            NetMessage retMsg = sender.Send(true);
            string ret = _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1109_failed);
            // The message defaults to failed and turns to succeeded only when NetObjBool.ProperMsg
            // accepts the reply.
            if (NetObjBool.ProperMsg(retMsg))
                ret = _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_845_Suceeded);
            DevExpress.XtraEditors.XtraMessageBox.Show(ret,_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1197_info), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Turns one panel into a report document: the panel type picks the report category and the
        /// project's manager id, and its per-harness-code dictionary is serialized to JSON bytes
        /// and zipped. Panels of any other type leave reportType empty and add nothing to either
        /// query.
        /// </summary>
        void SetLogicReportNetMassage(NetQuery createQuery, NetQuery updateQuery, Control userControl)
        {
            SzDoc doc = new SzDoc();

            string reportType = string.Empty;
            // This placeholder never reaches the document: a matching panel replaces it, and a
            // non-matching one returns early below.
            byte[] content = new byte[] { 0x00 };
            PnlWireList wAdapter = userControl as PnlWireList;
            string emptyStr = "";
            string emptyCode = "#Empty code";
            if (wAdapter != null)
            {
                reportType = ReportType.Report_Wirelist.ToString();
                doc.Id = _project.WireListMgrId;
                // An empty harness code key is renamed to "#Empty code" before serializing, in the
                // dictionary the panel returned; Add throws if that key already exists. Example:
                // keys "" and "H1" become "#Empty code" and "H1".
                var dic = wAdapter.WireListPerHarnesscode;
                if (dic.ContainsKey(emptyStr))
                {
                    var tmp = dic[emptyStr];
                    dic.Remove(emptyStr);
                    dic.Add(emptyCode, tmp);
                }
                content = CircuitDesignPresentor.IO.IOHelper.SzJsonAndToBytes(_app , dic ,string.Empty);

            }

            PnlConnectorList cAdapter = userControl as PnlConnectorList;
            if (cAdapter != null)
            {
                reportType = ReportType.Report_Connector.ToString();
                doc.Id = _project.ConnListMgrId;
                var dic = cAdapter.ConnectorListPerHarnesscode;
                if (dic.ContainsKey(emptyStr))
                {
                    var tmp = dic[emptyStr];
                    dic.Remove(emptyStr);
                    dic.Add(emptyCode, tmp);
                }
                content = CircuitDesignPresentor.IO.IOHelper.SzJsonAndToBytes(_app, dic, string.Empty);
            }

            PnlOptionList oAdapter = userControl as PnlOptionList;
            if (oAdapter != null)
            {
                reportType = ReportType.Report_Options.ToString();
                doc.Id = _project.OptionListMgrId;
                var dic = oAdapter.OptionListPerHarnesscode;
                if (dic.ContainsKey(emptyStr))
                {
                    var tmp = dic[emptyStr];
                    dic.Remove(emptyStr);
                    dic.Add(emptyCode, tmp);
                }
                content = CircuitDesignPresentor.IO.IOHelper.SzJsonAndToBytes(_app, dic, string.Empty);
            }

            PnlSymbolDrawing sAdapter = userControl as PnlSymbolDrawing;
            if (sAdapter != null)
            {
                reportType = ReportType.Report_SymbolDrawing.ToString();
                doc.Id = _project.SymbolDrawingMgrId;
                var dic = sAdapter.SymbolsByHarnesscode;
                if (dic.ContainsKey(emptyStr))
                {
                    var tmp = dic[emptyStr];
                    dic.Remove(emptyStr);
                    dic.Add(emptyCode, tmp);
                }
                content = CircuitDesignPresentor.IO.IOHelper.SzJsonAndToBytes(_app, dic, string.Empty);
            }

            // RelationId ties the document to the project; the checks below drop panels with no
            // report type, no manager id or no project id.
            doc.RelationId = _project.Id;

            if (string.IsNullOrEmpty(reportType))
                return;
            if (string.IsNullOrEmpty(doc.Id))
                return;
            if (string.IsNullOrEmpty(doc.RelationId))
                return;


            doc.CategoryName = reportType;

            // Tag joins project name, revision and user with slashes, for example "P1/B/u1".
            doc.Tag = _project.Name + "/" + _project.Revision + "/"
           + AccessConfigService.AccessConfiguration.User;

            doc.CreationDate = DateTime.Now.ToString("yyyy-MM-dd");

            

            // Content is zipped only when the serializer returned at least one byte; otherwise
            // doc.Content keeps its default.
            if (content != null && content.Length > 0)
                doc.Content = CircuitDesignPresentor.IO.IOHelper.Zip(ref content);

            // A ReportMgr document with this id already on the server sends this one to the update
            // query, otherwise to the create query; the same adder is used, and the query's
            // operation makes the difference.
            bool isExist = ExistDocument(doc.Id);
            if (isExist)
                NetObjAdder.AddCreateReportMgr(doc, updateQuery);
            else
                NetObjAdder.AddCreateReportMgr(doc, createQuery);     
        }


        #endregion
        
        void InsertMesDB()
        {             
            string strConn = "Server=203.0.113.10;Database=MesDb;User Id=<db-user>;Password=<db-password>";           
            SqlConnection conn = new SqlConnection(strConn);
            conn.Open();
            
            string query = string.Empty;
            SqlCommand cmd = new SqlCommand(query, conn);
            conn.Close();
            MessageBox.Show("Completed Inserting Data.");            
        }

        /// <summary>
        /// Switches the mouse tool of the design for the harness code currently shown in the symbol
        /// panel; a missing panel, map, key or design leaves everything unchanged.
        /// </summary>
        void Shape(string tag)
        {
            if(_psd == null)
                return;
            if(_psd._designMapPerHnc == null)
                return;
            string hnc = _psd.Hnc;
            if(!_psd._designMapPerHnc.ContainsKey(hnc))
                return;
            ICircuitDesign design = _psd._designMapPerHnc[hnc];
            if(design == null)
                return;
      
            // Assigning Presentor.Controller replaces the active tool, so each shape tag installs
            // its own draw tool on the design's presentor.
            if(tag == "Line")
            {
                design.Presentor.Controller = new ZenbeNex.Controller.SegmentDrawTool(design.Presentor);                
            }

            if(tag == "Circle")
            {
                design.Presentor.Controller = new ZenbeNex.Controller.CircleDrawTool(design.Presentor);
            }

            if(tag == "Rectangle")
            {
                design.Presentor.Controller = new ZenbeNex.Controller.RectDrawTool(design.Presentor);
            }

            if(tag == "Text")
            {
                // Text first asks for the text and its style in a dialog; cancelling keeps the
                // current controller.
                DialogUI.DlgSinglelineText dlg = new  DialogUI.DlgSinglelineText(string.Empty, true, design.Presentor.View.SurfaceColor , null);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    CircuitDesignPackage.Data.TextProperties prop = CircuitDesignPresentor.Util.GUIUtil.GetTextProperties(dlg);
                    if (prop == null)
                        return;
                    
                    ZenbeNex.IFigure figure = null ;
                    // The align-box checkbox chooses between an AlignBoxTextFigure, which also
                    // carries the align category, and a plain TextFigure; both are built at the
                    // origin.
                    if (dlg.ceUseAlignBox.Checked)
                    {
                        figure = new ZenbeNex.AlignBoxTextFigure(prop.Content, prop.FontFamily, prop.Style, new Lemonade.Mathmatics.PointD(0, 0), prop.Height) { FillColor = prop.Color, Tag = prop.Tag, AlignCategory = prop.AlignCatg };
                    }
                    else
                    {
                        figure = new ZenbeNex.TextFigure(prop.Content, prop.FontFamily, prop.Style, new Lemonade.Mathmatics.PointD(0, 0), prop.Height) { FillColor = prop.Color, Tag = prop.Tag };
                    }

                    // The figure is handed to a paste tool as its only figure, and that tool
                    // becomes the presentor's controller.
                    ZenbeNex.Controller.PasteDrawTool tool = new ZenbeNex.Controller.PasteDrawTool(design.Presentor , new List<ZenbeNex.IFigure> () {figure});
                    design.Presentor.Controller = tool;
                }
            }
        }

        /// <summary>
        /// Returns true unless the lookup in the ReportMgr table for the active module returns null
        /// for this id.
        /// </summary>
        bool ExistDocument(string reportId)
        {
            bool bResult = true;

            SzReportDoc doc = NetObjGetter.FindOneDocument<SzReportDoc>(NetDataPkg.Tables.ReportMgr, reportId,
                AccessConfigService.AccessConfiguration.ActiveModule);

            if (doc == null)
                bResult = false;

            return bResult;
        }

        /// <summary>
        /// Writes one DXF file per harness code from the symbol drawing panel's _cadMap into a
        /// folder the user picks; a missing panel or map shows the same DXF failure message.
        /// </summary>
        void ExportDxf()
        {
            XtraUserControl ctrl = GetReportCtrl(ReportType.Report_SymbolDrawing);
            if (ctrl == null)
            {
                XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1117_Dxfexportfail),
                   _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_481_error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PnlSymbolDrawing sdAdapter = ctrl as PnlSymbolDrawing;
            if (sdAdapter == null) {
                XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1117_Dxfexportfail),
                 _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_481_error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(sdAdapter._cadMap == null) {
                XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1117_Dxfexportfail),
                 _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_481_error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            CircuitDesignPresentor.ExportToCadFile exporter = new CircuitDesignPresentor.ExportToCadFile();
            var dlg = new System.Windows.Forms.FolderBrowserDialog();

            // Cancelling the folder dialog disposes it and exports nothing.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                dlg.Dispose();
                dlg = null;
                return;
            }
            string hnc = string.Empty;
            // Each key becomes a file name, and an empty key becomes "Empty Harnesscode": keys
            // "H1" and "" write H1.dxf and Empty Harnesscode.dxf.
            foreach (string hn in sdAdapter._cadMap.Keys)
            {
                hnc = hn;
                if (string.IsNullOrEmpty(hnc))
                    hnc = "Empty Harnesscode";
                exporter.Excute(sdAdapter._cadMap[hn], dlg.SelectedPath, hnc + ".dxf");
            }

            Localization.MenuLocalizer localizer = Localization.LocalizerUtil.GetMenuLocalizer();
            string msg = localizer.GetCaption(LocalizationPackage.MenuStrings.MENUID_793_success);
            XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// Works in two phases: the caption picks which panels to export, then a save dialog picks
        /// the base file name and each chosen panel writes its own workbook.
        /// </summary>
        void ExportReportToExcel(string type)
        {

            if (_project == null)
                return;
            List<XtraUserControl> targets = new List<XtraUserControl>();
        
            string title = string.Empty;
            XtraUserControl target;

            // Targets are only collected in the logic module or when opened without a report
            // document; otherwise, and for captions matching no branch such as the BOM and
            // wiring-table ones, the no-data error is shown.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.App_Logic.ToString() || _callFromAnotherPlace)
            {
                // The all-lists caption matches every branch, so it collects the wire list, wire
                // list with device, connector, option and net list panels in that order, skipping
                // those not present.
                if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_1011_outputWirelist)) || type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                {
                    target = GetReportCtrl(ReportType.Report_Wirelist);
                    if (target != null)
                        targets.Add(target);
                    title = "WireList";
                }


                if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_1013_outputwirelistwithdevice)) || type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                    if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_1013_outputwirelistwithdevice)) || type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                {
                    target = GetReportCtrl(ReportType.Report_WirelistwithDevice);
                    if (target != null)
                        targets.Add(target);
                    title = "WireListWithDevice";
                }

                if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_571_outputconnectorlist)) || type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                {
                    target = GetReportCtrl(ReportType.Report_Connector);
                    if (target != null)
                        targets.Add(target);
                    title = "ConnectorList";
                }

                if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_509_outputotherslist)) || type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                {
                    target = GetReportCtrl(ReportType.Report_Options);
                    if (target != null)
                        targets.Add(target);
                    title = "OptionList";
                }

                if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_472_outputNetlist)) || type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                {
                    target = GetReportCtrl(ReportType.Report_NetList);
                    if (target != null)
                        targets.Add(target);
                    title = "NetList";
                }
            
            }
           

            // Nothing to export, either because no branch matched or because none of the requested
            // panels exists.
            if (targets.Count == 0)
            {
                XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1118_Noreportdataindesign),
                         _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_481_error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string fullName = string.Empty;
            var fTrg = new System.Windows.Forms.SaveFileDialog();
            fTrg.RestoreDirectory = false;
            fTrg.InitialDirectory = "C:";
            // Suggested name is name and revision joined by a dash: project P1 revision B gives
            // P1-B, or P1-B-D1 when _designName is D1.
            fTrg.FileName = _project.Name + "-" + _project.Revision;
            if (!string.IsNullOrEmpty(_designName))
                fTrg.FileName = fTrg.FileName + "-" + _designName;

            // The xlsx filter is set only for a single report; the all-lists case writes several
            // files whose suffixes are added below.
            if (type != _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                fTrg.Filter = "Xls files(*.xlsx) | *.xlsx";
           
            if (fTrg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                fTrg.Dispose();
                fTrg = null;
                return;
            }

            fullName = fTrg.FileName;

            

            // For a single report fullName stays the dialog's path; for all-lists each panel
            // replaces it with that path plus its own suffix, so ...\P1-B gives
            // ...\P1-B_WireList.xlsx and ...\P1-B_NetList.xlsx.
            foreach (var t in targets)
            {
                target = t;

                if (target is PnlWireList)
                {
                    PnlWireList wl = target as PnlWireList;
                    if (wl == null)
                        continue;
                    var obj = wl.Tag;
                
                    if (obj == null)
                        continue;
                    // A wire list panel is written only when its Tag equals the wire list or wire
                    // list reference caption; the reference one always gets the "
                    // [Reference].xlsx" suffix and uses ExportToExcel instead of the spreadsheet
                    // writer.
                    if (obj.ToString() == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_1011_outputWirelist)))
                    {
                        if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                            fullName = fTrg.FileName + "_WireList.xlsx";
                        wl.WriteToExcelThroughSpreadsheet(fullName);
                    }
                    else if (obj.ToString() == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_1012_outputWirelistReference)))
                    {
                        fullName = fTrg.FileName + " [Reference].xlsx";
                        wl.ExportToExcel(fullName);
                    }

                }
                else if (target is PnlNetList)
                {
                    PnlNetList nl = target as PnlNetList;
                    if (nl == null)
                        continue;
                    if (nl.Tag == null)
                        continue;
                    // A net list panel is written only when its Tag equals the net list caption.
                    if (nl.Tag.ToString() == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_472_outputNetlist)))
                    {
                        if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                            fullName = fTrg.FileName + "_NetList.xlsx";
                        nl.WriteToExcelThroughSpreadsheet(fullName);
                    }
                }

                else if (target is PnlWireListWithDevice)
                {
                    // Wire list with device and connector list panels are written without any Tag
                    // check.
                    PnlWireListWithDevice wl = target as PnlWireListWithDevice;
                    if (wl == null)
                        continue;
             
                    if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                        fullName = fTrg.FileName + "_WireListWithDevice.xlsx";
                    wl.WriteToExcelThroughSpreadsheet(fullName);
                }

                else if (target is PnlConnectorList)
                {
                    PnlConnectorList cl = target as PnlConnectorList;
                    if (cl == null)
                        continue;
                    if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                        fullName = fTrg.FileName + "_ConnectorList.xlsx";
                    cl.WriteToExcelThroughSpreadsheet(fullName);
                }

                else if (target is PnlOptionList)
                {
                    // Option lists go through ExportToExcel rather than the spreadsheet writer
                    // used by the other lists.
                    PnlOptionList cl = target as PnlOptionList;
                    if (cl == null)
                        continue;
                    if (type == _lcz.GetCaption((LocalizationPackage.MenuStrings.MENUID_561_outputALL)))
                        fullName = fTrg.FileName + "_OptionList.xlsx";
                    cl.ExportToExcel(fullName);
                }

             
            }

            // Shown once the loop finishes, even when the Tag checks skipped every panel.
            XtraMessageBox.Show(_lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_793_success),
                 _lcz.GetCaption(LocalizationPackage.MenuStrings.MENUID_1197_info), MessageBoxButtons.OK , MessageBoxIcon.Information);               
        }

        #endregion

        #region Utilities

        
        /// <summary>
        /// Returns the first panel in _userCtrls whose class matches the report type, or null if
        /// none does; ret is recast for every entry, so a list without a match ends with null.
        /// </summary>
        XtraUserControl GetReportCtrl(ReportType rt)
        {
            XtraUserControl ret = null;

            foreach (var ctrl in _userCtrls)
            {
                if (rt == ReportType.Report_Wirelist) 
                {   
                        ret = ctrl as PnlWireList;
                        if (ret != null)
                            return ret;
                }

                else if (rt == ReportType.Report_WirelistwithDevice)
                {
                    ret = ctrl as PnlWireListWithDevice;
                    if (ret != null)
                        return ret;
                }
                else if (rt == ReportType.Report_Connector)
                {
                   
                        ret = ctrl as PnlConnectorList;
                        if (ret != null)
                            return ret;
                }

                else if (rt == ReportType.Report_Options)
                {
                    ret = ctrl as PnlOptionList;
                    if (ret != null)
                        return ret;
                }
                else if (rt == ReportType.Report_SymbolDrawing)
                {
                    ret = ctrl as PnlSymbolDrawing;
                    if (ret != null)
                        return ret;
                }
                else if (rt == ReportType.Report_NetList)
                {
                    ret = ctrl as PnlNetList;
                    if (ret != null)
                        return ret;
                }

            }

            return ret;
        }

        #endregion
    }
}
