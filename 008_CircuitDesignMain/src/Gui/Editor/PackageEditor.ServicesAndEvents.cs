/*
 * Builds the command pools for the logic, manufacturing and symbol editing modes and sets up the
 * editor's services. Each pool binds ribbon buttons, or plain string names, to `_app` commands and
 * shortcut keys. `AddCommandEvents` routes the clicks of a pool's buttons into `ButtonItem_Click`,
 * which looks the command up through `_app.DiagramCommands` and runs it. The snap, activation,
 * setting, language, script, locale and UI services each wrap ribbon items in a controller or
 * register them with `_app`. The remaining handlers react to view toggles, ribbon customization,
 * clipboard changes, output tab header buttons and form closing, which tears the application down
 * in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTab;
using DevExpress.XtraNavBar;

using ProjectSystem;
using NetDataPkg;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using Gui;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using PythonScriptSupport;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Network;
using AccessConfigService;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using Localization;
using ZenbeNex;
// using CadControl; (no file declares this namespace)
using CircuitDesignMain;

namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl 
    {
        /// <summary>
        /// Creates the logic-mode pool: the general commands first, then the device, connector,
        /// pin, wire, net, splice, multicore and plating drawing commands, and finally the two
        /// simulation commands.
        /// </summary>
        CmdPool GetLogicCmdPool()
        {
            CmdPool cp = new CmdPool(_app);

            // General commands go in before the mode-specific ones, so every pool built in this
            // file starts from the same shared set.
            AddGeneralCmdPool(cp);

            // Modifier flags passed to `AddCommand`: ctrl is 1 and alt is 4. `GetMfgCmdPool` also
            // defines shift as 2, so the three fit as separate bits and can be OR-ed together.
            int ctrl = 1;
            int alt = 1 << 2;

            cp.AddCommand(bar_btn_add_device, _app.DrawingCmds.AddDevice, Keys.D, 0, true);
            cp.AddCommand(bar_btn_add_plug, _app.DrawingCmds.AddConnector, Keys.C, 0, true);
            cp.AddCommand(bar_btn_add_inline, _app.DrawingCmds.AddInlineConnector, Keys.I, 0, true);
            cp.AddCommand(bar_btn_add_pin, _app.DrawingCmds.AddPin, Keys.P, 0, true);
            cp.AddCommand(bar_btn_add_wire, _app.DrawingCmds.AddWire, Keys.W, 0, true);
            cp.AddCommand(bar_btn_add_net, _app.DrawingCmds.AddNet, Keys.N, 0, true);
            cp.AddCommand(bar_btn_add_centerstrip, _app.DrawingCmds.AddCenterStripSplice, Keys.S, 0, true);
            // `Keys.S` is bound twice in this pool, and the modifier tells the two apart. S with
            // no modifier (0) adds a center-strip splice; S with alt (4) adds a split splice.
            cp.AddCommand(bar_btn_add_splice, _app.DrawingCmds.AddSplitSplice, Keys.S, alt, true);
            cp.AddCommand(bar_btn_add_twist, _app.DrawingCmds.AddMulticoreTwist, Keys.D1, ctrl, true);
            cp.AddCommand(bar_btn_add_shield, _app.DrawingCmds.AddMulticoreShield, Keys.D2, ctrl, true);
            cp.AddCommand(bar_btn_add_coax, _app.DrawingCmds.AddMulticoreCoax, Keys.D3, ctrl, true);
            cp.AddCommand(bar_btn_make_gold_plate, _app.DrawingCmds.AddPlateGold, Keys.G, 0, true);
            cp.AddCommand(bar_btn_make_silver_plate, _app.DrawingCmds.AddPlateSilver, Keys.V, 0, true);
			// These commands are registered under string names instead of bar buttons, so they
			// have no ribbon item and are reached through their shortcut.
			cp.AddCommand("UltraSonic", _app.DrawingCmds.AddUltraSonic, Keys.U, alt, true);
            cp.AddCommand("RingTerminal", _app.DrawingCmds.AddRingTerminal, Keys.R, alt, true);

            // `Keys.None` with modifier 0 gives these simulation commands a button but no
            // shortcut.
            cp.AddCommand(bar_btn_Connection, _app.SimuationCmd.CircuitConnectionAnaylsis, Keys.None, 0, true);
            cp.AddCommand(bar_btn_VoltageDropWireProtection, _app.SimuationCmd.CircuitSimulation, Keys.None, 0, true);

            return cp;
        }

        /// <summary>
        /// Creates the manufacturing-mode pool. Besides the general commands it holds the report
        /// and import utilities, segment and node drawing, connector, terminal and accessory
        /// placement, layout editing, scaling, connector display types and the analysis commands.
        /// Shortcuts such as Ctrl+D1 here belong only to this pool, so they may mean something else
        /// in the logic pool.
        /// </summary>
        CmdPool GetMfgCmdPool()
        {
            CmdPool cp = new CmdPool(_app);

            AddGeneralCmdPool(cp);

            int ctrl = 1;
            int alt = 1 << 2;
            int shift = 1 << 1;

            cp.AddCommand(bar_btn_ECD, _app.UtilCmds.ViewLogicReport, Keys.None, 0, true);
            cp.AddCommand(bar_btn_MFGBom, _app.UtilCmds.ViewMfgBom, Keys.None, 0, true);
            cp.AddCommand(bar_btn_add_Excel, _app.UtilCmds.ImportExcelTable, Keys.None, 0, true);
            cp.AddCommand(bar_btn_MFGPartNumberReport, _app.UtilCmds.MFGPartNumberReport, Keys.None, 0, true);

            cp.AddCommand(bar_btn_segment, _app.DrawingCmds.AddSegment, Keys.S, 0, true);
            cp.AddCommand(bar_btn_fakeSegment, _app.DrawingCmds.AddFakeSegment, Keys.None, 0, true);
            cp.AddCommand(bar_btn_insertNode, _app.DrawingCmds.InsertNode, Keys.N, 0, true);
            cp.AddCommand(bar_btn_findPath, _app.DrawingCmds.FindPathNodetoNode, Keys.None, 0, true);
            cp.AddCommand("AddCircuit", _app.DrawingCmds.AddCircuit, Keys.W, ctrl, true);
            cp.AddCommand("AddAutoCircuit", _app.DrawingCmds.AddAutoCircuit, Keys.B, ctrl, true);
            cp.AddCommand("NotInputLengthSegment", _app.DrawingCmds.AddNotInputLengthSegment, Keys.H, 0, true);

            cp.AddCommand("InsertCavityInfoRow", _app.DrawingCmds.InsertCavityInfoRow, Keys.D1, ctrl, true);
            cp.AddCommand("RemoveCavityInfoRow", _app.DrawingCmds.RemoveCavityInfoRow, Keys.D2, ctrl, true);
            cp.AddCommand(bar_btn_connector, _app.DrawingCmds.AddMfgConnector, Keys.C, 0, true);
            cp.AddCommand(bar_btn_joint, _app.DrawingCmds.AddJoint, Keys.J, 0, true);
            cp.AddCommand(bar_btn_terminal, _app.DrawingCmds.AddTerminal, Keys.None, 0, true);
			cp.AddCommand(bar_btn_SubMaterial, _app.DrawingCmds.AddMfgSubMaterial, Keys.None, 0, true);
            cp.AddCommand(bar_btn_inputoption, _app.DrawingCmds.AddMfgInputOption, Keys.None, 0, true);
            cp.AddCommand(bar_btn_tube, _app.DrawingCmds.AddTube, Keys.None, 0, true);
            cp.AddCommand(bar_btn_clip, _app.DrawingCmds.AddClip, Keys.None, 0, true);
            cp.AddCommand(bar_btn_jig, _app.DrawingCmds.AddJig, Keys.None, 0, true);
            
            cp.AddCommand(barBtn_Tape, _app.DrawingCmds.AddTape, Keys.None, 0, true);
            cp.AddCommand(barBtn_Sleeving, _app.DrawingCmds.AddSleeving, Keys.None, 0, true);
            cp.AddCommand(barBtn_Spiralwrap, _app.DrawingCmds.AddSprialwrap, Keys.None, 0, true);
            cp.AddCommand(barBtn_Protector, _app.DrawingCmds.AddProtector, Keys.None, 0, true);
            cp.AddCommand(barBtn_Grommet, _app.DrawingCmds.AddGrommet, Keys.None, 0, true);
            cp.AddCommand(barBtn_markingTape, _app.DrawingCmds.AddMarkingTape, Keys.None, 0, true);
            cp.AddCommand(barBtn_crossTape, _app.DrawingCmds.AddCrossTape, Keys.None, 0, true);
            cp.AddCommand(barBtn_bundleTape, _app.DrawingCmds.AddBundleTape, Keys.None, 0, true);
            cp.AddCommand(barBtn_AttachOnNodeEtc, _app.DrawingCmds.AddEtcOnNode, Keys.None, 0, true);
            cp.AddCommand(barBtn_AttachOnSegmentEtc, _app.DrawingCmds.AddEtcOnSegment, Keys.None, 0, true);

            cp.AddCommand(bar_btn_edit_layout_move, _app.EditCmds.ExecuteMoveLayout, Keys.None, 0, true);
            cp.AddCommand(bar_btn_edit_layout_rotate, _app.EditCmds.ExecuteRotationLayout, Keys.None, 0, true);
            cp.AddCommand(bar_btn_edit_layout_split, _app.EditCmds.ExecuteSplitLayout, Keys.None, 0, true);
            cp.AddCommand(bar_btn_edit_layout_merge, _app.EditCmds.ExecuteMergeLayout, Keys.None, 0, true);
            cp.AddCommand(bar_btn_objectMgr, _app.EditCmds.ExecuteObjectManager, Keys.None, 0, true);
            cp.AddCommand(bar_btn_convertConn, _app.EditCmds.ExecuteConvertConnector, Keys.None, 0, true);
            cp.AddCommand(bar_btn_relation, _app.EditCmds.ExecuteRelation, Keys.None, 0, true);
            
            // Scale-all is bound to Ctrl+Alt+K. The modifier value is ctrl | alt = 1 | 4 = 5.
            cp.AddCommand(bar_btn_make_scale_all, _app.EditDrawingCmds.Scale, Keys.K, ctrl | alt, true);
            cp.AddCommand(bar_btn_make_scale_each, _app.EditDrawingCmds.ScaleEach, Keys.None, 0, true);
            
            cp.AddCommand(bar_btn_edit_connectortype_text, _app.DrawingCmds.ChangeConnectorType_Text_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_edit_connectortype_table, _app.DrawingCmds.ChangeConnectorType_Table_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_edit_connectortype_symbol, _app.DrawingCmds.ChangeConnectorType_Symbol_MFG, Keys.None, 0, true);

            cp.AddCommand(bar_btn_AddSymbolDrawings, _app.DrawingCmds.AddSymbolDrawings, Keys.None, 0, true);
            cp.AddCommand(bar_btn_openProperty, _app.DrawingCmds.OpenProperty, Keys.None, 0, true);

            cp.AddCommand(bar_btn_viewSymbol, _app.DrawingCmds.ShowSymbol, Keys.Insert, 0, true);

            cp.AddCommand(bar_btn_Label, _app.DrawingCmds.AddLabel, Keys.Insert, 0, true);
            cp.AddCommand(bar_btn_grommet, _app.DrawingCmds.AddETC, Keys.None, 0, true);

            cp.AddCommand(bar_btn_FindPathAnalysis, _app.DrawingCmds.FindPathAnalysis_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_SegmentWire, _app.DrawingCmds.SegmentWire_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_ViewInline, _app.DrawingCmds.ViewInline_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_SwapConnector, _app.DrawingCmds.SwapConnector_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_WireConnection, _app.DrawingCmds.WireConnection_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_OptimalPathReport, _app.DrawingCmds.OptimalPathReport_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_ItemAnalysis, _app.DrawingCmds.ItemAnalysis_MFG, Keys.None, 0, true);
            cp.AddCommand(bar_btn_singleharness, _app.DrawingCmds.SingleHarnessDesign_MFG, Keys.None, 0, true);

            // The grid-point and segment-text toggles are not commands in the pool. Their
            // `CheckedChanged` handlers are attached here, while the manufacturing pool is built.
            barCheckItem_viewGridPoint.CheckedChanged += BarCheckItem_viewGridPoint_CheckedChanged;
            barCheckItem_viewSegmentText.CheckedChanged += BarCheckItem_viewSegmentText_CheckedChanged;
            // The three F10–F12 commands are registered by string name with `false` as the last
            // argument, unlike almost every other command in this pool.
            cp.AddCommand("사용자1", _app.DrawingCmds.YBK1, Keys.F10, 0, false);
            cp.AddCommand("사용자2", _app.DrawingCmds.ICS2, Keys.F11, 0, false);
            cp.AddCommand("사용자3", _app.DrawingCmds.PHS3, Keys.F12, 0, false);

            return cp;
        }

        /// <summary>
        /// Shows or hides the grid layer of the active CAD view to match the check item's state,
        /// then redraws.
        /// </summary>
        private void BarCheckItem_viewGridPoint_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // With no active CAD view, or no layer named "CircuitGridLayer", the toggle does
            // nothing and nothing is redrawn.
            if (_app.ActiveCAD == null) return;
            
            ILayer layer = _app.ActiveCAD.FigureContainer.GetLayer("CircuitGridLayer");
            if (layer == null) return;

            BarCheckItem item = sender as BarCheckItem;
            if (item.Checked) layer.CanVisible = true;
            else layer.CanVisible = false;

            // Changing `CanVisible` alone does not update the screen. `RenderAll(true)` redraws
            // the view so the new layer visibility shows.
            _app.ActiveCAD.RenderAll(true);
        }

        /// <summary>
        /// Toggles whether labels attached to harness segments are drawn. The hidden labels are
        /// kept as ids in the figure container's invisible-figure set.
        /// </summary>
        private void BarCheckItem_viewSegmentText_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (_app.ActiveCAD == null) return;

            BarCheckItem item = sender as BarCheckItem;
            if (item.Checked)
            {
                // Checking the item clears the whole invisible-figure set. This makes every hidden
                // figure visible again, not only the labels that the unchecked branch added.
                _app.ActiveCAD.FigureContainer.UnvisibleFigureIds.Clear();
            }
            else
            {
                // Unchecking walks the harness label layer and hides each label that belongs to a
                // segment. The label and segment layers are looked up by category in the active
                // design.
                ILayer label_layer = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.HARNESS_LABEL);
                ILayer segment_layer = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.HARNESS_SEGMENT);

                SchmConn conn;
                IFigure seg;

                foreach (IFigure fig in label_layer.Figures)
                {
                    // Only figures whose `Category` is -1000 are considered; every other label
                    // figure is skipped.
                    if (fig.Category != -1000) continue;
                    conn = FindQueries.Schm(_app.ActiveDesign, fig.UniqueName);
                    if (conn == null) continue;
                    // A label is hidden only when three things hold: its unique name resolves to a
                    // `SchmConn`, that connector has a non-empty `ParentId`, and that id names a
                    // figure in the segment layer. If any step fails, the label stays visible.
                    if (string.IsNullOrEmpty(conn.ParentId)) continue;

                    seg = segment_layer.FindFigure(conn.ParentId);
                    if (seg == null) continue;

                    // The `ContainsKey` check keeps the same id from being added twice when the
                    // item is unchecked repeatedly.
                    if (!_app.ActiveCAD.FigureContainer.UnvisibleFigureIds.ContainsKey(fig.UniqueName)) _app.ActiveCAD.FigureContainer.AddUnvisibleFigure(fig.UniqueName);
                }
            }

            _app.ActiveCAD.RenderAll(true);
        }

        /// <summary>
        /// Creates the symbol-mode pool: the general commands plus symbol pin, hole number and
        /// template commands.
        /// </summary>
        CmdPool GetSymbolCmdPool()
        {
            CmdPool cp = new CmdPool(_app);

            AddGeneralCmdPool(cp);

            int ctrl = 1;
            int alt = 1 << 2;

            cp.AddCommand(bar_btn_add_symbol_pin, _app.DrawingCmds.AddSymbolPin, Keys.N, 0, true);
            cp.AddCommand(bar_btn_add_hole_number, _app.DrawingCmds.AddHoleNumber, Keys.C, 0, true);
            // The hole-boundary toggle and the hole-number check are bound with `Keys.None` and
            // `false` as the last argument.
            cp.AddCommand(bar_btn_show_or_hide_holeboundary, _app.DrawingCmds.ShowOrHideHoleBoundary, Keys.None, 0, false);
            cp.AddCommand(bar_btn_check_hole_number, _app.DrawingCmds.CheckHoleNumber, Keys.None, 0, false);
            cp.AddCommand(bar_btn_add_template, _app.DrawingCmds.AddSymbolTemplate, Keys.None, 0, true);

            return cp;
        }

        /// <summary>
        /// Routes every bar button in the pool to `ButtonItem_Click`.
        /// </summary>
        void AddCommandEvents(CmdPool cp)
        {
            foreach (var button in cp.BarButtonItems)
            {
                // Removing the handler before adding it means that, for each button, the handler
                // is attached once no matter how often this runs on the same buttons. Without the
                // removal, each call would make a click run its command one more time.
                button.ItemClick -= new DevExpress.XtraBars.ItemClickEventHandler(this.ButtonItem_Click);
                button.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ButtonItem_Click);
            }
        }

        /// <summary>
        /// Makes sure each font name offered by the font-name editor has a key in
        /// `_app.FontNameToFileNames`.
        /// </summary>
        void AddFontFileNameKeys()
        {
            string k;
            foreach (object o in repository_edit_font_name.Items)
            {
                k = o.ToString();
                // Missing names are added with a null file name. Names that are already present
                // keep their existing file name.
                if (!_app.FontNameToFileNames.ContainsKey(k)) _app.FontNameToFileNames.Add(k, null);
            }
        }

        /// <summary>
        /// Registers the BSON classes with the MessagePack serializer utility.
        /// </summary>
        private void AddSzrs()
        {
            MsgPackSzrUtil.RegisterBsonClasses();
        }
               
        /// <summary>
        /// Shared click handler for pool buttons. It resolves the clicked button to a command
        /// through `_app.DiagramCommands` and invokes it. A click whose item is not a
        /// `BarButtonItem` is ignored.
        /// </summary>
        void ButtonItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarButtonItem button = e.Item as DevExpress.XtraBars.BarButtonItem;
            if (button == null) return;

			CmdPool.ExcuteCommand excute;
			// If the command needs an active diagram and there is no active design, it still runs,
			// but only when a project is selected in the project tree. Otherwise the click does
			// nothing.
			if (!_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(button) && _app.ActiveDesign == null)
			{
				if (!string.IsNullOrEmpty(_app.ProjectTree.SelectedProjectId))
				{
					//도큐먼트가 없으면 도큐먼트를 만들자. 만들고 명령을 실행할 수 있으면 back
					excute = _app.DiagramCommands.GetCommand(button);
					if (excute != null)
					{
						excute();
					}
				}
			}
			else
			{
				// Commands that need no active diagram, and any command when a design is active,
				// are looked up and run directly. A button with no registered command returns null
				// and is ignored.
				excute = _app.DiagramCommands.GetCommand(button);
				if (excute != null)
				{
					excute();
				}
			}
		}

		/// <summary>
		/// Generates the project report, but only if the active module grants report permission.
		/// </summary>
		private void bar_btn_report_ItemClick(object sender, ItemClickEventArgs e)
        {
            string module = AccessConfiguration.ActiveModule;

			//권한이 없다면 Return
			if (!_app.EnabledByAuth(AuthUtil.GetReportAuth(module), true)) return;

			_app.GenReportInProject();
        }

        private void bar_btn_wirespecupload_ItemClick(object sender, ItemClickEventArgs e)
        {
            _app.UploadWireSpec();
        }

        private void barBtn_newCategory_ItemClick(object sender, ItemClickEventArgs e)
        {
            _app.CreateSymbolProject();
        }

        private void barBtn_newDiagram_ItemClick(object sender, ItemClickEventArgs e)
        {
            _app.CreateSymbolDiagram();
        }

        private void AfterInitWorks()
        {
        }

        /// <summary>
        /// Builds the snap-mode check items into a map keyed by each item's `Tag`, then hands it to
        /// a new `SnapMenuController` and to `_app.Guis`.
        /// </summary>
        void AddSnapService()
        {
            Dictionary<int, BarCheckItem> items = new Dictionary<int, BarCheckItem>();
            // Each `Tag` must hold a boxed int. Any other value throws on the cast, and two items
            // with the same tag make `Dictionary.Add` throw.
            items.Add((int)bar_chk_snap_end.Tag, bar_chk_snap_end);
            items.Add((int)bar_chk_snap_middle.Tag, bar_chk_snap_middle);
            items.Add((int)bar_chk_snap_center.Tag, bar_chk_snap_center);
            items.Add((int)bar_chk_snap_quad.Tag, bar_chk_snap_quad);
            items.Add((int)bar_chk_snap_near.Tag, bar_chk_snap_near);
            items.Add((int)bar_chk_snap_intersect.Tag, bar_chk_snap_intersect);
            items.Add((int)bar_chk_snap_all_or_release.Tag, bar_chk_snap_all_or_release);

            _smc = new SnapMenuController(_app, items);

            // The same dictionary instance is shared by the controller and
            // `_app.Guis.BarCheckSnapItems`.
            _app.Guis.BarCheckSnapItems = items;
        }

        /// <summary>
        /// Maps the circuit, symbol and manufacturing activation check items by their int `Tag` and
        /// passes them, together with a delegate map, to `AppActivationController`. The delegate
        /// map is passed in empty.
        /// </summary>
        void AddAppActivationService()
        {
            Dictionary<int, BarCheckItem> items = new Dictionary<int, BarCheckItem>();
            items.Add((int)barchk_app_activation_circuit.Tag, barchk_app_activation_circuit);
            items.Add((int)barchk_app_activation_symbol.Tag, barchk_app_activation_symbol);
            items.Add((int)barchk_app_activation_mfg.Tag, barchk_app_activation_mfg);

            Dictionary<int, AppActivationController.SetAppActivation> func = new Dictionary<int, AppActivationController.SetAppActivation>();

            _aac = new AppActivationController(_app, items, func);
        }

        /// <summary>
        /// Hands the auto-layout, large-crosshair, wire-spec-symbol and edit-mode check items to
        /// `SettingController`, and the Korean and English items to `LangController`.
        /// </summary>
        void AddSettingService()
        {
            _stc = new SettingController(_app, new List<BarCheckItem>()
                {
                    bar_chk_autolayout, 
                    bar_chk_large_crosshair,
					bar_chk_view_wirespec_symbol,
					bar_chk_EditMode
                });

            _lc = new LangController(new List<BarCheckItem>() { barchk_lang_korean, barchk_lang_english });
        }
                
        /// <summary>
        /// Creates the Python scripting service, shows its console in the script tab and builds the
        /// script menu.
        /// </summary>
        private void AddPythonService()
        {
            _python = new PythonService();
            // The console is added to the tab only when the service provides a control.
            if (_python.Control != null) tab_page_script.Controls.Add(_python.Control);
            // Scripts can reach the application object through the variable name "_app".
            _python.SetVariable("_app", _app);

            // The menu adder is given the startup path and the console as an `IConsoleTextBox`. If
            // the control is not a console, the cast yields null.
            ScriptMenuAdder sma = new ScriptMenuAdder(bar_sub_script, ribbon.Manager, _python.Control as IConsoleTextBox, Application.StartupPath);
            sma.ScriptImage = ImgListApp.Images[2];
            sma.Register();
        }

        /// <summary>
        /// Applies localization from `_app` to each panel and to the main trees of the project and
        /// manufacturing project panels.
        /// </summary>
        private void AddLocaleService()
        {
            _projectPnl.Localize(_app);
            _projectPnl.ProjectMainTree.Localize(_app);
            _mfgProjectPnl.Localize(_app);
            _mfgProjectPnl.MfgProjectMainTree.Localize(_app);
            _harnessCodePnl.Localize(_app);
            _optionPnl.Localize(_app);
            _requestPnl.Localize(_app);
            _projectSymbolPnl.Localize(_app);
            _pnlSymbol.Localize(_app);
        }

        /// <summary>
        /// 앱 GUI UI와 관련한 서비스를 추가 합니다.
        /// </summary>
        private void AddUIService()
        {
            //앱 외부 :: 스킨 로드 관리
            _appSvc.LoadSkin();
            // Loads the skin and quick access menus, then refreshes the toolbar with no target.
            _appSvc.LoadQuickAccessMenus();

            //앱 기본        
            _app.UpdateToolbarUIs(null);

            // The ribbon toolbar is assigned as the main menus' quick toolbar before the menus are
            // deactivated.
            MenuGuis menuGuis = _app.Guis.MainMenus;
            menuGuis.QuickToolbar = ribbon.Toolbar;
            menuGuis.UnActivate();
        }

        private void CircuitEditorApp_Load(object sender, EventArgs e)
        {

        }
       
        /// <summary>
        /// Shutdown sequence on form closing: close the documents, save the skin and quick access
        /// layout, release graphics resources, report the open projects, disconnect from the
        /// network and remove the hook.
        /// </summary>
        private void CircuitEditorApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is set before the document manager closes its views, so it is already true
            // while each diagram closes.
            _app.CloseAllDiagrams = true;
            documentManager1.View.Controller.CloseAll();

            // Skin name and quick access menus are saved after the documents have closed.
            _appSvc.SaveSkinName();
            _appSvc.SaveQuickAccessMenus();

            GraphicsUtil.ReleaseResource();

            //서버에 IDE 업뎃
            NetObjUtil.UpdateOpenProjectList(_app, AccessConfiguration.ActiveModule);
            // The open-project list is sent through `NetObjUtil` before the persistent connections
            // are dropped.
            PersistentNetwork.Disconnects();

            UnsubscribeHook();
        }
        
        /// <summary>
        /// Adjusts the ribbon's customization menu when it opens over an item.
        /// </summary>
        private void ribbon_ShowCustomizationMenu(object sender, DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventArgs e)
        {
            if (e.HitInfo == null) return;

            // For a quick access item whose string `Tag` names a static item, the entry at index 1
            // of the menu is hidden, so that item cannot be removed from the toolbar.
            if (e.HitInfo.HitTest == DevExpress.XtraBars.Ribbon.ViewInfo.RibbonHitTest.QatItem)
            {
                string cmd = e.HitInfo.Item.Item.Tag as string;
                if (!string.IsNullOrEmpty(cmd) && _app.Guis.MainMenus.IsStaticQuickAccessItem(cmd))
                {
                    //RemoveFromQatVisible
                    e.CustomizationMenu.ItemLinks[1].Visible = false;
                    return;
                }
            }

            // Any other hit, including a quick access item with no string tag, leaves that entry
            // visible.
            e.CustomizationMenu.ItemLinks[1].Visible = true;
        }

        private void ribbon_Merge(object sender, DevExpress.XtraBars.Ribbon.RibbonMergeEventArgs e)
        {
            //병합시에는 MainPage로 Change
            DevExpress.XtraBars.Ribbon.RibbonControl rbMDI = sender as DevExpress.XtraBars.Ribbon.RibbonControl;
            // After a merge, the first merged page is selected. This requires the merge to have
            // produced at least one page.
            rbMDI.SelectedPage = rbMDI.MergedPages[0];
        }

        /// <summary>
        /// Any clipboard change discards the editor's internal copy state and clears the library's
        /// copied id, so a later paste does not use stale copy data.
        /// </summary>
        private void _cbm_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
        {
            _app.EditCmds.InitCopyInfo();
            _app.LibraryManager.Data.CopyId = string.Empty;
        }
        
        /// <summary>
        /// Clears the selected output tab when its header button is clicked. The tab is chosen by
        /// the string in its `Tag`.
        /// </summary>
        private void tab_control_output_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            DevExpress.XtraTab.XtraTabPage tab = tab_control_output.SelectedTabPage;
            
            if (tab != null)
            {
                string guiName = tab.Tag as string;
                // Tabs with no string tag, or with a tag not listed below, are left unchanged.
                if (string.IsNullOrEmpty(guiName)) return;

                switch (guiName)
                {
                    case "output": _app.Guis.OutputTxtBox.Text = string.Empty; break;
                    case "debug": _app.Guis.DbgTxtBox.Text = string.Empty; break;
                    case "script":

                        //각각 tab에 따라 제대로 동작하지 않을 수 있으며,
                        //단순 .SendKeys는 형변환 오류 등 다른 오류가 계속 나왔으며(20160314)
                        //해당 기능으로 가기 위해, .NET 자체에서 standard out에 대한 redirection도 시도 했으나 tab에 대한 text가 나오지 않아, 불가피하게 Command로 delegate하여 처리함
                        IConsoleTextBox icon = _python.Control as IConsoleTextBox;
                        if (icon != null)
                        {
                            // The script console is cleared by sending it the "cls" command rather
                            // than by emptying a text box. If the control is not an
                            // `IConsoleTextBox`, nothing happens.
                            icon.EnterCommand("cls");
                        }

                        break;
                    case "history": _app.Guis.HistoryTxtBox.Text = string.Empty; break;
                }
            }
        }



        /// <summary>
        /// Opens the info dialog for the circuit designer application as a modal window.
        /// </summary>
        private void bar_btn_info_ItemClick(object sender, ItemClickEventArgs e)
        {
            CircuitDesignMain.FrmTalrerioInfoScroller frm = new CircuitDesignMain.FrmTalrerioInfoScroller(CommPackage.Apps.CircuitDesigner);
            frm.ShowDialog();
        }
    }
}
