/*
 * Keeps the option lists shown in a PnlOption grid in step with stored EntityManager documents:
 * one per project, plus one shared list for the common entry. The constructor subscribes to the
 * panel's events. Refreshing the project list fills the combo, sets the localized common caption
 * and loads the first project's options. The edit, delete and paste handlers fetch the matching
 * manager, change it in memory and send the whole manager back in one update message. Each path
 * maps the common caption to the fixed CommonOptions id and any other id to the project's
 * OptionMgrId; renaming an option in a project can then rewrite its uses through OptionReplacer
 * once the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZenbeNex.Command;
// using Lemonade.CadSytemInterface; (no file declares this namespace)

using MongoRepository;
// using MongoImporter; (no file declares this namespace)

using MongoDB.Driver;
using MongoDB.Bson;

using NLog;

using NetDataAccess;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Command; (no file declares this namespace)
// using CircuitDesignPackage.DB; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Foundation;

// using CircuitDesignPresentor.DB.Query; (no file declares this namespace)
// using CircuitDesignPresentor.DB.Cache; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;

// using DBAccess; (no file declares this namespace)

using Localization;
using LocalizationPackage;

using NetDataPkg;

using PanelUI.ProjectMgr;

namespace ProjectSystem
{
    public class OptionPanelController
    {
        IApp _app;
        PnlOption optionPanel;
        /// <summary>
        /// Localized caption of the common entry, set on each project list refresh; until then it
        /// is empty, so no non-empty project id counts as common.
        /// </summary>
        string _common = "";
        /// <summary>
        /// Manager id used by the common entry in place of a project's OptionMgrId.
        /// </summary>
        string _commonOptionsId = "CommonOptions";

        public OptionPanelController(IApp app, PnlOption opt)
        {
            _app = app;
            // With no panel, no handler is attached and optionPanel stays null, so the controller
            // reacts to nothing.
            if (opt == null)
                return;
            else
            {
                optionPanel = opt;
                optionPanel.UpdateOptionEvent += new PnlOption.UpdateOptionHandler(_optionPanel_UpdateOptionEvent);
                optionPanel.DeleteOptionEvent += new PnlOption.DeleteOptionHandler(_optionPanel_DeleteOptionEvent);
                optionPanel.PasteOptionEvent += new PnlOption.PasteOptionHandler(_optionPanel_PasteOptionEvent);
                optionPanel.RefreshProjectsEvent += new PnlOption.RefreshProjectsHandler(_optionPanel_RefreshProjectsEvent);
                optionPanel.OptionRefreshEvent += new PnlOption.RefreshHandler(_optionPanel_OptionRefreshEvent);
            }
        }

        #region event handler

        /// <summary>
        /// Saves one edited or added grid row: columns 0 to 3 hold id, description, obsolete flag
        /// and variant flag, and column 5 the id the row had when last saved, which is empty for a
        /// new row.
        /// </summary>
        void _optionPanel_UpdateOptionEvent(string projectId, int rowId, DataRow dr, bool add)
        {
            if (String.IsNullOrEmpty(projectId))
                return;
            bool common = projectId.Equals(_common);

            ProjectDB project = null;
            string optionMgrId = _commonOptionsId;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                

            // For a project, a missing ProjectDB stops here before anything changes; for common,
            // project stays null, which later makes ReplaceOptions return at once.
            if (!common)
            {
                project = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
                if (project == null) return;
                optionMgrId = project.OptionMgrId;
            }

            // These casts need a string, string, bool and bool in the first four cells; a DBNull
            // cell makes the cast throw.
            string opt = (string)dr[0];
            string desc = (string)dr[1];
            bool isObsolute = (bool)dr[2];
            bool isVariant = (bool)dr[3];

            if (String.IsNullOrEmpty(opt)) return;

            // retrieve the option manger from the database 
            EntityManager optionMgr = OptionManager(optionMgrId);
            // Null means another user holds the lock, so the edit ends without saving.
            if (optionMgr == null) return;

            Option changedOption = CreateOption(dr);

            // 변경된 option id가 null이 아니면 삭제후, 다시 넣어준다.
            string oldOptionId = dr[5].ToString();
            // Removing the old id before adding makes a rename replace the entry instead of
            // keeping both; for example dr[5] "A1" with opt "A2" removes A1 and adds A2.
            if (!String.IsNullOrEmpty(oldOptionId))
            {
                if (optionMgr.Contains(oldOptionId))
                    optionMgr.Rmv(oldOptionId);
            }
            optionMgr.Add(changedOption);

            // Storing the new id in column 5 makes the next edit of this row remove A2 rather than
            // look for A1. This is set before the send, so the row holds the new id whatever the
            // reply.
            dr[5] = opt;

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddUpdateContent<EntityManager>(msg, dbName, CollectionNames.EntityManager, optionMgr);

            bool flag = false;
            NetMessage context = NetObjUtil.Send(msg, true, out flag);

            // The grid and the project's updated flag change only when the reply is accepted.
            if (NetObjBool.ProperMsg(context))
            {
                optionPanel.UpdateOptToGrid(opt, desc, isObsolute, isVariant, rowId, add);
                _app.Project.UpdatedCodeManagerFlag = true;

                // UpdateOption이 Add의 경우에는 replace option이 작동하지 않음.
                if (String.IsNullOrEmpty(oldOptionId) || String.IsNullOrEmpty(opt))
                    return;
                if (oldOptionId.Equals(opt)) // option id가 변경되지 않았으면, return한다.
                    return;
                // Reached only for a real rename in a project, such as A1 to A2.
                ReplaceOptions(project, oldOptionId, opt);

            }
        }

        /// <summary>
        /// Offers to rewrite the project's uses of oldOpt as uptOpt. It shows a warning unless
        /// OnlyUsedProjectThisUser reports the project in use by this user alone, and otherwise
        /// runs OptionReplacer only after a Yes.
        /// </summary>
        private void ReplaceOptions(ProjectDB project, string oldOpt, string uptOpt)
        {

            if (project == null)
                return;
            MenuLocalizer menuLocal = _app.Localizer;
            ProjectDB pjtDoc = project;
            Dictionary<string, SzLock> usedProject = new Dictionary<string, SzLock>();
            string message = menuLocal.GetCaption(MenuStrings.PROJECT_USED_OTHER_USER);
            string caption = menuLocal.GetCaption(MenuStrings.CAP_ERROR);
            string moduleName = AccessConfigService.AccessConfiguration.ActiveModule;

            // 문서를 사용하는 프로젝트 포함하여 import을 실행해야 하는지 점검
            if (!NetObjBool.OnlyUsedProjectThisUser(pjtDoc.Id, moduleName, new List<string>(), out usedProject, pjtDoc))
            {
                XtraMessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                message = menuLocal.GetCaption(MenuStrings.CONFIRM_REPLACE_OPT);
                caption = menuLocal.GetCaption(MenuStrings.CAP_ERROR);
                DialogResult dr = XtraMessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    OptionReplacer optReplacer = new OptionReplacer(_app, project, oldOpt, uptOpt);
                    ErrorCodes code = optReplacer.ReplaceSingle();
                    // NONE and EXCEPTION add no output line; any other code writes the replace
                    // error text.
                    if (!(code == ErrorCodes.NONE || code == ErrorCodes.EXCEPTION))
                        _app.AppendOutputTxt(MenuStrings.ERR_REPLACE_OPT);
                }
            }
        }

        /// <summary>
        /// Removes the listed option ids from the project's or the common manager and saves it in
        /// one message; an empty list, an unknown project or a locked manager ends without change.
        /// </summary>
        void _optionPanel_DeleteOptionEvent(string projectId, List<string> options)
        {
            if (String.IsNullOrEmpty(projectId))
                return;
            if (options == null)
                return;
            if (options.Count == 0)
                return;
            string optionMgrId = OptionManagerId(projectId);
            if (String.IsNullOrEmpty(optionMgrId))
                return;
            EntityManager optionMgr = OptionManager(optionMgrId);
            if (optionMgr == null)
                return;
            foreach (string opt in options)
            {
                optionMgr.Rmv(opt);
            }
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                
            NetObjAdder.AddUpdateContent<EntityManager>(msg, dbName, CollectionNames.EntityManager, optionMgr);

            bool flag = false;
            NetMessage context = NetObjUtil.Send(msg, true, out flag);
            if (NetObjBool.ProperMsg(context))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        /// <summary>
        /// Merges pasted rows into the manager: a row whose id already exists replaces that option,
        /// others are added, and all rows go out in one update.
        /// </summary>
        void _optionPanel_PasteOptionEvent(string projectId, DataTable dt)
        {
            if (String.IsNullOrEmpty(projectId))
                return;
            int rows = dt.Rows.Count;
            if (rows == 0)
                return;
            string optionMgrId = OptionManagerId(projectId);
            if (String.IsNullOrEmpty(optionMgrId))
                return;
            EntityManager optionMgr = OptionManager(optionMgrId);
            if (optionMgr == null)
                return;
            for (int i = 0; i < rows; i++)
            {
                DataRow dr = dt.Rows[i];
                Option changedOption = CreateOption(dr);
                string optId = changedOption.Id;
                // Removing first keeps one entry per id, so if two pasted rows share an id, the
                // later row's values remain.
                if (optionMgr.Contains(optId))
                {
                    optionMgr.Rmv(optId);
                }
                optionMgr.Add(changedOption);
            }
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                
            NetObjAdder.AddUpdateContent<EntityManager>(msg, dbName, CollectionNames.EntityManager, optionMgr);

            bool flag = false;
            NetMessage context = NetObjUtil.Send(msg, true, out flag);
            if (NetObjBool.ProperMsg(context))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        /// <summary>
        /// Returns CommonOptions for the common caption, the project's OptionMgrId otherwise, or
        /// empty when the project is not found, which callers treat as a stop.
        /// </summary>
        private string OptionManagerId(string projectId)
        {
            bool common = projectId.Equals(_common);
            string optionMgrId = _commonOptionsId;
            if (!common)
            {
                string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                
                ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
                if (project == null) return "";
                optionMgrId = project.OptionMgrId;
            }
            return optionMgrId;
        }

        void _optionPanel_RefreshProjectsEvent()
        {
            optionPanel.ClearCombo();

            Dictionary<string, ProjectDB> projectMap = _app.ProjectTree.OpenProjectMap();
            // With no open project the combo stays empty; not even the common entry is added.
            if (projectMap.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.MSGNOITEM);
                return;
            }
            string firstId = string.Empty;
            string firstName = string.Empty;

            Dictionary<string, string> nameMap = new Dictionary<string, string>();
            Dictionary<string, string> idMap = new Dictionary<string, string>();

            MenuLocalizer local = _app.Localizer;
            string curArea = local.GetCaption(MenuStrings.CURR_WORKAREA);

            // Common maps to itself in both maps, so choosing it passes the caption as the project
            // id, which SetOptions and the handlers compare with _common.
            _common = local.GetCaption(MenuStrings.COMMON);
            nameMap.Add(_common, _common);
            idMap.Add(_common, _common);

            foreach (ProjectDB proj in projectMap.Values)
            {
                // Labels join name and revision, so Main at revision 2 gives "Main:2" mapped to
                // its id; a project whose label or id is already present is skipped, so neither
                // map gets a duplicate key.
                if (nameMap.ContainsKey(proj.Name + ":" + proj.Revision))
                    continue;
                if (idMap.ContainsKey(proj.Id))
                    continue;

                nameMap.Add(proj.Name + ":" + proj.Revision, proj.Id);
                idMap.Add(proj.Id, proj.Name + ":" + proj.Revision);
                // firstId and firstName come from the first project added, in the dictionary's
                // enumeration order.
                if (String.IsNullOrEmpty(firstId))
                    firstId = proj.Id;
                if (String.IsNullOrEmpty(firstName))
                    firstName = proj.Name + ":" + proj.Revision;
            }
            optionPanel.LoadProjects(nameMap, firstName);
            // If every project was skipped, the common entry is selected instead.
            if (String.IsNullOrEmpty(firstId)) firstId = _common;
            if (idMap.ContainsKey(firstId))
            {
                optionPanel.CurrentProjectName = idMap[firstId];

                SetOptions(firstId);
            }
        }

        void _optionPanel_OptionRefreshEvent(string projectId)
        {
            SetOptions(projectId);
        }

        /// <summary>
        /// A project id that finds no ProjectDB leaves optionMgrId empty, so InitOptions returns
        /// and the grid keeps what it showed before.
        /// </summary>
        private void SetOptions(string projectId)
        {
            string optionMgrId = "";
            if (projectId.Equals(_common))
            {
                optionMgrId = _commonOptionsId;
                InitOptions(optionMgrId, null);
            }
            else
            {
                string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                
                ProjectDB project = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
                if (project != null)
                    optionMgrId = project.OptionMgrId;
                InitOptions(optionMgrId, project);
            }
        }

        /// <summary>
        /// Fills the grid from the stored manager. When none exists, it shows an empty grid and
        /// saves a new empty manager under that id, linked to the project id, or to an empty id for
        /// common.
        /// </summary>
        private void InitOptions(string optionMgrId, ICircuitEntity project)
        {
            if (String.IsNullOrEmpty(optionMgrId)) return;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                
            EntityManager optionMgr = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, optionMgrId);
            if (optionMgr == null)
            {
                optionMgr = new EntityManager();
                optionMgr.Id = optionMgrId;
                optionPanel.SetOptionsToGrid(new List<Option>());

                string projId = "";
                if (project != null) projId = project.Id;
                NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddSaveSzDoc<EntityManager>(msg, dbName, CollectionNames.EntityManager, optionMgr, "EntityManager", projId);
                bool flag = false;
                NetMessage context = NetObjUtil.Send(msg, true, out flag);
                return;
            }
            // The stored entries are converted to Option objects in the order the manager returns
            // them.
            List<Option> options = optionMgr.Convert<Option>();

            optionPanel.SetOptionsToGrid(options);
        }

        /// <summary>
        /// Loads a manager for editing: null when another user has it locked, or a new empty one
        /// with the given id when none is stored, so the first save creates it.
        /// </summary>
        private EntityManager OptionManager(string optMgrId)
        {
            bool lockedByOthers = false;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);                
            EntityManager optMgr = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, optMgrId, out lockedByOthers);
            if (lockedByOthers)
                return null;
            if (optMgr == null)
                optMgr = new EntityManager { Id = optMgrId };
            return optMgr;
        }

        /// <summary>
        /// Builds an Option from columns 0 to 3 only; the previous id in column 5 is left to the
        /// caller.
        /// </summary>
        private Option CreateOption(DataRow dr)
        {
            string opt = (string)dr[0];
            string desc = (string)dr[1];
            Option option = new Option(opt, desc);
            option.Obsolute = (bool)dr[2];
            option.Variant = (bool)dr[3];
            return option;
        }
        #endregion
    }
}
