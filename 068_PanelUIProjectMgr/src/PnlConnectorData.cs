/*
 * Shows the connectors of the active design in an upper grid grouped by Item, and a lower tab
 * control below it. For a focused connector row the lower tabs show a pin/wire detail grid; for a
 * focused Item group row they show used/total counts. SetGridData fills the upper grid, and _app
 * must be set (via Localize or the property) before the mouse and focus handlers can act, because
 * they read _app.ActiveDesign. Right-click menus and double-click all end in CreateConnector,
 * which packs the focused connector and the wires from the detail grid into a CreateConnectorInfo
 * and runs CreateObjectCommand. The header button cycles _buttonType, which sets the form a
 * double-click creates.
 */
using CircuitDesignCommands.DrawingCommand.MFG;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using ZenbeNex;
using ZenbeNex.Action;
using LocalizationPackage;
using Localization;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlConnectorData : XtraUserControl
    {
        /// <summary>
        /// Project document loaded by Set from _projectId; nothing else in this class reads it.
        /// </summary>
        private ProjectDB _project;

        /// <summary>
        /// Application context used by every handler for the active design, the localizer and the
        /// repeat factory; null makes the guarded handlers return early.
        /// </summary>
        public IApp _app { get; set; }

        public string _projectId { get; set; }

        /// <summary>
        /// Form used when a connector row is double-clicked. TabControl_CustomHeaderButtonClick
        /// cycles it through "Text", "Symbol" and "Table", and each value is passed as the type to
        /// CreateConnector.
        /// </summary>
        public string _buttonType = "Text";

        /// <summary>
        /// InitializeComponent must run first so the grids and tab control exist before the
        /// header-button event is hooked and the grids are stored on the static MFGGuiHelper
        /// fields.
        /// </summary>
        public PnlConnectorData()
        {
            InitializeComponent();
            InitEvent();
            MFGGuiHelper.Tree_GC_Conn = ConnGridControl;
            MFGGuiHelper.Tree_GC_ConnDetail = ConnectorDetailGridControl;
        }

        /// <summary>
        /// Only stores the application context; no captions are changed here.
        /// </summary>
        public void Localize(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// Rebuilds the connector grid from the active design's logic report. It also refreshes the
        /// joint connector list on MFGHelper from the design's current wire and connector reports,
        /// so that helper state stays in step with what the grid shows.
        /// </summary>
        public void SetGridData(IApp app)
        {
            // The BindingList becomes the grid's DataSource. SelectConnectorGrid and the
            // group-count code later cast DataSource back to this type.
            BindingList<ConnectorDataGrid> bindingLst = MFGHelper.LogicReportToConnectorGrid(app.ActiveDesign);
            this.ConnGridControl.DataSource = bindingLst;
            this.ConnGridView.BestFitColumns();
            // Id and PartName stay bound but hidden; PartName is shown in textEdit_mat when a
            // connector row gets focus.
            this.ConnGridView.Columns["Id"].Visible = false;
            this.ConnGridView.Columns["PartName"].Visible = false;

            this.ConnGridView.Columns["Used"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ConnGridView.Columns["Used"].AppearanceCell.ForeColor = Color.Green;

            // Every listed column is made non-editable, so the grid acts as a selector rather than
            // an editor.
            ConnGridView.Columns["LocationName"].OptionsColumn.AllowEdit = false;
            ConnGridView.Columns["PartName"].OptionsColumn.AllowEdit = false;
            ConnGridView.Columns["Used"].OptionsColumn.AllowEdit = false;
            ConnGridView.Columns["Item"].OptionsColumn.AllowEdit = false;
            ConnGridView.Columns["Id"].OptionsColumn.AllowEdit = false;

            // Column widths are fitted again after the hidden columns and appearance changes, so
            // the visible columns get the space.
            this.ConnGridView.BestFitColumns();

            // BeginSort/EndSort batch the grouping change into one re-sort. The finally block
            // makes sure EndSort runs even if a column lookup throws, so the view is not left
            // suspended.
            ConnGridView.BeginSort();
            try
            {
                ConnGridView.ClearGrouping();
                ConnGridView.Columns["Item"].GroupIndex = 0; // group by column 1
                ConnGridView.Columns["Item"].GroupIndex = 1;
            }
            finally
            {
                ConnGridView.EndSort();
            }

            MFGGuiHelper.Tree_GC_Conn = this.ConnGridControl;
            // Passes the current wire and connector lists of the design into MFGHelper's joint
            // connector list; this call is repeated on every refresh.
            MFGHelper.SetJointConnectorList(CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(app.ActiveDesign).ToList(),
                CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(app.ActiveDesign).ToList());
            // When the design has no connectors, the detail grid is bound to an empty list so it
            // does not keep showing pins of a previously focused connector.
            if (bindingLst.Count == 0)
            {
                ConnectorDetailGridControl.DataSource = new BindingList<ConnectorDetailGrid>();
            }
            ConnGridView.RefreshData();
        }

        /// <summary>
        /// Attached to the detail grid view's ShowingEditor in ConnGridView_FocusedRowChanged.
        /// Cancelling every edit keeps the detail cells read-only.
        /// </summary>
        private void ConnGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Right-click opens one of two context menus. Both need exactly one selected row. A
        /// negative handle means an Item group row in DevExpress grids, so it gets a menu with only
        /// the item-path entry; a data row gets the full menu from CreateCxtMenu.
        /// </summary>
        private void ConnGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (_app == null || _app.ActiveDesign == null || _app.ActiveDesign.Presentor == null)
                {
                    return;
                }
                var si = ConnGridView.GetSelectedRows();
                if (si.Length != 1)
                {
                    return;
                }
                if (si[0] < 0)
                {
                    DXPopupMenu menu = new DXPopupMenu();
                    MenuLocalizer localizer = _app.Localizer;
                    LocMenu menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_라인경로_0);
                    menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_ItemPath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
                    MenuManagerHelper.ShowMenu(menu, null, null, ConnGridControl, e.Location);
                    return;
                }

                MenuManagerHelper.ShowMenu(CreateCxtMenu(), null, null, ConnGridControl, e.Location);
                return;
            }
        }

        /// <summary>
        /// Starts creation of a drawing object for a connector. type is "Text", "Symbol" or
        /// "Table"; tableColumnCnt sets the table column count (1 to 4 from the menus); sideConnF
        /// carries side-symbol figures. Nothing is created when cdg has no LocationName, when the
        /// focused row is not a connector row, or when the focused row's Used is exactly "O". Note
        /// the context menu disables creation for any non-empty Used, but double-click relies on
        /// this check alone.
        /// </summary>
        private void CreateConnector(ConnectorDataGrid cdg, string type, int tableColumnCnt = 1, List<IFigure> sideConnF = null)
        {
            if (string.IsNullOrEmpty(cdg.LocationName))
            {
                return;
            }
            ColumnView columnView = (ColumnView)ConnGridControl.FocusedView;
            ConnectorDataGrid connData = columnView.GetFocusedRow() as ConnectorDataGrid;
            if (connData == null)
            {
                return;
            }
            if (connData.Used == "O")
            {
                return;
            }
            // All choices are bundled into a CreateConnectorInfo, which is the only input
            // CreateObjectCommand receives besides the app and design.
            CreateConnectorInfo ci = new CreateConnectorInfo();
            ci.connData = cdg;
            ci.CreateConnType = type;
            ci.EntityType = EntityType.Mfg_Connector;
            ci.TableColumnCnt = tableColumnCnt;
            ci.SideFigure = sideConnF;
            // Create 명령 도중에 선택 과정이 있기 때문에 선택항목을 미리 찾아두고 ci 에 저장해둔다. 
            IEnumerable<MFGWireData> wList = ReportQueries.FindWireList<MFGWireData>(_app.ActiveDesign);
            // ci.WireDatas is set only when the design has wires. With no wires it is left at
            // whatever CreateConnectorInfo defaults to.
            if (wList != null && wList.Count() > 0)
            {
                List<MFGWireData> seleectedWirelist = new List<MFGWireData>();
                // Wires are taken from the detail grid's current rows, so the result depends on
                // which connector row last filled that grid through
                // ConnGridView_FocusedRowChanged.
                IList<ConnectorDetailGrid> connDetail = ConnectorDetailGridControl.DataSource as IList<ConnectorDetailGrid>;
                if (connDetail.Count > 0)
                {
                    foreach (ConnectorDetailGrid one1 in connDetail)
                    {
                        // Detail rows with an empty Len are skipped. Only pins whose wire has a
                        // length contribute wire data.
                        if (string.IsNullOrEmpty(one1.Len))
                        {
                            continue;
                        }
                        // Every wire whose WIRE equals the pin's wire name is added. Two pins on
                        // the same wire therefore add that wire twice.
                        foreach (MFGWireData one2 in wList)
                        {
                            if (one2.WIRE.Equals(one1.Wire))
                                seleectedWirelist.Add(one2);
                        }
                    }
                }
                ci.WireDatas = seleectedWirelist;
            }

            CreateObjectCommand cmd = new CreateObjectCommand(_app, _app.ActiveDesign, ci);
            var result = cmd.Run();
            // A successful run sets the repeat type to ConnectorDetail; a failed or cancelled run
            // leaves it unchanged.
            if (result) _app.RepeatFactory.repeatType = RepeatType.ConnectorDetail;
        }

        /// <summary>
        /// Loads the project record for _projectId from the Projects table of the active access
        /// module into _project. _projectId must be set before calling.
        /// </summary>
        public void Set()
        {
            _project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Projects, _projectId, AccessConfigService.AccessConfiguration.ActiveModule);
        }

        /// <summary>
        /// Switches the lower tabs to match the focused row. connData falls back to the first data
        /// row of a focused group row. Both pages are disabled first, and only the page that fits
        /// the selection is enabled again, so with zero or several selected rows both stay
        /// disabled.
        /// </summary>
        private void ConnGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ColumnView columnView = (ColumnView)ConnGridControl.FocusedView;
            ConnectorDataGrid connData = columnView.GetFocusedRow() as ConnectorDataGrid ?? GetGroupFirstRowData();
            if (connData == null) return;
            xtraTabControl1.TabPages[0].PageEnabled = false;
            xtraTabControl1.TabPages[1].PageEnabled = false;
            var si = ConnGridView.GetSelectedRows();
            if (si.Length != 1)
            {
                return;
            }
            // Group row branch: fills the second page with counts for the group's Item.
            if (si[0] < 0)
            {
                xtraTabControl1.TabPages[1].PageEnabled = true;

                // Counts over the grid list every connector whose Item matches, and those with a
                // non-empty Used. For example, an Item with 5 connectors of which 3 have Used set
                // shows "3 / 5".
                int MfgCntrCnt = 0;
                BindingList<ConnectorDataGrid> gridName = this.ConnGridControl.DataSource as BindingList<ConnectorDataGrid>;
                int wireCnt = 0;
                foreach (ConnectorDataGrid one in gridName)
                {
                    if (one.Item == connData.Item)
                    {
                        MfgCntrCnt++;
                        if (!string.IsNullOrEmpty(one.Used)) wireCnt++;
                    }
                }
                int WirelstCCnt = 0;
                // Same pattern over the design's wire report: wires of this Item, and those with a
                // non-empty Len, shown as "with length / total".
                List<MFGWireData> mfgWirelst = ReportQueries.FindWireList<MFGWireData>(_app.ActiveDesign).ToList();
                int allwireCnt = 0;
                foreach (MFGWireData one in mfgWirelst)
                {
                    if (one.Item == connData.Item)
                    {
                        WirelstCCnt++;
                        if (!string.IsNullOrEmpty(one.Len)) allwireCnt++;
                    }
                }
                labelControl_itemName.Text = connData.Item;
                textEdit_connCnt.Text = wireCnt.ToString() + " / " + MfgCntrCnt.ToString();
                textEdit_wireCnt.Text = allwireCnt.ToString() + " / " + WirelstCCnt.ToString();
                return;
            }

            // Data row branch: shows the connector's part name and fills the detail grid with that
            // connector's pins.
            xtraTabControl1.TabPages[0].PageEnabled = true;
            var ldata = connData as ConnectorDataGrid;
            textEdit_mat.Text = ldata.PartName;
            BindingList<ConnectorDetailGrid> ls = new BindingList<ConnectorDetailGrid>();
            List<ConnectorDetailGrid> mfgConnlst = MFGHelper.LogicReportToConnectorDetailGrid(_app.ActiveDesign, ldata.LocationName);
            foreach (ConnectorDetailGrid one in mfgConnlst)
            {
                // Each detail row is copied into a new ConnectorDetailGrid, so the grid binds to
                // its own list rather than to the helper's returned objects.
                ConnectorDetailGrid newcdg = new ConnectorDetailGrid(one.Pin, one.Wire, one.Sq, one.Plt, one.Col, one.Len,one.Opt);//옵션 추가
                ls.Add(newcdg);
            }
            this.ConnectorDetailGridControl.DataSource = ls;
            this.ConnectorDetailGridView.BestFitColumns();

            // This handler is attached again on each data-row focus change.
            this.ConnectorDetailGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(ConnGridView_ShowingEditor);

            // Only the Pin column may merge cells. Rows of the same pin then show the pin once
            // while wire columns stay per row; AllowCellMerge is enabled on this view in the
            // designer.
            for (int i = 0; i < this.ConnectorDetailGridView.Columns.Count; i++)
            {
                if (this.ConnectorDetailGridView.Columns[i].FieldName == "Pin")
                    this.ConnectorDetailGridView.Columns[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                else
                    this.ConnectorDetailGridView.Columns[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            }


            // The static reference is reassigned to the same detail grid after its data source
            // changes.
            MFGGuiHelper.Tree_GC_ConnDetail = this.ConnectorDetailGridControl;
            ConnectorDetailGridView.RefreshData();
            this.Refresh();
        }

        private void InitEvent()
        {
            TabControl.CustomHeaderButtonClick += TabControl_CustomHeaderButtonClick;
        }

        /// <summary>
        /// Each click moves the button to the next form in the cycle Text → Symbol → Table → Text.
        /// It stores the new form in _buttonType and in the button's Tag, and swaps the image to
        /// index 1, 2 or 0, whose keys are Symbol.png, Table.png and Text.png. A Tag outside these
        /// three values leaves everything unchanged.
        /// </summary>
        void TabControl_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            if (e.Button.Tag == null) return;
            string tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag)) return;
            switch (tag)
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

        #region Context Menu
        /// <summary>
        /// Returns the focused connector row, or null when there is no app or design or the focus
        /// is on a group row.
        /// </summary>
        private ConnectorDataGrid GetConnRowData()
        {
            if (_app == null || _app.ActiveDesign == null)
            {
                return null;
            }
            ColumnView columnView = (ColumnView)ConnGridControl.FocusedView;
            ConnectorDataGrid connData = columnView.GetFocusedRow() as ConnectorDataGrid;
            if (connData == null)
            {
                return null;
            }
            return connData;
        }
        /// <summary>
        /// For a focused group row, returns the first data row of that group via
        /// GetDataRowHandleByGroupRowHandle. Callers use its Item as the group's Item. Returns null
        /// when the focus is on a data row.
        /// </summary>
        private ConnectorDataGrid GetGroupFirstRowData()
        {
            if (_app == null || _app.ActiveDesign == null) return null;
            int handle = ConnGridView.FocusedRowHandle;
            if (!ConnGridView.IsGroupRow(handle)) return null;
            return ConnGridView.GetRow(ConnGridView.GetDataRowHandleByGroupRowHandle(handle)) as ConnectorDataGrid;
        }
        /// <summary>
        /// Detail-grid counterpart of GetConnRowData; returns null when the focused detail row is
        /// not a ConnectorDetailGrid.
        /// </summary>
        private ConnectorDetailGrid GetConnDetailRowData()
        {
            if (_app == null || _app.ActiveDesign == null)
            {
                return null;
            }
            ColumnView columnView = (ColumnView)ConnectorDetailGridControl.FocusedView;
            ConnectorDetailGrid connData = columnView.GetFocusedRow() as ConnectorDetailGrid;
            if (connData == null)
            {
                return null;
            }
            return connData;
        }
        /// <summary>
        /// Builds the connector row menu. used is true when the row's Used is non-empty. Creation
        /// items (text, symbol submenu, table submenu) are enabled only when not used;
        /// show-connector and both path items are enabled only when used; the wire list and item
        /// path items are always enabled.
        /// </summary>
        private DXPopupMenu CreateCxtMenu()
        {
            MenuLocalizer localizer = _app.Localizer;
            LocMenu menu_item_barItem = null;
            bool used = false;
            ConnectorDataGrid nwd = GetConnRowData();
            if (nwd != null && !string.IsNullOrEmpty(nwd.Used)) used = true;

            DXPopupMenu menu = new DXPopupMenu();

            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_텍스트로_생성_34);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_Text, ImageCollection_button.Images[0]) { Enabled = !used, BeginGroup = false });

            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_심볼로_생성_63);
            // The symbol submenu holds a single entry, wired to MenuClick_Symbol_Column1.
            DXSubMenuItem submenu3Item = new DXSubMenuItem(menu_item_barItem.Caption) { Image = ImageCollection_button.Images[2], Enabled = !used, BeginGroup = false };
            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_징크단자정면테이블1열_68);
            DXMenuItem menu_symbol_column1_One = new DXMenuItem(menu_item_barItem.Caption, MenuClick_Symbol_Column1, ImageCollection_button.Images[3]) { Enabled = true, BeginGroup = false };
            submenu3Item.Items.Add(menu_symbol_column1_One);
            menu.Items.Add(submenu3Item);

            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_테이블로_생성_64);
            // Table submenu entries map to column counts 1 to 4 and use images 3 to 6 (table1.png
            // to table4.png).
            DXSubMenuItem submenu2Item = new DXSubMenuItem(menu_item_barItem.Caption) { Image = ImageCollection_button.Images[2], Enabled = !used, BeginGroup = false };
            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_징크단자테이블1열_69);
            DXMenuItem menu_column1 = new DXMenuItem(menu_item_barItem.Caption, MenuClick_Table_Column1, ImageCollection_button.Images[3]) { Enabled = true, BeginGroup = false };
            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_징크단자테이블2열_70);
            DXMenuItem menu_column2 = new DXMenuItem(menu_item_barItem.Caption, MenuClick_Table_Column2, ImageCollection_button.Images[4]) { Enabled = true, BeginGroup = false };
            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_징크단자테이블3열_71);
            DXMenuItem menu_column3 = new DXMenuItem(menu_item_barItem.Caption, MenuClick_Table_Column3, ImageCollection_button.Images[5]) { Enabled = true, BeginGroup = false };
            menu_item_barItem = localizer.GetMenu(MenuStrings.CtxtM_징크단자테이블4열_72);
            DXMenuItem menu_column4 = new DXMenuItem(menu_item_barItem.Caption, MenuClick_Table_Column4, ImageCollection_button.Images[6]) { Enabled = true, BeginGroup = false };
            submenu2Item.Items.Add(menu_column1);
            submenu2Item.Items.Add(menu_column2);
            submenu2Item.Items.Add(menu_column3);
            submenu2Item.Items.Add(menu_column4);
            menu.Items.Add(submenu2Item);

            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_커넥터도시_50);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_ConnView, ImageCollection_button.Images[7]) { Enabled = used, BeginGroup = true });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_커넥터배선_59);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_ConnectorWireList, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_커넥터경로_51);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_ConnPath, ImageCollection_button.Images[7]) { Enabled = used });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_네트경로_52);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_AllConnPath, ImageCollection_button.Images[7]) { Enabled = used });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_라인경로_0);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_ItemPath, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            return menu;
        }

        /// <summary>
        /// Builds the detail row menu. used is true when the focused pin's Len is non-empty; only
        /// the wire-path item depends on it.
        /// </summary>
        private DXPopupMenu CreateCxtMenu_ConnDetail()
        {
            MenuLocalizer localizer = _app.Localizer;
            LocMenu menu_item_barItem = null;
            bool used = false;
            ConnectorDetailGrid nwd = GetConnDetailRowData();
            if (nwd != null && !string.IsNullOrEmpty(nwd.Len)) used = true;

            DXPopupMenu menu = new DXPopupMenu();
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_배선_55);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_WireList, ImageCollection_button.Images[7]) { Enabled = true, BeginGroup = true });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_배선도시_0);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_LinkedWireList, ImageCollection_button.Images[7]) { Enabled = true });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_배선경로_45);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_WirePath, ImageCollection_button.Images[7]) { Enabled = used, BeginGroup = true });
            menu_item_barItem = localizer.GetMenu(MenuStrings.Menu_네트경로_46);
            menu.Items.Add(new DXMenuItem(menu_item_barItem.Caption, MenuClick_AllWirePath, ImageCollection_button.Images[7]) { Enabled = true });
            return menu;
        }
        private void MenuClick_Symbol(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Symbol");
        }
        private void MenuClick_Symbol_Column1(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Symbol");
        }
        /// <summary>
        /// Creates a connector from its side-view symbol. The connector's library id is taken from
        /// the first design connector whose Name equals the row's LocationName.
        /// </summary>
        private void MenuClick_Symbol_Column2(object sender, EventArgs e)
        {
            if (_app == null) return;

            ICircuitDesign ckd = _app.ActiveDesign;
            string circuitName = _app.ActiveDesign.Name;

            IEnumerable<MFGConnectorData> mfgConnlst = ReportQueries.FindConnectorList<MFGConnectorData>(ckd);
            string libId = string.Empty;

            ConnectorDataGrid connData = GetConnRowData();
            foreach (MFGConnectorData mcd in mfgConnlst)
            {
                if (mcd.Name.Equals(connData.LocationName))
                {
                    libId = mcd.Libraryid;
                    break;
                }
            }
            // No matching connector, or an empty library id, shows the shared error message and
            // creates nothing.
            if (string.IsNullOrEmpty(libId))
            {
                ErrorMessage();
            }

            else
            {
                BasicFigureContainer symbolContainer = DBCommand.GetMainSymbolFcByLibraryId(libId, SymbolViewType.Side);
                // A side symbol that is missing or has no figures shows a message, puts the view
                // back into selection mode, and stops before any command starts.
                if (symbolContainer == null || symbolContainer.AllFigures.Count() == 0)
                {
                    XtraMessageBox.Show("측면 심볼이 존재 하지 않습니다. \n심볼 등록 후 사용 하십시오.");
                    ckd.Presentor.View.RestoreSelectionMode();
                    return;
                }

                // The side symbol's figures are passed as SideFigure with a column count of 1.
                CreateConnector(connData, "Symbol", 1, symbolContainer.AllFigures.ToList());
            }
        }
        private void MenuClick_Text(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Text");
        }
        private void MenuClick_Table_Column1(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Table", 1);
        }
        private void MenuClick_Table_Column2(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Table", 2);
        }
        private void MenuClick_Table_Column3(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Table", 3);
        }
        private void MenuClick_Table_Column4(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            CreateConnector(connData, "Table", 4);
        }
        /// <summary>
        /// Finds the connector's schematic by LocationName and Opt, then looks up the figure with
        /// the same Id on the ConnectorSymbol layer and zooms the view to it with factor 4. If the
        /// figure is not on that layer, nothing happens.
        /// </summary>
        private void MenuClick_ConnView(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            SchmConn schmConn = CircuitDesignPresentor.Helper.MFG.MFGHelper.GetConnectorSchmByConnectorName(_app.ActiveDesign, connData.LocationName, connData.Opt);
            if (schmConn == null)
            {
                XtraMessageBox.Show("커넥터가 없습니다.");
                return;
            }
            ILayer layer = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.ConnectorSymbol);
            IFigure fig = layer.FindFigure(schmConn.Id);
            if (fig == null) return;
            ZoomToFiguresAction zoomAction = new ZoomToFiguresAction(_app.ActiveDesign.Presentor.View, new List<IFigure>() { fig }, 4d);
            zoomAction.Run();

        }
        private void MenuClick_ConnectorWireList(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            // Collects the names of wires attached to the connector and opens the wire list for
            // them, labelled with the connector name.
            List<String> wirenames = MFGHelper.GetWireNamesByConnName(_app.ActiveDesign, connData.LocationName);
            MFGHelper.ViewWireList(_app.ActiveDesign, wirenames, connData.LocationName);
        }
        private void MenuClick_ConnPath(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            MFGHelper.ViewConnectorPath(_app.ActiveDesign, connData.LocationName, connData.Opt);
        }
        private void MenuClick_AllConnPath(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData();
            MFGHelper.ViewAllConnectorPath(_app.ActiveDesign, connData.LocationName, connData.Opt);
        }

        /// <summary>
        /// Falls back to the group's first row, so the item path can be shown from either a data
        /// row or an Item group row.
        /// </summary>
        private void MenuClick_ItemPath(object sender, EventArgs e)
        {
            ConnectorDataGrid connData = GetConnRowData() ?? GetGroupFirstRowData();
            if (connData == null) return;
            MFGHelper.ViewItemPath(_app.ActiveDesign, connData.Item);
        }

        private void MenuClick_WireList(object sender, EventArgs e)
        {
            ConnectorDetailGrid wData = GetConnDetailRowData();
            MFGHelper.ViewWireList(_app.ActiveDesign, new List<string>() { wData.Wire }, "");
        }
        private void MenuClick_LinkedWireList(object sender, EventArgs e)
        {
            ConnectorDetailGrid wData = GetConnDetailRowData();
            // Uses the keys of the linked-wire topology map as the wire names to list.
            List<string> lws = TopologyHelper.GetLinkedWireNames_Topology(_app.ActiveDesign, wData.Wire, true).Keys.ToList();
            MFGHelper.ViewWireList(_app.ActiveDesign, lws, "");
        }
        private void MenuClick_WirePath(object sender, EventArgs e)
        {
            ConnectorDetailGrid wData = GetConnDetailRowData();
            MFGHelper.ViewWirePath(_app.ActiveDesign, wData.Wire);
        }
        private void MenuClick_AllWirePath(object sender, EventArgs e)
        {
            ConnectorDetailGrid wData = GetConnDetailRowData();
            TopologyHelper.ViewAllWirePath_Topology(_app.ActiveDesign, wData.Wire, true);

        }

        /// <summary>
        /// Focuses and selects the first connector row whose LocationName equals TextName. Returns
        /// early when the grid, its view or a non-empty BindingList data source is missing.
        /// </summary>
        public bool SelectConnectorGrid(string TextName)
        {
            if (this.ConnGridControl == null || this.ConnGridView == null) return false;
            #region 인서트 로우
            int listCount = -1;
            BindingList<ConnectorDataGrid> gridName = this.ConnGridControl.DataSource as BindingList<ConnectorDataGrid>;
            if (gridName == null) return false;

            if (gridName.Count == 0) return false;

            for (int i = 0; i < gridName.Count; i++)
            {
                if (gridName[i].LocationName.Equals(TextName))
                {
                    listCount = i;
                    break;
                }
            }
            // The list index is converted to a row handle because grouping by Item makes the view
            // order differ from the list order. The g > -1 check moves focus only when a valid
            // data row handle came back.
            int g = this.ConnGridView.GetRowHandle(listCount);
            if (g > -1)
            {
                this.ConnGridView.FocusedRowHandle = g;
                this.ConnGridView.SelectRow(g);
            }
            #endregion

            return false;
        }
        #endregion

        /// <summary>
        /// The detail menu opens only on right-click while exactly one connector data row (not a
        /// group row) is selected in the upper grid.
        /// </summary>
        private void ConnectorDetailGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            var si = ConnGridView.GetSelectedRows();
            if (si.Length != 1)
            {
                return;
            }
            if (si[0] < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                MenuManagerHelper.ShowMenu(CreateCxtMenu_ConnDetail(), null, null, ConnectorDetailGridControl, e.Location);
                return;
            }
        }

        /// <summary>
        /// Colours the Len cells of data rows. Display text containing a parenthesis turns red; any
        /// other text turns green. Group and other negative handles are skipped, and styling waits
        /// until the grid control is loaded.
        /// </summary>
        private void ConnectorDetailGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.RowHandle < 0) return;
            if (e.Column.FieldName.Contains("Len") && view.GridControl.IsLoaded)
            {
                string used = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Len"]);
                if (used.Contains("(") || used.Contains(")"))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = Color.Green;
                }
            }
        }
        /// <summary>
        /// Shared message shown when no library symbol can be found for the connector.
        /// </summary>
        private void ErrorMessage()
        {
            string message = "심볼이 없습니다.";

            DevExpress.XtraEditors.XtraMessageBox.Show(message);
        }

        /// <summary>
        /// Double-click on a single connector data row creates it in the form currently chosen by
        /// the header button. It uses the same guards as the right-click handler, and group rows
        /// are ignored.
        /// </summary>
        private void ConnGridControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_app == null || _app.ActiveDesign == null || _app.ActiveDesign.Presentor == null)
            {
                return;
            }
            var si = ConnGridView.GetSelectedRows();
            if (si.Length != 1)
            {
                return;
            }
            if (si[0] < 0)
            {
                return;
            }
            ColumnView columnView = (ColumnView)ConnGridControl.FocusedView;
            ConnectorDataGrid connData = columnView.GetFocusedRow() as ConnectorDataGrid;
            CreateConnector(connData, _buttonType);
            return;
        }
    }
}
