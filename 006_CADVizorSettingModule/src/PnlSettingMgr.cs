/*
 * Hosts two tabs, logic and manufacturing, each holding its own settings tree panel, setting
 * controller and context-menu controller. Construction builds both panels, then loads each tab's
 * default project setting from the server, falling back to a bundled JSON file that is also
 * uploaded. The Open and Save buttons reach the bottom panel only after the transition completes
 * and the control has a parent. Open replaces the project on the selected tab only, while Save
 * sends both tabs' settings and user constraints in one update; tab index 0 routes to the logic
 * side and 1 to the manufacturing side.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using CADVizorSetting.Util;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Visitor;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Mvc.Helper;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LocalizationPackage;
using Lemonade;
using Localization;
using NetDataPkg;
using ProjectSettingUI;
using CADvizorSettingTest.Properties;


namespace CADVizorSetting.Module
{
    [Localizable(true)]
    public partial class PnlSettingMgr : BaseControl
    {
        /// <summary>
        /// Context-menu and setting controllers come in logic/manufacturing pairs and are recreated
        /// by Run each time a tab's project is loaded.
        /// </summary>
        private LeftTreeCxtMenuController _ltc;
        private LeftTreeCxtMenuController _ltcMfg;
        private SettingController _stcLogic;
        private SettingController _stcMfg;

        private PnlMainBySetting _pmsLogic;
        private PnlMainBySetting _pmsMfg;
        

        private MenuLocalizer _loc;
        private ButtonInfo _openBi;
        private ButtonInfo _saveBi;
        
        /// <summary>
        /// Empty until SetProjectSetting first runs, then "defaultlogic"/"defaultmfg" until Open
        /// loads another project; Save refuses to run while either is empty.
        /// </summary>
        private string _logicProjectId;
        private string _mfgProjectId;





        /// <summary>
        /// Order matters: InitializeComponent creates LogicPanel and MFGPanel before InitUI adds
        /// the setting panels to them, and InitUI creates the panels and _loc before SetTree uses
        /// them.
        /// </summary>
        public PnlSettingMgr()
        {
            InitializeComponent();

            this.InitUI();
            this.SetTree();
        }
        /// <summary>
        /// Buttons are installed here rather than in the constructor because ButtonPanel needs a
        /// parent.
        /// </summary>
        public override void OnTransitionCompleted()
        {
            base.OnTransitionCompleted();
            this.ButtonPanel();
        }

        private void InitUI()
        {
            var _rm = Resources.ResourceManager;
            this._pmsLogic = new PnlMainBySetting(true);
            this._pmsLogic.ClearOnRight();
            this._pmsLogic.Dock = DockStyle.Fill;

            this._pmsMfg = new PnlMainBySetting(true);
            this._pmsMfg.ClearOnRight();
            this._pmsMfg.Dock = DockStyle.Fill;


            this.LogicPanel.Controls.Add(this._pmsLogic);
            this.MFGPanel.Controls.Add(this._pmsMfg);

            this._logicProjectId = string.Empty;
            this._mfgProjectId = string.Empty;

            this._loc = LocalizerUtil.GetMenuLocalizer();
            // Both ButtonInfo objects are built once and reused every time SetButton runs.
            this._openBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = this._loc.GetCaption(MenuStrings.FILE_OPEN),
                Name = "Open",
                Image = (Bitmap)_rm.GetObject("Open"),
                mouseEventHandler = this.OpenMouseClick
            };
            this._saveBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = this._loc.GetCaption(MenuStrings.SAVE),
                Name = "Save",
                Image = (Bitmap)_rm.GetObject("Save"),
                mouseEventHandler = this.SaveMouseClick
            };
        }
        private void SetTree()
        {
            bool isNotLogin;

            // Each lookup asks for the "default"-prefixed document of its app; a null result means
            // no stored default yet.
            ProjectSetting psLogic = NetObjGetter.FindOneDocumentWithError<ProjectSetting>(
                Tables.gerberSet,"default" + Apps.Sett.ToString(), Apps.NULL.ToString(), Apps.Sett.ToString() + Apps.NULL.ToString(), out isNotLogin);
            
            ProjectSetting psMfg = NetObjGetter.FindOneDocumentWithError<ProjectSetting>(
                Tables.gerberSet,"default" + Apps.EVO_Mfg.ToString(), Apps.NULL.ToString(), Apps.EVO_Mfg.ToString() + Apps.NULL.ToString(), out isNotLogin);


            // Both calls write the same flag, so only the manufacturing lookup's result reaches
            // this check. Returning here leaves both trees empty, the controllers null and the ids
            // empty.
            if (isNotLogin)
            {
                var msg = this._loc.GetCaption(MenuStrings.ERR_MSG_CANT_LOG);
                var cap = this._loc.GetCaption(MenuStrings.CLOSE);
                XtraMessageBox.Show(msg, cap);
                return;
            }
            
            if (psLogic == null)
                psLogic = this.GetProjectSettingWhenEmpty(Apps.Sett);
            if (psMfg == null)
                psMfg = this.GetProjectSettingWhenEmpty(Apps.EVO_Mfg);

            this.SetProjectSetting(psLogic, Apps.Sett, true);
            this.SetProjectSetting(psMfg, Apps.EVO_Mfg, true);
        }
        /// <summary>
        /// Reads the app's .psf file from the startup folder, deserializes it as the setting,
        /// queues it for creation on the server under the app name and sends it. The deserialized
        /// object is returned whatever the send does.
        /// </summary>
        private ProjectSetting GetProjectSettingWhenEmpty(Apps app)
        {
            var path = string.Empty;
            var name = string.Empty;

            if (app == Apps.Sett) { path = Application.StartupPath + "\\default_logic.psf"; name = Apps.Sett.ToString() + Apps.NULL.ToString(); }
            else if (app == Apps.EVO_Mfg) { path = Application.StartupPath + "\\default_mfg.psf"; name = Apps.EVO_Mfg.ToString() + Apps.NULL.ToString(); }

            // Throws if the file is absent; for an app other than the two handled, the path stays
            // empty and ReadAllText throws too.
            var text = File.ReadAllText(path);
            var message = new NetMessage
            {
                User = AccessConfigService.AccessConfiguration.User,
                AppId = Apps.NULL.ToString()
            };
            var query = new NetQuery
            {
                OperationType = 4
            };
            var data = JsonConvert.DeserializeObject<ProjectSetting>(text);

            // During construction these ids are still empty, because SetProjectSetting assigns the
            // defaults only after this call.
            if (app == Apps.Sett)
                NetObjAdder.AddCreateSmallDoc(data, name, this._logicProjectId, query);
            else if (app == Apps.EVO_Mfg)
                NetObjAdder.AddCreateSmallDoc(data, name, this._mfgProjectId, query);

            message.Queries.Add(query);
            NetObjUtil.Send(query, false, message);
            return data;

        }
        /// <summary>
        /// Fills in the default project ids when empty, then rebuilds the tab. For example, the
        /// first call from SetTree sets both ids, so Save can later pass its id check.
        /// </summary>
        private void SetProjectSetting(ProjectSetting ps, Apps app, bool isDefault, string projectNm = "")
        {
            if (string.IsNullOrEmpty(this._logicProjectId))
                this._logicProjectId = "defaultlogic";
            if (string.IsNullOrEmpty(this._mfgProjectId))
                this._mfgProjectId = "defaultmfg";


            this.Run(ps, app,  projectNm);
        }
        /// <summary>
        /// Rebuilds one tab: wires the tree's mouse handler, stores the project id on the panel,
        /// and creates new controllers that replace the previous ones. It then names the project
        /// node (pn if given, else a new node), loads the setting, and runs the controller with
        /// code 0 and an empty name.
        /// </summary>
        private void Run(ProjectSetting ps, Apps app, string pn = "")
        {
            TreeList tl = null;
            
            if (app == Apps.Sett)
            {
                tl = this._pmsLogic.tlMain;
                // Removing before adding keeps exactly one subscription, so repeated Open calls do
                // not stack handlers.
                tl.MouseDown -= tl_MouseDown;
                tl.MouseDown += tl_MouseDown;

                this._pmsLogic._projectId = this._logicProjectId;

                this._stcLogic = new SettingController(null, this._pmsLogic);
                this._ltc = new LeftTreeCxtMenuController(tl, this._stcLogic, false);

                if (!string.IsNullOrEmpty(pn))
                    Utility.SetProjectNode(tl, pn, app);
                else
                    Utility.NewProjectNode(tl, app);


                Utility.LoadProjectSetting(ps, null, this._pmsLogic, this._stcLogic);
                _stcLogic.Do(0, string.Empty);
            }
            if (app == Apps.EVO_Mfg)
            {
                tl = this._pmsMfg.tlMain;
                tl.MouseDown -= tl_MouseDown;
                tl.MouseDown += tl_MouseDown;

                this._pmsMfg._projectId = this._mfgProjectId;

                this._stcMfg = new SettingController(null, this._pmsMfg);
                this._ltcMfg = new LeftTreeCxtMenuController(tl, this._stcMfg, false);

                if (!string.IsNullOrEmpty(pn))
                    Utility.SetProjectNode(tl, pn, app);
                else
                    Utility.NewProjectNode(tl, app);


                Utility.LoadProjectSetting(ps, null, this._pmsMfg, this._stcMfg);
                _stcMfg.Do(0, string.Empty);
            }

            // Only one app branch runs per call, so the font is applied to the tree just rebuilt.
            if (tl != null)
                tl.Appearance.Row.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, (byte)(129));
        }
        /// <summary>
        /// Right click reselects the node under the cursor and opens the matching context menu;
        /// left click turns the hit spot into a code and node name for the active tab's controller.
        /// </summary>
        void tl_MouseDown(object sender, MouseEventArgs e)
        {
            var tl = sender as TreeList;
            if (e.Button == MouseButtons.Right)
            {
                DevxTreeUtil.ReSelectionOnCxtMenu(tl, e.Location);
                // _ltc serves the logic tree and _ltcMfg serves the manufacturing tree.
                if (tl == this._pmsMfg.tlMain)
                    this._ltcMfg.Do(e.Location);
                else
                    this._ltc.Do(e.Location);
            }
            if (e.Button == MouseButtons.Left)
            {
                // The handler is attached only in Run, after both controllers for that tree exist.
                if (this._pmsLogic == null) return;
                var button = UiHelper.GetHitNodeKey(tl, e.Location);
                var nodeName = string.Empty;
                TreeListNode node;

                // Codes 6 and 12 use the hit node's own name, and codes 7, 8 and 9 use its
                // parent's name. Any other code leaves the name empty, yet it is still passed to
                // the controller.
                if (button == 6 || button == 12)
                {
                    node = UiHelper.GetHitNode(tl, e.Location);
                    nodeName = UiHelper.GetNodeName(tl, node);
                }
                else if (button == 7 || button == 8 || button == 9)
                {
                    node = UiHelper.GetHitNode(tl, e.Location);
                    nodeName = UiHelper.GetNodeName(tl, node.ParentNode);
                }

                // Routing goes by the selected tab, not by the sender, so the controller chosen
                // matches the visible tree.
                if (this.Tab.SelectedTabPageIndex == 0)
                    this._stcLogic.Do(button, nodeName);
                if (this.Tab.SelectedTabPageIndex == 1)
                    this._stcMfg.Do(button, nodeName);
            }
        }
        /// <summary>
        /// Skips installing buttons while the control has no parent.
        /// </summary>
        private void ButtonPanel()
        {
            if (this.Parent != null)
                this.SetButton();
        }
        private void SetButton()
        {
            var list = new List<ButtonInfo>();

            list.Add(this._openBi);
            list.Add(this._saveBi);

            // BottomPanel comes from BaseControl and receives Open then Save in that order.
            this.BottomPanel.InitializeButtons(list);
        }
        /// <summary>
        /// Only the selected tab is reloaded; the other tab keeps its project and id.
        /// </summary>
        private void OpenMouseClick(object sender, EventArgs e)
        {
            bool isNotLogin;
            string capOpen;
            if (this.Tab.SelectedTabPageIndex == 0)
            {
                capOpen = this._loc.GetCaption(MenuStrings.OPEN);
                // The current project id is passed in, and a null pair means the dialog produced
                // no choice, so nothing changes.
                var pair = OpenUtil.OpenProject(this._logicProjectId, capOpen, Apps.Sett);
                if (pair == null) return;
                var projectId = pair.FirstItem;
                // When no document comes back, the localized NEW caption becomes the project name.
                var projName = pair.SecondItem != null ? ((CircuitDocument)pair.SecondItem).Name : this._loc.GetCaption(MenuStrings.NEW);

                // An empty project name stops the load, so the tab keeps its current tree and id.
                if (string.IsNullOrEmpty(projName)) return;
                ProjectSetting ps = NetObjGetter.GetProjectSetting(projectId, out isNotLogin, true, Apps.Sett.ToString());
                // If the server returns no setting, the tab keeps its tree and id.
                if (ps != null)
                {
                    // The id is replaced only after a setting arrives, so a failed fetch leaves
                    // the old id paired with the old tree.
                    this._logicProjectId = projectId;
                    this.SetProjectSetting(ps, Apps.Sett, false, projName);
                }
            }
            if (this.Tab.SelectedTabPageIndex == 1)
            {
                capOpen = this._loc.GetCaption(MenuStrings.OPEN);
                var pair = OpenUtil.OpenProject(this._mfgProjectId, capOpen, Apps.EVO_Mfg);
                if (pair == null) return;
                var projectId = pair.FirstItem;
                var projName = pair.SecondItem != null ? ((CircuitDocument)pair.SecondItem).Name : this._loc.GetCaption(MenuStrings.NEW);

                if (string.IsNullOrEmpty(projName)) return;
                ProjectSetting ps = NetObjGetter.GetProjectSetting(projectId, out isNotLogin, true, Apps.EVO_Mfg.ToString());
                if (ps != null)
                {
                    this._mfgProjectId = projectId;
                    this.SetProjectSetting(ps, Apps.EVO_Mfg, false, projName);
                }
            }

        }
        /// <summary>
        /// Needs both ids set; after a failed login at construction both are empty, so this returns
        /// before touching the null controllers.
        /// </summary>
        private void SaveMouseClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this._logicProjectId) ||
                string.IsNullOrEmpty(this._mfgProjectId))
                return;
            // Settings and user constraints are gathered separately, and a null from either panel
            // is left out rather than sent.
            var lsts = new List<ProjectSetting>();
            var lstsW = new List<UserConstraint>();

            var ps = this._stcLogic.CreateSetting(this._logicProjectId);
            if (ps != null)
                lsts.Add(ps);
            var psW = this._pmsLogic.GetUserConstraint();
            if (psW != null)
                lstsW.Add(psW);

            var pss = this._stcMfg.CreateSetting(this._mfgProjectId);
            if (pss != null)
                lsts.Add(pss);
            var pssW = this._pmsMfg.GetUserConstraint();
            if (pssW != null)
                lstsW.Add(pssW);

            // Both tabs' data goes in one update message, so Save always writes logic and
            // manufacturing together.
            var smu = new NMCSettingUpdate(lsts, lstsW);
            bool isNotLogin;
            NetObjUtil.Send(smu, true, out isNotLogin);

            // When the flag comes back true, the success caption is shown and both panels reset
            // their tab index; otherwise the cannot-save caption is shown.
            if (isNotLogin)
            {
                XtraMessageBox.Show(this._loc.GetCaption(MenuStrings.SAVE_SUCCESS));
                _pmsLogic.InitTabIndex();
                _pmsMfg.InitTabIndex();
            }
            else
                XtraMessageBox.Show(this._loc.GetCaption(MenuStrings.CANT_SAVE));
        }

    }
}
