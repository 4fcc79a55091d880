/*
 * Creates either a copy or a new revision of a stored project, driven by an edit dialog and by
 * messages sent through NetObjUtil. Do loads the source project and gives it a new Id and new
 * report manager ids. It then either raises the revision or appends an underscore to the name, and
 * picks the logic or the manufacturing path from the active module. Each path gathers the settings
 * and users, shows its form, and on OK sends NMCProjectCopy and then NMCSettingCreate, re-keyed to
 * the id the copy returned. It also adds the new project to the tree and makes it current. Do must
 * run first, because it sets _appID and _appType, which the helpers read.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

using Lemonade;
using LocalizationPackage;

using CommPackage;
using Localization;

using NetDataPkg;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.AppFrm;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.ControlServ;
using CircuitDesignPresentor.Gui;
using ProjectSystem.UI;

namespace ProjectSystem
{
    internal class ProjectCopier : IProjectAction
    {
        private readonly IApp _app;
        private readonly string _projectId;
        /// <summary>
        /// True makes Do build a revision derived from the source; false makes a plain copy. The
        /// flag also picks the dialog title and the failure message, and on the logic path it
        /// decides whether the source's user constraint is loaded.
        /// </summary>
        private readonly bool _applyRevision;
        /// <summary>
        /// Set by Do from the active module name; if the name matches no Apps member, TryParse
        /// leaves the default value.
        /// </summary>
        private Apps _appType;
        private string _appID;
        public ProjectCopier(IApp app, string projectId, bool applyRevision)
        {
            _app = app;
            _projectId = projectId;
            _applyRevision = applyRevision;
        }

        public bool Do()
        {
            // Set before any helper runs, since Revision and the branch below read _appID.
            _appID = AccessConfigService.AccessConfiguration.ActiveModule;
            Enum.TryParse<Apps>(_appID, true, out _appType);

            // An empty source id fails without printing a message, unlike the not-found case
            // below.
            if (String.IsNullOrEmpty(_projectId))
                return false;
            // 프로젝트 문서를 불러온다.
            ProjectDB p = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDBs, _projectId, _appID);
            if (p == null)
            {
                PrintMessage(false);
                return false;
            }

            // Both branches give the copy a new Id and new report manager ids, so none of them
            // equals the source's. Only the revision branch can fail, when the related-project
            // lookup returns null.
            if (_applyRevision)
            {
                if (!SetRevision(p))
                {
                    PrintMessage(false);
                    return false;
                }
            }
            else
            {
                //만약 revision을 적용하지 않으면
                p.Id = Generator.NewId();
                // A plain copy keeps the source revision; for example, the name "Pump" becomes
                // "Pump_".
                SetReportMgrId(p);
                p.Name = p.Name + "_";
            }

            // 프로젝트 이동 대화상자'타이틀'을 보여준다.
            var dlgTitle = GetDialogTitle();

            bool ok = false;
            // This comparison is case-sensitive. Every other module value, including one that did
            // not parse, goes to CopyMfg.
            if (_appID.Equals(CommPackage.Apps.LogicFile.ToString()))
            {
                ok = CopyLogic(p, dlgTitle);
            }
            else
            {
                ok = CopyMfg(p, dlgTitle);
            }

            // Both copy paths leave ok true when the dialog is cancelled, so a cancel prints
            // nothing and Do returns true.
            PrintMessage(ok);
            return ok;

        }

        // 다른 이름으로 복사 혹은 리비젼적용된 상황에서 필요한 값들
        private void SetReportMgrId(ProjectDB p)
        {
            p.PartNumberMgrId = Generator.NewId();
            p.WireListMgrId = Generator.NewId();
            p.ConnListMgrId = Generator.NewId();
            p.OptionListMgrId = Generator.NewId();
            p.SymbolDrawingMgrId = Generator.NewId();
        }

        private bool CopyLogic(ProjectDB p, string dlgTitle)
        {
            bool ok = false;
            // The setting is read for the source id and is re-keyed to the new id only after the
            // copy succeeds.
            var projSett = NetObjGetter.GetProjectSetting(_projectId, out ok, false, _appType.ToString(),true);
            if (projSett == null)
                return false;

            var nsuserList = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.SzUsers, AccessConfigService.AccessConfiguration.Domain);
            if (nsuserList == null)
                return false;

            // 카테고리 캐쉬 반환
            Dictionary<string, ProjectDB> pCategoryDic = new Dictionary<string, ProjectDB>();//카테고리를 캐싱해놓고 비교하기 위함
            // The out dictionary replaces the empty one created above. Only the returned table is
            // used afterwards, by the form and by NMCProjectCopy.
            AttrTable attrTable = NetObjGetter.GetProjectCacheTable(out pCategoryDic, _appType.ToString(), AttrTableKeys.Category);
            if (attrTable == null)
                return false;

            UserConstraint uc = null;
            // The source's user constraint is loaded only for a revision; on a plain copy uc stays
            // null unless the form returns one.
            if (_applyRevision)
                uc = NetObjGetter.FindOneDocument<UserConstraint>(Tables.UserConstraint, _projectId, Apps.ConstDesign.ToString());

            FrmLogicProject frm = new FrmLogicProject(p
                , attrTable               
                , projSett
                , nsuserList
                , uc
                , _applyRevision
                , true
                , (int)CopyType.Copy) { Text = dlgTitle };

            // Starts true so that a cancelled dialog counts as success.
            bool result = true;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Any splash that is already open is closed first, so the progress panel can be
                // shown in its place.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating));
                // 간단한 수정자는 각 클래스에 GetXXXX() 함수로 정의하면된다.
                p = frm.GetProject();
                projSett = frm.GetProjectSetting();
                uc = frm.GetUserConstraint();

                // The message carries the source id, the revision flag and the category table.
                // After Send it holds the id the copy was stored under and the diagrams handed to
                // the tree.
                var nmc = new NMCProjectCopy(p, _projectId, _applyRevision, attrTable, null);
                NetObjUtil.Send(nmc, true, out result);
                if (result)
                {
                    var newProjectId = nmc.ReplacedProjectID;
                    // The tree is updated before the settings are sent. If that second send fails,
                    // the new project is already in the tree and current, and the method returns
                    // false.
                    _app.ProjectTree.AppendNode(p, nmc.Diagrams);

                    var newProj = _app.ProjectTree.FindProject(newProjectId);
                    _app.Project = newProj;                    
                    _app.Project.Setting = projSett;
                    projSett.Id = newProjectId;
                    // uc may be null on a plain copy, so it is re-keyed only when present.
                    if (uc != null)
                        uc.Id = newProjectId;
                    //같이 업데이트 => 설정도 몇가지는 같이 넘어가야 하므로
                    //NMCProject 에서 설정관련 객체는 아예 갖고 있지 않기때문에 아래와같이 보내준다
                    var nmcSettingCreate = new NMCSettingCreate(projSett, uc);
                    NetObjUtil.Send(nmcSettingCreate, true, out result);
                }

                // Closed whether or not the sends succeeded.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);
            }

            return result;
        }

        private bool CopyMfg(ProjectDB p, string dlgTitle)
        {
            bool rerr = false;
            // The manufacturing path needs the stored MfgTree structure; a lookup error fails the
            // copy even when a tree came back.
            var cvtree = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.CabVarTree, "MfgTree", Apps.MfgCabinet.ToString(), out rerr);
            if (cvtree == null || rerr == true)
                return false;


            bool ok = true;

            Apps back = new Apps();
            // Parses the same active module name that Do parsed into _appType.
            Enum.TryParse<Apps>(AccessConfigService.AccessConfiguration.ActiveModule, true, out back);
            // The settings are taken from the source project.
            var projSett = NetObjGetter.GetProjectSetting(_projectId, out ok, true, back.ToString(), true);
            if (projSett == null)
                return false;

            // Unlike the logic path, a user constraint is required here for both a copy and a
            // revision.
            var uc = NetObjGetter.GetUserConstraint(_projectId, out ok, true);
            if (uc == null)
                return false;


            var nsuserList = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.SzUsers, AccessConfigService.AccessConfiguration.Domain);
            if (nsuserList == null)
                return false;

            bool result = true;

            FrmMfgProject frm = new FrmMfgProject(p
                , cvtree
                , projSett
                , uc
                , nsuserList
                , true
                , (int)CopyType.Copy) { Text = dlgTitle };

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // 간단한 수정자는 각 클래스에 GetXXXX() 함수로 정의하면된다.
                p = frm.GetProject();

                // On this path the revision flag is always false and no category table is sent;
                // the cabinet tree goes instead.
                var nmc = new NMCProjectCopy(p, _projectId, false, null, cvtree);
                NetObjUtil.Send(nmc, true, out result);
                // A failed copy returns before any setting is sent or the tree changes.
                if (!result)
                    return false;

                var newProjectId = nmc.ReplacedProjectID;
                projSett = frm.GetProjectSetting();
                uc = frm.GetUserConstraint();
                projSett.Id = newProjectId;
                uc.Id = newProjectId;

                // Only the user constraint is sent; the project setting is re-keyed and attached
                // to the in-memory project below.
                var nc = new NMCSettingCreate(null, uc);
                NetObjUtil.Send(nc, true, out result);
                if (!result)
                    return false;

                // The tree changes only after both sends have succeeded, which is the reverse of
                // the order in CopyLogic.
                _app.ProjectTree.AppendNode(p, nmc.Diagrams);

                var newProj = _app.ProjectTree.FindProject(newProjectId);
                _app.Project = newProj;
                _app.Project.Setting = projSett;
            }

            return result;
        }

        /// <summary>
        /// Prints only on failure: a failed revision and a failed copy each have their own message.
        /// </summary>
        public void PrintMessage(bool ok)
        {
            if (ok)
                return;

            if (_applyRevision)
            {
                _app.AppendOutputTxt(MenuStrings.MSG_REV_PROJ_FAILED);
                return;
            }

            _app.AppendOutputTxt(MenuStrings.MSG_COPY_PROJ_M_1_FAILED);
        }


        // 복사에 관련된 함수들
        private string GetDialogTitle()
        {
            // The title is the project caption, a space, and then the revision or copy caption.
            MenuLocalizer menuLoc = _app.Localizer;
            string strToMove = menuLoc.GetCaption(MenuStrings.MN_PROJECT);
            string title = strToMove + " ";
            if (_applyRevision)
            {
                title += menuLoc.GetCaption(MenuStrings.BN_REVISION);
            }
            else
            {
                title += menuLoc.GetCaption(MenuStrings.MN_COPY);
            }

            return title;
        }

        private bool SetRevision(ProjectDB pdb)
        {
            // Returns null only when the related-project lookup fails. In that case pdb is left
            // unchanged, because every assignment comes after the check.
            var newRevision = Revision(pdb.Revision); //increaseRev, newRev.First = Rev, newRev.Second = RevOrder
            if (newRevision == null) return false;
            pdb.Id = Generator.NewId();
            SetReportMgrId(pdb);

            pdb.Revision = newRevision.FirstItem;
            pdb.RevisionOrder = newRevision.SecondItem;
            // DerivedId links the new revision back to the source project id.
            pdb.DerivedId = _projectId;

            return true;
        }

        private Pair<string, int> Revision(string currRevision)
        {
            // 리비젼복사시 amendDesign으로 들어가지만 중복될일이 없는 config하위목록조회
            var prjDics = NetObjGetter.FindRelationDocuments<ProjectDB>(Tables.ProjectDBs, _projectId, "ProjectDB", _appID);

            if (prjDics == null)
                return null;


            var prjDBAry = new List<ProjectDB>(prjDics.Values);
            // Sorted ascending by RevisionOrder, so the last entry holds the highest order.
            prjDBAry.Sort(CompareRevision);
            int cnt = prjDBAry.Count;
            string newRev = String.Empty; //string형
            int newRevOrder = 0;
            if (cnt == 0)
            {
                // amendment나 create from category도 하위목록이 없기 때문에 기존에 매겨진 리비젼을 토대로올린다.
                newRev = RevisionChar(currRevision);
            }
            else
            {
                // 마지막 프로젝트에서 넘버링을 시작.
                newRevOrder = prjDBAry[cnt - 1].RevisionOrder;
                // Numbering continues from the highest order. For example, related projects with
                // orders 1 ("A") and 2 ("B") give revision "C" with order 3.
                newRev = RevisionChar(prjDBAry[cnt - 1].Revision);
            }

            // With no related projects the order starts from 0, so it becomes 1.
            newRevOrder++;
            return new Pair<string, int>(newRev, newRevOrder);
        }

        /// <summary>
        /// Examples: "3" gives "4", "" gives "A", "B" gives "C", "Z" gives "Z1", "A1" gives "A2"
        /// (the last digit plus one replaces it), and "a" gives "a1".
        /// </summary>
        private string RevisionChar(string rev)
        {
            int num = 0;
            if (Int32.TryParse(rev, out num)) // '숫자' 면 숫자로 변경하여 리턴
            {
                num++;
                return num.ToString();
            }

            // rev must not be null: TryParse rejects null, and ToCharArray would then throw.
            char[] revChars = rev.ToCharArray();
            if (revChars.Length == 0) return "A";

            int idx = revChars.Length - 1;
            // Only the last character is looked at, so "A9" gives "A10" and "A19" gives "A110",
            // because just the final digit is replaced by its successor.
            if (Char.IsDigit(rev, (revChars.Length - 1))) // 숫자'앞'에 '숫자'오면
            {
                // Cast index
                Int32.TryParse("" + revChars[idx], out num);
                num++;
                return rev.Substring(0, idx) + num;
            }

            // 마지막 글자가 대문자이면
            if ((revChars[idx]) >= 'A' && revChars[idx] <= 'Z')
            {
                //마지막 글자가 Z일 경우에
                if (revChars[idx] == 'Z')
                {
                    return rev + "1";
                }

                // Letters A to Y become the next letter, so "AB" gives "AC". Z was handled above,
                // so the increment stays within the capitals.
                byte conv = (byte)revChars[idx];
                conv++;
                revChars[idx] = (char)conv;

                return new string(revChars);
            }

            // 위 조건들에 맞지 않는 경우 -> 리비젼을 마음대로 변경시켜서 문자열 + 1 처리
            return rev + "1";
        }

        /// <summary>
        /// Sorts ascending by RevisionOrder. Equal orders compare as 0, so List.Sort leaves their
        /// relative position undefined.
        /// </summary>
        private int CompareRevision(ProjectDB p1, ProjectDB p2)
        {
            if (p1.RevisionOrder < p2.RevisionOrder)
                return -1;

            if (p1.RevisionOrder == p2.RevisionOrder)
                return 0;

            return 1;
        }
    }
}
