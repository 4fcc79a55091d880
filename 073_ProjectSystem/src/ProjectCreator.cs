/*
 * Creates a new project for the active module and registers it with the server and the local
 * project tree. Do builds a window title from localized captions and dispatches on
 * AccessConfiguration.ActiveModule: Logic and Mfg use their own creation routines, Symbol is
 * handed to the app, and any other module returns true without doing anything. The Logic and Mfg
 * routines load defaults from the database, show a project form, and send a project-create message
 * and a setting-create message. They then append the project to the tree and make it current. The
 * Mfg routine also loads the Mfg tree structure first and points the data panels at the new
 * project.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using LocalizationPackage;
using Localization;
using AccessConfigService;
using CommPackage;
using NetDataPkg;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Misc;
// using CircuitDesignPackage.Helper; (no file declares this namespace)

using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Network;
using ProjectSystem.UI;


namespace ProjectSystem
{
    class ProjectCreator : IProjectAction
    {
        readonly IApp _app;

        public ProjectCreator(IApp app)
        {
            _app = app;
        }

        public bool Do()
        {
            MenuLocalizer menuL = _app.Localizer;
            string strTitle = menuL.GetCaption(MenuStrings.STR_PRODUCT) + " " + menuL.GetCaption(MenuStrings.STR_FILE);

            //
            // logic project is made from here
            //

            string curModule = AccessConfiguration.ActiveModule;

            // Module names are compared with the Apps enum names exactly, case included.
            if (curModule == Apps.Logic.ToString()) return CreateLogicProject(strTitle);
            else if (curModule == Apps.Mfg.ToString()) return CreateMfgProject(strTitle);
            else if (curModule == Apps.Symbol.ToString()) return _app.CreateSymbolProject();

            return true;
        }

        bool CreateLogicProject(string title)
        {
            //
            // ProjectSetting from Database
            //
            bool result = true;
            // Enum.TryParse ignores case here; if the module name does not parse, apps is left at
            // the default value 0.
            Apps apps = 0;
            Enum.TryParse<Apps>(AccessConfiguration.ActiveModule, true, out apps);
            ProjectSetting _setting = NetObjGetter.GetProjectSetting(string.Empty, out result, true, apps.ToString(), true);
            // Each lookup below returns false on a null result before the form is shown, so
            // nothing is sent unless the setting, constraint, project table and user list all
            // loaded.
            if (_setting == null) return false;

            UserConstraint _constraint = NetObjGetter.GetUserConstraint(string.Empty, out result, true);
            if (_constraint == null) return false;

            Dictionary<string, ProjectDB> _proj_info = new Dictionary<string, ProjectDB>();
            AttrTable _projTable = NetObjGetter.GetProjectCacheTable(out _proj_info, AccessConfiguration.ActiveModule, AttrTableKeys.NONAME_NOID);
            if (_projTable == null) return false;

            List<SzUser> _szUsers = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.USERS, AccessConfiguration.Domain);
            if (_szUsers == null) return false;

            // creat logic project
            FrmLogicProject frmNewProj = new FrmLogicProject(null, _projTable, _setting, _szUsers, _constraint, false, true, 1)
            {
                Text = title
            };
            // Cancelling the form returns false with nothing sent.
            if (frmNewProj.ShowDialog() != DialogResult.OK) return false;
            ProjectDB project = frmNewProj.GetProject();

            //
            // end of logic project creator ------------------------------------------------
            //

            NMCProjectCreate nmc1 = new NMCProjectCreate(project, _projTable);
            bool ret = false;
            NetObjUtil.Send(nmc1, true, out ret);

            // sending Project Setting
            ProjectSetting setting = frmNewProj.GetProjectSetting();
            UserConstraint constraint = frmNewProj.GetUserConstraint();

            // The setting and the constraint take the new project's Id, so the setting-create
            // message ties them to that project.
            setting.Id = project.Id;
            constraint.Id = project.Id;

            NMCSettingCreate nmc2 = new NMCSettingCreate(setting, constraint);
            bool ret2 = false;
            NetObjUtil.Send(nmc2, true, out ret2);

            // Both messages have been sent by this point; a false result from either one shows the
            // localized failure box and returns false without touching the tree.
            if (!ret || !ret2)
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                string txt = localizer.GetCaption(MenuStrings.DBM_MSG_FAILCREATE);
                string cap = localizer.GetCaption(MenuStrings.STR_FAILED);

                XtraMessageBox.Show(txt, cap, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // 굳이 db update 안해도 되는 경우
            // append to tree
            _app.ProjectTree.AppendNode(project);
            // After appending, the current project is looked up in the tree by Id, and it receives
            // the setting only if found.
            _app.Project = _app.ProjectTree.FindProject(project.Id);
            if (_app.Project != null) _app.Project.Setting = setting;

            GraphicsConfigHelper.SetPenColors(setting, "");

            return true;
        }

        bool CreateMfgProject(string title)
        {
            //
            // mfg tree structure load
            //
            bool valid = false;
            CVTreeStructure mfgStruct = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.SYSTEM, "MfgTree", Apps.Mfg.ToString(), out valid);
            if (valid) return false;
            // When no Mfg tree document exists, a new one is made with Id "MfgTree" and
            // FirstCreate set, and it is passed to both the form and the create message.
            if (mfgStruct == null) mfgStruct = new CVTreeStructure { Id = "MfgTree", FirstCreate = true };
            //
            // end of  mfg tree structure
            //

            //
            // ProjectSetting from Database
            //
            bool result = true;
            Apps apps = 0;
            Enum.TryParse<Apps>(AccessConfiguration.ActiveModule, true, out apps);
            ProjectSetting _setting = NetObjGetter.GetProjectSetting(string.Empty, out result, true, apps.ToString(), true);
            if (_setting == null) return false;

            UserConstraint _constraint = NetObjGetter.GetUserConstraint(string.Empty, out result, true);
            if (_constraint == null) return false;

            Dictionary<string, ProjectDB> _proj_info = new Dictionary<string, ProjectDB>();
            AttrTable _projTable = NetObjGetter.GetProjectCacheTable(out _proj_info, AccessConfiguration.ActiveModule, AttrTableKeys.NONAME_NOID);
            if (_projTable == null) return false;
            //
            // end of ProjectSetting
            //

            List<SzUser> _szUsers = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.USERS, AccessConfiguration.Domain);
            if (_szUsers == null) return false;

            // create mfg project
            FrmMfgProject frmNewProj = new FrmMfgProject(null, mfgStruct, _setting, _constraint, _szUsers, true, 1)
            { Text = title };
            if (frmNewProj.ShowDialog() != DialogResult.OK) return false;
            ProjectDB project = frmNewProj.GetProject();

            // Unlike the Logic path, the create message here also carries mfgStruct.
            NMCProjectCreate nmc1 = new NMCProjectCreate(project, _projTable, mfgStruct);
            bool ret = false;
            NetObjUtil.Send(nmc1, true, out ret);

            // sending Project Setting
            ProjectSetting setting = frmNewProj.GetProjectSetting();
            UserConstraint constraint = frmNewProj.GetUserConstraint();

            setting.Id = project.Id;
            constraint.Id = project.Id;

            NMCSettingCreate nmc2 = new NMCSettingCreate(setting, constraint);
            bool ret2 = false;
            NetObjUtil.Send(nmc2, true, out ret2);

            if (!ret || !ret2)
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                string txt = localizer.GetCaption(MenuStrings.DBM_MSG_FAILCREATE);
                string cap = localizer.GetCaption(MenuStrings.STR_FAILED);

                XtraMessageBox.Show(txt, cap, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // 굳이 db update 안해도 되는 경우
            // append to tree
            _app.ProjectTree.AppendNode(project);
            _app.Project = _app.ProjectTree.FindProject(project.Id);
            if (_app.Project != null)
            {
                _app.Project.Setting = setting;

                // For Mfg, the report factory is set on the project after its setting is assigned.
                CVReportDBHelper.SetReportFactoryToMFG(_app.Project);
            }

            // Only an AboveApp has the data panels; each panel gets the new project Id before Set
            // is called on it.
            AboveApp above = _app as AboveApp;
            if (above != null)
            {
                above.Guis.ConnectorDataPanel._projectId = project.Id;
                above.Guis.ConnectorDataPanel.Set();

                above.Guis.WireDataPanel._projectId = project.Id;
                above.Guis.WireDataPanel.Set();

                above.Guis.PartNumberDataPanel._projectId = project.Id;
                above.Guis.PartNumberDataPanel.Set();
            }

            return true;
        }
    }
}
