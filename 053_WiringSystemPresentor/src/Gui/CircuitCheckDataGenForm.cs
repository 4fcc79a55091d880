/*
 * Builds the circuit-check tables for one harness design in a ribbon form with six grids:
 * connectors, connector step 2, circuits, circuit step 2, parts and LEDs. The grids are the
 * working store: each command reads a grid into row objects through a GetGrid method, edits that
 * list, and rebinds it through the matching setGrid method, which builds a fresh DataTable and
 * reapplies the column settings. Connector rows come from symbol positions in the design drawing,
 * and circuit and part rows come from an ECD Excel file. The tooling-list step adds shortbar, F/P
 * and step-2 rows on top of rows already present, so it refuses to run while the connector or
 * circuit grid is empty. Importing the ECD wire list fills the circuit grid first, which rebuilds
 * _cuttOffList, and then expands the connector grid using that list. All six tables are saved and
 * loaded together as one record keyed by the design's revision id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Report;
using Microsoft.WindowsAPICodePack.Dialogs;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using ZenbeNex;
using Lemonade.Core;

namespace WiringSystem.Presentor.Gui
{
    public partial class CircuitCheckDataGenForm : RibbonForm
    {
        //멤버 변수
        IHarnessDesign _dsn;
        /// <summary>
        /// Context menu for the grids. dataGridView_MouseDown builds a new one on each right-click
        /// for the selected tab, and gridView_ShownEditor attaches it to in-place editors, so it
        /// stays null until the first right-click.
        /// </summary>
        ContextMenu m_cxtMenu;
        object _tlTree;
        /// <summary>
        /// Its connMap, keyed by connector part id, gives btn_DWG each housing's cavity count and
        /// InternalNumber; parts missing from it are reported and skipped.
        /// </summary>
        private CacheDB _cacheDB;
        /// <summary>
        /// Names of shield wires that have no partner wire at their shield location.
        /// setGridCirTab(IList&lt;WireList&gt;) rebuilds it and
        /// setGridConnTab(IList&lt;WireList&gt;, ...) reads it to add "connector-pin" rows, so the
        /// circuit import has to run before the connector expansion.
        /// </summary>
        List<string> _cuttOffList;

        //==================================================
        //생성자 함수
        //==================================================
        public CircuitCheckDataGenForm(object tlTree, IHarnessDesign design, CacheDB cacheDB)
        {
            // InitializeComponent has to come first because ResetAllPage and the label and title
            // updates below use the designer-created controls.
            InitializeComponent();
            
            _dsn = design;
            _tlTree = tlTree;
            _cacheDB = cacheDB;
            _cuttOffList = new List<string>();

            // Saved data is looked up by the revision id of the design, the same id SaveData
            // writes under, so each design revision has at most one stored record.
            Revision reviObj = HarnessProjectHelper.GetRevisionByDesignId(_dsn.Id);           
            MongoRepository.MongoRepository<CircuitCheckData> cirChkDataRep = new MongoRepository.MongoRepository<CircuitCheckData>(HarnessAppSettings.BomManagerAddress);
            CircuitCheckData circhkData = cirChkDataRep.GetById(reviObj.Id);

            // With no stored record an empty CircuitCheckData is bound instead, so each grid still
            // gets its columns and later GetGrid calls find a DataTable.
            if (circhkData == null) circhkData = new CircuitCheckData();

            ResetAllPage(circhkData);            

            label_path.Text = "Design path : " + HarnessProjectHelper.GetDesignInfoByDsnID(_dsn.Id, "/");

            Project projObj = HarnessProjectHelper.GetProjectByDesignId(_dsn.Id);
            SectionItem secObj = HarnessProjectHelper.GetSectionItemByDesignId(_dsn.Id);
            // The title shows the project and section names resolved from the design id, e.g.
            // "Circuit check data generator [P1 - S2]".
            this.Text = "Circuit check data generator [" + projObj.Name + " - " + secObj.Name + "]";
        }

        //==================================================
        //Private 멤버 함수
        //==================================================      
        //현재 선택된 페이지의 GridView 반환
        DevExpress.XtraGrid.Views.Grid.GridView getSelGridView()
        {
            // Each designer tab page holds exactly one control, a GridControl, so Controls[0] is
            // that page's grid and its MainView is the GridView the edit commands act on.
            GridControl gridControl = (mainTabControl.SelectedTabPage.Controls[0] as GridControl);
            GridView gridView = (gridControl.MainView as GridView);

            return gridView;
        }

        //==================================================
        //Event Handler & callback Method
        //==================================================
        //Save data
        private void btn_save_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveData();
        }

        //Open Data
        private void btn_open_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenData();
        }

        //엑셀 출력
        private void btn_excel_ItemClick(object sender, ItemClickEventArgs e)
        {
            CommonOpenFileDialog folderDlg = new CommonOpenFileDialog();
            folderDlg.IsFolderPicker = true;
            folderDlg.Title = "Select Folder";

            // Cancelling the folder picker returns before any merge flag is touched, so the grids
            // keep their merged display.
            if (folderDlg.ShowDialog() != CommonFileDialogResult.Ok) return;
            string folder = folderDlg.FileName;

            //cell merge
            foreach (var obj in (gridView_Connector.Columns))
            {
                GridColumn col = obj as GridColumn;

                col.OptionsColumn.AllowMerge = DefaultBoolean.False;
            }

            foreach (var obj in (gridView_Connector2.Columns))
            {
                GridColumn col = obj as GridColumn;

                col.OptionsColumn.AllowMerge = DefaultBoolean.False;
            }

            // The handler renames the workbook sheets after the tab captions once the document has
            // been created.
            CompositeLink compositeLink = new CompositeLink(new PrintingSystem());
            compositeLink.PrintingSystemBase.XlsxDocumentCreated += new XlsxDocumentCreatedEventHandler(PrintingSystemBase_XlsxDocumentCreated);
            
            // One printable link per tab page, added in tab order. CreatePageForEachLink and
            // SingleFilePageByPage then give one sheet per tab in a single file, in the same order
            // the sheet-name handler uses.
            for (int i = 0; i < mainTabControl.TabPages.Count(); ++i)
            {
                PrintableComponentLink link = new PrintableComponentLink();

                GridControl gridControl = (mainTabControl.TabPages[i].Controls[0] as GridControl);
                link.Component = gridControl;

                compositeLink.Links.Add(link);
            }

            Project projObj = HarnessProjectHelper.GetProjectByDesignId(_dsn.Id);
            SectionItem secObj = HarnessProjectHelper.GetSectionItemByDesignId(_dsn.Id);

            compositeLink.CreatePageForEachLink();
            // The file name is a fixed prefix followed by the project and section names, written
            // into the chosen folder.
            compositeLink.ExportToXlsx(folder + "\\회로검사_" + projObj.Name + "_" + secObj.Name + ".xlsx", 
                                       new XlsxExportOptions { ExportMode = XlsxExportMode.SingleFilePageByPage });            

            //cell merge
            foreach (var obj in (gridView_Connector.Columns))
            {
                GridColumn col = obj as GridColumn;
                // Only these five fields get merging back; Circuit, Option and Verify stay
                // unmerged, as gridviewColumnset sets them.
                if (col.FieldName == "IO" ||
                    col.FieldName == "Connector" ||
                    col.FieldName == "Hole" ||
                    col.FieldName == "Pin" ||
                    col.FieldName == "Image")
                    col.OptionsColumn.AllowMerge = DefaultBoolean.True;
            }

            foreach (var obj in (gridView_Connector2.Columns))
            {
                GridColumn col = obj as GridColumn;
                if (col.FieldName == "IO" ||
                    col.FieldName == "Connector" ||
                    col.FieldName == "Hole" ||
                    col.FieldName == "Pin" ||
                    col.FieldName == "Image")
                    col.OptionsColumn.AllowMerge = DefaultBoolean.True;
            }

            XtraMessageBox.Show("엑셀저장 완료");
        }

        //자료 초기화
        private void edit_new_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Asks before clearing. OK binds an empty CircuitCheckData to all six grids; stored
            // data is untouched until the next save.
            DialogResult result = XtraMessageBox.Show("모든 데이터가 초기화됩니다. \n진행하시겠습니까?",
                                                      "데이터 초기화",
                                                      MessageBoxButtons.OKCancel,
                                                      MessageBoxIcon.Question);

            if (result == DialogResult.OK)
            {
                ResetAllPage(new CircuitCheckData());
                XtraMessageBox.Show("초기화 완료");
            }
        }

        //삭제
        private void edit_del_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridView gridView = getSelGridView();

            // The tab is identified by its caption, so only the page titled "Connector" uses the
            // IO-preserving delete; every other page uses DeleteRow.
            if (mainTabControl.SelectedTabPage.Text == "Connector")
            {
                // The connector grid has its own delete rule, which keeps at least one row for
                // every IO number.
                deleteGridViewConn();
            }
            else
            {
                // Other grids remove the focused row from the view's data source directly.
                gridView.DeleteRow(gridView.FocusedRowHandle);
            }
        }

        //삽입
        private void edit_insert_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridView gridView = getSelGridView();

            if (mainTabControl.SelectedTabPage.Text == "Connector")
            {
                // On the connector page a row with the next free IO number is appended at the
                // bottom, instead of using the grid's new-item row as the other pages do.
                addLineGridViewConn();
            }
            else
            {
                gridView.AddNewRow();
            }
        }

        //DWG 참고하여 커넥터 페이지 만들기
        private void btn_DWG_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any splash form still open is closed first, because ShowForm is called for a new one
            // right after.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

            SplashScreenManager.Default.SetWaitFormCaption("Connector pages");
            SplashScreenManager.Default.SetWaitFormDescription("Analyzing symbol position...");

            // Sorting by InternalNumber fixes the order in which connectors that share a location
            // key are numbered later.
            var conAssigns = from c in _dsn.Document.PartAssignments.GetItems<ConnectorAssignment>()
							 orderby c.InternalNumber
							 select c;

            var Nodes = _dsn.Document.Topologies.GetItems<Node>();
            var layNode = AppHelper.GetLayer(_dsn, HarnessLayerType.Node);

            // Maps an item id to its relation; a connector's ParentRelationId names the node
            // figure it sits on.
            var onetoone = _dsn.RelationContainer.OneToOneRelations;

            ErrorContainer errConnect = new ErrorContainer();

            var g_assignedLoc = new List<string>();
            var g_assignedConAssign = new Dictionary<string, List<string>>();
            // Connectors whose node cannot be found each get their own location key, counting up
            // from this value, so they still receive rows. As seven-digit strings starting with 9,
            // these keys sort after keys that start with a lower digit.
            int noSymbolConn_iter = 9000000;

            foreach (ConnectorAssignment connAss in conAssigns)
            {
                // Three cases get the same handling: no relation, an empty parent id, or no figure
                // on the node layer for that id. Each logs a ConnectorLink error and files the
                // connector under a fresh synthetic key.
                if (!onetoone.ContainsKey(connAss.Id))
                {
                    errConnect.AddError(CheckerType.ConnectorLink, connAss.Name, "커넥터가 연결된 노드를 찾을 수 없습니다.");
                    g_assignedConAssign.Add(noSymbolConn_iter.ToString(), new List<string>());
                    g_assignedConAssign[noSymbolConn_iter.ToString()].Add(connAss.Id);
                    g_assignedLoc.Add(noSymbolConn_iter.ToString());
                    noSymbolConn_iter++;

                    continue;
                }

                var relation = onetoone[connAss.Id];

                if (relation.ParentRelationId == "")
                {
                    errConnect.AddError(CheckerType.ConnectorLink, connAss.Name, "커넥터가 연결된 노드를 찾을 수 없습니다.");
                    g_assignedConAssign.Add(noSymbolConn_iter.ToString(), new List<string>());
                    g_assignedConAssign[noSymbolConn_iter.ToString()].Add(connAss.Id);
                    g_assignedLoc.Add(noSymbolConn_iter.ToString());
                    noSymbolConn_iter++;

                    continue;
                }

                var nodeFigure = layNode.FindFigure(relation.ParentRelationId );

                if (nodeFigure == null)
                {
                    errConnect.AddError(CheckerType.ConnectorLink, connAss.Name, "커넥터가 연결된 노드를 찾을 수 없습니다.");
                    g_assignedConAssign.Add(noSymbolConn_iter.ToString(), new List<string>());
                    g_assignedConAssign[noSymbolConn_iter.ToString()].Add(connAss.Id);
                    g_assignedLoc.Add(noSymbolConn_iter.ToString());
                    noSymbolConn_iter++;

                    continue;
                }

                // Positions are snapped to 150-unit cells before the key is built. FitBox.X 320
                // gives 320/150=2, 2*150=300, plus 10000 = 10300; FitBox.Y 470 gives 3*150=450 and
                // 20000-450 = 19550; the key is "1030019550". Convert.ToInt32 rounds the
                // coordinate first, and the integer division then truncates.
                int x = (Convert.ToInt32(nodeFigure.FitBox.X) / 150) * 150 + 10000;
                int y = 20000 - (Convert.ToInt32(nodeFigure.FitBox.Y) / 150) * 150;
                string loc = x.ToString() + y.ToString();

                // Connectors whose nodes fall in the same cell share one key and are processed
                // together, in InternalNumber order.
                if (!g_assignedLoc.Contains(loc)) g_assignedLoc.Add(loc);
                if (!g_assignedConAssign.ContainsKey(loc)) g_assignedConAssign.Add(loc, new List<string>());
                g_assignedConAssign[loc].Add(connAss.Id);
            }

            // Keys are sorted as strings, digit by digit from the left. While the digit counts
            // match, lower x cells come first ("1030019550" before "1045019550"), and for equal x
            // a larger FitBox.Y comes first because y is subtracted from 20000.
            g_assignedLoc.Sort();

            Dictionary<string,ConnectorTab> connTab = new Dictionary<string,ConnectorTab>();
            List<LEDTab> ledTab = new List<LEDTab>();

            int part_iter = 0;
            
            foreach (string loc in g_assignedLoc)
            {
                // Reset for each location, so the first connector at each key always starts a new
                // number. Later connectors at the same key start a new number only when their
                // housing's InternalNumber differs from the previous one's.
                string partId = "xxxx";

                foreach( string connAssignId in g_assignedConAssign[loc])
                {
                    ConnectorAssignment connAssign = _dsn.Document.PartAssignments.FindItem<ConnectorAssignment>(connAssignId);

                    // A part id missing from connMap gets a Connector error and no rows at all,
                    // neither connector rows nor an LED row.
                    if (!_cacheDB.connMap.ContainsKey(connAssign.PartId))
                    {
                        errConnect.AddError(CheckerType.Connector, connAssign.Name, "라이브러리에 등록되지 않은 커넥터입니다.");
                        continue;
                    }
                    //Connectorhousing attributes
                    var Housing = _cacheDB.connMap[connAssign.PartId];

                    //Terminal, Wire locations
                    var modelConAssingnmentMap = FindHelper.GetCavityModelPinMapByConnectorModel(_dsn, connAssign);
                    var allAttachOnCavities = GetAttachOnCavities(connAssign.PartId);

                    // Example: at one key, housings with InternalNumber H1, H1, H2 give part_iter
                    // n+1, n+1, n+2, so the two H1 connectors share a number.
                    if (Housing.InternalNumber != partId)
                    {
                        part_iter++;
                        partId = Housing.InternalNumber;
                    }

                    //Connector Name find option
                    string Image = string.IsNullOrEmpty(connAssign.OptionExpression.Content.Trim()) ? 
                                    connAssign.Name : 
                                    connAssign.Name + "[" + connAssign.OptionExpression.Content.Trim() + "]";                    

                    //커넥터정보
                    for (int i = 1; i <= Housing.NumberOfCavities; i++)
                    {
                        ConnectorTab newInfo = new ConnectorTab();
                        newInfo.Connector = part_iter.ToString();
                        newInfo.Hole = Housing.NumberOfCavities.ToString();
                        newInfo.Pin = i.ToString();
                        newInfo.Circuit = "";
                        newInfo.Option = "";
                        newInfo.Image = (Image);

                        // The key "assignmentId|pin" is unique per cavity because each assignment
                        // id is filed under exactly one location key.
                        string key = connAssignId + "|" + i.ToString();
                        connTab.Add(key, newInfo);
                    }

                    // One LED row per processed connector assignment, carrying the temporary
                    // number. The earth and jig steps below do not renumber it.
                    LEDTab newLed = new LEDTab();
                    newLed.ConnectorJig = (part_iter.ToString());
                    newLed.led_IO_No = "";

                    ledTab.Add(newLed);
                }                
            }                       
            
            //earth connector 연결부위 변경
            string[] adduList = { "_A", "_B", "_C", "_D", "_E", "_F", "_G" };
            // Ground connectors named "EARTH_xx_A", "EARTH_xx_B" through "EARTH_xx_G" are moved
            // onto the connector number of their "_A" member, so the lettered variants of one
            // earth point share a jig.
            Dictionary<string, string> earthJig = new Dictionary<string, string>();

            List<ConnectorTab> temp = connTab.Values.ToList();            

            // The first pass records, for each base name (the Image without its two-character
            // suffix), the Connector of the first "_A" row seen. Names shorter than 8 characters
            // or not starting with "EARTH_" are ignored.
            foreach( var item in temp )
            {
                int loc_len = item.Image.Length;

                //Earth_00 가 아닌 경우
                if (loc_len < 8) continue;
                //EARTH_ 가 아닌 경우
                if (item.Image.Substring(0, 6) != ("EARTH_")) continue;
                //_A 로 끝나지 않는 경우
                if (item.Image.Substring(loc_len - 2, 2) != ("_A")) continue;

                string loc = item.Image.Substring(0, loc_len - 2);
                
                //earthJig 에 이미 존재하는 경우
                if( earthJig.ContainsKey(loc)){
                    continue;
                }

                earthJig.Add( loc, item.Connector);                
            }

            // The second pass reassigns each row whose base name was recorded and whose suffix is
            // one of _A to _G. For example, "EARTH_01_B" on connector 7 takes connector 5 from
            // "EARTH_01_A". Only "EARTH_" names can match, because only those were recorded.
            foreach (var item in temp)
            {
                int loc_len = item.Image.Length;

                if (loc_len < 8) continue;

                string loc = item.Image.Substring(0, loc_len - 2);

                if (!earthJig.ContainsKey(loc))
                {
                    continue;
                }

                if( adduList.Contains(item.Image.Substring(loc_len-2, 2)))
                {
                    item.Connector = earthJig[loc];
                }                
            }

            //sort
            temp.Sort(CompareConnector);

            //J/Value change
            int new_jig = 0;
            string earth_loc_old = "xxx";

            // After the CompareConnector sort, rows are renumbered 1, 2, 3… by run: consecutive
            // rows with the same key get the same number. For names longer than 8 characters that
            // start with EARTH_ and end in _A to _G, the key is the base name; for all other rows
            // it is the Connector. So "3", "3", "5" becomes 1, 1, 2.
            foreach (var con in temp)
            {
                int loc_len = con.Image.Length;

                string earth_loc = ((con.Image.Length > 8) && (con.Image.Substring(0,6)=="EARTH_") && adduList.Contains(con.Image.Substring(loc_len - 2, 2))) ?
                                    con.Image.Substring(0, loc_len - 2) : 
                                    con.Connector;

                if (earth_loc != earth_loc_old) new_jig++;

                earth_loc_old = earth_loc;

                con.Connector = new_jig.ToString();
            }

            // IO numbers are then handed out per distinct Connector and Pin pair, in list order.
            ReIOnum(ref temp);

            // Only the connector and LED grids are replaced; the circuit, part and step-2 grids
            // keep their contents.
            setGridConnTab(temp);
            setGridLEDTab(ledTab);

            SplashScreenManager.CloseForm();

            // The error window opens only when ConnectorLink errors exist, and it receives the
            // whole error set. It opens without blocking the form.
            if (errConnect._Errors[CheckerType.ConnectorLink].Count() > 0)
            {
                FrmBomError frmErrLog = new FrmBomError();
                frmErrLog.SetErrInfoInListView(errConnect._Errors);
                frmErrLog.Show();
            }
        }

        //ECD 참고하여 Wire list page, Connector page 만들기, Part list page 만들기
        private void btn_ECD_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<string> items = new List<string>();
            items.Add("Wire List");
            items.Add("Part List");

            // The user picks which ECD sheets to read; both can be chosen, and both are read from
            // the same file.
            MultiSelectionDialog dialog = new MultiSelectionDialog(items, true);
            dialog.Text = " ECD Sheets selection";            
            dialog.ShowDialog();
            if (dialog.DialogResult != DialogResult.OK) return;

            ErrorContainer errDetail = new ErrorContainer();
            ExcelUtil excel = new ExcelUtil();
            string filename = excel.ShowOpenExcelDialog("Select ECD File");          

            //Wire list
            if (dialog.selectedItem.Contains("Wire List"))
            {
                // The wire sheet is read into WireList rows; a null result skips both the circuit
                // update and the connector update.
                IList<WireList> wireList = DesignDataExcelInput.GetWireListData(filename, false, true);

                if (wireList != null)
                {
                    // The circuit grid is rebuilt first because that call refreshes _cuttOffList,
                    // which the connector expansion on the next line reads.
                    setGridCirTab(wireList);

                    // Expands the existing connector rows with the wire list. Connectors whose
                    // pins match no wire are logged as Connector errors in errDetail.
                    setGridConnTab(wireList, ref errDetail);                    
                }
            }

            //partList
            if (dialog.selectedItem.Contains("Part List"))
            {
                // Part rows replace the part grid. Their options are split into the Option and
                // notOption columns; the other columns keep PartTab defaults.
                IList<PartList> partList = DesignDataExcelInput.GetPartListData(filename, true);

                if (partList != null)
                {
                    setGridPartTab(partList);                    
                }
            }

            // Only Connector errors open the error window here.
            if (errDetail._Errors[CheckerType.Connector].Count() > 0)
            {
                FrmBomError frmErrLog = new FrmBomError();
                frmErrLog.SetErrInfoInListView(errDetail._Errors);
                frmErrLog.Show();
            }

        }

        //툴링리스트 정보 생성
        private void btn_toolling_ItemClick(object sender, ItemClickEventArgs e)
        {
            setTollingList();
        }

        //자료점검
        private void btn_rvw_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The review reads all three grids as they stand, including unsaved edits.
            var connHelperTab = GetGridConn();
            var cirHelperTab = GetGridCir();
            var partHelperTab = GetGridPart();

            Dictionary<String, int> circuitCount = new Dictionary<string, int>();
            Dictionary<string, string> nonRegistWire = new Dictionary<string, string>();
            Dictionary<string, string> noSubCircuit = new Dictionary<string, string>();
            Dictionary<string, string> noALC = new Dictionary<string, string>();

            // Each connector row that has a circuit is checked against the circuit grid and
            // counted, so a circuit used on a single pin ends with count 1.
            foreach (var con in connHelperTab)
            {
                if (string.IsNullOrEmpty(con.Circuit)) continue;

                // Circuit names missing from the circuit grid are collected once each.
                if( !cirHelperTab.Any(c => c.Circuit.Equals(con.Circuit))){
                    if (!nonRegistWire.ContainsKey(con.Circuit)) nonRegistWire.Add(con.Circuit, con.Circuit);
                }

                if (!circuitCount.ContainsKey(con.Circuit)) circuitCount.Add(con.Circuit, 0 );
                circuitCount[con.Circuit]++;
            }

            // A circuit that appears on exactly one connector pin and has no Joint in the circuit
            // grid is reported, e.g. "W10" used only on pin 3 of R01 with an empty Joint. Circuits
            // missing from the circuit grid give null here and are left to the earlier report.
            foreach (var wirenameCount in circuitCount.Where(W => W.Value == 1))
            {
                string wireName = wirenameCount.Key;
                int count = wirenameCount.Value;
                var temp = cirHelperTab.FirstOrDefault(w => w.Circuit.Equals(wireName));

                if (temp != null && string.IsNullOrEmpty(temp.Joint)) noSubCircuit.Add(wireName, wireName);
            }

            foreach (var part in partHelperTab)
            {
                // Part numbers with an empty ALC are collected once each.
                if (string.IsNullOrEmpty(part.ALC) && !noALC.ContainsKey(part.PartNumber)) noALC.Add(part.PartNumber, part.PartNumber);
            }

            // When nothing is found a single message is shown. Otherwise all three kinds go into
            // one error container, shown in a modal window.
            if ((noSubCircuit.Count == 0) 
                && (nonRegistWire.Count() == 0)
                && (noALC.Count() == 0))
            {
                XtraMessageBox.Show("검토결과 이상없음.");
            }
            else
            {
                ErrorContainer errInfo = new ErrorContainer();

                foreach (var wire in nonRegistWire.Values)
                {
                    errInfo.AddError(CheckerType.WireInfo, wire, "WireList 미등록 회로입니다.");
                }

                foreach (var wire in noSubCircuit.Values)
                {
                    errInfo.AddError(CheckerType.JointConnection, wire, "조인트 연결 또는 서브포인트를 확인하세요.");
                }

                foreach (var code in noALC.Values)
                {
                    errInfo.AddError(CheckerType.PartList, code, "ALC 코드 누락");
                }

                FrmBomError frmErrLog = new FrmBomError();
                frmErrLog.SetErrInfoInListView(errInfo._Errors);
                
                frmErrLog.ShowDialog();
            }
        }

        //서브코드 정리       
        private void btn_SubItem_ItemClick(object sender, ItemClickEventArgs e)
        {            
            //스텝페이지로 이동
            if (mainTabControl.SelectedTabPage.Text != "Part")
            {
                // The command works on the part grid, so that tab is brought forward first.
                mainTabControl.SelectedTabPage = tapPage_Part;
            }

            List<string> selItems = new List<string>();
            selItems.Add("SubCode1");
            selItems.Add("SubCode2");
            selItems.Add("SubCode3");
            selItems.Add("SubCode4");

            // Only the chosen SubCode column is written; the other three keep their values.
            SingleSelectionDialog dialog = new SingleSelectionDialog(selItems);
            dialog.label1.Text = "서브아이템 입력위치";
            dialog.ShowDialog();
            if (dialog.Result != DialogResult.OK) return;

            string selItem = dialog.selectedItem;
            var PartHelperTab = GetGridPart();

            // Runs only when the part grid has rows, and stops before asking for a file otherwise.
            if (PartHelperTab.Count() == 0)
            {
                XtraMessageBox.Show("PartList가 등록되지 않았습니다.");
                return;
            }

            ErrorContainer errInfo = new ErrorContainer();

            ExcelUtil excel = new ExcelUtil();
            string filename = excel.ShowOpenExcelDialog("Select ECD file");

            // File parts are read with false as the second argument, unlike the ECD import. A null
            // result ends the command with nothing changed.
            IList<PartList> partList = DesignDataExcelInput.GetPartListData(filename, false);

            if (partList == null) return;

            foreach (var ptext_tab in PartHelperTab)
            {
                PartList ptlist = new PartList();

                // The grid row's comma lists become one dictionary: Option names map to true and
                // notOption names to false, and empty entries, such as those from an empty column,
                // are skipped. A name listed twice, or in both lists, makes Dictionary.Add throw.
                string[] notOpList = ptext_tab.notOption.Split(',');
                string[] OpList = ptext_tab.Option.Split(',');

                List<Dictionary<string, bool>> options = new List<Dictionary<string, bool>>();
                Dictionary <string,bool>partOption = new Dictionary<string,bool>();
                foreach (string op in OpList)
                {
                    if (string.IsNullOrEmpty(op))
                    {
                        continue;
                    }
                    partOption.Add(op, true);
                }
                foreach (string notop in notOpList)
                {
                    if (string.IsNullOrEmpty(notop))
                    {
                        continue;
                    }
                    partOption.Add(notop, false);
                }
                options.Add(partOption);
                ptlist.OptionFair = options;

                List<string> SearchedIds = new List<string>();
                foreach(PartList list in partList)
                {
                    string element_option = "";
                    // Each file part's first option dictionary is turned into an expression: names
                    // joined by "*", with "-" before the false ones. For example, {A: true, B:
                    // false} gives "A*-B".
                    foreach( var Exp in list.OptionFair[0]){
                        string leftOption = Exp.Value ? "" : "-";
                        if (string.IsNullOrEmpty(element_option))
                        {
                            element_option = leftOption + Exp.Key;
                        }
                        else
                        {
                            element_option = element_option + "*" + leftOption + Exp.Key;
                        }
                       
                    }
                    // Pass is evaluated on the grid row's option set; each file part whose
                    // expression it accepts becomes a candidate sub-item.
                    if (ptlist.Pass(element_option, true))
                    {
                        SearchedIds.Add(list.PartNumber);
                    }
                }
                // More than one candidate is an overlap error naming the first two, and nothing is
                // written. Exactly one candidate is written into the chosen column. No candidate
                // leaves the column as it was.
                if (SearchedIds.Count > 1)
                {
                    errInfo.AddError(CheckerType.PartList, ptext_tab.PartNumber, "서브아이템 겹침(" + SearchedIds[0] + "," + SearchedIds[1] + ")");
                }

                if (SearchedIds.Count == 1)
                {
                    if (selItem == "SubCode1") ptext_tab.SubCode1 = SearchedIds[0];
                    if (selItem == "SubCode2") ptext_tab.SubCode2 = SearchedIds[0];
                    if (selItem == "SubCode3") ptext_tab.SubCode3 = SearchedIds[0];
                    if (selItem == "SubCode4") ptext_tab.SubCode4 = SearchedIds[0];
                }
            }

            // The part grid is rebound from the edited list, then any overlaps are shown in a
            // modal window.
            setGridPartTab(PartHelperTab);

            if (errInfo._Errors[CheckerType.PartList].Count() > 0)
            {
                FrmBomError frmErrLog = new FrmBomError();
                frmErrLog.SetErrInfoInListView(errInfo._Errors);
                frmErrLog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the shortbar library window without blocking this form. The tooling step reads
        /// registered shortbars from HarnessAppSettings.PartDB.
        /// </summary>
        private void btn_ShortbarLibrary_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShortbarLibrary form = new ShortbarLibrary();
            form.Show();
        }

        //ALC code update
        private void btn_ALC_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (mainTabControl.SelectedTabPage.Text != "Part")  //스텝페이지로 이동
            {
                mainTabControl.SelectedTabPage = tapPage_Part;
            }

            var PartHelperTab = GetGridPart();

            if (PartHelperTab.Count() == 0)
            {
                XtraMessageBox.Show("PartList가 등록되지 않았습니다.");
                return;
            }
            
            ExcelUtil excel = new ExcelUtil();
            string filename = excel.ShowOpenExcelDialog("Select ALC code excel file");

            // The ALC file is read into a lookup keyed by part number, each entry a list of ALC
            // rows; a null or empty result ends the command.
            var alcCode = DesignDataExcelInput.GetALCcodeXlsxData(filename);

            if (alcCode == null || alcCode.Count() == 0)
            {
                XtraMessageBox.Show("ALC 파일을 읽을 수 없습니다.");
                return;
            }
          
            //errorContainer
            ErrorContainer errInfo = new ErrorContainer();

            //partNumber의 doubleCheck을 위한 dic
            Dictionary<string, List<string>> doubleChkPartNum = new Dictionary<string, List<string>>();

            //ALCCode의 doulbeCheck을 위한 dic
            Dictionary<string, List<string>> doubleChkALC = new Dictionary<string, List<string>>();

            foreach (PartTab ptxt in PartHelperTab)
            {
                // Part numbers absent from the file are reported and keep their current ALC.
                if (!alcCode.ContainsKey(ptxt.PartNumber))
                {
                    errInfo.AddError(CheckerType.PartList, ptxt.PartNumber, "ALC 코드를 찾을 수 없음.");
                    continue;
                }
                      
                // The first ALC for a part number is used. When the file lists several, all of
                // them are recorded, once per part number, for the duplicate report.
                ptxt.ALC = alcCode[ptxt.PartNumber][0].ALC;
                if (alcCode[ptxt.PartNumber].Count() > 1 && !doubleChkPartNum.ContainsKey(ptxt.PartNumber))
                {
                    doubleChkPartNum.Add(ptxt.PartNumber, new List<string>());
                    foreach (var alc in alcCode[ptxt.PartNumber])
                    {
                        doubleChkPartNum[ptxt.PartNumber].Add(alc.ALC);
                    }
                }
                
                // Also records which part numbers share each ALC code, ignoring the same part
                // number repeated in the grid, so one code used by two different parts is caught.
                if (doubleChkALC.ContainsKey(ptxt.ALC))
                {
                    if(!doubleChkALC[ptxt.ALC].Contains(ptxt.PartNumber))
                        doubleChkALC[ptxt.ALC].Add(ptxt.PartNumber);                    
                }
                else
                {
                    doubleChkALC.Add(ptxt.ALC, new List<string>());
                    doubleChkALC[ptxt.ALC].Add(ptxt.PartNumber);
                }
            }

            // The grid is rebound before reporting, so assigned codes show even when errors exist.
            setGridPartTab(PartHelperTab);            

            // Both reports name only the first two entries of a group; a code shared by P1, P2 and
            // P3 is reported with P1 and P2 only.
            foreach (var pair in doubleChkALC)
            {               
                if (pair.Value.Count > 1)
                {
                    errInfo.AddError(CheckerType.PartList, pair.Key, "ALC 코드 겹침 - "+ pair.Value[0] + ", " + pair.Value[1] );
                }
            }

            foreach (var pair in doubleChkPartNum)
            {
                if( pair.Value.Count > 1 ){
                    errInfo.AddError(CheckerType.PartList, pair.Key, "품번 겹침 - " + pair.Value[0] + ", " + pair.Value[1]);
                }
            }

            if (errInfo._Errors[CheckerType.PartList].Count() > 0)
            {
                FrmBomError frmErrLog = new FrmBomError();
                frmErrLog.SetErrInfoInListView(errInfo._Errors);
                frmErrLog.ShowDialog();
            }            
        }

        //ptn property
        private void btn_ptnProp_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (mainTabControl.SelectedTabPage.Text != "Part")  //스텝페이지로 이동
            {
                mainTabControl.SelectedTabPage = tapPage_Part;
            }

            var PartHelperTab = GetGridPart();

            if (PartHelperTab.Count() == 0)
            {
                XtraMessageBox.Show("PartList가 등록되지 않았습니다.");
                return;
            }

            // Values from the dialog are applied to every part row, not just the focused one.
            RegPtnDataForm form = new RegPtnDataForm();

            if (form.ShowDialog() != DialogResult.OK) return;

            foreach (var ptnTab in PartHelperTab)
            {
                // The check flag and Step are overwritten on all rows. The text fields below are
                // written only when the dialog field is non-empty, so a blank field keeps each
                // row's existing value.
                ptnTab.Che = form._chk;
                ptnTab.Step = form._stp;
                if (!string.IsNullOrEmpty(form._eco)) ptnTab.ECO = form._eco;
                if (!string.IsNullOrEmpty(form._bno)) ptnTab.BuildNumber = form._bno;
                if (!string.IsNullOrEmpty(form._bco)) ptnTab.BuildCode = form._bco;
                if (!string.IsNullOrEmpty(form._mod)) ptnTab.Mode = form._mod;
                if( !string.IsNullOrEmpty (form._mk1)) ptnTab.Mark1 = form._mk1;
                if (!string.IsNullOrEmpty(form._mk2)) ptnTab.Mark2 = form._mk2;
                if (!string.IsNullOrEmpty(form._spf)) ptnTab.SpecFunc = form._spf;                                   
            }
            setGridPartTab(PartHelperTab);
        }

        /// <summary>
        /// Binds all six grids from one CircuitCheckData; used by the constructor and by the reset
        /// command.
        /// </summary>
        private void ResetAllPage(CircuitCheckData circhkData)
        {
            setGridConnTab(circhkData.connTab);

            setGridConn2Tab(circhkData.conn2Tab);
            
            setGridCirTab(circhkData.cirTab);

            setGridCir2Tab(circhkData.cir2Tab);
            
            setGridPartTab(circhkData.partTab);

            setGridLEDTab(circhkData.ledTab);
        }

        //데이터 저장
        private void SaveData()
        {
            // Looks up an existing record for the design revision to decide whether to ask before
            // overwriting.
            Revision reviObj = HarnessProjectHelper.GetRevisionByDesignId(_dsn.Id);
            MongoRepository.MongoRepository<CircuitCheckData> cirChkDataRep = new MongoRepository.MongoRepository<CircuitCheckData>(HarnessAppSettings.BomManagerAddress);
            CircuitCheckData circhkData = cirChkDataRep.GetById(reviObj.Id);
            
            if (circhkData != null)
            {
                DialogResult res = XtraMessageBox.Show("저장된 데이터가 존재합니다. 덮어쓸까요?", "Save circuit check data", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                // Cancel leaves the stored data unchanged.
                if (res != DialogResult.OK)
                {
                    return;
                }
            }

            // A fresh object is built from the six grids and written with Update under the
            // revision id, so the stored record is replaced by the grids' current content.
            circhkData = new CircuitCheckData();
            circhkData.Id = reviObj.Id;
            circhkData.connTab = GetGridConn();
            circhkData.conn2Tab = GetGridConn2();
            circhkData.cirTab = GetGridCir();
            circhkData.cir2Tab = GetGridCir2();
            circhkData.partTab = GetGridPart();            
            circhkData.ledTab = GetGridLED();
            cirChkDataRep.Update(circhkData);

            XtraMessageBox.Show("저장 완료");
        }

        //데이터 불러오기
        private void OpenData()
        {
            // Loads the record for the design revision and replaces all six grids; with no record
            // the grids stay as they are.
            Revision reviObj = HarnessProjectHelper.GetRevisionByDesignId(_dsn.Id);
            MongoRepository.MongoRepository<CircuitCheckData> cirChkDataRep = new MongoRepository.MongoRepository<CircuitCheckData>(HarnessAppSettings.BomManagerAddress);
            CircuitCheckData circhkData = cirChkDataRep.GetById(reviObj.Id);

            if (circhkData == null)
            {
                XtraMessageBox.Show("데이터를 찾을 수 없습니다.");
                return;
            }

            setGridConnTab(circhkData.connTab);
            setGridConn2Tab(circhkData.conn2Tab);
            setGridCirTab(circhkData.cirTab);
            setGridCir2Tab(circhkData.cir2Tab);
            setGridPartTab(circhkData.partTab);

            setGridLEDTab(circhkData.ledTab);

            XtraMessageBox.Show("자료 불러오기 완료;");
        }

        //Connector 표 맨 아래 라인 추가
        private void addLineGridViewConn()
        {
            // Reads the connector grid and appends a row whose IO is one more than the largest IO
            // present (a maximum of 57 gives 58), then rebinds. The new row's other fields stay
            // unset for the user to fill.
            var connHelperTab = GetGridConn();

            int lastIONo = getLastIONo(connHelperTab) + 1;
            ConnectorTab newInfo = new ConnectorTab();
            newInfo.IO = lastIONo.ToString();

            connHelperTab.Add(newInfo);

            // Rebinding replaces the DataTable and resets scrolling, so the top visible row index
            // is saved and restored around it.
            int firstRow = gridView_Connector.TopRowIndex;

            setGridConnTab(connHelperTab);

            gridView_Connector.TopRowIndex = firstRow;
        }

        //Connector Table 라인 삽입
        private void insertLineGridViewConn()
        {
            // Inserts a row at the focused row's handle, used as the list index. It copies that
            // row's Connector, Hole and Image so the new line belongs to the same connector.
            int focusedRowHandle = gridView_Connector.FocusedRowHandle;
            var row = gridView_Connector.GetDataRow(focusedRowHandle);

            var connHelperTab = GetGridConn();
            
            ConnectorTab newInfo = new ConnectorTab();

            newInfo.Connector = row["Connector"].ToString();
            newInfo.Hole = row["Hole"].ToString();            
            newInfo.Image = row["Image"].ToString();

            // The inserted row has no IO, and GetGridConn skips rows with an empty IO, so the line
            // survives the next rebuild only once an IO has been entered.
            connHelperTab.Insert(focusedRowHandle, newInfo);
            
            int firstRow = gridView_Connector.TopRowIndex;

            setGridConnTab(connHelperTab);

            gridView_Connector.TopRowIndex = firstRow;
        }

        //Connector Table 라인 삭제
        private void deleteGridViewConn()
        {
            // Deletes the focused connector row while keeping every IO number present.
            int topRow = gridView_Connector.FocusedRowHandle;
            var row = gridView_Connector.GetDataRow(topRow);

            string selIO = row["IO"].ToString();

            var connHelperTab = GetGridConn();

            var iocheck = connHelperTab.Where(c => c.IO == selIO);

            // When other rows share this IO, this row can be removed outright, since the IO
            // remains on another row.
            if (iocheck.Count() > 1)
            {
                gridView_Connector.DeleteRow(topRow);
                return;
            }

            // When this is the IO's only row, the row stays. With no circuit the deletion is
            // refused; otherwise, after confirmation, only Circuit and Option are cleared and the
            // grid is rebound.
            foreach (ConnectorTab tab in connHelperTab)
            {
                if (tab.IO == selIO)
                {
                    if (string.IsNullOrEmpty(tab.Circuit))
                    {
                        XtraMessageBox.Show("IO는 삭제할 수 없습니다.");
                        return;
                    }
                    else
                    {
                        DialogResult result = XtraMessageBox.Show("IO는 삭제할 수 없습니다. \n회로를 삭제할까요?",
                                                            "Delete line",
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Question);

                        if (result != DialogResult.OK) return;
                        tab.Circuit = "";
                        tab.Option = "";
                    }
                    break;
                }
            }
            int firstRow = gridView_Connector.TopRowIndex;

            setGridConnTab(connHelperTab);

            gridView_Connector.TopRowIndex = firstRow;
        }

        //Circuit Table 라인 추가
        private void addLineGridViewCir()
        {
            // Inserts an empty circuit row just below the focused row.
            int focusedRowHandle = gridView_Circuit.FocusedRowHandle;
            // Negative handles below -1 are clamped to -1, so the new row goes to index 0; a
            // focused row 4 puts it at index 5.
            if (focusedRowHandle < -1) focusedRowHandle = -1;

            var cirHelperTab = GetGridCir();

            CircuitTab newInfo = new CircuitTab();

            cirHelperTab.Insert(focusedRowHandle + 1, newInfo);
            int firstRow = gridView_Circuit.TopRowIndex;

            setGridCirTab(cirHelperTab);

            gridView_Circuit.TopRowIndex = firstRow;
        }

        //Circuit Table 라인 삭제
        private void deleteGridViewCir()
        {
            int focusedRowHandle = gridView_Circuit.FocusedRowHandle;
            gridView_Circuit.DeleteRow(focusedRowHandle);
        }

        //Part Table 라인 추가
        private void addLineGridViewPart()
        {
            // The same insert-below-focus rule, for the part grid.
            int focusedRowHandle = gridView_Part.FocusedRowHandle;
            if (focusedRowHandle < -1) focusedRowHandle = -1;

            var partHelperTab = GetGridPart();

            PartTab newInfo = new PartTab();

            partHelperTab.Insert(focusedRowHandle + 1, newInfo);
            int firstRow = gridView_Part.TopRowIndex;

            setGridPartTab(partHelperTab);

            gridView_Part.TopRowIndex = firstRow;
        }

        //Part Table 라인 삭제
        private void deleteGridViewPart()
        {
            int focusedRowHandle = gridView_Part.FocusedRowHandle;
            gridView_Part.DeleteRow(focusedRowHandle);
        }

        //SubItem 정리
        private void removeAllSubItem()
        {
            // Clears all four SubCode columns on every part row, then rebinds.
            var partHelperTab = GetGridPart();

            foreach (var part in partHelperTab)
            {
                part.SubCode1 = "";
                part.SubCode2 = "";
                part.SubCode3 = "";
                part.SubCode4 = "";
            }
            setGridPartTab(partHelperTab);
        }

        //LED Table 라인 추가
        private void addLineGridViewLED()
        {
            // The same insert-below-focus rule, for the LED grid.
            int focusedRowHandle = gridView_LED.FocusedRowHandle;
            if (focusedRowHandle < -1) focusedRowHandle = -1;

            var ledHelperTab = GetGridLED();

            LEDTab newInfo = new LEDTab();

            ledHelperTab.Insert(focusedRowHandle + 1, newInfo);
            int firstRow = gridView_LED.TopRowIndex;

            setGridLEDTab(ledHelperTab);

            gridView_LED.TopRowIndex = firstRow;
        }

        //LED Table 라인 삭제
        private void deleteGridViewLED()
        {
            int focusedRowHandle = gridView_LED.FocusedRowHandle;
            gridView_LED.DeleteRow(focusedRowHandle);
        }
        
        //tooling list 참조 작업         
        private void setTollingList()
        {
            // Regenerates shortbar circuits, F/P rows and the step-2 grids from the current
            // connector and circuit grids and a tooling list file.
            var connHelperTab = GetGridConn();
            var cirHelperTab = GetGridCir();

            List<ConnectorTab> nonconnTab = new List<ConnectorTab>();
            List<CircuitTab> nonCirTab = new List<CircuitTab>();

            int chknum = 0;

            // Both grids must have rows, since this step builds on them; otherwise it stops with a
            // message.
            if (connHelperTab.Count == 0)
            {
                XtraMessageBox.Show("커넥터 정보를 먼저 등록하세요.");
                return;
            }

            if (cirHelperTab.Count == 0)
            {
                XtraMessageBox.Show("회로 정보를 먼저 등록하세요.");
                return;
            }

            //step2 page 항목 제외해주기 
            connHelperTab.RemoveAll(c => !string.IsNullOrEmpty(c.Verify));
            // Rows made by an earlier run are dropped so the step can be repeated. The filter
            // above removes any row with a Verify value (F/P rows carry "jig*", shortbar circuits
            // "J"). This one removes connector rows whose Connector contains '-' and does not
            // start with a digit, such as "BLK-5", whose Verify is empty. A name like "12-3"
            // starts with a digit and is kept.
            connHelperTab.RemoveAll(c => c.Connector.Contains("-") && !Int32.TryParse(c.Connector.Substring(0, 1), out chknum));

            // Circuit rows with Verify set, and F/P circuits marked by SQColor "F/PROOF", are
            // dropped for the same reason.
            cirHelperTab.RemoveAll(c => !string.IsNullOrEmpty(c.Verify));
            cirHelperTab.RemoveAll(c => c.SQColor == "F/PROOF");

            //툴링리스트
            ExcelUtil excel = new ExcelUtil();
            string filename = excel.ShowOpenExcelDialog("Select tooling list");

            IList<ToolingListXlsx> toolingList = DesignDataExcelInput.GetToolingSbarXlsxData(filename);

            // A null tooling list ends the step silently; an empty one ends it with a message.
            if (toolingList == null) return;

            if (toolingList.Count == 0)
            {
                XtraMessageBox.Show("쇼트바 적용 커넥터가 없습니다.");
                return;
            }

            //지그번호 선택
            LR_select jig_select = new LR_select();
            // First choice: left takes jig numbers from the tooling list, right keeps the current
            // Connector numbers.
            jig_select.Text = " 지그번호 선택";
            jig_select.btn_Left.Text = "T/LIST 지그번호 사용";
            jig_select.btn_Right.Text = "변경 없음";

            if (jig_select.ShowDialog() != DialogResult.OK) return;
            // isSelLeft also decides whether GRM, BND, COL and ETC rows use the tool's JIGNo or
            // the matched connector number.
            bool isSelLeft = jig_select._isSelLeft;

            //F/PROOF 삽입위치 선택
            LR_select fp_select = new LR_select();
            fp_select.Text = " F/PROOF 삽입위치";
            fp_select.btn_Left.Text = "커넥터 하단에 끼워넣기";
            fp_select.btn_Right.Text = "시트 하단에 몰아넣기";

            if (fp_select.ShowDialog() != DialogResult.OK) return;
            // Second choice: left inserts each tool's F/P rows after the last row of its
            // connector, right appends them at the end of the grid.
            bool fpMode = fp_select._isSelLeft;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

            SplashScreenManager.Default.SetWaitFormCaption("Tooling list 참조");
            SplashScreenManager.Default.SetWaitFormDescription("set Shortbar & F/Proof ...");

            ErrorContainer errInfo = new ErrorContainer();

            // Registered shortbars are later matched to tooling rows by ManufacturerNumber.
            IList<Shortbar> reg_shrtbar = (HarnessAppSettings.PartDB.Parts<Shortbar>());
            List<Shortbar> sbar_list = reg_shrtbar.ToList<Shortbar>();

            // Renumbering from the tooling list: each connector Image is matched with
            // isSameLocName against tooling locations, with any "A/B" part cut off, and takes that
            // row's JIGNo.
            if( isSelLeft ){

                Dictionary<string, string> old_new_change = new Dictionary<string, string>();

                foreach (ConnectorTab connInfo in connHelperTab)
                {
                    if (string.IsNullOrEmpty(connInfo.Image)) continue;

                    string connCName = connInfo.Image;

                    if (connInfo.Image.Contains("["))
                    {
                        connCName.Replace("[", "(");
                        connCName.Replace("]", ")");
                    }

                    // Matches are cached by name, so later rows of the same connector reuse the
                    // result without scanning. Unmatched names are not cached and are scanned
                    // again for each row.
                    if (old_new_change.ContainsKey(connCName))
                    {
                        connInfo.Connector = old_new_change[connCName];
                        continue;
                    }

                    // Unmatched connectors are marked "old_" plus their current number, which
                    // keeps them apart from tooling jig numbers until they are renumbered below.
                    string new_jig = "old_" + connInfo.Connector;

                    foreach (var tool_info in toolingList)
                    {
                        string toolCName = tool_info.LocationName;

                        // Example: "R01A/B" is cut to "R01", which isSameLocName then matches
                        // against "R01", "R01A" or "R01[...]".
                        if (toolCName.Contains("A/B"))
                        {
                            int indx = toolCName.IndexOf("A/B");
                            toolCName = toolCName.Substring(0, indx);
                        }

                        if (isSameLocName(connCName, toolCName))
                        {
                            new_jig = tool_info.JIGNo;
                            old_new_change.Add(connCName, new_jig);
                            break;
                        }
                    }

                    connInfo.Connector = new_jig;
                }

                // "old_" numbers are not numeric, so getLastJigNo returns the largest tooling jig,
                // and unmatched connectors get numbers above it, one per old number. With a
                // maximum of 12, "old_3" becomes 13 and "old_7" becomes 14, and all rows of
                // "old_3" share 13.
                int lastjigno = getLastJigNo(connHelperTab);
                Dictionary<string, string> retChangeMap = new Dictionary<string, string>();
                foreach (ConnectorTab connInfo in connHelperTab)
                {
                    if (connInfo.Connector.Contains("old_"))
                    {
                        if (retChangeMap.ContainsKey(connInfo.Connector))
                        {
                            connInfo.Connector = retChangeMap[connInfo.Connector];
                        }
                        else
                        {
                            lastjigno++;
                            retChangeMap.Add(connInfo.Connector, lastjigno.ToString());
                            connInfo.Connector = lastjigno.ToString();
                        }
                    }
                }

                // Sorted so the rows group by their new numbers.
                connHelperTab.Sort(CompareConnector);
            }

            // State carried across tooling rows. setConnList holds connector numbers already
            // claimed by a tooling row; the FP_ fields hold the jig, hole count and next pin of
            // the current 2-mode run.
            List<string> setConnList = new List<string>();
            bool is2Mode = false;
            string FP_Jig = "";
            int FP_hole = 0;
            int FP_nextpin = 0;
          
            foreach (ToolingListXlsx tool in toolingList)
            {
                // Count of the ten kinds that need a matching connector. COL, GRM, BND and ETC are
                // left out, so a row with only those can proceed without a connector.
                int sbar_count = tool.RET + tool.BLK + tool.BAL + tool.CPA + tool.JNT + tool.LEV + tool.COV + tool.CLP + tool.CAP + tool.KEY;
                // A row that needs a connector ends any 2-mode run started by earlier rows.
                if (sbar_count > 0) is2Mode = false;

                string toolCName = tool.LocationName;

                if (toolCName.Contains("A/B"))
                {
                    int indx = toolCName.IndexOf("A/B");
                    toolCName = toolCName.Substring(0, indx);
                }

                List<ConnectorTab> connectors = new List<ConnectorTab>();
                // Collects connector rows matching the location, in grid order, and stops at the
                // first row whose connector number an earlier tooling row claimed. A repeated
                // location whose first match is already claimed therefore gets no rows.
                foreach (ConnectorTab modelSplonConn in connHelperTab.Where(c => isSameLocName(c.Image, toolCName)))
                {
                    if (setConnList.Contains(modelSplonConn.Connector))
                    {
                        break;
                    }

                    connectors.Add(modelSplonConn);
                }

                // Only the first collected row's connector number is claimed.
                if (connectors.Count() > 0)
                    setConnList.Add(connectors[0].Connector);
                
                // A row that needs a connector but found none is an error. The message is a
                // quantity mismatch when the location exists in the grid, and an unregistered name
                // when it does not; the row then adds nothing.
                if (sbar_count > 0 && connectors.Count() == 0)
                {
                    if (connHelperTab.Any(c => isSameLocName(c.Image, toolCName)))
                    {
                        errInfo.AddError(CheckerType.ToolingList, tool.LocationName, "커넥터 수량이 맞지 않습니다.");
                    }
                    else
                    {
                        errInfo.AddError(CheckerType.ToolingList, tool.LocationName, "커넥터탭에 등록되지 않은 부위명");
                    }
                }
                else
                {
                    //shot bar
                    if (tool.isShortbar)
                    {
                        // Shortbars missing from the library are reported, by manufacturer number
                        // for unity parts and by shortbar part number otherwise. The rest of this
                        // tooling row, F/P included, is then skipped.
                        if (!sbar_list.Any(w => w.ManufacturerNumber.Equals(tool.ManufacturerNumber)))
                        {
                            if (tool.isUnity)
                                errInfo.AddError(CheckerType.Shortbar, tool.ManufacturerNumber, "쇼트바 라이브러리 미등록");
                            else
                                errInfo.AddError(CheckerType.Shortbar, tool.ShortbarPartNumber, "쇼트바 라이브러리 미등록");

                            continue;
                        }

                        var reg_sbar = sbar_list.First(w => w.ManufacturerNumber.Equals(tool.ManufacturerNumber));

                        // Each pattern of the registered shortbar yields one shortbar circuit name
                        // for the pins it covers.
                        foreach (var pttn in reg_sbar.PatternList)
                        {
                            var pinLIst = getPinList(pttn);
                            // The name is the first '_' segment in full, then each later segment
                            // by its first character, then the pin range: "ABC_DEF_GH" with
                            // pattern "1-3" gives "ABC_D_G_1-3". An empty segment, as from a
                            // doubled underscore, makes Substring throw.
                            string[] locNames = toolCName.Split('_');
                            string shortbarLoc = locNames[0];
                            for (int i = 1; i < locNames.Count(); ++i)
                            {
                                shortbarLoc = shortbarLoc + "_" + locNames[i].Substring(0, 1);
                            }
                            shortbarLoc = shortbarLoc + "_" + pinLIst.First() + "-" + pinLIst.Last();

                            var cirPinList = new List<string>();

                            foreach (var pin in pinLIst)
                            {
                                foreach (var cavity in connectors)
                                {
                                    if (string.IsNullOrEmpty(cavity.Circuit)) continue;
                                    if (cavity.Pin != pin) continue;
                                    // Each circuit on a covered pin is added once per pattern,
                                    // even when it sits on several covered pins.
                                    if (cirPinList.Contains(cavity.Circuit)) continue;

                                    // The circuit must exist in the circuit grid; First throws
                                    // when it does not.
                                    var cirInfo = cirHelperTab.First(c => c.Circuit.Equals(cavity.Circuit));

                                    // A shortbar circuit row: its Joint is the wire it shorts, its
                                    // SQColor is copied from that wire, and Verify "J" lets the
                                    // next run remove it.
                                    CircuitTab shortbar = new CircuitTab();
                                    shortbar.Circuit = shortbarLoc;
                                    shortbar.Joint = cavity.Circuit;
                                    shortbar.SQColor = cirInfo.SQColor;
                                    shortbar.Verify = "J";
                                    cirHelperTab.Add(shortbar);

                                    cirPinList.Add(cavity.Circuit);
                                }
                            }
                        }
                    }

                    //F/PROOF
                    List<ConnectorTab> fpRetTab = new List<ConnectorTab>();

                    // Hole count for this tool's F/P rows: two pins per item across all fourteen
                    // kinds. RET 1 and CPA 2 give 6, so pins 1 to 6 are spread over the kinds.
                    int num_of_fproof = (tool.RET + tool.BLK + tool.BAL + tool.CPA + tool.JNT + tool.LEV + tool.COV + tool.CLP + tool.COL + tool.CAP + tool.KEY + tool.GRM + tool.BND + tool.ETC)*2;

                    // Once a 2-mode tooling row is seen, the rows that follow stay in 2-mode until
                    // a row with a connector-requiring count resets the flag at the top of the
                    // loop.
                    if (tool.is2Mode) is2Mode = true;

                    if( is2Mode ){
                        // The row that starts a run sets the jig, the hole count (ETC times 2) and
                        // pin 1. Later rows in the run continue from the pin where the previous
                        // row left off.
                        if (tool.is2Mode)
                        {
                            FP_Jig = tool.JIGNo;
                            FP_hole = tool.ETC * 2;
                            FP_nextpin = 1;
                        }

                        string conLocName = tool.LocationName;
                        // Both calls have to use the same pins, so the copy advances only tnextpin
                        // while the second call advances FP_nextpin by 2. The connector grid gets
                        // rows with an empty circuit; the step-2 list gets rows whose circuit
                        // comes from the location name.
                        int tnextpin = FP_nextpin;
                        List<ConnectorTab> fpTemp = addFProof2(FP_Jig, conLocName, FP_hole, "", ref tnextpin);                        
                        connHelperTab.AddRange(fpTemp);

                        fpTemp = addFProof2(FP_Jig, conLocName, FP_hole, conLocName, ref FP_nextpin);
                        nonconnTab.AddRange(fpTemp);

                        // The step-2 circuit of the row that starts the run is marked "BOX", the
                        // others "CONN".
                        string sqColor = tool.is2Mode ? "BOX" : "CONN";

                        List<CircuitTab> cirTemp = addCircuit2(conLocName, sqColor);
                        nonCirTab.AddRange(cirTemp);
                    }
                    else
                    {
                        // Normal mode: each kind with a count adds F/P connector rows and matching
                        // F/P circuits, with pins numbered from 1 across the kinds in this order.
                        int nextpin = 1;

                        //RET
                        if (tool.RET > 0)
                        {
                            // connectors is non-empty here. RET and the other kinds up to KEY
                            // count toward sbar_count, and a positive sbar_count with no
                            // connectors was handled as an error above.
                            List<ConnectorTab> fpTemp = addFProof("RET", connectors[0].Connector, connectors[0].Image, tool.RET, num_of_fproof, ref nextpin);

                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("RET", connectors[0].Connector, tool.RET);

                            cirHelperTab.AddRange(cirTemp);
                        }

                        //BLK
                        if (tool.BLK > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("BLK", connectors[0].Connector, connectors[0].Image, tool.BLK, num_of_fproof, ref nextpin);

                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("BLK", connectors[0].Connector, tool.BLK);

                            cirHelperTab.AddRange(cirTemp);
                        }

                        //BAL
                        if (tool.BAL > 0)
                        {
                            // Some kinds use a different label in row names: BAL as "BALL", CLP as
                            // "CLIP", KEY as "K/C", GRM as "GRO" and BND as "BCLIP".
                            List<ConnectorTab> fpTemp = addFProof("BALL", connectors[0].Connector, connectors[0].Image, tool.BAL, num_of_fproof, ref nextpin);

                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("BALL", connectors[0].Connector, tool.BAL);

                            cirHelperTab.AddRange(cirTemp);
                        }

                        //CPA
                        if (tool.CPA > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("CPA", connectors[0].Connector, connectors[0].Image, tool.CPA, num_of_fproof, ref nextpin);

                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("CPA", connectors[0].Connector, tool.CPA);

                            cirHelperTab.AddRange(cirTemp);
                        }

                        //JNT
                        if (tool.JNT > 0)
                        {
                            // For unity joint parts, the connector's own rows whose Image equals
                            // the full location name are removed instead of adding F/P rows; the
                            // F/P circuits are still added.
                            if (tool.isUnity)
                            {
                                connHelperTab.RemoveAll(c => c.Image == tool.LocationName);
                            }
                            else
                            {
                                List<ConnectorTab> fpTemp = addFProof("JNT", connectors[0].Connector, connectors[0].Image, tool.JNT, num_of_fproof, ref nextpin);
                                fpRetTab.AddRange(fpTemp);
                            }

                            List<CircuitTab> cirTemp = addCircuit("JNT", connectors[0].Connector, tool.JNT);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //LEV
                        if (tool.LEV > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("LEV", connectors[0].Connector, connectors[0].Image, tool.LEV, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("LEV", connectors[0].Connector, tool.LEV);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //COV
                        if (tool.COV > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("COV", connectors[0].Connector, connectors[0].Image, tool.COV, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("COV", connectors[0].Connector, tool.COV);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //CLP
                        if (tool.CLP > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("CLIP", connectors[0].Connector, connectors[0].Image, tool.CLP, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("CLIP", connectors[0].Connector, tool.CLP);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //CAP
                        if (tool.CAP > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("CAP", connectors[0].Connector, connectors[0].Image, tool.CAP, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("CAP", connectors[0].Connector, tool.CAP);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //KEY
                        if (tool.KEY > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("K/C", connectors[0].Connector, connectors[0].Image, tool.KEY, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("K/C", connectors[0].Connector, tool.KEY);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        // GRM, BND, COL and ETC may have no connector. Their jig is the matched
                        // connector number when jig numbers were kept (right choice) and a
                        // connector exists, and otherwise the tool's JIGNo, falling back to the
                        // connector number when JIGNo is empty.
                        string jigNo = ((isSelLeft == false) && (connectors.Count() > 0)) ? connectors[0].Connector : tool.JIGNo;
                        if (string.IsNullOrEmpty(jigNo) && connectors.Count > 0) jigNo = connectors[0].Connector;

                        //GRM
                        if (tool.GRM > 0)
                        {
                            // GRM and BND rows are labelled with the tooling location name rather
                            // than the connector Image.
                            List<ConnectorTab> fpTemp = addFProof("GRO", jigNo, tool.LocationName, tool.GRM, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("GRO", jigNo, tool.GRM);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //BND
                        if (tool.BND > 0)
                        {
                            List<ConnectorTab> fpTemp = addFProof("BCLIP", jigNo, tool.LocationName, tool.BND, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("BCLIP", jigNo, tool.BND);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //COL
                        if (tool.COL > 0)
                        {
                            // COL and ETC use the connector's Image when there is one.
                            string locName = connectors.Count() > 0 ? connectors[0].Image : tool.LocationName;

                            List<ConnectorTab> fpTemp = addFProof("COL", jigNo, locName, tool.COL, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("COL", jigNo, tool.COL);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        //ETC
                        if (tool.ETC > 0)
                        {
                            string locName = connectors.Count() > 0 ? connectors[0].Image : tool.LocationName;

                            List<ConnectorTab> fpTemp = addFProof("ETC", jigNo, locName, tool.ETC, num_of_fproof, ref nextpin);
                            fpRetTab.AddRange(fpTemp);

                            List<CircuitTab> cirTemp = addCircuit("ETC", jigNo, tool.ETC);
                            cirHelperTab.AddRange(cirTemp);
                        }

                        // By default this tool's F/P rows go to the end of the grid, since
                        // insertPosition + 1 equals Count.
                        if (fpRetTab.Count > 0)
                        {
                            int insertPosition = connHelperTab.Count() - 1;

                            // In insert mode they go after the last row whose Connector equals the
                            // tool's connector: rows for "4" at indices 10 to 13 put them at 14.
                            if (fpMode && connectors.Count() > 0)
                            {                                             
                                for (int i = 0; i < connHelperTab.Count(); ++i)
                                {
                                    if (connHelperTab[i].Connector == connectors[0].Connector)
                                        insertPosition = i;
                                }
                            }
                            connHelperTab.InsertRange(insertPosition + 1, fpRetTab);
                        }
                    }
                }
            }

            //Re-IO num
            ReIOnum(ref connHelperTab);

            // After ReIOnum, the rows are numbered 1, 2, 3… in list order, so each row, F/P rows
            // included, gets a distinct IO.
            int new_io = 1;

            foreach (ConnectorTab con in connHelperTab)
            {                
                con.IO = new_io.ToString();
                new_io++;
            }

            // Each step-2 connector row takes the IO of the connector-grid row with the same
            // Connector, Hole, Pin and Image; the 2-mode rows were created in pairs with identical
            // values for this.
            foreach (ConnectorTab con2 in nonconnTab)
            {
                foreach (ConnectorTab temp in connHelperTab.Where(c => con2.Connector == c.Connector
                                                                    && con2.Hole == c.Hole
                                                                    && con2.Pin == c.Pin
                                                                    && con2.Image == c.Image ))
                {
                    con2.IO = temp.IO;
                }
            }

            // Both connector grids and both circuit grids are replaced; the part and LED grids are
            // not touched by this step.
            setGridCirTab(cirHelperTab);
            setGridConnTab(connHelperTab);
            setGridCir2Tab(nonCirTab);
            setGridConn2Tab(nonconnTab);

            SplashScreenManager.CloseForm();

            // The error window opens, modally, only for Shortbar or ToolingList errors.
            if (errInfo._Errors[CheckerType.Shortbar].Count() > 0 || errInfo._Errors[CheckerType.ToolingList].Count() > 0)
            {
                FrmBomError frmErrLog = new FrmBomError();
                frmErrLog.SetErrInfoInListView(errInfo._Errors);
                frmErrLog.ShowDialog();
            }
        }

        /// <summary>
        /// A connector name matches a tooling location when it is equal to it, when it is the
        /// location followed by a bracketed option, or when it is the location plus one letter from
        /// A to F. For "R01", the names "R01", "R01[OPT]" and "R01B" match, while "R01G" and
        /// "R01_A" do not.
        /// </summary>
        private bool isSameLocName(string connCName, string toolCName)
        {
            if( connCName.Equals (toolCName) ||
                connCName.Contains( toolCName + "[" )||
                connCName.Equals(toolCName + "A" ) ||
                connCName.Equals(toolCName + "B") ||
                connCName.Equals(toolCName + "C") ||
                connCName.Equals(toolCName + "D") ||
                connCName.Equals(toolCName + "E") ||
                connCName.Equals(toolCName + "F") )
            {
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// F/P circuits for one kind and jig: the first is named "KIND-JIG" and later ones get -1,
        /// -2 and so on, so ("RET", "5", 3) gives RET-5, RET-5-1, RET-5-2. SQColor "F/PROOF" marks
        /// them for removal on the next tooling run. A count of 0 returns an empty list.
        /// </summary>
        private List<CircuitTab> addCircuit(string _CAT, string _JIG, int _cnt)
        {
            List<CircuitTab> retTab = new List<CircuitTab>();

            for (int i = 0; i < _cnt; ++i )
            {
                string cirName = _CAT + "-" + _JIG;
                if (i > 0) cirName = cirName + "-" + i.ToString();
                        
                CircuitTab temp = new CircuitTab();
                temp.Circuit = cirName; 
	            temp.SQColor = "F/PROOF";
                retTab.Add(temp);
            }

            return retTab;
        }

        /// <summary>
        /// A single step-2 circuit row with the given name and SQColor.
        /// </summary>
        private List<CircuitTab> addCircuit2(string _Cir, string _Sq)
        {
            List<CircuitTab> retTab = new List<CircuitTab>();

            CircuitTab temp = new CircuitTab();
            temp.Circuit = _Cir;
            temp.SQColor = _Sq;
            retTab.Add(temp);

            return retTab;
        }

        /// <summary>
        /// Two connector rows per item, named like the circuits from addCircuit, so each F/P
        /// circuit appears on two pins. Pins continue from _pin, which is advanced by two per item
        /// for the caller: count 2 from pin 1 gives pins 1 and 2 for RET-5 and 3 and 4 for RET-5-1,
        /// leaving _pin at 5.
        /// </summary>
        private List<ConnectorTab> addFProof(string _CAT, string _JIG, string _LOC, int _cnt, int _hole, ref int _pin )
        {
            List<ConnectorTab> retTab = new List<ConnectorTab>();

            for (int i = 0; i < _cnt; ++i)
            {
                string cirName = _CAT + "-" + _JIG;
                if (i > 0) cirName = cirName + "-" + i.ToString();

                ConnectorTab conTab1 = new ConnectorTab();
                conTab1.Connector = cirName;
                conTab1.Hole = _hole.ToString(); 
	            conTab1.Pin = _pin.ToString();
	            conTab1.Circuit = cirName;
	            // Verify "jig*" marks generated rows for removal on the next run, and " F/P" is
	            // appended to the Image.
	            conTab1.Verify = _JIG + "*";
	            conTab1.Image = _LOC + " F/P";

                _pin++;

                ConnectorTab conTab2 = new ConnectorTab();
                conTab2.Connector = cirName;
                conTab2.Hole = _hole.ToString();
                conTab2.Pin = _pin.ToString();
                conTab2.Circuit = cirName;
                conTab2.Verify = _JIG + "*";
                conTab2.Image = _LOC + " F/P";

                _pin++;

                // BLK rows carry Option "BLOCK" and an empty Verify; the next run removes them by
                // their dashed Connector name instead.
                if (_CAT == "BLK")
                {
                    conTab1.Option = "BLOCK";
                    conTab1.Verify = "";
                    conTab2.Option = "BLOCK";
                    conTab2.Verify = "";
                }

                retTab.Add(conTab1);
                retTab.Add(conTab2);
            }            
            return retTab;
        }

        /// <summary>
        /// Two connector rows for one 2-mode F/P pair, on the same jig and hole count, with pins
        /// taken from _pin, which is advanced by two.
        /// </summary>
        private List<ConnectorTab> addFProof2(string _JIG, string _LOC, int _hole, string _ConnName, ref int _pin)
        {
            string locName = _ConnName;
            _ConnName.Replace("-", "_");
            string[] locNameS = _ConnName.Split('_');
            // The circuit name comes from _ConnName split on '_'. With more than one part, the
            // first part is cut to its first character, so "AB_12_3" gives "A_12_3"; with a single
            // part, including an empty name, the name is used as it is.
            if (locNameS.Count() > 1)
            {
                locName = locNameS[0].Substring(0, 1);
                for (int i = 1; i < locNameS.Count(); ++i)
                {
                    locName += "_";
                    locName += locNameS[i];
                }
            }

            List<ConnectorTab> retTab = new List<ConnectorTab>();

            ConnectorTab conTab1 = new ConnectorTab();
            conTab1.Connector = _JIG;
            conTab1.Circuit = locName;
            conTab1.Hole = _hole.ToString();
            conTab1.Pin = _pin.ToString();
            conTab1.Image = _LOC;

            _pin++;

            ConnectorTab conTab2 = new ConnectorTab();
            conTab2.Connector = _JIG;
            conTab2.Circuit = locName;
            conTab2.Hole = _hole.ToString();
            conTab2.Pin = _pin.ToString();
            conTab2.Image = _LOC;

            _pin++;

            retTab.Add(conTab1);
            retTab.Add(conTab2);

            return retTab;
        }

        //입력 받은 파티션 노테이션으로 pinNumber 리스트 출력
        private List<string> getPinList(string pttn)
        {
            // Expands a pin pattern of comma-separated items, each a single pin or an inclusive
            // range: "1-3,5" gives 1, 2, 3, 5. Range ends must be integers or Convert throws, and
            // a range whose start exceeds its end adds nothing. Single items are kept as text,
            // spaces included.
            List<string> retList = new List<string>();

            string[] pinData = pttn.Split(',');

            foreach( string pin in pinData ){
                if (pin.Contains("-"))
                {
                     string[] fromTo = pin.Split('-');
                     int num1 = Convert.ToInt32(fromTo[0]);
                     int num2 = Convert.ToInt32(fromTo[1]);

                     for (int i = num1; i <= num2; ++i)
                     {
                         retList.Add(i.ToString());
                     }
                }
                else
                {
                    retList.Add(pin);
                }
            }

            return retList;
        }

        //재번호
        private void ReIOnum( ref List<ConnectorTab> conList)
        {
            // Gives IO numbers by distinct Connector|Pin pair, in list order: rows (4,1), (4,1),
            // (4,2) get 1, 1, 2. Hole and Image are not part of the key, and the list's rows are
            // edited in place.
            Dictionary<string, string> newID = new Dictionary<string, string>();

            int NewID = 1;

            foreach (ConnectorTab con in conList)
            {
                string id = con.Connector + "|" + con.Pin;

                if (newID.ContainsKey(id))
                {
                    con.IO = newID[id];
                }
                else
                {
                    con.IO = NewID.ToString();
                    newID.Add(id, NewID.ToString());
                    NewID++;
                }
            }
        }

        //IO번호 최대값 출력
        private int getLastIONo(IList<ConnectorTab> connlist)
        {
            // Largest IO in the list, or 0 for an empty list; each IO must be an integer string or
            // Convert.ToInt32 throws.
            int ret = 0;

            foreach (ConnectorTab con in connlist)
            {
                int temp = Convert.ToInt32(con.IO);

                if (ret < temp) ret = temp;
            }

            return ret;
        }

        private int getLastJigNo(IList<ConnectorTab> connlist)
        {
            // Largest numeric Connector value. Non-numeric values such as "old_3" or "BLK-5" are
            // skipped by the catch, and 0 is returned when none is numeric.
            int ret = 0;

            foreach (ConnectorTab con in connlist)
            {
                try
                {
                    if (ret < Convert.ToInt32(con.Connector)) ret = Convert.ToInt32(con.Connector);
                }
                catch { }
            }

            return ret;
        }

        //Connector Grid 값 가져오기
        private List<ConnectorTab> GetGridConn()
        {
            // Rows with an empty IO are left out, so lines without an IO vanish the next time the
            // grid is rebuilt from this list. A grid with no DataTable bound yields an empty list.
            DataTable table = gridControl_Connector.DataSource as DataTable;

            if (table == null)
            {
                List<ConnectorTab> conTab = new List<ConnectorTab>();
                return conTab;
            }

            return table.Rows.Cast<DataRow>()
                                                                     .Where(dataRow => dataRow["IO"].ToString() != "")
                                                                     .Select(dataRow => new ConnectorTab
                                                                         {
                                                                             IO = dataRow["IO"].ToString(),
                                                                             Connector = dataRow["Connector"].ToString(),
                                                                             Hole = dataRow["Hole"].ToString(),
                                                                             Pin = dataRow["Pin"].ToString(),
                                                                             Circuit = dataRow["Circuit"].ToString(),
                                                                             Option = dataRow["Option"].ToString(),
                                                                             Verify = dataRow["Verify"].ToString(),
                                                                             Image = dataRow["Image"].ToString()
                                                                         }).ToList();
        }

        //Connector Grid 값 가져오기
        private List<ConnectorTab> GetGridConn2()
        {
            // Same as GetGridConn, for the step-2 connector grid, including the empty-IO filter.
            DataTable table = gridControl_Connector2.DataSource as DataTable;

            if (table == null)
            {
                List<ConnectorTab> conTab = new List<ConnectorTab>();
                return conTab;
            }

            return table.Rows.Cast<DataRow>()
                                                                     .Where(dataRow => dataRow["IO"].ToString() != "")
                                                                     .Select(dataRow => new ConnectorTab
                                                                     {
                                                                         IO = dataRow["IO"].ToString(),
                                                                         Connector = dataRow["Connector"].ToString(),
                                                                         Hole = dataRow["Hole"].ToString(),
                                                                         Pin = dataRow["Pin"].ToString(),
                                                                         Circuit = dataRow["Circuit"].ToString(),
                                                                         Option = dataRow["Option"].ToString(),
                                                                         Verify = dataRow["Verify"].ToString(),
                                                                         Image = dataRow["Image"].ToString()
                                                                     }).ToList();
        }

        //Circuit Grid 값 가져오기
        private List<CircuitTab> GetGridCir()
        {
            // Every circuit row is read, empty ones included.
            DataTable table = gridControl_Circuit.DataSource as DataTable;

            if (table == null)
            {
                List<CircuitTab> retTab = new List<CircuitTab>();
                return retTab;
            }

            return table.Rows.Cast<DataRow>().Select(dataRow => new CircuitTab
                {
                    Circuit = dataRow["Circuit"].ToString(),
                    SQColor = dataRow["SQColor"].ToString(),
                    Joint = dataRow["Joint"].ToString(),
                    Option = dataRow["Option"].ToString(),
                    Verify = dataRow["Verify"].ToString()
                }).ToList();
        }

        //Circuit Grid 값 가져오기
        private List<CircuitTab> GetGridCir2()
        {
            DataTable table = gridControl_Circuit2.DataSource as DataTable;

            if (table == null)
            {
                List<CircuitTab> retTab = new List<CircuitTab>();
                return retTab;
            }

            return table.Rows.Cast<DataRow>().Select(dataRow => new CircuitTab
                {
                    Circuit = dataRow["Circuit"].ToString(),
                    SQColor = dataRow["SQColor"].ToString(),
                    Joint = dataRow["Joint"].ToString(),
                    Option = dataRow["Option"].ToString(),
                    Verify = dataRow["Verify"].ToString()
                }).ToList();
        }

        //LED Grid 값 가져오기
        private List<LEDTab> GetGridLED()
        {
            // The grid's Connector column is read back into ConnectorJig. An empty led_IO_No cell
            // reads as "", since DBNull converts to an empty string.
            DataTable table = gridControl_LED.DataSource as DataTable;

            if (table == null)
            {
                List<LEDTab> retTab = new List<LEDTab>();
                return retTab;
            }

            return table.Rows.Cast<DataRow>().Select(dataRow => new LEDTab
                {
                    ConnectorJig = dataRow["Connector"].ToString(),
                    led_IO_No = dataRow["led_IO_No"].ToString()
                }).ToList();
        }

        //Part Grid 값 가져오기
        private List<PartTab> GetGridPart()
        {
            DataTable table = gridControl_Part.DataSource as DataTable;

            if (table == null)
            {
                List<PartTab> retTab = new List<PartTab>();
                return retTab;
            }

            // An empty Che cell reads as false. Step must hold a number, because Convert.ToInt32
            // throws on an empty string.
            return table.Rows.Cast<DataRow>().Select(dataRow => new PartTab
            {
                Che = (dataRow["Che"].ToString() != "" && (bool)dataRow["Che"]),
                Step = Convert.ToInt32(dataRow["Step"].ToString()),
                PartName = dataRow["PartName"].ToString(),
                PartNumber = dataRow["PartNumber"].ToString(),
                Option = dataRow["Option"].ToString(),
                notOption = dataRow["notOption"].ToString(),
                ECO = dataRow["ECO"].ToString(),
                ALC = dataRow["ALC"].ToString(),
                BuildNumber = dataRow["BuildNumber"].ToString(),
                BuildCode = dataRow["BuildCode"].ToString(),
                Mode = dataRow["Mode"].ToString(),
                Mark1 = dataRow["Mark1"].ToString(),
                Mark2 = dataRow["Mark2"].ToString(),
                SpecFunc = dataRow["SpecFunc"].ToString(),                
                SubCode1 = dataRow["SubCode1"].ToString(),
                SubCode2 = dataRow["SubCode2"].ToString(),
                SubCode3 = dataRow["SubCode3"].ToString(),
                SubCode4 = dataRow["SubCode4"].ToString()
            }).ToList();
        }

        //Connector부품에 부착된 Cavity Part 결과 반환
        private List<Cavity> GetAttachOnCavities(string partID)
        {
            // Cavity parts attached to the given connector part, sorted by the number of their
            // first cavity info when there are two or more.
            var viewCavities = HarnessAppSettings.PartDB.Parts<Cavity>(c => c.ParentConnectorId.Equals(partID));
            if (viewCavities.Count <= 1) return viewCavities.ToList();

            List<Cavity> result = new List<Cavity>(viewCavities);
            result.Sort(CompareCavity);
            return result;
        }

        //Cavity 정렬함수
        private int CompareCavity(Cavity c1, Cavity c2)
        {
            // Each cavity needs at least one CavityInfos entry; only the first entry's Number
            // decides the order.
            int c1num = c1.CavityInfos[0].Number;
            int c2num = c2.CavityInfos[0].Number;            

            if (c1num < c2num) return -1;
            else if (c1num > c2num) return 1;
            else return 0;
        }

        private int CompareConnector(ConnectorTab c1, ConnectorTab c2)
        {
            // Rows compare as one padded string. Connector is padded left to 15 so numbers align
            // at the right and "9" sorts before "10"; then Image is padded right to 20, then Hole
            // and Pin left to 3. Rows therefore sort by connector, then name, then hole, then pin,
            // with pin "2" ahead of "10".
            string c1_info = c1.Connector.PadLeft(15, ' ') + 
                             '|' +
                             c1.Image.PadRight(20, ' ') +
                             '|' +
                             c1.Hole.PadLeft (3, ' ') +
                             '|' +
                             c1.Pin.PadLeft(3, ' ');

            string c2_info = c2.Connector.PadLeft(15, ' ') +
                             '|' +
                             c2.Image.PadRight(20, ' ') +
                             '|' +
                             c2.Hole.PadLeft(3, ' ') +
                             '|' +
                             c2.Pin.PadLeft(3, ' ');


            return c1_info.CompareTo(c2_info);
        }
        
        //Connector 그리드에 설정된 값 불러오기
        private void setGridConnTab(IList<WireList> wireList, ref ErrorContainer _ec)
        {
            // Expands the current connector rows with wire-list data: each pin's row becomes one
            // row per wire attached to that connector pin, and an unwired pin keeps one row
            // without a circuit. Rows are walked in grid order and grouped by bare connector name.
            var connList = GetGridConn();

            List<ConnectorTab> newList = new List<ConnectorTab>();            
            List<ConnectorTab> noSubCir = new List<ConnectorTab>();

            // connNoold starts at a name that no row has and pinlimit at 1, so the first row opens
            // a group without logging an error.
            string connNoold = "xxx";
            int pinlimit = 1;

            foreach (ConnectorTab connTab in connList)
            {
                //connector name
                string connNo = connTab.Image.Split('[')[0].ToString();

                //loc change
                if (connNoold != connNo)
                {                    
                    //no subcircuit remove
                    foreach( var c in noSubCir  ){
                        // When a group ends, its pending cut-off rows are added unless a row with
                        // the same Image, Connector and Circuit already exists. A group that
                        // matched no wires at all is logged as a Connector error.
                        if( newList.Any(n=>n.Image == c.Image && n.Connector == c.Connector && n.Circuit == c.Circuit))
                        {}
                        else
                            newList.Add(c);
                    }

                    // error log
                    if( pinlimit == 0 ){
                        _ec.AddError(CheckerType.Connector, connNoold, "커넥터에 서브되는 회로가 없습니다.");
                    }

                    connNoold = connNo;
                    pinlimit = 0;
                    noSubCir = new List<ConnectorTab>();
                }

                //shield remove
                if (connTab.Connector.Contains("-")) continue;

                // Rows whose Connector contains '-' are skipped just above; this drops cut-off
                // rows from an earlier import, such as "5-3", which this pass creates again.
                var lists = new List<WireList>();

                // Wires match by connector name without the option suffix and by pin text, at
                // either end.
                lists.AddRange(wireList.Where(w => w.FromConnectorId == connNo && w.FromPinId == connTab.Pin.ToString()));
                lists.AddRange(wireList.Where(w => w.ToConnectorId == connNo && w.ToPinId == connTab.Pin.ToString()));

                // Counts wires per group; it stays 0 only when no pin of the connector matched any
                // wire.
                pinlimit = pinlimit + lists.Count();

                if (lists.Count == 0)
                {
                    ConnectorTab newOne = new ConnectorTab();
                    newOne.IO = connTab.IO;
                    newOne.Connector = connTab.Connector;
                    newOne.Hole = connTab.Hole;
                    newOne.Pin = connTab.Pin;
                    // The rebuilt row stores the bare name, so the bracketed option in the Image
                    // is dropped.
                    newOne.Image = connNo;
                    
                    newList.Add(newOne);                    
                }
                else
                {
                    foreach (WireList sWire in lists)
                    {
                        ConnectorTab newCon = new ConnectorTab();
                        newCon.IO = connTab.IO;
                        newCon.Connector = connTab.Connector;
                        newCon.Hole = connTab.Hole;
                        newCon.Pin = connTab.Pin;
                        newCon.Circuit = sWire.WireName;
                        newCon.Image = connNo;

                        // A cut-off shield wire on a non-EARTH connector adds a pending row on
                        // connector "Connector-Pin", with hole 1 and pin 1 (e.g. "5-3"), once per
                        // circuit within the group.
                        if (_cuttOffList.Contains (sWire.WireName) && !connTab.Image.Contains("EARTH")){
                            ConnectorTab itf = new ConnectorTab();
                            itf.Connector = connTab.Connector + "-" + connTab.Pin;
                            itf.Hole = "1";
                            itf.Pin = "1";
                            itf.Circuit = sWire.WireName;
                            itf.Image = connNo;
                            if (!noSubCir.Any(c => c.Circuit == sWire.WireName)) noSubCir.Add(itf);
                        }

                        // A wire already placed on the same Connector and Pin is not added again,
                        // as when a wire runs from and to the same pin.
                        if (newList.Any(n => n.Connector == newCon.Connector && n.Pin == newCon.Pin && n.Circuit == newCon.Circuit))
                        { }
                        else
                            newList.Add(newCon);
                    } 
                }
            }

            //no subcircuit remove
            foreach (var c in noSubCir)
            {
                // Flush and check for the last group, which the loop itself does not close.
                if (newList.Any(n => n.Image == c.Image && n.Connector == c.Connector && n.Circuit == c.Circuit))
                { }
                else
                    newList.Add(c);
            }

            // error log
            if (pinlimit == 0)
            {
                _ec.AddError(CheckerType.Connector, connNoold, "커넥터에 서브되는 회로가 없습니다.");
            }

            // IO numbers are reassigned by Connector|Pin, so all rows for one pin share its IO.
            ReIOnum(ref newList);

            setGridConnTab(newList);
        }

        private void setGridConnTab(IList<ConnectorTab> connList)
        {
            // Columns are cleared so the grid builds them again from the new DataTable;
            // gridviewColumnset then styles them.
            gridView_Connector.Columns.Clear();
           
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("IO");
            dataTable.Columns.Add("Connector");
            dataTable.Columns.Add("Hole");
            dataTable.Columns.Add("Pin");
            dataTable.Columns.Add("Circuit");
            dataTable.Columns.Add("Option");
            dataTable.Columns.Add("Verify");
            dataTable.Columns.Add("Image");            

            foreach (ConnectorTab conn in connList)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["IO"] = conn.IO;
                dataRow["Connector"] = conn.Connector.ToString();
                dataRow["Hole"] = conn.Hole.ToString();
                dataRow["Pin"] = conn.Pin.ToString();
                dataRow["Circuit"] = conn.Circuit;
                dataRow["Option"] = conn.Option;
                dataRow["Verify"] = conn.Verify;
                dataRow["Image"] = conn.Image;
                                
                dataTable.Rows.Add(dataRow);
            }
            
            // Binding a new DataTable drops the old one, so edits must have been read back through
            // GetGridConn before this call to survive.
            gridControl_Connector.DataSource = dataTable;

            gridviewColumnset(gridView_Connector);
                        
            return;
        }

        //Connector2 그리드에 설정된 값 불러오기
        private void setGridConn2Tab(IList<ConnectorTab> connList)
        {
            gridView_Connector2.Columns.Clear();

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("IO");
            dataTable.Columns.Add("Connector");
            dataTable.Columns.Add("Hole");
            dataTable.Columns.Add("Pin");
            dataTable.Columns.Add("Circuit");
            dataTable.Columns.Add("Option");
            dataTable.Columns.Add("Verify");
            dataTable.Columns.Add("Image");

            foreach (ConnectorTab conn in connList)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["IO"] = conn.IO;
                dataRow["Connector"] = conn.Connector.ToString();
                dataRow["Hole"] = conn.Hole.ToString();
                dataRow["Pin"] = conn.Pin.ToString();
                dataRow["Circuit"] = conn.Circuit;                
                dataRow["Option"] = conn.Option;
                // Verify is always written empty on the step-2 connector grid.
                dataRow["Verify"] = "";
                dataRow["Image"] = conn.Image;

                dataTable.Rows.Add(dataRow);
            }

            gridControl_Connector2.DataSource = dataTable;

            gridviewColumnset(gridView_Connector2);

            return;
        }

        //Circuit 그리드에 설정된 값 불러오기
        private void setGridCirTab(IList<WireList> wirelist)
        {
            List<CircuitTab> cirTab = new List<CircuitTab>();
            Dictionary<string, List<string>> shiledDic = new Dictionary<string, List<string>>();
            Dictionary<string, string> shiledWire = new Dictionary<string, string>();

            foreach (WireList row in wirelist)
            {
                // Wires whose names contain '#' or '%' are left out of the circuit grid.
                if (row.WireName.Contains("#") || row.WireName.Contains("%")) continue;
                
                List<string> mainLIst = new List<string>();

                // A shield end (see isShield) files the wire under its shield location, with ':'
                // and ';' turned into '|'.
                if (isShield(row.FromConnectorId))
                {
                    string locName = replLocName(row.FromConnectorId);
                    if (!shiledDic.ContainsKey(locName)) shiledDic.Add(locName, new List<string>());
                    shiledDic[locName].Add(row.WireName);
                    shiledWire.Add(row.WireName, locName);
                }
                else
                {
                    mainLIst.Add(row.FromConnectorId);
                    // A plain end adds its connector id, and the part before the first '_', as
                    // joint candidates.
                    mainLIst.Add(row.FromConnectorId.Split('_')[0]);
                }

                if (isShield(row.ToConnectorId))
                {
                    string locName = replLocName (row.ToConnectorId);

                    if (!shiledDic.ContainsKey(locName)) shiledDic.Add(locName, new List<string>());
                    shiledDic[locName].Add(row.WireName);
                    if (!shiledWire.ContainsKey(row.WireName)) shiledWire.Add(row.WireName, locName);
                }
                else
                {
                    mainLIst.Add(row.ToConnectorId);
                    mainLIst.Add(row.ToConnectorId.Split('_')[0]);
                }

                // Joint is the first wire in the list whose name equals one of those candidates,
                // i.e. a wire named after an end connector. A wire to "J01_2" takes a wire named
                // "J01" or "J01_2" as its joint.
                var clist = wirelist.Where(w => mainLIst.Contains(w.WireName) );

                CircuitTab circuit = new CircuitTab();
                circuit.Circuit = row.WireName;
                // SQColor joins the cross-section and color text, so 0.5 and "B" give "0.5B".
                circuit.SQColor = row.CrossSectionAreaVal.ToString() + row.Color;
                circuit.Joint = clist.Count() > 0 ? clist.First().WireName : "";
                circuit.Option = row.OptionExpression;
                circuit.Verify = "";

                cirTab.Add(circuit);
            }

            // Rebuilt on every wire import, before the connector expansion reads it.
            _cuttOffList = new List<string>();
            foreach (CircuitTab circuit in cirTab)
            {
                if (!shiledWire.ContainsKey(circuit.Circuit)) continue;
                if (!string.IsNullOrEmpty(circuit.Joint)) continue;

                string shiLoc = shiledWire[circuit.Circuit];
                List<string> cirList = shiledDic[shiLoc];

                // A shield wire without a joint that is alone at its shield location goes into
                // _cuttOffList.
                if (cirList.Count() == 1)
                {
                    _cuttOffList.Add(circuit.Circuit);
                    continue;
                }
                
                // Otherwise it is joined to another wire at the same location: the first one, or
                // the second when it is itself the first. With [W5, W6, W7], W5 gets W6, and W6
                // and W7 get W5.
                circuit.Joint = (circuit.Circuit == cirList[0]) ? cirList[1] : cirList[0];
            }

            // Binds through the CircuitTab overload.
            setGridCirTab(cirTab);
        }

        //Circuit 그리드에 설정된 값 불러오기
        private void setGridCirTab(IList<CircuitTab> cirList)
        {
            gridView_Circuit.Columns.Clear();
            
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Circuit");
            dataTable.Columns.Add("SQColor");
            dataTable.Columns.Add("Joint");
            dataTable.Columns.Add("Option");
            dataTable.Columns.Add("Verify");

            foreach (CircuitTab cir in cirList)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["Circuit"] = cir.Circuit;
                dataRow["SQColor"] = cir.SQColor;
                dataRow["Joint"] = cir.Joint;
                dataRow["Option"] = cir.Option;
                dataRow["Verify"] = cir.Verify;

                dataTable.Rows.Add(dataRow);
            }

            gridControl_Circuit.DataSource = dataTable;

            gridviewColumnset(gridView_Circuit);

            return;
        }

        //Circuit 그리드에 설정된 값 불러오기
        private void setGridCir2Tab(IList<CircuitTab> cirList)
        {
            gridView_Circuit2.Columns.Clear();

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Circuit");
            dataTable.Columns.Add("SQColor");
            dataTable.Columns.Add("Joint");
            dataTable.Columns.Add("Option");
            dataTable.Columns.Add("Verify");

            foreach (CircuitTab cir in cirList)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["Circuit"] = cir.Circuit;
                dataRow["SQColor"] = cir.SQColor;
                dataRow["Joint"] = cir.Joint;
                dataRow["Option"] = cir.Option;
                dataRow["Verify"] = cir.Verify;

                dataTable.Rows.Add(dataRow);
            }

            gridControl_Circuit2.DataSource = dataTable;

            gridviewColumnset(gridView_Circuit2);

            return;
        }

        //Part 그리드에 설정된 값 불러오기
        private void setGridPartTab(IList<PartList> partList)
        {
            List<PartTab> ptnTab = new List<PartTab>();

            foreach (PartList ptn in partList)
            {
                // Only the first option set is used. True keys go to Option and false keys to
                // notOption, comma-joined: {A: true, B: false, C: true} gives "A,C" and "B".
                var noption = ptn.OptionFair[0];

                string op = "";
                string no = "";

                foreach (KeyValuePair<string, bool> pair in noption)
                {
                    if (pair.Value)
                    {
                        if (string.IsNullOrEmpty(op)) op = pair.Key;
                        else op = op + "," + pair.Key;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(no)) no = pair.Key;
                        else no = no + "," + pair.Key;
                    }
                }

                PartTab parttab = new PartTab();
                parttab.PartName = ptn.Description;
                parttab.PartNumber = ptn.PartNumber;
                parttab.Option = op;
                parttab.notOption = no;

                ptnTab.Add(parttab);
            }

            // Other part columns keep their PartTab defaults.
            setGridPartTab(ptnTab);

            return;
        }

        //Part 그리드에 설정된 값 불러오기
        private void setGridPartTab(IList<PartTab> partList)
        {
            gridView_Part.Columns.Clear();
            
            DataTable dataTable = new DataTable();
            // Che and Step are typed so the check editor and numeric values work; all other
            // columns are strings.
            dataTable.Columns.Add("Che", typeof(Boolean));
            dataTable.Columns.Add("Step", typeof(int));
            dataTable.Columns.Add("PartName");
            dataTable.Columns.Add("PartNumber");
            dataTable.Columns.Add("Option");
            dataTable.Columns.Add("notOption");
            dataTable.Columns.Add("ECO");
            dataTable.Columns.Add("ALC");
            dataTable.Columns.Add("BuildNumber");
            dataTable.Columns.Add("BuildCode");
            dataTable.Columns.Add("Mode");
            dataTable.Columns.Add("Mark1");
            dataTable.Columns.Add("Mark2");
            dataTable.Columns.Add("SpecFunc");
            dataTable.Columns.Add("SubCode1");
            dataTable.Columns.Add("SubCode2");
            dataTable.Columns.Add("SubCode3");
            dataTable.Columns.Add("SubCode4");

            foreach (PartTab ptn in partList)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["Che"] = ptn.Che;
                dataRow["Step"] = ptn.Step;
                dataRow["PartName"] = ptn.PartName;
                dataRow["PartNumber"] = ptn.PartNumber;
                dataRow["Option"] = ptn.Option;
                dataRow["notOption"] = ptn.notOption;
                dataRow["ECO"] = ptn.ECO;
                dataRow["ALC"] = ptn.ALC;
                dataRow["BuildNumber"] = ptn.BuildNumber;
                dataRow["BuildCode"] = ptn.BuildCode;
                dataRow["Mode"] = ptn.Mode;
                dataRow["Mark1"] = ptn.Mark1;
                dataRow["Mark2"] = ptn.Mark2;
                dataRow["SpecFunc"] = ptn.SpecFunc;                
                dataRow["SubCode1"] = ptn.SubCode1;
                dataRow["SubCode2"] = ptn.SubCode2;
                dataRow["SubCode3"] = ptn.SubCode3;
                dataRow["SubCode4"] = ptn.SubCode4;

                dataTable.Rows.Add(dataRow);
            }

            gridControl_Part.DataSource = dataTable;

            gridviewColumnset(gridView_Part);

            return;
        }

        //LED 그리드에 설정된 값 불러오기
        private void setGridLEDTab(IList<LEDTab> ledList)
        {
            gridView_LED.Columns.Clear();

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Connector");
            dataTable.Columns.Add("led_IO_No", typeof(int));

            foreach (LEDTab led in ledList)
            {
                DataRow dataRow = dataTable.NewRow();

                // A positive Connector number on the row object wins over ConnectorJig; rows read
                // back from the grid carry only ConnectorJig.
                string connName = (led.Connector > 0) ? led.Connector.ToString() : led.ConnectorJig;

                dataRow["Connector"] = connName;
                // An empty LED IO number stays DBNull, while a non-numeric value makes
                // Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(led.led_IO_No))
                    dataRow["led_IO_No"] = Convert.ToInt32(led.led_IO_No);

                dataTable.Rows.Add(dataRow);
            }

            gridControl_LED.DataSource = dataTable;

            gridviewColumnset(gridView_LED);

            return;
        }

        //위치명 변경 
        private string replLocName( string LocName)
        {
            // Example: "S_R01:2" becomes "S_R01|2".
            LocName = LocName.Replace(":", "|");
            LocName = LocName.Replace(";", "|");
            return LocName;
        }

        //쉴드도선체크
        private bool isShield(string LocName)
        {
            if (string.IsNullOrEmpty(LocName)) return false;
            if( LocName.Length <2 ) return false;

            // A shield end starts with "S_" and contains ':' or ';'. "S_R01:2" is one; "S_R01" is
            // not.
            return (LocName.Substring (0,2) == "S_" &&
                    (LocName.Contains(";") || LocName.Contains(":")));
        }

        //Grid View 설정
        private void gridviewColumnset(GridView gridView)
        {
            // Column settings are reapplied on every rebind, because the setGrid methods clear and
            // regenerate the columns.
            foreach (var obj in (gridView.Columns))
            {
                GridColumn col = obj as GridColumn;

                //초기 자동설정
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                col.OptionsColumn.ReadOnly = false;
                col.OptionsColumn.AllowEdit = true;                

                switch (col.FieldName)
                {
                    case "+/-":
                        col.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;                        
                        break;

                    case "WireDia":
                        col.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
                        col.OptionsColumn.ReadOnly = true;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "n2";
                        break;
                               
                    case "Circuit":                                    
                    case "Verify":
                        col.OptionsColumn.AllowMerge = DefaultBoolean.False;
                        break;
                    
                    case "Option":
                        col.OptionsColumn.AllowMerge = DefaultBoolean.False;
                        
                        // Only the part grid's Option column gets a fixed width of 300.
                        if (gridView.Name == "gridView_Part")
                        {
                            col.OptionsColumn.FixedWidth = true;
                            col.Width = 300;
                        }
                        break;

                    case "Che":
                        col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        // Uses the check editor whose images show checked and unchecked; a grayed
                        // value shows the unchecked image.
                        col.ColumnEdit = ItemCheckEdit;
                        col.BestFit();
                        break;

                    case "notOption":
                    case "del":
                    case "WireType":
                        // notOption is hidden but stays in the DataTable, so it is still read back
                        // and saved.
                        col.Visible = false;
                        break;
                    case "IO":
                        break;
                    case "Pin":
                        break;
                    case "Connector":
                        break;
                    case "Image":
                        break;
                    default:
                        break;
                }
            }
            // Widths are fitted to content after the per-column settings.
            gridView.BestFitColumns();
        }

        //Connector 추가
        private void CxtMenu_connTab_AddCon(object sender, System.EventArgs e)
        {
            var connHelperTab = GetGridConn();

            // The proposed jig is one above the largest numeric Connector.
            string lastConnStr = ( getLastJigNo(connHelperTab) + 1).ToString() ;

            AddConnForm addInfo;
            int lastIONo;

            // Repeats the dialog until a jig number not yet used in the grid is given; cancelling
            // at any point adds nothing.
            while(true ){
                addInfo = new AddConnForm(lastConnStr);
                if (addInfo.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // IO numbering continues from the largest IO present.
                lastIONo = getLastIONo(connHelperTab) + 1;

                lastConnStr = addInfo._jig;

                if (connHelperTab.Any(c => c.Connector == lastConnStr)){
                    XtraMessageBox.Show("지그번호가 중복되었습니다. 다시 확인해주세요.");
                    continue;
                }

                break;
            }           
                               
            // One row per pin, with the pin count from the dialog and each pin on its own IO: 4
            // pins after a maximum IO of 57 get 58 to 61, all with Hole "4".
            for (int pin = 1; pin <= Convert.ToInt32(addInfo._pin); pin++)
            {
                ConnectorTab newInfo = new ConnectorTab();
                newInfo.IO = lastIONo.ToString();
                newInfo.Connector = lastConnStr;
                newInfo.Hole = addInfo._pin;
                newInfo.Pin = pin.ToString();
                newInfo.Circuit = "";
                newInfo.Option = "";
                newInfo.Verify = "";
                newInfo.Image = addInfo._loc;

                connHelperTab.Add(newInfo);

                lastIONo++;
            }

            setGridConnTab(connHelperTab);

            var ledHelperTab = GetGridLED();

            // An LED row for the new jig is added, with the LED IO from the dialog.
            LEDTab newLed = new LEDTab();
            newLed.ConnectorJig = lastConnStr;
            newLed.led_IO_No = addInfo._led;

            ledHelperTab.Add(newLed);

            setGridLEDTab(ledHelperTab);

            return;
        }

        //Conn 라인 추가
        private void CxtMenu_connTab_AddLine(object sender, System.EventArgs e)
        {
            addLineGridViewConn();
        }

        //Conn 라인 삽입
        private void CxtMenu_connTab_InsertLine(object sender, System.EventArgs e)
        {
            insertLineGridViewConn();
        }

        //Conn 라인 삭제
        private void CxtMenu_connTab_DelLine(object sender, System.EventArgs e)
        {
            deleteGridViewConn();
        }

        //Circuit 추가
        private void CxtMenu_cirTab_AddLine(object sender, System.EventArgs e)
        {
            addLineGridViewCir();
        }

        //Circuit 라인 삭제
        private void CxtMenu_cirTab_DelLine(object sender, System.EventArgs e)
        {
            deleteGridViewCir();
        }

        //Part 추가
        private void CxtMenu_partTab_AddLine(object sender, System.EventArgs e)
        {
            addLineGridViewPart();
        }

        //Part 라인 삭제
        private void CxtMenu_partTab_DelLine(object sender, System.EventArgs e)
        {
            deleteGridViewPart();
        }

        //Part rm subitem
        private void CxtMenu_partTab_rmSubitem(object sender, System.EventArgs e)
        {
            removeAllSubItem();
        }

        //Led 추가
        private void CxtMenu_ledTab_AddLine(object sender, System.EventArgs e)
        {
            addLineGridViewLED();
        }

        //Led 라인 삭제
        private void CxtMenu_ledTab_DelLine(object sender, System.EventArgs e)
        {
            deleteGridViewLED();
        }
    
        //Gridview 편집
        private void gridView_ShownEditor(object sender, EventArgs e)
        {
            GridView gridView = sender as GridView;

            // A right-click on a cell being edited shows the menu built for the current tab; the
            // menu is null before the first right-click on a grid.
            gridView.ActiveEditor.ContextMenu = m_cxtMenu;
        }

        private void gridView_Connector_CellMerge(object sender, CellMergeEventArgs e)
        {
            GridView view = sender as GridView;

            // A key is built for each of the two rows, depending on the column, and the cells
            // merge when the keys are equal.
            DataRow dRow1 = view.GetDataRow(e.RowHandle1);
            DataRow dRow2 = view.GetDataRow(e.RowHandle2);

            string loc1 = dRow1["Image"].ToString();
            string loc2 = dRow2["Image"].ToString();

            string loc1_2;
            string loc2_2;

            // An earth name of 8 or more characters loses its last two characters, so "EARTH_01_A"
            // and "EARTH_01_B" both compare as "EARTH_01".
            if (loc1.Length >= 8 && loc1.Substring(0, 6) == ("EARTH_"))
            {
                loc1_2 = loc1.Substring(0, loc1.Length - 2);
            }
            else
            {
                loc1_2 = loc1;
            }

            if (loc2.Length >= 8 && loc2.Substring(0, 6) == ("EARTH_"))
            {
                loc2_2 = loc2.Substring(0, loc2.Length - 2);
            }
            else
            {
                loc2_2 = loc2;
            }

            // IO cells merge within one location when the IO is equal, so two "EARTH_01_x" rows
            // that both have IO 7 merge.
            if (e.Column.FieldName == "IO")
            {
                loc1_2 = loc1_2 + '|' + dRow1["IO"].ToString();
                loc2_2 = loc2_2 + '|' + dRow2["IO"].ToString();
            }

            // Hole and Pin cells also require the same Connector.
            if (e.Column.FieldName == "Hole")
            {
                loc1_2 = loc1_2 + dRow1["Connector"].ToString() + "||" + dRow1["Hole"].ToString();
                loc2_2 = loc2_2 + dRow2["Connector"].ToString() + "||" + dRow2["Hole"].ToString();
            }

            if (e.Column.FieldName == "Pin")
            {
                loc1_2 = loc1_2 + dRow1["Connector"].ToString() + "||" + dRow1["Pin"].ToString();
                loc2_2 = loc2_2 + dRow2["Connector"].ToString() + "||" + dRow2["Pin"].ToString();
            }

            if (e.Column.FieldName == "Connector")
            {
                loc1_2 = loc1_2 + '|' + dRow1["Connector"].ToString();
                loc2_2 = loc2_2 + '|' + dRow2["Connector"].ToString();
            }

            // The Image key uses the full name plus the connector, so earth variants keep separate
            // Image cells.
            if (e.Column.FieldName == "Image")
            {
                loc1_2 = dRow1["Connector"].ToString() + '|' + dRow1["Image"].ToString();
                loc2_2 = dRow2["Connector"].ToString() + '|' + dRow2["Image"].ToString();
            }

            // Handled is set so this decision replaces the grid's own value comparison.
            e.Merge = (loc1_2).Equals(loc2_2);
            e.Handled = true;
        }

        //그리드뷰에서 우클릭 메뉴에서 지정된 메뉴호출을 위한 이벤트
        void dataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click builds a menu.
            if (e.Button != System.Windows.Forms.MouseButtons.Right) return;
            
            GridView gridView = sender as GridView;

            GridHitInfo info = gridView.CalcHitInfo(e.X, e.Y);
            
            string clickedInfo = (info.Column == null) ? "xxx" : info.Column.FieldName;

            GridControl gridControl = (mainTabControl.SelectedTabPage.Controls[0] as GridControl);

            // A new menu is built per click. Its items depend on the selected tab's caption, and
            // the step-2 tabs get an empty menu.
            m_cxtMenu = new ContextMenu();

            switch (mainTabControl.SelectedTabPage.Text)
            {
                case "Connector":                    
                    m_cxtMenu.MenuItems.Add("커넥터 추가", new EventHandler(CxtMenu_connTab_AddCon));
                    m_cxtMenu.MenuItems.Add("라인 추가", new EventHandler(CxtMenu_connTab_AddLine));
                    m_cxtMenu.MenuItems.Add("라인 삽입", new EventHandler(CxtMenu_connTab_InsertLine));
                    m_cxtMenu.MenuItems.Add("라인 삭제", new EventHandler(CxtMenu_connTab_DelLine));
                    break;

                case "Connector Step2":                    
                    break;

                case "Circuit":
                    m_cxtMenu.MenuItems.Add("추가", new EventHandler(CxtMenu_cirTab_AddLine));
                    m_cxtMenu.MenuItems.Add("삭제", new EventHandler(CxtMenu_cirTab_DelLine));
                    break;

                case "Circuit Step2":
                    break;

                case "Part":
                    m_cxtMenu.MenuItems.Add("추가", new EventHandler(CxtMenu_partTab_AddLine));
                    m_cxtMenu.MenuItems.Add("삭제", new EventHandler(CxtMenu_partTab_DelLine));
                    m_cxtMenu.MenuItems.Add("SUBITEM 정리", new EventHandler(CxtMenu_partTab_rmSubitem));
                    break;

                case "LED":
                    m_cxtMenu.MenuItems.Add("추가", new EventHandler(CxtMenu_ledTab_AddLine));
                    m_cxtMenu.MenuItems.Add("삭제", new EventHandler(CxtMenu_ledTab_DelLine));
                    break;

                default:
                    {
                        break;
                    }
            }

            // Shown at the click point, relative to the selected tab's grid.
            m_cxtMenu.Show(gridControl, new Point(e.X, e.Y));
        }

        private void gridControl_Connector_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.Up)
                {
                    IO_RaiseUP();
                }

                if (e.KeyCode == Keys.Down)
                {
                    IO_FallDown();
                }

                if (e.KeyCode == Keys.I)
                {
                    addLineGridViewConn();
                }

                if (e.KeyCode == Keys.D)
                {
                    deleteGridViewConn();
                }                
            }
        }

        private void IO_RaiseUP()
        {
            // Swaps the focused row's connector block with the block just above it, keeping the IO
            // sequence in place. This needs each connector's rows to be contiguous and grid row
            // handles to equal list positions.
            List<ConnectorTab> conTabList = GetGridConn().ToList();

            if (conTabList.Count() == 0) return;

            int selRowNum = gridView_Connector.FocusedRowHandle;
            var selRow = gridView_Connector.GetDataRow(selRowNum);

            string sConNo = selRow["Connector"].ToString();
            string sPinNo = selRow["Pin"].ToString();

            if (String.IsNullOrEmpty(sConNo)) return;

            List<ConnectorTab> selConn = conTabList.Where(c => c.Connector == sConNo).ToList();
            string pConNo = "";
            int indexP = -1;

            // Scans to the first row of the selected connector; indexP ends at that row's index
            // and pConNo at the connector just above it. The first block has nothing above it, so
            // nothing moves.
            foreach (ConnectorTab c in conTabList)
            {
                indexP++;
                if (c.Connector == sConNo)
                {
                    break;
                }

                pConNo = c.Connector;
            }

            if (pConNo == "") return;

            //검색
            List<ConnectorTab> pcon = conTabList.Where(c => c.Connector == pConNo).ToList();
            // Start of the block above: with rows of "3" at 4 and 5 and "4" starting at 6, this
            // gives 6 − 2 = 4.
            indexP = indexP - pcon.Count();

            List<string> id = new List<string>();
            List<ConnectorTab> replCon = new List<ConnectorTab>();            
            replCon.AddRange(selConn);
            replCon.AddRange(pcon);

            // IOs are collected in row order (upper block, then selected block) and handed to the
            // selected block first. "3" with IO 5, 6 and "4" with IO 7, 8, 9 end as "4" with 5, 6,
            // 7 and "3" with 8, 9.
            foreach (var con in pcon) { id.Add(con.IO); }
            foreach (var con in selConn) { id.Add(con.IO); }

            //변경
            for (int i = 0; i < replCon.Count(); ++i)
            {
                replCon[i].IO = id[i];
            }

            int indexSel = 9999;

            // The swapped rows are written back over the data rows starting at that index, and the
            // new handle of the focused pin is tracked.
            for( int i = 0; i < replCon.Count ; ++i )
            {
                int sno = i + indexP;
                var temp = gridView_Connector.GetDataRow(sno);

                temp["IO"] = replCon[i].IO;
                temp["Connector"] = replCon[i].Connector;
                temp["Image"] = replCon[i].Image;
                temp["Hole"] = replCon[i].Hole;
                temp["Pin"] = replCon[i].Pin;
                temp["Circuit"] = replCon[i].Circuit;
                temp["Option"] = replCon[i].Option;
                temp["Verify"] = replCon[i].Verify;

                if (sConNo == replCon[i].Connector && sPinNo == replCon[i].Pin) indexSel = sno;
            }
            
            gridView_Connector.FocusedRowHandle = (indexSel + 1);
        }

        private void IO_FallDown()
        {
            // Mirror of IO_RaiseUP: swaps the focused connector's block with the block below it.
            List<ConnectorTab> conTabList = GetGridConn().ToList();

            if (conTabList.Count() == 0) return;

            int selRowNum = gridView_Connector.FocusedRowHandle;
            var selRow = gridView_Connector.GetDataRow(selRowNum);

            string sConNo = selRow["Connector"].ToString();
            string sPinNo = selRow["Pin"].ToString();

            if (String.IsNullOrEmpty(sConNo)) return;

            List<ConnectorTab> selConn = conTabList.Where(c => c.Connector == sConNo).ToList();
            string nConNo = "";
            int indexP = -1;
            bool selFind = false;

            // Scans past the selected block to the first row of the next connector; the last block
            // has none, so nothing moves.
            foreach (ConnectorTab c in conTabList)
            {
                indexP++;
                if (c.Connector == sConNo) selFind = true;

                if (selFind)
                {
                    if (c.Connector != sConNo)
                    {
                        nConNo = c.Connector;
                        break;
                    }
                }
            }

            if (nConNo == "") return;

            // indexP, the next block's first index, minus the selected block's size gives the
            // selected block's first index.
            indexP = indexP - selConn.Count();

            //검색
            List<ConnectorTab> ncon = conTabList.Where(c => c.Connector == nConNo).ToList();
            List<string> id = new List<string>();
            List<ConnectorTab> replCon = new List<ConnectorTab>();
            replCon.AddRange(ncon);
            replCon.AddRange(selConn);
            
            // IOs in row order go first to the next block and then to the selected one, so the IO
            // sequence stays in place.
            foreach (var con in selConn) { id.Add(con.IO);}
            foreach (var con in ncon) { id.Add(con.IO); }

            //변경
            for (int i = 0; i < replCon.Count(); ++i)
            {
                replCon[i].IO = id[i];
            }
            
            int indexSel = 9999;
            for (int i = 0; i < replCon.Count; ++i)
            {
                int sno = i + indexP;
                var temp = gridView_Connector.GetDataRow(sno);

                temp["IO"] = replCon[i].IO;
                temp["Connector"] = replCon[i].Connector;
                temp["Image"] = replCon[i].Image;
                temp["Hole"] = replCon[i].Hole;
                temp["Pin"] = replCon[i].Pin;
                temp["Circuit"] = replCon[i].Circuit;
                temp["Option"] = replCon[i].Option;
                temp["Verify"] = replCon[i].Verify;

                if (sConNo == replCon[i].Connector && sPinNo == replCon[i].Pin) indexSel = sno;
            }
            
            gridView_Connector.FocusedRowHandle = (indexSel - 1);
        }

        //엑셀저장
        void PrintingSystemBase_XlsxDocumentCreated(object sender, XlsxDocumentCreatedEventArgs e)
        {
            // Sheets are named after the tab captions in tab order, matching the one-link-per-tab
            // order used by the export.
            for (int i = 0; i < mainTabControl.TabPages.Count; ++i)
            {
                e.SheetNames[i] = mainTabControl.TabPages[i].Text;
            }
        }

        //종료시 자료저장
        private void CircuitCheckDataGenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing asks whether to save. Yes saves and closes, No closes without saving, and
            // Cancel keeps the form open. Declining the overwrite prompt inside SaveData closes
            // the form without saving.
            DialogResult res = XtraMessageBox.Show("데이터를 저장할까요?", "Save Circuitchecker data", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (res == DialogResult.Yes)
            {
                SaveData();
            }
            if (res == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }
    }
}
