/*
 * Shows a set of report panels as tabs and drives a toolbar that exports, saves and draws on them.
 * The constructor wraps each supplied control in its own tab. It then sets button visibility from
 * the active module and from whether a ReportDocument was given, localizes the captions, and maps
 * each button name to a delegate in one of three dictionaries. Clicks are routed by button name:
 * plain commands run directly, drawing buttons pass their Tag to Shape, and Excel buttons pass
 * their caption to ExportReportToExcel, which compares it with the same localized strings. Save
 * gathers one serialized document per found report panel into a single network message and sends
 * it, while GetReportCtrl finds panels by their concrete type in the shared control list.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Util; (no file declares this namespace)
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
// using ReportResult.Controller; (no file declares this namespace)
using CircuitDesignPackage.Report;
using ZenbeNex;
using CircuitDesignPackage.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;
using NetDataAccess;
using CircuitDesignPresentor.Util;
// using Lemonade.Utility; (no file declares this namespace)
using System.ComponentModel;
using NetDataPkg;
using AccessConfigService;
using CommPackage;
using Localization;
using LocalizationPackage;
using DevExpress.XtraBars;
using CircuitDesignPresentor;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using DialogUI;
using MongoDB.Bson;
using System.Data.SqlClient;

namespace ReportResult.Gui
{
    /*
     * FrmReportResult
     * 
     * purpse : reporting viewer and convert to excel file for part list bom list wire list, connector list, option list
     */
    [Localizable(true)]
    public class FrmReportResult : XtraUserControl
    {
        /// <summary>
        /// Overload for callers without a ReportDocument. Passing null makes the viewer take its
        /// project from the application and use the reduced button set.
        /// </summary>
        public FrmReportResult(IApp app,List<XtraUserControl> ucs) : this(app,ucs,null)
        {   
        }

        /// <summary>
        /// Order matters here. The dictionaries must exist before InitEvent fills them. InitUI must
        /// run before InitButtonVisibility, because the drawing menu is shown only when InitUI
        /// found a PnlSymbolDrawing. If neither the document nor the application supplies a
        /// project, _project stays null, and Save and ExportReportToExcel then return at once.
        /// </summary>
        public FrmReportResult(IApp app, List<XtraUserControl> ucs, ReportDocument doc)
        {
            InitializeComponent();
            _app = app;
            _userCtrls = ucs;

            if(doc != null)
            {
                _callFromAnotherPlace = false;
                _project = doc.Project;
            }
            else
            {
                _callFromAnotherPlace = true;
                if (_app != null && _app.Project != null)
                    _project = _app.Project.PDB;
            }
            _barBtnItems = new List<BarButtonItem>();
            _cmds = new Dictionary<string, Execute>();

            _barBtnDrawings = new List<BarButtonItem>();
            _drawingCmds = new Dictionary<string, Drawing>();

            _barBtnReports = new List<BarButtonItem>();
            _excelCmds = new Dictionary<string, ExportExcel>();

            // _lcz must be set before InitButtonLocalization. The captions it produces are later
            // compared as report keys in ExportReportToExcel, so both places must use the same
            // localizer strings.
            _lcz = LocalizerUtil.GetMenuLocalizer();

            InitUI();
            InitButtonVisibility();
            InitButtonLocalization();
            InitEvent();
        }

        /// <summary>
        /// Signatures for the three click routes. Execute takes nothing, Drawing receives a button
        /// Tag such as "Line", and ExportExcel receives a button caption.
        /// </summary>
        private delegate void Execute();
        private delegate void Drawing(string tag);
        private delegate void ExportExcel(string type);

        /// <summary>
        /// Report panels supplied by the caller. InitUI, Save and GetReportCtrl all walk this same
        /// list, and GetReportCtrl picks the first panel of a given type from it.
        /// </summary>
        List<XtraUserControl> _userCtrls;

        /// <summary>
        /// Project whose name, revision, id and manager ids feed the export file names and the
        /// saved documents. It is null when the viewer was built from an app without a project.
        /// </summary>
        private ProjectDB _project;

        /// <summary>
        /// Command buttons and the delegate each one runs, keyed by the button's Name. The drawing
        /// and Excel list/dictionary pairs below follow the same scheme.
        /// </summary>
        List<BarButtonItem> _barBtnItems;
        Dictionary<string, Execute> _cmds;

        List<BarButtonItem> _barBtnDrawings;
        Dictionary<string, Drawing> _drawingCmds;

        /// <summary>
        /// Excel export buttons. Their captions, not their names, decide which report
        /// ExportReportToExcel writes.
        /// </summary>
        List<BarButtonItem> _barBtnReports;
        Dictionary<string, ExportExcel> _excelCmds;

        IApp _app;
        /// <summary>
        /// Menu localizer used for button captions, message texts and the caption matching in
        /// ExportReportToExcel.
        /// </summary>
        MenuLocalizer _lcz;

        /// <summary>
        /// The last PnlSymbolDrawing found by InitUI, or null. Shape returns early without it, and
        /// the drawing menu stays hidden.
        /// </summary>
        PnlSymbolDrawing _psd;

        /// <summary>
        /// True when no ReportDocument was passed. It selects the reduced button set and lets
        /// ExportReportToExcel select panels whatever the active module is.
        /// </summary>
        bool _callFromAnotherPlace;

        /// <summary>
        /// Puts each non-null panel in its own tab, named and titled by item.Tag.ToString(), so
        /// every such panel needs a non-null Tag or this call throws. Null entries are skipped. If
        /// two PnlSymbolDrawing panels are supplied, the later one becomes _psd.
        /// </summary>
        private void InitUI()
        {
            foreach(XtraUserControl item in _userCtrls)
            {
                if (item == null) continue;

                XtraTabPage page = new XtraTabPage();
                page.Name = item.Tag.ToString();
                page.Text = item.Tag.ToString();
                page.Controls.Add(item);

                if (item is PnlSymbolDrawing)
                    _psd = item as PnlSymbolDrawing;

                Tab.TabPages.Add(page);
                item.Dock = DockStyle.Fill;
            }

            Tab.Refresh();
       
        }

        /// <summary>
        /// Handles three cases: a viewer without a document, the Logic module and the harnessing
        /// module. Buttons not set in the active case keep their designer visibility.
        /// barBtn_AllListExcel and barBtn_Find are never changed here, and with a document plus any
        /// other module none of these assignments run.
        /// </summary>
        private void InitButtonVisibility()
        {
            if(_callFromAnotherPlace)
            {
                // Without a document, the list exports, DXF and XML stay available. Save, Print,
                // the BOM and wiring table exports, the database insert and the drawing menu are
                // hidden.
                barBtn_WireListExcel.Visibility = BarItemVisibility.Always;
                barBtn_NetListExcel.Visibility = BarItemVisibility.Always;
                barBtn_WireListWithDeviceExcel.Visibility = BarItemVisibility.Never;
                barBtn_ConnListExcel.Visibility = BarItemVisibility.Always;
                barBtn_OptListExcel.Visibility = BarItemVisibility.Always;

                barBtn_DxfExport.Visibility = BarItemVisibility.Always;
                barBtn_XMLExport.Visibility = BarItemVisibility.Always;
                barBtn_Print.Visibility = BarItemVisibility.Never;
                barBtn_BomListExcel.Visibility = BarItemVisibility.Never;
                barBtn_WiringTableExcel.Visibility = BarItemVisibility.Never;
                barBtn_InsWiringTableExcel.Visibility = BarItemVisibility.Never;
                barBtn_ErpWiringTableExcel.Visibility = BarItemVisibility.Never;
                barBtn_Save.Visibility = BarItemVisibility.Never;
                barBtn_InsertMesDB.Visibility = BarItemVisibility.Never;
                barLinkContainerItem_Drawing.Visibility = BarItemVisibility.Never;
            }
            else
            {
                // ActiveModule is compared as text with the Apps enum names. The two module checks
                // are separate ifs, so a module matching neither leaves every button as the
                // designer set it.
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                {
                    barBtn_WireListExcel.Visibility = BarItemVisibility.Always;
                    barBtn_NetListExcel.Visibility = BarItemVisibility.Always;
                    barBtn_WireListWithDeviceExcel.Visibility = BarItemVisibility.Always;
                    barBtn_ConnListExcel.Visibility = BarItemVisibility.Always;
                    barBtn_OptListExcel.Visibility = BarItemVisibility.Always;
                    barBtn_BomListExcel.Visibility = BarItemVisibility.Never;
                    barBtn_WiringTableExcel.Visibility = BarItemVisibility.Never;
                    barBtn_InsWiringTableExcel.Visibility = BarItemVisibility.Never;
                    barBtn_ErpWiringTableExcel.Visibility = BarItemVisibility.Never;
                    barBtn_Save.Visibility = BarItemVisibility.Always;
                    barBtn_DxfExport.Visibility = BarItemVisibility.Always;
                    barBtn_XMLExport.Visibility = BarItemVisibility.Always;
                    barBtn_Print.Visibility = BarItemVisibility.Never;
                    barBtn_InsertMesDB.Visibility = BarItemVisibility.Never;
                    // The drawing menu appears only when a symbol drawing panel exists, since
                    // Shape works through _psd. Otherwise it keeps the hidden state set in
                    // InitializeComponent.
                    if(_psd != null)
                        barLinkContainerItem_Drawing.Visibility = BarItemVisibility.Always;
                }
                // The harnessing module shows only the BOM and wiring table buttons.
                // ExportReportToExcel selects nothing outside the Logic branch, so these buttons
                // end at the "no report data" warning.
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.HARNESSING.ToString())
                {
                    barBtn_WireListExcel.Visibility = BarItemVisibility.Never;
                    barBtn_NetListExcel.Visibility = BarItemVisibility.Never;
                    barBtn_WireListWithDeviceExcel.Visibility = BarItemVisibility.Never;
                    barBtn_ConnListExcel.Visibility = BarItemVisibility.Never;
                    barBtn_OptListExcel.Visibility = BarItemVisibility.Never;
                    barBtn_BomListExcel.Visibility = BarItemVisibility.Always;
                    barBtn_WiringTableExcel.Visibility = BarItemVisibility.Always;
                    barBtn_InsWiringTableExcel.Visibility = BarItemVisibility.Never;
                    barBtn_ErpWiringTableExcel.Visibility = BarItemVisibility.Never;
                    barBtn_Save.Visibility = BarItemVisibility.Never;
                    barBtn_DxfExport.Visibility = BarItemVisibility.Never;
                    barBtn_XMLExport.Visibility = BarItemVisibility.Never;
                    barBtn_Print.Visibility = BarItemVisibility.Never;
                    barBtn_InsertMesDB.Visibility = BarItemVisibility.Never;
                }
            }
        }

        /// <summary>
        /// These captions double as report keys: barReportBtn_ItemClick passes a button's caption,
        /// and ExportReportToExcel compares it with the same GetCaption results. A caption changed
        /// here without the matching comparison ends at the no-data warning. The BOM and wiring
        /// table captions are set as well, but no comparison in ExportReportToExcel matches them.
        /// </summary>
        private void InitButtonLocalization()
        {
            barBtn_AllListExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST);
            barBtn_WireListExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_WIRE_LIST);
            barBtn_NetListExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_NET_LIST);
            barBtn_WireListWithDeviceExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_WIRE_LIST_WITH_DEVICE);
            barBtn_ConnListExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_CONNECTOR_LIST);
            barBtn_OptListExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_OPTION_LIST);
            barBtn_BomListExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_BOM_LIST);
            barBtn_WiringTableExcel.Caption = _lcz.GetCaption(MenuStrings.UI_REPORT_WIRING_TABLE);
        }

        /// <summary>
        /// Fills the button lists and the name-to-delegate maps, then attaches one shared handler
        /// per list. Dictionary.Add throws on a repeated key, so every button in a map needs a
        /// distinct Name. All four drawing buttons share Shape and all ten Excel buttons share
        /// ExportReportToExcel; the Tag or the caption, not the delegate, tells them apart.
        /// </summary>
        private void InitEvent()
        {
            _barBtnItems.Add(barBtn_Find);
            _barBtnItems.Add(barBtn_Print);
            _barBtnItems.Add(barBtn_DxfExport);
            _barBtnItems.Add(barBtn_XMLExport);
            _barBtnItems.Add(barBtn_Save);
            _barBtnItems.Add(barBtn_InsertMesDB);

            _barBtnDrawings.Add(barBtn_Line);
            _barBtnDrawings.Add(barBtn_Circle);
            _barBtnDrawings.Add(barBtn_Rectangle);
            _barBtnDrawings.Add(barBtn_Text);

            _cmds.Add(barBtn_Find.Name,new Execute(Find));
            _cmds.Add(barBtn_Print.Name, new Execute(Print));
            _cmds.Add(barBtn_DxfExport.Name, new Execute(ExportDxf));
            _cmds.Add(barBtn_XMLExport.Name, new Execute(ExportXML));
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
            _barBtnReports.Add(barBtn_NetListExcel);
            _barBtnReports.Add(barBtn_BomListExcel);
            _barBtnReports.Add(barBtn_WiringTableExcel);
            _barBtnReports.Add(barBtn_InsWiringTableExcel);
            _barBtnReports.Add(barBtn_ErpWiringTableExcel);

            _excelCmds.Add(barBtn_AllListExcel.Name,new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_WireListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_WireListWithDeviceExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_ConnListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_OptListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_NetListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_BomListExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_WiringTableExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_InsWiringTableExcel.Name, new ExportExcel(ExportReportToExcel));
            _excelCmds.Add(barBtn_ErpWiringTableExcel.Name, new ExportExcel(ExportReportToExcel));

            foreach (BarButtonItem item in _barBtnItems)
                item.ItemClick += barBtn_ItemClick;

            foreach (BarButtonItem item in _barBtnDrawings)
                item.ItemClick += barDrawingBtn_ItemClick;

            foreach (BarButtonItem item in _barBtnReports)
                item.ItemClick += barReportBtn_ItemClick;
        }

        #region Event handler
        /// <summary>
        /// Looks up the clicked item's Name in _cmds and runs the matching command. Items that are
        /// not BarButtonItems, or whose names are not registered, are ignored.
        /// </summary>
        private void barBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem barBtn = e.Item as BarButtonItem;
            if (barBtn == null) return;

            string name = barBtn.Name;
            if (_cmds.ContainsKey(name) == false) return;

            Execute cmd = _cmds[name];
            if (cmd != null) cmd.Invoke();
        }

        /// <summary>
        /// Passes the button's Tag to Shape. A null Tag skips the call, and a Tag that is not a
        /// string arrives as null, which matches no shape.
        /// </summary>
        private void barDrawingBtn_ItemClick(object sender,ItemClickEventArgs e)
        {
            BarButtonItem barBtn = e.Item as BarButtonItem;
            if (barBtn == null) return;

            string name = barBtn.Name;
            if (_drawingCmds.ContainsKey(name) == false) return;

            Drawing cmd = _drawingCmds[name];
            if(cmd != null)
            {
                object tagObj = barBtn.Tag;
                if (tagObj != null)
                    cmd(tagObj as string);
            }
        }

        /// <summary>
        /// Passes the button's current caption, not its name, so the export is chosen by localized
        /// text.
        /// </summary>
        private void barReportBtn_ItemClick(object sender,ItemClickEventArgs e)
        {
            BarButtonItem barBtn = e.Item as BarButtonItem;
            if (barBtn == null) return;

            string name = barBtn.Name;
            if (_excelCmds.ContainsKey(name) == false) return;

            ExportExcel cmd = _excelCmds[name];
            if (cmd != null) cmd(barBtn.Caption);
        }

        #endregion

        #region Event Routine

        private void Find()
        {
            XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.UI_API_NOT_IMPLEMENTED), _lcz.GetCaption(MenuStrings.UI_NOTICE),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void Print()
        {
            XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.UI_API_NOT_IMPLEMENTED), _lcz.GetCaption(MenuStrings.UI_NOTICE),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Builds one network message for the whole save. Each of the seven panel names goes to
        /// SetLogicReportNetMassage, which may append an update query, and the message is then sent
        /// once. Panels are matched by Control.Name; when two share a name, the first is kept. The
        /// notice shows UI_PROPER_MSG only when NetObjBool.ProperMsg accepts the reply; otherwise
        /// it shows the initialization prompt.
        /// </summary>
        private void Save()
        {
            if (_project == null) return;

            // Created for the current user. SetLogicReportNetMassage appends queries to its
            // Queries list before the single send below.
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            List<string> reportNames = new List<string>(); 
            Dictionary<string, XtraUserControl> controlMap = new Dictionary<string, XtraUserControl>();

            reportNames.Add("PnlWireList");
            reportNames.Add("PnlWireListWithDevice");
            reportNames.Add("PnlConnectorList");
            reportNames.Add("PnlOptionList");
            reportNames.Add("PnlSymbolDrawing");
            reportNames.Add("PnlNetList");
            reportNames.Add("PnlElectricDeviceList");

            foreach (XtraUserControl cotrol in _userCtrls)
            {
                if (controlMap.ContainsKey(cotrol.Name) == false)
                    controlMap.Add(cotrol.Name, cotrol);
            }

            // Every name is passed, with null as the control when no panel matches. Only names
            // that have a branch in SetLogicReportNetMassage can produce a query.
            foreach (string name in reportNames)
            {
                if(controlMap.ContainsKey(name))
                    SetLogicReportNetMassage(nm, controlMap[name], name);
                else
                    SetLogicReportNetMassage(nm, null, name);
            }

            MessageSender ms = new MessageSender(nm);
            NetMessage reply = ms.Send(true);
            string strResult = _lcz.GetCaption(MenuStrings.PROMPT_LOGIC_REPORT_DATA_INITIALIZATION);

            if (NetObjBool.ProperMsg(reply))
                strResult = _lcz.GetCaption(MenuStrings.UI_PROPER_MSG);

            XtraMessageBox.Show(strResult, _lcz.GetCaption(MenuStrings.UI_NOTICE),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Adds one UPDATE query for a report panel to nm, or adds nothing. A query is added only
        /// when the panel's cast succeeds and the category, the manager id taken from _project and
        /// the project id are all non-empty. PnlWireListWithDevice, PnlNetList and
        /// PnlElectricDeviceList have no branch, so they never add one. The content is the panel's
        /// per-harness-code dictionary turned into JSON bytes and then zipped.
        /// </summary>
        private void SetLogicReportNetMassage(NetMessage nm, System.Windows.Forms.Control userControl, string ReportName)
        {
            #region Document comment :  save funtion for logic report

            // CircuitDocument의 RelationId : project
            // CircuitDocument의 Id : 카테고리 타입의 테이블 Id 중에 하나
            // CategoryName은 ReportType을 참조해서 string으로 설정합니다.

            #endregion
            string CategoryName = string.Empty;
            SzDoc doc = new SzDoc();

            byte[] documentContent = new byte[1];
            PnlWireList wirelist = userControl as PnlWireList;

            #region Empty document insert

            // Entries under the empty harness code strHrnc are moved to the key strEmptyHnc before
            // serialization, so the stored dictionary has no empty key. Dictionary.Add throws if
            // strEmptyHnc is already a key.
            string strHrnc = "";
            string strEmptyHnc = "#Empty code";

            #endregion

            #region Logic report list

            if (ReportName == "PnlWireList")
            {
                if (wirelist != null)
                {
                    CategoryName = ReportType.WireList.ToString();
                    doc.Id = _project.WireListMgrId;

                    Dictionary<string, List<WireData>> dicWirelist
                         = wirelist.WireListPerHarnesscode;

                    // Example: a wire list keyed { "": [w1], "H1": [w2] } is serialized as {
                    // "#Empty code": [w1], "H1": [w2] }. The connector, option and symbol branches
                    // below apply the same re-keying to their own dictionaries.
                    if (dicWirelist.ContainsKey(strHrnc))
                    {
                        List<WireData> listWirelist =
                            dicWirelist[strHrnc];
                        dicWirelist.Remove(strHrnc);
                        dicWirelist.Add(strEmptyHnc, listWirelist);
                    }

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicWirelist, string.Empty);
                }
                else
                {
                    Dictionary<string, List<WireData>> dicWirelist
                        = new Dictionary<string, List<WireData>>();
                    dicWirelist.Add(strEmptyHnc, new List<WireData>());
                    dicWirelist[strEmptyHnc].Add(new WireData());

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicWirelist, string.Empty);
                }
            }

            else if (ReportName == "PnlConnectorList")
            {
                PnlConnectorList connectorlist = userControl as PnlConnectorList;
                if (connectorlist != null)
                {
                    CategoryName = ReportType.ConnectorList.ToString();
                    doc.Id = _project.ConnListMgrId;

                    Dictionary<string, List<ConnectorData>> dicConnectorlist
                        = connectorlist.ConnectorListPerHarnesscode;

                    if (dicConnectorlist.ContainsKey(strHrnc))
                    {
                        List<ConnectorData> listConnectorlist =
                            dicConnectorlist[strHrnc];
                        dicConnectorlist.Remove(strHrnc);
                        dicConnectorlist.Add(strEmptyHnc, listConnectorlist);
                    }

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicConnectorlist, string.Empty);
                }
                else
                {
                    Dictionary<string, List<ConnectorData>> dicConnectorlist
                        = new Dictionary<string, List<ConnectorData>>();
                    dicConnectorlist.Add(strEmptyHnc, new List<ConnectorData>());
                    dicConnectorlist[strEmptyHnc].Add(new ConnectorData());

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicConnectorlist, string.Empty);
                }
            }

            else if (ReportName == "PnlOptionList")
            {
                PnlOptionList optionlist = userControl as PnlOptionList;
                if (optionlist != null)
                {
                    CategoryName = ReportType.OptionList.ToString();
                    doc.Id = _project.OptionListMgrId;

                    Dictionary<string, List<OptionData>> dicOptionlist
                    = optionlist.OptionListPerHarnesscode;

                    if (dicOptionlist.ContainsKey(strHrnc))
                    {
                        List<OptionData> listOptionlist =
                            dicOptionlist[strHrnc];
                        dicOptionlist.Remove(strHrnc);
                        dicOptionlist.Add(strEmptyHnc, listOptionlist);
                    }

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicOptionlist, string.Empty);
                }
                else
                {
                    Dictionary<string, List<OptionData>> dicOptionlist
                        = new Dictionary<string, List<OptionData>>();
                    dicOptionlist.Add(strEmptyHnc, new List<OptionData>());
                    dicOptionlist[strEmptyHnc].Add(new OptionData());

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicOptionlist, string.Empty);
                }
            }

            else if (ReportName == "PnlSymbolDrawing")
            {
                PnlSymbolDrawing symbolDrawing = userControl as PnlSymbolDrawing;
                if (symbolDrawing != null)
                {
                    CategoryName = ReportType.SymbolDrawing.ToString();
                    doc.Id = _project.SymbolDrawingMgrId;

                    Dictionary<string, Dictionary<string, BasicFigureContainer>> dicSymbolDrawinglist
                        = symbolDrawing.SymbolsByHarnesscode;

                    if (dicSymbolDrawinglist.ContainsKey(strHrnc))
                    {
                        Dictionary<string, BasicFigureContainer> listSymbolDrawinglist =
                            dicSymbolDrawinglist[strHrnc];
                        dicSymbolDrawinglist.Remove(strHrnc);
                        dicSymbolDrawinglist.Add(strEmptyHnc, listSymbolDrawinglist);
                    }

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicSymbolDrawinglist, string.Empty);
                }
                else
                {
                    Dictionary<string, List<BasicFigureContainer>> dicSymbolDrawinglist
                        = new Dictionary<string, List<BasicFigureContainer>>();
                    dicSymbolDrawinglist.Add(strEmptyHnc, new List<BasicFigureContainer>());
                    dicSymbolDrawinglist[strEmptyHnc].Add(new BasicFigureContainer());

                    documentContent = IOHelper
                        .SzJsonAndToBytes(_app, dicSymbolDrawinglist, string.Empty);
                }
            }

            #endregion

            // RelationId ties the document to the project. The three guards below drop the query
            // when any key field is empty, which is the case for every report name without a
            // matching panel.
            doc.RelationId = _project.Id;

            if (string.IsNullOrEmpty(CategoryName)) return;
            if (string.IsNullOrEmpty(doc.Id)) return;
            if (string.IsNullOrEmpty(doc.RelationId)) return;

            doc.CategoryName = CategoryName;
            // Tag joins project name, revision and current user with slashes, for example
            // "ProjA/R2/user1". CreationDate keeps only the local date as year-month-day.
            doc.Tag = _project.Name + "/" + _project.Revision + "/" + AccessConfigService.AccessConfiguration.User;
            doc.CreationDate = DateTime.Now.ToString("yyyy-MM-dd");
            // Zipping is skipped for null or empty content, and doc.Content is then not assigned.
            if (documentContent != null && documentContent.Length != 0)
                doc.Content = IOHelper.Zip(ref documentContent);

            // The database name is derived from the domain and the active module, and the query
            // targets the DOCUMENT collection.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,
                                                  AccessConfigService.AccessConfiguration.ActiveModule);
            NetQuery nq = new NetQuery(Operations.UPDATE, dbName, CollectionNames.DOCUMENT.ToString());
            nq.BsonDocuments.Add(doc.ToBsonDocument());

            // The query is only queued here; Save sends every queued query together in one
            // message.
            nm.Queries.Add(nq);
        }

        private void InsertMesDB()
        {
            // MES DB connection
            string connetionString = Environment.GetEnvironmentVariable("MES_DB_CONNECTION_STRING");
            SqlConnection connection = new SqlConnection(connetionString);
            connection.Open();

            string sqlString = "";

            SqlCommand command = new SqlCommand(sqlString, connection);

            connection.Close();

            MessageBox.Show("Completed Inserting Data.");
        }

        /// <summary>
        /// Switches the active tool of the design shown for _psd.Hnc. Each failed precondition
        /// returns silently: no symbol panel, no design map, no entry for the current harness code,
        /// or a null design. Line, Circle and Rectangle install a draw tool on the presentor. Text
        /// first asks for text and installs a paste tool only when the dialog returns OK. Any other
        /// tag leaves the controller unchanged.
        /// </summary>
        private void Shape(string tag)
        {
            if (_psd == null) return;

            if (_psd._designMapPerHnc == null) return;

            string hnc = _psd.Hnc;

            if (_psd._designMapPerHnc.ContainsKey(hnc) == false) return;

            ICircuitDesign design = _psd._designMapPerHnc[hnc];
            if (design == null) return;

            // Tags are checked with separate ifs. The four designer tags are distinct, so at most
            // one branch runs per call.
            if(tag == "Line")
            {
                design.Presentor.Controller = new ZenbeNex.Controller.SegmentDrawTool(design.Presentor);
            }

            if (tag == "Circle")
            {
                design.Presentor.Controller = new ZenbeNex.Controller.CircleDrawTool(design.Presentor);
            }

            if (tag == "Rectangle")
            {
                design.Presentor.Controller = new ZenbeNex.Controller.RectDrawTool(design.Presentor);
            }

            if(tag == "Text")
            {
                // The dialog starts with empty text and receives the view's surface color. Its
                // input is read through GUIUtil.GetTextProperties, and a null result ends the
                // method with the controller unchanged.
                DlgSinglelineText dlg = new DlgSinglelineText(string.Empty, true, design.Presentor.View.SurfaceColor, null);
                if(dlg.ShowDialog()== DialogResult.OK)
                {
                    TextProperties tp = GUIUtil.GetTextProperties(dlg);
                    if (tp == null) return;
                    IFigure f;
                    // The align-box checkbox chooses between an AlignBoxTextFigure, which also
                    // carries tp.AlignCatg, and a plain TextFigure. Both start at the origin and
                    // take content, font, style, height, color and tag from tp.
                    if (dlg.ceUseAlignBox.Checked)
                    {
                        f = new AlignBoxTextFigure(tp.Content,
                        tp.FontFamily, tp.Style, new Lemonade.Mathmatics.PointD(0, 0), tp.Height) { FillColor = tp.Color, Tag = tp.Tag, AlignCategory = tp.AlignCatg };
                    }
                    else
                    {   
                        f = new TextFigure(tp.Content,
                        tp.FontFamily, tp.Style, new Lemonade.Mathmatics.PointD(0, 0), tp.Height) { FillColor = tp.Color, Tag = tp.Tag };
                    }

                    // The new figure is handed to a PasteDrawTool as a one-item list, and that
                    // tool becomes the presentor's controller.
                    ZenbeNex.Controller.PasteDrawTool pdc
                        = new ZenbeNex.Controller.PasteDrawTool(design.Presentor, new List<IFigure>() { f }, false);
                    design.Presentor.Controller = pdc;
                }
            }
        }

        /// <summary>
        /// Writes one DXF file per harness code of the symbol drawing panel. It stops with the same
        /// warning when there is no such panel or its _cadMap is null. It returns without writing
        /// or messaging if the folder dialog is cancelled.
        /// </summary>
        private void ExportDxf()
        {
            XtraUserControl ctrl = GetReportCtrl(ReportType.SymbolDrawing);

            if (ctrl == null)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.PROMPT_NOT_CREATE_REPOR_DATA),
                    _lcz.GetCaption(MenuStrings.UI_WARNING),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            PnlSymbolDrawing pnlSymbolDrawing = ctrl as PnlSymbolDrawing;
            if (pnlSymbolDrawing == null)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.PROMPT_NOT_CREATE_REPOR_DATA),
                    _lcz.GetCaption(MenuStrings.UI_WARNING),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (pnlSymbolDrawing._cadMap == null)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.PROMPT_NOT_CREATE_REPOR_DATA),
                    _lcz.GetCaption(MenuStrings.UI_WARNING),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            ExportToCadFile export = new ExportToCadFile();
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                dlg.Dispose();
                dlg = null;
                return;
            }

            
            string hnc = string.Empty;
            // Each key names its file in the chosen folder. For example, key "H1" gives "H1.dxf",
            // and an empty key gives "Empty Harnesscode.dxf".
            foreach (string key in pnlSymbolDrawing._cadMap.Keys)
            {
                hnc = key;
                
                if (string.IsNullOrEmpty(hnc)) hnc = "Empty Harnesscode";
                export.Excute(pnlSymbolDrawing._cadMap[key], dlg.SelectedPath,hnc + ".dxf");
            }

            // The success caption comes from a localizer fetched here, not from _lcz.
            Localization.MenuLocalizer lcz = Localization.LocalizerUtil.GetMenuLocalizer();
            string strMsg = lcz.GetCaption(LocalizationPackage.MenuStrings.UI_SHOW_DIALOG_SUCCESSEXPORT);

            XtraMessageBox.Show(strMsg);
        }

        /// <summary>
        /// Hands the wire-list-with-device panel and the connector panel to XMLHelper.Run. Either
        /// may be null, since GetReportCtrl returns null for an absent panel.
        /// </summary>
        private void ExportXML()
        {
            XtraUserControl electricDeviceListControl = GetReportCtrl(ReportType.WireListWithDevice);
            XtraUserControl connectorListControl = GetReportCtrl(ReportType.ConnectorList);

            CircuitDesignPresentor.Gui.Report.UI.XMLHelper helper = new CircuitDesignPresentor.Gui.Report.UI.XMLHelper();
            helper.Run(electricDeviceListControl, connectorListControl);
        }

        /// <summary>
        /// type is the clicked button's caption. The method selects panels by comparing it with
        /// localized captions, asks for a target, then calls ExportToExcel on each selected panel.
        /// The all-list caption matches every block, so up to five panels are chosen in the order
        /// wire, wire with device, connector, option, net. Any other caption matches at most one
        /// block.
        /// </summary>
        private void ExportReportToExcel(string type)
        {
            if (_project == null) return;

            List<XtraUserControl> selectedControl = new List<XtraUserControl>();
            string initFileName = string.Empty;

            #region Logic

            // Only the Logic module, or a viewer opened without a document, selects any panels.
            // Otherwise the list stays empty and the warning is shown.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString() || _callFromAnotherPlace)
            {
                #region Wire

                if (type == _lcz.GetCaption(MenuStrings.UI_REPORT_WIRE_LIST) || type == _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST))
                {
                    XtraUserControl ctrl = GetReportCtrl(ReportType.WireList);
                    if (ctrl != null)
                    selectedControl.Add(ctrl);
                    // initFileName is overwritten by each matching block, so with the all-list
                    // caption it ends as "NetList". It is used only as the suggested name in the
                    // save dialog, which that caption never opens.
                    initFileName = "WireList";
                }

                if(type == _lcz.GetCaption(MenuStrings.UI_REPORT_WIRE_LIST_WITH_DEVICE) || type == _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST))
                {
                    XtraUserControl ctrl = GetReportCtrl(ReportType.WireListWithDevice);
                    if (ctrl != null)
                    selectedControl.Add(ctrl);
                    initFileName = "WireListWithDevice";
                }

                if (type == _lcz.GetCaption(MenuStrings.UI_REPORT_CONNECTOR_LIST) || type == _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST))
                {
                    XtraUserControl ctrl = GetReportCtrl(ReportType.ConnectorList);
                    if (ctrl != null)
                    selectedControl.Add(ctrl);
                    initFileName = "ConnectorList";
                }
                    

                if (type == _lcz.GetCaption(MenuStrings.UI_REPORT_OPTION_LIST) || type == _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST))
                {
                    XtraUserControl ctrl = GetReportCtrl(ReportType.OptionList);
                    if (ctrl != null)
                    selectedControl.Add(ctrl);
                    initFileName = "OptionList";
                }
                    

                if (type == _lcz.GetCaption(MenuStrings.UI_REPORT_NET_LIST) || type == _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST))
                {
                    XtraUserControl ctrl = GetReportCtrl(ReportType.NetList);
                    if (ctrl != null)
                        selectedControl.Add(ctrl);
                    initFileName = "NetList";
                }
                #endregion
            }

            #endregion

            #region Popup dialog for notification

            if (selectedControl.Count == 0)
            {
                XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.PROMPT_NOT_EXIST_REPORT_DATA),
                    _lcz.GetCaption(MenuStrings.UI_WARNING),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            #endregion

            // With exactly one panel, the suggested name follows the panel's runtime type.
            if(selectedControl.Count == 1)
            {
                if (selectedControl[0] is PnlWireList)
                    initFileName = "WireList";
                else if (selectedControl[0] is PnlNetList)
                    initFileName = "NetList"; 
                else if (selectedControl[0] is PnlWireListWithDevice)
                    initFileName = "WireListWithDevice";
                else if (selectedControl[0] is PnlConnectorList)
                    initFileName = "ConnectorList";
                else if (selectedControl[0] is PnlOptionList)
                    initFileName = "OptionList";
            }

            string exportPath = string.Empty;
            // Local flag, unrelated to the _callFromAnotherPlace field. True means exportPath is
            // already the full file name chosen in the save dialog. False means it is a folder,
            // and each panel appends its own file name to it.
            bool isCalledFromAnotherPlace = false;

            // Any single-report caption gets a save-file dialog for one file. Only the all-list
            // caption gets a folder picker.
            if (type != _lcz.GetCaption(MenuStrings.UI_REPORT_ALL_LIST))
            {
                #region Open SaveFileDialog
                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();

                dlg.RestoreDirectory = false;

                dlg.InitialDirectory = "C:";
                // Example: project "ProjA", revision "R2" and the wire list caption give the
                // suggested name "ProjA-R2_WireList".
                dlg.FileName = _project.Name + "-" + _project.Revision + "_" + initFileName;
                dlg.Filter = "Xls files(*.xlsx) | *.xlsx";

                // File name : ProjectName-Revision_ListName

                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    dlg.Dispose();
                    dlg = null;
                    return;
                }

                exportPath = dlg.FileName;
                isCalledFromAnotherPlace = true;
                #endregion
            }
            else
            {
                #region Open Folder selecting dialog
                // Cancelling this picker leaves exportPath empty, and the method returns before
                // writing anything.
                CommonOpenFileDialog folderDialog = new CommonOpenFileDialog();
                folderDialog.IsFolderPicker = true;
                folderDialog.Title = "Select Folder";

                if (folderDialog.ShowDialog() == CommonFileDialogResult.Ok)
                    exportPath = folderDialog.FileName;

                if (exportPath == "") return;

                #endregion
            }

            string path = string.Empty;
            // Each panel writes itself through its own ExportToExcel. In file mode the single
            // selected panel writes to the chosen file. In folder mode each panel builds its own
            // name under the folder.
            foreach (XtraUserControl ctrl in selectedControl)
            {
                string fileName = "";
                if (ctrl is PnlWireList)
                {
                    PnlWireList wirelist = ctrl as PnlWireList;
                    if (wirelist == null) continue;

                    // Example in folder mode: folder "D:\out", project "ProjA" and revision "R2"
                    // give "D:\out\ProjA-R2_WireList.xlsx".
                    if(!isCalledFromAnotherPlace)
                        fileName = exportPath + "\\" + _project.Name + "-" + _project.Revision + "_WireList.xlsx";
                    else
                        fileName = exportPath;

                    wirelist.ExportToExcel(fileName);
                }

                else if (ctrl is PnlNetList)
                {
                    PnlNetList netlist = ctrl as PnlNetList;
                    if (netlist == null) continue;

                    if (!isCalledFromAnotherPlace)
                        fileName = exportPath + "\\" + _project.Name + "-" + _project.Revision + "_NetList.xlsx";
                    else
                        fileName = exportPath;

                    netlist.ExportToExcel(fileName);
                }

                else if (ctrl is PnlWireListWithDevice)
                {
                    PnlWireListWithDevice wirelistwd = ctrl as PnlWireListWithDevice;
                    if (wirelistwd == null) continue;

                    if (!isCalledFromAnotherPlace)
                        fileName = exportPath + "\\" + _project.Name + "-" + _project.Revision + "_WireListWithDevice.xlsx";
                    else
                        fileName = exportPath;

                    wirelistwd.ExportToExcel(fileName);
                }

                else if (ctrl is PnlConnectorList)
                {
                    PnlConnectorList connectorlist = ctrl as PnlConnectorList;
                    if (connectorlist == null) continue;

                    if (!isCalledFromAnotherPlace)
                        fileName = exportPath + "\\" + _project.Name + "-" + _project.Revision + "_ConnectorList.xlsx";
                    else
                        fileName = exportPath;

                    connectorlist.ExportToExcel(fileName);
                }

                else if (ctrl is PnlOptionList)
                {
                    PnlOptionList optionlist = ctrl as PnlOptionList;
                    if (optionlist == null) continue;

                    if (!isCalledFromAnotherPlace)
                        fileName = exportPath + "\\" + _project.Name + "-" + _project.Revision + "_OptionList.xlsx";
                    else
                        fileName = exportPath;

                    optionlist.ExportToExcel(fileName);
                }

            }
            // Shown once, after every selected panel has been written.
            XtraMessageBox.Show(_lcz.GetCaption(MenuStrings.UI_SHOW_DIALOG_SUCCESSEXPORT),
                _lcz.GetCaption(MenuStrings.UI_NOTICE),
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        #endregion

        /// <summary>
        /// Returns the first panel in _userCtrls whose runtime type matches rt, or null. ctrl is
        /// reassigned on every pass, so a failed final cast leaves it null. Any ReportType value
        /// without a branch here never assigns it. Null entries in the list simply fail the cast.
        /// </summary>
        private XtraUserControl GetReportCtrl(ReportType rt)
        {
            XtraUserControl ctrl = null;

            foreach (XtraUserControl item in _userCtrls)
            {
                if (rt == ReportType.WireList)
                {
                    ctrl = item as PnlWireList;
                    if (ctrl != null) return ctrl;
                }
                else if (rt == ReportType.WireListWithDevice)
                {
                    ctrl = item as PnlWireListWithDevice;
                    if (ctrl != null) return ctrl;
                }
                else if (rt == ReportType.ConnectorList)
                {
                    ctrl = item as PnlConnectorList;
                    if (ctrl != null) return ctrl;
                }
                else if (rt == ReportType.OptionList)
                {
                    ctrl = item as PnlOptionList;
                    if (ctrl != null) return ctrl;
                }
                else if (rt == ReportType.SymbolDrawing)
                {
                    ctrl = item as PnlSymbolDrawing;
                    if (ctrl != null) return ctrl;
                }
                else if (rt == ReportType.NetList)
                {
                    ctrl = item as PnlNetList;
                    if (ctrl != null) return ctrl;
                }
            }

            return ctrl;
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer container that owns the bar manager; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private BarManager barMgr;
        private Bar bar;
        private BarSubItem barSubUtil;
        private BarButtonItem barBtn_Find;
        private BarLinkContainerItem barLinkContainerItem_Export;
        private BarButtonItem barBtn_Print;
        private BarButtonItem barBtn_DxfExport;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Tab control that InitUI fills with one page per report panel.
        /// </summary>
        private XtraTabControl Tab;
        private BarSubItem barSubItem1;
        private BarButtonItem barBtn_WireListExcel;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barBtn_ConnListExcel;
        private BarButtonItem barBtn_AllListExcel;
        private BarButtonItem barBtn_OptListExcel;
        private BarButtonItem barBtn_Save;
        private BarButtonItem barBtn_BomListExcel;
        private BarButtonItem barBtn_WiringTableExcel;
        private BarButtonItem barBtn_InsertMesDB;
        private BarButtonItem barBtn_InsWiringTableExcel;
        private BarButtonItem barBtn_ErpWiringTableExcel;
        private BarLinkContainerItem barLinkContainerItem_Drawing;
        /// <summary>
        /// The four drawing buttons. Their designer Tag values "Line", "Circle", "Rectangle" and
        /// "Text" are exactly what Shape compares against.
        /// </summary>
        private BarButtonItem barBtn_Line;
        private BarButtonItem barBtn_Rectangle;
        private BarButtonItem barBtn_Circle;
        private BarButtonItem barBtn_Text;
        private BarButtonItem barBtn_WireListWithDeviceExcel;
        private BarButtonItem barBtn_NetListExcel;
        private BarButtonItem barBtn_XMLExport;

        /// <summary>
        /// Releases the designer container and its components before the base control's own
        /// disposal.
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
        /// Designer layout for the toolbar and tab control. Captions, images and placement are
        /// applied from the resource file. The Name and Tag values set here carry behavior: Names
        /// key the command dictionaries, and Tags choose the drawing tool. The drawing container
        /// starts hidden, and only InitButtonVisibility can reveal it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportResult));
            this.barMgr = new DevExpress.XtraBars.BarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.barLinkContainerItem_Export = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barBtn_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtn_AllListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_WireListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_WireListWithDeviceExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_ConnListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_OptListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_BomListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_WiringTableExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_InsWiringTableExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_ErpWiringTableExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_NetListExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_DxfExport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_XMLExport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Save = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_InsertMesDB = new DevExpress.XtraBars.BarButtonItem();
            this.barLinkContainerItem_Drawing = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barBtn_Line = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Circle = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Rectangle = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Text = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubUtil = new DevExpress.XtraBars.BarSubItem();
            this.barBtn_Find = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.barMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.SuspendLayout();
            // 
            // barMgr
            // 
            this.barMgr.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.barMgr.DockControls.Add(this.barDockControlTop);
            this.barMgr.DockControls.Add(this.barDockControlBottom);
            this.barMgr.DockControls.Add(this.barDockControlLeft);
            this.barMgr.DockControls.Add(this.barDockControlRight);
            this.barMgr.Form = this;
            this.barMgr.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLinkContainerItem_Export,
            this.barBtn_Print,
            this.barSubUtil,
            this.barBtn_Find,
            this.barBtn_DxfExport,
            this.barSubItem1,
            this.barBtn_WireListExcel,
            this.barButtonItem2,
            this.barBtn_ConnListExcel,
            this.barBtn_AllListExcel,
            this.barBtn_OptListExcel,
            this.barBtn_Save,
            this.barBtn_BomListExcel,
            this.barBtn_WiringTableExcel,
            this.barBtn_InsertMesDB,
            this.barBtn_InsWiringTableExcel,
            this.barBtn_ErpWiringTableExcel,
            this.barLinkContainerItem_Drawing,
            this.barBtn_Line,
            this.barBtn_Rectangle,
            this.barBtn_Circle,
            this.barBtn_Text,
            this.barBtn_WireListWithDeviceExcel,
            this.barBtn_NetListExcel,
            this.barBtn_XMLExport});
            this.barMgr.MainMenu = this.bar;
            this.barMgr.MaxItemId = 30;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem_Export),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Save),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_InsertMesDB),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem_Drawing)});
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar, "bar");
            // 
            // barLinkContainerItem_Export
            // 
            resources.ApplyResources(this.barLinkContainerItem_Export, "barLinkContainerItem_Export");
            this.barLinkContainerItem_Export.Id = 1;
            this.barLinkContainerItem_Export.ImageOptions.ImageIndex = ((int)(resources.GetObject("barLinkContainerItem_Export.ImageOptions.ImageIndex")));
            this.barLinkContainerItem_Export.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barLinkContainerItem_Export.ImageOptions.LargeImageIndex")));
            this.barLinkContainerItem_Export.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barLinkContainerItem_Export.ImageOptions.SvgImage")));
            this.barLinkContainerItem_Export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_DxfExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_XMLExport)});
            this.barLinkContainerItem_Export.Name = "barLinkContainerItem_Export";
            // 
            // barBtn_Print
            // 
            resources.ApplyResources(this.barBtn_Print, "barBtn_Print");
            this.barBtn_Print.Id = 11;
            this.barBtn_Print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtn_Print.ImageOptions.Image")));
            this.barBtn_Print.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Print.ImageOptions.ImageIndex")));
            this.barBtn_Print.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barBtn_Print.ImageOptions.LargeImage")));
            this.barBtn_Print.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Print.ImageOptions.LargeImageIndex")));
            this.barBtn_Print.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Print.ImageOptions.SvgImage")));
            this.barBtn_Print.Name = "barBtn_Print";
            this.barBtn_Print.Tag = "Print";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barSubItem1.ImageOptions.Image")));
            this.barSubItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("barSubItem1.ImageOptions.ImageIndex")));
            this.barSubItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barSubItem1.ImageOptions.LargeImage")));
            this.barSubItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barSubItem1.ImageOptions.LargeImageIndex")));
            this.barSubItem1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItem1.ImageOptions.SvgImage")));
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_AllListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_WireListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_WireListWithDeviceExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_ConnListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_OptListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_BomListExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_WiringTableExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_InsWiringTableExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_ErpWiringTableExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_NetListExcel)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtn_AllListExcel
            // 
            resources.ApplyResources(this.barBtn_AllListExcel, "barBtn_AllListExcel");
            this.barBtn_AllListExcel.Id = 14;
            this.barBtn_AllListExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_AllListExcel.ImageOptions.ImageIndex")));
            this.barBtn_AllListExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_AllListExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_AllListExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_AllListExcel.ImageOptions.SvgImage")));
            this.barBtn_AllListExcel.Name = "barBtn_AllListExcel";
            // 
            // barBtn_WireListExcel
            // 
            resources.ApplyResources(this.barBtn_WireListExcel, "barBtn_WireListExcel");
            this.barBtn_WireListExcel.Id = 11;
            this.barBtn_WireListExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_WireListExcel.ImageOptions.ImageIndex")));
            this.barBtn_WireListExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_WireListExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_WireListExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_WireListExcel.ImageOptions.SvgImage")));
            this.barBtn_WireListExcel.Name = "barBtn_WireListExcel";
            // 
            // barBtn_WireListWithDeviceExcel
            // 
            resources.ApplyResources(this.barBtn_WireListWithDeviceExcel, "barBtn_WireListWithDeviceExcel");
            this.barBtn_WireListWithDeviceExcel.Id = 27;
            this.barBtn_WireListWithDeviceExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_WireListWithDeviceExcel.ImageOptions.ImageIndex")));
            this.barBtn_WireListWithDeviceExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_WireListWithDeviceExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_WireListWithDeviceExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_WireListWithDeviceExcel.ImageOptions.SvgImage")));
            this.barBtn_WireListWithDeviceExcel.Name = "barBtn_WireListWithDeviceExcel";
            // 
            // barBtn_ConnListExcel
            // 
            resources.ApplyResources(this.barBtn_ConnListExcel, "barBtn_ConnListExcel");
            this.barBtn_ConnListExcel.Id = 13;
            this.barBtn_ConnListExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_ConnListExcel.ImageOptions.ImageIndex")));
            this.barBtn_ConnListExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_ConnListExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_ConnListExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_ConnListExcel.ImageOptions.SvgImage")));
            this.barBtn_ConnListExcel.Name = "barBtn_ConnListExcel";
            // 
            // barBtn_OptListExcel
            // 
            resources.ApplyResources(this.barBtn_OptListExcel, "barBtn_OptListExcel");
            this.barBtn_OptListExcel.Id = 15;
            this.barBtn_OptListExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_OptListExcel.ImageOptions.ImageIndex")));
            this.barBtn_OptListExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_OptListExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_OptListExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_OptListExcel.ImageOptions.SvgImage")));
            this.barBtn_OptListExcel.Name = "barBtn_OptListExcel";
            // 
            // barBtn_BomListExcel
            // 
            resources.ApplyResources(this.barBtn_BomListExcel, "barBtn_BomListExcel");
            this.barBtn_BomListExcel.Id = 17;
            this.barBtn_BomListExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_BomListExcel.ImageOptions.ImageIndex")));
            this.barBtn_BomListExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_BomListExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_BomListExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_BomListExcel.ImageOptions.SvgImage")));
            this.barBtn_BomListExcel.Name = "barBtn_BomListExcel";
            // 
            // barBtn_WiringTableExcel
            // 
            resources.ApplyResources(this.barBtn_WiringTableExcel, "barBtn_WiringTableExcel");
            this.barBtn_WiringTableExcel.Id = 18;
            this.barBtn_WiringTableExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_WiringTableExcel.ImageOptions.ImageIndex")));
            this.barBtn_WiringTableExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_WiringTableExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_WiringTableExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_WiringTableExcel.ImageOptions.SvgImage")));
            this.barBtn_WiringTableExcel.Name = "barBtn_WiringTableExcel";
            // 
            // barBtn_InsWiringTableExcel
            // 
            resources.ApplyResources(this.barBtn_InsWiringTableExcel, "barBtn_InsWiringTableExcel");
            this.barBtn_InsWiringTableExcel.Id = 20;
            this.barBtn_InsWiringTableExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_InsWiringTableExcel.ImageOptions.ImageIndex")));
            this.barBtn_InsWiringTableExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_InsWiringTableExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_InsWiringTableExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_InsWiringTableExcel.ImageOptions.SvgImage")));
            this.barBtn_InsWiringTableExcel.Name = "barBtn_InsWiringTableExcel";
            // 
            // barBtn_ErpWiringTableExcel
            // 
            resources.ApplyResources(this.barBtn_ErpWiringTableExcel, "barBtn_ErpWiringTableExcel");
            this.barBtn_ErpWiringTableExcel.Id = 21;
            this.barBtn_ErpWiringTableExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_ErpWiringTableExcel.ImageOptions.ImageIndex")));
            this.barBtn_ErpWiringTableExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_ErpWiringTableExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_ErpWiringTableExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_ErpWiringTableExcel.ImageOptions.SvgImage")));
            this.barBtn_ErpWiringTableExcel.Name = "barBtn_ErpWiringTableExcel";
            // 
            // barBtn_NetListExcel
            // 
            resources.ApplyResources(this.barBtn_NetListExcel, "barBtn_NetListExcel");
            this.barBtn_NetListExcel.Id = 28;
            this.barBtn_NetListExcel.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_NetListExcel.ImageOptions.ImageIndex")));
            this.barBtn_NetListExcel.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_NetListExcel.ImageOptions.LargeImageIndex")));
            this.barBtn_NetListExcel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_NetListExcel.ImageOptions.SvgImage")));
            this.barBtn_NetListExcel.Name = "barBtn_NetListExcel";
            // 
            // barBtn_DxfExport
            // 
            resources.ApplyResources(this.barBtn_DxfExport, "barBtn_DxfExport");
            this.barBtn_DxfExport.Id = 9;
            this.barBtn_DxfExport.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_DxfExport.ImageOptions.ImageIndex")));
            this.barBtn_DxfExport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barBtn_DxfExport.ImageOptions.LargeImage")));
            this.barBtn_DxfExport.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_DxfExport.ImageOptions.LargeImageIndex")));
            this.barBtn_DxfExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_DxfExport.ImageOptions.SvgImage")));
            this.barBtn_DxfExport.Name = "barBtn_DxfExport";
            // 
            // barBtn_XMLExport
            // 
            resources.ApplyResources(this.barBtn_XMLExport, "barBtn_XMLExport");
            this.barBtn_XMLExport.Id = 29;
            this.barBtn_XMLExport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtn_XMLExport.ImageOptions.Image")));
            this.barBtn_XMLExport.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_XMLExport.ImageOptions.ImageIndex")));
            this.barBtn_XMLExport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barBtn_XMLExport.ImageOptions.LargeImage")));
            this.barBtn_XMLExport.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_XMLExport.ImageOptions.LargeImageIndex")));
            this.barBtn_XMLExport.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_XMLExport.ImageOptions.SvgImage")));
            this.barBtn_XMLExport.Name = "barBtn_XMLExport";
            // 
            // barBtn_Save
            // 
            resources.ApplyResources(this.barBtn_Save, "barBtn_Save");
            this.barBtn_Save.Id = 16;
            this.barBtn_Save.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Save.ImageOptions.ImageIndex")));
            this.barBtn_Save.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Save.ImageOptions.LargeImageIndex")));
            this.barBtn_Save.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Save.ImageOptions.SvgImage")));
            this.barBtn_Save.Name = "barBtn_Save";
            // 
            // barBtn_InsertMesDB
            // 
            resources.ApplyResources(this.barBtn_InsertMesDB, "barBtn_InsertMesDB");
            this.barBtn_InsertMesDB.Id = 19;
            this.barBtn_InsertMesDB.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_InsertMesDB.ImageOptions.ImageIndex")));
            this.barBtn_InsertMesDB.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_InsertMesDB.ImageOptions.LargeImageIndex")));
            this.barBtn_InsertMesDB.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_InsertMesDB.ImageOptions.SvgImage")));
            this.barBtn_InsertMesDB.Name = "barBtn_InsertMesDB";
            // 
            // barLinkContainerItem_Drawing
            // 
            resources.ApplyResources(this.barLinkContainerItem_Drawing, "barLinkContainerItem_Drawing");
            this.barLinkContainerItem_Drawing.Id = 22;
            this.barLinkContainerItem_Drawing.ImageOptions.ImageIndex = ((int)(resources.GetObject("barLinkContainerItem_Drawing.ImageOptions.ImageIndex")));
            this.barLinkContainerItem_Drawing.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barLinkContainerItem_Drawing.ImageOptions.LargeImageIndex")));
            this.barLinkContainerItem_Drawing.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barLinkContainerItem_Drawing.ImageOptions.SvgImage")));
            this.barLinkContainerItem_Drawing.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Line),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Circle),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Rectangle),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Text)});
            this.barLinkContainerItem_Drawing.Name = "barLinkContainerItem_Drawing";
            this.barLinkContainerItem_Drawing.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barBtn_Line
            // 
            resources.ApplyResources(this.barBtn_Line, "barBtn_Line");
            this.barBtn_Line.Id = 23;
            this.barBtn_Line.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Line.ImageOptions.ImageIndex")));
            this.barBtn_Line.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Line.ImageOptions.LargeImageIndex")));
            this.barBtn_Line.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Line.ImageOptions.SvgImage")));
            this.barBtn_Line.Name = "barBtn_Line";
            this.barBtn_Line.Tag = "Line";
            // 
            // barBtn_Circle
            // 
            resources.ApplyResources(this.barBtn_Circle, "barBtn_Circle");
            this.barBtn_Circle.Id = 25;
            this.barBtn_Circle.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Circle.ImageOptions.ImageIndex")));
            this.barBtn_Circle.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Circle.ImageOptions.LargeImageIndex")));
            this.barBtn_Circle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Circle.ImageOptions.SvgImage")));
            this.barBtn_Circle.Name = "barBtn_Circle";
            this.barBtn_Circle.Tag = "Circle";
            // 
            // barBtn_Rectangle
            // 
            resources.ApplyResources(this.barBtn_Rectangle, "barBtn_Rectangle");
            this.barBtn_Rectangle.Id = 24;
            this.barBtn_Rectangle.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Rectangle.ImageOptions.ImageIndex")));
            this.barBtn_Rectangle.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Rectangle.ImageOptions.LargeImageIndex")));
            this.barBtn_Rectangle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Rectangle.ImageOptions.SvgImage")));
            this.barBtn_Rectangle.Name = "barBtn_Rectangle";
            this.barBtn_Rectangle.Tag = "Rectangle";
            // 
            // barBtn_Text
            // 
            resources.ApplyResources(this.barBtn_Text, "barBtn_Text");
            this.barBtn_Text.Id = 26;
            this.barBtn_Text.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Text.ImageOptions.ImageIndex")));
            this.barBtn_Text.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Text.ImageOptions.LargeImageIndex")));
            this.barBtn_Text.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Text.ImageOptions.SvgImage")));
            this.barBtn_Text.Name = "barBtn_Text";
            this.barBtn_Text.Tag = "Text";
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Manager = this.barMgr;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Manager = this.barMgr;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Manager = this.barMgr;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Manager = this.barMgr;
            // 
            // barSubUtil
            // 
            resources.ApplyResources(this.barSubUtil, "barSubUtil");
            this.barSubUtil.Id = 7;
            this.barSubUtil.ImageOptions.ImageIndex = ((int)(resources.GetObject("barSubUtil.ImageOptions.ImageIndex")));
            this.barSubUtil.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barSubUtil.ImageOptions.LargeImageIndex")));
            this.barSubUtil.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubUtil.ImageOptions.SvgImage")));
            this.barSubUtil.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Find)});
            this.barSubUtil.Name = "barSubUtil";
            // 
            // barBtn_Find
            // 
            resources.ApplyResources(this.barBtn_Find, "barBtn_Find");
            this.barBtn_Find.Id = 8;
            this.barBtn_Find.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBtn_Find.ImageOptions.Image")));
            this.barBtn_Find.ImageOptions.ImageIndex = ((int)(resources.GetObject("barBtn_Find.ImageOptions.ImageIndex")));
            this.barBtn_Find.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barBtn_Find.ImageOptions.LargeImage")));
            this.barBtn_Find.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barBtn_Find.ImageOptions.LargeImageIndex")));
            this.barBtn_Find.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtn_Find.ImageOptions.SvgImage")));
            this.barBtn_Find.Name = "barBtn_Find";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 12;
            this.barButtonItem2.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem2.ImageOptions.ImageIndex")));
            this.barButtonItem2.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem2.ImageOptions.LargeImageIndex")));
            this.barButtonItem2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem2.ImageOptions.SvgImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // Tab
            // 
            resources.ApplyResources(this.Tab, "Tab");
            this.Tab.Name = "Tab";
            // 
            // FrmReportResult
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FrmReportResult";
            this.Tag = "ReportResult";
            ((System.ComponentModel.ISupportInitialize)(this.barMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
