/*
 * Hosts the editor shell that switches the ribbon, navigation bar and project panels between the
 * logic, manufacturing and symbol modules. The constructor sets the grid and tree localizers,
 * builds the designer controls and then runs Init. Init works through an ordered list of startup
 * steps, reports each one on the splash screen, and then subscribes the control's event handlers.
 * Afterwards the constructor registers one command pool per module. CustomizeVisibility and
 * ActivateCmdPool are then called to change mode, and the keyboard handlers resolve shortcuts
 * through whichever pool was last activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab.ViewInfo;

using CircuitDesignPackage.Document;

using PanelUI.ProjectMgr;
using ProjectSystem;
using ProjectSystem.UI;
using CircuitDesignMain;
using CommPackage;


namespace Gui.Editor
{
    public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Command pools keyed by the integer value of the Apps module (LOGIC, MANUFACTURE,
        /// SYMBOL); ActivateCmdPool looks modules up here, so a module missing from the dictionary
        /// cannot be activated.
        /// </summary>
        private Dictionary<int, CmdPool> _cmdPools = new Dictionary<int, CmdPool>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Exposes the backstage view that Init attaches to the ribbon's application button.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.BackstageViewControl BackStageCtrl
        {
            get
            {
                return backstageViewControl1;
            }
        }

        public AboveApp App
        {
            get
            {
                return _app;
            }
        }

        public AppSettingsService AppSettingSvc
        {
            get
            {
                return _appSvc;
            }
        }
        /// <summary>
        /// The constructor order matters: the command pools are registered only after Init has run
        /// every startup step, including the application setup.
        /// </summary>
        public PackageEditor()
        {
            // These static Active properties change the localizer for all DevExpress tree lists
            // and grids in the process, not only the ones in this control, and are set before any
            // control is created here.
            DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active = new Localization.KoTreeLocalizer();
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new Localization.KoGridLocalizer();
            
            InitializeComponent();
			
            _guis = new AppGuis();

            Init();

            // The Apps values are cast to int so they match the int argument taken by
            // ActivateCmdPool.
            _cmdPools.Add((int)Apps.LOGIC, this.GetLogicCmdPool());
            _cmdPools.Add((int)Apps.MANUFACTURE, this.GetMfgCmdPool());
            _cmdPools.Add((int)Apps.SYMBOL, this.GetSymbolCmdPool());
        }

        /// <summary>
        /// App의 각 모듈별로 Command를 달리 동작하게 하기 위해서 Command Pool 제어
        /// </summary>
        /// <param name="module">활성화하려는 Command Pool에 해당하는 모듈</param>
        public void ActivateCmdPool(int module)
        {
            // An unknown module is ignored without error, and the previously active pool stays in
            // place.
            if (_cmdPools.ContainsKey(module))
            {
                var pool = _cmdPools[module];
                // The chosen pool is also stored as _app.DiagramCommands, which both key handlers
                // use to map key presses to command names.
                this.AddCommandEvents(pool);
                _app.DiagramCommands = pool;
            }
        }
        /// <summary>
        /// 일부 UI는 Compose로 하지 못하고 별도의 수작업 도움이 필요합니다.
        /// </summary>
        private void Init()
        {
            // Each step is a label paired with a Func delegate, and the steps run in list order.
            // InitPanel comes first and calls CustomizeVisibility(Apps.NONE); the NONE branches
            // below do not touch _app, so this call works even before the application step has
            // run.
            _funcs = new List<KeyValuePair<string, Func>>();
            //중요)!!!
            //UI를 초기화해줍니다. GUI의 Glyph에 관련된 수정은 이영역에서 하세요.
            _funcs.Add(new KeyValuePair<string, Func>("Initialize UI.", new Func(InitPanel)));
            //App Instance를 초기화합니다.
            _funcs.Add(new KeyValuePair<string, Func>("Initialize Applications.", new Func(InitApp)));
            //필요한 Service들을 초기화
            _funcs.Add(new KeyValuePair<string, Func>("Add snap service.", new Func(AddSnapService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add font file keys.", new Func(AddFontFileNameKeys)));
            _funcs.Add(new KeyValuePair<string, Func>("Add serializers.", new Func(AddSzrs)));
            _funcs.Add(new KeyValuePair<string, Func>("Add setting service.", new Func(AddSettingService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add python script service.", new Func(AddPythonService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add UI service.", new Func(AddUIService)));
            _funcs.Add(new KeyValuePair<string, Func>("Add locale service.", new Func(AddLocaleService)));            
            _funcs.Add(new KeyValuePair<string, Func>("Initialize after working.", new Func(AfterInitWorks)));
            
            int i = 0;
            // Cycles a suffix of zero to four dots onto successive splash messages, so the text
            // visibly changes even when labels repeat.
            List<string> suffixEllipNames = new List<string>() { "", ".", "..", "...", "...." };
            foreach (var pair in _funcs)
            {
                // The index wraps after the fifth entry. With the ten steps above, "Initialize
                // UI." gets "", "Add serializers." (fifth step) gets "....", and the sixth step,
                // "Add setting service.", wraps back to "".
                if (i > (suffixEllipNames.Count - 1))
                    i = 0;
                string msg = pair.Key + suffixEllipNames[i];
                Func f = pair.Value;
                // A 15 ms pause per step adds about 150 ms in total for the ten steps.
                Thread.Sleep(15);
                // Messages are sent only when a splash form is currently shown through the default
                // manager, so Init also works when no splash screen was opened.
                if (SplashScreenManager.Default != null)
                {
                    SplashScreenManager.Default.SendCommand(DemoSplashScreenBase.SplashScreenCommand.ShowSplashMessage, msg);
                }
                // The step runs after its message is posted, so the splash screen shows what is in
                // progress rather than what has finished.
                f();
                i++;
            }
            // The splash form is closed only once every step has returned. If a step throws an
            // exception, this line is never reached.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

            // Event handlers are attached only after all steps have run, so none of them fire
            // while panels and services are still being set up.
            bar_btn_login.ItemClick += new ItemClickEventHandler(bar_btn_login_ItemClick);            

            this.Load +=new EventHandler(CircuitEditorApp_Load);
            this.ribbon.Merge += new RibbonMergeEventHandler(ribbon_Merge);
            this.ribbon.ShowCustomizationMenu += new RibbonCustomizationMenuEventHandler(ribbon_ShowCustomizationMenu);
            this.tab_control_output.CustomHeaderButtonClick += new CustomHeaderButtonEventHandler(tab_control_output_CustomHeaderButtonClick);

            _cbm = new ClipboardMonitor();
            _cbm.ClipboardChanged += new EventHandler<ClipboardChangedEventArgs>(_cbm_ClipboardChanged);

            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += new EventHandler(Default_StyleChanged);

            this.user_status.Caption = AccessConfigService.AccessConfiguration.User;

            bar_sub_script.Visibility = BarItemVisibility.Always;
            bar_btn_update_library.Visibility = BarItemVisibility.Never;

            this.KeyDown += CircuitEditorApp_KeyDown;

            this.Text = "CADvizor Logic";

            // Watches the quick access toolbar so that buttons the user adds there take on the
            // enabled state of their ribbon group.
            ribbon.Toolbar.ItemLinks.CollectionChanged += ItemLinks_CollectionChanged;            

            // The ribbon's application button opens the backstage view that BackStageCtrl exposes.
            ribbon.ApplicationButtonDropDownControl = backstageViewControl1;
        }

        /// <summary>
        /// Only Add actions are handled, and only for button links. Other link types and removals
        /// leave enabled states unchanged.
        /// </summary>
        void ItemLinks_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if (e.Action == System.ComponentModel.CollectionChangeAction.Add)
            {                
                DevExpress.XtraBars.BarButtonItemLink bar = e.Element as BarButtonItemLink;
                if (bar != null)
                {
                    // Enabled is set on the shared BarItem, not on the link, so the new state
                    // applies to every link of that item, including the one in the ribbon.
                    bar.Item.Enabled = ActivateQuickAccessToolbarItem(bar);                    
                }
            }
        }

        /// <summary>
        /// Searches the logic home, manufacturing home, drawing and view pages for a group that
        /// contains the same item. For example, if the button sits in a disabled group on the
        /// drawing page, the result is false even though the item itself is enabled.
        /// </summary>
        private bool ActivateQuickAccessToolbarItem(BarButtonItemLink bbil)
        {
            List<RibbonPage> pages = new List<RibbonPage>()
            {
               rp_logic_home, rp_mfg_home, rp_drawing, rp_view  
            };

            foreach(RibbonPage page in pages)
            {
                foreach (var ele in page.Groups)
                {
                    RibbonPageGroup group = ele as RibbonPageGroup;
                    if (group == null) continue;

                    foreach (var elelink in group.ItemLinks)
                    {
                        BarButtonItemLink link = elelink as BarButtonItemLink;
                        if (link == null) continue;

                        if (link.Item.Equals(bbil.Item))
                        {
                            // The first matching group decides the result. A disabled group forces
                            // false; otherwise the item keeps its current state.
                            return group.Enabled ? bbil.Item.Enabled : false;
                        }
                    }
                }
            }

            // An item that is not found on these four pages, such as one that exists only on the
            // symbol or analysis pages, keeps its own Enabled value.
            return bbil.Item.Enabled;
        }

        /// <summary>
        /// Handles shortcuts at the control level. A resolved command runs here only if it is
        /// flagged as not needing an active diagram and no design is currently open.
        /// </summary>
        void CircuitEditorApp_KeyDown(object sender, KeyEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Begin key down...");
            System.Diagnostics.Debug.WriteLine("Alt key:" + e.Alt);
            System.Diagnostics.Debug.WriteLine("Ctl key:" + e.Control);
            System.Diagnostics.Debug.WriteLine("Shift key:" + e.Shift);
            System.Diagnostics.Debug.WriteLine("Key code:" + e.KeyCode);
            System.Diagnostics.Debug.WriteLine("");

            // The modifier state (Alt, Control, Shift) is folded into one integer, and that
            // integer together with the key code identifies the command name in the active pool.
            int key = _app.DiagramCommands.GetCombinationKey(e);
            string cmdName = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, key);
            // Keys that have no command bound in the active pool end here without any effect.
            if (string.IsNullOrEmpty(cmdName)) return;
            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(cmdName) && _app.ActiveDesign == null)
            {
                var cmd = _app.DiagramCommands.GetCommand(cmdName);
                if (cmd != null)
                    cmd();
            }
        }

        /// <summary>
        /// Applies the same lookup and the same active-design condition as
        /// CircuitEditorApp_KeyDown, writing a different debug label.
        /// </summary>
        void KeyboardListener_KeyDown(object sender, KeyEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Begin key down hook...");
            System.Diagnostics.Debug.WriteLine("Alt key:" + e.Alt);
            System.Diagnostics.Debug.WriteLine("Ctl key:" + e.Control);
            System.Diagnostics.Debug.WriteLine("Shift key:" + e.Shift);
            System.Diagnostics.Debug.WriteLine("Key code:" + e.KeyCode);
            System.Diagnostics.Debug.WriteLine("");

            int key = _app.DiagramCommands.GetCombinationKey(e);
            string cmdName = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, key);
            if (string.IsNullOrEmpty(cmdName)) return;
            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(cmdName) && _app.ActiveDesign == null)
            {
                var cmd = _app.DiagramCommands.GetCommand(cmdName);
                if (cmd != null)
                    cmd();
            }
        }

        private void UnsubscribeHook()
        {
        }

        /// <summary>
        /// The login button asks the application to reconnect to its middleware.
        /// </summary>
        void bar_btn_login_ItemClick(object sender, ItemClickEventArgs e)
        {
            _app.ReConnectOnMiddleware();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Creates the module project panels and the docked panels once. Mode switches later only
        /// re-parent these same instances, so state held in a panel survives a switch between
        /// modules.
        /// </summary>
        private void InitPanel()
        {
            // Starts in the NONE mode, which hides the module pages, the navigation bar, the
            // output tabs and the status bar until a module is chosen.
            CustomizeVisibility(Apps.NONE);           
            
            _projectPnl = new ProjectSystem.PnlLogicProjectMain();
            _projectPnl.Dock = DockStyle.Fill;
            _mfgProjectPnl = new PnlMfgProjectMain();
            _mfgProjectPnl.Dock = DockStyle.Fill;
            _projectSymbolPnl = new PnlSymbolProjectMain();
            _projectSymbolPnl.Dock = DockStyle.Fill;

            //Dock(이동 가능) 패널 등록
            _propertyPnl = new CircuitDesignPresentor.Gui.PropertyM.PnlPropertyMainTab(dock_pnl_property);
            // The property panel is given the dock panel itself at construction and is also added
            // to it as a child.
            _propertyPnl.Dock = DockStyle.Fill;
            dock_pnl_property.Controls.Add(_propertyPnl);
            //Connector List Panel
            _connectorDataPnl = new PnlConnectorData();
            _connectorDataPnl.Dock = DockStyle.Fill;
            connlist_container.Controls.Add(_connectorDataPnl);

            _wireDataPnl = new PnlWireData();
            _wireDataPnl.Dock = DockStyle.Fill;
            wirelist_container.Controls.Add(_wireDataPnl);

            _partNumberDataPnl = new PnlPartNumberData();
            _partNumberDataPnl.Dock = DockStyle.Fill;
            partlist_container.Controls.Add(_partNumberDataPnl);

            _itemDataPnl = new PnlItemData();
            _itemDataPnl.Dock = DockStyle.Fill;
            item_container.Controls.Add(_itemDataPnl);

            _harnessCodePnl = new PnlHarnessCode();
            _harnessCodePnl.Dock = DockStyle.Fill;
            harness_code_container.Controls.Add(_harnessCodePnl);

            _optionPnl = new PnlOption();
            _optionPnl.Dock = DockStyle.Fill;
            option_container.Controls.Add(_optionPnl);

            _requestPnl = new PnlUnitRequest();
            _requestPnl.Dock = DockStyle.Fill;
            request_container.Controls.Add(_requestPnl);
            // Hides the first child of request_container. That child is the request panel only if
            // the container had no children before the Add above.
            request_container.Controls[0].Visible = false;

            _pnlSymbol = new PnlSymbol();
            _pnlSymbol.Dock = DockStyle.Fill;
            symbol_tree_container.Controls.Add(_pnlSymbol);

            // The output tab uses a read-only memo with HTML drawing enabled, so messages written
            // to it can carry formatting tags.
            _memoEditOutput = new MemoEdit();
            _memoEditOutput.Dock = DockStyle.Fill;
            _memoEditOutput.Location = new Point(0, 0);
            _memoEditOutput.Name = "_memoEditOutput";
            _memoEditOutput.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            _memoEditOutput.Properties.Appearance.BackColor = SystemColors.ControlText;
            _memoEditOutput.Properties.Appearance.ForeColor = Color.LawnGreen;
            _memoEditOutput.Properties.Appearance.Options.UseBackColor = true;
            _memoEditOutput.Properties.Appearance.Options.UseForeColor = true;
            _memoEditOutput.Properties.ReadOnly = true;
            _memoEditOutput.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            tab_page_output.Controls.Add(_memoEditOutput);

            _textBoxDbg = new System.Windows.Forms.TextBox();
            _textBoxDbg.BackColor = SystemColors.ControlText;
            _textBoxDbg.Dock = DockStyle.Fill;
            _textBoxDbg.ForeColor = Color.Yellow;
            _textBoxDbg.Location = new System.Drawing.Point(0, 0);
            _textBoxDbg.Multiline = true;
            _textBoxDbg.Name = "_texBoxDbg";
            _textBoxDbg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            tab_page_dbg.Controls.Add(_textBoxDbg);

            _textBoxHistory = new System.Windows.Forms.TextBox();
            _textBoxHistory.BackColor = SystemColors.ControlText;
            _textBoxHistory.Dock = DockStyle.Fill;
            _textBoxHistory.ForeColor = Color.Yellow;
            _textBoxHistory.Location = new System.Drawing.Point(0, 0);
            _textBoxHistory.Multiline = true;
            _textBoxHistory.Name = "_texBoxDbg";
            _textBoxHistory.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            tab_page_history.Controls.Add(_textBoxHistory);

            // These five entries appear in this order in the stroke pattern editor, so any code
            // that uses the selected index depends on this order.
            repository_set_stroke_pattern.Items.Add("SolidLine");
            repository_set_stroke_pattern.Items.Add("DashedLine");
            repository_set_stroke_pattern.Items.Add("DashDottedLine");
            repository_set_stroke_pattern.Items.Add("DashDoubleDottedLine");
            repository_set_stroke_pattern.Items.Add("DottedLine");

        }

        /// <summary>
        /// Applies one module's layout to the ribbon and the navigation bar. Output tabs and the
        /// status bar are shown for every mode except NONE.
        /// </summary>
        public void CustomizeVisibility(Apps am)
        {
            UpdateRibbonVisibility(am);
            UpdateNavBarVisibility(am);
          
            if (am == Apps.NONE)
            {
                tab_control_output.Visible = false;
                ribbonStatusBar.Visible = false;
            }
            else
            {
                tab_control_output.Visible = true;
                ribbonStatusBar.Visible = true;
            }
        }

        /// <summary>
        /// Every call first resets the pages and buttons to a common baseline and then applies the
        /// mode's changes. Because of this, switching modes never leaves pages visible from the
        /// previous module.
        /// </summary>
        private void UpdateRibbonVisibility(Apps am)
        {
            rp_logic_home.Visible = false;
            rp_mfg_home.Visible = false;
            rp_mfg_analysis.Visible = false;
            rp_symbol_home.Visible = false;
            rp_drawing.Visible = true;
            rp_view.Visible = true;
            rp_ayalysis.Visible = false;

            ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Above;
            bar_btn_align_horizontal_center.Visibility = BarItemVisibility.Never;
            bar_btn_align_vertical_center.Visibility = BarItemVisibility.Never;
            bar_btn_viewSymbol.Visibility = BarItemVisibility.Always;

            // In NONE mode even the drawing and view pages are hidden, and the quick access
            // toolbar is hidden too.
            if (am == Apps.NONE)
            {
                rp_drawing.Visible = false;
                rp_view.Visible = false;
                ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;

            }
            else
            {
                if (am == Apps.LOGIC)
                {
                    rp_logic_home.Visible = true;
                    // The analysis page is shown only when the authenticated domain differs from
                    // the one named here. The manufacturing analysis page below follows the same
                    // rule.
                    if (_app.AuthMgr.Domain != "TELTANIA")
                        rp_ayalysis.Visible = true;
                    // 요구사항 #107473에 의해 편집 툴바 그룹 모두가 항상 표시되도록 수정
                    rpg_wire.Visible = true;
                    rpg_pin.Visible = true;
                    rpg_component.Visible = true;                     
                    
                    rpg_circuitanaysis.Visible = true;                    
                    ribbon.SelectedPage = rp_logic_home;                    
                }
                // The three module checks are separate if statements, but at most one of them can
                // match a given value.
                if (am == Apps.MANUFACTURE)
                {
                    rp_mfg_home.Visible = true;
                    if( _app.AuthMgr.Domain != "TELTANIA")
                        rp_mfg_analysis.Visible = true;
                    ribbon.SelectedPage = rp_mfg_home;

                }
                if (am == Apps.SYMBOL)
                {
                    rp_symbol_home.Visible = true;
                    ribbon.SelectedPage = rp_symbol_home;
                }
            }
        }

        /// <summary>
        /// The project tree container is cleared and refilled on each switch. Clearing only
        /// detaches the panels; they are not disposed and are added back on later switches.
        /// </summary>
        private void UpdateNavBarVisibility(Apps am)
        {
            if (am == Apps.NONE)
            {
                navbar_project.Visible = false;
            }
            else
            {
                navbar_project.Visible = true;
                navbar_project.OptionsNavPane.ShowOverflowButton = false;

                project_tree_container.Controls.Clear();
                if (am == Apps.LOGIC)
                {
                    nbg_objectlist.Visible = true;
                    nbg_sharedlist.Visible = true;                    
                    nbg_symbollist.Visible=true;
                    nbg_harnesscode.Visible = true;
                    nbg_options.Visible = true;
                    nbg_request.Visible = true;
                    nbg_wirelist.Visible = false;
                    nbg_connlist.Visible = false;
                    nbg_pnlist.Visible = false;
                    nbg_itemList.Visible = false;

                    project_tree_container.Controls.Add(_projectPnl);
                    // The logic and manufacturing branches point _app.ProjectTree at the tree
                    // inside the panel they attach. The symbol branch does not assign it, so
                    // _app.ProjectTree keeps its earlier value.
                    _app.ProjectTree = (IProjectTree)_projectPnl.ProjectMainTree;
                    bar_btn_connector.Visibility = BarItemVisibility.Always;
                    bar_btn_jig.Visibility = BarItemVisibility.Always;
                }
                if (am == Apps.MANUFACTURE)
                {
                    nbg_objectlist.Visible = true; 
                    nbg_sharedlist.Visible = false;
                    nbg_symbollist.Visible = true;
                    nbg_harnesscode.Visible = false;
                    nbg_options.Visible = false;
                    nbg_request.Visible = false;
                    nbg_wirelist.Visible = true;
                    nbg_connlist.Visible = true;
                    nbg_pnlist.Visible = true;
                    nbg_itemList.Visible = true;

                    project_tree_container.Controls.Add(_mfgProjectPnl);
                    _app.ProjectTree = (IProjectTree)_mfgProjectPnl.MfgProjectMainTree;
                    // These buttons are hidden on switching to manufacturing; the logic branch
                    // shows them again on a later switch.
                    bar_btn_connector.Visibility = BarItemVisibility.Never;
                    bar_btn_jig.Visibility = BarItemVisibility.Never;
                }
                // Symbol mode hides all ten navigation groups and shows only the symbol project
                // panel.
                if (am == Apps.SYMBOL)
                {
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
                    project_tree_container.Controls.Add(_projectSymbolPnl);
                }
            }          
        }
    }
}
