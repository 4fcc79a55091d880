/*
 * Builds the two command pools the package editor uses: one for manufacturing mode and one for
 * sub-circuit mode. It also handles a check item that shows or hides the drawing's grid layer.
 * Each AddCommand call pairs a ribbon item, or a plain string name, with a handler delegate taken
 * from one of the command groups on this._app, plus a key and an integer flag value. The
 * manufacturing pool is layered on top of the commands that AddGeneralCmdPool puts in first, while
 * the sub-circuit pool starts empty. Both methods return a new pool object and store nothing
 * themselves.
 */
using DevExpress.XtraEditors;
// using Gui.Scene; (no file declares this namespace)
using ProjectSystem;
using PanelUI;
// using CircuitDesignPackage.Command; (no file declares this namespace)
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.NavigationBar; (no file declares this namespace)
using DevExpress.XtraBars;
using System.CodeDom;
using CircuitDesignPresentor;
// using Lemonade.CadSytemInterface; (no file declares this namespace)

namespace Gui.Editor
{
    using System.Windows.Forms;

    public partial class PackageEditor : XtraUserControl
    {
        #region RibbonPage 사용자 핸들러함수

        // 제조모드 명령어
        private CmdPool GetMfgCmdPool()
        {
            // Each call builds a new pool bound to the current application instance.
            var cmdPool = new CmdPool(this._app);

            // The general commands are registered first and the manufacturing commands are added
            // after them into the same pool.
            AddGeneralCmdPool(cmdPool);

            // c and s go into the fourth argument of AddCommand next to a key. Most calls pass 0
            // there, which sets no bits, so the key is registered alone.
            const int c = 1;
            const int s = 4;
            const int a = 2;
            // cs is the bitwise union of c and s, so 1 | 4 gives 5; the values are separate bits
            // so they can be combined without overlap.
            const int cs = c | s;

            // Report, BOM, Excel import and part-number report come from UtilCmds and take the
            // four-argument form. Each passes Keys.None with 0, so they are reached only through
            // their buttons.
            cmdPool.AddCommand(this.bar_btn_ECD, new CmdPool.ExcuteCommand(this._app.UtilCmds.ViewLogicReport), Keys.None, 0);
            // The DXF and PDF save commands are the only button-bound entries in this block that
            // pass an explicit false as the fifth argument. GetSubCmdPool registers these same two
            // buttons again with identical arguments, so each pool holds its own binding for them.
            cmdPool.AddCommand(this.bar_btn_saveDrawing_DXF, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveFile_Sub_Dxf), Keys.None, 0, false);
            cmdPool.AddCommand(this.bar_btn_saveDrawing_PDF, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveFile_Sub_Pdf), Keys.None, 0, false);
            // ViewMfgBom and MFGPartNumberReport are the manufacturing-specific reports.
            // ViewLogicReport above is bound to the ECD button.
            cmdPool.AddCommand(this.bar_btn_MFGBom, new CmdPool.ExcuteCommand(this._app.UtilCmds.ViewMfgBom), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_add_Excel, new CmdPool.ExcuteCommand(this._app.UtilCmds.ImportExcelTable), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_MFGPartNumberReport, new CmdPool.ExcuteCommand(this._app.UtilCmds.MFGPartNumberReport), Keys.None, 0);

            // Segment and node insertion get the single keys S and N with flag 0.
            // AddGeneralCmdPool has already filled this same pool, so check any new key and flag
            // pair against both places before adding it.
            cmdPool.AddCommand(this.bar_btn_segment, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddSegment), Keys.S, 0);
            // The fake segment uses its own handler, AddFakeSegment, and has no shortcut. Only the
            // plain segment above is on S.
            cmdPool.AddCommand(this.bar_btn_fakeSegment, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddFakeSegment), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_insertNode, new CmdPool.ExcuteCommand(this._app.DrawingCmds.InsertNode), Keys.N, 0);
            // Path finding between two nodes has no shortcut. The separate path analysis further
            // down uses the _MFG handler instead.
            cmdPool.AddCommand(this.bar_btn_findPath, new CmdPool.ExcuteCommand(this._app.DrawingCmds.FindPathNodetoNode), Keys.None, 0);
            // Commands registered by string name have no ribbon button and are reached only
            // through their shortcut or by name.
            cmdPool.AddCommand("NotInputLengthSegment", new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddNotInputLengthSegment), Keys.H, 0, true);

            // 단자단면정보 수정용 명령
            // MFG단면정보에만 한 라인 삽입
            cmdPool.AddCommand("InsertCavityInfoRow", new CmdPool.ExcuteCommand(this._app.DrawingCmds.InsertCavityInfoRow), Keys.D1, c, true);
            // This command shares the c modifier with the insert command above; only the key, D2
            // against D1, tells the two apart.
            cmdPool.AddCommand("RemoveCavityInfoRow", new CmdPool.ExcuteCommand(this._app.DrawingCmds.RemoveCavityInfoRow), Keys.D2, c, true);

            // Connector and joint placement use the C and J keys with flag 0, and the connector
            // goes through the manufacturing handler AddMfgConnector. These references drop the
            // this. prefix but point at the same kind of designer bar items as the lines above.
            cmdPool.AddCommand(bar_btn_connector, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddMfgConnector), Keys.C, 0);
            cmdPool.AddCommand(bar_btn_joint, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddJoint), Keys.J, 0);
            cmdPool.AddCommand(bar_btn_terminal, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddTerminal), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_SubMaterial, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddMfgSubMaterial), Keys.None, 0);
            // ColorOff and ColorOn are two buttons with separate handlers, DeleteCavityColor and
            // CreateCavityColor. Each press therefore performs one fixed direction rather than
            // flipping a state, and ColorText has its own visibility handler.
            cmdPool.AddCommand(bar_btn_ColorOff, new CmdPool.ExcuteCommand(this._app.DrawingCmds.DeleteCavityColor), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_ColorOn, new CmdPool.ExcuteCommand(this._app.DrawingCmds.CreateCavityColor), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_ColorText, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ColorTextVisible), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_inputoption, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddMfgInputOption), Keys.None, 0);

            // Tube, clip and jig each have an Add handler, and editing an existing jig is a
            // separate command, EditJig. None of these four has a shortcut.
            cmdPool.AddCommand(bar_btn_tube, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddTube), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_clip, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddClip), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_jig, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddJig), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_Jig_Edit, new CmdPool.ExcuteCommand(this._app.DrawingCmds.EditJig), Keys.None, 0);

            // The covering materials each map to their own DrawingCmds handler, except that
            // barBtn_Tape is bound to AddCrossTape.
            cmdPool.AddCommand(barBtn_Tape, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddCrossTape), Keys.None, 0);
            cmdPool.AddCommand(barBtn_Sleeving, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddSleeving), Keys.None, 0);
            cmdPool.AddCommand(barBtn_Spiralwrap, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddSprialwrap), Keys.None, 0);
            cmdPool.AddCommand(barBtn_Protector, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddProtector), Keys.None, 0);
            cmdPool.AddCommand(barBtn_Grommet, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddGrommet), Keys.None, 0);

            cmdPool.AddCommand(barBtn_markingTape, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddMarkingTape), Keys.None, 0);
            // barBtn_crossTape also runs AddCrossTape, so this button and barBtn_Tape above invoke
            // the same handler.
            cmdPool.AddCommand(barBtn_crossTape, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddCrossTape), Keys.None, 0);
            cmdPool.AddCommand(barBtn_bundleTape, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddBundleTape), Keys.None, 0);
            // Miscellaneous items come in two variants: AddEtcOnNode for nodes and AddEtcOnSegment
            // for segments.
            cmdPool.AddCommand(barBtn_AttachOnNodeEtc, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddEtcOnNode), Keys.None, 0);
            cmdPool.AddCommand(barBtn_AttachOnSegmentEtc, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddEtcOnSegment), Keys.None, 0);

            // The layout move, rotate, split and merge commands and the relation command come from
            // EditCmds rather than DrawingCmds. All five have no shortcut.
            cmdPool.AddCommand(this.bar_btn_edit_layout_move, new CmdPool.ExcuteCommand(this._app.EditCmds.ExecuteMoveLayout), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_edit_layout_rotate, new CmdPool.ExcuteCommand(this._app.EditCmds.ExecuteRotationLayout), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_edit_layout_split, new CmdPool.ExcuteCommand(this._app.EditCmds.ExecuteSplitLayout), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_edit_layout_merge, new CmdPool.ExcuteCommand(this._app.EditCmds.ExecuteMergeLayout), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_relation, new CmdPool.ExcuteCommand(this._app.EditCmds.ExecuteRelation), Keys.None, 0);
            // Scale uses the combined cs modifier with K, the same shortcut that scale has in the
            // sub-circuit pool.
            cmdPool.AddCommand(this.bar_btn_make_scale_all, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Scale), Keys.K, cs);
            // ScaleEach has no shortcut, unlike Scale just above, which is on K with cs (5).
            cmdPool.AddCommand(this.bar_btn_make_scale_each, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.ScaleEach), Keys.None, 0);
            // Segment lengthening comes from DrawingCmds, even though it sits among the
            // EditDrawingCmds scale entries.
            cmdPool.AddCommand(this.bar_btn_Lengthen, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SegmentLengthen), Keys.None, 0);
            // Changing the connector type has three manufacturing-specific handlers, one each for
            // text, table and symbol presentation, each on its own button.
            cmdPool.AddCommand(this.bar_btn_edit_connectortype_text, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ChangeConnectorType_Text_MFG), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_edit_connectortype_table, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ChangeConnectorType_Table_MFG), Keys.None, 0);
            cmdPool.AddCommand(this.bar_btn_edit_connectortype_symbol, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ChangeConnectorType_Symbol_MFG), Keys.None, 0);
            // AddSymbolDrawings is on a different button from the ShowSymbol view command
            // registered below.
            cmdPool.AddCommand(bar_btn_AddSymbolDrawings, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddSymbolDrawings), Keys.None, 0);

            // OpenProperty is button-only here. The sub-circuit pool reaches properties through
            // EditCmds.ExecuteProperty instead.
            cmdPool.AddCommand(bar_btn_openProperty, new CmdPool.ExcuteCommand(this._app.DrawingCmds.OpenProperty), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_viewSymbol, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ShowSymbol), Keys.Insert, 0);
            cmdPool.AddCommand(bar_btn_Label, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddLabel), Keys.Insert, 0);
            cmdPool.AddCommand(bar_btn_grommet, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddETC), Keys.None, 0);

            // The analysis and report buttons in this block all bind the _MFG variants of their
            // DrawingCmds handlers, and none has a shortcut.
            cmdPool.AddCommand(bar_btn_FindPathAnalysis, new CmdPool.ExcuteCommand(this._app.DrawingCmds.FindPathAnalysis_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_SegmentWire, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SegmentWire_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_ViewInline, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ViewInline_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_SwapConnector, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SwapConnector_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_WireConnection, new CmdPool.ExcuteCommand(this._app.DrawingCmds.WireConnection_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_OptimalPathReport, new CmdPool.ExcuteCommand(this._app.DrawingCmds.OptimalPathReport_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_ItemAnalysis, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ItemAnalysis_MFG), Keys.None, 0);
            // Single harness design also uses an _MFG handler. The integration command on the next
            // line has no _MFG suffix.
            cmdPool.AddCommand(bar_btn_singleharness, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SingleHarnessDesign_MFG), Keys.None, 0);
            cmdPool.AddCommand(bar_btn_CatiaIntegration, new CmdPool.ExcuteCommand(this._app.DrawingCmds.CatiaIntegration), Keys.None, 0);
            // 미리보기 관련 시연용 코드
            barCheckItem_viewGridPoint.CheckedChanged += BarCheckItem_viewGridPoint_CheckedChanged;
            // The two view check items are connected straight to CheckedChanged handlers instead
            // of going through cmdPool. Their effect therefore happens on the event, outside the
            // pool's own dispatch.
            barCheckItem_viewSegmentText.CheckedChanged += BarCheckItem_viewSegmentText_CheckedChanged;

            // 시연용 모듈
            cmdPool.AddCommand("도윤1", new CmdPool.ExcuteCommand(this._app.DrawingCmds.YBK1), Keys.F10, 0, false);
            // The demonstration entries are registered by string name only, on the function keys
            // F10 to F12 with flag 0 and false as the fifth argument.
            cmdPool.AddCommand("태오2", new CmdPool.ExcuteCommand(this._app.DrawingCmds.ICS2), Keys.F11, 0, false);
            cmdPool.AddCommand("서연3", new CmdPool.ExcuteCommand(this._app.DrawingCmds.SJM3), Keys.F12, 0, false);
            // This entry reuses F11, but with s (4) as its flag value. It differs from the F11
            // entry two lines up only by that flag.
            cmdPool.AddCommand("하람4", new CmdPool.ExcuteCommand(this._app.DrawingCmds.LHJ4), Keys.F11, s, false);

            // The caller receives a pool that holds the general commands followed by every
            // manufacturing registration above, in that order.
            return cmdPool;
        }
        #endregion

        // 서브회로에서 사용하는 명령
        private CmdPool GetSubCmdPool()
        {
            // The sub-circuit pool is built on its own, without the general commands the
            // manufacturing pool adds.
            var cmdPool = new CmdPool(this._app);

            // These c, s and cs values repeat the ones in GetMfgCmdPool as separate local
            // constants. Scale on K with cs means the same pair in both pools, but changing one
            // method's constants does not change the other.
            const int c = 1;
            const int s = 4;
            const int cs = c | s;

            // 부회로일반
            cmdPool.AddCommand(bar_btn_import_dwg_dxf, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.ImportDxfDwg), Keys.None, 0, false);
            // In the sub-circuit pool most editing shortcuts use the c modifier, and the last
            // argument is false for every command.
            cmdPool.AddCommand(bar_btn_print, new CmdPool.ExcuteCommand(this._app.ReportCmds.Print), Keys.P, c, false);

            // OpenProject is bound to O with c here. The same pair is repeated for the second
            // open-project item on the next call.
            cmdPool.AddCommand(bar_btn_open_project, new CmdPool.ExcuteCommand(this._app.ProjectCmds.OpenProject), Keys.O, c, false);
            // Two ribbon items open a project; both get the same handler and the same shortcut so
            // either entry point behaves identically.
            cmdPool.AddCommand(barsub_open_project, new CmdPool.ExcuteCommand(this._app.ProjectCmds.OpenProject), Keys.O, c, false);
            // Undo and redo sit on Z and Y with c, and copy and paste on C and V with c.
            cmdPool.AddCommand(bar_btn_undo, new CmdPool.ExcuteCommand(this._app.EditCmds.Undo), Keys.Z, c, false);
            cmdPool.AddCommand(bar_btn_redo, new CmdPool.ExcuteCommand(this._app.EditCmds.Redo), Keys.Y, c, false);
            cmdPool.AddCommand(bar_btn_copy, new CmdPool.ExcuteCommand(this._app.EditCmds.Copy), Keys.C, c, false);
            cmdPool.AddCommand(bar_btn_paste, new CmdPool.ExcuteCommand(this._app.EditCmds.Paste), Keys.V, c, false);
            // Delete and SelectAll are registered by string name with no ribbon item. Delete is
            // the only entry in this block with flag 0, so it uses the plain Delete key.
            cmdPool.AddCommand("Delete", new CmdPool.ExcuteCommand(this._app.EditCmds.Delete), Keys.Delete, 0, false);
            cmdPool.AddCommand("SelectAll", new CmdPool.ExcuteCommand(this._app.EditCmds.SelectAll), Keys.A, c, false);
            cmdPool.AddCommand(bar_btn_find, new CmdPool.ExcuteCommand(this._app.EditCmds.Find), Keys.F, c, false);

            // The zoom commands come from CameraCmds and all use the c flag, on Home, End, F5 and
            // F9.
            cmdPool.AddCommand(bar_btn_zoom_in, new CmdPool.ExcuteCommand(this._app.CameraCmds.ZoomIn), Keys.Home, c, false);
            cmdPool.AddCommand(bar_btn_zoom_out, new CmdPool.ExcuteCommand(this._app.CameraCmds.ZoomOut), Keys.End, c, false);
            cmdPool.AddCommand(bar_btn_zoom_area, new CmdPool.ExcuteCommand(this._app.CameraCmds.ZoomArea), Keys.F5, c, false);
            cmdPool.AddCommand(bar_btn_zoom_all, new CmdPool.ExcuteCommand(this._app.CameraCmds.ZoomAll), Keys.F9, c, false);

            // Primitive shapes use single letters with flag 0. Several of these letters (L, A, O,
            // T, U, R, Y, M) also appear in this pool with c or cs, so the flag value is the only
            // thing that separates those bindings.
            cmdPool.AddCommand(bar_btn_add_line, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddLineSegment), Keys.L, 0, false);
            // Polyline shares L with the line command above. The c flag tells them apart: L with 0
            // gives a line, L with c gives a polyline.
            cmdPool.AddCommand(bar_btn_add_polyline, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddPolyline), Keys.L, c, false);
            cmdPool.AddCommand(bar_btn_add_arc, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.Add3PointArc), Keys.A, 0, false);
            cmdPool.AddCommand(bar_btn_add_circular_arc, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddArc), Keys.Q, 0, false);
            cmdPool.AddCommand(bar_btn_add_circle, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddCircle), Keys.O, 0, false);
            cmdPool.AddCommand(bar_btn_add_ellipse, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddEllipse), Keys.E, 0, false);
            cmdPool.AddCommand(bar_btn_add_rectangle, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddRect), Keys.R, 0, false);
            cmdPool.AddCommand(bar_btn_add_polygon, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddPolygon), Keys.Y, 0, false);
            cmdPool.AddCommand(bar_btn_add_curve, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddCurve), Keys.U, 0, false);

            // Leader and dimension lines come from DrawingCmds, not PrimitiveDrawingCmds, and have
            // no shortcut.
            cmdPool.AddCommand(bar_btn_leaderLine, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddLeaderLine), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_dimensionLine, new CmdPool.ExcuteCommand(this._app.DrawingCmds.AddDimensionLine), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_add_text, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddText), Keys.T, 0, false);
            // Both text buttons run the same AddText handler with the same shortcut, so the two
            // ribbon locations do the same thing.
            cmdPool.AddCommand(bar_btn_add_text_drawing, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddText), Keys.T, 0, false);
            // Image insertion uses the cs flag on I. Tables use T with c, and text uses T with 0.
            cmdPool.AddCommand(bar_btn_add_image, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddImage), Keys.I, cs, false);
            cmdPool.AddCommand(bar_btn_add_table, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddTable), Keys.T, c, false);
            // Both table buttons run the same AddTable handler with the same shortcut, so the two
            // ribbon locations do the same thing.
            cmdPool.AddCommand(bar_btn_add_table_indrawing, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddTable), Keys.T, c, false);
            // The table row and column editing commands have no shortcut. They come from
            // PrimitiveDrawingCmds, like AddTable above.
            cmdPool.AddCommand(bar_btn_add_row_up, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddRowAbove), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_add_row_down, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddRowBelow), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_add_column_left, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddColLeft), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_add_column_right, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.AddColRight), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_del_row, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.DeleteRow), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_del_column, new CmdPool.ExcuteCommand(this._app.PrimitiveDrawingCmds.DeleteCol), Keys.None, 0, false);

            // Group and ungroup are on G and U with c. U with 0 belongs to the curve command, and
            // U with cs to the vertical tab group.
            cmdPool.AddCommand(bar_btn_group, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Group), Keys.G, c, false);
            cmdPool.AddCommand(bar_btn_ungroup, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Ungroup), Keys.U, c, false);
            // The four font style commands from EditDrawingCmds are button-only.
            cmdPool.AddCommand(bar_btn_font_bold, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Bold), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_font_italic, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Italic), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_font_underline, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Underline), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_font_strikeout, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Strike), Keys.None, 0, false);

            // The four alignment commands are button-only as well.
            cmdPool.AddCommand(bar_btn_align_left, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.AlignLeft), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_align_right, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.AlignRight), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_align_top, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.AlignTop), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_align_bottom, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.AlignBottom), Keys.None, 0, false);
            // Rotate, mirror and scale all use cs. For example, rotate is R with 5, while the
            // rectangle above is R with 0.
            cmdPool.AddCommand(bar_btn_make_rotation, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Rotate), Keys.R, cs, false);
            cmdPool.AddCommand(bar_btn_make_mirror, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Mirror), Keys.M, cs, false);
            cmdPool.AddCommand(bar_btn_make_scale, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Scale), Keys.K, cs, false);

            // Move is M with flag 0, and mirror is M with cs (5). The four display-order commands
            // after it have no shortcut.
            cmdPool.AddCommand(bar_btn_move, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.Move), Keys.M, 0, false);
            cmdPool.AddCommand(bar_btn_bring_front, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.DisplayOrderBringToFront), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_bring_most_front, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.DisplayOrderBringToMostFront), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_send_to_back, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.DisplayOrderSendToBack), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_send_to_most_back, new CmdPool.ExcuteCommand(this._app.EditDrawingCmds.DisplayOrderSendToMostBack), Keys.None, 0, false);

            // Window arrangement and panel commands all use the combined cs modifier.
            cmdPool.AddCommand(bar_btn_windowarrange_vertical, new CmdPool.ExcuteCommand(this._app.ProjectCmds.NewVerticalTabGroup), Keys.U, cs, false);
            // The tab group and panel toggles in this block come from ProjectCmds, apart from the
            // property panel, which goes through EditCmds.ExecuteProperty.
            cmdPool.AddCommand(bar_btn_windowarrange_horizontal, new CmdPool.ExcuteCommand(this._app.ProjectCmds.NewHorizontalTabGroup), Keys.H, cs, false);
            cmdPool.AddCommand(bar_btn_windowarrange_spreadout, new CmdPool.ExcuteCommand(this._app.ProjectCmds.ScatterTabGroup), Keys.I, cs, false);
            cmdPool.AddCommand(bar_btn_panel_project, new CmdPool.ExcuteCommand(this._app.ProjectCmds.ExpandOrShrinkProjectNavBar), Keys.P, cs, false);
            cmdPool.AddCommand(bar_btn_panel_output, new CmdPool.ExcuteCommand(this._app.ProjectCmds.ExpandOrShrinkOutputTabControl), Keys.O, cs, false);
            cmdPool.AddCommand(bar_btn_panel_property, new CmdPool.ExcuteCommand(this._app.EditCmds.ExecuteProperty), Keys.Y, cs, false);

            // These four commands are marked as usable without an active drawing, so opening a
            // project and toggling the project and output panels work before any diagram is open;
            // every other command in this pool still needs one.
            cmdPool.AddNoneRequireActiveDiagramCommand(barsub_open_project);
            // AddNoneRequireActiveDiagramCommand is given the same bar item objects already passed
            // to AddCommand. An item must be referenced by that same field for the exemption to
            // apply to it.
            cmdPool.AddNoneRequireActiveDiagramCommand(bar_btn_open_project);
            cmdPool.AddNoneRequireActiveDiagramCommand(bar_btn_panel_project);
            cmdPool.AddNoneRequireActiveDiagramCommand(bar_btn_panel_output);
            // SubECD and everything registered after it are not in the exemption list above. They
            // keep the pool's default requirement for an active drawing.
            cmdPool.AddCommand(bar_btn_subECD, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SubECD), Keys.None, 0, false);
            // These save commands use the same handlers and arguments as in the manufacturing
            // pool, so both modes export the drawing the same way.
            cmdPool.AddCommand(bar_btn_saveDrawing_DXF, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveFile_Sub_Dxf), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_saveDrawing_PDF, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveFile_Sub_Pdf), Keys.None, 0, false);
            // Group data has save and load handlers per format: the plain pair, then text and
            // Excel pairs. Each format has its own handler in both directions.
            cmdPool.AddCommand(bar_btn_saveGroup, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveGroup), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_loadGroup, new CmdPool.ExcuteCommand(this._app.DrawingCmds.LoadGroup), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_saveGroupByTxt, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveGroupByTxt), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_saveGroupByExcel, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveGroupByExcel), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_loadGroupByTxt, new CmdPool.ExcuteCommand(this._app.DrawingCmds.LoadGroupByTxt), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_loadGroupByExcel, new CmdPool.ExcuteCommand(this._app.DrawingCmds.LoadGroupByExcel), Keys.None, 0, false);
            // Group insertion is bound to G with flag 0, unlike grouping, which is on G with c.
            cmdPool.AddCommand(bar_btn_insertGroup, new CmdPool.ExcuteCommand(this._app.DrawingCmds.InsertGroup), Keys.G, 0, false);
            // The view commands for wire colour, layout drawing, sub check and sub drawing are all
            // button-only. SaveSubDrawing follows them.
            cmdPool.AddCommand(bar_btn_viewWireColor, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ViewWireColor), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_viewGroupDrawing, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ViewLayoutDrawing), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_subCheck, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ViewSubCheck), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_ViewSubDrawing, new CmdPool.ExcuteCommand(this._app.DrawingCmds.ViewSubDrawing), Keys.None, 0, false);
            cmdPool.AddCommand(bar_btn_SaveSubDrawing, new CmdPool.ExcuteCommand(this._app.DrawingCmds.SaveSubDrawing), Keys.None, 0, false);

            // 시연용 모듈
            cmdPool.AddCommand("태오", new CmdPool.ExcuteCommand(this._app.DrawingCmds.ICS_sub), Keys.F12, 0, false);
            // F11 and F12 with flag 0 are also used by the demonstration entries of GetMfgCmdPool.
            // Each method builds its own pool object, so the two sets of bindings live in
            // different pools.
            cmdPool.AddCommand("태오2", new CmdPool.ExcuteCommand(this._app.DrawingCmds.ICS_sub2), Keys.F11, 0, false);
            // This string-named command runs DrawingCmds.subGroupping, which is a different
            // handler from the Group button above, bound to EditDrawingCmds.Group.
            cmdPool.AddCommand("Group", new CmdPool.ExcuteCommand(this._app.DrawingCmds.subGroupping), Keys.G, 0, false);

            // The returned pool holds only the registrations made in this method, with the four
            // items marked as not needing an active drawing.
            return cmdPool;
        }

        // 화면 보이기/숨기기
        private void BarCheckItem_viewGridPoint_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // With no active drawing there is no layer to change, so the toggle returns without
            // touching anything; the check state of the button stays as the user set it.
            if (this._app.ActiveCAD == null) return;
            // The layer is looked up by name on each toggle rather than kept in a field. This way
            // the toggle always acts on whichever drawing is active at the moment of the click.
            var layer = this._app.ActiveCAD.FigureContainer.GetLayer("CircuitGridLayer");
            // A drawing without a layer named "CircuitGridLayer" is left as is; the name must
            // match the layer name used by the drawing exactly.
            if (layer == null) return;
            // The cast relies on sender being the grid check item. In this file the handler is
            // attached only to barCheckItem_viewGridPoint's CheckedChanged event.
            var btn = sender as DevExpress.XtraBars.BarCheckItem;
            // The layer visibility follows the button's new checked state, so checking shows the
            // grid and unchecking hides it.
            if (btn.Checked)
                layer.CanVisible = true;
            else
                layer.CanVisible = false;
            // The layer flag alone does not refresh the view, so a full render of the active
            // drawing follows every toggle; it runs only after both null checks have passed.
            this._app.ActiveCAD.RenderAll(true);
        }
    }
}
