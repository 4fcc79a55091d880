/*
 * Builds the main ribbon window of the circuit editor and starts the application behind it. The
 * constructor runs an ordered list of named startup steps one after another and shows each step's
 * name on the splash screen before running it. It then closes the splash and wires up form,
 * ribbon, clipboard, style and keyboard events. InitUis creates the panels and output boxes, and
 * InitApp hands them in an AppGuis bundle to the AboveApp instance held in _app. Later steps, the
 * login button and the key handlers all work through _app. Keyboard shortcuts are looked up in
 * _app.DiagramCommands and run here only for commands that pass the no-active-diagram check while
 * no design is open.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui.Graphic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ProjectSystem;
using DevExpress.XtraBars.Docking;
using XtraUI.Controls.ColorPickEditPopup;
using CommPackage;
using NetDataPkg;
using AccessConfigService;

namespace CircuitDesignMain
{
    public partial class CircuitEditorApp : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Startup order matters: designer controls first, then the step list, then the event
        /// subscriptions whose handlers read _app.
        /// </summary>
        public CircuitEditorApp()
        {
            // Must come first, because every startup step reads designer-created controls such as
            // containers, repositories and bar items.
            InitializeComponent();
            // Each entry pairs a splash caption with a parameterless step; steps run in insertion
            // order, so a step may depend only on the ones added before it.
            _funcs = new List<KeyValuePair<string, Func>>();
            _funcs.Add(new KeyValuePair<string, Func>("Initialize UI.", InitUis));
            _funcs.Add(new KeyValuePair<string, Func>("Initialize Applications.", InitApp));
            _funcs.Add(new KeyValuePair<string, Func>("Initialize Applications.", InitCommands));
            _funcs.Add(new KeyValuePair<string, Func>("Add snap service.", AddSnapService));

            // Reads _app.FontNameToFileNames, so it has to stay after the InitApp step that
            // creates _app.
            _funcs.Add(new KeyValuePair<string, Func>("Add font file keys.", AddFontFileNameKeys));
            _funcs.Add(new KeyValuePair<string, Func>("Add serializers.", AddSzrs));
            _funcs.Add(new KeyValuePair<string, Func>("Add application activation service.", AddAppActivationService));
            _funcs.Add(new KeyValuePair<string, Func>("Add setting service.", AddSettingService));
            _funcs.Add(new KeyValuePair<string, Func>("Add python script service.", AddPythonService));
            _funcs.Add(new KeyValuePair<string, Func>("Add UI service.", AddUIService));
            _funcs.Add(new KeyValuePair<string, Func>("Add locale service.", AddLocaleService));
            _funcs.Add(new KeyValuePair<string, Func>("Initialize after working.", AfterInitWorks));
            _funcs.Add(new KeyValuePair<string, Func>("Customization visibility.", CustomizeVisibility));

            #region splashs

            // i only picks the trailing dots for the caption, so the caption visibly changes even
            // between similar steps.
            int i = 0;
            List<string> dots = new List<string>() { "", ".", "..", "...", "...." };
            string captionText;
            Func act;
            foreach (KeyValuePair<string, Func> items in _funcs)
            {
                // Keeps i within the five entries of dots. With 13 steps, i goes 0,1,2,3,4, resets
                // to 0 on the sixth step, and so on, so the dot suffix cycles with period five.
                if (i > 4)
                    i = 0;
                captionText = items.Key + dots[i];
                act = items.Value;
                // With 13 steps this adds about 195 ms to startup.
                System.Threading.Thread.Sleep(15); // a short pause so the user can follow the progress.
                // If no splash form is running, only the caption update is skipped and the step
                // still runs.
                if (SplashScreenManager.Default != null)
                {
                    SplashScreenManager.Default.SendCommand(DevExpress.XtraSplashScreen.DemoSplashScreenBase.SplashScreenCommand.SetCaption, captionText);
                }
                // Runs the step synchronously on the UI thread before the next caption is sent.
                act();
                i++;
            }
            // The splash is closed once, after every step has run.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            #endregion
            // These subscriptions come after the steps because the handlers use _app and the
            // controls the steps set up.
            bar_btn_login.ItemClick += new ItemClickEventHandler(bar_btn_login_ItemClick);

            
            this.Load += new EventHandler(CircuitEditorApp_Load);
            this.FormClosing += new FormClosingEventHandler(CircuitEditorApp_FormClosing);

            ribbon.Merge += new RibbonMergeEventHandler(ribbon_Merge);
            ribbon.ShowCustomizationMenu += new RibbonCustomizationMenuEventHandler(ribbon_ShowCustomizationMenu);
            tab_control_output.CustomHeaderButtonClick += new CustomHeaderButtonEventHandler(tab_control_output_CustomHeaderButtonClick);
            // Clipboard change notifications are routed to _cbm_ClipboardChanged for as long as
            // the monitor exists.
            _cbm = new ClipboardMonitor();
            _cbm.ClipboardChanged += new EventHandler<ClipboardChangedEventArgs>(_cbm_ClipboardChanged);


            UserLookAndFeel.Default.StyleChanged += new EventHandler(Default_StyleChanged);
            // Shows the user name from the access configuration in the status bar.
            user_status.Caption = AccessConfigService.AccessConfiguration.User;

            //Bar Script Menus
            bar_sub_script.Visibility = BarItemVisibility.Never;
            

            //Hook user command
            this.KeyDown += new KeyEventHandler(CircuitEditorApp_KeyDown);

            // Set after the startup steps, so this caption replaces any title set by the designer.
            this.Text = "CADvizor Logic";
          
        }
        /// <summary>
        /// Receives keys before child controls because InitUis sets KeyPreview to true.
        /// </summary>
        private void CircuitEditorApp_KeyDown(object sender, KeyEventArgs e)
        {
            Debug.WriteLine("Begin key down...");
            Debug.WriteLine("Alt key:" + e.Alt);
            Debug.WriteLine("Ctl key:" + e.Control);
            Debug.WriteLine("Shift key:" + e.Shift);
            Debug.WriteLine("Key code:" + e.KeyCode);
            Debug.WriteLine("");
          
            // The modifier combination plus the key code together pick the command name, so the
            // same key can map to different commands with Alt, Ctrl or Shift.
            var key = _app.DiagramCommands.GetCombinationKey(e);
             var command = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, key );
             // Keys without a mapped command are ignored.
             if (string.IsNullOrEmpty(command))
                 return;

            // A command runs here only when it passes the no-active-diagram check and no design is
            // active; in every other case this handler does nothing.
            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(command)
                && _app.ActiveDesign == null)
            {

                ProjectSystem.CmdPool.ExcuteCommand cmd = _app.DiagramCommands.GetCommand(command);

                // The command pool may return no delegate for a name, so the call is guarded.
                if (cmd != null)
                    cmd();

            }
        }
        /// <summary>
        /// Uses the same lookup and execution rules as CircuitEditorApp_KeyDown, differing only in
        /// its debug prefix.
        /// </summary>
        private void KeyboardListener_KeyDown(object sender, KeyEventArgs e)
        {
            Debug.WriteLine("Begin key down hook...");
            Debug.WriteLine("Alt key:" + e.Alt);
            Debug.WriteLine("Ctl key:" + e.Control);
            Debug.WriteLine("Shift key:" + e.Shift);
            Debug.WriteLine("Key code:" + e.KeyCode);
            Debug.WriteLine("");

            var key = _app.DiagramCommands.GetCombinationKey(e);
            var command = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, key);
            if (string.IsNullOrEmpty(command))
                return;

            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(command)
                && _app.ActiveDesign == null)
            {

                ProjectSystem.CmdPool.ExcuteCommand cmd = _app.DiagramCommands.GetCommand(command);

                if (cmd != null)
                    cmd();

            }
        }
        private void UnsubscribeHook()
        {

        }
        /// <summary>
        /// The login button does not open a dialog; it asks the application to reconnect to the
        /// middleware.
        /// </summary>
        void bar_btn_login_ItemClick(object sender, ItemClickEventArgs e)
        {
            _app.ReConnectOnMiddleware();
        }
        #region
        /// <summary>
        /// Tells the DevExpress form to show only after initialization finishes, so partly built
        /// panels are not displayed.
        /// </summary>
        protected override DevExpress.XtraEditors.FormShowMode ShowMode
        {
            get
            {
                return DevExpress.XtraEditors.FormShowMode.AfterInitialization;
            }
        }
        /// <summary>
        /// The empty override does not call base.OnPaint, so the form's Paint event is not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Creates the docked panels and output boxes that InitApp later passes to AppGuis, so it
        /// must run before InitApp.
        /// </summary>
        private void InitUis()
        {
            // Lets the form see key presses first, which CircuitEditorApp_KeyDown relies on.
            this.KeyPreview = true;

            _projectPnl = new PnlLogicProjectMain();
            _projectPnl.Dock = DockStyle.Fill;
            _projectPnl.Name = "PropertyPanel";
           
            project_tree_container.Controls.Add(_projectPnl);

            // This panel is not added to a container here; InitApp takes only its SymbolMainTree.
            _projectSymbolPnl = new ProjectSystem.UI.PnlSymbolProjectMain();
            _projectSymbolPnl.Dock = DockStyle.Fill;

            _mfgProjectPnl = new PnlLogicProjectMain();
            _mfgProjectPnl.Dock = DockStyle.Fill;

            _harnessCodePnl = new PanelUI.ProjectMgr.PnlHarnessCode();
            _harnessCodePnl.Dock = DockStyle.Fill;
            harness_code_container.Controls.Add(_harnessCodePnl);

            _optionPnl = new PanelUI.ProjectMgr.PnlOption();
            _optionPnl.Dock = DockStyle.Fill;
            option_container.Controls.Add(_optionPnl);

            _symbolPnl = new PanelUI.ProjectMgr.PnlSymbol( );
            _symbolPnl.Dock = DockStyle.Fill;
            symbol_tree_container.Controls.Add(_symbolPnl);

            // Read-only output pane, green text on the system ControlText background, with HTML
            // drawing off so output text shows literally.
            _memoEditOutput = new MemoEdit();
            _memoEditOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            _memoEditOutput.Location = new System.Drawing.Point(0, 0);
            _memoEditOutput.Name = "_memoEditOutput";
            _memoEditOutput.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            _memoEditOutput.Properties.Appearance.BackColor = System.Drawing.SystemColors.ControlText;
            _memoEditOutput.Properties.Appearance.ForeColor = System.Drawing.Color.LawnGreen;
            _memoEditOutput.Properties.Appearance.Options.UseBackColor = true;
            _memoEditOutput.Properties.Appearance.Options.UseForeColor = true;
            _memoEditOutput.Properties.ReadOnly = true;
            _memoEditOutput.Properties.ScrollBars = ScrollBars.Both;
            
            tab_page_output.Controls.Add(_memoEditOutput);

            // The debug box is multiline and, unlike the output memo, not set read-only.
            _textBoxDbg = new TextBox();
            _textBoxDbg.BackColor = SystemColors.ControlText;
            _textBoxDbg.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxDbg.ForeColor = System.Drawing.Color.Yellow;
            _textBoxDbg.Location = new System.Drawing.Point(0, 0);
            _textBoxDbg.Multiline = true;
            _textBoxDbg.Name = "_texBoxDbg";
            _textBoxDbg.ScrollBars = ScrollBars.Both;
            tab_page_dbg.Controls.Add(_textBoxDbg);

            // Fills the stroke pattern picker with the five line style names it offers.
            repository_set_stroke_pattern.Items.Add("SolidLine");
            repository_set_stroke_pattern.Items.Add("DashedLine");
            repository_set_stroke_pattern.Items.Add("DashDottedLine");
            repository_set_stroke_pattern.Items.Add("DashDoubleDottedLine");
            repository_set_stroke_pattern.Items.Add("DottedLine");
        }
        private void InitApp()
        {
            // These three buttons are the first argument of MenuGuis, ahead of the property
            // assignments.
            List<BarItem> buttons = new List<BarItem>() { bar_btn_panel_project, bar_btn_panel_output, bar_btn_panel_property };
            MenuGuis mainMenus = new MenuGuis(buttons)
            {
                RepositoryFontFamilyEdit = repository_edit_font_name,
                FontFaimilyBarEditItem = bar_edit_font_name,

                RepositoryFontSizeEdit = repository_edit_font_size,
                FontSizeBarEditItem = bar_edit_font_size,
                FontSizeUpItem = bar_btn_font_size_up,
                FontSizeDownItem = bar_btn_font_size_down,

                RepositoryFontColorEdit = repository_edit_font_color,
                FontColorEditItem = bar_edit_font_color,

                LineThicknessDropDownItem = bar_btn_line_thickness,
                ShowLineThicknessImageItem = bar_show_line_thickness_image,

                LinePatternDropDownItem = bar_btn_line_pattern,
                ShowLinePatternImageItem = bar_show_line_pattern_image,

                LineColorEditItem = line_color_pick_edit_control_container,
                LineColorDropDownItem = bar_btn_line_color,
                ShowLineColorImageItem = bar_show_line_color_image,

                BackColorGalleryItem = bar_item_backColor_ribbon_gallery,

                //these four checkbox button have no gallerys.
                ChkBtnBoldItem = bar_btn_font_bold,
                ChkBtnItalicItem = bar_btn_font_italic,
                ChkBtnUnderlineItem = bar_btn_font_underline,
                ChkBtnStrikeoutItem = bar_btn_font_strikeout,
                ChkBtnHoleNumberItem = bar_btn_add_hole_number,
                ChkBtnHoleBoundaryItem = bar_btn_show_or_hide_holeboundary,
                ChkBtnHoleNumberCheckItem = bar_btn_check_hole_number,
                ChkBtnCreateLayoutItem = bar_btn_create_layout,
            };
            // Gathers the designer and InitUis controls into one object so AboveApp reaches the UI
            // through it.
            AppGuis appGuis = new AppGuis()
            {
                TabView = TabView,

                PropertiesDockPanel = dock_pnl_property,
                DrcDockPanel = dock_pnl_drc,
                FindDockPanel = dock_pnl_Find,

                ProjectNavBar = navbar_project,
                OutputTabControl = tab_control_output,

                ProjectTreeNodeImgList = m_treeNodeImgList,

                //tree view node icon
                ProjectNodeImgList = project_image_collection,
                FolderNodeImgList = folder_image_collection,
                DiagramNodeImgList = diagram_image_collection,

                ObjectTreeImgList = general_circuit_image_collection,
                ShareTreeImgList = shared_circuit_image_collection,

                //add images to context menu.
                ContextMenuImgList = context_menu_image_collection,

                OutputTxtBox = _memoEditOutput,
                DbgTxtBox = _textBoxDbg,

                ProjectPanel = _projectPnl,
                HarnessCodePanel = _harnessCodePnl,
                OptionPanel = _optionPnl,
                SymbolPanel=_symbolPnl,


                MainMenus = mainMenus,
                StatusBar = bar_stc_status,
                CoordinateBar = bar_stc_coordinate,
                GridBar = bar_stc_grid,
                ViewGridBar = bar_stc_view_grid,
                LoginButton=bar_btn_login
                
            };

            #region the designed images are added here to the image collection
            // A static assignment, so the image list is shared through ImagePool rather than
            // passed to _app.
            CircuitDesignPresentor.ImagePool.Collection = ImgListApp;
            #endregion

            // From here on _app exists; every later startup step and event handler depends on it.
            _app = new AboveApp(appGuis);



            //Middleware controller.
            SzUserDtl rslt = CircuitDesignPresentor.Network.NetObjGetter.GetSzInfoAsUserAuth<SzUserDtl>(
                Tables.Users, AccessConfigService.AccessConfiguration.User, Apps.CatLogic.ToString());

            // AuthMgr is assigned only when the user details lookup returns a result; otherwise it
            // keeps whatever value AboveApp holds, and InitButtonsEnable receives that.
            if (rslt != null)
                _app.AuthMgr = new AuthManager(AccessConfigService.AccessConfiguration.Domain,
                                                AccessConfigService.AccessConfiguration.User, rslt.ReadOnlyProjects, rslt.ReadWriteProjects, rslt.Permissions);

            _projectPnl.InitButtonsEnable(_app.AuthMgr);

            // The settings service is given both the application and the ribbon.
            _appSvc = new AppSettingsService(_app, ribbon);

            //Project/Symbol presenter
            _app.ProjectTree = _projectPnl.ProjectMainTree;
            _app.SymbolProjectTree = _projectSymbolPnl.SymbolMainTree;
            _app.SymbolTree = _symbolPnl.SymbolMainTree;
            _projectPnl.App = _app;

            _app.Logger = NLog.LogManager.GetLogger("CAT");
            // Runs after the trees, the project panel's App and the logger are assigned on _app.
            _app.InitUiControllers();



            #region init menus>note
            // Registers the designer ribbon groups, quick-access items and panel items under
            // MenuNames keys so menu logic can find them by name.
            MenuGuis mgs = _app.Guis.MainMenus;

            mgs.AddRibbonPageGroup(MenuNames.RibbonWire, rpg_wire);
            mgs.AddRibbonPageGroup(MenuNames.RibbonPin, rpg_pin);
            mgs.AddRibbonPageGroup(MenuNames.RibbonComponent, rpg_component);
            mgs.AddRibbonPageGroup(MenuNames.RibbonAnnotationAdd, rpg_annotation_add);
            mgs.AddRibbonPageGroup(MenuNames.RibbonEdit, rpg_edit);
            mgs.AddRibbonPageGroup(MenuNames.RibbonClipboard, rpg_clipboard);
            mgs.AddRibbonPageGroup(MenuNames.RibbonUtil, rpg_util);
            mgs.AddRibbonPageGroup(MenuNames.RibbonShape, rpg_shape);

            mgs.AddRibbonPageGroup(MenuNames.RibbonStyle, rpg_graphics_style);
            mgs.AddRibbonPageGroup(MenuNames.RibbonAnnotationDetail, rpg_annotation_detail);
            mgs.AddRibbonPageGroup(MenuNames.RibbonTable, rpg_table);

            mgs.AddRibbonPageGroup(MenuNames.RibbonCamera, rpg_camera_controller);
            mgs.AddRibbonPageGroup(MenuNames.RibbonWindow, rpg_window);
            mgs.AddRibbonPageGroup(MenuNames.RibbonPanel, rpg_panel_show_or_hide);

            mgs.AddStaticQuickAccessBarItem(MenuNames.QuickAccessOpenProject, bar_btn_open_project);
            mgs.AddStaticQuickAccessBarItem(MenuNames.QuickAccessNewProject, bar_btn_new_project);
            mgs.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSave, bar_btn_save);
            mgs.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, bar_btn_save_all);
            mgs.AddStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, bar_btn_undo);
            mgs.AddStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, bar_btn_redo);

            // Panel items come from the project panel's own bar, each registered with the flag set
            // to true.
            mgs.AddPanelBarItem(MenuNames.PanelOpenProject, _projectPnl.bar_btn_project_open, true);
            mgs.AddPanelBarItem(MenuNames.PanelNewProject, _projectPnl.bar_btn_project_create, true);
            mgs.AddPanelBarItem(MenuNames.PanelProjectSubMenu, _projectPnl.bar_sub_project, true);
            mgs.AddPanelBarItem(MenuNames.PanelAddFolder, _projectPnl.bar_btn_add_folder, true);
            mgs.AddPanelBarItem(MenuNames.PanelReoderSheetNumbers, _projectPnl.bar_btn_reorder_sheetlist, true);
            mgs.AddPanelBarItem(MenuNames.PanelAddDiagram, _projectPnl.bar_btn_add_diagram, true);
            mgs.AddPanelBarItem(MenuNames.PanelRefreshProject, _projectPnl.bar_btn_project_refresh, true);
            mgs.AddPanelBarItem(MenuNames.PanelPrintSubMenu, _projectPnl.bar_sub_print, true);
            // Called after all panel items are registered, so the controller sees the full set.
            _app.ProjectTreeController.InitPanelMenus();
            #endregion
        }
        /// <summary>
        /// Adds a key for each font name in the font picker; the values start as null because no
        /// file name is known yet.
        /// </summary>
        private void AddFontFileNameKeys()
        {
            string scriptFile;

            //set font file name according font name.
            foreach (var fmlName in repository_edit_font_name.Items)
            {
                scriptFile = fmlName.ToString();
                // The check skips names already present, so a duplicate item such as a second
                // "Arial" adds nothing and does not throw, and an existing file name value is
                // kept.
                if (!_app.FontNameToFileNames.ContainsKey(scriptFile))
                    _app.FontNameToFileNames.Add(scriptFile, null);
            }
        }
        /// <summary>
        /// Delegates serializer registration to MsgPackSzrUtil.RegisterBsonClasses; it has its own
        /// startup step because its place in the order matters.
        /// </summary>
        private void AddSzrs()
        {
            CircuitDesignPresentor.IO.MsgPackSzrUtil.RegisterBsonClasses();
        }
    }
}
