// using CircuitDesignPackage.Render; (no file declares this namespace)
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Const; (no file declares this namespace)
// using CircuitDesignPresentor.Document; (no file declares this namespace)
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
// using CircuitDesignPresentor.UI; (no file declares this namespace)
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.TaskDialog;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using PythonScriptSupport;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommPackage;
using AccessConfigService;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignMain;
using ProjectSystem;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        #region 메소드

        /// <summary>
        /// When checked, this clears the container's whole hidden-id set, so every hidden figure
        /// shows again, not only those this handler hid. When unchecked, it hides each figure on
        /// the WireSpecMeta layer that has Category -1000 and whose schematic entry's ParentId
        /// matches a figure on the MfgHarnessConnector layer. For example, a figure whose schematic
        /// parent is found on the connector layer gets its unique name hidden. A figure with an
        /// empty ParentId, no schematic entry, or a parent missing from that layer stays visible.
        /// </summary>
        private void BarCheckItem_viewSegmentText_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            #region 조기리턴
            // Without an active CAD view there is no figure container to change or render, so the
            // toggle does nothing.
            if (_app.ActiveCAD == null) return;
            #endregion

            var b = sender as BarCheckItem;
            if (b.Checked)
            {
                _app.ActiveCAD.FigureContainer.UnvisibleFigureIds.Clear();
            }
            else
            {
                var seg = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.WireSpecMeta);
                var harconn = AppHelper.GetLayer(_app.ActiveDesign, MfgLayerCategory.MfgHarnessConnector);

                foreach (var f in seg.Figures)
                {
                    #region 조기진행
                    if (f.Category != -1000) continue;

                    var schm = CircuitDesignPackage.FindQueries.Schm(_app.ActiveDesign, f.UniqueName);

                    if (schm == null) continue;
                    if (String.IsNullOrEmpty(schm.ParentId)) continue;

                    var fig = harconn.FindFigure(schm.ParentId);
                    if (fig == null) continue;
                    #endregion

                    // The ContainsKey check stops repeated unchecks from adding the same unique
                    // name twice. The key is the figure's unique name, the same id passed to the
                    // schematic lookup.
                    if (!_app.ActiveCAD.FigureContainer.UnvisibleFigureIds.ContainsKey(f.UniqueName))
                        _app.ActiveCAD.FigureContainer.AddUnvisibleFigure(f.UniqueName);
                }
            }

            // Both branches only change the hidden-id set, so a full redraw is needed before the
            // change shows on screen.
            _app.ActiveCAD.RenderAll();
        }

        /// <summary>
        /// Sends every bar button in the pool through the shared ButtonItem_Click dispatcher.
        /// </summary>
        private void AddCommandEvents(CmdPool cp)
        {
            foreach (var item in cp.BarButtonItems)
            {
                // Removing before adding makes the call idempotent. Calling it twice for the same
                // pool still leaves one handler per button, so one click invokes its command only
                // once.
                item.ItemClick -= ButtonItem_Click; // 중복 이벤트 방지
                item.ItemClick += ButtonItem_Click;
            }
        }

        /// <summary>
        /// Seeds the app's font-name map with every name listed in the font editor's items, each
        /// mapped to null. Names already present keep their existing value. A name repeated in the
        /// list is added only once, because the ContainsKey check skips it.
        /// </summary>
        private void AddFontFileNameKeys()
        {
            foreach (var item in repository_edit_font_name.Items)
            {
                var key = item.ToString();

                if (_app.FontNameToFileNames.ContainsKey(key)) continue;

                _app.FontNameToFileNames.Add(key, null);
            }
        }

        private void AddSzrs()
        {
            MsgPackSzrUtil.RegisterBsonClasses();
        }

        private void AfterInitWorks()
        {
        }

        /// <summary>
        /// Builds a lookup keyed by each snap check item's Tag. Each Tag must be a boxed int for
        /// the cast to succeed, and all seven must be distinct, since Dictionary.Add throws on a
        /// duplicate key. The same dictionary instance goes to SnapMenuController and to _app.Guis,
        /// so both refer to one item set.
        /// </summary>
        private void AddSnapService()
        {
            var tagCheckItems = new Dictionary<int, BarCheckItem>();
            tagCheckItems.Add((int)bar_chk_snap_end.Tag, bar_chk_snap_end);
            tagCheckItems.Add((int)bar_chk_snap_middle.Tag, bar_chk_snap_middle);
            tagCheckItems.Add((int)bar_chk_snap_center.Tag, bar_chk_snap_center);
            tagCheckItems.Add((int)bar_chk_snap_quad.Tag, bar_chk_snap_quad);
            tagCheckItems.Add((int)bar_chk_snap_near.Tag, bar_chk_snap_near);
            tagCheckItems.Add((int)bar_chk_snap_intersect.Tag, bar_chk_snap_intersect);
            tagCheckItems.Add((int)bar_chk_snap_all_or_release.Tag, bar_chk_snap_all_or_release);

            _smc = new SnapMenuController(_app, tagCheckItems);
            _app.Guis.BarCheckSnapItems = tagCheckItems;
        }


        /// <summary>
        /// Uses the same Tag-keyed pattern for the three app-activation check items, so their Tags
        /// must be distinct ints.
        /// </summary>
        private void AddAppActivationService()
        {
            Dictionary<int, BarCheckItem> checkItems = new Dictionary<int, BarCheckItem>();
            checkItems.Add((int)barchk_app_activation_circuit.Tag, barchk_app_activation_circuit);
            checkItems.Add((int)barchk_app_activation_symbol.Tag, barchk_app_activation_symbol);
            checkItems.Add((int)barchk_app_activation_mfg.Tag, barchk_app_activation_mfg);

            Dictionary<int, AppActivationController.SetAppActivation> setActivations = new Dictionary<int, AppActivationController.SetAppActivation>();

            _aac = new AppActivationController(_app, checkItems, setActivations);
        }

        /// <summary>
        /// SettingController receives the four setting check items and LangController the two
        /// language items, each in the list order shown.
        /// </summary>
        private void AddSettingService()
        {
            _stc = new SettingController(_app, new List<BarCheckItem>()
            {
                bar_chk_autolayout,
                bar_chk_large_crosshair,
                bar_chk_view_wirespec_symbol,
                bar_chk_EditMode,
            });

            _lc = new LangController(new List<BarCheckItem>()
            {
                barchk_lang_korean,
                barchk_lang_english
            });
        }

        /// <summary>
        /// Creates the Python service and docks its console control in the script tab only when one
        /// exists. It also exposes the application object to scripts under the variable name _app.
        /// ScriptMenuAdder then fills the script submenu using the console (null if the control is
        /// not an IConsoleTextBox), the startup path, and the third image of ImgListApp as the item
        /// icon.
        /// </summary>
        private void AddPythonService()
        {
            _python = new PythonService();
            if (_python.Control != null)
                tab_page_script.Controls.Add(_python.Control);
            _python.SetVariable("_app", _app);

            ScriptMenuAdder sMenuAdder = new ScriptMenuAdder(bar_sub_script, ribbon.Manager, _python.Control as IConsoleTextBox, Application.StartupPath);
            sMenuAdder.ScriptImage = ImgListApp.Images[2];
            sMenuAdder.Register();
        }

        /// <summary>
        /// Each panel is localized with the app, and the project panels' main trees get their own
        /// Localize call as well. The sub-project panel exposes its tree through
        /// MfgProjectMainTree.
        /// </summary>
        private void AddLocaleService()
        {
            _projectPnl.Localize(_app);
            _projectPnl.ProjectMainTree.Localize(_app);

            _mfgProjectPnl.Localize(_app);
            _mfgProjectPnl.MfgProjectMainTree.Localize(_app);

            _subProjectPnl.Localize(_app);
            _subProjectPnl.MfgProjectMainTree.Localize(_app);

            _harnessCodePnl.Localize(_app);

            _optionPnl.Localize(_app);

            _projectSymbolPnl.Localize(_app);
            _pnlSymbol.Localize(_app);
        }

        /// <summary>
        /// Loads the saved skin and quick-access menus first, then refreshes the toolbar UIs with a
        /// null argument. It then binds the ribbon's quick toolbar to the main menus and leaves
        /// those menus unactivated.
        /// </summary>
        private void AddUIService()
        {
            _appSvc.LoadSkin();
            _appSvc.LoadQuickAccessMenus();
            _app.UpdateToolbarUIs(null);

            var guis = _app.Guis.MainMenus;
            guis.QuickToolbar = ribbon.Toolbar;
            guis.UnActivate();
        }

        private void CircuitEditorApp_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shutdown runs in this order: close all documents, persist the skin name and quick-access
        /// menus, release graphics resources, update the open-project list for the active module,
        /// disconnect the network, and finally unsubscribe the hook.
        /// </summary>
        private void CircuitEditorApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CloseAllDiagrams is set before CloseAll runs, so it is already true while the
            // documents are closing.
            _app.CloseAllDiagrams = true;
            documentManager1.View.Controller.CloseAll();
            _appSvc.SaveSkinName();
            _appSvc.SaveQuickAccessMenus();

            GraphicsUtil.ReleaseResource();
            NetObjUtil.UpdateOpenProjectList(_app, AccessConfigService.AccessConfiguration.ActiveModule);
            PersistentNetwork.Disconnects(); 

            UnsubscribeHook();
        }

        /// <summary>
        /// On a quick-access toolbar item whose string Tag the main menus report as static, the
        /// second customization-menu entry is hidden. In every other case, including items with no
        /// string Tag, it is explicitly set visible again.
        /// </summary>
        private void ribbon_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            // Without hit info, the method returns without touching the entry's visibility.
            if (e.HitInfo == null) return;
            if (e.HitInfo.HitTest == RibbonHitTest.QatItem)
            {
                string tag = e.HitInfo.Item.Item.Tag as string;

                if (!String.IsNullOrEmpty(tag))
                    if (_app.Guis.MainMenus.IsStaticQuickAccessItem(tag))
                    {
                        e.CustomizationMenu.ItemLinks[1].Visible = false;
                        return;
                    }
            }

            e.CustomizationMenu.ItemLinks[1].Visible = true;
        }

        /// <summary>
        /// After a merge, the ribbon selects the first merged page. Indexing MergedPages[0]
        /// requires at least one merged page.
        /// </summary>
        private void ribbon_Merge(object sender, RibbonMergeEventArgs e)
        {
            RibbonControl rc = sender as RibbonControl;
            rc.SelectedPage = rc.MergedPages[0];
        }

        // 클립보드 내부에 CAD 데이터 존재 체크
        private void _cbm_ClipboardChanged(object sender, CircuitDesignMain.ClipboardChangedEventArgs e)
        {
            _app.EditCmds.InitCopyInfo();
        }

        #region 콘솔
        /// <summary>
        /// Clears the console of the selected output tab, chosen by its Tag string. The output,
        /// debug and history text boxes are emptied directly, while the script tab sends "cls" to
        /// the Python console when that console is an IConsoleTextBox. Tabs with no tag or an
        /// unknown tag are left alone.
        /// </summary>
        private void tab_control_output_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            var tabpage = tab_control_output.SelectedTabPage;
            if (tabpage != null)
            {
                string tag = tabpage.Tag as String;

                if (String.IsNullOrEmpty(tag)) return;

                switch (tag)
                {
                    case "output":
                        _app.Guis.OutputTxtBox.Text = String.Empty;
                        break;
                    case "debug":
                        _app.Guis.DbgTxtBox.Text = String.Empty;
                        break;
                    case "script":
                        var svc = (_python.Control as IConsoleTextBox);
                        if (svc != null)
                        {
                            svc.EnterCommand("cls");
                        }
                        break;
                    case "history":
                        _app.Guis.HistoryTxtBox.Text = String.Empty;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region CvzInfo show, CvzHelp show
        private void bar_btn_info_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The info form is shown modally and blocks until closed, while the help form opens
            // modeless.
            var info = new FrmTalrerioInfoScroller(Apps._Editor);
            info.ShowDialog();
        }

        private void bar_btn_question_ItemClick(object sender, ItemClickEventArgs e)
        {
            var help = new FrmTalrerioHelp();
            help.Show();
        }
        #endregion

        private void bar_btn_add_centerstrip_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_app.MiniToolbarWire != null) _app.MiniToolbarWire.Hide();
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            App.UpdateUIs();
            App.UpdateToolbarUIs(null);
        }

        /// <summary>
        /// A command that needs an active diagram still runs with no design open, as long as the
        /// project tree has a selected project. For example, with ActiveDesign null and
        /// SelectedProjectId empty, such a command is skipped. Other commands run directly. Buttons
        /// with no registered command do nothing.
        /// </summary>
        private void ButtonItem_Click(object sender, ItemClickEventArgs e)
        {
            var barBtn = e.Item as BarButtonItem;
            if (barBtn == null) return;

            if (!_app.DiagramCommands.IsNoneRequiredActiveDiagramCommand(barBtn) && _app.ActiveDesign == null)
            {
                if (!String.IsNullOrEmpty(_app.ProjectTree.SelectedProjectId))
                {
                    var cmd = _app.DiagramCommands.GetCommand(barBtn);
                    if (cmd != null)
                    {
                        cmd.Invoke();
                    }
                }
            }
            else
            {
                var cmd = _app.DiagramCommands.GetCommand(barBtn);
                if (cmd != null)
                {
                    cmd.Invoke();
                }
            }
        }


        private void bar_btn_report_ItemClick(object sender, ItemClickEventArgs e)
        {
            string acvtiveModuleFloderName = AccessConfigService.AccessConfiguration.ActiveModule;
            // Returns before generating the report when EnabledByAuth rejects the report
            // authorization for the active module.
            if (!_app.EnabledByAuth(AuthUtil.GetReportAuth(acvtiveModuleFloderName), true)) return;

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

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on explicit disposal and only when
            // it exists, then always defers to the base control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
