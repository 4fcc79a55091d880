// using CircuitDesignCommands.CircuitCommand; (no file declares this namespace)
using CircuitDesignCommands.DrawingCommand.MFG;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
// using CircuitDesignPackage.MFG; (no file declares this namespace)
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using ZenbeNex;
using ZenbeNex.Action;
// using ZenbeNex.Figure; (no file declares this namespace)
// using ZenbeNex.Forms.Layout; (no file declares this namespace)
// using Lemonade.Geometry.Shape; (no file declares this namespace)
// using Lemonade.Log; (no file declares this namespace)
// using Lemonade.NTFSim.LibPackage; (no file declares this namespace)
// using Lemonade.UndoRedo; (no file declares this namespace)
using LocalizationPackage;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using AccessConfigService;
using NetDataAccess;
using NetDataPkg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;


namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// Connector list panel for a manufacturing design. The upper grid lists the design's
    /// connectors, grouped by harness code. The lower tabs show either the pin and wire rows of the
    /// focused connector or counts for the focused harness group. Right-click menus and
    /// double-click place a connector as text, symbol or table, or open wire and path views.
    /// Changing a harness code writes the change into the design's connector and wire reports,
    /// sends both reports over the network and rebuilds the sibling wire panel.
    /// </summary>
    [LocalizableAttribute(true)]
    public class PnlConnectorData : XtraUserControl
    {
        /// <summary>
        /// Project document loaded by Set from the database for _projectId; it stays null until Set
        /// runs.
        /// </summary>
        private ProjectDB _project;
        /// <summary>
        /// Tab control over the connector grid; its custom header button cycles the placement style
        /// kept in _buttonType.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage ConnectorListTabPg;
        /// <summary>
        /// Lower tab control: page 0 holds the connector detail grid and page 1 the harness group
        /// counts. ItemRefresh enables only the page that fits the focused row.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        /// <summary>
        /// Upper grid, bound by SetGridData to a BindingList&lt;ConnectorDataGrid&gt; (one row per
        /// connector), or by UpdateConnectorListToGrid to a DataTable.
        /// </summary>
        private DevExpress.XtraGrid.GridControl ConnGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ConnGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Lower grid holding the pin and wire rows of the focused connector; CreateConnector reads
        /// its DataSource as IList&lt;ConnectorDetailGrid&gt;.
        /// </summary>
        private DevExpress.XtraGrid.GridControl ConnectorDetailGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ConnectorDetailGridView;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Shows the focused connector's PartName, filled by ItemRefresh.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit_mat;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Images are read by index elsewhere: 0, 1 and 2 for the Text, Symbol and Table styles, 3
        /// to 6 for the one- to four-column table items, 7 for the find and view items.
        /// </summary>
        private DevExpress.Utils.ImageCollection ImageCollection_button;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        /// <summary>
        /// Read-only "used / total" wire count for the focused harness group.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit_wireCnt;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary>
        /// Read-only "used / total" connector count for the focused harness group.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit_connCnt;
        /// <summary>
        /// Shows the harness code of the focused group row.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl_itemName;

        // The list manager's Upload and Save raise these (073 ConnectorListController binds them):
        // the project id and the connector list table the grid holds.
        public delegate void UploadConnectorListHandler(string projectId, DataTable dt);
        /// <summary>
        /// Raised by UploadConnectorList with the grid's DataSource as a DataTable, which is null
        /// when the grid holds the BindingList from SetGridData.
        /// </summary>
        public event UploadConnectorListHandler UploadConnectorListEvent;
        public delegate void SaveConnectorListHandler(string projectId, DataTable dt);
        /// <summary>
        /// Raised by SaveConnectorList, and only when the grid's DataSource is a DataTable.
        /// </summary>
        public event SaveConnectorListHandler SaveConnectorListEvent;

        /// <summary>
        /// Application handle set by Localize. Most handlers read _app.ActiveDesign from it, so
        /// Localize must run before the grids are used.
        /// </summary>
        public IApp _app { get; set; }

        /// <summary>
        /// Key of the project document that Set loads; it must be assigned before Set is called.
        /// </summary>
        public string _projectId { get; set; }

        /// <summary>
        /// Placement style used on double-click: "Text", "Symbol" or "Table". The tab header button
        /// rotates it in that order.
        /// </summary>
        public string _buttonType = "Text";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must come first, because InitEvent subscribes to TabControl, which
        /// it creates. Both grids are then registered with MFGGuiHelper so code outside this panel
        /// can reach them.
        /// </summary>
        public PnlConnectorData()
        {
            InitializeComponent();
            InitEvent();

            MFGGuiHelper.Tree_GC_Conn = ConnGridControl;
            MFGGuiHelper.Tree_GC_ConnDetail = ConnectorDetailGridControl;
        }



        /// <summary>
        /// Only stores the application handle; no captions are changed here.
        /// </summary>
        public void Localize(IApp app)
        {
            _app = app;

        }


        /// <summary>
        /// Rebuilds the connector grid from the active design's logic report. It adds a row marked
        /// Used "X" for each connector found only in the design. It then sets the column
        /// visibility, edit rights and the harness-code button editor, and groups the rows by
        /// HnsCode. Call it again after the design changes; each call replaces the data source and
        /// creates a new button editor.
        /// </summary>
        public void SetGridData(IApp app)
        {
            BindingList<ConnectorDataGrid> bindingLst_conn = MFGHelper.LogicReportToConnectorGrid(app.ActiveDesign);

            // Each entry's key becomes the row's LocationName and its value the row's second
            // constructor argument; an entry with an empty key is skipped, so no row has a blank
            // name.
            Dictionary<string, string> onlyDesignConnector = MFGHelper.GetOnlyDesignConnector(app.ActiveDesign);
            foreach (var conn in onlyDesignConnector)
            {
                if (conn.Key == "")
                    continue;
                // Design-only rows get Used "X". CreateConnector refuses rows marked "X" or "O",
                // and CreateCxtMenu counts any non-empty Used as placed.
                ConnectorDataGrid newconn = new ConnectorDataGrid("", conn.Value, conn.Key, "", "", "X");
                bindingLst_conn.Add(newconn);
            }


            this.ConnGridControl.DataSource = bindingLst_conn;

            this.ConnGridView.BestFitColumns();

            // Id and PartName stay hidden but remain bound: CreateConnector needs Id, and
            // ItemRefresh shows PartName in textEdit_mat.
            ConnGridView.Columns["Id"].Visible = false;
            ConnGridView.Columns["PartName"].Visible = false;
            ConnGridView.Columns["Opt"].Visible = false;

            ConnGridView.Columns["Used"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            ConnGridView.Columns["Used"].AppearanceCell.ForeColor = Color.Green;

            ConnGridView.Columns["LocationName"].OptionsColumn.AllowEdit = false;
            ConnGridView.Columns["PartName"].OptionsColumn.AllowEdit = false;
            ConnGridView.Columns["Used"].OptionsColumn.AllowEdit = false;
            // HnsCode is the only editable column, and it is edited only through the Plus and
            // Clear buttons attached below.
            ConnGridView.Columns["HnsCode"].OptionsColumn.AllowEdit = true;
            ConnGridView.Columns["HnsCode"].Caption = "Harness Code";
            ConnGridView.Columns["Id"].OptionsColumn.AllowEdit = false;

            // The group panel is shown only for two particular AccessConfiguration.Domain values;
            // the designer hides it by default.
            if (AccessConfiguration.Domain == "BRIMENIX" || AccessConfiguration.Domain == "EDU")
                ConnGridView.OptionsView.ShowGroupPanel = true;

            // Button editor for the HnsCode cell: Plus opens the harness-code selector and Clear
            // empties the code, both handled in InplaceButtonEdit_ButtonClick. HideTextEditor
            // shows only the buttons, so a code can't be typed in by hand.
            RepositoryItemButtonEdit buttonclear = new RepositoryItemButtonEdit();
            buttonclear.Buttons.Clear();
            EditorButton plus_edit = new EditorButton(ButtonPredefines.Plus);
            plus_edit.Caption = "Plus";
            EditorButton clear_edit = new EditorButton(ButtonPredefines.Clear);
            clear_edit.Caption = "Clear";
            buttonclear.Buttons.Add(plus_edit);
            buttonclear.Buttons.Add(clear_edit);

            buttonclear.ButtonClick += InplaceButtonEdit_ButtonClick;
            buttonclear.TextEditStyle = TextEditStyles.HideTextEditor;
            ConnGridView.Columns["HnsCode"].ColumnEdit = buttonclear;
            // Registering the editor with the grid's RepositoryItems puts it under the grid's
            // ownership, so the grid disposes it.
            ConnGridView.GridControl.RepositoryItems.Add(buttonclear);

            this.ConnGridView.BestFitColumns();
            // BeginSort defers re-sorting while grouping changes. EndSort sits in finally so the
            // view resumes sorting even if a column lookup throws.
            ConnGridView.BeginSort();
            try
            {
                //기존의 Grouping 제거
                ConnGridView.ClearGrouping();

                //행 그룹핑
                this.ConnGridView.Columns["HnsCode"].GroupIndex = 0;
                this.ConnGridView.Columns["HnsCode"].GroupIndex = 1;

            }
            finally
            {
                ConnGridView.EndSort();
            }

            MFGGuiHelper.Tree_GC_Conn = ConnGridControl;
            // Passes the current wire and connector reports to MFGHelper.SetJointConnectorList
            // each time the grid is rebuilt.
            MFGHelper.SetJointConnectorList(ReportQueries.FindWireList<MFGWireData>(app.ActiveDesign).ToList(), ReportQueries.FindConnectorList<MFGConnectorData>(app.ActiveDesign).ToList());

            // With no connector rows, the detail grid is reset to an empty list so rows from a
            // previous design don't linger. The list also keeps the cast in CreateConnector to
            // IList<ConnectorDetailGrid> from giving null.
            if (bindingLst_conn.Count == 0)
            {
                //비어있다면
                ConnectorDetailGridControl.DataSource = new BindingList<ConnectorDetailGrid>() { };
            }

            ConnGridView.RefreshData();
        }


        /// <summary>
        /// Handles the Plus and Clear buttons of the HnsCode cell. It changes the harness code of
        /// the focused connector in the connector report and recomputes HARN and Item for every
        /// wire on that connector from its two end connectors. It then writes both reports back to
        /// the document, sends them over the network and rebuilds the wire panel.
        /// </summary>
        private void InplaceButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Acts only when the active document's FromDB.ItemCode is "#ALL"; for any other item
            // code the click is ignored.
            if (_app.ActiveDesign.CDocument.FromDB.ItemCode != "#ALL")
                return;

            

            ButtonEdit edit = sender as ButtonEdit;
          
            var gridControl = this.ConnGridControl;
            var gridView = (GridView)gridControl.MainView;

            FrmPropertyDataSelector frmPropertyDataSelector = new FrmPropertyDataSelector();

            ColumnView curView = (ColumnView)this.ConnGridControl.FocusedView;
            ConnectorDataGrid selectrow = curView.GetFocusedRow() as ConnectorDataGrid;

            // A group row has no ConnectorDataGrid, so clicks that leave a group row focused
            // change nothing.
            if (selectrow == null)
                return;

          

            // The wire report and this connector's detail rows are read before any change. The
            // detail rows limit the wire updates below to wires listed for this connector.
            IEnumerable<MFGWireData> wirelist = ReportQueries.FindWireList<MFGWireData>(_app.ActiveDesign);
            List<ConnectorDetailGrid> grid_lst = MFGHelper.LogicReportToConnectorDetailGrid(_app.ActiveDesign, selectrow.LocationName);

            List<MFGConnectorData> connlist = ReportQueries.FindConnectorList<MFGConnectorData>(_app.ActiveDesign).ToList();
            List<string> connNames = connlist.Select(conn => conn.Name).ToList();
            // Rows whose LocationName is not a connector in the report end here with no change.
            // The code still can't be set for them, because the write-back goes through the
            // report.
            if (connNames.Contains(selectrow.LocationName) == false)
            {
                return;
            }

          
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                List<string> codestrs = new List<string>();
                List<ICircuitEntity> harnesses = new List<ICircuitEntity>();
                // Codes offered in the selector are the manager's keys; the values are searched by
                // Name to find each code's Description. With no manager the selector opens with an
                // empty list.
                EntityManager entityManager = _app.ActiveDesign.Project.HarnessCodeMgrFromDBMFG;
                if (entityManager != null)
                {
                    codestrs.AddRange(entityManager.Entities.Keys);
                    harnesses.AddRange(entityManager.Entities.Values);
                }
                var code = gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.Columns["HnsCode"]) as string;

                // Opens the selector with the cell's current code preselected; "HarnessCode" is
                // passed as its third argument.
                frmPropertyDataSelector.Do(codestrs, code, "HarnessCode");


                if (frmPropertyDataSelector.ShowDialog() == DialogResult.OK)
                {
                    
                    string harnessdiscriptions = "";

                   
                    // DataStr may hold several codes joined by commas, as in "H1,H2". The loop
                    // below builds the matching descriptions in the same order, for example
                    // "D1,D2". A code with no matching entity adds nothing.
                    gridView.SetRowCellValue(gridView.FocusedRowHandle, gridView.Columns["HnsCode"], frmPropertyDataSelector.DataStr);

                    List<string> hnscodes = frmPropertyDataSelector.DataStr.Split(',').ToList();
                    foreach(string hnscode in hnscodes)
                    {
                        foreach (HarnessCode harness in harnesses)
                        {
                            if (harness.Name != hnscode)
                                continue;
                            if (string.IsNullOrEmpty(harnessdiscriptions))
                                harnessdiscriptions = harness.Description;
                            else
                                harnessdiscriptions = harnessdiscriptions + "," + harness.Description;
                        }
                    }

                    // Each connector in the report with the selected name gets the new code list
                    // in Harness and the joined descriptions in Item.
                    foreach (MFGConnectorData conn in connlist)
                    {
                        if (conn.Name != selectrow.LocationName)
                            continue;
                        conn.Harness = frmPropertyDataSelector.DataStr;
                        conn.Item = harnessdiscriptions;
                    }

                    foreach(var detail in grid_lst)
                    {
                        foreach(var wire in wirelist)
                        {
                            if (wire.WIRE != detail.Wire)
                                continue;

                            // Fresh objects stand in for an end whose name matches no connector in
                            // the report. When names repeat, the last match in connlist wins.
                            MFGConnectorData from_connector_Diff = new MFGConnectorData();
                            MFGConnectorData to_connector_Diff = new MFGConnectorData();
                            foreach (MFGConnectorData conn in connlist)
                            {
                                if (conn.Name == wire.FROM_CONNECTOR)
                                    from_connector_Diff = conn;
                                if (conn.Name == wire.TO_CONNECTOR)
                                    to_connector_Diff = conn;
                            }
                            // A wire takes both HARN and Item from one end when the other end's
                            // Harness is empty. When both ends are empty it takes the to-end
                            // values.
                            if (string.IsNullOrEmpty(from_connector_Diff.Harness))
                            {
                                wire.HARN = to_connector_Diff.Harness;
                                wire.Item = to_connector_Diff.Item;

                            }
                            else if (string.IsNullOrEmpty(to_connector_Diff.Harness))
                            {
                                wire.HARN = from_connector_Diff.Harness;
                                wire.Item = from_connector_Diff.Item;
                            }
                            else
                            {
                                //둘다 값이 있다면 무조건 콤마분리로 해서 콤마분리 하면 같은건지 아닌지 비교하기
                                //서로다르면 콤마로 조인해서 아이템 해시에 노가다 들어가고
                                //서로같으면 한개만 집어넣기
                                if (from_connector_Diff.Harness == to_connector_Diff.Harness)
                                {
                                    wire.HARN = from_connector_Diff.Harness;
                                    wire.Item = from_connector_Diff.Item;
                                }
                                else
                                {
                                    // Codes from both ends are merged in order, skipping any the
                                    // result already contains. For from "A,B" and to "B,C", the
                                    // combined list is A,B,B,C and HARN becomes "A,B,C".
                                    wire.HARN = "";
                                    wire.Item = "";
                                    List<string> stringHarnacodeFrom = from_connector_Diff.Harness.Split(',').ToList();
                                    List<string> stringHarnacodeTo = to_connector_Diff.Harness.Split(',').ToList();
                                    stringHarnacodeFrom.AddRange(stringHarnacodeTo);
                                    foreach (var harnacode in stringHarnacodeFrom)
                                    {
                                        if (string.IsNullOrEmpty(wire.HARN))
                                            wire.HARN = harnacode;
                                        else
                                        {
                                            if (!wire.HARN.Contains(harnacode))
                                                wire.HARN = wire.HARN + "," + harnacode;
                                        }
                                    }

                                    // Item is rebuilt from the same merged list. Each code is
                                    // matched to harness entities by Name, and a description is
                                    // added only if it isn't already in Item.
                                    foreach (var harnacode in stringHarnacodeFrom)
                                    {

                                        foreach (HarnessCode harness in harnesses)
                                        {
                                            if (harness.Name != harnacode)
                                                continue;
                                            if (string.IsNullOrEmpty(wire.Item))
                                                wire.Item = harness.Description;
                                            else
                                            {
                                                if (!wire.Item.Contains(harness.Description))
                                                    wire.Item = wire.Item + "," + harness.Description;
                                            }
                                        }
                                    }

                                    


                                }
                               
                                
                            }

                         
                        }
                    }
                }
            }

            // Clear empties the cell and the connector's Harness and sets its Item to "#Empty
            // code". A wire is then updated only when one of its ends has an empty Harness, and it
            // copies the other end. A wire whose two ends both still have codes keeps its old
            // values.
            if (e.Button.Kind == ButtonPredefines.Clear)
            {
                gridView.SetRowCellValue(gridView.FocusedRowHandle, gridView.Columns["HnsCode"], string.Empty);
                foreach (var conn in connlist)
                {
                    if (conn.Name != selectrow.LocationName)
                        continue;
                    conn.Harness = "";
                    conn.Item = "#Empty code";
                }

                //와이어도 데이터 갱신
                //하네스 코드 업데이트
                foreach (var detail in grid_lst)
                {
                    foreach (var wire in wirelist)
                    {
                        if (wire.WIRE != detail.Wire)
                            continue;

                        MFGConnectorData from_connector_Diff = new MFGConnectorData();
                        MFGConnectorData to_connector_Diff = new MFGConnectorData();
                        foreach (MFGConnectorData conn in connlist)
                        {
                            if (conn.Name == wire.FROM_CONNECTOR)
                                from_connector_Diff = conn;
                            if (conn.Name == wire.TO_CONNECTOR)
                                to_connector_Diff = conn;
                        }
                        if (string.IsNullOrEmpty(from_connector_Diff.Harness))
                        {
                            wire.HARN = to_connector_Diff.Harness;
                            wire.Item = to_connector_Diff.Item;

                        }
                        else if (string.IsNullOrEmpty(to_connector_Diff.Harness))
                        {
                            wire.HARN = from_connector_Diff.Harness;
                            wire.Item = from_connector_Diff.Item;
                        }
                    }
                }
            }
          
            // The reports must be written back before the network message is built, because the
            // message carries these two managers.
            _app.ActiveDesign.CDocument.ConnectorListMgr.Update(connlist);
            _app.ActiveDesign.CDocument.WireListMgr.Update(wirelist);


            #region Mongodb update
            // Sends the wire and connector list managers as updates to the drawing-file collection
            // of the database for the current domain and module.
            NetMessage netMessage = new NetMessage(AccessConfiguration.User);
            var database = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);

            var document = _app.ActiveDesign.CDocument;

            NetObjAdder.AddUpdateContent<ReportManager>(netMessage, database, CollectionNames.DrawingFile, document.WireListMgr);
            NetObjAdder.AddUpdateContent<ReportManager>(netMessage, database, CollectionNames.DrawingFile, document.ConnectorListMgr);
            MessageSender msgSender = new MessageSender(netMessage);
            var rsp = msgSender.Send(true);

            #endregion

            // The wire panel is found among the controls three parents up. The first try is by the
            // key "wirelist_container". Otherwise the code scans the NavBar wrapper groups for one
            // whose first child has that name. The panel's grid is then rebuilt from the updated
            // wire report.
            var parent = this.Parent;//navbar group
            var parent1 = parent.Parent;//groupcontrol
            var parent2 = parent1.Parent;//navcontrol

            if (parent2.Controls["wirelist_container"] != null)
            {
                PnlWireData pnlwire = parent2.Controls["wirelist_container"].Controls[0] as PnlWireData;
                pnlwire.SetGridData(_app);
                pnlwire.WireGridControl.Refresh();
            }
            else
            {
                foreach (var c in parent2.Controls)
                {
                    var group = c as NavBarGroupControlContainerWrapper;

                    if (group == null)
                        continue;
                    if (group.Controls[0].Name != "wirelist_container")
                        continue;

                    PnlWireData pnlwire = group.Controls[0].Controls[0] as PnlWireData;
                    pnlwire.SetGridData(_app);
                    pnlwire.WireGridControl.Refresh();
                }


            }



        }



        /// <summary>
        /// Cancels every editor activation. ItemRefresh attaches it to the detail grid view, which
        /// makes the detail rows read-only.
        /// </summary>
        private void ConnGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true; //편집창을 활성화 하지 못하게 함
        }

        /// <summary>
        /// Right-click on the connector grid. A single focused group row, which has a negative
        /// handle, gets a one-item menu that shows the harness-code path. A single data row gets
        /// the full menu from CreateCxtMenu. Any other selection count shows nothing.
        /// </summary>
        private void ConnGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)//마우스 오른쪽 눌럿을때
            {
                if (_app == null || _app.ActiveDesign == null || _app.ActiveDesign.Presentor == null)
                    return;

                int[] selectRows = ConnGridView.GetSelectedRows();
                if (selectRows.Length != 1) return;

                if (selectRows[0]<0)
                {
                    DXPopupMenu cxtMenu1 = new DXPopupMenu();
                    MenuLocalizer locMenu = _app.Localizer;
                    // Menu captions come from the application's localizer, keyed by MenuStrings
                    // constants.
                    LocMenu lm = locMenu.GetMenu(MenuStrings.Menu_ConnHnsCodePath);
                    cxtMenu1.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_HnsCodePath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
                    DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(cxtMenu1, null, null, this.ConnGridControl, e.Location);
                }
                else
                {
                    DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(CreateCxtMenu(), null, null, this.ConnGridControl, e.Location);
                }

                       
            }
            
        }



        /// <summary>
        /// Places the focused connector in the drawing with the given style ("Text", "Symbol" or
        /// "Table"). tableColumnCnt sets the table width from 1 to 4, and sideConnF passes
        /// side-symbol figures. It runs CreateObjectCommand and, on success, sets the repeat type
        /// to ConnectorCount.
        /// </summary>
        private void CreateConnector(ConnectorDataGrid cdg,string type,int tableColumnCnt=1, List<IFigure> sideConnF = null)
        {
            
            if (string.IsNullOrEmpty(cdg.LocationName))
                return;

            ColumnView curView = (ColumnView)this.ConnGridControl.FocusedView;
            // The Used check reads the focused row, not cdg. Rows marked "O" or "X" are refused
            // without a message, so only rows with another Used value can be placed.
            ConnectorDataGrid cdgForUsed = curView.GetFocusedRow() as ConnectorDataGrid;

            if (cdgForUsed == null || cdgForUsed.Used == "O" || cdgForUsed.Used == "X")
                return;

            // A row with no library Id can't be placed; a message box is shown instead.
            if (string.IsNullOrEmpty(cdg.Id))
            {
                XtraMessageBox.Show("커넥터의 라이브러리 연결이 되지 않았습니다.\n설계정보에서 라이브러리 연결 하십시오.");
                return;
            }



            CreateConnectorInfo createConn = new CreateConnectorInfo();
            createConn.connData = cdg;
            createConn.CreateConnType = type;
            createConn.EntityType = EntityType.Connector; // the MFG connector kind CreateObjectCommand places with ConnectorTool
            createConn.TableColumnCnt = tableColumnCnt;
            createConn.SideFigure = sideConnF;
            // Only wires listed in the detail grid with a non-empty Len are passed with the
            // connector, matched by exact wire name. With an empty wire report, WireDatas is left
            // unset.
            IEnumerable<MFGWireData> _wireReport = ReportQueries.FindWireList<MFGWireData>(_app.ActiveDesign);
            if (_wireReport != null && _wireReport.Count() > 0)
            {
                List<MFGWireData> _applyWireDatas = new List<MFGWireData>();
                IList<ConnectorDetailGrid> GridWireds = ConnectorDetailGridControl.DataSource as IList<ConnectorDetailGrid>;
                if (GridWireds.Count != 0)
                {
                    foreach (ConnectorDetailGrid grid in GridWireds)
                    {
                        if (string.IsNullOrEmpty(grid.Len))
                            continue;

                        foreach (MFGWireData d in _wireReport)
                        {
                            if (d.WIRE.Equals(grid.Wire))
                                _applyWireDatas.Add(d);
                        }
                    }
                }
                createConn.WireDatas = _applyWireDatas;

            }

            CreateObjectCommand createCommand = new CreateObjectCommand(_app, _app.ActiveDesign, createConn);
            bool isComplete = createCommand.Run();         

            if (isComplete)
                _app.RepeatFactory.repeatType = RepeatType.ConnectorCount; 

        }

        /// <summary>
        /// Loads _project by _projectId from the project collection of the database for the current
        /// domain and module.
        /// </summary>
        public void Set()
        {
            var database = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            _project = NetObjGetter.FindDocument<ProjectDB>(database, CollectionNames.ProjectFile, _projectId);
        }

        /// <summary>
        /// Refreshes the lower tabs for the focused connector row. When the focused row is a group
        /// row, it uses that group's first connector instead. Both pages are disabled first, and
        /// only the page that fits the row is enabled again. If the grid selection isn't exactly
        /// one row, both stay disabled.
        /// </summary>
        public void ItemRefresh()
        {
            ColumnView curView = (ColumnView)this.ConnGridControl.FocusedView;
            ConnectorDataGrid cdg = curView.GetFocusedRow() as ConnectorDataGrid ?? GetGroupFirstRowData();
            if (cdg == null)
                return;

            xtraTabControl1.TabPages[0].PageEnabled = false;
            xtraTabControl1.TabPages[1].PageEnabled = false;


            int[] selectRows = ConnGridView.GetSelectedRows();
            if (selectRows.Length != 1) return;

            // A negative handle means a group row, which fills the harness summary page.
            if (selectRows[0]<0)
            {
                xtraTabControl1.TabPages[1].PageEnabled = true;

                int hns_cnt = 0;
                BindingList<ConnectorDataGrid> blist = ConnGridControl.DataSource as BindingList<ConnectorDataGrid>;
                int conn_cnt = 0;
                // Counts connectors whose HnsCode equals the group's code, and how many of them
                // have a non-empty Used, design-only "X" rows included. Three rows with two of
                // them used show "2 / 3".
                foreach(var ccdg in blist)
                {
                    if (ccdg.HnsCode == cdg.HnsCode)
                    {
                        hns_cnt++;
                        if (!String.IsNullOrEmpty(ccdg.Used))
                            conn_cnt++;
                    }
                }

                int wire_cnt = 0;
                List<MFGWireData> wirelist = ReportQueries.FindWireList<MFGWireData>(_app.ActiveDesign).ToList();
                int using_wire_cnt = 0;
                // Counts wires whose HARN exactly equals the group's code, and how many have a
                // non-empty Len. A wire whose HARN is a merged list such as "A,B" doesn't count
                // toward group "A". Five wires with four lengths show "4 / 5".
                foreach (var wire in wirelist)
                {
                    if(wire.HARN== cdg.HnsCode)
                    {
                        wire_cnt++;
                        if (!string.IsNullOrEmpty(wire.Len))
                            using_wire_cnt++;
                    }
                }

                labelControl_itemName.Text = cdg.HnsCode;
               
                textEdit_connCnt.Text = conn_cnt.ToString() + " / " + hns_cnt.ToString();
                textEdit_wireCnt.Text = using_wire_cnt.ToString() + " / " + wire_cnt.ToString();
                return;
            }

            xtraTabControl1.TabPages[0].PageEnabled = true;
            this.textEdit_mat.Text = cdg.PartName;

            // Binds copies of the detail rows, not the list that MFGHelper returns.
            BindingList<ConnectorDetailGrid> bindingLst = new BindingList<ConnectorDetailGrid>();
            List<ConnectorDetailGrid> grid_lst = MFGHelper.LogicReportToConnectorDetailGrid(_app.ActiveDesign, cdg.LocationName);
            foreach (ConnectorDetailGrid grid in grid_lst)
            {
                ConnectorDetailGrid gridNew = new ConnectorDetailGrid(grid.Pin, grid.Wire, grid.Sq, grid.Plt, grid.Col, grid.Len, grid.Opt);
                bindingLst.Add(gridNew);
            }

            this.ConnectorDetailGridControl.DataSource = bindingLst;
            this.ConnectorDetailGridView.BestFitColumns();
            // The subscription is added again on every data-row refresh.
            this.ConnectorDetailGridView.ShowingEditor += ConnGridView_ShowingEditor; //편집창 들어가기 못하도록 동작
            // Only the Pin column may merge cells, so the wires of one pin share a Pin cell; cell
            // merging itself is switched on in the designer.
            for (int col = 0; col < this.ConnectorDetailGridView.Columns.Count; col++)
            {
                if (this.ConnectorDetailGridView.Columns[col].FieldName == "Pin")
                    this.ConnectorDetailGridView.Columns[col].OptionsColumn.AllowMerge = DefaultBoolean.True;
                else
                    this.ConnectorDetailGridView.Columns[col].OptionsColumn.AllowMerge = DefaultBoolean.False;
            }

            MFGGuiHelper.Tree_GC_ConnDetail = ConnectorDetailGridControl;
            this.ConnectorDetailGridView.RefreshData();
            this.Refresh();

        }

        /// <summary>
        /// Every focus move, including onto a group row, refreshes the lower tabs.
        /// </summary>
        private void ConnGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
           ItemRefresh();
        }

        public void UploadConnectorList()
        {
            // Passes the grid's DataSource as a DataTable, which is null when SetGridData bound
            // the BindingList.
            if (UploadConnectorListEvent != null) UploadConnectorListEvent(_projectId, ConnGridControl.DataSource as DataTable);
        }

        /// <summary>Raised only while the grid holds a connector list table, the rows the handler reads.</summary>
        public void SaveConnectorList()
        {
            DataTable dt = ConnGridControl.DataSource as DataTable;
            if (SaveConnectorListEvent != null && dt != null) SaveConnectorListEvent(_projectId, dt);
        }

        /// <summary>
        /// Writes one connector into the list table (ConnectorCol columns): index -1 adds a row,
        /// another index rewrites that row. The first call binds a new table in place of the design's rows.
        /// </summary>
        public void UpdateConnectorListToGrid(ConnectorData cd, int index, bool isAdd)
        {
            // Only adding is handled; with isAdd false the call does nothing.
            if (!isAdd) return;
            DataTable dt = ConnGridControl.DataSource as DataTable;
            if (dt == null)
            {
                dt = new DataTable();
                foreach (string col in new[] { ConnectorCol.Harness, ConnectorCol.Name, ConnectorCol.PartNumber, ConnectorCol.QUARIRENPartNumber, ConnectorCol.VendorPartNumber })
                    dt.Columns.Add(col);
                // The view's columns are cleared so it can rebuild them from the new table's
                // columns.
                ConnGridView.Columns.Clear();
                ConnGridControl.DataSource = dt;
            }
            // An index below zero or at or past the row count gives a new row. With three rows,
            // index 5 appends a fourth and index 1 overwrites the second.
            DataRow row = index < 0 || index >= dt.Rows.Count ? dt.NewRow() : dt.Rows[index];
            row[ConnectorCol.Harness] = cd.Harness;
            row[ConnectorCol.Name] = cd.Name;
            row[ConnectorCol.PartNumber] = cd.Series;
            row[ConnectorCol.QUARIRENPartNumber] = cd.QUARIRENPartNumber;
            row[ConnectorCol.VendorPartNumber] = cd.VendorPartNumber;
            // Only a new, detached row is appended; a row already in the table is changed in
            // place.
            if (row.RowState == DataRowState.Detached) dt.Rows.Add(row);
            ConnGridView.RefreshData();
        }

        private void InitEvent()
        {
            TabControl.CustomHeaderButtonClick += TabControl_CustomHeaderButtonClick;
        }

        /// <summary>
        /// Rotates the header button Text, then Symbol, then Table, then back to Text. It stores
        /// the new style in _buttonType and in the button's Tag and shows image 1, 2 or 0 to match.
        /// A button with no string Tag is ignored.
        /// </summary>
        private void TabControl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            if (e.Button.Tag == null)
                return;

            string str = e.Button.Tag as string;
            if (string.IsNullOrEmpty(str))
                return;

            switch (str)
            {
                case "Text":
                    _buttonType = "Symbol";
                    e.Button.Tag = _buttonType;
                    e.Button.Image = ImageCollection_button.Images[1];
                    break;

                case "Symbol":
                    _buttonType = "Table";
                    e.Button.Tag = _buttonType;
                    e.Button.Image = ImageCollection_button.Images[2];
                    break;

                case "Table":
                    _buttonType = "Text";
                    e.Button.Tag = _buttonType;
                    e.Button.Image = ImageCollection_button.Images[0];
                    break;

            }

        }

        #region 우측버튼 add메뉴
        /// <summary>
        /// Returns the focused connector row. It returns null when no design is active or the
        /// focused row is a group row.
        /// </summary>
        ConnectorDataGrid GetConnRowData()
        {
            if (_app == null || _app.ActiveDesign == null)
                return null;

            ColumnView curView = (ColumnView)this.ConnGridControl.FocusedView;
            ConnectorDataGrid cdg = curView.GetFocusedRow() as ConnectorDataGrid;
            if (cdg == null)
                return null;

            return cdg;
        }

        // A group row has no data row of its own; its first connector stands for the group.
        ConnectorDataGrid GetGroupFirstRowData()
        {
            int handle = ConnGridView.FocusedRowHandle;
            if (!ConnGridView.IsGroupRow(handle)) return null;
            // Reads the group's first data row through the data row handle of the focused group
            // row.
            return ConnGridView.GetRow(ConnGridView.GetDataRowHandleByGroupRowHandle(handle)) as ConnectorDataGrid;
        }

        /// <summary>
        /// Returns the focused detail row, or null when no design is active or nothing is focused.
        /// </summary>
        ConnectorDetailGrid GetConnDetailRowData()
        {
            if (_app == null || _app.ActiveDesign == null)
                return null;
            ColumnView curView = (ColumnView)this.ConnectorDetailGridControl.FocusedView;
            ConnectorDetailGrid cdg = curView.GetFocusedRow() as ConnectorDetailGrid;
            if (cdg == null)
                return null;

            return cdg;
        }
      

        /// <summary>
        /// Builds the full connector menu. Rows with an empty Used can be placed, so Text and the
        /// Symbol and Table submenus are enabled. Rows with a non-empty Used enable the view and
        /// path items instead. Wire list and harness-code path are always enabled.
        /// </summary>
        private DXPopupMenu CreateCxtMenu()
        {

            MenuLocalizer locMenu = _app.Localizer;
            LocMenu lm = null;



            // True when the focused row has a Used mark, meaning the connector is treated as
            // already placed.
            bool nonUsedState = false;

            ConnectorDataGrid cdg = GetConnRowData();
            if (cdg != null && !string.IsNullOrEmpty(cdg.Used))
                nonUsedState = true;
            DXPopupMenu cxtMenu = new DXPopupMenu();
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnText);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Text, ImageCollection_button.Images[0]) { Enabled = !nonUsedState, BeginGroup = false });

            lm = locMenu.GetMenu(MenuStrings.Menu_ConnSymbol);

            DevExpress.Utils.Menu.DXSubMenuItem submenu = new DevExpress.Utils.Menu.DXSubMenuItem(lm.Caption);
            submenu.Image = ImageCollection_button.Images[2];
            submenu.Enabled = !nonUsedState;
            submenu.BeginGroup = false;
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnSymbolTable1);
            DevExpress.Utils.Menu.DXMenuItem subsubmenu = new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Symbol_Column1, ImageCollection_button.Images[3]) { Enabled = true, BeginGroup = false };

            submenu.Items.Add(subsubmenu);
            cxtMenu.Items.Add(submenu);


            lm = locMenu.GetMenu(MenuStrings.Menu_ConnTable);


            DevExpress.Utils.Menu.DXSubMenuItem submenu1 = new DevExpress.Utils.Menu.DXSubMenuItem(lm.Caption);
            submenu1.Image = ImageCollection_button.Images[2];
            submenu1.Enabled = !nonUsedState;
            submenu1.BeginGroup = false;
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnTableTable1);
            // The four table items map to column counts 1 to 4 through MenuClick_Table_Column1 to
            // 4, with images 3 to 6.
            DevExpress.Utils.Menu.DXMenuItem subsubmenu3 = new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Table_Column1, ImageCollection_button.Images[3]) { Enabled = true, BeginGroup = false };
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnTableTable2);
            DevExpress.Utils.Menu.DXMenuItem subsubmenu4 = new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Table_Column2, ImageCollection_button.Images[4]) { Enabled = true, BeginGroup = false };
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnTableTable3);
            DevExpress.Utils.Menu.DXMenuItem subsubmenu5 = new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Table_Column3, ImageCollection_button.Images[5]) { Enabled = true, BeginGroup = false };
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnTableTable4);
            DevExpress.Utils.Menu.DXMenuItem subsubmenu6 = new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_Table_Column4, ImageCollection_button.Images[6]) { Enabled = true, BeginGroup = false };
            submenu1.Items.Add(subsubmenu3);
            submenu1.Items.Add(subsubmenu4);
            submenu1.Items.Add(subsubmenu5);
            submenu1.Items.Add(subsubmenu6);
            cxtMenu.Items.Add(submenu1);

            lm = locMenu.GetMenu(MenuStrings.Menu_ConnCnView);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_ConnView, ImageCollection_button.Images[7]) { Enabled = nonUsedState, BeginGroup = true });
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnWireList);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_ConnectorWireList, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnPath);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_ConnPath, ImageCollection_button.Images[7]) { Enabled = nonUsedState });
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnAllPath);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_AllConnPath, ImageCollection_button.Images[7]) { Enabled = nonUsedState });
            lm = locMenu.GetMenu(MenuStrings.Menu_ConnHnsCodePath);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_HnsCodePath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            return cxtMenu;
        }


        /// <summary>
        /// Builds the detail-row menu. Wire path needs a non-empty Len on the focused detail row;
        /// the other three items are always enabled.
        /// </summary>
        private DXPopupMenu CreateCxtMenu_ConnDetail()
        {

            MenuLocalizer locMenu = _app.Localizer;
            LocMenu lm = null;

            bool nonUsedState = false;
            ConnectorDetailGrid cdg = GetConnDetailRowData();
            if (cdg != null && !string.IsNullOrEmpty(cdg.Len))
                nonUsedState = true;
            DXPopupMenu cxtMenu = new DXPopupMenu();

            lm = locMenu.GetMenu(MenuStrings.Menu_WireList);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_WireList, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });

            lm = locMenu.GetMenu(MenuStrings.Menu_LinkWireList);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_LinkedWireList, ImageCollection_button.Images[7]) { Enabled = true });

            lm = locMenu.GetMenu(MenuStrings.Menu_WirePath);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_WirePath, ImageCollection_button.Images[7]) { Enabled = nonUsedState, BeginGroup = true });

            lm = locMenu.GetMenu(MenuStrings.Menu_WireAllPath);
            cxtMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(lm.Caption, MenuClick_AllWirePath, ImageCollection_button.Images[7]) { Enabled = true });

            return cxtMenu;
        }

        private void MenuClick_Symbol(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg,"Symbol");

           
        }

        private void MenuClick_Symbol_Column1(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg, "Symbol");
            
           
        }

        /// <summary>
        /// Places the connector with its side symbol. The library id is taken from the first
        /// connector in the report with the row's name. The side main symbol is then fetched for
        /// that library. With no id, an error message is shown. With no side figures, a message is
        /// shown and the view goes back to selection mode.
        /// </summary>
        private void MenuClick_Symbol_Column2(object sender, EventArgs e)
        {
            if (_app == null)
                return;

            ICircuitDesign design = _app.ActiveDesign;
            IEnumerable<MFGConnectorData> list = ReportQueries.FindConnectorList<MFGConnectorData>(design);

            string libId = string.Empty;
            ConnectorDataGrid conndata = GetConnRowData();
            foreach (var d in list)
            {
                if (d.Name.Equals(conndata.LocationName))
                {
                    libId = d.Libraryid;
                    break;
                }
            }
            if (string.IsNullOrEmpty(libId))
            {
                ErrorMessage();
                return;
            }

            var fc = NetObjGetter.GetMainSymbolFcByLibraryId(libId, SymbolViewType.Side);

            if (fc == null || fc.AllFigures.Count() == 0)
            {
                XtraMessageBox.Show("측면 심볼이 존재 하지 않습니다. \n심볼 등록 후 사용 하십시오.");
                design.Presentor.View.RestoreSelectionMode();
            }

            else
                CreateConnector(conndata, "Symbol",1, fc.AllFigures.ToList());
        }

        private void MenuClick_Text(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg,"Text");
           

        }

        private void MenuClick_Table_Column1(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg,"Table",1);
          
        }

        private void MenuClick_Table_Column2(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg,"Table",2);
           
        }

        private void MenuClick_Table_Column3(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg,"Table",3);
           
        }

        private void MenuClick_Table_Column4(object sender, EventArgs e)
        {
            ConnectorDataGrid cdg = GetConnRowData();
            CreateConnector(cdg,"Table",4);
           
        }


        /// <summary>
        /// Finds the schematic connector for the row's name and Opt, then its figure in the
        /// WireLayout layer by the same Id. It shows the connector and zooms to that figure with a
        /// factor of 4.0. A missing schematic connector shows a message, and a missing figure ends
        /// quietly.
        /// </summary>
        private void MenuClick_ConnView(object sender, EventArgs e)
        {

            ConnectorDataGrid data = GetConnRowData();
            SchmConn schmConn = MFGHelper.GetConnectorSchmByConnectorName(_app.ActiveDesign, data.LocationName, data.Opt);
            if (schmConn == null)
            {
                XtraMessageBox.Show("커넥터가 없습니다.");

                return;
            }

            ZenbeNex.ILayer layer = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.WireLayout);
            IFigure fig = layer.FindFigure(schmConn.Id);
            if (fig == null)
                return;
            MFGHelper.ViewConnector(_app.ActiveDesign, fig);
            ZoomToFiguresAction action = new ZenbeNex.Action.ZoomToFiguresAction(_app.ActiveDesign.Presentor.View, new List<IFigure>() { fig }, 4.0);
            action.Run();

        }

        /// <summary>
        /// Opens the wire list limited to the wires on the row's connector, passing the connector
        /// name along.
        /// </summary>
        private void MenuClick_ConnectorWireList(object sender, EventArgs e)
        {
            ConnectorDataGrid data = GetConnRowData();
            List<string> wireName = MFGHelper.GetWireNamesByConnName(_app.ActiveDesign, data.LocationName);
            MFGHelper.ViewWireList(_app.ActiveDesign, wireName, data.LocationName);


        }

        private void MenuClick_ConnPath(object sender, EventArgs e)
        {

            ConnectorDataGrid data = GetConnRowData();
            MFGHelper.ViewConnectorPath(_app.ActiveDesign, data.LocationName, data.Opt);

          

        }



        private void MenuClick_AllConnPath(object sender, EventArgs e)
        {
            ConnectorDataGrid data = GetConnRowData();
            MFGHelper.ViewAllConnectorPath(_app.ActiveDesign, data.LocationName, data.Opt);

        }

        /// <summary>
        /// Works for a group row too, by using the group's first connector; the path shown is for
        /// that row's HnsCode.
        /// </summary>
        private void MenuClick_HnsCodePath(object sender, EventArgs e)
        {
            ConnectorDataGrid data = GetConnRowData() ?? GetGroupFirstRowData();
            if (data == null) return;
            MFGHelper.ViewHnsCodePath(_app.ActiveDesign, data.HnsCode);

        }

        private void MenuClick_WireList(object sender, EventArgs e)
        {
            ConnectorDetailGrid data = GetConnDetailRowData();
            MFGHelper.ViewWireList(_app.ActiveDesign, new List<string>() { data.Wire }, "");

        }

        /// <summary>
        /// Opens the wire list with every wire linked to the focused detail wire in the topology,
        /// using the keys of the returned map.
        /// </summary>
        private void MenuClick_LinkedWireList(object sender, EventArgs e)
        {

            ConnectorDetailGrid data = GetConnDetailRowData();
            List<string> wireName = TopologyHelper.GetLinkedWireNames_Topology(_app.ActiveDesign, data.Wire, true).Keys.ToList();
            MFGHelper.ViewWireList(_app.ActiveDesign, wireName, "");

        }



        private void MenuClick_WirePath(object sender, EventArgs e)
        {
            ConnectorDetailGrid data = GetConnDetailRowData();
            MFGHelper.ViewWirePath(_app.ActiveDesign, data.Wire);

        }

        private void MenuClick_AllWirePath(object sender, EventArgs e)
        {
            ConnectorDetailGrid data = GetConnDetailRowData();

            TopologyHelper.ViewAllWirePath_Topology(_app.ActiveDesign, data.Wire);
           
        }

        #endregion





        /// <summary>
        /// Focuses the first grid row whose LocationName equals TextName. The list index is turned
        /// into a row handle, which accounts for grouping and sorting. It works only while the grid
        /// holds the BindingList from SetGridData.
        /// </summary>
        public bool SelectConnectorGrid(string TextName)
        {
            if (ConnGridControl == null || ConnGridView == null)
                return false;
            int handle = -1;
            BindingList<ConnectorDataGrid> blist = ConnGridControl.DataSource as BindingList<ConnectorDataGrid>;
            if (blist == null)
                return false;
            else if (blist.Count == 0)
                return false;

            for (int i = 0; i < blist.Count; i++)
            {
                if (blist[i].LocationName.Equals(TextName))
                {
                    handle = i;
                    break;
                }
            }

            int row = ConnGridView.GetRowHandle(handle);
            if (row > -1)
            {
                ConnGridView.FocusedRowHandle = row;
                ConnGridView.SelectRow(row);
            }
            return false;
        }

        /// <summary>
        /// The detail menu opens only when exactly one connector data row is selected in the upper
        /// grid and the right button was pressed.
        /// </summary>
        private void ConnectorDetailGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            int[] selectRows = ConnGridView.GetSelectedRows();
            if (selectRows.Length != 1) return;
            if (selectRows[0]<0)
                return;


            if (e.Button == MouseButtons.Right)//마우스 오른쪽 눌럿을때
            {
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(CreateCxtMenu_ConnDetail(), null, null, this.ConnectorDetailGridControl, e.Location);
            }
        }

        /// <summary>
        /// Colors the Len cell by its display text: red when it contains a parenthesis, green
        /// otherwise. Group and other negative handles are skipped, as are grids that haven't
        /// finished loading.
        /// </summary>
        private void ConnectorDetailGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.RowHandle < 0)
                return;
            if (e.Column.FieldName.Contains("Len") && view.GridControl.IsLoaded)
            {
                string str_len = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Len"]);
                if (str_len.Contains("(") || str_len.Contains(")"))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                }
            }
        }


        private void ErrorMessage()
        {
            String ErrorMsg = "심볼이 없습니다.";
            XtraMessageBox.Show(ErrorMsg);
        }

        /// <summary>
        /// Double-clicking a single data row places that connector in the style currently set by
        /// the tab header button. Group rows are ignored.
        /// </summary>
        private void ConnGridControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_app == null || _app.ActiveDesign == null || _app.ActiveDesign.Presentor == null)
                return;

            int[] selectRows = ConnGridView.GetSelectedRows();
            if (selectRows.Length != 1) return;

            if (selectRows[0] < 0)
                return;

            ColumnView curView = (ColumnView)this.ConnGridControl.FocusedView;
            ConnectorDataGrid cdg = curView.GetFocusedRow() as ConnectorDataGrid;
            CreateConnector(cdg, _buttonType);

            return;

        }

        /// <summary>
        /// Disposes the designer's component container, then the base control.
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
        /// Builds the control tree and applies layout and texts from the resource file. The image
        /// key order set here fixes the indexes other methods use.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlConnectorData));
            DevExpress.Utils.SerializableAppearanceObject appearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ImageCollection_button = new DevExpress.Utils.ImageCollection();
            this.ConnectorListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.ConnGridControl = new DevExpress.XtraGrid.GridControl();
            this.ConnGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ConnectorDetailGridControl = new DevExpress.XtraGrid.GridControl();
            this.ConnectorDetailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textEdit_mat = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl_itemName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_wireCnt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_connCnt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).BeginInit();
            this.ConnectorListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridView)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mat.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_wireCnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_connCnt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.TabControl);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 201;
            // 
            // TabControl
            // 
            this.TabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabControl.CustomHeaderButtons"))), resources.GetString("TabControl.CustomHeaderButtons1"), ((int)(resources.GetObject("TabControl.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TabControl.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TabControl.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabControl.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("TabControl.CustomHeaderButtons6"))), appearanceObject2, resources.GetString("TabControl.CustomHeaderButtons7"), resources.GetString("TabControl.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabControl.CustomHeaderButtons9"))), ((bool)(resources.GetObject("TabControl.CustomHeaderButtons10"))))});
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Images = this.ImageCollection_button;
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.ConnectorListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ConnectorListTabPg});
            this.TabControl.Tag = "ConnectorList";
            // 
            // ImageCollection_button
            // 
            this.ImageCollection_button.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection_button.ImageStream")));
            this.ImageCollection_button.Images.SetKeyName(0, "Text.png");
            this.ImageCollection_button.Images.SetKeyName(1, "Symbol.png");
            this.ImageCollection_button.Images.SetKeyName(2, "Table.png");
            this.ImageCollection_button.Images.SetKeyName(3, "table1.png");
            this.ImageCollection_button.Images.SetKeyName(4, "table2.png");
            this.ImageCollection_button.Images.SetKeyName(5, "table3.png");
            this.ImageCollection_button.Images.SetKeyName(6, "table4.png");
            this.ImageCollection_button.Images.SetKeyName(7, "Find16x.bmp");
            // 
            // ConnectorListTabPg
            // 
            this.ConnectorListTabPg.Controls.Add(this.ConnGridControl);
            this.ConnectorListTabPg.Name = "ConnectorListTabPg";
            resources.ApplyResources(this.ConnectorListTabPg, "ConnectorListTabPg");
            // 
            // ConnGridControl
            // 
            resources.ApplyResources(this.ConnGridControl, "ConnGridControl");
            this.ConnGridControl.MainView = this.ConnGridView;
            this.ConnGridControl.Name = "ConnGridControl";
            this.ConnGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.ConnGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ConnGridView});
            this.ConnGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ConnGridControl_MouseClick);
            this.ConnGridControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ConnGridControl_MouseDoubleClick);
            // 
            // ConnGridView
            // 
            this.ConnGridView.GridControl = this.ConnGridControl;
            this.ConnGridView.Name = "ConnGridView";
            this.ConnGridView.OptionsPrint.AutoWidth = false;
            this.ConnGridView.OptionsView.ShowGroupPanel = false;
            this.ConnGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ConnGridView_FocusedRowChanged);
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;            
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Name = "ItemCheckEdit";            
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tableLayoutPanel2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ConnectorDetailGridControl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ConnectorDetailGridControl
            // 
            resources.ApplyResources(this.ConnectorDetailGridControl, "ConnectorDetailGridControl");
            this.ConnectorDetailGridControl.MainView = this.ConnectorDetailGridView;
            this.ConnectorDetailGridControl.Name = "ConnectorDetailGridControl";
            this.ConnectorDetailGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ConnectorDetailGridView});
            this.ConnectorDetailGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ConnectorDetailGridControl_MouseClick);
            // 
            // ConnectorDetailGridView
            // 
            this.ConnectorDetailGridView.GridControl = this.ConnectorDetailGridControl;
            this.ConnectorDetailGridView.Name = "ConnectorDetailGridView";
            this.ConnectorDetailGridView.OptionsView.AllowCellMerge = true;
            this.ConnectorDetailGridView.OptionsView.ShowGroupPanel = false;
            this.ConnectorDetailGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.ConnectorDetailGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.ConnectorDetailGridView_RowCellStyle);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textEdit_mat);
            this.panel1.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textEdit_mat
            // 
            resources.ApplyResources(this.textEdit_mat, "textEdit_mat");
            this.textEdit_mat.Name = "textEdit_mat";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl_itemName);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.textEdit_wireCnt);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.textEdit_connCnt);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // labelControl_itemName
            // 
            resources.ApplyResources(this.labelControl_itemName, "labelControl_itemName");
            this.labelControl_itemName.Name = "labelControl_itemName";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // textEdit_wireCnt
            // 
            resources.ApplyResources(this.textEdit_wireCnt, "textEdit_wireCnt");
            this.textEdit_wireCnt.Name = "textEdit_wireCnt";
            this.textEdit_wireCnt.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_wireCnt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_wireCnt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdit_wireCnt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_wireCnt.Properties.ReadOnly = true;
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // textEdit_connCnt
            // 
            resources.ApplyResources(this.textEdit_connCnt, "textEdit_connCnt");
            this.textEdit_connCnt.Name = "textEdit_connCnt";
            this.textEdit_connCnt.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_connCnt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_connCnt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdit_connCnt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_connCnt.Properties.ReadOnly = true;
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // PnlConnectorData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "PnlConnectorData";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).EndInit();
            this.ConnectorListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectorDetailGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_mat.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_wireCnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_connCnt.Properties)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
