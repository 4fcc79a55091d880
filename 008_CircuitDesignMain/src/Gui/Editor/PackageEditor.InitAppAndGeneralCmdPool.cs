/*
 * Connects the editor's designer-built controls to the application object and binds ribbon buttons
 * to command handlers with keyboard shortcuts. InitApp fills the shared _guis container with the
 * ribbon, dock panels, trees, image lists, text boxes and status bar items, and builds a MenuGuis
 * for the font, line, colour and gallery controls. It then constructs AboveApp and
 * AppSettingsService from that container. After that it registers ribbon page groups, quick-access
 * items and project-panel items under MenuNames keys. AddGeneralCmdPool registers each button or
 * named command in a CmdPool with a handler from one of _app's command groups, a key and a
 * modifier mask, and reads every handler from _app, so InitApp has to run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignMain;
using CircuitDesignPresentor;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ProjectSystem;

namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        #region 프로그램 초기화

        //프로그램에 필요한 초기화를 수행한다.
        private void InitApp()
        {
            //main memu 초기화
            List<BarItem> panelMenuBarItems = new List<BarItem>()
            {
                bar_btn_panel_project,
                bar_btn_panel_output,
                bar_btn_panel_property
            };
            // The three panel-toggle buttons go through the constructor, and every other control
            // is assigned through the object initializer, so a control left out of this list is
            // simply not set on the MenuGuis here.
            MenuGuis mainMenus = new MenuGuis(panelMenuBarItems)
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
                GridStepGalleryItem = bar_item_gridStep_ribbon_gallery,
                ChkBtnBoldItem = bar_btn_font_bold,
                ChkBtnItalicItem = bar_btn_font_italic,
                ChkBtnUnderlineItem = bar_btn_font_underline,
                ChkBtnStrikeoutItem = bar_btn_font_strikeout,
                ChkBtnHoleNumberItem = bar_btn_add_hole_number,
                ChkBtnHoleBoundaryItem = bar_btn_show_or_hide_holeboundary,
                ChkBtnHoleNumberCheckItem = bar_btn_check_hole_number,
                TemplateItem = bar_btn_add_template,
                ChkBtnCreateLayoutItem = bar_btn_create_layout,
            };
            // Every assignment to _guis comes before the AboveApp constructor that receives _guis,
            // so whatever that constructor reads from the container is already filled in.
            _guis.Ribbon = ribbon;
            _guis.TabView = TabView;
            _guis.PropertiesDockPanel = dock_pnl_property;
            _guis.DrcDockPanel = dock_pnl_drc;
            _guis.FindDockPanel = dock_pnl_Find;
            _guis.ConnectorDockPanel = dock_pnl_connector;
            _guis.ProjectNavBar = navbar_project;
            _guis.OutputTabControl = tab_control_output;
            _guis.ObjectTreeContainer = object_tree_container;
            _guis.ShareTreeContainer = shared_object_tree_container;
            _guis.ProjectTreeNodeImgList = m_treeNodeImgList;
            _guis.ProjectNodeImgList = project_image_collection;
            _guis.FolderNodeImgList = folder_image_collection;
            _guis.DiagramNodeImgList = diagram_image_collection;
            _guis.ObjectTreeImgList = general_circuit_image_collection;
            _guis.ShareTreeImgList = shared_circuit_image_collection;
            _guis.ContextMenuImgList = context_menu_image_collection;
            _guis.OutputTxtBox = _memoEditOutput;
            _guis.DbgTxtBox = _textBoxDbg;
            _guis.HistoryTxtBox = _textBoxHistory;
            _guis.ProjectPanel = _projectPnl;
            _guis.MfgProjectPanel = _mfgProjectPnl;
            _guis.HarnessCodePanel = _harnessCodePnl;
            _guis.OptionPanel = _optionPnl;
            _guis.RequestPanel = _requestPnl;
            _guis.SymbolPanel = _pnlSymbol;
            _guis.ConnectorDataPanel = _connectorDataPnl;
            _guis.WireDataPanel = _wireDataPnl;
            _guis.PartNumberDataPanel = _partNumberDataPnl;
            _guis.ItemDataPanel = _itemDataPnl;
            // MainMenus is the MenuGuis built above; the menu registrations later in this method
            // read it back through _app.Guis rather than using the local variable.
            _guis.MainMenus = mainMenus;
            _guis.Notification = notifyIcon_notify;
            _guis.StatusBar = bar_stc_status;
            _guis.CoordinateBar = bar_stc_coordinate;
            _guis.GridBar = bar_stc_grid;
            _guis.ViewGridBar = bar_stc_view_grid;
            _guis.LoginButton = this.bar_btn_login;

            //프로그램에서 이용되는 이미지 리스트를 초기화 (DevEX의 횟수제한으로 부터 초기화)
            ImagePool.Collection = ImgListApp;

            // _app is built from the filled _guis, and AppSettingsService takes both the app and
            // the ribbon; every command handler bound in AddGeneralCmdPool is taken from this
            // _app.
            _app = new AboveApp(_guis);
            _appSvc = new AppSettingsService(_app, ribbon);
            // Two symbol trees are attached after construction, one from the project symbol panel
            // and one from the symbol panel, each being its panel's SymbolMainTree; they are set
            // on _app directly, not through _guis.
            _app.SymbolProjectTree = _projectSymbolPnl.SymbolMainTree;
            _app.SymbolTree = _pnlSymbol.SymbolMainTree;

            /* Menu arrangements */
            // Wire 탭
            MenuGuis mainMenuGuis = this._app.Guis.MainMenus;
            // Each ribbon page group is registered under its MenuNames key; the MenuGuis is taken
            // from _app.Guis, so this block can only run after _app has been created above.
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonWire, this.rpg_wire);
            // Component 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonComponent, this.rpg_component);
            // Pin 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonPin, this.rpg_pin);
            // Annotation 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonAnnotationAdd, this.rpg_annotation_add);
            // Edit 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonEdit, this.rpg_edit);
            // Clipboard	
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonClipboard, this.rpg_clipboard);
            // Util 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonUtil, this.rpg_util);
            // MfgData 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgData, this.rpg_mfg_data);
            // MfgReport 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgReport, this.rpg_mfg_report);
            // MfgLayout 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgLayout, this.rpg_mfg_layout);
            // MfgComponent
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgComponent, this.rpg_mfg_component);
            // MfgDetailSetting
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgDetailSetting, this.rpg_mfg_DetailSetting);
            // MfgAnnotation
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgAnnotation, this.rpg_mfg_annotation);
            // MfgEdit
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgEdit, this.rpg_mfg_edit);
            // MfgClipboard
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgClipboard, this.rpg_mfg_clipboard);
            // MfgManagement 
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgManagement, this.rpg_mfg_manager);
            // MfgAnalysis
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgAnalysis, this.rpg_mfg_analysis);
            // MfgItemAnalysis
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgItemAnalysis, this.rpg_mfg_itemAnalysis);
            // AnalysisView
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonMfgAnalysisView, this.rpg_mfg_analysisView);
            // Symbol Component
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonSymbolComponent, this.rpg_symbol_component);
            // Symbol Annotation
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonSymbolAnnotation, this.rpg_symbol_annotation);
            // Symbol Edit
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonSymbolEdit, this.rpg_symbol_edit);
            // Symbol Clipboard	
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonSymbolClipboard, this.rpg_symbol_clipboard);
            // Symbol Util 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonSymbolUtil, this.rpg_symbol_util);
            // Shape 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonShape, this.rpg_shape);
            // Graphics Style 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonStyle, this.rpg_graphics_style);
            // Annotation Detail
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonAnnotationDetail, this.rpg_annotation_detail);
            // Table 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonTable, this.rpg_table);
            // Camera 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonCamera, this.rpg_camera_controller);
            // Window 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonWindow, this.rpg_window);
            // Panel 탭
            mainMenuGuis.AddRibbonPageGroup(MenuNames.RibbonPanel, this.rpg_panel_show_or_hide);


            // 모두 정의되었다
            mainMenuGuis.AddStaticQuickAccessBarItem(MenuNames.QuickAccessOpenProject, this.bar_btn_open_project);
            // The six quick-access items (open, new, save, save all, undo, redo) are the same bar
            // buttons that AddGeneralCmdPool later binds to Ctrl+O, Ctrl+N, Ctrl+S, Ctrl+Shift+S,
            // Ctrl+Z and Ctrl+Y.
            mainMenuGuis.AddStaticQuickAccessBarItem(MenuNames.QuickAccessNewProject, this.bar_btn_new_project);
            mainMenuGuis.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSave, this.bar_btn_save);
            mainMenuGuis.AddStaticQuickAccessBarItem(MenuNames.QuickAccessSaveAll, this.bar_btn_save_all);
            mainMenuGuis.AddStaticQuickAccessBarItem(MenuNames.QuickAccessUndo, this.bar_btn_undo);
            mainMenuGuis.AddStaticQuickAccessBarItem(MenuNames.QuickAccessRedo, this.bar_btn_redo);

           // Project 패널 bar_item들에 메뉴 이름을 붙인다
           mainMenuGuis.AddPanelBarItem(MenuNames.PanelOpenProject, this._projectPnl.bar_btn_project_open, true);
           // The project panel's items are registered with true, and the manufacturing panel's
           // items below use false under the same eight MenuNames keys, so apart from the item
           // itself the boolean is the only argument that differs between the two registrations of
           // one key.
           mainMenuGuis.AddPanelBarItem(MenuNames.PanelNewProject, this._projectPnl.bar_btn_project_create, true);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelProjectSubMenu, this._projectPnl.bar_sub_project, true);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelAddFolder, this._projectPnl.bar_btn_add_folder, true);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelReoderSheetNumbers, this._projectPnl.bar_btn_reorder_sheetlist, true);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelAddDiagram, this._projectPnl.bar_btn_add_diagram, true);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelRefreshProject, this._projectPnl.bar_btn_project_refresh, true);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelPrintSubMenu, this._projectPnl.bar_sub_print, true);


            // The same eight keys in the same order as above, now for the controls on
            // _mfgProjectPnl.
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelOpenProject, this._mfgProjectPnl.bar_btn_project_open, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelNewProject, this._mfgProjectPnl.bar_btn_project_create, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelProjectSubMenu, this._mfgProjectPnl.bar_sub_project, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelAddFolder, this._mfgProjectPnl.bar_btn_add_folder, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelReoderSheetNumbers, this._mfgProjectPnl.bar_btn_reorder_sheetlist, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelAddDiagram, this._mfgProjectPnl.bar_btn_add_diagram, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelRefreshProject, this._mfgProjectPnl.bar_btn_project_refresh, false);
            mainMenuGuis.AddPanelBarItem(MenuNames.PanelPrintSubMenu, this._mfgProjectPnl.bar_sub_print, false);
        }

        //메인으로 사용되는 컨텍스트 메뉴를 초기화하고, PackageWindow의 명령 풀에 명령어들을 추가한다.
        private void AddGeneralCmdPool(CmdPool cp)
        {
            #region Modifiers

            // Modifier masks are plain ints built from Keys flags: Keys.Control is 0x20000 and
            // Keys.Shift is 0x10000.
            const int ctrl = (int)Keys.Control;
            const int shft = (int)Keys.Shift;
            // ctsf ORs the two flags into 0x30000, meaning Ctrl+Shift; commands without a modifier
            // pass (int)Keys.None, which is 0.
            const int ctsf = ctrl | shft;
            #endregion

            #region Common Command

            // Each AddCommand call takes a trigger (a bar item or a string name), a handler
            // delegate, a key, a modifier mask and a boolean. The delegate is bound to the
            // command-group object _app returns at this moment, so replacing that object later
            // would not retarget the binding. DWG/DXF import passes Keys.None, so no shortcut key
            // is given to it.
            cp.AddCommand(bar_btn_import_dwg_dxf, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.ImportDxfDwg),
                          Keys.None, (int)Keys.None, true);

            // Print uses Ctrl+P; Ctrl+Shift+P is taken later by the project panel toggle, so the
            // two differ only in Shift.
            cp.AddCommand(bar_btn_print, new CmdPool.ExcuteCommand(_app.ReportCmds.Print),
                          Keys.P, ctrl, true);
            // The trailing boolean is false for open and new project and true for save and save
            // all.
            cp.AddCommand(bar_btn_open_project, new CmdPool.ExcuteCommand(_app.ProjectCmds.OpenProject),
                          Keys.O, ctrl, false);
            cp.AddCommand(bar_btn_new_project, new CmdPool.ExcuteCommand(_app.ProjectCmds.CreateProject),
                          Keys.N, ctrl, false);
            cp.AddCommand(bar_btn_save, new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveActiveDesign),
                          Keys.S, ctrl, true);
            // Save all shares the S key with save and differs only by its mask: S with 0x30000 is
            // Ctrl+Shift+S, while S with 0x20000 is Ctrl+S.
            cp.AddCommand(bar_btn_save_all, new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveAll),
                          Keys.S, ctsf, true);
            // The barsub_ items repeat the four commands above with the same handler, key,
            // modifiers and boolean, so Ctrl+O, Ctrl+N, Ctrl+S and Ctrl+Shift+S are each
            // registered twice, once for each trigger.
            cp.AddCommand(barsub_open_project, new CmdPool.ExcuteCommand(_app.ProjectCmds.OpenProject),
                          Keys.O, ctrl, false);
            cp.AddCommand(barsub_new_project, new CmdPool.ExcuteCommand(_app.ProjectCmds.CreateProject),
                          Keys.N, ctrl, false);
            cp.AddCommand(barsub_save, new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveActiveDesign),
                          Keys.S, ctrl, true);
            cp.AddCommand(barsub_save_all, new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveAll),
                          Keys.S, ctsf, true);
            #endregion

            #region Edit Command
            // Undo and redo are Ctrl+Z and Ctrl+Y. Plain Y is used later by the polygon tool and
            // Ctrl+Shift+Y by the property panel command, so the modifier mask alone separates
            // these three uses of one key.
            cp.AddCommand(bar_btn_undo, new CmdPool.ExcuteCommand(_app.EditCmds.Undo),
                          Keys.Z, ctrl, true);
            cp.AddCommand(bar_btn_redo, new CmdPool.ExcuteCommand(_app.EditCmds.Redo),
                          Keys.Y, ctrl, true);
            cp.AddCommand(bar_btn_copy, new CmdPool.ExcuteCommand(_app.EditCmds.Copy),
                          Keys.C, ctrl, false);
            cp.AddCommand(bar_btn_paste, new CmdPool.ExcuteCommand(_app.EditCmds.Paste),
                          Keys.V, ctrl, true);
            // These entries are registered under a string name instead of a bar item, so no ribbon
            // button is passed for them here. LibraryCopy and LibraryPaste take Ctrl+Shift+C and
            // Ctrl+Shift+V, the Shift forms of the copy and paste shortcuts above.
            cp.AddCommand("LibraryCopy", new CmdPool.ExcuteCommand(_app.EditCmds.LibraryCopy),
                          Keys.C, ctsf, false);
            cp.AddCommand("LibraryPaste", new CmdPool.ExcuteCommand(_app.EditCmds.LibraryPaste),
                          Keys.V, ctsf, true);
            // Delete is the only command in this method keyed to Keys.Delete, and it takes no
            // modifier.
            cp.AddCommand("Delete", new CmdPool.ExcuteCommand(_app.EditCmds.Delete),
                          Keys.Delete, (int)Keys.None, true);
            cp.AddCommand("SelectAll", new CmdPool.ExcuteCommand(_app.EditCmds.SelectAll),
                          Keys.A, ctrl, true);
            cp.AddCommand("ExtendSelection", new CmdPool.ExcuteCommand(_app.EditCmds.ExtendSelection),
                          Keys.E, ctrl, false);
            cp.AddCommand(bar_btn_find, new CmdPool.ExcuteCommand(_app.EditCmds.Find),
                          Keys.F, ctrl, false);
            // SharedFind takes plain F, while Find above takes Ctrl+F; Ctrl+Shift+F is used later
            // for aligning end points.
            cp.AddCommand("SharedFind", new CmdPool.ExcuteCommand(_app.EditCmds.SharedFind),
                          Keys.F, (int)Keys.None, false);
            #endregion

            #region 의적번호
            // Setting all harness codes is bound to Ctrl+H; Ctrl+Shift+H belongs to horizontal tab
            // grouping in the window commands.
            cp.AddCommand(bar_btn_allHnc, new CmdPool.ExcuteCommand(_app.EditCmds.SetAllHarnessCode), Keys.H, ctrl, true);
            #endregion

            #region Camera Command
            // The zoom commands all use Ctrl with Home, End, F5 and F9, and all pass false as the
            // trailing boolean.
            cp.AddCommand(bar_btn_zoom_in, new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomIn),
                          Keys.Home, ctrl, false);
            cp.AddCommand(bar_btn_zoom_out, new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomOut),
                          Keys.End, ctrl, false);
            cp.AddCommand(bar_btn_zoom_area, new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomArea),
                          Keys.F5, ctrl, false);
            cp.AddCommand(bar_btn_zoom_all, new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomAll),
                          Keys.F9, ctrl, false);
            #endregion

            #region #Drawing command          
            //하네스(배선) 도면 리본
            cp.AddCommand(bar_btn_add_line, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddLineSegment),
                          Keys.L, (int)Keys.None, true);
            // Most drawing tools use a bare letter key (L, A, Q, O, E, R, Y, U, T); the polyline
            // tool is the Ctrl form of the line tool's L.
            cp.AddCommand(bar_btn_add_polyline, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddPolyline),
                          Keys.L, ctrl, true);
            // The arc button calls Add3PointArc with A, while the circular arc button calls AddArc
            // with Q, so when changing one of them, match the button by its handler.
            cp.AddCommand(bar_btn_add_arc, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.Add3PointArc),
                          Keys.A, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_circular_arc, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddArc),
                          Keys.Q, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_circle, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddCircle),
                          Keys.O, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_ellipse, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddEllipse),
                          Keys.E, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_rectangle, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddRect),
                          Keys.R, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_polygon, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddPolygon),
                          Keys.Y, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_curve, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddCurve),
                          Keys.U, (int)Keys.None, true);
            // Leader and dimension lines pass Keys.None with a zero mask, so no shortcut key is
            // given to them here.
            cp.AddCommand(bar_btn_leaderLine, new CmdPool.ExcuteCommand(_app.DrawingCmds.AddLeaderLine),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_dimensionLine, new CmdPool.ExcuteCommand(_app.DrawingCmds.AddDimensionLine),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_text, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddText),
                           Keys.T, (int)Keys.None, true);

            //설계(도면) 도면 리본
            cp.AddCommand(bar_btn_add_text_drawing, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddText),
                          Keys.T, (int)Keys.None, true);
            // The drawing ribbon's text button repeats the harness ribbon's AddText with the same
            // plain T, and both table buttons call AddTable with Ctrl+T, so in each case one key
            // combination is registered for two triggers. Image insertion uses Ctrl+Shift+I, the
            // same combination as the spread-out window arrangement further down.
            cp.AddCommand(bar_btn_add_image, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddImage),
                          Keys.I, ctsf, true);
            cp.AddCommand(bar_btn_add_table, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddTable),
                          Keys.T, ctrl, true);
            cp.AddCommand(bar_btn_add_table_indrawing, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddTable),
                          Keys.T, ctrl, true);

            // Row and column edits for tables get no shortcut; each passes Keys.None with a zero
            // mask and is reached through its button.
            cp.AddCommand(bar_btn_add_row_up, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddRowAbove),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_row_down, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddRowBelow),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_column_left, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddColLeft),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_column_right, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddColRight),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_del_row, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.DeleteRow),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_del_column, new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.DeleteCol),
                          Keys.None, (int)Keys.None, true);

            // Group and ungroup use Ctrl+G and Ctrl+U, while Ctrl+Shift+G adds a grip point and
            // Ctrl+Shift+U opens a vertical tab group, so Shift alone separates each pair.
            cp.AddCommand(bar_btn_group, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Group),
                          Keys.G, ctrl, true);
            cp.AddCommand(bar_btn_ungroup, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Ungroup),
                          Keys.U, ctrl, true);
            // The four font-style buttons are also given to MenuGuis as check items in InitApp;
            // here they get their command handlers, with no shortcut.
            cp.AddCommand(bar_btn_font_bold, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Bold), Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_font_italic, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Italic), Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_font_underline, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Underline), Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_font_strikeout, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Strike), Keys.None, (int)Keys.None, true);

            cp.AddCommand(bar_btn_align_left, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignLeft),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_right, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignRight),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_top, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignTop),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_bottom, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignBottom),
                          Keys.None, (int)Keys.None, true);
            // Rotate, mirror and scale are Ctrl+Shift with R, M and K. Plain R draws a rectangle
            // and plain M moves, and Ctrl+M goes to the shared conversion command, so changing the
            // mask changes which command a key starts.
            cp.AddCommand(bar_btn_make_rotation, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Rotate),
                          Keys.R, ctsf, true);
            cp.AddCommand(bar_btn_make_mirror, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Mirror),
                          Keys.M, ctsf, true);
            cp.AddCommand(bar_btn_make_scale, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Scale),
                          Keys.K, ctsf, true);
            cp.AddCommand(bar_btn_move, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Move),
                          Keys.M, (int)Keys.None, true);
            //설계의뢰 기능
            cp.AddCommand(bar_btn_convert_shared, new CmdPool.ExcuteCommand(_app.SharedDrawingCmds.ExcuteShared),
                          Keys.M, ctrl, true);

            // Ctrl+Shift+F aligns end points and Ctrl+Shift+T restores text positions; the plain
            // and Ctrl-only forms of F and T belong to the find, text and table commands
            // registered elsewhere in this method.
            cp.AddCommand(bar_btn_fit_endpoint, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignEndPoint),
                          Keys.F, ctsf, true);
            cp.AddCommand(bar_btn_back_org_text_pos, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.ArrangeFollowText),
                          Keys.T, ctsf, true);
            // The four display-order commands get only their buttons, and none of them is given a
            // key.
            cp.AddCommand(bar_btn_bring_front, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderBringToFront),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_bring_most_front, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderBringToMostFront),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_send_to_back, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderSendToBack),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_send_to_most_back, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderSendToMostBack),
                          Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_link_break, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisConnection),
                          Keys.None, ctrl, true);
            // The symbol view is opened by the Insert key with no modifier, the only use of Insert
            // in this method.
            cp.AddCommand(bar_btn_viewSymbol, new CmdPool.ExcuteCommand(_app.DrawingCmds.ShowSymbol),
						  Keys.Insert, (int)Keys.None, true);
			
            #endregion

            #region Util Command

			// Adding and removing grip points are Ctrl+Shift+G and Ctrl+Shift+D.
			cp.AddCommand(bar_btn_add_grip_point, new CmdPool.ExcuteCommand(_app.UtilCmds.AddGrip),
                          Keys.G, ctsf, true);
            cp.AddCommand(bar_btn_rmv_grip_point, new CmdPool.ExcuteCommand(_app.UtilCmds.RmvGrip),
                          Keys.D, ctsf, true);
            // Both option filters have no key and pass false as the trailing boolean.
            cp.AddCommand(bar_btn_optionfilter_selection, new CmdPool.ExcuteCommand(_app.UtilCmds.SelectionOptionFilter),
                          Keys.None, (int)Keys.None, false);
            cp.AddCommand(bar_btn_optionfilter_input, new CmdPool.ExcuteCommand(_app.UtilCmds.InputOptionFilter),
                          Keys.None, (int)Keys.None, false);
            // The library update is registered for two triggers, the ribbon button and the barsub_
            // item, with the same UpdateLibrary handler; only barsub_library_update appears in the
            // AddNoneRequireActiveDiagramCommand list below.
            cp.AddCommand(bar_btn_update_library, new CmdPool.ExcuteCommand(_app.UtilCmds.UpdateLibrary),
                          Keys.None, ctsf, false);
            cp.AddCommand(barsub_library_update, new CmdPool.ExcuteCommand(_app.UtilCmds.UpdateLibrary),
                          Keys.None, (int)Keys.None, false);
			#endregion

            #region Window Command
            // The window arrangement commands and panel toggles all pass false and use Ctrl+Shift
            // with U, H, I, P, O and Y.
            cp.AddCommand(bar_btn_windowarrange_vertical, new CmdPool.ExcuteCommand(_app.ProjectCmds.NewVerticalTabGroup),
                          Keys.U, ctsf, false);
            cp.AddCommand(bar_btn_windowarrange_horizontal, new CmdPool.ExcuteCommand(_app.ProjectCmds.NewHorizontalTabGroup),
                          Keys.H, ctsf, false);
            cp.AddCommand(bar_btn_windowarrange_spreadout, new CmdPool.ExcuteCommand(_app.ProjectCmds.ScatterTabGroup),
                          Keys.I, ctsf, false);
            // The project and output panel buttons here are the same items passed to the MenuGuis
            // constructor in InitApp.
            cp.AddCommand(bar_btn_panel_project, new CmdPool.ExcuteCommand(_app.ProjectCmds.ExpandOrShrinkProjectNavBar),
                          Keys.P, ctsf, false);
            cp.AddCommand(bar_btn_panel_output, new CmdPool.ExcuteCommand(_app.ProjectCmds.ExpandOrShrinkOutputTabControl),
                          Keys.O, ctsf, false);
            // Unlike the two panel buttons above, the property panel button calls
            // EditCmds.ExecuteProperty rather than a ProjectCmds toggle, and it does not appear in
            // the AddNoneRequireActiveDiagramCommand list that follows.
            cp.AddCommand(bar_btn_panel_property, new CmdPool.ExcuteCommand(_app.EditCmds.ExecuteProperty),
                          Keys.Y, ctsf, false);
            #endregion

            #region Allow Always command
            // Every item passed to AddNoneRequireActiveDiagramCommand has already been registered
            // through AddCommand above, so the pool holds each one before it is listed here. The
            // set covers open and new project from both triggers, the barsub_ library update, and
            // the project and output panel toggles.
            cp.AddNoneRequireActiveDiagramCommand(barsub_open_project);
            cp.AddNoneRequireActiveDiagramCommand(barsub_new_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_open_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_new_project);
            cp.AddNoneRequireActiveDiagramCommand(barsub_library_update);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_panel_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_panel_output);
            #endregion

            return;
        }

        #endregion
    }
}
