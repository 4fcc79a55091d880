/*
 * Builds the editor window's panels and wires them into the application object. InitUis creates
 * the project, harness code, option and symbol panels and the output and debug text views, and
 * docks most of them into their host containers. InitApp then collects those controls and the
 * designer's ribbon items into MenuGuis and AppGuis and creates the AboveApp from them. It also
 * looks up the current user's details to set up authorization, and registers ribbon page groups,
 * quick-access items and project panel buttons under MenuNames keys. InitApp reads fields that
 * InitUis assigns, so InitUis has to run first, and AddFontFileNameKeys reads _app, so it can only
 * run after InitApp.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using System.ComponentModel;
using System.Drawing.Imaging;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using DevExpress.XtraRichEdit.Fields;
using DevExpress.XtraRichEdit.API.Native;

using ProjectSystem;
using ProjectSystem.UI;
using PanelUI;
using NetDataAccess;

using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Resources; (no file declares this namespace)
using System.Security.Cryptography;
using DevExpress.Utils;
using PanelUI.ProjectMgr;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraEditors.DXErrorProvider;

using CircuitDesignPresentor.IO;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Layout; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPresentor.Gui.Graphic;
using NetDataPkg;
using MongoDB.Driver;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraTab.ViewInfo;

using System.Drawing.Text;
using CircuitDesignPresentor.Util;
using System.Linq.Expressions;
using AccessConfigService;
using NLog;
// using CircuitDesignPresentor.Project; (no file declares this namespace)
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using PythonScriptSupport; (no file declares this namespace)

namespace CircuitDesignMain
{
    /// <summary>
    /// CircuitEditorApp
    /// </summary>
    public partial class CircuitEditorApp : RibbonForm
    {
        #region private functions
        private void InitUis()
        {
            // With KeyPreview on, the form sees keyboard events before the focused child control
            // does, so form-level shortcuts work while any docked panel has focus.
            KeyPreview = true;

            // Of the three project panels created here, only this logic project panel is placed
            // into a container. InitApp later hands its tree to _app and gives the panel a
            // reference back to _app.
            _projectPnl = new PnlLogicProjectMain();
            _projectPnl.Dock = DockStyle.Fill;
            _projectPnl.Name = "PropertyPanel";
            project_tree_container.Controls.Add(_projectPnl);

            // This panel is not added to any container here, but InitApp reads its SymbolMainTree
            // and assigns it to _app.SymbolProjectTree.
            _projectSymbolPnl = new PnlSymbolProjectMain();
            _projectSymbolPnl.Dock = DockStyle.Fill;

            _mfgProjectPnl = new PnlLogicProjectMain();
            _mfgProjectPnl.Dock = DockStyle.Fill;

            _harnessCodePnl = new PnlHarnessCode();
            _harnessCodePnl.Dock = DockStyle.Fill;
            harness_code_container.Controls.Add(_harnessCodePnl);

            _optionPnl = new PnlOption();
            _optionPnl.Dock = DockStyle.Fill;
            option_container.Controls.Add(_optionPnl);

            _symbolPnl = new PnlSymbol();
            _symbolPnl.Dock = DockStyle.Fill;
            symbol_tree_container.Controls.Add(_symbolPnl);

            // The output view is read-only and draws HTML, so formatted messages render with green
            // text on a dark background. InitApp passes it to AppGuis as OutputTxtBox.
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
            _memoEditOutput.Properties.ScrollBars = ScrollBars.Both;
            tab_page_output.Controls.Add(_memoEditOutput);


            // A plain multiline WinForms text box serves as the debug view with yellow text on a
            // dark background. InitApp passes it to AppGuis as DbgTxtBox.
            _textBoxDbg = new System.Windows.Forms.TextBox();
            _textBoxDbg.Multiline = true;
            _textBoxDbg.Dock = System.Windows.Forms.DockStyle.Fill;
            _textBoxDbg.Location = new Point(0, 0);
            _textBoxDbg.Name = "_texBoxDbg";
            _textBoxDbg.ScrollBars = ScrollBars.Both;
            _textBoxDbg.BackColor = SystemColors.ControlText;
            _textBoxDbg.ForeColor = Color.Yellow;
            tab_page_dbg.Controls.Add(_textBoxDbg);

            // These stroke pattern names are added in this order, so the editor's dropdown lists
            // them the same way, starting with SolidLine.
            repository_set_stroke_pattern.Items.Add("SolidLine");
            repository_set_stroke_pattern.Items.Add("DashedLine");
            repository_set_stroke_pattern.Items.Add("DashDottedLine");
            repository_set_stroke_pattern.Items.Add("DashDoubleDottedLine");
            repository_set_stroke_pattern.Items.Add("DottedLine");
        }

        private void InitApp()
        {
            // These three panel toggle buttons are passed to the MenuGuis constructor; the other
            // ribbon items are assigned through the initializer properties below.
            var menuItems = new List<BarItem> {
               bar_btn_panel_project, bar_btn_panel_output, bar_btn_panel_property};

            // MenuGuis pairs each repository editor with the bar item that hosts it, for font
            // name, size and colour, line thickness, pattern and colour, and back colour. It also
            // holds the check buttons for font styles and the hole-number, hole-boundary and
            // layout commands.
            var mainMenu = new MenuGuis(menuItems)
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

                LineColorEditItem = repositoryItemColorPickEdit1,
                ShowLineColorImageItem = bar_show_line_color_image,

                BackColorGalleryItem = bar_item_backColor_ribbon_gallery,

                ChkBtnBoldItem = bar_btn_font_bold,
                ChkBtnItalicItem = bar_btn_font_italic,
                ChkBtnUnderlineItem = bar_btn_font_underline,
                ChkBtnStrikeoutItem = bar_btn_font_strikeout,

                ChkBtnHoleNumberItem = bar_btn_add_hole_number,
                ChkBtnHoleBoundaryItem = bar_btn_show_or_hide_holeboundary,
                ChkBtnHoleNumberCheckItem = bar_btn_check_hole_number,


                ChkBtnCreateLayoutItem = bar_btn_create_layout
            };



            // AppGuis gathers the tab view, dock panels, image lists, text views, panels, status
            // bar items and login button into one object, which is the only argument AboveApp
            // receives. Every field it reads from InitUis must already be set.
            var appGuis = new AppGuis
            {
                TabView = TabView,

                PropertiesDockPanel = dock_pnl_property,
                DrcDockPanel = dock_pnl_drc,
                FindDockPanel = dock_pnl_Find,

                ProjectNavBar = navbar_project,
                OutputTabControl = tab_control_output,

                //트리용이미지리스트
                ProjectTreeNodeImgList = m_treeNodeImgList,
                ProjectNodeImgList = project_image_collection,
                FolderNodeImgList = folder_image_collection,
                DiagramNodeImgList = diagram_image_collection,
                ObjectTreeImgList = general_circuit_image_collection,
                ShareTreeImgList = shared_circuit_image_collection,

                ContextMenuImgList = context_menu_image_collection,

                OutputTxtBox = _memoEditOutput,
                DbgTxtBox = _textBoxDbg,

                ProjectPanel = _projectPnl,
                HarnessCodePanel = _harnessCodePnl,
                OptionPanel = _optionPnl,

                SymbolPanel = _symbolPnl,

                MainMenus = mainMenu,
                StatusBar = bar_stc_status,
                CoordinateBar = bar_stc_coordinate,
                GridBar = bar_stc_grid,
                ViewGridBar = bar_stc_view_grid,

                LoginButton = bar_btn_login
            };

            //Inner Icon 셋업
            ImagePool.Collection = ImgListApp;

            // The app is created before the user lookup so that AuthMgr can be assigned to it. If
            // no user detail document is found, AuthMgr is left as AboveApp set it, and that value
            // is what InitButtonsEnable receives.
            _app = new AboveApp(appGuis);
            var user = AccessConfiguration.User;
            // Looks up the SzUserDtl document for the configured user in the UserDtl collection
            // under "auth". A null result skips creating the AuthManager below.
            var domain = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<SzUserDtl>("auth", NetDataPkg.CollectionNames.UserDtl,
                user, null);
            if (domain != null)
                _app.AuthMgr = new AuthManager(AccessConfiguration.Domain, AccessConfiguration.User, domain.ReadOnlyProjects, domain.ReadWriteProjects, domain.Permissions);

            // Button enabling runs only after the authorization step, so the project panel's
            // buttons reflect the read-only and read-write projects and permissions of the
            // signed-in user.
            _projectPnl.InitButtonsEnable(_app.AuthMgr);
            // The settings service receives both the app and the ribbon control.
            _appSvc = new AppSettingsService(_app, ribbon);

            // The three trees are assigned to _app before InitUiControllers is called below.
            _app.ProjectTree = this._projectPnl.ProjectMainTree;
            _app.SymbolProjectTree = this._projectSymbolPnl.SymbolMainTree;
            _app.SymbolTree = this._symbolPnl.SymbolMainTree;

            _projectPnl.App = this._app;

            // The NLog logger named "CAT" is attached before InitUiControllers runs.
            _app.Logger = LogManager.GetLogger("CAT");
            _app.InitUiControllers();

            // MenuGuis is read back through _app.Guis, not through the local mainMenu, and each
            // ribbon element is registered under its MenuNames key.
            var ribbonMenus = _app.Guis.MainMenus;

            // Each ribbon page group from the designer is registered under the matching MenuNames
            // constant.
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonWire, rpg_wire);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonPin, rpg_pin);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonComponent, rpg_component);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonAnnotationAdd, rpg_annotation_add);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonEdit, rpg_edit);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonClipboard, rpg_clipboard);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonUtil, rpg_util);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonShape, rpg_shape);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonStyle, rpg_graphics_style);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonAnnotationDetail, rpg_annotation_detail);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonTable, rpg_table);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonCamera, rpg_camera_controller);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonWindow, rpg_window);
            ribbonMenus.AddRibbonPageGroup(MenuNames.RibbonPanel, rpg_panel_show_or_hide);

            // The open, new, save, save-all, undo and redo buttons are registered as static
            // quick-access items.
            ribbonMenus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessOpenProject, bar_btn_open_project);
            ribbonMenus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessNewProject, bar_btn_new_project);
            ribbonMenus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSave, bar_btn_save);
            ribbonMenus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, bar_btn_save_all);
            ribbonMenus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, bar_btn_undo);
            ribbonMenus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, bar_btn_redo);

            // These project panel buttons and submenus are registered with the flag set to true.
            // They come from _projectPnl, which InitUis created.
            ribbonMenus.AddPanelBarItem(MenuNames.PanelOpenProject, _projectPnl.bar_btn_project_open, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelNewProject, _projectPnl.bar_btn_project_create, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelProjectSubMenu, _projectPnl.bar_sub_project, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelAddFolder, _projectPnl.bar_btn_add_folder, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelReoderSheetNumbers, _projectPnl.bar_btn_reorder_sheetlist, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelAddDiagram, _projectPnl.bar_btn_add_diagram, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelRefreshProject, _projectPnl.bar_btn_project_refresh, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelPrintSubMenu, _projectPnl.bar_sub_print, true);
            ribbonMenus.AddPanelBarItem(MenuNames.PanelWireAutoDescription, _projectPnl.bar_btn_Sync, true);



            // InitPanelMenus is called only after all panel bar items above have been registered.
            _app.ProjectTreeController.InitPanelMenus();
        }

        private void AddFontFileNameKeys()
        {
            // Each entry in the font name editor's item list becomes a key in
            // _app.FontNameToFileNames with a null file name.
            foreach (var item in repository_edit_font_name.Items)
            {
                var key = item.ToString();
                // Checking ContainsKey first stops a duplicate key from being added. For example,
                // items "Arial", "Arial" produce one entry, and a key that is already present
                // keeps its existing value.
                if (_app.FontNameToFileNames.ContainsKey(key) == false)
                {
                    _app.FontNameToFileNames.Add(key, null);
                }
            }
        }
        private void AddSzrs() {
            // Delegates to MsgPackSzrUtil.RegisterBsonClasses to register the serializer classes.
            MsgPackSzrUtil.RegisterBsonClasses();
        }
        #endregion
    }
}
