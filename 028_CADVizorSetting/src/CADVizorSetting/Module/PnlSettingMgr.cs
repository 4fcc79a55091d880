/*
 * Shows and edits two sets of project settings, LOGIC and MFG, each on its own tab in a panel with
 * a settings tree. On construction the layout is built, both panels and the Open and Save button
 * descriptors are made, and then the default settings for both apps are read from the common
 * database. A default that is not found is read from a JSON file beside the executable and sent to
 * be stored. Run binds each tab's tree to a new setting controller and context-menu controller,
 * and tree clicks drive the controller of the selected tab. Open replaces one tab's settings with
 * a chosen project's, while Save sends both tabs' settings and user constraints in one update
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.Helper;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.UI.CommonDialog; (no file declares this namespace)
// using CircuitDesignPresentor.UI.CustomToolbar; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LocalizationPackage;
using Lemonade;
using MongoDB.Bson;
using Newtonsoft.Json;
using NetDataAccess;
using NetDataPkg;
using Localization;
// using CircuitDesignPresentor.UI; (no file declares this namespace)
using ProjectSettingUI;
using AccessConfigService;
using DevExpress.Utils.Menu;
using CADVizorSetting.Util;

namespace CADVizorSetting.Module
{
    [Localizable(true)]
    public class PnlSettingMgr : BaseControl
    {
        #region Members

        private LeftTreeCxtMenuController _ltc;
        private LeftTreeCxtMenuController _ltcMfg;
        /// <summary>
        /// Replaced on every Run for their tab and null until one has run, so the left-click
        /// handler and SaveMouseClick depend on SetTree having loaded both tabs.
        /// </summary>
        private SettingController _stcLogic;
        private SettingController _stcMfg;

        /// <summary>
        /// Created once in InitUI and reused by every Run, so opening a project reloads the same
        /// panel rather than building a new one.
        /// </summary>
        private PnlMainBySetting _pmsLogic;
        private PnlMainBySetting _pmsMfg;
        
        private MenuLocalizer _loc;

        /// <summary>
        /// Built once in InitUI and handed to the bottom panel only after the transition completes.
        /// </summary>
        private ButtonInfo _openBi, _saveBi;
        private XtraTabControl Tab;
        private XtraTabPage LogicSettingTabpage;
        private PanelControl LogicPanel;
        private XtraTabPage MFGSettingTabpage;
        private PanelControl MFGPanel;

        /// <summary>
        /// Empty until SetProjectSetting fills in the default id; Open replaces it only once the
        /// chosen project's settings load, and Save passes it to CreateSetting.
        /// </summary>
        private string _logicProjectId;

        private string _mfgProjectId;

        #endregion

        #region Constructors

        /// <summary>
        /// The order matters: InitUI adds panels into LogicPanel and MFGPanel, which
        /// InitializeComponent creates, and SetTree needs the localizer and panels that InitUI
        /// makes.
        /// </summary>
        public PnlSettingMgr()
        {
            InitializeComponent();
            InitUI();
            SetTree();
        }

        #endregion

        #region Overrides

        public override void OnTransitionCompleted()
        {
            base.OnTransitionCompleted();
            // Buttons are registered here rather than in the constructor, since ButtonPanel only
            // acts once the control has a parent.
            this.ButtonPanel();
        }

        #endregion

        #region General

        private void InitUI()
        {
            // Supplies the Open and Save images, looked up by those names.
            var resource = CADvizorSettingTest.Properties.Resources.ResourceManager;

            _pmsLogic = new PnlMainBySetting(true);
            _pmsLogic.ClearOnRight();
            _pmsLogic.Dock = DockStyle.Fill;

            _pmsMfg = new PnlMainBySetting(true);
            _pmsMfg.ClearOnRight();
            _pmsMfg.Dock = DockStyle.Fill;

            this.LogicPanel.Controls.Add(_pmsLogic);
            this.MFGPanel.Controls.Add(_pmsMfg);

            // Both ids start empty, so a default fetched in SetTree is sent with an empty project
            // id before SetProjectSetting assigns the defaults' ids.
            this._logicProjectId = string.Empty;
            this._mfgProjectId = string.Empty;

            _loc = LocalizerUtil.GetMenuLocalizer();

            _openBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.Open),
                Name = "Open", Image = (Bitmap)resource.GetObject("Open"),
                mouseEventHandler = OpenMouseClick
            };

            _saveBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.Save),
                Name = "Save", Image = (Bitmap)resource.GetObject("Save"),
                mouseEventHandler = SaveMouseClick
            };
        }

        private void SetTree()
        {
            var isEmpty = false;

            // Both defaults live in the common-app database of the configured domain.
            var cn = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Common.ToString());

            // Both lookups report a failed read (the network error) through the isEmpty flag, which
            // is checked after both have run; the second lookup sets it anew.
            var psLogic = NetObjGetter.FindDocument<ProjectSetting>(cn, CollectionNames.ProjectSetting, $"default{Apps.LOGIC}", out isEmpty);
            var psMFG = NetObjGetter.FindDocument<ProjectSetting>(cn,  CollectionNames.ProjectSetting, $"default{Apps.MFG}", out isEmpty);

            // On a failed read a message is shown and neither tree is loaded, leaving both
            // controllers null.
            if (isEmpty)
            {
                var c1 = _loc.GetCaption(MenuStrings.YouMustRunTheCADVizorall);
                var c2 = _loc.GetCaption(MenuStrings.Settings);
                XtraMessageBox.Show(c1, c2);
                return;
            }

            // A default not found comes back null and is replaced by the file default, which
            // GetProjectSettingWhenEmpty also sends for storage.
            if (psLogic == null) psLogic = GetProjectSettingWhenEmpty(Apps.LOGIC);
            if (psMFG == null) psMFG = GetProjectSettingWhenEmpty(Apps.MFG);
            SetProjectSetting(psLogic, Apps.LOGIC, true);
            SetProjectSetting(psMFG, Apps.MFG, true);
        }

        /// <summary>
        /// Builds the path and project type from the app. For LOGIC, the path is the startup folder
        /// plus default_logic.psf, and the type is the two enum names joined, giving
        /// "LOGICCMN_SHARE". For any other app both stay empty, so ReadAllText throws on the empty
        /// path.
        /// </summary>
        private ProjectSetting GetProjectSettingWhenEmpty(Apps app)
        {
            var path = string.Empty;
            var projType = string.Empty;
            if (app == Apps.LOGIC)
            {
                path = Application.StartupPath + "\\default_logic.psf";
                projType = $"{Apps.LOGIC}{Apps.CMN_SHARE}";
            }
            if (app == Apps.MFG)
            {
                path = Application.StartupPath + "\\default_mfg.psf";
                projType = $"{Apps.MFG}{Apps.CMN_SHARE}";
            }

            string text = System.IO.File.ReadAllText(path);
            var psDefault = JsonConvert.DeserializeObject<ProjectSetting>(text);
            // Stored under the default's id ("default" + app), which Save updates and SetTree reads.
            psDefault.Id = $"default{app}";

            var netMsg = new NetMessage() {User = AccessConfiguration.User};
            var cn = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Common.ToString());
            // The current tab id goes into the save message; when called from SetTree it is still
            // empty.
            if (app == Apps.LOGIC)
                NetObjAdder.AddSaveSzDoc(netMsg, cn, CollectionNames.ProjectSetting, psDefault, projType, this._logicProjectId);
            if (app == Apps.MFG)
                NetObjAdder.AddSaveSzDoc(netMsg, cn, CollectionNames.ProjectSetting, psDefault, projType, this._mfgProjectId);

            // The sent flag is not checked, so the file default is returned whether or not the
            // save went through.
            var sent = false;
            NetObjUtil.Send(netMsg, false, out sent);
            
            return psDefault;
        }

        /// <summary>
        /// With no project name Run builds a new-project node, which is how SetTree loads both
        /// defaults.
        /// </summary>
        private void SetProjectSetting(ProjectSetting ps, Apps app, bool isDefault, string projectNm = "")
        {
            // Falling back to fixed ids keeps both ids non-empty, so the guard in SaveMouseClick
            // lets a save through; they are the defaults' ids, which SetTree reads and a new
            // project's NetObjGetter.GetProjectSetting takes ("default" + app, common database).
            if (string.IsNullOrEmpty(this._logicProjectId)) this._logicProjectId = $"default{Apps.LOGIC}";
            if (string.IsNullOrEmpty(this._mfgProjectId)) this._mfgProjectId = $"default{Apps.MFG}";

            Run(ps, app, projectNm);
        }

        /// <summary>
        /// Only LOGIC and MFG are handled; for any other app tl stays null and nothing is loaded or
        /// styled.
        /// </summary>
        private void Run(ProjectSetting ps, Apps app, string pn = "")
        {
            TreeList tl = null;
            if (app == Apps.LOGIC)
            {
                tl = _pmsLogic.tlMain;
                // The handler is removed before it is added, so a later Run for this tab does not
                // add it twice.
                tl.MouseDown -= tl_MouseDown;
                tl.MouseDown += tl_MouseDown;

                _pmsLogic._projectId = _logicProjectId;
                // A new controller replaces the previous one on each Run, so clicks and Save act
                // on the latest loaded setting.
                _stcLogic = new SettingController(null, _pmsLogic);
                // _ltc serves the LOGIC tree and _ltcMfg the MFG tree.
                this._ltc = new LeftTreeCxtMenuController(tl, _stcLogic, false);

                // A given name labels the project node through SetProjectNode; an empty one builds
                // a new-project node.
                if (!string.IsNullOrEmpty(pn)) Utility.SetProjectNode(tl, pn, app);
                else Utility.NewProjectNode(tl, app);

                Utility.LoadProjectSetting(ps, null, _pmsLogic, _stcLogic);
                // The same Do that the left-click handler calls with a hit node's key and name,
                // here with 0 and an empty name once the setting has loaded.
                this._stcLogic.Do(0, string.Empty);
            }

            if (app == Apps.MFG)
            {
                tl = _pmsMfg.tlMain;
                tl.MouseDown -= tl_MouseDown;
                tl.MouseDown += tl_MouseDown;

                _pmsMfg._projectId = _mfgProjectId;
                _stcMfg = new SettingController(null, _pmsMfg);
                this._ltcMfg = new LeftTreeCxtMenuController(tl, _stcMfg, false);

                if (!string.IsNullOrEmpty(pn)) Utility.SetProjectNode(tl, pn, app);
                else Utility.NewProjectNode(tl, app);

                Utility.LoadProjectSetting(ps, null, _pmsMfg, _stcMfg);
                this._stcMfg.Do(0, string.Empty);
            }

            // The row font is set after loading, on whichever tree this call loaded.
            if (tl != null)
                tl.Appearance.Row.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
        }

        #endregion

        #region MouseEvents

        /// <summary>
        /// A right-click reselects the node under the pointer before showing a menu; the tree's
        /// identity picks _ltcMfg for the MFG tree and _ltc otherwise.
        /// </summary>
        private void tl_MouseDown(object sender, MouseEventArgs e)
        {
            var tl = sender as TreeList;

            if (e.Button == MouseButtons.Right)
            {
                DevxTreeUtil.ReSelectionOnCxtMenu(tl, e.Location);
                if (tl == _pmsMfg.tlMain) _ltcMfg.Do(e.Location);
                else _ltc.Do(e.Location);
            }

            // 좌클릭하면 해당 노드의 초기 셋팅과 일치하는 UI를 보여준다
            if (e.Button == MouseButtons.Left)
            {
                if (this._pmsLogic == null) return;

                var key = UiHelper.GetHitNodeKey(tl, e.Location);

                var nm = string.Empty;

                // Block and block-signal nodes pass their own name, the three block-group kinds
                // pass the parent node's name, and any other key passes an empty name.
                if (key == (int)TreeKey.Block || key == (int)TreeKey.BlockSignal)
                {
                    var hitNode = UiHelper.GetHitNode(tl, e.Location);
                    nm = UiHelper.GetNodeName(tl, hitNode);
                }

                else if (key == (int)TreeKey.BlockGroup || key == (int)TreeKey.BlockGroupSignal || key == (int)TreeKey.BlockGroupStatus)
                {
                    var hitNode = UiHelper.GetHitNode(tl, e.Location);
                    nm = UiHelper.GetNodeName(tl, hitNode.ParentNode);
                }
                
                // Index 0 is the LOGIC page and 1 the MFG page, matching the order they are added
                // in InitializeComponent.
                if (this.Tab.SelectedTabPageIndex == 0) this._stcLogic.Do(key, nm);
                if (this.Tab.SelectedTabPageIndex == 1) this._stcMfg.Do(key, nm);
            }
        }

        #endregion

        #region ButtonEvents

        private void ButtonPanel()
        {
            if (Parent != null)
                this.SetButton();
        }

        private void SetButton()
        {
            var list = new List<ButtonInfo>();
            list.Add(_openBi);
            list.Add(_saveBi);
            
            // Open and Save are shown in that order.
            BottomPanel.InitializeButtons(list);
        }

        /// <summary>
        /// The dialog starts from the tab's current id; a null result means the user cancelled, and
        /// a null second item is named with the localized new-project caption.
        /// </summary>
        private void OpenMouseClick(object sender, EventArgs e)
        {
            var result = true;

            if (this.Tab.SelectedTabPageIndex == 0)
            {
                string title = _loc.GetCaption(MenuStrings.OpenFile);
                var project = OpenUtil.OpenProject(_logicProjectId, title, Apps.LOGIC);

                if (project == null) return;

                // The id changes only once the project's settings are loaded below.
                var projectId = project.FirstItem;
                var projectNm = project.SecondItem != null ? project.SecondItem.Name : _loc.GetCaption(MenuStrings.NewProject);

                if (string.IsNullOrEmpty(projectNm)) return;

                // Reads the chosen project's settings for this tab's app; on success the id is
                // stored before SetProjectSetting so that Run passes it to the panel.
                var ps = NetObjGetter.GetProjectSetting(projectId, out result, true, Apps.LOGIC.ToString(), false);           

                // A null result keeps the previous tree and id.
                if (ps != null)
                {
                    _logicProjectId = projectId;
                    SetProjectSetting(ps, Apps.LOGIC, false, projectNm);
                }
            }
                        
            if (this.Tab.SelectedTabPageIndex == 1)
            {
                string title = _loc.GetCaption(MenuStrings.OpenFile);
                var project = OpenUtil.OpenProject(_mfgProjectId, title, Apps.MFG);

                if (project == null) return;

                var projectId = project.FirstItem;
                var projectNm = project.SecondItem != null ? project.SecondItem.Name : _loc.GetCaption(MenuStrings.NewProject);

                if (string.IsNullOrEmpty(projectNm)) return;

                // The MFG branch mirrors the LOGIC one with the MFG id and panel.
                var ps = NetObjGetter.GetProjectSetting(projectId, out result, true, Apps.MFG.ToString(), false);

                if (ps != null)
                {
                    _mfgProjectId = projectId;
                    SetProjectSetting(ps, Apps.MFG, false, projectNm);
                }
            }
        }
        
        /// <summary>
        /// A setting or constraint that comes back null is left out, so the update message may
        /// carry fewer than two of each.
        /// </summary>
        private void SaveMouseClick(object sender, EventArgs e)
        {
            // Both ids are set by SetProjectSetting, so this only returns when the tree was never
            // loaded; a tab never loaded has no controller yet.
            if (string.IsNullOrEmpty(this._logicProjectId) || string.IsNullOrEmpty(this._mfgProjectId))
                return;
            if (_stcLogic == null || _stcMfg == null)
                return;

            var settings = new List<ProjectSetting>();
            var constraints = new List<UserConstraint>();

            var logicSetting = _stcLogic.CreateSetting(this._logicProjectId);
            if (logicSetting != null)
                settings.Add(logicSetting);

            var logicUc = _pmsLogic.GetUserConstraint();
            if (logicUc != null)
                constraints.Add(logicUc);

            var mfgSetting = _stcMfg.CreateSetting(this._mfgProjectId);
            if (mfgSetting != null)
                settings.Add(mfgSetting);

            var mfgUc = _pmsMfg.GetUserConstraint();
            if (mfgUc != null)
                constraints.Add(mfgUc);

            // Both tabs go out in one message, so a single outcome covers the pair.
            var s = new NMCSettingUpdate(settings, constraints);

            var result = true;
            NetObjUtil.Send(s, true, out result);

            // Send reports its outcome through the out flag.
            if (result)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.SettingsAreSaved));

                // Tab indices on both panels are reset only after a successful send.
                _pmsLogic.InitTabIndex();
                _pmsMfg.InitTabIndex();
            }
            else
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.FailedToSaveTheSettings));
            }
        }

        #endregion

        #region 공용함수 - Helper

        private int Srt(ProjectDB p1, ProjectDB p2)
        {
            return p1.Name.CompareTo(p2.Name);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 디자이너에서 생성한 코드
        /// <summary>
        /// Builds the tab control with the LOGIC page first and the MFG page second, each holding a
        /// fill-docked panel that InitUI fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            this.LogicSettingTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.LogicPanel = new DevExpress.XtraEditors.PanelControl();
            this.MFGSettingTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.MFGPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.Tab.SuspendLayout();
            this.LogicSettingTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogicPanel)).BeginInit();
            this.MFGSettingTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MFGPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // Tab
            // 
            this.Tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Tab.Location = new System.Drawing.Point(0, 0);
            this.Tab.Name = "Tab";
            this.Tab.SelectedTabPage = this.LogicSettingTabpage;
            this.Tab.Size = new System.Drawing.Size(826, 592);
            this.Tab.TabIndex = 2;
            this.Tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.LogicSettingTabpage,
            this.MFGSettingTabpage});
            // 
            // LogicSettingTabpage
            // 
            this.LogicSettingTabpage.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 10F);
            this.LogicSettingTabpage.Appearance.Header.Options.UseFont = true;
            this.LogicSettingTabpage.Controls.Add(this.LogicPanel);
            this.LogicSettingTabpage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.LogicSettingTabpage.Name = "LogicSettingTabpage";
            this.LogicSettingTabpage.Size = new System.Drawing.Size(820, 561);
            this.LogicSettingTabpage.Text = "LOGIC";
            // 
            // LogicPanel
            // 
            this.LogicPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogicPanel.Location = new System.Drawing.Point(0, 0);
            this.LogicPanel.Name = "LogicPanel";
            this.LogicPanel.Size = new System.Drawing.Size(820, 561);
            this.LogicPanel.TabIndex = 0;
            // 
            // MFGSettingTabpage
            // 
            this.MFGSettingTabpage.Appearance.Header.Font = new System.Drawing.Font("Tahoma", 10F);
            this.MFGSettingTabpage.Appearance.Header.Options.UseFont = true;
            this.MFGSettingTabpage.Controls.Add(this.MFGPanel);
            this.MFGSettingTabpage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.MFGSettingTabpage.Name = "MFGSettingTabpage";
            this.MFGSettingTabpage.Size = new System.Drawing.Size(820, 561);
            this.MFGSettingTabpage.Text = "MFG";
            // 
            // MFGPanel
            // 
            this.MFGPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MFGPanel.Location = new System.Drawing.Point(0, 0);
            this.MFGPanel.Name = "MFGPanel";
            this.MFGPanel.Size = new System.Drawing.Size(820, 561);
            this.MFGPanel.TabIndex = 1;
            // 
            // PnlSettingMgr
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Name = "PnlSettingMgr";
            this.Size = new System.Drawing.Size(826, 592);
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.Tab.ResumeLayout(false);
            this.LogicSettingTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogicPanel)).EndInit();
            this.MFGSettingTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MFGPanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
