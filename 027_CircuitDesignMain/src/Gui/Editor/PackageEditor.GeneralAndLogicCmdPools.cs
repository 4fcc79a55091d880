/*
 * Builds the command pools for PackageEditor: AddGeneralCmdPool fills a CmdPool with the shared
 * project, edit, camera, drawing and panel commands, and GetSymbolCmdPool and GetLogicCmdPool each
 * create a new pool on _app, run that shared setup first, then add their own commands. Each
 * AddCommand call ties a bar item, or a string name, to a command object reached through _app,
 * together with a key, an integer modifier mask and a boolean flag. Keys are told apart by the key
 * plus the mask, so one letter can carry several commands. A few items are then passed to
 * AddNoneRequireActiveDiagramCommand.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using GuiLabs.Undo;

using CircuitDesignPresentor;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Diagram; (no file declares this namespace)
// using CircuitDesignPackage.Diagram.Models; (no file declares this namespace)

using ProjectSystem;
// using ProjectSystem.Asset; (no file declares this namespace)
// using ProjectSystem.Primitive; (no file declares this namespace)
// using ProjectSystem.Logic; (no file declares this namespace)

// using AccessConfigService.Setting; (no file declares this namespace)
using PanelUI;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using ProjectSystem.Document; (no file declares this namespace)
// using Controls.ZoomAll; (no file declares this namespace)
// using AccessConfigService.Setting.DataSetControllers; (no file declares this namespace)
// using AccessConfigService.Setting.DataTransferService; (no file declares this namespace)
// using CADvizorSettingTest.UI; (no file declares this namespace)
// using CADvizorSettingTest.UI.Dialog; (no file declares this namespace)
// using Settings.Setting.CommonData; (no file declares this namespace)


namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        #region コマンドプールのセットアップ
        /// <summary>
        ///
        /// コマンド設定
        ///
        /// </summary>
        private void AddGeneralCmdPool(CmdPool cp)
        {
            #region コマンドプールのセットアップ

            // These are bit masks for the fourth argument of AddCommand: ShiftStroke is 1,
            // ControlStroke is 4 (bit 2), and ShiftCtrlStroke ORs them to 5. A mask of 0 sets no
            // bit. Being locals, they are declared again in GetLogicCmdPool and must keep the same
            // numbers there.
            int ShiftStroke = 1 << 0;
            int ControlStroke = 1 << 2;
            int ShiftCtrlStroke = ShiftStroke | ControlStroke;
            // AddCommand takes a bar item or a string name, the command object, a key, a mask and
            // a flag. Keys.None with mask 0 gives the import button no shortcut.
            cp.AddCommand(bar_btn_import_dwg_dxf                    , _app.EditDrawingCmds.ImportDxfDwg       , Keys.None, 0, true);

            // RibbonMin is registered by string name with no bar item, and Ribbon_Min is passed as
            // its command. It shares mask 1 with Print but uses F2 instead of P.
            cp.AddCommand(bar_btn_print, _app.ReportCmds.Print, Keys.P, ShiftStroke, true);
            cp.AddCommand("RibbonMin", Ribbon_Min,Keys.F2,ShiftStroke, true);

            // The project commands go in twice: once for these bar_btn_ items and once for the
            // barsub_ items below, with the same command, key, mask and flag. For example, both
            // map Keys.O with mask 1 to OpenProject.
            cp.AddCommand(bar_btn_open_project                      , _app.ProjectCmds.OpenProject            , Keys.O, ShiftStroke, false);
            cp.AddCommand(bar_btn_new_project                       , _app.ProjectCmds.CreateProject          , Keys.N, ShiftStroke, false);
            cp.AddCommand(bar_btn_save                              , _app.ProjectCmds.SaveActiveDesign       , Keys.S, ShiftStroke, true);
            // Save and SaveAll share Keys.S and differ only in the mask: 1 for SaveActiveDesign
            // and 5 for SaveAll.
            cp.AddCommand(bar_btn_save_all                          , _app.ProjectCmds.SaveAll                , Keys.S, ShiftCtrlStroke, true);

            // These barsub_ lines repeat the keys and masks of the bar_btn_ lines above, so a
            // shortcut change has to be made in both places.
            cp.AddCommand(barsub_open_project                       , _app.ProjectCmds.OpenProject            , Keys.O, ShiftStroke, false);
            cp.AddCommand(barsub_new_project                        , _app.ProjectCmds.CreateProject          , Keys.N, ShiftStroke, false);
            cp.AddCommand(barsub_save                               , _app.ProjectCmds.SaveActiveDesign       , Keys.S, ShiftStroke, true);
            cp.AddCommand(barsub_save_all                           , _app.ProjectCmds.SaveAll                , Keys.S, ShiftCtrlStroke, true);

            cp.AddCommand(bar_btn_undo                              , _app.EditCmds.Undo                      , Keys.Z, ShiftStroke, true);
            cp.AddCommand(bar_btn_redo                              , _app.EditCmds.Redo                      , Keys.Y, ShiftStroke, true);

            // Copy and Paste share C and V with LibraryCopy and LibraryPaste and are told apart
            // only by the mask: 1 for the edit commands and 4 for the library ones. The library,
            // Delete, SelectAll and ExtendSelection entries are registered by string name with no
            // bar item.
            cp.AddCommand(bar_btn_copy                              , _app.EditCmds.Copy                      , Keys.C, ShiftStroke, false);
            cp.AddCommand(bar_btn_paste                             , _app.EditCmds.Paste                     , Keys.V, ShiftStroke, true);
            cp.AddCommand("LibraryCopy"                             , _app.EditCmds.LibraryCopy               , Keys.C, ControlStroke, false);
            cp.AddCommand("LibraryPaste"                            , _app.EditCmds.LibraryPaste              , Keys.V, ControlStroke, true);
            cp.AddCommand("Delete"                                  , _app.EditCmds.Delete                    , Keys.Delete, 0, true);
            cp.AddCommand("SelectAll"                               , _app.EditCmds.SelectAll                 , Keys.A, ShiftStroke, true);
            cp.AddCommand("ExtendSelection"                         , _app.EditCmds.ExtendSelection           , Keys.E, ShiftStroke, false);

            // Keys.F is bound three times in this pool: Find with mask 1, SharedFind with 0, and
            // AlignEndPoint further down with 5.
            cp.AddCommand(bar_btn_find                              , _app.EditCmds.Find                      , Keys.F, ShiftStroke, false);
            cp.AddCommand("SharedFind", _app.EditCmds.SharedFind, Keys.F, 0, false);

            cp.AddCommand(bar_btn_allHnc                            , _app.EditCmds.SetAllHarnessCode         , Keys.H, ShiftStroke, true);

            // The zoom commands use navigation and function keys (Home, End, F5, F9), all with
            // mask 1.
            cp.AddCommand(bar_btn_zoom_in                           , _app.CameraCmds.ZoomIn                  , Keys.Home, ShiftStroke, false);
            cp.AddCommand(bar_btn_zoom_out                          , _app.CameraCmds.ZoomOut                 , Keys.End, ShiftStroke, false);
            cp.AddCommand(bar_btn_zoom_area                         , _app.CameraCmds.ZoomArea                , Keys.F5, ShiftStroke, false);
            cp.AddCommand(bar_btn_zoom_all                          , _app.CameraCmds.ZoomAll                 , Keys.F9, ShiftStroke, false);

            // Drawing primitives mostly take a bare letter (mask 0), and the same letter with mask
            // 1 often holds another command. L gives a line segment and L with 1 a polyline. A
            // with 0 is a three-point arc and A with 1 SelectAll. E with 0 is an ellipse and E
            // with 1 ExtendSelection. O with 0 is a circle and O with 1 OpenProject.
            cp.AddCommand(bar_btn_add_line                          , _app.PrimitiveDrawingCmds.AddLineSegment, Keys.L, 0, true);
            cp.AddCommand(bar_btn_add_polyline                      , _app.PrimitiveDrawingCmds.AddPolyline   , Keys.L, ShiftStroke, true);
            cp.AddCommand(bar_btn_add_arc                           , _app.PrimitiveDrawingCmds.Add3PointArc  , Keys.A, 0, true);
            cp.AddCommand(bar_btn_add_circular_arc                  , _app.PrimitiveDrawingCmds.AddArc        , Keys.Q, 0, true);
            cp.AddCommand(bar_btn_add_circle                        , _app.PrimitiveDrawingCmds.AddCircle     , Keys.O, 0, true);
            cp.AddCommand(bar_btn_add_ellipse                       , _app.PrimitiveDrawingCmds.AddEllipse    , Keys.E, 0, true);
            cp.AddCommand(bar_btn_add_rectangle                     , _app.PrimitiveDrawingCmds.AddRect       , Keys.R, 0, true);
            cp.AddCommand(bar_btn_add_polygon                       , _app.PrimitiveDrawingCmds.AddPolygon    , Keys.Y, 0, true);
            cp.AddCommand(bar_btn_add_curve                         , _app.PrimitiveDrawingCmds.AddCurve      , Keys.U, 0, true);

            // Leader and dimension lines have no shortcut (Keys.None, mask 0).
            cp.AddCommand(bar_btn_leaderLine                        , _app.DrawingCmds.AddLeaderLine          , Keys.None, 0, true);

            cp.AddCommand(bar_btn_dimensionLine                     , _app.DrawingCmds.AddDimensionLine       , Keys.None, 0, true);

            // Two bar items map to the same AddText command with T and mask 0. AddTable below does
            // the same with T and mask 1, and ArrangeFollowText takes T with mask 5.
            cp.AddCommand(bar_btn_add_text                          , _app.PrimitiveDrawingCmds.AddText       , Keys.T, 0, true);
            cp.AddCommand(bar_btn_add_text_drawing                  , _app.PrimitiveDrawingCmds.AddText       , Keys.T, 0, true);
            cp.AddCommand(bar_btn_add_image                         , _app.PrimitiveDrawingCmds.AddImage      , Keys.I, ShiftCtrlStroke, true);

            cp.AddCommand(bar_btn_add_table                         , _app.PrimitiveDrawingCmds.AddTable      , Keys.T, ShiftStroke, true);
            cp.AddCommand(bar_btn_add_table_indrawing               , _app.PrimitiveDrawingCmds.AddTable      , Keys.T, ShiftStroke, true);
            // Row and column edits are button-only: Keys.None with mask 0.
            cp.AddCommand(bar_btn_add_row_up                        , _app.PrimitiveDrawingCmds.AddRowAbove   , Keys.None, 0, true);
            cp.AddCommand(bar_btn_add_row_down                      , _app.PrimitiveDrawingCmds.AddRowBelow   , Keys.None, 0, true);
            cp.AddCommand(bar_btn_add_column_left                   , _app.PrimitiveDrawingCmds.AddColLeft    , Keys.None, 0, true);
            cp.AddCommand(bar_btn_add_column_right                  , _app.PrimitiveDrawingCmds.AddColRight   , Keys.None, 0, true);
            cp.AddCommand(bar_btn_del_row                           , _app.PrimitiveDrawingCmds.DeleteRow     , Keys.None, 0, true);
            cp.AddCommand(bar_btn_del_column                        , _app.PrimitiveDrawingCmds.DeleteCol     , Keys.None, 0, true);

            cp.AddCommand(bar_btn_add_Excel                         , _app.UtilCmds.ImportExcelTable          , Keys.None, 0, true);

            // Group and Ungroup use G and U with mask 1. G with mask 5 is AddGrip, U with 0 is
            // AddCurve, and U with 5 is NewVerticalTabGroup.
            cp.AddCommand(bar_btn_group                             , _app.EditDrawingCmds.Group              , Keys.G, ShiftStroke, true);
            cp.AddCommand(bar_btn_ungroup                           , _app.EditDrawingCmds.Ungroup            , Keys.U, ShiftStroke, true);

            // The font style and alignment buttons carry no key.
            cp.AddCommand(bar_btn_font_bold                         , _app.EditDrawingCmds.Bold               , Keys.None, 0, true);
            cp.AddCommand(bar_btn_font_italic                       , _app.EditDrawingCmds.Italic             , Keys.None, 0, true);
            cp.AddCommand(bar_btn_font_underline                    , _app.EditDrawingCmds.Underline          , Keys.None, 0, true);
            cp.AddCommand(bar_btn_font_strikeout                    , _app.EditDrawingCmds.Strike             , Keys.None, 0, true);

            cp.AddCommand(bar_btn_align_left                        , _app.EditDrawingCmds.AlignLeft          , Keys.None, 0, true);
            cp.AddCommand(bar_btn_align_right                       , _app.EditDrawingCmds.AlignRight         , Keys.None, 0, true);
            cp.AddCommand(bar_btn_align_top                         , _app.EditDrawingCmds.AlignTop           , Keys.None, 0, true);
            cp.AddCommand(bar_btn_align_bottom                      , _app.EditDrawingCmds.AlignBottom        , Keys.None, 0, true);

            // Rotate, Mirror and Scale use mask 5. M alone (mask 0) is Move and M with mask 1 is
            // ExcuteShared, so the three M bindings differ only by mask.
            cp.AddCommand(bar_btn_make_rotation                     , _app.EditDrawingCmds.Rotate             , Keys.R, ShiftCtrlStroke, true);
            cp.AddCommand(bar_btn_make_mirror                       , _app.EditDrawingCmds.Mirror             , Keys.M, ShiftCtrlStroke, true);
            cp.AddCommand(bar_btn_make_scale                        , _app.EditDrawingCmds.Scale              , Keys.K, ShiftCtrlStroke, true);
            cp.AddCommand(bar_btn_move                              , _app.EditDrawingCmds.Move               , Keys.M, 0, true);

            cp.AddCommand(bar_btn_convert_shared                    , _app.SharedDrawingCmds.ExcuteShared     , Keys.M, ShiftStroke, true);

            cp.AddCommand(bar_btn_fit_endpoint                      , _app.EditDrawingCmds.AlignEndPoint      , Keys.F, ShiftCtrlStroke, true);

            cp.AddCommand(bar_btn_back_org_text_pos                 , _app.EditDrawingCmds.ArrangeFollowText  , Keys.T, ShiftCtrlStroke, true);

            // The display-order commands carry no key.
            cp.AddCommand(bar_btn_bring_front                       , _app.EditDrawingCmds.DisplayOrderBringToFront      , Keys.None, 0, true);
            cp.AddCommand(bar_btn_bring_most_front                  , _app.EditDrawingCmds.DisplayOrderBringToMostFront  , Keys.None, 0, true);
            cp.AddCommand(bar_btn_send_to_back                      , _app.EditDrawingCmds.DisplayOrderSendToBack        , Keys.None, 0, true);
            cp.AddCommand(bar_btn_send_to_most_back                 , _app.EditDrawingCmds.DisplayOrderSendToMostBack    , Keys.None, 0, true);

            cp.AddCommand(bar_btn_link_break                        , _app.EditDrawingCmds.DisConnection      , Keys.None, ShiftStroke, true);

            cp.AddCommand(bar_btn_viewSymbol                        , _app.DrawingCmds.ShowSymbol             , Keys.Insert, 0, true);

            cp.AddCommand(bar_btn_add_grip_point                    , _app.UtilCmds.AddGrip                   , Keys.G, ShiftCtrlStroke, true);
            cp.AddCommand(bar_btn_rmv_grip_point                    , _app.UtilCmds.RmvGrip                   , Keys.D, ShiftCtrlStroke, true);
            // The option filters and the harness-code filter pass false as the last argument. The
            // open/new project, camera and panel commands do the same, while most drawing and
            // editing commands pass true.
            cp.AddCommand(bar_btn_optionfilter_selection            , _app.UtilCmds.SelectionOptionFilter     , Keys.None, 0, false);
            cp.AddCommand(bar_btn_optionfilter_input                , _app.UtilCmds.InputOptionFilter         , Keys.None, 0, false);

            cp.AddCommand(bar_btn_HarnessCodefilter_input           , _app.UtilCmds.SelectionHarnessCodeFilter, Keys.None, 0, false);


            // UpdateLibrary is reachable from two bar items. This one passes mask 5 with
            // Keys.None, while barsub_library_update passes 0.
            cp.AddCommand(bar_btn_update_library                    , _app.UtilCmds.UpdateLibrary             , Keys.None, ShiftCtrlStroke, false);
            cp.AddCommand(barsub_library_update                     , _app.UtilCmds.UpdateLibrary             , Keys.None, 0, false);

            cp.AddCommand(bar_btn_windowarrange_vertical            , _app.ProjectCmds.NewVerticalTabGroup    , Keys.U, ShiftCtrlStroke, false);
            cp.AddCommand(bar_btn_windowarrange_horizontal          , _app.ProjectCmds.NewHorizontalTabGroup  , Keys.H, ShiftCtrlStroke, false);
            cp.AddCommand(bar_btn_windowarrange_spreadout           , _app.ProjectCmds.ScatterTabGroup        , Keys.I, ShiftCtrlStroke, false);

            // The panel toggles use P, O and Y with mask 5, which keeps them apart from Print (P,
            // 1), OpenProject (O, 1) and Redo (Y, 1).
            cp.AddCommand(bar_btn_panel_project                     , _app.ProjectCmds.ExpandOrShrinkProjectNavBar , Keys.P, ShiftCtrlStroke, false);
            cp.AddCommand(bar_btn_panel_output                      , _app.ProjectCmds.ExpandOrShrinkOutputTabControl , Keys.O, ShiftCtrlStroke, false);
            cp.AddCommand(bar_btn_panel_property                    , _app.EditCmds.ExecuteProperty           , Keys.Y, ShiftCtrlStroke, false);

            // コマンド操作可能状態に状態の初期化
            cp.AddNoneRequireActiveDiagramCommand(barsub_open_project);
            // Seven items go to AddNoneRequireActiveDiagramCommand, each already added by
            // AddCommand above: open and new project in both bar and barsub form,
            // barsub_library_update, and the project and output panel toggles.
            // bar_btn_update_library, the save commands and bar_btn_panel_property are not in this
            // list.
            cp.AddNoneRequireActiveDiagramCommand(barsub_new_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_open_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_new_project);
            cp.AddNoneRequireActiveDiagramCommand(barsub_library_update);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_panel_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_panel_output);

            #endregion
        }

        /// <summary>
        /// Builds the command pool for the part-symbol editor (as the 008 twin): pins, hole
        /// numbers, hole-boundary toggling, the duplicate-number check and templates.
        /// </summary>
        CmdPool GetSymbolCmdPool()
        {
            // A new pool is made on each call, so bindings added here stay out of the logic pool
            // and the other way round. That is how Keys.C with mask 0 can mean AddHoleNumber here
            // and AddConnector in the logic pool.
            CmdPool cp = new CmdPool(_app);

            // The general commands are added first, then the symbol ones. The general set uses N
            // only with mask 1 and C only with masks 1 and 4, so N and C with 0 below are new
            // combinations.
            AddGeneralCmdPool(cp);

            cp.AddCommand(bar_btn_add_symbol_pin, _app.DrawingCmds.AddSymbolPin, Keys.N, 0, true);
            cp.AddCommand(bar_btn_add_hole_number, _app.DrawingCmds.AddHoleNumber, Keys.C, 0, true);
            // The hole-boundary toggle and the hole-number check are button-only and pass false.
            // The pin, hole-number and template adds pass true.
            cp.AddCommand(bar_btn_show_or_hide_holeboundary, _app.DrawingCmds.ShowOrHideHoleBoundary, Keys.None, 0, false);
            cp.AddCommand(bar_btn_check_hole_number, _app.DrawingCmds.CheckHoleNumber, Keys.None, 0, false);
            cp.AddCommand(bar_btn_add_template, _app.DrawingCmds.AddSymbolTemplate, Keys.None, 0, true);

            // The filled pool is returned and is not stored in any field here.
            return cp;
        }

        /// <summary>
        /// 論理図のコマンドプール
        /// </summary>
        private CmdPool GetLogicCmdPool()
        {
            // As in the symbol pool, a new instance is built on _app and then filled with the
            // general commands.
            CmdPool cp = new ProjectSystem.CmdPool(_app);

            AddGeneralCmdPool(cp);

            // These are declared again because the masks in AddGeneralCmdPool are local to that
            // method. The values match: 1, 4 and 5.
            int ShiftStroke = 1 << 0;
            int ControlStroke = 1 << 2;
            int ShiftCtrlStroke = ShiftStroke | ControlStroke;

            #region 論理図のコマンドプール

            cp.AddCommand(bar_btn_add_device                        , _app.DrawingCmds.AddDevice              , Keys.D, 0, true);

            cp.AddCommand(bar_btn_add_plug                          , _app.DrawingCmds.AddConnector           , Keys.C, 0, true);
            cp.AddCommand(bar_btn_add_inline                        , _app.DrawingCmds.AddInlineConnector     , Keys.I, 0, true);

            cp.AddCommand(bar_btn_add_pin                           , _app.DrawingCmds.AddPin                 , Keys.P, 0, true);

            cp.AddCommand(bar_btn_add_wire                          , _app.DrawingCmds.AddWire                , Keys.W, 0, true);
            cp.AddCommand(bar_btn_add_net                           , _app.DrawingCmds.AddNet                 , Keys.N, 0, true);

            // S with mask 0 adds a center-strip splice and S with 4 a split splice. The general
            // pool already holds S with 1 (save) and 5 (save all).
            cp.AddCommand(bar_btn_add_centerstrip                   , _app.DrawingCmds.AddCenterStripSplice   , Keys.S, 0, true);
            cp.AddCommand(bar_btn_add_splice                        , _app.DrawingCmds.AddSplitSplice         , Keys.S, ControlStroke, true);

            // Multicore twist, shield and coax use the number-row keys D1 to D3 with mask 1.
            cp.AddCommand(bar_btn_add_twist                         , _app.DrawingCmds.AddMulticoreTwist      , Keys.D1, ShiftStroke, true);
            cp.AddCommand(bar_btn_add_shield                        , _app.DrawingCmds.AddMulticoreShield     , Keys.D2, ShiftStroke, true);
            cp.AddCommand(bar_btn_add_coax                          , _app.DrawingCmds.AddMulticoreCoax       , Keys.D3, ShiftStroke, true);

            // G and V with mask 0 add gold and silver plate. The general pool uses G with masks 1
            // and 5 and V with masks 1 and 4.
            cp.AddCommand(bar_btn_make_gold_plate                   , _app.DrawingCmds.AddPlateGold           , Keys.G, 0, true);
            cp.AddCommand(bar_btn_make_silver_plate                 , _app.DrawingCmds.AddPlateSilver         , Keys.V, 0, true);

            // These three are registered by string name with no bar item. U and R with mask 4 are
            // not used in the general pool, and R with mask 1 is used only by ExcuteUnShared.
            cp.AddCommand("UltraSonic"                              , _app.DrawingCmds.AddUltraSonic          , Keys.U, ControlStroke, true);
            cp.AddCommand("RingTerminal"                            , _app.DrawingCmds.AddRingTerminal        , Keys.R, ControlStroke, true);

            cp.AddCommand("ExcuteUnShared"                          , _app.SharedDrawingCmds.ExcuteUnShared   , Keys.R, ShiftStroke, true);

            // Analysis, simulation, XML export and CATIA data input have no shortcut. Each passes
            // a member of its command object: CircuitConnectionAnaylsis, CircuitSimulation or Do.
            cp.AddCommand(bar_btn_Connection                        , _app.SimuationCmd.CircuitConnectionAnaylsis       , Keys.None, 0, true);
            cp.AddCommand(bar_btn_VoltageDropWireProtection         , _app.SimuationCmd.CircuitSimulation, Keys.None, 0, true);

            cp.AddCommand(bar_btn_XmlExport                         , _app.XmlExportCmd.Do                            , Keys.None, 0, true);

            cp.AddCommand(bar_btn_CATIADataInput                    , _app.CATIADataInputCmd.Do                            , Keys.None, 0, true);

            // LibraryHotKey sits on X with mask 1, and UnitRequest below on D with mask 1, apart
            // from AddDevice on D with mask 0.
            cp.AddCommand(bar_btn_LibraryHotKey                     , _app.LibraryHotKeyCmdMgr.Do, Keys.X, ShiftStroke, true);

            cp.AddCommand(bar_btn_UnitRequest                       , _app.RequestCmdMgr.Do, Keys.D, ShiftStroke, true);

            // Auto-arrange is button-only (Keys.None, mask 0).
            cp.AddCommand(barBtnAutoArrage                          , _app.AutoArrageWithWireListCmdMgr.Do, Keys.None, 0, true);
           
            #endregion

            // The returned pool holds the general commands plus the logic-diagram ones added
            // above.
            return cp;
        }
        #endregion


    }
}
