/*
 * Runs the backstage view behind the ribbon's application button. The constructor indexes the
 * backstage tab items by Name, selects the OpenApp tab, puts one docked panel into each tab's
 * content control, and hands the control and the print-panel map to the application. When the
 * backstage opens, the tab buttons are switched on or off by the active module, and licences are
 * checked out first for modules other than Product. Picking a tab refreshes that tab's panel, runs
 * printing, or hides the backstage and runs a project, library or save command. The ResetButton
 * flag decides whether hiding the backstage sends the selection back to OpenApp.
 */
using Gui.Editor;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BackStageMain
    {

        /// <summary>
        /// Supplies the backstage control and the App reference, and every handler goes through
        /// them.
        /// </summary>
        PackageEditor _pa;
        /// <summary>
        /// Tab items keyed by their Name and filled once by InitBackStageTabItems. Every lookup
        /// helper reads only this map, so a tab that is missing here is invisible to the class.
        /// </summary>
        Dictionary<string, BackstageViewTabItem> _tabNameToTabItem;
        /// <summary>
        /// Maps the Print tab's position in BackStageCtrl.Items to the print panel. Only that one
        /// entry is ever added, and the map is shared with App.Guis.
        /// </summary>
        Dictionary<int, PanelControl> _tabIndexToPanelCtrl;
        /// <summary>
        /// When true, hiding the backstage reselects OpenApp. It is set by the back button and by
        /// every tab change, and cleared after the print command runs, so closing right after
        /// printing keeps the Print tab selected.
        /// </summary>
        bool ResetButton;

        public BackStageMain(PackageEditor pa)
        {
            _pa = pa;
            _tabNameToTabItem = new Dictionary<string, BackstageViewTabItem>();
            _tabIndexToPanelCtrl = new Dictionary<int, PanelControl>();

            // The two ribbon events run at open and close of the application-button content; the
            // two backstage events track back clicks and tab selection.
            _pa.App.Guis.Ribbon.BeforeApplicationButtonContentControlShow += new EventHandler(Ribbon_BeforeApplicationButtonContentControlShow);
            _pa.App.Guis.Ribbon.AfterApplicationButtonContentControlHidden += new EventHandler(Ribbon_AfterApplicationButtonContentControlHidden);
            _pa.BackStageCtrl.BackButtonClick += new EventHandler(BsckStageMain_BackButtonClick);
            _pa.BackStageCtrl.SelectedTabChanged += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(BsckStageMain_SelectedTabChanged);

            // Order matters: InitClientControls finds tabs through _tabNameToTabItem, so the map
            // must be filled first or every lookup would return null.
            InitBackStageTabItems();
            InitClientControls();
        }

        /// <summary>
        /// 初始化BackStageControl所有Item
        /// </summary>
        void InitBackStageTabItems()
        {
            foreach (object item in _pa.BackStageCtrl.Items)
            {
                // Only tab items are indexed; other item kinds in the collection are skipped.
                BackstageViewTabItem tabItem = item as BackstageViewTabItem;
                if (tabItem == null)
                {
                    continue;
                }
                // When two tabs share a Name, the first one found is kept.
                if (_tabNameToTabItem.ContainsKey(tabItem.Name)) continue;
                _tabNameToTabItem.Add(tabItem.Name, tabItem);
            }
            SelectedBackStageViewTabItem(BackStageTabNames.OpenApp);
        }

        /// <summary>
        /// 初始化BackStageViewTabItem客户端控件
        /// </summary>
        void InitClientControls()
        {
            // Without an App no panels are built and nothing is handed to the application.
            if (_pa.App == null) return;
            // The index is the tab's position among all items in BackStageCtrl.Items, not only
            // among tab items.
            int backPrintIndex = GetBackStageViewTabIndex(BackStageTabNames.Print);
            // The print panel is keyed by the tab index, and its MainPanelControl, not the BsPrint
            // itself, is what goes into the map.
            BsPrint pnlPrint = new BsPrint(_pa.App, backPrintIndex);
            pnlPrint.Dock = DockStyle.Fill;
            if (!_tabIndexToPanelCtrl.ContainsKey(backPrintIndex))
                _tabIndexToPanelCtrl.Add(backPrintIndex, pnlPrint.MainPanelControl);

            BsNew bsNew = new BsNew(_pa);
            bsNew.Dock = DockStyle.Fill;

            BsImport bsImport = new BsImport(_pa);
            bsImport.Dock = DockStyle.Fill;

            BsExport bsExport = new BsExport(_pa);
            bsExport.Dock = DockStyle.Fill;

            BsExit bsExit = new BsExit(_pa);
            bsExit.Dock = DockStyle.Fill;

            BsSetting bsSetting = new BsSetting(_pa);
            bsSetting.Dock = DockStyle.Fill;

            BsAccount bsAccount = new BsAccount(_pa);
            bsAccount.Dock = DockStyle.Fill;

            // Each panel goes into its own tab's content control. OpenApp hosts BsNew and
            // Information hosts BsAccount.
            Control ctrl = GetClintCtrl(BackStageTabNames.OpenApp);
            ctrl.Controls.Add(bsNew);
            ctrl = GetClintCtrl(BackStageTabNames.Import);
            ctrl.Controls.Add(bsImport);
            ctrl = GetClintCtrl(BackStageTabNames.Export);
            ctrl.Controls.Add(bsExport);
            ctrl = GetClintCtrl(BackStageTabNames.Print);
            ctrl.Controls.Add(pnlPrint);
            ctrl = GetClintCtrl(BackStageTabNames.Exit);
            ctrl.Controls.Add(bsExit);
            ctrl = GetClintCtrl(BackStageTabNames.Setting);
            ctrl.Controls.Add(bsSetting);
            ctrl = GetClintCtrl(BackStageTabNames.Information);
            ctrl.Controls.Add(bsAccount);

            // Publishes the control and the print-panel map, then calls UpdateUIs so the
            // application refreshes with them in place.
            _pa.App.Guis.BackStageControl = _pa.BackStageCtrl;
            _pa.App.Guis.BackStageTabIndexToPanelCtrls = _tabIndexToPanelCtrl;
            _pa.App.UpdateUIs();
        }

        #region Events

        void Ribbon_BeforeApplicationButtonContentControlShow(object sender, EventArgs e)
        {
            string actModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // For Product, every tab button except OpenApp, Exit, Setting and Information is
            // disabled, and no licence is checked out.
            if (actModule == CommPackage.Apps.Product.ToString())
            {
                ActiveBackStageTabButtons(false);
            }
            else
            {
                //CheckOut 功能延長
                CircuitDesignPresentor.Network.NetObjUtil.CheckoutLicense(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule, AccessConfigService.AccessConfiguration.User);
                // After the active module's own licence, a second one is checked out: PTH for
                // ICProduct, SDBoard for LDProduct and for every other module.
                if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.ICProduct.ToString())
                {
                    CircuitDesignPresentor.Network.NetObjUtil.CheckoutLicense(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.PTH.ToString(), AccessConfigService.AccessConfiguration.User);

                }
                else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.LDProduct.ToString())
                    CircuitDesignPresentor.Network.NetObjUtil.CheckoutLicense(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SDBoard.ToString(), AccessConfigService.AccessConfiguration.User);
                else
                {
                    CircuitDesignPresentor.Network.NetObjUtil.CheckoutLicense(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SDBoard.ToString(), AccessConfigService.AccessConfiguration.User);
                    CircuitDesignPresentor.Network.NetObjUtil.CheckoutLicense(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SDBoard.ToString(), AccessConfigService.AccessConfiguration.User);
                }
                
                ActiveBackStageTabButtons(true);

                // This runs after ActiveBackStageTabButtons(true), so for Mfg it turns OpenProject
                // back off in both the quick access bar and the backstage.
                bool canOpen = true;
                if (actModule == CommPackage.Apps.Mfg.ToString()) canOpen = false;
                _pa.App.Guis.MainMenus.ControlStaticQuickAccessBarItem(ProjectSystem.MenuNames.QuickAccessOpenProject, canOpen);
                BackstageViewItem vitem = GetBackStageViewTabItem(BackStageTabNames.OpenProject);
                vitem.Enabled = canOpen;
            }
        }
        void Ribbon_AfterApplicationButtonContentControlHidden(object sender, EventArgs e)
        {
            // Returns to OpenApp only if there was a back click or a tab change that was not
            // followed by printing.
            if (ResetButton == false) return;
            SelectedBackStageViewTabItem(BackStageTabNames.OpenApp);
        }
        void BsckStageMain_BackButtonClick(object sender, EventArgs e)
        {
            ResetButton = true;
        }
        void BsckStageMain_SelectedTabChanged(object sender, BackstageViewItemEventArgs e)
        {
            BackstageViewTabItem item = e.Item as BackstageViewTabItem;
            // Set before the branches, so every tab except a completed Print leaves the reset
            // pending.
            ResetButton = true;
            string actModule = AccessConfigService.AccessConfiguration.ActiveModule;

            #region  物件按下BarItem
            if (item.Name == BackStageTabNames.Print)
            {
                // With an empty map nothing prints and ResetButton stays true. Otherwise the first
                // value is the print panel, the only entry ever added.
                if (_tabIndexToPanelCtrl.Count == 0)
                {
                }
                else
                {
                    PanelControl ctrl = _tabIndexToPanelCtrl.Values.First();
                    CircuitDesignPresentor.Gui.Print.PrintCmdMgr.Excute(_pa.App, ctrl);
                    ResetButton = false;
                }
            }
            if (item.Name == BackStageTabNames.Import)
            {
                Control ctrl = GetClintCtrl(BackStageTabNames.Import);
                // Tabs with a panel refresh the first child of their content control. When the
                // content control has no child, the whole handler returns early.
                if (ctrl.Controls.Count == 0) return;
                BsImport bsImport = ctrl.Controls[0] as BsImport;
                bsImport.BsRefresh();
            }
            if (item.Name == BackStageTabNames.Export)
            {
                Control ctrl = GetClintCtrl(BackStageTabNames.Export);
                if (ctrl.Controls.Count == 0) return;

                BsExport bsExport = ctrl.Controls[0] as BsExport;
                bsExport.BsRefresh();
            }
            if (item.Name == BackStageTabNames.Exit)
            {
                Control ctrl = GetClintCtrl(BackStageTabNames.Exit);
                if (ctrl.Controls.Count == 0) return;

                BsExit bsExit = ctrl.Controls[0] as BsExit;
                bsExit.BsRefresh();
            }
            if (item.Name == BackStageTabNames.Setting)
            {

            }
            if (item.Name == BackStageTabNames.OpenProject)
            {
                // Command tabs hide the backstage before acting. NewProject, Save and SaveAll also
                // pass an edit-permission check through EnabledByAuth before they run.
                _pa.App.HideBackStage();
                _pa.App.OpenProject();
            }
            if (item.Name == BackStageTabNames.NewProject)
            {
                _pa.App.HideBackStage();
                if (_pa.App.EnabledByAuth(CircuitDesignPresentor.Util.AuthUtil.GetEditProjectAuth(actModule), true))
                    _pa.App.CreateProject();
            }
            if (item.Name == BackStageTabNames.UpdateLibrary)
            {
                _pa.App.HideBackStage();

                #region New
                // Any splash form already open is closed before the progress form is shown.
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

                // Logic and Mfg reload their part library with isRefresh set, and LDProduct runs
                // DBSetting. For any other module the progress form only opens and closes.
                if (actModule == CommPackage.Apps.Logic.ToString())
                {
                    CircuitDesignPresentor.MemCachedPartLib.LoadLatestsAsModule(CommPackage.Apps.Logic.ToString(), isRefresh: true);
                }
                if (actModule == CommPackage.Apps.LDProduct.ToString())
                {
                    CircuitDesignPresentor.MFGMemCachedLib.DBSetting();
                }
                if (actModule == CommPackage.Apps.Mfg.ToString())
                {
                    CircuitDesignPresentor.MemCachedPartLib.LoadLatestsAsModule(CommPackage.Apps.Mfg.ToString(), isRefresh: true);
                }

                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                #endregion

            }
            if (item.Name == BackStageTabNames.Save)
            {
                _pa.App.HideBackStage();
                if (_pa.App.EnabledByAuth(CircuitDesignPresentor.Util.AuthUtil.GetEditDrawingAuth(actModule), true))
                    _pa.App.SaveActiveDiagram();
            }
            if (item.Name == BackStageTabNames.SaveAll)
            {
                _pa.App.HideBackStage();
                if (_pa.App.EnabledByAuth(CircuitDesignPresentor.Util.AuthUtil.GetEditDrawingAuth(actModule), true))
                    _pa.App.SaveAllDiagrams(false);
            }
            #endregion

        }
        #endregion

        #region private enthods

        /// <summary>
        /// Applies the flag to every indexed tab except OpenApp, Exit, Setting and Information,
        /// which stay in their current state.
        /// </summary>
        void ActiveBackStageTabButtons(bool enable)
        {
            foreach (KeyValuePair<string, BackstageViewTabItem> kv in _tabNameToTabItem)
            {
                if (kv.Value.Name == BackStageTabNames.OpenApp) continue;
                if (kv.Value.Name == BackStageTabNames.Exit) continue;
                if (kv.Value.Name == BackStageTabNames.Setting) continue;
                if (kv.Value.Name == BackStageTabNames.Information) continue;
                kv.Value.Enabled = enable;
            }
        }

        void SelectedBackStageViewTabItem(string name)
        {
            _pa.BackStageCtrl.SelectedTab = GetBackStageViewTabItem(name);
        }

        /// <summary>
        /// Counts every item in Items, so separators or buttons placed ahead of a tab shift its
        /// index.
        /// </summary>
        int GetBackStageViewTabIndex(string name)
        {
            BackstageViewTabItem item = GetBackStageViewTabItem(name);
            return _pa.BackStageCtrl.Items.IndexOf(item);
        }

        /// <summary>
        /// Returns null for names not in the map. Callers here use the result without checking it.
        /// </summary>
        BackstageViewTabItem GetBackStageViewTabItem(string name)
        {
            if (!_tabNameToTabItem.ContainsKey(name)) return null;
            return _tabNameToTabItem[name];
        }

        /// <summary>
        /// Returns the content control that hosts a tab's panel, or null for a name not in the map.
        /// </summary>
        Control GetClintCtrl(string name)
        {
            if (!_tabNameToTabItem.ContainsKey(name)) return null;
            return _tabNameToTabItem[name].ContentControl;
        }
        #endregion

        #region public methods

        public void Show()
        {
            // The backstage is shown through the App before the release-note step.
            _pa.App.ShowBackStage();

            ShowRelaseNoteForm();
        }

        void ShowRelaseNoteForm()
        {
        }

        #endregion
    }
}
