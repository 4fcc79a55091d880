/*
 * Binds the ribbon's bar items to editor commands and keyboard shortcuts in the application's
 * shared command pool, and routes every registered button click back through that pool. The pool
 * is shared state: the same `CmdPool` instance is filled at registration and later queried by the
 * click handler, which also checks whether the item may run without an active design. The
 * Add…Service methods each build a controller or service from the form's check items, panels and
 * controls. The three Activate methods switch the form between the Logic, Symbol and MFG modules
 * by toggling ribbon page groups, buttons and nav bar groups and by swapping the panel hosted in
 * the project tree container. On closing, the form closes all documents, persists skin and quick
 * access menus, and releases graphics, network and hook resources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Data;
using DevExpress.XtraRichEdit;
using DevExpress.XtraNavBar;
using AccessConfigService;

using ProjectSystem;
using PythonScriptSupport;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.IMessage; (no file declares this namespace)
// using CadControl; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using ZenbeNex;
using DevExpress.XtraEditors.Controls;
// using Lemonade.View; (no file declares this namespace)
// using SettingTest; (no file declares this namespace)
using DevExpress.XtraPdfViewer;
using CommPackage;
using CircuitDesignMain;

namespace CircuitDesignMain
{
    public partial class CircuitEditorApp : RibbonForm
    {
        private void InitCommands()
        {
            // Modifier values are bit flags combined with OR, so CtrlShift is 1 | 4 = 5. Together
            // with the key, this modifier value is what distinguishes otherwise identical
            // shortcuts below.
            int Ctrl = 1;
            int Shift = 4;
            int CtrlShift = Ctrl | Shift;

            // Every registration below goes into this one pool owned by `_app`. `ButtonItem_Click`
            // later looks commands up in the same pool by bar item.
            CmdPool cp = _app.DiagramCommands;

            // Each call pairs a bar item, or a string name, with a command delegate, a key and an
            // int modifier. `Keys.None` with `(int)Keys.None`, which is 0, gives a command no
            // shortcut key and no modifier.
            cp.AddCommand(bar_btn_import_dwg_dxf, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.ImportDxfDwg), Keys.None                        , (int)Keys.None, true);
            cp.AddCommand(bar_btn_print,            new CmdPool.ExcuteCommand(_app.ReportCmds.Print),            System.Windows.Forms.Keys.P	          , Ctrl, true);
            // Open and New are registered for both the ribbon button and the submenu item with the
            // same Ctrl+O and Ctrl+N keys. Each item is a separate entry in the pool that points
            // to the same delegate.
            cp.AddCommand(bar_btn_open_project,    new CmdPool.ExcuteCommand(_app.ProjectCmds.OpenProject),     System.Windows.Forms.Keys.O          , Ctrl, false);
            cp.AddCommand(bar_btn_new_project,     new CmdPool.ExcuteCommand(_app.ProjectCmds.CreateProject),   System.Windows.Forms.Keys.N	      , Ctrl, false);
            // The S key carries four commands told apart only by modifier: Ctrl (1) saves the
            // active design, Ctrl+Shift (5) saves all, no modifier (0) adds a center strip splice,
            // and Shift (4) adds a split splice.
            cp.AddCommand(bar_btn_save,            new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveActiveDesign),            System.Windows.Forms.Keys.S	          , Ctrl, true);
            cp.AddCommand(bar_btn_save_all,        new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveAll),          System.Windows.Forms.Keys.S	          , CtrlShift, true);
            cp.AddCommand(barsub_open_project,     new CmdPool.ExcuteCommand(_app.ProjectCmds.OpenProject),     System.Windows.Forms.Keys.O          , Ctrl, false);
            cp.AddCommand(barsub_new_project,      new CmdPool.ExcuteCommand(_app.ProjectCmds.CreateProject),   System.Windows.Forms.Keys.N		      , Ctrl, false);
            cp.AddCommand(barsub_save,             new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveActiveDesign),            System.Windows.Forms.Keys.S	          , Ctrl, true);
            cp.AddCommand(barsub_save_all,         new CmdPool.ExcuteCommand(_app.ProjectCmds.SaveAll),          System.Windows.Forms.Keys.S	          , CtrlShift, true);

            cp.AddCommand(bar_btn_undo,            new CmdPool.ExcuteCommand(_app.EditCmds.Undo),               System.Windows.Forms.Keys.Z	          , Ctrl, true);
            cp.AddCommand(bar_btn_redo,            new CmdPool.ExcuteCommand(_app.EditCmds.Redo),               System.Windows.Forms.Keys.Y	          , Ctrl, true);
            cp.AddCommand(bar_btn_copy,            new CmdPool.ExcuteCommand(_app.EditCmds.Copy),               System.Windows.Forms.Keys.C	          , Ctrl, true);
            cp.AddCommand(bar_btn_paste,           new CmdPool.ExcuteCommand(_app.EditCmds.Paste),              System.Windows.Forms.Keys.V	          , Ctrl, true);
            // These commands are registered under a string name rather than a bar item, so no
            // ribbon button in this form carries them. They are bound through the pool by their
            // name and key.
            cp.AddCommand("Delete",           new CmdPool.ExcuteCommand(_app.EditCmds.Delete),             System.Windows.Forms.Keys.Delete      , (int)Keys.None, true);
            cp.AddCommand("SelectAll",       new CmdPool.ExcuteCommand(_app.EditCmds.SelectAll),          System.Windows.Forms.Keys.A	          , Ctrl, true);
            cp.AddCommand("ExtendSelection", new CmdPool.ExcuteCommand(_app.EditCmds.ExtendSelection),    System.Windows.Forms.Keys.E	          , Ctrl, false);
            cp.AddCommand(bar_btn_find,              new CmdPool.ExcuteCommand(_app.EditCmds.Find),              System.Windows.Forms.Keys.F	          , Ctrl, true);
            // SharedFind uses F with modifier 0, while Find uses F with Ctrl (1). The two
            // shortcuts differ only in the modifier value.
            cp.AddCommand("SharedFind",       new CmdPool.ExcuteCommand(_app.EditCmds.SharedFind),        System.Windows.Forms.Keys.F	          , (int)Keys.None, true);
            cp.AddCommand("SetAllHarnessCode",       new CmdPool.ExcuteCommand(_app.EditCmds.SetAllHarnessCode), System.Windows.Forms.Keys.H	          , Ctrl, true);

            // Element placement commands use single letters with no modifier. C here (modifier 0)
            // differs from Copy, which is Ctrl+C.
            cp.AddCommand(bar_btn_add_device,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddDevice),            System.Windows.Forms.Keys.D, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_plug,       new CmdPool.ExcuteCommand(_app.DrawingCmds.AddConnector),         System.Windows.Forms.Keys.C, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_inline,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddInlineConnector),   System.Windows.Forms.Keys.I, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_pin,        new CmdPool.ExcuteCommand(_app.DrawingCmds.AddPin),               System.Windows.Forms.Keys.K, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_wire,       new CmdPool.ExcuteCommand(_app.DrawingCmds.AddWire),              System.Windows.Forms.Keys.W, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_centerstrip,new CmdPool.ExcuteCommand(_app.DrawingCmds.AddCenterStripSplice), System.Windows.Forms.Keys.S, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_splice,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddSplitSplice),       System.Windows.Forms.Keys.S, Shift, true);
            // `D1` to `D3` are the number row keys 1, 2 and 3. With Ctrl they add twist, shield
            // and coax multicore groups.
            cp.AddCommand(bar_btn_add_twist,      new CmdPool.ExcuteCommand(_app.DrawingCmds.AddMulticoreTwist),    System.Windows.Forms.Keys.D1, Ctrl, true);
            cp.AddCommand(bar_btn_add_shield,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddMulticoreShield),   System.Windows.Forms.Keys.D2, Ctrl, true);
            cp.AddCommand(bar_btn_add_coax,       new CmdPool.ExcuteCommand(_app.DrawingCmds.AddMulticoreCoax),     System.Windows.Forms.Keys.D3, Ctrl, true);
            cp.AddCommand(bar_btn_make_gold_plate,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddPlateGold),        System.Windows.Forms.Keys.G, (int)Keys.None, true);
            cp.AddCommand(bar_btn_make_silver_plate,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddPlateSilver),        System.Windows.Forms.Keys.V, (int)Keys.None, true);
            // The hole number commands have no shortcut. The show/hide and check variants pass
            // false as the final argument, unlike most drawing commands.
            cp.AddCommand(bar_btn_add_hole_number,     new CmdPool.ExcuteCommand(_app.DrawingCmds.AddHoleNumber),        Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_show_or_hide_holeboundary,    new CmdPool.ExcuteCommand(_app.DrawingCmds.ShowOrHideHoleBoundary), Keys.None, (int)Keys.None, false);
            cp.AddCommand(bar_btn_check_hole_number,    new CmdPool.ExcuteCommand(_app.DrawingCmds.CheckHoleNumber), Keys.None, (int)Keys.None, false);

            // Zoom commands use Ctrl with Home, End, F5 and F9, so they stay apart from the
            // plain-letter drawing shortcuts.
            cp.AddCommand(bar_btn_zoom_in,    new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomIn),             System.Windows.Forms.Keys.Home	  , Ctrl, false);
            cp.AddCommand(bar_btn_zoom_out,    new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomOut),            System.Windows.Forms.Keys.End, Ctrl, false);
            cp.AddCommand(bar_btn_zoom_area,   new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomArea),           System.Windows.Forms.Keys.F5	  , Ctrl, false);
            cp.AddCommand(bar_btn_zoom_all,    new CmdPool.ExcuteCommand(_app.CameraCmds.ZoomAll),            System.Windows.Forms.Keys.F9	  , Ctrl, false);

            cp.AddCommand(bar_btn_add_line,       new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddLineSegment),   System.Windows.Forms.Keys.L, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_polyline,   new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddPolyline),      System.Windows.Forms.Keys.P, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_arc,       new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.Add3PointArc),       System.Windows.Forms.Keys.A, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_circular_arc,       new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddArc),       System.Windows.Forms.Keys.Q, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_circle,     new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddCircle),        System.Windows.Forms.Keys.O, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_ellipse,    new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddEllipse),       System.Windows.Forms.Keys.E, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_rectangle,  new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddRect),          System.Windows.Forms.Keys.R, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_polygon,    new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddPolygon),       System.Windows.Forms.Keys.Y, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_curve,      new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddCurve),         System.Windows.Forms.Keys.U, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_text,       new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddText),          System.Windows.Forms.Keys.T, (int)Keys.None, true);
            // The same `AddText` delegate is registered for two different ribbon buttons with the
            // same T key. In the same way, `AddTable` is bound to two buttons with Ctrl+T.
            cp.AddCommand(bar_btn_add_text_drawing,       new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddText),          System.Windows.Forms.Keys.T, (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_image,      new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddImage),         System.Windows.Forms.Keys.I, Ctrl, true);
            cp.AddCommand(bar_btn_add_table,      new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddTable),         System.Windows.Forms.Keys.T, Ctrl, true);
            cp.AddCommand(bar_btn_add_table_indrawing,      new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddTable),         System.Windows.Forms.Keys.T, Ctrl, true);
            // The table row and column edits have no keyboard shortcut. They are reached only
            // through their ribbon buttons.
            cp.AddCommand(bar_btn_add_row_up,       new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddRowAbove),     System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_row_down,     new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddRowBelow),     System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_column_left,  new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddColLeft),      System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_add_column_right,  new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.AddColRight),   System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_del_row,      new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.DeleteRow),          System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_del_column,   new CmdPool.ExcuteCommand(_app.PrimitiveDrawingCmds.DeleteCol),          System.Windows.Forms.Keys.None , (int)Keys.None, true);

            // Group and ungroup use Ctrl+G and Ctrl+U. These differ from plain G (gold plate) and
            // plain U (curve) only by the Ctrl modifier.
            cp.AddCommand(bar_btn_group,          new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Group),                System.Windows.Forms.Keys.G, Ctrl, true);
            cp.AddCommand(bar_btn_ungroup,        new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Ungroup),              System.Windows.Forms.Keys.U, Ctrl, true);
            cp.AddCommand(bar_btn_font_bold,      new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Bold),                 Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_font_italic,    new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Italic),               Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_font_underline, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Underline),            Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_font_strikeout, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Strike),               Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_left,     new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignLeft),            Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_right,    new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignRight),          Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_top,      new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignTop),            Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_align_bottom,   new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignBottom),         Keys.None , (int)Keys.None, true);
            // Rotate, mirror and scale use Ctrl+Shift (5). Plain M (0) is move, and Ctrl+M (1)
            // converts to shared.
            cp.AddCommand(bar_btn_make_rotation,  new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Rotate),              System.Windows.Forms.Keys.R, CtrlShift, true);
            cp.AddCommand(bar_btn_make_mirror,    new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Mirror),               System.Windows.Forms.Keys.M, CtrlShift, true);
            cp.AddCommand(bar_btn_make_scale,     new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Scale),                System.Windows.Forms.Keys.K, CtrlShift, true);
            cp.AddCommand(bar_btn_move,           new CmdPool.ExcuteCommand(_app.EditDrawingCmds.Move),                 System.Windows.Forms.Keys.M, (int)Keys.None, true);
            cp.AddCommand(bar_btn_convert_shared,       new CmdPool.ExcuteCommand(_app.SharedDrawingCmds.ExcuteShared),            System.Windows.Forms.Keys.M, Ctrl, true);
            cp.AddCommand(bar_btn_fit_endpoint,   new CmdPool.ExcuteCommand(_app.EditDrawingCmds.AlignEndPoint),        System.Windows.Forms.Keys.F   , CtrlShift, true);
            cp.AddCommand(bar_btn_back_org_text_pos,   new CmdPool.ExcuteCommand(_app.EditDrawingCmds.ArrangeFollowText),        System.Windows.Forms.Keys.T   , CtrlShift, true);
            cp.AddCommand(bar_btn_bring_front,    new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderBringToFront),             System.Windows.Forms.Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_bring_most_front, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderBringToMostFront),      System.Windows.Forms.Keys.None, (int)Keys.None, true);
            cp.AddCommand(bar_btn_send_to_back,     new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderSendToBack),             System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_send_to_most_back, new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisplayOrderSendToMostBack), System.Windows.Forms.Keys.None , (int)Keys.None, true);
            cp.AddCommand(bar_btn_link_break,       new CmdPool.ExcuteCommand(_app.EditDrawingCmds.DisConnection),             System.Windows.Forms.Keys.B   , Ctrl, true);
            // Grip point add/remove use `UtilCmds` rather than `EditDrawingCmds`, on Ctrl+Shift+G
            // and Ctrl+Shift+D.
            cp.AddCommand(bar_btn_add_grip_point, new CmdPool.ExcuteCommand(_app.UtilCmds.AddGrip), System.Windows.Forms.Keys.G, CtrlShift, true);
            cp.AddCommand(bar_btn_rmv_grip_point, new CmdPool.ExcuteCommand(_app.UtilCmds.RmvGrip), System.Windows.Forms.Keys.D, CtrlShift, true);

            cp.AddCommand(bar_btn_optionfilter_selection,     new CmdPool.ExcuteCommand(_app.UtilCmds.SelectionOptionFilter), Keys.None, (int)Keys.None, false);
            cp.AddCommand(bar_btn_optionfilter_input,         new CmdPool.ExcuteCommand(_app.UtilCmds.InputOptionFilter),     Keys.None, (int)Keys.None, false);
            // `UpdateLibrary` is bound to two items. Only the submenu item on the next
            // registration is later exempted from the active-design check, so the ribbon button
            // with Ctrl+Shift+L does nothing when no design is open.
            cp.AddCommand(bar_btn_update_library,             new CmdPool.ExcuteCommand(_app.UtilCmds.UpdateLibrary), System.Windows.Forms.Keys.L, CtrlShift, false);

            cp.AddCommand(barsub_library_update,       new CmdPool.ExcuteCommand(_app.UtilCmds.UpdateLibrary), System.Windows.Forms.Keys.None, (int)Keys.None, false);

            // The window arrangement commands create vertical or horizontal tab groups or scatter
            // them, all with Ctrl+Shift.
            cp.AddCommand(bar_btn_windowarrange_vertical,      new CmdPool.ExcuteCommand(_app.ProjectCmds.NewVerticalTabGroup),     System.Windows.Forms.Keys.U, CtrlShift, false);
            cp.AddCommand(bar_btn_windowarrange_horizontal,    new CmdPool.ExcuteCommand(_app.ProjectCmds.NewHorizontalTabGroup),   System.Windows.Forms.Keys.H, CtrlShift, false);
            cp.AddCommand(bar_btn_windowarrange_spreadout,    new CmdPool.ExcuteCommand(_app.ProjectCmds.ScatterTabGroup),   System.Windows.Forms.Keys.I, CtrlShift, false);

            // The panel toggles expand or shrink the project nav bar and the output tab control,
            // using Ctrl+Shift+P and Ctrl+Shift+O.
            cp.AddCommand(bar_btn_panel_project,    new CmdPool.ExcuteCommand(_app.ProjectCmds.ExpandOrShrinkProjectNavBar), System.Windows.Forms.Keys.P          , CtrlShift, false);
            cp.AddCommand(bar_btn_panel_output,    new CmdPool.ExcuteCommand(_app.ProjectCmds.ExpandOrShrinkOutputTabControl),   System.Windows.Forms.Keys.O          , CtrlShift, false);

            cp.AddCommand(bar_btn_panel_property, new CmdPool.ExcuteCommand(_app.EditCmds.ExecuteProperty), System.Windows.Forms.Keys.Y, CtrlShift, false);

            // Items listed here skip the `ActiveDesign == null` check in `ButtonItem_Click`, so
            // they run with no design open. Any item not listed is dropped on click while no
            // design is active. For example, `bar_btn_panel_property` (Ctrl+Shift+Y) is not
            // listed, so it needs an open design.
            cp.AddNoneRequireActiveDiagramCommand(barsub_open_project);
            cp.AddNoneRequireActiveDiagramCommand(barsub_new_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_open_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_new_project);

		cp.AddNoneRequireActiveDiagramCommand(barsub_library_update);
		cp.AddNoneRequireActiveDiagramCommand(bar_btn_panel_project);
            cp.AddNoneRequireActiveDiagramCommand(bar_btn_panel_output);

            // A single handler is attached to every button the pool holds. The handler finds the
            // command by item, so all registrations must happen before this loop. Items added to
            // the pool after it are not wired here.
            var buttons = cp.BarButtonItems;
            foreach (BarButtonItem button in buttons)
            {
                button.ItemClick += new ItemClickEventHandler(ButtonItem_Click);
            }
        }

        /// <summary>
        /// Dispatches a ribbon click to the command registered for the clicked item.
        /// </summary>
        void ButtonItem_Click(object sender, ItemClickEventArgs e)
        {
            // The `as` cast yields null for any item that is not a `BarButtonItem`. Such clicks
            // are ignored.
            BarButtonItem item = e.Item as BarButtonItem;
            if (item == null) return;
            // Commands that need a design return silently when none is active, unless the item was
            // exempted in `InitCommands`.
            if (!_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(item) && _app.ActiveDesign == null) return;

            // `GetCommand` can return null for an item with no registered delegate, so the result
            // is checked before invoking.
            CmdPool.ExcuteCommand c = _app.DiagramCommands.GetCommand(item);
            if (c != null)
            {
                c.Invoke();
            }
        }

        void AfterInitWorks()
        {
        }

        /// <summary>
        /// Builds the map of snap mode check items, shared by the snap menu controller and the GUI
        /// registry.
        /// </summary>
        void AddSnapService()
        {
            Dictionary<int, BarCheckItem> snapChks = new Dictionary<int, BarCheckItem>();
            // Each key is the check item's `Tag` unboxed to int. Every `Tag` must hold a boxed int
            // or the cast throws. The seven values must also be distinct, because `Dictionary.Add`
            // throws on a duplicate key.
            snapChks.Add((int)this.bar_chk_snap_end.Tag, this.bar_chk_snap_end);
            snapChks.Add((int)this.bar_chk_snap_middle.Tag, this.bar_chk_snap_middle);
            snapChks.Add((int)this.bar_chk_snap_center.Tag, this.bar_chk_snap_center);
            snapChks.Add((int)this.bar_chk_snap_quad.Tag, this.bar_chk_snap_quad);
            snapChks.Add((int)this.bar_chk_snap_near.Tag, this.bar_chk_snap_near);
            snapChks.Add((int)this.bar_chk_snap_intersect.Tag, this.bar_chk_snap_intersect);
            snapChks.Add((int)this.bar_chk_snap_all_or_release.Tag, this.bar_chk_snap_all_or_release);
            // The same dictionary instance is handed to the controller and stored on `_app.Guis`,
            // so both refer to one map.
            _smc = new SnapMenuController(this._app, snapChks);

            this._app.Guis.BarCheckSnapItems = snapChks;
        }

        /// <summary>
        /// Builds the module switch controller from the three module check items and the three
        /// activation delegates.
        /// </summary>
        void AddAppActivationService()
        {
            Dictionary<int, BarCheckItem> appActivationChks = new Dictionary<int,BarCheckItem>();
            // Check items are keyed by their int `Tag` values, which must be boxed ints and unique
            // for `Add` to succeed.
            appActivationChks.Add((int)this.barchk_app_activation_circuit.Tag, this.barchk_app_activation_circuit);
            appActivationChks.Add((int)this.barchk_app_activation_symbol.Tag, this.barchk_app_activation_symbol);
            appActivationChks.Add((int)this.barchk_app_activation_mfg.Tag, this.barchk_app_activation_mfg);

            // The delegate map uses fixed keys: 0 for the Logic circuit module, 1 for Symbol and 2
            // for MFG. Each delegate is one of the Activate methods of this form.
            Dictionary< int, AppActivationController.SetAppActivation> dic = new Dictionary<int,AppActivationController.SetAppActivation>();
            dic.Add(0, new AppActivationController.SetAppActivation(ActivateCircuitApp));
            dic.Add(1, new AppActivationController.SetAppActivation(ActivateSymbolApp));
            dic.Add(2, new AppActivationController.SetAppActivation(ActivateMFGApp));
            _aac = new AppActivationController(this._app, appActivationChks, dic);
        }

        void AddSettingService()
        {
            // The settings controller receives the auto-layout and large crosshair check items.
            // The language controller receives the Korean and English check items, in that order.
            _stc = new SettingController(this._app, new List<BarCheckItem>() { bar_chk_autolayout, bar_chk_large_crosshair });
            _lc = new LangController(new List<BarCheckItem>() { barchk_lang_korean, barchk_lang_english });
        }

        /// <summary>
        /// Creates the Python scripting service, hosts its console, exposes the application object
        /// to scripts and builds the script menu.
        /// </summary>
        void AddPythonService()
        {
            _python = new PythonService();
            // The console control is added to the script tab only when the service provides one.
            if (null != _python.Control) this.tab_page_script.Controls.Add(_python.Control);
            // Scripts can reach the application through the variable named `_app`.
            _python.SetVariable("_app", _app);

            // The `as` cast passes null when the control is null or does not implement
            // `IConsoleTextBox`. The menu adder is given the script submenu, the ribbon's bar
            // manager and the application startup path.
            ScriptMenuAdder sa = new ScriptMenuAdder(this.bar_sub_script, ribbon.Manager, _python.Control as IConsoleTextBox, Application.StartupPath );
            // The script menu items use image index 2 of the application image list. `Register` is
            // called only after the image is set.
            sa.ScriptImage = ImgListApp.Images[2];
            sa.Register();
        }

        /// <summary>
        /// Passes `_app` to the `Localize` method of each project, symbol, MFG, harness code and
        /// option panel. The project tree inside the project panel is localized separately.
        /// </summary>
        void AddLocaleService()
        {
            _projectPnl.Localize(_app);
            _projectPnl.ProjectMainTree.Localize(_app);
            _harnessCodePnl.Localize(_app);
            _optionPnl.Localize(_app);

            _projectSymbolPnl.Localize(_app);
            _symbolPnl.Localize(_app);
            _mfgProjectPnl.Localize(_app);
        }

        /// <summary>
        /// Loads the saved skin and quick access menus first, then refreshes the toolbars and puts
        /// the main menus into their inactive state.
        /// </summary>
        void AddUIService()
        {
            this._appSvc.LoadSkin();
            this._appSvc.LoadQuickAccessMenus();
            // The null is cast to `List<IFigure>` to select that overload of `UpdateToolbarUIs`.
            // The toolbars are updated with no figures given.
            _app.UpdateToolbarUIs((List<IFigure>)null);

            MenuGuis mg = _app.Guis.MainMenus;
            // The ribbon's quick access toolbar is assigned to the main menu GUI before
            // `UnActivate` is called on it.
            mg.QuickToolbar = ribbon.Toolbar;
            mg.UnActivate();
        }

        /// <summary>
        /// Sets fixed visibility: disables the add-net button, hides the nav pane overflow button,
        /// shows the toolbar customize item, and hides the horizontal and vertical center align
        /// buttons.
        /// </summary>
        void CustomizeVisibility()
        {
            bar_btn_add_net.Enabled = false;
            this.navbar_project.OptionsNavPane.ShowOverflowButton = false;
            this.ribbon.ShowToolbarCustomizeItem = true;
            bar_btn_align_horizontal_center.Visibility = BarItemVisibility.Never;
            bar_btn_align_vertical_center.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Switches the form to the Logic module. This is the delegate registered under key 0 in
        /// `AddAppActivationService`.
        /// </summary>
        void ActivateCircuitApp()
        {
            #region ActiveModule
            // The active module is recorded as the enum member's name string in the shared access
            // configuration.
            AccessConfigService.AccessConfiguration.ActiveModule = Apps.Logic.ToString();
            #endregion
            this.Text = "CADvizor Logic";
            #region RPGS
            // Wire, pin and component page groups are shown and the manufacturer group is hidden.
            rpg_wire.Visible = true;
            rpg_pin.Visible = true;
            rpg_component.Visible = true;
            rpg_manufacturer.Visible = false;
            #endregion

            #region Button
            // The shared conversion, fit endpoint and grip point buttons are shown only in this
            // module. The Symbol and MFG modules set them to Never.
            bar_btn_convert_shared.Visibility = BarItemVisibility.Always;
            bar_btn_fit_endpoint.Visibility = BarItemVisibility.Always;
            bar_btn_grip_point.Visibility = BarItemVisibility.Always;
            bar_btn_find.Visibility = BarItemVisibility.Always;
            #endregion

            #region NavGroups
            // Harness code, object, shared, symbol and option groups are shown. The wire and part
            // list groups are hidden, since they are shown only in MFG.
            nbg_harnesscode.Visible = true;
            nbg_objectlist.Visible = true;
            nbg_sharedlist.Visible = true;
            nbg_symbollist.Visible = true;
            nbg_options.Visible = true;
            nbg_wirelist.Visible = false;
            nbg_partlist.Visible = false;
            #endregion

            // The container is cleared before adding, so it hosts one panel at a time.
            // `Controls.Clear` removes the previous panel without disposing it, so the panel
            // instances kept in fields can be re-added on a later switch.
            project_tree_container.Controls.Clear();
            project_tree_container.Controls.Add(this._projectPnl);
        }

        /// <summary>
        /// Switches the form to the Symbol module (key 1). All circuit and manufacturing page
        /// groups are hidden and only the symbol group is shown.
        /// </summary>
        void ActivateSymbolApp()
        {
            #region ActiveModule
            AccessConfigService.AccessConfiguration.ActiveModule = Apps.Symbol.ToString();
            #endregion
            this.Text = "CADvizor Symbol";
            #region RPGS
            rpg_wire.Visible = false;
            rpg_pin.Visible = false;
            rpg_component.Visible = false;
            rpg_symbol.Visible = true;
            rpg_manufacturer.Visible = false;
            #endregion

            #region Button
            bar_btn_convert_shared.Visibility = BarItemVisibility.Never;
            bar_btn_fit_endpoint.Visibility = BarItemVisibility.Never;
            bar_btn_grip_point.Visibility = BarItemVisibility.Never;
            bar_btn_find.Visibility = BarItemVisibility.Always;
            #endregion

            #region NavGroups
            // Every nav bar group is hidden in the Symbol module.
            nbg_harnesscode.Visible = false;
            nbg_objectlist.Visible = false;
            nbg_sharedlist.Visible = false;
            nbg_symbollist.Visible = false;
            nbg_options.Visible = false;
            nbg_wirelist.Visible = false;
            nbg_partlist.Visible = false;
            #endregion

            // The symbol project panel replaces whichever panel the container held before.
            project_tree_container.Controls.Clear();
            project_tree_container.Controls.Add(this._projectSymbolPnl);
        }

        /// <summary>
        /// Switches the form to the MFG module (key 2). Only the manufacturer page group is
        /// visible.
        /// </summary>
        void ActivateMFGApp()
        {
            #region ActiveModule
            AccessConfigService.AccessConfiguration.ActiveModule = Apps.Mfg.ToString();
            #endregion
            this.Text = "CADvizor MFG";
            #region RPGS
            rpg_wire.Visible = false;
            rpg_pin.Visible = false;
            rpg_component.Visible = false;
            rpg_symbol.Visible = false;
            rpg_manufacturer.Visible = true;
            #endregion

            bar_btn_convert_shared.Visibility = BarItemVisibility.Never;
            bar_btn_fit_endpoint.Visibility = BarItemVisibility.Never;
            bar_btn_grip_point.Visibility = BarItemVisibility.Never;
            bar_btn_find.Visibility = BarItemVisibility.Always;
            #region NavGroups
            // Object, wire and part list groups are shown. Harness code, shared, symbol and option
            // groups are hidden.
            nbg_harnesscode.Visible = false;
            nbg_objectlist.Visible = true;
            nbg_sharedlist.Visible = false;
            nbg_symbollist.Visible = false;
            nbg_options.Visible = false;
            nbg_wirelist.Visible = true;
            nbg_partlist.Visible = true;
            #endregion
            // The MFG project panel replaces the previous one, which is removed but kept in its
            // field.
            this.project_tree_container.Controls.Clear();
            project_tree_container.Controls.Add(this._mfgProjectPnl);
        }

        private void CircuitEditorApp_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shuts down the editor's resources in order. `e.Cancel` is never set, so closing always
        /// proceeds.
        /// </summary>
        private void CircuitEditorApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is set before `CloseAll`, so it is already in effect while the document
            // manager closes each open document.
            _app.CloseAllDiagrams = true;
            documentManager1.View.Controller.CloseAll();
            // The skin name and quick access menus are saved, mirroring what `AddUIService` loads
            // at startup.
            _appSvc.SaveSkinName();
            _appSvc.SaveQuickAccessMenus();
            // Graphics resources are released and persistent network connections are disconnected
            // after all documents have closed.
            GraphicsUtil.ReleaseResource();
            PersistentNetwork.Disconnects();

            // The hook subscription is removed last, once every other resource has been released.
            this.UnsubscribeHook();
        }
    }
}
