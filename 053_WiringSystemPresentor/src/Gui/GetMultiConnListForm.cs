/*
 * Builds a dialog for assigning library connectors to connector locations in a harness design. The
 * constructor loads the design's parent revision, collects each connector's location text from its
 * wire list, drops locations that match a wire name, and seeds a grid with one row per remaining
 * location. The user fills each row's InternalNumber by hand through a popup library grid, or in
 * bulk by choosing a drawing file whose location-to-housing-code map is matched against the
 * library by manufacturer number. Focusing a row or picking a connector draws its symbol in the
 * CAD preview. The confirm button collects rows that have a SymbolId into ResultConnList and
 * closes the dialog with OK.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;
using WiringSystem.Presentor.Linq;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using WiringSystem.Presentor.Management;
using ZenbeNex.Helper;
using WiringSystem.Presentor.Library_UI_UserControl;
using ZenbeNex;
using ZenbeNex.View;
using DevExpress.XtraSplashScreen;
using Lemonade;

namespace WiringSystem.Presentor.Gui
{
    public partial class GetMultiConnListForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Design whose ParentRevisionId selects the revision that supplies the wire list; it must
        /// be set before setRepositoryLoc runs.
        /// </summary>
        private IHarnessDesign m_degign;
        /// <summary>
        /// Filled only by setRepositoryLoc; both the initial grid and the drawing-based match in
        /// getDWG_Click start from this list.
        /// </summary>
        private List<string> ConnLocList; //도면 참조
        /// <summary>
        /// Replaced by the revision's wire list in setRepositoryLoc and passed to FBDHelper when a
        /// drawing is read.
        /// </summary>
        private IList<WireList> _WireList;

        /// <summary>
        /// Stays null until the confirm button is clicked; the caller reads it after an OK result.
        /// </summary>
        public List<ConnectorHousing> ResultConnList;
        /// <summary>
        /// Library connectors from the caller; every lookup by InternalNumber or ManufacturerNumber
        /// scans its Values, so the keys are never used here.
        /// </summary>
        Dictionary<string, ConnectorHousing> LibConnMap;

        /// <summary>
        /// Built by InitControls on each right-click of the list grid and also attached to editors
        /// opened later in that grid.
        /// </summary>
        ContextMenu m_cxtMenu;
        /// <summary>
        /// setRepositoryLoc has to run before setGridControl, because it creates and fills
        /// ConnLocList, which setGridControl turns into rows.
        /// </summary>
        public GetMultiConnListForm(IHarnessDesign design, Dictionary<string, ConnectorHousing> ConnMap)
        {
            InitializeComponent();
            m_degign = design;
            _WireList = new List<WireList>();

            LibConnMap = ConnMap;
            setRepositoryLoc();
            setGridControl(); 
        }

        /// <summary>
        /// Defines the three grid columns, then builds a DataTable whose columns copy the grid
        /// column field names and types, so the grid binds to it by name.
        /// </summary>
        private void setGridControl()
        {
            string[] columns = { "Location", "InternalNumber", "SymbolId" };
            int length = columns.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] gridColumn = new DevExpress.XtraGrid.Columns.GridColumn[length];
            for (int i = 0; i < length; i++)
            {
                gridColumn[i] = gridView_ConnList.Columns.AddField(columns[i]);
                gridColumn[i].Caption = columns[i];
                setGridColumn(gridColumn[i]);
            }

            DataTable tableAlarm = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView_ConnList.Columns)
            {
                DataColumn itemColumn = new DataColumn(column.FieldName);
                itemColumn.DataType = column.ColumnType;
                tableAlarm.Columns.Add(itemColumn);
            }

            // Only Location is set here; InternalNumber and SymbolId start empty until a connector
            // is chosen or a drawing is matched.
            foreach (string loc in ConnLocList)
            {
                DataRow rows = tableAlarm.NewRow();
                rows["Location"] = loc;
                tableAlarm.Rows.Add(rows);
            }

            gridControl_ConnList.DataSource = tableAlarm;
            gridView_ConnList.BestFitColumns();
        }

        /// <summary>
        /// 팝업창에 Connector Library 불러오기
        /// </summary>
        private void InitPopupConn()
        {
            // The placeholder filter text is shown while the library list is built and then
            // cleared, so the popup ends with no find filter.
            gridView_ConnLib.FindFilterText = "Connector Loading...";
            ArrayList arrayList = new ArrayList();
            foreach (ConnectorHousing con in LibConnMap.Values)
                arrayList.Add(new ConnectorMaster(con.ManufacturerNumber, con.InternalNumber, con.Description, con.NumberOfCavities));
            gridControl_ConnLib.DataSource = arrayList;

            // These column names come from the ConnectorMaster properties; building the list from
            // every library entry each time means the popup always shows the whole library.
            gridView_ConnLib.Columns["ManufacturerNumber"].OptionsColumn.AllowEdit = false;
            gridView_ConnLib.Columns["InternalNumber"].OptionsColumn.AllowEdit = false;
            gridView_ConnLib.Columns["SeriesName"].Visible = false;
            gridView_ConnLib.Columns["Cavity"].OptionsColumn.AllowEdit = false;

            gridView_ConnLib.BestFitColumns();
            gridView_ConnLib.FindFilterText = "";
        }

        /// <summary>
        /// Loads the parent revision from the project repository, then keeps the location of each
        /// distinct end connector unless that location refers to a wire.
        /// </summary>
        private void setRepositoryLoc()
        {
            Revision repoDesign = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(m_degign.ParentRevisionId);
            _WireList = repoDesign.WireList;

            // The distinct connector ids arrive sorted, so the combo items and grid rows follow
            // connector id order.
            List<MainLinq> distinctConnectorId = GetRemoveRepeatConnectorData(_WireList);
            ConnLocList = new List<string>();
            for (int i = 0; i < distinctConnectorId.Count; i++)
            {
                //커넥터로케이션 1. connectorId 로 커넥터 로케이션 뽑기
                string Loc = new wListLocation(distinctConnectorId[i].ConnectorId).Location;

                // Connectors without a location text produce no row.
                if (string.IsNullOrEmpty(Loc))
                    continue;

                //커넥터로케이션 2. location 을 wire 와 비교
                //[Loc Format]- loc;wire*wirenum:@:tube
                bool isEqualsWire = false;

                //1. 완전 같을 때
                foreach (WireList wList in _WireList)
                {
                    // An exact match with a wire name marks the location as a wire reference.
                    if (Loc.Equals(wList.WireName))
                    {
                        isEqualsWire = true;
                        break;
                    }

                    //2. 완전히 같지 않을 때 : 구분자 전후로 같음
                    List<string> strElem = new List<string>();
                    // A wire name also matches when it follows a ';', ':' or ',' or is followed by
                    // '_'; for example a location "X;W12" is skipped when a wire is named W12.
                    strElem.Add(";" + wList.WireName);
                    strElem.Add(":" + wList.WireName);
                    strElem.Add("," + wList.WireName);
                    strElem.Add(wList.WireName + "_");

                    foreach (string elem in strElem)
                    {
                        if (Loc.Contains(elem))
                        {
                            isEqualsWire = true;
                            break;
                        }
                    }

                    if (isEqualsWire)
                        break;
                }

                // Any match ends the check for this location and it is left out of both the combo
                // box and the grid.
                if (isEqualsWire)
                    continue;

                // Kept locations also become the dropdown choices of the Location column editor.
                repositoryItemComboBox.Items.Add(Loc);
                ConnLocList.Add(Loc);
            }
        }

        /// <summary>
        /// Returns each connector id once, sorted, taken from both wire ends that are not joints.
        /// </summary>
        private List<MainLinq> GetRemoveRepeatConnectorData(IList<WireList> wireLists)
        {
            // From-ends with no FromJointId and to-ends with no ToJointId are grouped by id and
            // manufacturer id, united, then grouped again by id alone, so a connector seen under
            // two manufacturer ids still appears once; wires A→B and B→C yield A, B, C.
            List<MainLinq> lst =
                (from allConn in
                     (from wList in wireLists.Where(wList => string.IsNullOrEmpty(wList.FromJointId))
                      group wList by new { wList.FromConnectorId, wList.FromConn_Manufacturer_ID }
                          into grouping
                          select new { ConnectorId = grouping.Key.FromConnectorId, Conn_Manufacturer_ID = grouping.Key.FromConn_Manufacturer_ID })
                     .Union
                     (from fList in wireLists.Where(fList => string.IsNullOrEmpty(fList.ToJointId))
                      group fList by new { fList.ToConnectorId, fList.ToConn_Manufacturer_ID }
                          into grouping
                          select new { ConnectorId = grouping.Key.ToConnectorId, Conn_Manufacturer_ID = grouping.Key.ToConn_Manufacturer_ID })
                 group allConn by new { allConn.ConnectorId }
                     into allGrouping
                     select new MainLinq
                     {
                         ConnectorId = allGrouping.Key.ConnectorId
                     }
                     into m
                     orderby m.ConnectorId
                     select m).ToList();

            return lst;
        }

        /// <summary>
        /// Sets header text options, then picks the cell editor by field name: a combo box for
        /// Location, the library popup for InternalNumber, and SymbolId is kept hidden though it
        /// still carries data.
        /// </summary>
        private void setGridColumn(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;

            switch (column.FieldName)
            {
                case "Location":
                    column.ColumnEdit = this.repositoryItemComboBox;
                    break;
                case "InternalNumber":
                    column.ColumnEdit = repositoryPopupEdit;
                    break;
                case "SymbolId":
                    column.Visible = false;
                    break;
            }

            column.BestFit();
        }

        /// <summary>
        /// 그리드에서 연결정보 가져오기
        /// </summary>
        /// <returns></returns>
        private List<ConnectorHousing> getGridView()
        {
            // Returns null when the grid is not bound to a DataTable.
            DataTable dataTable = gridControl_ConnList.DataSource as DataTable;

            if (dataTable == null) return null;

            // Rows with an empty SymbolId are left out, which drops rows never matched to a
            // library connector; DBNull cells give an empty string through ToString and are
            // excluded too.
            return
                    (from dataRow in dataTable.Rows.Cast<object>().Select(row => row as DataRow) 
                     where (dataRow["SymbolId"]).ToString() != ""
                     select new ConnectorHousing()
                     {
                         InternalNumber = dataRow["InternalNumber"].ToString(),
                         Name = dataRow["Location"].ToString(),
                         SymbolId = dataRow["SymbolId"].ToString()
                     })
                            .ToList();
        }

        /// <summary>
        /// Creates a new menu on every call, so items never build up across right-clicks.
        /// </summary>
        private void InitControls()
        {
            m_cxtMenu = new ContextMenu();
            m_cxtMenu.MenuItems.Add("Location 추가", new EventHandler(CxtMenu_AddRow_Click));
            m_cxtMenu.MenuItems.Add("Location 삭제", new EventHandler(CxtMenu_DeleteRow_Click));
        }

        /// <summary>
        /// Adds a blank row to the focused view; it is only kept in the result once a connector
        /// with a symbol is picked for it.
        /// </summary>
        private void CxtMenu_AddRow_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridViewMain = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnList.FocusedView;
            gridViewMain.AddNewRow();
        }

        /// <summary>
        /// Asks for confirmation only when the Location cell has text; a row with an empty location
        /// is deleted at once.
        /// </summary>
        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            string Loc = gridView_ConnList.GetRowCellValue(gridView_ConnList.FocusedRowHandle, "Location").ToString();
            bool bRemove = Loc.Equals("") || DevExpress.XtraEditors.XtraMessageBox.Show(" Location(" + Loc + ")를 삭제하시겠습니까?", "Location 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            if (!bRemove) return;
            gridView_ConnList.DeleteRow(gridView_ConnList.FocusedRowHandle);
        }

        #region 팝업 컨트롤

        /// <summary>
        /// Enter on the focused library row does the same as a double-click: it assigns that
        /// connector to the focused list row.
        /// </summary>
        private void gridView_ConnLib_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnLib.FocusedView;
            ConnectorMaster connMaster = gridView.GetFocusedRow() as ConnectorMaster;
            if (connMaster == null) return;
            setControlNLocList(connMaster.InternalNumber);
        }

        private void gridView_ConnLib_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnLib.FocusedView;
            ConnectorMaster connMaster = gridView.GetFocusedRow() as ConnectorMaster;
            if (connMaster == null) return;
            setControlNLocList(connMaster.InternalNumber);
        }

        /// <summary>
        /// Gives each opened cell editor the same context menu the grid uses for right-clicks.
        /// </summary>
        private void gridView_ConnList_ShownEditor(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            (view.ActiveEditor as Control).ContextMenu = m_cxtMenu;
        }

        /// <summary>
        /// Previews the symbol of the newly focused row; rows with no SymbolId leave the preview as
        /// it was.
        /// </summary>
        private void gridView_ConnList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnList.FocusedView;
            DataRow rowNow = gridView.GetFocusedDataRow();
            if (rowNow == null) return;

            string symbolId = rowNow["SymbolId"].ToString();
            if (string.IsNullOrEmpty(symbolId)) return;
            LoadConnectorSymbol(symbolId);
        }

        /// <summary>
        /// Only a right-click opens the menu, placed at the click point within the grid.
        /// </summary>
        private void gridControl_ConnList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            InitControls();
            m_cxtMenu.Show(gridControl_ConnList, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Looks the internal number up in the library, shows a message if that connector has no
        /// symbol, and otherwise previews it, closes the popup and writes the number and SymbolId
        /// into the focused row.
        /// </summary>
        private void setControlNLocList(string intNumber)
        {
            ConnectorHousing connectorMaster = LibConnMap.Values.Where(con => con.InternalNumber.Equals(intNumber)).First();
            if (connectorMaster == null) return;

            if (string.IsNullOrEmpty(connectorMaster.SymbolId))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("심볼이 등록되지 않은 커넥터입니다.");
            }
            else
	        {
                LoadConnectorSymbol(connectorMaster.SymbolId);
                popupContainerControl.Text = intNumber;
                // Closes the popup through the editor that currently owns the popup container.
                repositoryPopupEdit.PopupControl.OwnerEdit.ClosePopup();

                // The row is updated after the popup closes; with no focused data row nothing is
                // written, though the preview still changes.
                DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnList.FocusedView;
                DataRow rowNow = gridView.GetFocusedDataRow();
                if (rowNow == null) return;
                rowNow["InternalNumber"] = intNumber;
                rowNow["SymbolId"] = connectorMaster.SymbolId;
                gridView_ConnList.BestFitColumns();

            }
        }

        // 커넥터 심볼 보여주기
        private void LoadConnectorSymbol(string symbolMgrId)
        {
            // An empty id clears the visible layers and redraws, leaving a blank preview.
            if (string.IsNullOrEmpty(symbolMgrId))
            {
                cadControl_Symbol.ClearVisibleFigureLayers();
                cadControl_Symbol.RenderAll(false);
            }
            else
	        {
                BasicFigureContainer convertContainer = null;
                // The lookup runs in two steps: the id finds a design symbol manager record, whose
                // SymbolId then finds the stored symbol.
                HarnessDesignSymbolManager harnessDesignSymbolManager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(symbolMgrId);
                HarnessSymbol hs = null;
                if (harnessDesignSymbolManager != null)
                {
                    string symbolSymbolIdManager = harnessDesignSymbolManager.SymbolId;
                    hs = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolSymbolIdManager);
                }
                if (hs != null)
                {                 
                    // Type names in the JSON are honoured so the concrete figure and container
                    // types are rebuilt from the stored content.
                    IFigureContainer figureContainer = JsonConvert.DeserializeObject<IFigureContainer>(hs.Content, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Objects });
                    if (figureContainer != null)
                    {
                        convertContainer = new BasicFigureContainer(cadControl_Symbol)
                        {
                            SaveFigures = new List<IFigure>(figureContainer.DefaultFigures),
                            Layers = figureContainer.Layers
                        };
                    }
                }

                // When any lookup or the deserialization yields nothing, the control keeps
                // whatever it showed before.
                if (convertContainer != null)
                {
                    cadControl_Symbol.FigureContainer = convertContainer;
                    FigureLoaderHelper.InitLayers(cadControl_Symbol, convertContainer);
                    cadControl_Symbol.ZoomDocumentArea();
                }
            }
        }

        /// <summary>
        /// Seeds the library find filter with the row's current number before the list loads.
        /// </summary>
        private void popUpConnEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnList.FocusedView;
            DataRow rowNow = gridView.GetFocusedDataRow();

            this.gridView_ConnLib.FindFilterText = rowNow["InternalNumber"].ToString();
            InitPopupConn();
        }

        private void popUpConnEdit_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl_ConnList.FocusedView;
            DataRow rowNow = gridView.GetFocusedDataRow();

            this.gridView_ConnLib.FindFilterText = rowNow["InternalNumber"].ToString();
            InitPopupConn();
        }
        #endregion

        /// <summary>
        /// Collects the matched rows and sets the OK result, which closes this form when it is
        /// shown as a dialog.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ResultConnList = getGridView();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Matches every kept location against a chosen drawing and the library, then rebuilds the
        /// grid from the results and reports how many failed.
        /// </summary>
        private void getDWG_Click(object sender, EventArgs e)
        {
            // Fresh housing objects carry only the location as Name; matching fills in the other
            // fields.
            List<ConnectorHousing> vConnLocList = new List<ConnectorHousing>();

            foreach (string str in ConnLocList)
            {
                ConnectorHousing con = new ConnectorHousing();
                con.Name = str;

                vConnLocList.Add(con);
            }

            bool isFound = false;
            int matchFailCnt = 0, dwgWrongCnt = 0;

            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "AutoCad files (*.dxf, *.dwg)|*.dxf;*.dwg";
            open.FilterIndex = 1;

            if (open.ShowDialog() == DialogResult.OK)
            {
                // Any open splash form is closed before the loading panel is shown, so only one is
                // on screen.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("심볼정보 추출중....");

                //1. 도면참조하여 new Dic(커넥터로케이션, 커넥터하우징) 가져오기
                Dictionary<string, Pair<string, string>> ConnLocAndHouseCode = FBDHelper.GetLocationAndHousingCodeMap(_WireList, open.FileName);

                // Each location is checked against the map read from the drawing for the current
                // wire list and file, then matched to a library connector by manufacturer number.
                foreach (ConnectorHousing con in vConnLocList) //그리드에 뿌릴 리스트
                {
                    #region 도면참조 로케이션, HSD코드 리스트 를 해당 커넥터에 매핑
                    // A location missing from the drawing map counts as a symbol error and keeps
                    // empty connector fields.
                    if (!ConnLocAndHouseCode.ContainsKey(con.Name))
                    {
                        dwgWrongCnt++;
                    }
                    else
                    {
                        Pair<string, string> refLocAndHousingCode = ConnLocAndHouseCode[con.Name];
                        // A null entry skips the location without counting it as a failure.
                        if (refLocAndHousingCode == null)
                            continue;
                        con.Series = refLocAndHousingCode.FirstItem;
                        con.ManufacturerNumber = refLocAndHousingCode.SecondItem;

                        // The flag is reset per location so an earlier match cannot mark this one
                        // as found.
                        isFound = false;
                        //커넥터의 HSD코드와 LibraryConnList의 housingcode같은 것 검색
                        if (con.Name.Contains("EARTH"))
                        {
                            // For earth locations a manufacturer number longer than 7 characters
                            // is cut to 6 characters from index 2, e.g. "AB123456C" gives
                            // "123456"; the library match is then by containment and the Earth sub
                            // type.
                            string hsdCode = con.ManufacturerNumber.Length > 7 ? con.ManufacturerNumber.Substring(2, 6) : con.ManufacturerNumber;
                            if (hsdCode != null)
                            {
                                foreach (ConnectorHousing refCon in LibConnMap.Values)
                                {
                                    if (refCon.ManufacturerNumber.Contains(hsdCode) && refCon.SubType.Equals("Earth"))
                                    {
                                        con.SymbolId = refCon.SymbolId;
                                        con.InternalNumber = refCon.InternalNumber;
                                        con.Description = refCon.Description;
                                        isFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Other locations first need an exact manufacturer number match,
                            // taking the first library entry found.
                            foreach (ConnectorHousing refCon in LibConnMap.Values)
                            {
                                if (refCon.ManufacturerNumber.Equals(con.ManufacturerNumber))
                                {
                                    con.SymbolId = refCon.SymbolId;
                                    con.InternalNumber = refCon.InternalNumber;
                                    con.Description = refCon.Description;
                                    isFound = true;
                                    break;
                                }
                            }

                            //lib와 비교해 안 나온 경우 - MG, 0- 로 시작 or 8자리 가운데 '-' 삽입
                            if (!isFound)
                            {
                                string replaceManuNum = "";

                                // Retry rule: numbers shorter than 4 characters get no retry; a
                                // leading "MG" or "0-" is removed ("MG123456" gives "123456");
                                // otherwise an 8-character number gets a dash in the middle
                                // ("12345678" gives "1234-5678").
                                if (con.ManufacturerNumber.Length < 4) { }
                                else if (con.ManufacturerNumber.Substring(0, 2).Equals("MG") || con.ManufacturerNumber.Substring(0, 2).Equals("0-"))
                                    replaceManuNum = con.ManufacturerNumber.Substring(2, con.ManufacturerNumber.Length - 2);
                                else if (con.ManufacturerNumber.Length == 8)
                                    replaceManuNum = con.ManufacturerNumber.Substring(0, 4) + "-" + con.ManufacturerNumber.Substring(4, 4);

                                if (!string.IsNullOrEmpty(replaceManuNum))
                                {
                                    foreach (ConnectorHousing refCon in LibConnMap.Values)
                                    {
                                        if (refCon.ManufacturerNumber.Equals(replaceManuNum))
                                        {
                                            con.SymbolId = refCon.SymbolId;
                                            con.InternalNumber = refCon.InternalNumber;
                                            con.Description = refCon.Description;
                                            isFound = true;
                                            break;
                                        }
                                    }
                                }

                            }
                        }

                        // Found in the drawing map but matching no library connector counts as
                        // unregistered.
                        if (!isFound)
                            matchFailCnt++;
                    }
                    #endregion
                }

                setGridControlDWG(vConnLocList);

                // Both counts go into one message with the total and each nonzero part; the first
                // symbol is previewed only when every location matched.
                if (matchFailCnt + dwgWrongCnt > 0)
                {
                    string dlgStr = (matchFailCnt + dwgWrongCnt) + "개의 커넥터를 찾지 못했습니다.";
                    if (matchFailCnt > 0)
                        dlgStr += "\n 미등록 : " + matchFailCnt + "개";
                    if (dwgWrongCnt > 0)
                        dlgStr += "\n 심볼오류 : " + dwgWrongCnt + "개";
                    
                    DevExpress.XtraEditors.XtraMessageBox.Show(dlgStr);
                }
                else
                {
                    // With no failures, the first row's symbol is shown.
                    if (vConnLocList.Count > 0)
                        LoadConnectorSymbol(vConnLocList[0].SymbolId);
                    DevExpress.XtraEditors.XtraMessageBox.Show("심볼분석 완료");
                }
                    
                // The loading panel stays open while the message box is shown and closes only
                // afterwards.
                SplashScreenManager.CloseForm();
            }
        }


        /// <summary>
        /// Clears the columns and rebuilds the table the same way setGridControl does, then fills
        /// it from the matched list, replacing every row the user had edited.
        /// </summary>
        private void setGridControlDWG(List<ConnectorHousing> vConnLocList)
        {
            gridView_ConnList.Columns.Clear();

            string[] columns = { "Location", "InternalNumber", "SymbolId" };
            int length = columns.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] gridColumn = new DevExpress.XtraGrid.Columns.GridColumn[length];
            for (int i = 0; i < length; i++)
            {
                gridColumn[i] = gridView_ConnList.Columns.AddField(columns[i]);
                gridColumn[i].Caption = columns[i];
                setGridColumn(gridColumn[i]);
            }

            DataTable tableAlarm = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView_ConnList.Columns)
            {
                DataColumn itemColumn = new DataColumn(column.FieldName);
                itemColumn.DataType = column.ColumnType;
                tableAlarm.Columns.Add(itemColumn);
            }

            // Unmatched locations keep empty InternalNumber and SymbolId, so getGridView later
            // drops them.
            foreach (ConnectorHousing conn in vConnLocList)
            {
                DataRow rows = tableAlarm.NewRow();
                rows["Location"] = conn.Name;
                rows["InternalNumber"] = conn.InternalNumber;
                rows["SymbolId"] = conn.SymbolId;

                tableAlarm.Rows.Add(rows);
            }

            gridControl_ConnList.DataSource = tableAlarm;
            gridView_ConnList.BestFitColumns();
        }
    }
}
