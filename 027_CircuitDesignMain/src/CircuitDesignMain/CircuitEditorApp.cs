/*
 * Builds the main ribbon window of the circuit editor and runs its start-up sequence. The
 * constructor first builds the designer controls. It then runs an ordered list of named start-up
 * steps, sending each step's label to the DevExpress splash screen when one is open, and closes
 * that splash once the list is done. Form, ribbon, output-tab, clipboard, look-and-feel and key
 * events are wired only after every step has returned. Key presses and the login button are routed
 * through the shared _app object, whose DiagramCommands map a key chord to a command name and run
 * commands that need no open diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraTab;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils.Extensions;

// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Security.Vector; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.CircuitOptionSystemInterface; (no file declares this namespace)

using ProjectSystem;

// using static ProjectSystem.IDesignView; (no file declares this type)
// using static ProjectSystem.Tools.CadUtils; (no file declares this type)
// using static ProjectSystem.Tools.DiagramUtils; (no file declares this type)

// using NetData.Grids; (no file declares this namespace)



namespace CircuitDesignMain
{
	public partial class CircuitEditorApp : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		// fields.....
		private AboveApp _app;
		private SnapMenuController _smc;
		private AppActivationController _aac;
		private SettingController _stc;
		LangController _lc;

		PythonScriptSupport.PythonService _python;

		ProjectSystem.PnlLogicProjectMain _projectPnl;
        ProjectSystem.PnlLogicProjectMain _mfgProjectPnl;
        ProjectSystem.UI.PnlSymbolProjectMain _projectSymbolPnl;
		PanelUI.ProjectMgr.PnlSymbol _symbolPnl;
		PanelUI.ProjectMgr.PnlHarnessCode _harnessCodePnl;
		PanelUI.ProjectMgr.PnlOption _optionPnl;
		MemoEdit _memoEditOutput;
		TextBox _textBoxDbg;

		ClipboardMonitor _cbm;
		AppSettingsService _appSvc;

		/// <summary>
		/// Ordered start-up steps, each pairing the text shown on the splash screen with a
		/// parameterless step. The constructor walks the list front to back, so list position is
		/// execution order, and a step may depend on anything an earlier step set up.
		/// </summary>
		private List<KeyValuePair<string, Func>> _funcs;

		public CircuitEditorApp()
		{
			// InitializeComponent runs before anything below touches designer fields such as
			// ribbon, tab_control_output, bar_btn_login, user_status and bar_sub_script.
			InitializeComponent();

			_funcs = new List<KeyValuePair<string, Func>>();
			_funcs.Add(new KeyValuePair<string, Func>("Initialize UI.", InitUis));
			_funcs.Add(new KeyValuePair<string, Func>("Initialize Applications.", InitApp));
			_funcs.Add(new KeyValuePair<string, Func>("Initialize Applications.", InitCommands));
			_funcs.Add(new KeyValuePair<string, Func>("Add snap service.", AddSnapService));
			_funcs.Add(new KeyValuePair<string, Func>("Add font file keys.", AddFontFileNameKeys));
			_funcs.Add(new KeyValuePair<string, Func>("Add serializers.", AddSzrs));
			_funcs.Add(new KeyValuePair<string, Func>("Add application activation service.", AddAppActivationService));
			_funcs.Add(new KeyValuePair<string, Func>("Add setting service.", AddSettingService));
            _funcs.Add(new KeyValuePair<string, Func>("Add python script service.", AddPythonService));
            _funcs.Add(new KeyValuePair<string, Func>("Add UI service.", AddUIService));
			_funcs.Add(new KeyValuePair<string, Func>("Add locale service.", AddLocaleService));
			// AfterInitWorks and CustomizeVisibility sit at the end of the list, so they run only
			// after every service step above has returned.
			_funcs.Add(new KeyValuePair<string, Func>("Initialize after working.", AfterInitWorks));
			_funcs.Add(new KeyValuePair<string, Func>("Customization visibility.", CustomizeVisibility));



			// dot_i selects a suffix from dots and cycles 0,1,2,3,4 before wrapping. With these
			// thirteen steps the suffix indices run 0,1,2,3,4,0,1,2,3,4,0,1,2. So the first step
			// shows "Initialize UI." unchanged, the second shows "Initialize Applications.." and
			// the last shows "Customization visibility...".
			int dot_i = 0;
			List<string> dots = new List<string>() { "", ".", "..", "...", "...." };

			foreach (var item in _funcs)
			{
				// The reset runs before the lookup, so dots[dot_i] never indexes past its fifth
				// entry. Without it, the sixth step would read dots[5] and throw
				// ArgumentOutOfRangeException.
				if (dot_i > 4)
					dot_i = 0;

				string content = item.Key + dots[dot_i];
				Func func = item.Value;

				// Each step first blocks the constructing thread for 15 ms, which adds roughly 195
				// ms over the thirteen steps before the form can appear.
				Thread.Sleep(15);
				// Default is null when no splash screen is showing. In that case the status update
				// is skipped instead of dereferencing null, and start-up proceeds exactly the same
				// way without a splash.
				if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
				{
					// The status is sent before the step runs, so while a slow step executes the
					// splash displays that step's label.
					DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(DevExpress.XtraSplashScreen.DemoSplashScreenBase.SplashScreenCommand.UpdateProcessStatusString, content);
				}

				// Steps run synchronously on the constructor's thread with no exception handling
				// here. A step that throws ends construction, and none of the later steps, the
				// splash close or the event wiring below take place.
				func.Invoke();

				dot_i++;
			}

			// The splash is closed once, after the last step, and again only when one is showing.
			if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
				DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

			// register events...
			bar_btn_login.ItemClick += bar_btn_login_ItemClick;
			// Load fires later, when the form is first shown, so its handler runs with every
			// start-up step already complete.
			Load += CircuitEditorApp_Load;
			FormClosing += CircuitEditorApp_FormClosing;
			ribbon.Merge += ribbon_Merge;
			ribbon.ShowCustomizationMenu += ribbon_ShowCustomizationMenu;
			tab_control_output.CustomHeaderButtonClick += tab_control_output_CustomHeaderButtonClick;

			// _cbm is still null while the start-up steps run. It is created here, and its
			// ClipboardChanged handler is attached straight away.
			_cbm = new ClipboardMonitor();
			_cbm.ClipboardChanged +=_cbm_ClipboardChanged;
			

			// UserLookAndFeel.Default is the application-wide look-and-feel object, so this
			// handler fires for style changes made from anywhere in the process, not just from
			// this form.
			DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;

            // The status bar caption is set from the user name in the access configuration, read
            // once at construction time.
            user_status.Caption = AccessConfigService.AccessConfiguration.User;
            // This assignment runs after InitializeComponent, so the script sub-menu is hidden
            // regardless of how the designer configured it.
            bar_sub_script.Visibility = BarItemVisibility.Never;

            KeyDown += CircuitEditorApp_KeyDown;
            

            // Assigned last, so this title replaces any caption set earlier by InitializeComponent
            // or by a start-up step.
            Text = "CADvizor Logic";
        }

        /// <summary>
        /// Maps a key press on the form to a diagram command name. GetCombinationKey condenses the
        /// modifier state of e into one integer, and GetCommandNameByKey pairs that integer with
        /// KeyCode. A null or empty name means the chord is unbound, and the handler returns.
        /// e.Handled is never set here, so the key event continues to whatever else handles it.
        /// </summary>
        private void CircuitEditorApp_KeyDown(object sender, KeyEventArgs e)
        {
            // Debug.WriteLine calls are compiled only in DEBUG builds, so this trace of modifiers
            // and key code is absent from release builds.
            System.Diagnostics.Debug.WriteLine("Begin key down...");
            System.Diagnostics.Debug.WriteLine("Alt key:" + e.Alt.ToString());
            System.Diagnostics.Debug.WriteLine("Ctl key:" + e.Control.ToString());
            System.Diagnostics.Debug.WriteLine("Shift key:" + e.Shift.ToString());
            System.Diagnostics.Debug.WriteLine("Key code:" + e.KeyCode.ToString());
            System.Diagnostics.Debug.WriteLine("");

            // _app is dereferenced with no null check, so this handler relies on the start-up
            // steps having assigned it before any key arrives.
            int combinationKey = _app.DiagramCommands.GetCombinationKey(e);
            string name = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, combinationKey);

            if (string.IsNullOrEmpty(name))
                return;

            // Both conditions must hold: the command is flagged as not needing an active diagram,
            // and _app.ActiveDesign is null. Commands that need a design, and any command pressed
            // while a design is active, fall through and are not run by this handler.
            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(name) && _app.ActiveDesign == null)
            {
                // A null result from GetCommand is skipped silently rather than invoked.
                var activeCommand = _app.DiagramCommands.GetCommand(name);
                if (activeCommand != null)
                    activeCommand.Invoke();

                return;
            }
        }

        /// <summary>
        /// Uses the same lookup-and-run rules as CircuitEditorApp_KeyDown and differs only in its
        /// "hook" trace prefix. A change to the command rules in one should be mirrored in the
        /// other so both key paths behave alike.
        /// </summary>
        private void KeyboardListener_KeyDown(object sender, KeyEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Begin key down hook...");
            System.Diagnostics.Debug.WriteLine("Alt key:" + e.Alt.ToString());
            System.Diagnostics.Debug.WriteLine("Ctl key:" + e.Control.ToString());
            System.Diagnostics.Debug.WriteLine("Shift key:" + e.Shift.ToString());
            System.Diagnostics.Debug.WriteLine("Key code:" + e.KeyCode.ToString());
            System.Diagnostics.Debug.WriteLine("");

            int combinationKey = _app.DiagramCommands.GetCombinationKey(e);
            string name = _app.DiagramCommands.GetCommandNameByKey(e.KeyCode, combinationKey);

            if (string.IsNullOrEmpty(name))
                return;

            // As in the form handler, a command runs only when it needs no active diagram and no
            // design is open; otherwise nothing happens.
            if (_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(name) && _app.ActiveDesign == null)
            {
                var activeCommand = _app.DiagramCommands.GetCommand(name);
                if (activeCommand != null)
                    activeCommand.Invoke();
                return;
            }

        }

        private void UnsubscribeHook()
        {
            
        }

        /// <summary>
        /// Wired in the constructor. The login button does no work itself and passes straight to
        /// _app.ReConnectOnMiddleware, so anything that call throws surfaces on the UI thread
        /// inside this click.
        /// </summary>
        private void bar_btn_login_ItemClick(object sender, ItemClickEventArgs e)
		{
			
			_app.ReConnectOnMiddleware();
		}

        /// <summary>
        /// Tells the DevExpress ribbon form to be displayed once its initialization has completed,
        /// instead of immediately when shown.
        /// </summary>
        protected override FormShowMode ShowMode => FormShowMode.AfterInitialization;
        /// <summary>
        /// The body is empty and base.OnPaint is never called, so the form's own Paint event is not
        /// raised and the form surface draws nothing here. Child controls still paint themselves
        /// through their own paint messages.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// These are designer control fields. Of them, the constructor itself uses ribbon,
        /// tab_control_output, bar_btn_login, user_status and bar_sub_script.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp_home;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_wire;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu app_menu;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp_drawing;
        private DevExpress.XtraBars.Ribbon.RibbonPage rp_view;
        private DevExpress.XtraNavBar.NavBarControl navbar_project;
        private DevExpress.XtraNavBar.NavBarGroup nbg_project;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        /// <summary>
        /// The constructor subscribes tab_control_output_CustomHeaderButtonClick to this control's
        /// CustomHeaderButtonClick event, so header buttons added in the designer are routed there.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tab_control_output;
        private DevExpress.XtraTab.XtraTabPage tab_page_output;
        private DevExpress.XtraTab.XtraTabPage tab_page_dbg;
        private DevExpress.XtraTab.XtraTabPage tab_page_script;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView TabView;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_wire;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_net;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_centerstrip;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_splice;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_twist;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_shield;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_coax;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_pin;
        private DevExpress.XtraBars.BarButtonItem bar_btn_make_silver_plate;
        private DevExpress.XtraBars.BarButtonItem bar_btn_make_gold_plate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_pin;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_device;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_plug;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_inline;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_component;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_table;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_text;
        private DevExpress.XtraBars.BarEditItem bar_btn_set_stroke_color;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_annotation_add;
        private DevExpress.XtraBars.BarEditItem bar_btn_set_stroke_thickness;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarEditItem bar_btn_set_stroke_pattern;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarSubItem barsub_btn_align;
        private DevExpress.XtraBars.BarButtonItem bar_btn_align_left;
        private DevExpress.XtraBars.BarButtonItem bar_btn_align_vertical_center;
        private DevExpress.XtraBars.BarButtonItem bar_btn_align_right;
        private DevExpress.XtraBars.BarButtonItem bar_btn_align_top;
        private DevExpress.XtraBars.BarButtonItem bar_btn_align_horizontal_center;
        private DevExpress.XtraBars.BarButtonItem bar_btn_align_bottom;
        private DevExpress.XtraBars.BarSubItem barsub_btn_sort;
        private DevExpress.XtraBars.BarButtonItem bar_btn_bring_front;
        private DevExpress.XtraBars.BarButtonItem bar_btn_bring_most_front;
        private DevExpress.XtraBars.BarButtonItem bar_btn_send_to_back;
        private DevExpress.XtraBars.BarButtonItem bar_btn_send_to_most_back;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_edit;
        private DevExpress.XtraBars.BarButtonItem bar_btn_make_mirror;
        private DevExpress.XtraBars.BarButtonItem bar_btn_make_rotation;
        private DevExpress.XtraBars.BarButtonItem bar_btn_make_scale;
        private DevExpress.XtraBars.BarButtonItem bar_btn_convert_shared;
        private DevExpress.XtraBars.BarSubItem barsub_btn_group;
        private DevExpress.XtraBars.BarButtonItem bar_btn_group;
        private DevExpress.XtraBars.BarButtonItem bar_btn_ungroup;
        private DevExpress.XtraBars.BarSubItem bar_btn_grip_point;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_grip_point;
        private DevExpress.XtraBars.BarButtonItem bar_btn_rmv_grip_point;
        private DevExpress.XtraBars.BarButtonItem bar_btn_copy;
        private DevExpress.XtraBars.BarButtonItem bar_btn_paste;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_clipboard;
        private DevExpress.XtraBars.BarButtonItem bar_btn_find;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_util;
        private DevExpress.XtraBars.BarButtonItem bar_btn_new_project;
        private DevExpress.XtraBars.BarButtonItem bar_btn_open_project;
        private DevExpress.XtraBars.BarButtonItem bar_btn_save;
        private DevExpress.XtraBars.BarButtonItem bar_btn_save_all;
        private DevExpress.XtraBars.BarButtonItem bar_btn_undo;
        private DevExpress.XtraBars.BarButtonItem bar_btn_redo;
        private DevExpress.XtraBars.BarButtonItem bar_btn_print;
        /// <summary>
        /// Its caption is filled once in the constructor from
        /// AccessConfigService.AccessConfiguration.User.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem user_status;
        private DevExpress.XtraBars.BarButtonItem bar_btn_info;
        private DevExpress.XtraBars.BarButtonItem bar_btn_question;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_line;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_polyline;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_arc;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_curve;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_rectangle;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_polygon;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_circle;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_ellipse;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repository_set_stroke_color;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repository_set_stroke_thickness;
        /// <summary>
        /// Typed as the LineStyleRepositoryItemComboBox from CircuitDesignPresentor.Gui.Graphic
        /// instead of a stock DevExpress combo box, unlike the neighbouring stroke colour and
        /// thickness editors.
        /// </summary>
        private CircuitDesignPresentor.Gui.Graphic.LineStyleRepositoryItemComboBox repository_set_stroke_pattern;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_graphics_style;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_text_drawing;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_annotation_detail;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem55;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem56;
        private DevExpress.XtraBars.BarButtonItem barButtonItem57;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repository_edit_font_color;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit2;
        private DevExpress.XtraRichEdit.UI.ChangeFontNameItem _changeFontNameItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositorItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem58;
        private DevExpress.XtraBars.BarButtonItem barButtonItem59;
        private DevExpress.XtraBars.BarButtonItem barButtonItem60;
        private DevExpress.XtraBars.BarButtonItem barButtonItem61;
        private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem toggleFontUnderlineItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem toggleFontStrikeoutItem1;
        private DevExpress.XtraRichEdit.UI.ChangeFontColorItem changeFontColorItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_table;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_table_indrawing;
        private DevExpress.XtraBars.BarSubItem barsub_btn_add_cells;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_row_up;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_row_down;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_column_left;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_column_right;
        private DevExpress.XtraBars.BarSubItem barsub_btn_del_cells;
        private DevExpress.XtraBars.BarButtonItem bar_btn_del_row;
        private DevExpress.XtraBars.BarButtonItem bar_btn_del_column;
        private DevExpress.XtraBars.BarSubItem barSubItem8;
        private DevExpress.XtraBars.BarSubItem barSubItem9;
        private DevExpress.XtraBars.BarSubItem barSubItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem70;
        private DevExpress.XtraBars.BarEditItem bar_edit_font_name;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repository_edit_font_name;
        private DevExpress.XtraBars.BarEditItem bar_edit_font_size;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repository_edit_font_size;
        private DevExpress.XtraBars.BarEditItem bar_edit_font_color;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit4;
        private DevExpress.XtraBars.BarButtonItem bar_btn_font_bold;
        private DevExpress.XtraBars.BarButtonItem bar_btn_font_italic;
        private DevExpress.XtraBars.BarButtonItem bar_btn_font_underline;
        private DevExpress.XtraBars.BarButtonItem bar_btn_font_strikeout;
        private DevExpress.XtraBars.BarButtonItem bar_btn_font_size_down;
        private DevExpress.XtraBars.BarButtonItem bar_btn_font_size_up;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_image;
        private DevExpress.XtraBars.BarButtonItem bar_btn_zoom_in;
        private DevExpress.XtraBars.BarButtonItem bar_btn_zoom_out;
        private DevExpress.XtraBars.BarButtonItem bar_btn_zoom_area;
        private DevExpress.XtraBars.BarButtonItem bar_btn_zoom_all;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_camera_controller;
        private DevExpress.XtraBars.BarButtonItem bar_btn_panning;
        private DevExpress.XtraBars.BarButtonItem bar_btn_windowarrange_horizontal;
        private DevExpress.XtraBars.BarButtonItem bar_btn_windowarrange_vertical;
        private DevExpress.XtraBars.BarButtonItem bar_btn_windowarrange_spreadout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_window;
        private DevExpress.XtraBars.BarButtonItem bar_btn_panel_project;
        private DevExpress.XtraBars.BarButtonItem bar_btn_panel_output;
        private DevExpress.XtraBars.BarButtonItem bar_btn_panel_property;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer project_tree_container;
        private DevExpress.XtraNavBar.NavBarGroup nbg_sharedlist;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer shared_object_tree_container;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer harness_code_container;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer option_container;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer object_tree_container;
        private DevExpress.XtraNavBar.NavBarGroup nbg_harnesscode;
        private DevExpress.XtraNavBar.NavBarGroup nbg_options;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarGroup nbg_objectlist;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        /// <summary>
        /// Forced to BarItemVisibility.Never in the constructor, so it stays hidden until some
        /// other code changes its Visibility.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem bar_sub_script;
        private DevExpress.XtraBars.Docking.DockPanel dock_pnl_property;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockPanel dock_pnl_drc;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private DevExpress.XtraBars.BarStaticItem bar_stc_status;
        private DevExpress.XtraBars.BarStaticItem bar_stc_coord;
        private DevExpress.XtraBars.BarStaticItem bar_stc_grid;
        private DevExpress.XtraBars.BarStaticItem bar_stc_view_grid;
        private DevExpress.XtraBars.BarSubItem bar_sub_settings;
        private DevExpress.XtraBars.BarStaticItem bar_stc_coordinate;
        private System.Windows.Forms.ImageList ImgListGeneralObject;
        private System.Windows.Forms.ImageList m_treeNodeImgList;
        private System.Windows.Forms.ImageList ImgListShareObject;
        private DevExpress.Utils.ImageCollection context_menu_image_collection;
        private DevExpress.Utils.ImageCollection ImgListApp;
        private DevExpress.Utils.ImageCollection ImgListProject;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_end;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_middle;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_center;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_quad;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_near;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_intersect;
        private DevExpress.XtraBars.BarCheckItem bar_chk_snap_all_or_release;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_circular_arc;
        /// <summary>
        /// bar_btn_line_thickness and bar_btn_line_pattern are typed as the thickness and pattern
        /// bar items from CircuitDesignPresentor.Gui.Graphic rather than plain BarButtonItem, so
        /// replacing them with stock items changes their type.
        /// </summary>
        private CircuitDesignPresentor.Gui.Graphic.LineThicknessBarButtonItem bar_btn_line_thickness;
        private CircuitDesignPresentor.Gui.Graphic.LinePatternBarButtonItem bar_btn_line_pattern;
        private DevExpress.XtraBars.BarEditItem bar_show_line_thickness_image;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraBars.BarEditItem bar_show_line_pattern_image;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraBars.BarButtonItem bar_btn_line_color;
        private DevExpress.XtraBars.BarEditItem bar_show_line_color_image;
        private DevExpress.Utils.ImageCollection project_image_collection;
        private DevExpress.Utils.ImageCollection folder_image_collection;
        private DevExpress.Utils.ImageCollection diagram_image_collection;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_shape;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_panel_show_or_hide;
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem bar_item_skin_ribbon_gallery;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_apperance;
        private DevExpress.XtraBars.Ribbon.RibbonMiniToolbar ribbonMiniToolbar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraBars.BarEditItem bar_minitool_name;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.Utils.ImageCollection general_circuit_image_collection;
        private DevExpress.Utils.ImageCollection shared_circuit_image_collection;
        private DevExpress.XtraBars.BarSubItem bar_sub_snaps;
        private DevExpress.XtraBars.BarCheckItem bar_chk_autolayout;
        private DevExpress.XtraBars.BarCheckItem bar_chk_large_crosshair;
        private DevExpress.XtraBars.BarButtonItem bar_btn_fit_endpoint;
        private DevExpress.XtraBars.BarSubItem bar_sub_optionfilters;
        private DevExpress.XtraBars.BarButtonItem bar_btn_optionfilter_selection;
        private DevExpress.XtraBars.BarButtonItem bar_btn_optionfilter_input;
        private DevExpress.XtraBars.BarSubItem barsub_app_activation;
        private DevExpress.XtraBars.BarCheckItem barchk_app_activation_circuit;
        private DevExpress.XtraBars.BarCheckItem barchk_app_activation_symbol;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_symbol;
        private DevExpress.XtraBars.BarButtonItem bar_btn_add_hole_number;
        private DevExpress.XtraBars.BarSubItem barsub_import;
        private DevExpress.XtraBars.BarButtonItem bar_btn_import_dwg_dxf;
        private DevExpress.XtraBars.BarButtonItem bar_btn_show_or_hide_holeboundary;
        private DevExpress.XtraBars.BarButtonItem bar_btn_check_hole_number;
        private DevExpress.XtraNavBar.NavBarGroup nbg_symbollist;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer symbol_tree_container;
        private DevExpress.XtraBars.BarButtonItem bar_btn_back_org_text_pos;
        /// <summary>
        /// The constructor wires its ItemClick event to bar_btn_login_ItemClick, which reconnects
        /// through _app.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bar_btn_login;
        private DevExpress.XtraBars.Docking.DockPanel dock_pnl_Find;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;
        private DevExpress.XtraBars.BarButtonItem bar_btn_link_break;
        private DevExpress.XtraBars.BarButtonItem bar_btn_update_library;
        private DevExpress.XtraBars.BarButtonItem barsub_library_update;
        private DevExpress.Utils.ImageCollection html_image_coll;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraBars.BarSubItem barsub_language;
        private DevExpress.XtraBars.BarCheckItem barchk_lang_korean;
        private DevExpress.XtraBars.BarCheckItem barchk_lang_english;
        private DevExpress.XtraBars.BarButtonItem barsub_korean;
        private DevExpress.XtraBars.BarButtonItem barsub_english;
        private DevExpress.XtraBars.BarButtonItem bar_btn_move;
        private DevExpress.XtraBars.BarButtonItem barsub_open_project;
        private DevExpress.XtraBars.BarButtonItem barsub_new_project;
        private DevExpress.XtraBars.BarButtonItem barsub_save;
        private DevExpress.XtraBars.BarButtonItem barsub_save_all;
        private DevExpress.XtraBars.BarCheckItem barchk_app_activation_mfg;
        private DevExpress.XtraNavBar.NavBarGroup nbg_partlist;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraNavBar.NavBarGroup nbg_wirelist;
        private DevExpress.XtraBars.BarButtonItem bar_btn_create_layout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpg_manufacturer;
        private DevExpress.XtraBars.RibbonGalleryBarItem bar_item_backColor_ribbon_gallery;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorPickEdit1;
        /// <summary>
        /// Starts as null, and nothing in the constructor shown here assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
