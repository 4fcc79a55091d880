/*
 * Hosts the main editor surface: a DevExpress user control whose constructor runs a fixed list of
 * setup steps behind a splash screen, then stores one command pool per module, keyed by the
 * module's integer value. CustomizeVisibility switches the ribbon pages, the navigation groups and
 * the hosted project tree to a chosen module. ActivateCmdPool points the shared app object's
 * DiagramCommands at that module's pool, which the key handler reads to map key presses to
 * commands. Panels are built once and moved in and out of the project pane on each switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSplashScreen;
using CommPackage;
using CircuitDesignMain;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Network;
using Localization;
using NetDataAccess;
using ProjectSystem;
using ProjectSystem.UI;

namespace Gui.Editor
{
    public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Exposes the backstage view that Init attaches as the ribbon's application button
        /// drop-down.
        /// </summary>
        public BackstageViewControl BackStageCtrl
        {
            get { return backstageViewControl1; }
        }

        /// <summary>
        /// The shared application object; the command pool switch, the key handlers and the
        /// navigation pane update all read or write it.
        /// </summary>
        public AboveApp App
        {
            get { return _app; }
        }

        public AppSettingsService AppSettingSvc
        {
            get { return _appSvc; }
        }

        #region Pools
        /// <summary>
        /// One command pool per module, keyed by the Apps value cast to int; filled once in the
        /// constructor and only read by ActivateCmdPool afterwards.
        /// </summary>
        Dictionary<int, CmdPool> _cmdPools = new Dictionary<int, CmdPool>();
        #endregion

        IContainer components = null;

        public PackageEditor()
        {
            // Both localizers are process-wide settings and are set before the designer code and
            // Init create any grid or tree list.
            DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active = new KoTreeLocalizer();
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new KoGridLocalizer();

            InitializeComponent();
            _guis = new AppGuis();
            // Init runs every setup step, including InitPanel, before any pool is added, so
            // _cmdPools is still empty while those steps run.
            Init();

            // Dictionary.Add throws on a key that is already present; each of the four modules
            // gets its pool exactly once here.
            _cmdPools.Add((int)Apps.Logic, GetLogicCmdPool());
            _cmdPools.Add((int)Apps.Mfg, GetMfgCmdPool());
            _cmdPools.Add((int)Apps.Sub, GetSubCmdPool());
            _cmdPools.Add((int)Apps.Symbol, GetSymbolCmdPool());
        }

        public void ActivateCmdPool(int module)
        {
            // A module with no pool, such as Apps.None, returns here and leaves the previous
            // DiagramCommands in place.
            if (!_cmdPools.ContainsKey(module))
                return;

            var pool = _cmdPools[module];
            // Command events are wired before the pool becomes the app's DiagramCommands, which
            // the key handler then uses for its lookups.
            AddCommandEvents(pool);
            _app.DiagramCommands = pool;
        }

        private void Init_Visible_false()
        {
            // ItemLinks.Remove drops only the links from the MFG edit group; the button items
            // themselves stay in the ribbon's item collection.
            rpg_mfg_edit.ItemLinks.Remove(this.barsub_btn_align);
            rpg_mfg_edit.ItemLinks.Remove(this.bar_btn_back_org_text_pos);
            
        }
        void Init()
        {
            // Each entry pairs a splash caption with its setup step, and list order is run order:
            // InitPanel builds the panels before InitApp and before any service is added.
            _funcs = new List<KeyValuePair<string, Func>>();

            _funcs.Add(new KeyValuePair<string, Func>("Initialize UI.", new Func(InitPanel)));
            _funcs.Add(new KeyValuePair<string, Func>("Initialize Applications.", new Func(InitApp)));
            _funcs.Add(new KeyValuePair<string, Func>("Add snap service.", new Func(AddSnapService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add font file keys.", new Func(AddFontFileNameKeys)));
            _funcs.Add(new KeyValuePair<string, Func>("Add serializers.", new Func(AddSzrs)));
            _funcs.Add(new KeyValuePair<string, Func>("Add setting service.", new Func(AddSettingService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add python script service.", new Func(AddPythonService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add UI service.", new Func(AddUIService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add locale service.", new Func(AddLocaleService)));
            _funcs.Add(new KeyValuePair<string, Func>("Initialize after working.", new Func(AfterInitWorks)));

            var sw = new Stopwatch();
            sw.Start();
            int idx = 0;
            // Dot suffixes of growing width are appended to the caption so it visibly changes from
            // step to step.
            var points = new List<string> { "", ".", "..", "...", "...." };
            foreach (var kv in _funcs)
            {
                // idx resets after 4 so it stays inside points. With ten steps, steps one to five
                // show "" through "...." and step six starts again with no dots.
                if (idx > 4)
                    idx = 0;

                var desc = kv.Key + points[idx];
                var f = kv.Value;
                // 15 ms per step adds about 150 ms over the ten steps, giving the splash a moment
                // to show each caption.
                Thread.Sleep(15);
                // When no splash form is open, the captions are skipped but every step still runs.
                if (SplashScreenManager.Default != null)
                {
                    SplashScreenManager.Default.SendCommand(DemoSplashScreenBase.SplashScreenCommand.Caption, desc);
                }
                f();
                idx++;
            }

            // The splash closes only after the last step returns; if a step throws, the loop ends
            // early and this line is never reached.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            // Handlers attached from here on do not see events raised while the setup steps were
            // running.
            bar_btn_login.ItemClick += bar_btn_login_ItemClick;
            this.Load += CircuitEditorApp_Load;
            ribbon.Merge += ribbon_Merge;
            ribbon.ShowCustomizationMenu += ribbon_ShowCustomizationMenu;
            tab_control_output.CustomHeaderButtonClick += tab_control_output_CustomHeaderButtonClick;

            _cbm = new ClipboardMonitor();
            _cbm.ClipboardChanged += _cbm_ClipboardChanged;

            UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;

            user_status.Caption = AccessConfigService.AccessConfiguration.User;
            bar_btn_update_library.Visibility = BarItemVisibility.Never;

            this.KeyDown += CircuitEditorApp_KeyDown;

            // Watching the quick access toolbar's links lets each newly added button take its
            // enabled state from its ribbon group.
            ribbon.Toolbar.ItemLinks.CollectionChanged += ItemLinks_CollectionChanged;

            #region[backStageView 컨트롤을 Ribbon Control에 연결]
            ribbon.ApplicationButtonDropDownControl = backstageViewControl1;
            #endregion
        }

        void ItemLinks_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Only additions are handled; removals and refreshes are ignored.
            if (e.Action == CollectionChangeAction.Add)
            {
                var bbil = e.Element as BarButtonItemLink;
                if (bbil != null)
                {
                    // Enabled belongs to the item, not the link, so the value set here also
                    // applies to the same item's link inside its ribbon group.
                    bbil.Item.Enabled = ActivateQuickAccessToolbarItem(bbil);
                }
            }
        }

        /// <summary>
        /// Searches the logic home, MFG home, drawing and view pages in that order. At the first
        /// group holding the item, a disabled group gives false and an enabled one gives the item's
        /// current Enabled. An item found in none of these pages keeps its own Enabled; pages such
        /// as analysis or symbol home are never searched.
        /// </summary>
        private bool ActivateQuickAccessToolbarItem(BarButtonItemLink bbil)
        {
            var ribbon_pages = new List<RibbonPage> { rp_logic_home, rp_mfg_home, rp_drawing, rp_view };

            foreach (var page in ribbon_pages)
            {
                foreach (var group in page.Groups)
                {
                    var pg = group as RibbonPageGroup;
                    if (pg == null)
                        continue;

                    foreach (var link in pg.ItemLinks)
                    {
                        var button = link as BarButtonItemLink;
                        if (button == null)
                            continue;

                        else if (button.Item.Equals(bbil.Item))
                        {
                            // The first match decides, so a second link to the same item in a
                            // later group is never looked at.
                            if (pg.Enabled == false) return false;
                            return bbil.Item.Enabled;
                        }
                    }
                }
            }

            return bbil.Item.Enabled;
        }



        #region[KeyDown]
        /// <summary>
        /// The key and its Alt/Ctrl/Shift combination are looked up in the active pool. The command
        /// runs only when the pool marks it as not needing an active diagram and no design is open;
        /// any other named command does nothing here. A key without a command name returns early,
        /// and so does a name with no delegate.
        /// </summary>
        private void CircuitEditorApp_KeyDown(object sender, KeyEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Begin key down...");
            System.Diagnostics.Debug.WriteLine("Alt key:" + e.Alt.ToString());
            System.Diagnostics.Debug.WriteLine("Ctl key:" + e.Control.ToString());
            System.Diagnostics.Debug.WriteLine("Shift key:" + e.Shift.ToString());
            System.Diagnostics.Debug.WriteLine("Key code:" + e.KeyCode);
            System.Diagnostics.Debug.WriteLine("");

            // Precondition: ActivateCmdPool has already set _app.DiagramCommands before keys reach
            // this control.
            int combKey = _app.DiagramCommands.GetCombinationKey(e);
            string cmdName = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, combKey);

            if (string.IsNullOrEmpty(cmdName)) return;

            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(cmdName) && _app.ActiveDesign == null)
            {
                var cmd = _app.DiagramCommands.GetCommand(cmdName);
                if (cmd != null) cmd();
            }
        }

        /// <summary>
        /// Applies the same lookup and the same two conditions as CircuitEditorApp_KeyDown.
        /// </summary>
        private void KeyboardListener_KeyDown(object sender, KeyEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Begin key down hook...");
            System.Diagnostics.Debug.WriteLine("Alt key:" + e.Alt.ToString());
            System.Diagnostics.Debug.WriteLine("Ctl key:" + e.Control.ToString());
            System.Diagnostics.Debug.WriteLine("Shift key:" + e.Shift.ToString());
            System.Diagnostics.Debug.WriteLine("Key code:" + e.KeyCode);
            System.Diagnostics.Debug.WriteLine("");

            int combKey = _app.DiagramCommands.GetCombinationKey(e);
            string cmdName = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, combKey);

            if (string.IsNullOrEmpty(cmdName)) return;

            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(cmdName) && _app.ActiveDesign == null)
            {
                var cmd = _app.DiagramCommands.GetCommand(cmdName);
                if (cmd != null) cmd();
            }
        }

        private void UnsubscribeHook()
        {
        }
        #endregion

        private void bar_btn_login_ItemClick(object sender, ItemClickEventArgs e)
        {
            _app.ReConnectOnMiddleware();
        }

        #region[Pnl Handler] 
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Builds every panel once; later module switches only move these instances in and out of
        /// the project tree container. The opening CustomizeVisibility(Apps.None) touches neither
        /// _app nor Parent, which is why this can run as the first setup step.
        /// </summary>
        void InitPanel()
        {
            CustomizeVisibility(Apps.None);
            _projectPnl = new PnlLogicProjectMain();
            _projectPnl.Dock = DockStyle.Fill;

            _mfgProjectPnl = new PnlMfgProjectMain();
            _mfgProjectPnl.Dock = DockStyle.Fill;

            _subProjectPnl = new PnlSubProjectMain();
            _subProjectPnl.Dock = DockStyle.Fill;
                        
            _projectSymbolPnl = new PnlSymbolProjectMain();
            _projectSymbolPnl.Dock = DockStyle.Fill;

            // The property tab receives its docking panel and is also placed inside it.
            _propertyPnl = new PnlPropertyMainTab(dock_pnl_property);
            _propertyPnl.Dock = DockStyle.Fill;
            dock_pnl_property.Controls.Add(_propertyPnl);

            _connectorDataPnl = new PanelUI.ProjectMgr.PnlConnectorData();
            _connectorDataPnl.Dock = DockStyle.Fill;
            connlist_container.Controls.Add(_connectorDataPnl);

            _wireDataPnl = new PanelUI.ProjectMgr.PnlWireData();
            _wireDataPnl.Dock = DockStyle.Fill;
            wirelist_container.Controls.Add(_wireDataPnl);

            _partNumberDataPnl = new PanelUI.ProjectMgr.PnlPartNumberData();
            _partNumberDataPnl.Dock = DockStyle.Fill;
            partlist_container.Controls.Add(_partNumberDataPnl);

            _itemDataPnl = new PanelUI.ProjectMgr.PnlItemData();
            _itemDataPnl.Dock = DockStyle.Fill;
            item_container.Controls.Add(_itemDataPnl);
            
            _groupDataPnl = new PanelUI.ProjectMgr.PnlGroupData();
            _groupDataPnl.Dock = DockStyle.Fill;
            groupListContainer.Controls.Add(_groupDataPnl);

            _harnessCodePnl = new PanelUI.ProjectMgr.PnlHarnessCode();
            _harnessCodePnl.Dock = DockStyle.Fill;
            harness_code_container.Controls.Add(_harnessCodePnl);

            // for 뜬 Pnl list
            _optionPnl = new PanelUI.ProjectMgr.PnlOption();
            _optionPnl.Dock = DockStyle.Fill;
            option_container.Controls.Add(_optionPnl);

            _requestPnl = new PanelUI.ProjectMgr.PnlRequest();
            _requestPnl.Dock = DockStyle.Fill;
            request_container.Controls.Add(_requestPnl);
            // Hides the first child of the request container, which is the request panel when the
            // container starts out empty.
            request_container.Controls[0].Visible = false;

            _pnlSymbol = new PanelUI.ProjectMgr.PnlSymbol();
            _pnlSymbol.Dock = DockStyle.Fill;
            symbol_tree_container.Controls.Add(_pnlSymbol);

            //debug용 outputt
            _memoEditOutput = new DevExpress.XtraEditors.MemoEdit();
            _memoEditOutput.Dock = DockStyle.Fill;
            _memoEditOutput.Location = new Point(0, 0);
            _memoEditOutput.Name = "_memoEditOutput";
            _memoEditOutput.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            _memoEditOutput.Properties.Appearance.BackColor = SystemColors.ControlText;
            _memoEditOutput.Properties.Appearance.ForeColor = Color.LawnGreen;
            _memoEditOutput.Properties.Appearance.Options.UseBackColor = true;
            _memoEditOutput.Properties.Appearance.Options.UseForeColor = true;
            _memoEditOutput.Properties.ReadOnly = true;
            _memoEditOutput.Properties.ScrollBars = ScrollBars.Both;
            tab_page_output.Controls.Add(_memoEditOutput);

            //debug 전용 output
            _textBoxDbg = new System.Windows.Forms.TextBox();
            _textBoxDbg.BackColor = SystemColors.ControlText;
            _textBoxDbg.Dock = DockStyle.Fill;
            _textBoxDbg.ForeColor = Color.Yellow;
            _textBoxDbg.Location = new Point(0, 0);
            _textBoxDbg.Multiline = true;
            _textBoxDbg.Name = "_texBoxDbg";
            _textBoxDbg.ScrollBars = ScrollBars.Both;
            tab_page_dbg.Controls.Add(_textBoxDbg);

            _textBoxHistory = new System.Windows.Forms.TextBox();
            _textBoxHistory.BackColor = SystemColors.ControlText;
            _textBoxHistory.Dock = DockStyle.Fill;
            _textBoxHistory.ForeColor = Color.Yellow;
            _textBoxHistory.Location = new Point(0, 0);
            _textBoxHistory.Multiline = true;
            _textBoxHistory.Name = "_texBoxDbg";
            _textBoxHistory.ScrollBars = ScrollBars.Both;
            tab_page_history.Controls.Add(_textBoxHistory);

            // Stroke pattern names offered by the repository item, added in this fixed order.
            repository_set_stroke_pattern.Items.Add("SolidLine");
            repository_set_stroke_pattern.Items.Add("DashedLine");
            repository_set_stroke_pattern.Items.Add("DashDottedLine");
            repository_set_stroke_pattern.Items.Add("DashDoubleDottedLine");
            repository_set_stroke_pattern.Items.Add("DottedLine");
        }

        #endregion

        /// <summary>
        /// Switches the whole UI to one module. The ribbon is updated before the navigation pane,
        /// and the output tabs and status bar are shown for every module, None included.
        /// </summary>
        public void CustomizeVisibility(Apps am)
        {
            UpdateRibbonVisibility(am);
            UpdateNavBarVisibility(am);
            tab_control_output.Visible = true;
            ribbonStatusBar.Visible = true;
        }
        void UpdateRibbonVisibility(Apps am)
        {
            // Every call starts from the same baseline: module home pages hidden, drawing, view
            // and MFG bridge shown, toolbar above the ribbon, new and save buttons shown. The
            // branches change only what differs, so buttons hidden for Sub come back when another
            // module is picked.
            rp_logic_home.Visible = false;
            rp_mfg_home.Visible = false;
            rp_mfg_analysis.Visible = false;
            rp_mfg_bridge.Visible = true;
            rp_sub_home.Visible = false;
            rp_symbol_home.Visible = false;
            rp_drawing.Visible = true;
            rp_view.Visible = true;
            rp_analysis.Visible = false;

            ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Above;
            bar_btn_align_horizontal_center.Visibility = BarItemVisibility.Never;
            bar_btn_align_vertical_center.Visibility = BarItemVisibility.Never;
            
            bar_btn_viewSymbol.Visibility = BarItemVisibility.Always;
            bar_btn_connector.Visibility = BarItemVisibility.Always;

            bar_btn_new_project.Visibility = BarItemVisibility.Always;
            bar_btn_save.Visibility = BarItemVisibility.Always;
            bar_btn_save_all.Visibility = BarItemVisibility.Always;
            barsub_save.Visibility = BarItemVisibility.Always;
            barsub_save_all.Visibility = BarItemVisibility.Always;
            // Apps.None also hides drawing, view and the quick access toolbar; InitPanel sets this
            // state before any module is chosen.
            if (am == Apps.None)
            {
                rp_drawing.Visible = false;
                rp_view.Visible = false;
                ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            }
            else if (am == Apps.Logic)
            {
                
                // The module branches write Parent.Text, so the control must already sit inside a
                // parent when a real module is selected.
                this.Parent.Text = "CADvizor Logic";

                // The analysis page appears only when the Analysis license check returns
                // Handshakes.End; any other result leaves it hidden from the baseline.
                if (NetObjUtil.CheckinLicense(AccessConfigService.AccessConfiguration.Domain, Apps.Analysis.ToString(), AccessConfigService.AccessConfiguration.User) == Handshakes.End)
                    rp_analysis.Visible = true;
                rp_logic_home.Visible = true;
                rpg_wire.Visible = true;
                rpg_pin.Visible = true;
                rpg_component.Visible = true;
                rpg_circuitanalysis.Visible = true;
                // The module's part library, which the library selector and the property panel read.
                CircuitDesignPresentor.MemCachedPartLib.LoadLatestsAsModule(am.ToString());

                ribbon.SelectedPage = rp_logic_home;

                AddFontFileNameKeys();
            }
            else if (am == Apps.Mfg)
            {
                this.Parent.Text = "CADvizor MFG";
                rp_mfg_home.Visible = true;
                // The Work license decides both the MFG analysis page and the item list group. The
                // MFG navigation branch never touches nbg_itemList, so the value set here stands
                // after UpdateNavBarVisibility runs.
                if (NetObjUtil.CheckinLicense(AccessConfigService.AccessConfiguration.Domain, Apps.Work.ToString(), AccessConfigService.AccessConfiguration.User) == Handshakes.End)
                {
                    rp_mfg_analysis.Visible = true;
                    nbg_itemList.Visible = true;
                }
                else 
                    nbg_itemList.Visible = false;
                // The MFG library maps (connectors, wires, seals ...) that the MFG tools and forms read.
                CircuitDesignPresentor.MFGMemCachedLib.DBSetting();
                
                ribbon.SelectedPage = rp_mfg_home;

                AddFontFileNameKeys();
            }
            else if (am == Apps.Sub)
            {
                this.Parent.Text = "CADvizor Work";
                rp_sub_home.Visible = true;

                ribbon.SelectedPage = rp_sub_home;

                // Sub hides the new and save buttons; the baseline at the top restores them on the
                // next switch to another module.
                bar_btn_new_project.Visibility = BarItemVisibility.Never;
                bar_btn_save.Visibility = BarItemVisibility.Never;
                bar_btn_save_all.Visibility = BarItemVisibility.Never;
                barsub_save.Visibility = BarItemVisibility.Never;
                barsub_save_all.Visibility = BarItemVisibility.Never;

                // The Sub mini toolbar controls are published through static SubGuiHelper fields
                // so code outside this control can reach them.
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar = this.ribbonMiniToolbar_sub;
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar_GroupChange = this.barButtonItemGroupChange;
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar_Name = this.barStaticItemName;
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar_GpNo = this.barStaticItemGpNo;
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar_Info = this.barStaticItemInfo;

                // Removing before adding leaves exactly one subscription of this handler, however
                // many times Sub is selected.
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar_GroupChange.ItemClick -= barButtonItemGroupChange_ItemClick;
                CircuitDesignPresentor.Sub.SubGuiHelper.Sub_Minitoolbar_GroupChange.ItemClick += barButtonItemGroupChange_ItemClick;

                AddFontFileNameKeys();
            }
            else if (am == Apps.Symbol)
            {
                // Unlike the other three modules, Symbol loads no library and adds no font keys
                // here.
                this.Parent.Text = "CADvizor Symbol";
                rp_symbol_home.Visible = true;
                ribbon.SelectedPage = rp_symbol_home;
            }
        }

        void barButtonItemGroupChange_ItemClick(object sender, ItemClickEventArgs e)
        {
            CircuitDesignPresentor.Sub.SubHelper.Groupping(_app); // the Sub mini toolbar's group change: hides the toolbar and regroups the selection
        }

        void UpdateNavBarVisibility(Apps am)
        {
            // Apps.None hides the navigation pane and returns, leaving the group visibilities as
            // they were.
            if (am == Apps.None)
            {
                navbar_project.Visible = false;
                
                return;
            }

            if (am == Apps.Logic)
            {
                navbar_project.Visible = true;
                navbar_project.OptionsNavPane.ShowOverflowButton = false;
                // Clearing before adding keeps a single project panel hosted; Controls.Clear
                // detaches without disposing, so the panels built in InitPanel can be re-added on
                // a later switch.
                project_tree_container.Controls.Clear();

                nbg_objectlist.Visible = true;
                nbg_sharedlist.Visible = true;
                nbg_symbollist.Visible = true;
                nbg_harnesscode.Visible = true;
                nbg_options.Visible = true;

                nbg_request.Visible = false;
                nbg_wirelist.Visible = false;
                nbg_connlist.Visible = false;
                nbg_pnlist.Visible = false;

                // Logic hides the item list group that the MFG ribbon step may have shown earlier.
                nbg_itemList.Visible = false;
                nbg_groupList.Visible = false;
                
                project_tree_container.Controls.Add(_projectPnl);
                // The app's ProjectTree follows the tree of whichever panel is now hosted.
                _app.ProjectTree = _projectPnl.ProjectMainTree;
            }
            else if (am == Apps.Mfg)
            {
                navbar_project.Visible = true;
                navbar_project.OptionsNavPane.ShowOverflowButton = false;
                project_tree_container.Controls.Clear();

                nbg_objectlist.Visible = true;
                nbg_sharedlist.Visible = false;
                nbg_symbollist.Visible = true;
                nbg_harnesscode.Visible = true;
                nbg_options.Visible = false;
                nbg_request.Visible = false;
                nbg_wirelist.Visible = true;
                nbg_connlist.Visible = true;
                nbg_pnlist.Visible = true;
                
                // The item list group is left as the MFG ribbon branch set it from the Work
                // license.
                nbg_groupList.Visible = false;

                project_tree_container.Controls.Add(_mfgProjectPnl);
                _app.ProjectTree = _mfgProjectPnl.MfgProjectMainTree;
                // The connector button is hidden when switching to MFG. The ribbon baseline shows
                // it again for the other modules.
                bar_btn_connector.Visibility = BarItemVisibility.Never;
            }
            else if (am == Apps.Sub)
            {
                navbar_project.Visible = true;
                navbar_project.OptionsNavPane.ShowOverflowButton = false;
                project_tree_container.Controls.Clear();

                nbg_objectlist.Visible = false;
                nbg_sharedlist.Visible = false;
                nbg_symbollist.Visible = false;
                nbg_harnesscode.Visible = false;
                nbg_options.Visible = false;
                nbg_request.Visible = false;
                nbg_wirelist.Visible = false;
                nbg_connlist.Visible = false;
                nbg_pnlist.Visible = false;

                nbg_itemList.Visible = false;

                nbg_groupList.Visible = true;
                project_tree_container.Controls.Add(_subProjectPnl);
                // Sub points ProjectTree at the sub panel's tree, which that panel exposes under
                // the MfgProjectMainTree name.
                _app.ProjectTree = _subProjectPnl.MfgProjectMainTree;
            }
            else if (am == Apps.Symbol)
            {
                // As the 008 twin: every list group hidden, the symbol tree in the project pane.
                navbar_project.Visible = true;
                project_tree_container.Controls.Clear();
                // Chained assignments set every group in each line to false.
                nbg_objectlist.Visible = nbg_sharedlist.Visible = nbg_symbollist.Visible = nbg_harnesscode.Visible = false;
                nbg_options.Visible = nbg_request.Visible = nbg_wirelist.Visible = nbg_connlist.Visible = false;
                nbg_pnlist.Visible = nbg_itemList.Visible = nbg_groupList.Visible = false;
                project_tree_container.Controls.Add(_projectSymbolPnl);
            }
        }
    }
}
