/*
 * Connects the package editor's designer-made controls to the application's GUI registry, then
 * builds the application objects on top of it. InitApp first builds a MenuGuis from ribbon items
 * and fills _guis with dock panels, trees, image lists, text boxes, side panels and status items.
 * Only then does it create AboveApp and AppSettingsService from them. After that it attaches the
 * symbol trees and registers ribbon groups, quick-access buttons and project-panel buttons on the
 * menus read back from the app. Ribbon_Min switches the editor between a collapsed layout and an
 * expanded one, using the navigation pane width as its only state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ProjectSystem;
using ProjectSystem.UI;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Presenter; (no file declares this namespace)
// using CircuitDesignPresentor.Drc; (no file declares this namespace)
// using CircuitDesignPresentor.Commands.File; (no file declares this namespace)
// using CircuitDesignPresentor.Commands; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Base.Project; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Dialog; (no file declares this namespace)
using CircuitDesignPresentor.Gui.Graphic;
// using CircuitDesignPresentor.Gui.Other; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Annotation; (no file declares this namespace)

#region BarManager Utilities

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

#endregion

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
// using ProjectSystem.UI.Dialog; (no file declares this namespace)
using PanelUI.ProjectMgr;
// using CircuitDesignPackage.Define; (no file declares this namespace)
using CircuitDesignMain;

namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        #region Initialize

        /// <summary>
        /// Reads only controls and image collections held in this editor's fields, so it assumes
        /// those objects already exist when it is called. The order of its sections matters: _guis
        /// and the image pool are filled before AboveApp is built, and menu registration happens
        /// after the app exists.
        /// </summary>
        private void InitApp()
        {
            #region Menu GUIs

            // The three buttons that show or hide the project, output and property panels. They go
            // to the MenuGuis constructor rather than to a property.
            List<BarItem> panelShowBarItemList = new List<BarItem>()
            {
                bar_btn_panel_project,
                bar_btn_panel_output,
                bar_btn_panel_property,
            };
            // Property setters in the object initializer run after the constructor has received
            // the panel button list. The font family, size and color each come as a pair: a
            // repository editor and the bar item that hosts it. The line items come as a drop-down
            // or editor paired with a "show image" item.
            MenuGuis menuGuis = new MenuGuis(panelShowBarItemList)
            {
                RepositoryFontFamilyEdit    = repository_edit_font_name,
                FontFaimilyBarEditItem      = bar_edit_font_name,
                RepositoryFontSizeEdit      = repository_edit_font_size,
                FontSizeBarEditItem         = bar_edit_font_size,
                FontSizeUpItem              = bar_btn_font_size_up,
                FontSizeDownItem            = bar_btn_font_size_down,
                RepositoryFontColorEdit     = repository_edit_font_color,
                FontColorEditItem           = bar_edit_font_color,
                LineThicknessDropDownItem   = bar_btn_line_thickness,
                ShowLineThicknessImageItem  = bar_show_line_thickness_image,
                LinePatternDropDownItem     = bar_btn_line_pattern,
                ShowLinePatternImageItem    = bar_show_line_pattern_image,
                LineColorEditItem           = repositoryItemColorPickEdit1,
                ShowLineColorImageItem      = bar_show_line_color_image,
                BackColorGalleryItem        = bar_item_backColor_ribbon_gallery,
                GridStepGalleryItem         = bar_item_gridStep_ribbon_gallery,
                ChkBtnBoldItem              = bar_btn_font_bold,
                ChkBtnItalicItem            = bar_btn_font_italic,
                ChkBtnUnderlineItem         = bar_btn_font_underline,
                ChkBtnStrikeoutItem         = bar_btn_font_strikeout,
                ChkBtnHoleNumberItem        = bar_btn_add_hole_number,
                ChkBtnHoleBoundaryItem      = bar_btn_show_or_hide_holeboundary,
                ChkBtnHoleNumberCheckItem   = bar_btn_check_hole_number,
                TemplateItem                = bar_btn_add_template,
                ChkBtnCreateLayoutItem      = bar_btn_create_layout,
            };

            #endregion

            #region GUIs

            _guis.Ribbon                    = this.ribbon;
            _guis.TabView                   = TabView;
            _guis.PropertiesDockPanel       = dock_pnl_property;
            _guis.DrcDockPanel              = dock_pnl_drc;
            _guis.FindDockPanel             = dock_pnl_Find;
            _guis.ConnectorDockPanel        = this.dock_pnl_connector;

            // The project navigation bar, the output tab control and the containers for the
            // general and shared object trees.
            _guis.ProjectNavBar                 = this.navbar_project;
            _guis.OutputTabControl              = this.tab_control_output;
            _guis.ObjectTreeContainer           = this.object_tree_container;
            _guis.ShareTreeContainer            = this.shared_object_tree_container;

            // Image sets for the project tree and its project, folder and diagram nodes, for both
            // object trees and for context menus. Each is kept separate so each tree can pick its
            // own icons.
            _guis.ProjectTreeNodeImgList        = m_treeNodeImgList;
            _guis.ProjectNodeImgList            = project_image_collection;
            _guis.FolderNodeImgList             = folder_image_collection;
            _guis.DiagramNodeImgList            = diagram_image_collection;
            _guis.ObjectTreeImgList             = general_circuit_image_collection;
            _guis.ShareTreeImgList              = shared_circuit_image_collection;
            _guis.ContextMenuImgList            = context_menu_image_collection;

            // Three text outputs: general output, debug text and history text.
            _guis.OutputTxtBox                  = this._memoEditOutput;
            _guis.DbgTxtBox                     = this._textBoxDbg;
            _guis.HistoryTxtBox                 = this._textBoxHistory;

            // Side panels, including the normal and manufacturing project panels. The same two
            // project panels receive their menu buttons at the end of InitApp.
            _guis.ProjectPanel                  = _projectPnl;
            _guis.MfgProjectPanel               = _mfgProjectPnl;
            _guis.SubProjectPanel               = _subProjectPnl;
            _guis.HarnessCodePanel              = _harnessCodePnl;
            _guis.OptionPanel                   = _optionPnl;
            _guis.RequestPanel                  = _requestPnl;
            _guis.SymbolPanel                   = _pnlSymbol;
            _guis.ConnectorDataPanel            = _connectorDataPnl;
            _guis.WireDataPanel                 = _wireDataPnl;
            _guis.PartNumberDataPanel           = _partNumberDataPnl;
            _guis.ItemDataPanel                 = _itemDataPnl;
            _guis.GroupDataPanel                = _groupDataPnl;
            // The MenuGuis built at the top is stored here and is fetched again through
            // _app.Guis.MainMenus for registration below.
            _guis.MainMenus                     = menuGuis;
            _guis.Notification                  = this.notifyIcon_notify;

            // Status bar items for general status, cursor coordinates, grid and view grid, plus
            // the login button.
            _guis.StatusBar                     = bar_stc_status;
            _guis.CoordinateBar                 = bar_stc_coordinate;
            _guis.GridBar                       = bar_stc_grid;
            _guis.ViewGridBar                   = bar_stc_view_grid;
            _guis.LoginButton                   = bar_btn_login;
           

            #region Common Components

            // ImagePool.Collection is a static member, so this assignment affects every user of
            // the pool, not just this editor. It is set before the app is constructed.
            CircuitDesignPresentor.ImagePool.Collection = ImgListApp;

            #endregion

            #endregion
           
            // The app is built from the filled _guis. The settings service then gets the app
            // together with the ribbon, so it cannot be created before the app.
            _app = new AboveApp(_guis);
            _appSvc = new AppSettingsService(_app, ribbon);

            #region Symbol

            // The symbol trees are given to the app after construction, from the symbol project
            // panel and the symbol panel respectively.
            _app.SymbolProjectTree = _projectSymbolPnl.SymbolMainTree;
            _app.SymbolTree = _pnlSymbol.SymbolMainTree;

            #endregion
                                 
            #region Menu Create And Binding

            // The menus are taken from the app rather than from the local menuGuis, so the
            // registrations land on whatever object the app holds as its main menus.
            MenuGuis menus = _app.Guis.MainMenus;
            // Each ribbon page group is registered under a MenuNames key. The entries cover normal
            // circuit, manufacturing (Mfg), sub-project and symbol groups, followed by shared
            // drawing, window and panel groups.
            menus.AddRibbonPageGroup(MenuNames.RibbonWire                   , this.rpg_wire);
            menus.AddRibbonPageGroup(MenuNames.RibbonComponent              , this.rpg_component);
            menus.AddRibbonPageGroup(MenuNames.RibbonPin                    , this.rpg_pin);
            menus.AddRibbonPageGroup(MenuNames.RibbonAnnotationAdd          , this.rpg_annotation_add);
            menus.AddRibbonPageGroup(MenuNames.RibbonEdit                   , this.rpg_edit);
            menus.AddRibbonPageGroup(MenuNames.RibbonClipboard              , this.rpg_clipboard);
            menus.AddRibbonPageGroup(MenuNames.RibbonUtil                   , this.rpg_util);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgData, this.rpg_mfg_data);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgReport, this.rpg_mfg_report);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgLayout              , this.rpg_mfg_layout);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgComponent           , this.rpg_mfg_component);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgDetailSetting       , this.rpg_mfg_DetailSetting);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgAnnotation          , this.rpg_mfg_annotation);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgEdit                , this.rpg_mfg_edit);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgClipboard           , this.rpg_mfg_clipboard);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgManagement          , this.rpg_mfg_manager);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgAnalysis            , this.rpg_mfg_analysis);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgItemAnalysis        , this.rpg_mfg_itemAnalysis);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgAnalysisView        , this.rpg_mfg_analysisView);
            menus.AddRibbonPageGroup(MenuNames.RibbonMfgBridge              , this.rpg_mfg_3dBridge);
            
            menus.AddRibbonPageGroup(MenuNames.RibbonSubECD                 , this.rpg_sub_ecd);
            menus.AddRibbonPageGroup(MenuNames.RibbonSubGroupData           , this.rpg_sub_groupData);
            menus.AddRibbonPageGroup(MenuNames.RibbonSubGroupWork           , this.rpg_sub_groupWork);
            menus.AddRibbonPageGroup(MenuNames.RibbonSubReport              , this.rpg_sub_report);
            menus.AddRibbonPageGroup(MenuNames.RibbonSymbolUtil             , this.rpg_sub_util);
            menus.AddRibbonPageGroup(MenuNames.RibbonSymbolComponent        , this.rpg_symbol_component);


            menus.AddRibbonPageGroup(MenuNames.RibbonShape                  , this.rpg_shape);
            menus.AddRibbonPageGroup(MenuNames.RibbonStyle                  , this.rpg_graphics_style);
            menus.AddRibbonPageGroup(MenuNames.RibbonAnnotationDetail       , this.rpg_annotation_detail);
            menus.AddRibbonPageGroup(MenuNames.RibbonTable                  , this.rpg_table);
            menus.AddRibbonPageGroup(MenuNames.RibbonCamera                 , this.rpg_camera_controller);
            menus.AddRibbonPageGroup(MenuNames.RibbonWindow                 , this.rpg_window);
            menus.AddRibbonPageGroup(MenuNames.RibbonPanel                  , this.rpg_panel_show_or_hide);
            

            // Quick-access toolbar buttons for open, new, save, save all, undo and redo are
            // registered separately from the ribbon groups.
            menus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessOpenProject, this.bar_btn_open_project);
            menus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessNewProject, this.bar_btn_new_project);
            menus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSave, this.bar_btn_save);
            menus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, this.bar_btn_save_all);
            menus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, this.bar_btn_undo);
            menus.AddStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, this.bar_btn_redo);

            // Buttons of the normal project panel, registered with the flag true. The panel's sync
            // button is registered under PanelWireAutoDescription.
            menus.AddPanelBarItem(MenuNames.PanelOpenProject                , _projectPnl.bar_btn_project_open          , true);
            menus.AddPanelBarItem(MenuNames.PanelNewProject                 , _projectPnl.bar_btn_project_create        , true);
            menus.AddPanelBarItem(MenuNames.PanelProjectSubMenu             , _projectPnl.bar_sub_project               , true);
            menus.AddPanelBarItem(MenuNames.PanelAddFolder                  , _projectPnl.bar_btn_add_folder             , true);
            menus.AddPanelBarItem(MenuNames.PanelReoderSheetNumbers         , _projectPnl.bar_btn_reorder_sheetlist      , true);
            menus.AddPanelBarItem(MenuNames.PanelAddDiagram                 , _projectPnl.bar_btn_add_diagram            , true);
            menus.AddPanelBarItem(MenuNames.PanelRefreshProject             , _projectPnl.bar_btn_project_refresh        , true);
            menus.AddPanelBarItem(MenuNames.PanelPrintSubMenu               , _projectPnl.bar_sub_print                  , true);
            menus.AddPanelBarItem(MenuNames.PanelWireAutoDescription        , _projectPnl.bar_btn_Sync                   , true);

            // The manufacturing project panel reuses the same MenuNames keys, but with the flag
            // false, so the flag is what tells the two registrations apart. Here the sync button
            // is registered under PanelEcdUpdate instead of PanelWireAutoDescription.
            menus.AddPanelBarItem(MenuNames.PanelOpenProject, _mfgProjectPnl.bar_btn_project_open, false);
            menus.AddPanelBarItem(MenuNames.PanelNewProject, _mfgProjectPnl.bar_btn_project_create, false);
            menus.AddPanelBarItem(MenuNames.PanelProjectSubMenu, _mfgProjectPnl.bar_sub_project, false);
            menus.AddPanelBarItem(MenuNames.PanelAddFolder, _mfgProjectPnl.bar_btn_add_folder, false);
            menus.AddPanelBarItem(MenuNames.PanelReoderSheetNumbers, _mfgProjectPnl.bar_btn_reorder_sheetlist, false);
            menus.AddPanelBarItem(MenuNames.PanelAddDiagram, _mfgProjectPnl.bar_btn_add_diagram, false);
            menus.AddPanelBarItem(MenuNames.PanelRefreshProject, _mfgProjectPnl.bar_btn_project_refresh, false);
            menus.AddPanelBarItem(MenuNames.PanelPrintSubMenu, _mfgProjectPnl.bar_sub_print, false);
            menus.AddPanelBarItem(MenuNames.PanelEcdUpdate, _mfgProjectPnl.bar_btn_Sync, false);
            #endregion

        }

        /// <summary>
        /// Toggles the workspace between collapsed and expanded. It stores no separate flag and
        /// decides from the current navigation pane width.
        /// </summary>
        private bool Ribbon_Min()
        {
            // A width above zero counts as expanded. For example, at width 363 this branch sets
            // the width to 0, hides the output tabs and minimizes the ribbon; the next call sees 0
            // and takes the other branch.
            if (navbar_project.OptionsNavPane.ExpandedWidth > 0)
            {
                navbar_project.OptionsNavPane.ExpandedWidth = 0;
                this.tab_control_output.Visible = false;
                this.ribbon.Minimized = true;
            }
            else
            {
                // Restores a fixed width of 363 instead of the width before collapsing, because
                // that width is not saved. Any width the user set before collapsing is therefore
                // replaced.
                navbar_project.OptionsNavPane.ExpandedWidth = 363;
                this.tab_control_output.Visible = true;
                this.ribbon.Minimized = false;
            }

            // Returns true from both branches, so the result does not show which state was
            // entered.
            return true;
        }
        #endregion
    }
}
