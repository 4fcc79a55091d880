/*
 * Hosts the library's main ribbon window and sends ribbon and quick-access button clicks to a
 * LibraryApp object built around the form's tabbed view, favorite dock panel and favorite grid.
 * The constructor builds that object first. It then binds each button to one of its methods in a
 * map keyed by the button's Name, so every click goes through one shared handler. Double-clicking
 * a favorite row finds the open connector or wire document whose Tag matches the row's category,
 * filters that document's grid to the row's part number and brings it to the front. Closing the
 * form disconnects the persistent network.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Localization;
using CADVizorLibrary.Helper;
using DevExpress.XtraBars;
using CircuitDesignPresentor.Network;
using CADVizorLibrary.Manager;

namespace CADVizorLibrary
{
    public partial class CADVizorLibraryApp : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>Command註冊，Name(Key)，寫法(Value)</summary>
        readonly Dictionary<string, ExcuteCommand> _commandMap = new Dictionary<string, ExcuteCommand>();
        
        /// <summary>
        /// Holds the document and favorite logic; it is created in initBase and must exist before
        /// InitCommands binds its methods.
        /// </summary>
        LibraryApp _libraryApp;
        System.Windows.Forms.Timer _netLiveTimer;

        /// <summary>函式指標使用，可以讓Command 符合各式的命名</summary>
        private delegate void ExcuteCommand();

        /// <summary>
        /// Order matters here. InitializeComponent must run first so the controls handed to
        /// LibraryGuis exist. initBase must run before InitCommands, because building a delegate
        /// from a method of a null _libraryApp throws NullReferenceException.
        /// </summary>
        public CADVizorLibraryApp()
        {
            InitializeComponent();
            initBase();
            InitCommands();
            _netLiveTimer = new Timer();
            // 60000 ms means Tick fires once a minute, on the UI thread, while the form's message
            // loop runs.
            _netLiveTimer.Interval = 60000;
            _netLiveTimer.Tick += new EventHandler(_netLiveTimer_Tick);
            _netLiveTimer.Start();
        }

        private void _netLiveTimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes the designer-created tabbed view, favorite dock panel and favorite grid to
        /// LibraryApp, which then works on those controls directly.
        /// </summary>
        private void initBase()
        {
            LibraryGuis Guis = new LibraryGuis()
            {
                TabbedView = MaintabbedView,
                DockPanel = panel_favorite,
                FavoriteGridControl = FavoriteMainGridControl,
                FavoriteGridView = FavoriteMainGridView
            };

            _libraryApp = new LibraryApp(Guis);
        }

        /// <summary>
        /// Ribbon buttons and their quick-access toolbar twins share commands; for example,
        /// btn_connector and bar_btn_connector both map to ExecuteConnector.
        /// </summary>
        private void InitCommands()
        {
            // Command包含寫法，一次性
            List<DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>> _excuteCommandList = new List<DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>>();
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_new, _libraryApp.ExecuteNew));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_delete, _libraryApp.ExecuteDelete));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_connector, _libraryApp.ExecuteConnector));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_wire, _libraryApp.ExecuteWire));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_codes, _libraryApp.ExecuteCodes));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_windowarrange_vertical, _libraryApp.ExecuteNewHorizontalTabGroup));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_windowarrange_horizontal, _libraryApp.ExecuteNewVerticalTabGroup));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_windowarrange_spreadout, _libraryApp.ExecuteScatterTabGroup));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_xmlUploader, _libraryApp.ExecuteXmlUploader));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_favorite, _libraryApp.ExecuteFavorite));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.btn_Refresh, _libraryApp.ExecuteRefresh));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_save, _libraryApp.ExecuteSave));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_connector, _libraryApp.ExecuteConnector));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_wire, _libraryApp.ExecuteWire));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_codeMgr, _libraryApp.ExecuteCodes));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_xmlUploader, _libraryApp.ExecuteXmlUploader));
            _excuteCommandList.Add(new DevExpress.XtraPrinting.Native.Pair<BarButtonItem, ExcuteCommand>(this.bar_btn_favorite, _libraryApp.ExecuteFavorite));
            int i = _excuteCommandList.Count;
            for (int j = 0; j < i; j++)
            {
                _excuteCommandList[j].First.ItemClick += new ItemClickEventHandler(First_ItemClick);
                // The map is keyed by button Name, so each name can be registered only once.
                // Dictionary.Add throws ArgumentException on a duplicate, so a second call to
                // InitCommands would throw after the ItemClick handlers had already been
                // subscribed twice.
                _commandMap.Add(_excuteCommandList[j].First.Name, _excuteCommandList[j].Second);
            }
        }

        /// <summary>
        /// Shared click handler for every registered button: clicking bar_btn_save looks up
        /// "bar_btn_save" and runs ExecuteSave. Items that are not BarButtonItems, or whose names
        /// are not in the map, do nothing.
        /// </summary>
        private void First_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = e.Item as BarButtonItem;
            if (item != null)
            {
                if (_commandMap.ContainsKey(item.Name))
                {
                    ExcuteCommand command = _commandMap[item.Name];
                    command();
                }
            }
        }

        /// <summary>
        /// Cancelling every editor keeps the favorite rows read-only in place.
        /// </summary>
        private void FavoriteMainGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void FavoriteMainGridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                return;
            LibFavoriteGrid fav = view.GetFocusedRow() as LibFavoriteGrid;
            if (fav == null)
                return;
            // Both docked and floating documents are searched, so a favorite also finds a panel
            // that has been dragged out into its own window.
            List<DevExpress.XtraBars.Docking2010.Views.BaseDocument> docs = new List<DevExpress.XtraBars.Docking2010.Views.BaseDocument>();
            docs.AddRange(MaintabbedView.Documents);
            docs.AddRange(MaintabbedView.FloatDocuments);
            foreach (var item in docs)
            {
                // Only the first document whose Tag text equals the category is used: break stops
                // after it, and a failed control cast returns without checking later documents. A
                // matching category other than Connector or Wire is skipped, and the loop goes on.
                if (item.Tag.ToString().Equals(fav.Catergory))
                {
                    if (fav.Catergory == "Connector")
                    {
                        Gui.Panel.Connector_detail con = item.Control as Gui.Panel.Connector_detail;
                        if (con == null)
                            return;
                        // Setting the find text filters that panel's grid to the favorite's part
                        // number before the panel is activated.
                        con.ConnectorMainGridView.FindFilterText = fav.PartNumber;
                        MaintabbedView.ActivateDocument(con);
                        break;
                    }
                    else if (fav.Catergory == "Wire")
                    {
                        Gui.Panel.Wire_detail wir = item.Control as Gui.Panel.Wire_detail;
                        if (wir == null)
                            return;
                        wir.WireMainGridView.FindFilterText = fav.PartNumber;
                        MaintabbedView.ActivateDocument(wir);
                        break;
                    }
                }
            }
        }

        private void CADVizorLibraryApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on each FormClosing before the close completes; e.Cancel is left unchanged, so
            // this handler never blocks closing.
            CircuitDesignPresentor.Network.PersistentNetwork.Disconnects();
        }
    }
}
