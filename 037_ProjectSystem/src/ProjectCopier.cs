/*
 * Copies a project, either as a plain copy with a new id and name or as a new revision of the
 * source. The user edits the copied project's data and settings in a dialog. Do must run first: it
 * sets _appId and _appType, which the other methods read, loads the source record twice and
 * rewrites one of them. It then hands the record to the Logic or the manufacturing path. Each path
 * sends a copy message, creates settings under the id the copy reports back, adds the new project
 * to the project tree and makes it active. PrintMessage reports failures to the output pane.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using AccessConfigService;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Document; (no file declares this namespace)
// using CircuitDesignPresentor.Misc; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Setting;
using NetDataAccess;
using NetDataPkg;
using CircuitDesignPresentor.Gui;
using Lemonade;
using LocalizationPackage;
using CircuitDesignPresentor.Util;
using Localization;
using ProjectSystem.UI;

namespace ProjectSystem
{
    class ProjectCopier: IProjectAction
    {
        readonly IApp _app;
        readonly string _projectId;
        readonly bool _applyRevision;
        /// <summary>
        /// Set only by Do; Revision reads _appId to pick the database.
        /// </summary>
        string _appId;
        Apps _appType;        

        public ProjectCopier(IApp app, string projectId, bool applyRevision)
        {
            _app = app;
            _projectId = projectId;
            _applyRevision = applyRevision;
        }
                
        public bool Do()
        {            
            _appId = AccessConfiguration.ActiveModule;
            // The parse result is ignored, so an unknown module name leaves _appType at the enum's
            // default value.
            Apps.TryParse(_appId, true, out _appType);

            // With no source id there is nothing to copy; false is returned without a failure
            // message.
            if (string.IsNullOrEmpty(_projectId)) return false;
                        
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);

            // copy origin pdb
            var pdbOriginal = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, _projectId);
            // pdb is the record rewritten for the copy below; pdbOriginal is handed, as loaded, to
            // the manufacturing path as the source project.
            var pdb = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, _projectId);

            if (pdb == null || pdbOriginal == null)
            {
                PrintMessage(false);
                return false;
            }

            // A revision gets a new id, new report manager ids, the next revision label and order,
            // and a link back to the source. If the revision lookup fails, the copy stops with a
            // message.
            if (_applyRevision)
            {
                if (!SetRevision(pdb))
                {
                    PrintMessage(false);
                    return false;
                }
            }
            else
            {
                pdb.Id = Generator.NewId();        // when not revision, create new id
                SetReportMgrId(pdb);
                // A plain copy keeps the revision fields and only marks the name, e.g. "Pump"
                // becomes "Pump_".
                pdb.Name = pdb.Name + "_";
            }

            string dlgTitle = GetDialogTitle();
            bool res = false;

            // Only the Logic module uses the logic dialog; every other module name goes through
            // the manufacturing copy.
            if (_appId.Equals(Apps.Logic.ToString()))
            {
                res = CopyLogic(pdb, dlgTitle);
            }
            else
            {
                res = CopyMfg(pdbOriginal, pdb, dlgTitle);
            }                       

            PrintMessage(res);
            return res;
        }

        #region private methods
        /// <summary>
        /// Gives all five report manager references fresh ids, so the copy does not reuse the
        /// source's ids.
        /// </summary>
        void SetReportMgrId(ProjectDB p)
        {
            p.PartNumberMgrId = Generator.NewId();
            p.WireListMgrId = Generator.NewId();
            p.ConnListMgrId = Generator.NewId();
            p.OptionListMgrId = Generator.NewId();
            p.SymbolDrawingMgrId = Generator.NewId();
        }

        /// <summary>
        /// Loads the source settings and shows FrmLogicProject with the rewritten record. On OK it
        /// sends the copy and, if that succeeded, the settings and constraints under the new id.
        /// Cancelling leaves res true, so Do reports success and prints nothing.
        /// </summary>
        bool CopyLogic(ProjectDB p, string dlgTitle)
        {
            bool ok = false;
            ProjectSetting toBeChangedSetting = NetObjGetter.GetProjectSetting(_projectId, out ok, false, _appType.ToString(), true);
            if (toBeChangedSetting == null) return false;

            // Logic info
            UserConstraint uc = null;
            // For a revision, the user constraint is read from the manufacturing database under
            // the source id; for a plain copy, the dialog receives null.
            if (_applyRevision)
            {
                var dbNameMfg = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
                uc = NetObjGetter.FindDocument<UserConstraint>(dbNameMfg, CollectionNames.Constraint, _projectId);                
            }

            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appType.ToString());
            var pdbs = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project);
            var uss = NetObjGetter.GetSzUsers(AccessConfigService.AccessConfiguration.Domain);

            FrmLogicProject frm = new FrmLogicProject(pdbs, p, toBeChangedSetting, uss, uc, _applyRevision, true, 2)
            {
                Text = dlgTitle
            };

            bool res = true;

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Any splash form already open is closed before the progress form is shown.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));

                var project = frm.GetProject();

                var projectSetting = frm.GetProjectSetting();
                var userCons = frm.GetUserConstraint();

                var nmcProjectCopy = new NMCProjectCopy(project, _projectId, _applyRevision, null);
                NetObjUtil.Send(nmcProjectCopy, true, out res);

                // Id of the new project, read after the send; settings and constraints are
                // re-keyed to it.
                string newId = nmcProjectCopy.ReplacedProjectID;

                if (res)
                {
                    _app.ProjectTree.AppendNode(project, nmcProjectCopy.Diagrams);
                    var proj = _app.ProjectTree.FindProject(newId);
                    _app.Project = proj;

                    // The settings and constraints from the dialog get the new project's id before
                    // the settings-create message is sent, and that send's result becomes the
                    // return value.
                    _app.Project.Setting = projectSetting;
                    projectSetting.Id = newId;
                    userCons.Id = newId;

                    var nmcSettingCreate = new NMCSettingCreate(projectSetting, userCons);
                    NetObjUtil.Send(nmcSettingCreate, true, out res);
                }

                // Closes the progress form whether or not the sends succeeded.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
            }

            return res;
        }

        /// <summary>
        /// Manufacturing copy, which needs the stored manufacturing tree. It builds two dialogs on
        /// the same tree, settings and constraints: frm1 over the unchanged source record and frm2
        /// over the rewritten copy; only frm2 is shown. After OK, the copy is sent, its settings
        /// are created under the new id and the new project becomes active. Then frm1's project and
        /// settings are written back under the source id and the source node in the tree is
        /// refreshed. Any failed send returns false; cancelling returns true.
        /// </summary>
        bool CopyMfg(ProjectDB pdbOriginal, ProjectDB p, string dlgTitle)
        {
            bool ok = false;
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            var tree = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "MfgTree", out ok);

            // A missing tree or a set lookup flag ends the copy.
            if (tree == null || ok) return false;
            bool isServerSetting = true;
            Apps a = 0;
            Apps.TryParse(AccessConfiguration.ActiveModule, true, out a);
            // The source project's id combined with the active module loads the settings of the
            // source project.
            var projectSetting = NetObjGetter.GetProjectSetting(_projectId, out isServerSetting, true, a.ToString(), true);            

            if (projectSetting == null) return false;

            var userCons = NetObjGetter.GetUserConstraint(_projectId, out isServerSetting, true);
            if (userCons == null) return false;

            var pdbs = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project);
            var uss = NetObjGetter.GetSzUsers(AccessConfigService.AccessConfiguration.Domain);
            FrmMfgProject frm1 = new FrmMfgProject(pdbs, pdbOriginal, tree, projectSetting, userCons, uss, false, 
                true, 4)
            {
                Text = dlgTitle
            };
            FrmMfgProject frm2 = new FrmMfgProject(pdbs, p, tree, projectSetting, userCons, uss, _applyRevision, true, 2)
            {
                Text = dlgTitle
            };

            bool res = true;            
            if (frm2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var project = frm2.GetProject();
                // Unlike the logic path, this copy message always carries false for the revision
                // flag; any revision label and order are already in the record from SetRevision.
                var nmcProjectCopy = new NMCProjectCopy(project, _projectId, false, tree);
                NetObjUtil.Send(nmcProjectCopy, true, out res);                
                if (!res) return false;

                string newProjectId = nmcProjectCopy.ReplacedProjectID;
                                                                
                var projectSetting2 = frm2.GetProjectSetting();
                var userCons2 = frm2.GetUserConstraint();
                projectSetting2.Id = newProjectId;
                userCons2.Id = newProjectId;

                var nmcSettingCreate2 = new NMCSettingCreate(projectSetting2, userCons2);
                NetObjUtil.Send(nmcSettingCreate2, true, out res);
                if (!res) return false;


                _app.ProjectTree.AppendNode(project, nmcProjectCopy.Diagrams);
                var proj = _app.ProjectTree.FindProject(newProjectId);
                _app.Project = proj;

                _app.Project.Setting = projectSetting2;
                CVReportDBHelper.SetReportFactoryToMFG(_app.Project);

                var pdb = frm1.GetProject();
                // The source project record from frm1 is sent as an update together with the tree.
                var nmcProjectUpdate = new NMCProjectUpdate(pdb, tree);
                bool ok2 = true;
                NetObjUtil.Send(nmcProjectUpdate, true, out ok2);
                if (!ok2) return false;

                var projectSetting1 = frm1.GetProjectSetting();
                var userCons1 = frm1.GetUserConstraint();
                // frm1's settings stay keyed to the source id, so they are created again for the
                // original project, not the copy.
                projectSetting1.Id = _projectId;
                userCons1.Id = _projectId;

                var nmcSettingCreate1 = new NMCSettingCreate(projectSetting1, userCons1);
                NetObjUtil.Send(nmcSettingCreate1, true, out res);                
                if (!res) return false;

                var proj2 = _app.ProjectTree.FindProject(pdb.Id);
                if(proj2 != null)
                {
                    proj2.UpdateProjectMeta(pdb);
                    // The report factory is reset only when the source's RelationId differs from
                    // the one in the record sent as the update.
                    if (!pdbOriginal.RelationId.Equals(pdb.RelationId)) CVReportDBHelper.SetReportFactoryToMFG(proj2);
                }

                return true;
            }

            return res;
        }

        /// <summary>
        /// Writes nothing on success; on failure, the message names either the revision or the
        /// plain copy.
        /// </summary>
        public void PrintMessage(bool ok)
        {
            if (ok) return;

            if (_applyRevision)
            {
                _app.AppendOutputTxt(MenuStrings.failToCreateCopyRevisionDsg);
            }
            else
            {
                _app.AppendOutputTxt(MenuStrings.failToCreateCopyDsg);
            }            
        }

        /// <summary>
        /// Title is the localized block caption, a space, then the new-revision or copy-design
        /// caption.
        /// </summary>
        string GetDialogTitle()
        {
            var langMgr = _app.Localizer;

            string blockName = langMgr.GetCaption(MenuStrings.ctxtToolBtnCrtBlock);
            string dialogTitle = blockName + " ";
            if (_applyRevision)
            {
                dialogTitle += langMgr.GetCaption(MenuStrings.dlgTitleNewRevision);
            }
            else
            {
                dialogTitle += langMgr.GetCaption(MenuStrings.dlgTitleCopyDesign);
            }
            return dialogTitle;
        }                

        /// <summary>
        /// Returns false only when Revision yields nothing. Otherwise the record gets a new id, new
        /// report manager ids, the next label and order, and a DerivedId pointing at the source.
        /// </summary>
        bool SetRevision(ProjectDB pdb)
        {
            var pair = Revision(pdb.Revision);
            if (pair == null) return false;

            pdb.Id = Generator.NewId();
            SetReportMgrId(pdb);

            pdb.Revision = pair.FirstItem;
            pdb.RevisionOrder = pair.SecondItem;
            pdb.DerivedId = _projectId;

            return true;
        }

        /// <summary>
        /// Picks the next revision from the records found for the source id, sorted so that the
        /// last has the highest RevisionOrder. Example: existing orders 1 and 2, with the highest
        /// labeled "B", give ("C", 3). With no records, the current label is advanced and the order
        /// becomes 1.
        /// </summary>
        Pair<string, int> Revision(string currRevision)
        {
            bool ok = false;

            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);
            var pdbs = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project, _projectId, "ProjectDB", out ok);
            // A set flag from the lookup means no revision can be computed.
            if (ok) return null;

            List<ProjectDB> list = new List<ProjectDB>(pdbs.Values);
            list.Sort(CompareRevision);

            int count = list.Count;
            string revision = string.Empty;
            int revisionOrder = 0;

            if (count == 0)
            {
                revision = RevisionChar(currRevision);                
            }
            else
            {
                revisionOrder = list[count - 1].RevisionOrder;
                revision = RevisionChar(list[count - 1].Revision);
            }

            revisionOrder += 1;

            return new Pair<string, int>(revision, revisionOrder);
        }

        /// <summary>
        /// Next revision label. "7" becomes "8", "" becomes "A", "B" becomes "C", "Z" becomes "Z1",
        /// and "A2" becomes "A3" because the incremented digit replaces the last one.
        /// </summary>
        string RevisionChar(string rev)
        {
            int value = 0;
                        
            // A label that parses wholly as an integer, including a signed one such as "-3", is
            // treated as a number and becomes "-2".
            if (int.TryParse(rev, out value))
            {
                value += 1;                
                return value.ToString();
            }

            var charArr = rev.ToCharArray();
            if (charArr.Length == 0) return "A";

            int lastIndex = charArr.Length - 1;
            // Only the last digit is incremented, so "A9" becomes "A10".
            if (Char.IsDigit(rev, charArr.Length - 1))
            {                                
                int.TryParse(new string(new char[] { charArr[lastIndex] }), out value);
                value += 1;                                
                return rev.Substring(0, lastIndex) + value.ToString();
            }
            else if (charArr[lastIndex] >= 'A' && charArr[lastIndex] <= 'Z')
            {
                if (charArr[lastIndex] == 'Z') return rev + '1';

                // Stepping the character code by one gives the next letter; 'Z' is handled above,
                // so the result stays within 'A' to 'Z'.
                byte bb = (byte)charArr[lastIndex];
                bb += 1;

                charArr[lastIndex] = (Char)bb;

                return new string(charArr);
            }
            else
            {
                // Lowercase letters and other characters get "1" appended, e.g. "b" becomes "b1".
                return rev + '1';
            }
        }

        /// <summary>
        /// Orders ascending by RevisionOrder, so the highest order ends up last in the sorted list.
        /// </summary>
        int CompareRevision(ProjectDB p1, ProjectDB p2)
        {
            if (p1.RevisionOrder < p2.RevisionOrder) return -1;
            if (p1.RevisionOrder == p2.RevisionOrder) return 0;

            return 1;
        }        
        #endregion
    }
}
