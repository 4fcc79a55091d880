using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CacheDB;
// using CacheDB.Cache; (no file declares this namespace)
// using CircuitDesignCommands.CircuitCommand; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Constraint; (no file declares this namespace)
// using CircuitDesignPackage.Definition; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Calculator; (no file declares this namespace)
using CircuitDesignPresentor.Controller;
// using CircuitDesignPresentor.Interface; (no file declares this namespace)
using CircuitDesignPresentor.IO;
// using CircuitDesignPresentor.IO.DxfIO; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.UndoRedo; (no file declares this namespace)
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Util;
// using CircuitDesignPresentor.Views; (no file declares this namespace)
using CommPackage;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Localization;
using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry.WW; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;
using PanelUI;
using GuiLabs.Undo;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Setting;

namespace ProjectSystem
{
    /// <summary>
    /// Opens a diagram from the server: lock checks, shared-object merge, design creation, then tab
    /// and history setup.
    /// </summary>
    internal class DesignLoader
    {
        private readonly IApp _app;
        private readonly string _loadingDesignId;
        private bool _readOnly;

        public DesignLoader(IApp app, string loadingId, bool readOnly)
        {
            _app = app;
            _loadingDesignId = loadingId;
            _readOnly = readOnly;
        }

        public DiagramLoadResult Do()
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            // 예외처리
            if (string.IsNullOrEmpty(_loadingDesignId))
                return DiagramLoadResult.WrongDiagramId;

            Handshakes handshake;
            // 잠금검사
            if (_readOnly == false)
            {
                // A null lock list means the check itself failed, while an empty list means no
                // locks.
                List<SzLock> lockList = NetObjGetter.Lock(_loadingDesignId, module, out handshake);
                if (lockList == null)
                {
                    _app.AppendOutputTxt(MenuStrings.Output_Error_FailLockCheck);

                    return DiagramLoadResult.FailLockCheck;
                }

                if (lockList.Count > 0)
                {
                    // Only the first lock is shown; choosing OK opens the diagram read-only
                    // instead of cancelling.
                    Pair<String, String> lockMsg = GUIUtil.LockMsgLoad(_app, lockList[0]);
                    string caption = lockMsg.FirstItem;
                    string description = lockMsg.SecondItem;
                    // cancel
                    if (XtraMessageBox.Show(description, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return DiagramLoadResult.Cancel;
                    }

                    _readOnly = true;
                }
            }

            // The server object is fetched only after the first lock check, because the project id
            // comes from it.
            DesignDB designMsgPack = NetObjGetter.FindOneDocument<DesignDB>(Tables.DesignDB, _loadingDesignId, module);
            if (designMsgPack == null)
                return DiagramLoadResult.DBError;

            IProject project = _app.ProjectTree.FindProject(designMsgPack.ProjectId);
            if (project == null)
                return DiagramLoadResult.DBError;

            if (project.Setting == null)
                project.Setting = new ProjectSetting();

            if (_readOnly == false)
            {
                OpenDiagramList openDiagramList = NetObjGetter.GetOpenDiagramList(project.Id, module);
                if (openDiagramList == null)
                    return DiagramLoadResult.DBError;

                // In Chief, a diagram still listed as open by a user points to an earlier session
                // that did not close normally; continuing opens it read-only.
                if (module.Equals(Apps.Chief.ToString()))
                {
                    if (openDiagramList.DiagramIDs.ContainsKey(_loadingDesignId))
                    {
                        string userId = openDiagramList.DiagramIDs[_loadingDesignId].User;

                        Pair<String, String> accidentMsg = GUIUtil.AbnormallyCloseDiagamMsgLoad(_app, userId, _loadingDesignId);
                        string caption = accidentMsg.FirstItem;
                        string description = accidentMsg.SecondItem;

                        if (XtraMessageBox.Show(description, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return DiagramLoadResult.Cancel;
                        }

                        _readOnly = true;
                    }
                }
            }

            // 잠금검사
            if (_readOnly == false)
            {
                // The lock check runs again after the open-list check and is skipped if either
                // earlier step already forced read-only.
                List<SzLock> lockList = NetObjGetter.Lock(_loadingDesignId, module, out handshake);
                if (lockList == null)
                {
                    _app.AppendOutputTxt(MenuStrings.Output_Error_FailLockCheck);

                    return DiagramLoadResult.FailLockCheck;
                }

                if (lockList.Count > 0)
                {
                    Pair<String, String> lockMsg = GUIUtil.LockMsgLoad(_app, lockList[0]);
                    string caption = lockMsg.FirstItem;
                    string description = lockMsg.SecondItem;
                    // cancel
                    if (XtraMessageBox.Show(description, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return DiagramLoadResult.Cancel;
                    }

                    _readOnly = true;
                }
            }

            // 프로젝트
            CacheProjectManager cpmDB = NetObjGetter.GetProjectMgrs(project);
            if (cpmDB == null)
                return DiagramLoadResult.DBError;

            //
            // IF CASE 1: 신규 Project UploadDB 후 Download
            // IF CASE 2: 정상 열기
            //
            if (project.EmptyLiveDesign)
            {
                project.ClearModifiedShareEntityMgr();
                project.ShareConnMgrFromMemory = cpmDB.ShareConnMgr;
                project.ShareEntityMgrFromMemory = cpmDB.EntityMgr;
                project.ObjectCreationMgrFromMemory = cpmDB.ObjectCreationMgr;
            }
            else
            {
                MergeSharedObjs(project, cpmDB);
            }

            // The cache is pointed back at the in-memory managers so the tree and refresher below
            // see the merged state.
            cpmDB.ShareConnMgr = project.ShareConnMgrFromMemory;
            cpmDB.EntityMgr = project.ShareEntityMgrFromMemory;

            //dgmpack으로부터 design 데이터 생성
            DiagramMsgPackLoader dmpLoader = new DiagramMsgPackLoader(_app, designMsgPack, null);
            // The design is built with the final read-only flag, after every check that can set
            // it.
            ICircuitDesign design = dmpLoader.Load(_readOnly, true);

            if (design == null)
                return DiagramLoadResult.DBError;

            IOHelper.SetImages(design);

            // 프로젝트 트리의 Design 리스트에 Design 삽입
            project.AddLiveDesign(design.Id);
            // The design is registered and made active before color conversion and tree building,
            // which reach the project through it.
            project.ActiveDesign = design;

            design.ReadOnly = _readOnly;
            design.Project = project;

            // EntityMgr의 개체에 대한 연결 관계 정보 리로딩, 작화도면 처리 등..
            // 배경화면 색상은 Project 별로 저장됨.
            string canvasColorKey = NetObjGetter.GetUserCanvasColorKey(design.Project.Id);
            // The canvas background color is stored per project per user, so the key is taken from
            // the project id.
            CircuitCanvasColorConvertor ccc = new CircuitCanvasColorConvertor(design, canvasColorKey, null);
            ccc.Do();

            AppGuis guis = ((AboveApp)_app).Guis;
            design.ObjectTree = TreeFactory.CreateDesignTree(design, guis.ObjectTreeImgList, cpmDB);
            if (module == Apps.Chief.ToString())
            {
                // In Chief the refresher runs before the share tree is activated, since it
                // rebuilds the connectivity the tree shows.
                DiagramRefresher dr = new DiagramRefresher(design, cpmDB, null);
                dr.Refresh();

                ((AboveApp)_app).ActivateShareTree(design, cpmDB);
                ((AboveApp)_app).ActivateRequest(design);
            }

            _app.ActivateTab(design, DiagramActions.LoadOn);

            //CircuitBeforeMoveThinker를 여기서 생성하고 Luical Tab에 속한 Selection Service에 넣어준다.
            CircuitBeforeMoveThinker mt = new CircuitBeforeMoveThinker(_app, design.Presentor.SelectionService);
            ConductorLengthConstraint lengthConstraint = new ConductorLengthConstraint(design.Presentor.SelectionService);
            CircuitAfterMoveThinker after = new CircuitAfterMoveThinker(design.Presentor.SelectionService);

            CircuitAppCancelAction cancel = new CircuitAppCancelAction(design);

            string openMsg = _app.Localizer.GetCaption(MenuStrings.Output_LoadDesign);
            _app.AppendOutputTxt("'" + designMsgPack.Name + "' " + openMsg);

            // 히스토리 매니저는 무조건 있어야 하는데.. 아래와 같이
            // 예외문이 존재하는 이유는 히스토리 기능 추가전에 이미 생성된 도면에 대한
            // 고려를 위한 조치임
            if (string.IsNullOrEmpty(designMsgPack.HistoryMgrId) == false)
            {
                HistoryManager hm = NetObjGetter.FindOneDocument<HistoryManager>(Tables.History, designMsgPack.HistoryMgrId, module);
                if (hm != null)
                {
                    _app.ClearHistoryTxt();
                    foreach (string savedTime in hm.SaveTimes)
                    {
                        _app.AppendHistoryTxt(savedTime);
                    }

                    // 도어의 최종 정보를 표시
                    string lastUserId = hm.LastUserId;
                    if (string.IsNullOrEmpty(lastUserId) == false)
                        _app.ShowSaveTime(lastUserId, hm.LastTime);
                }
            }

            return DiagramLoadResult.Ok;
        }

        /// <summary>
        /// Merge order matters: new shared ids are collected first, info entities are replaced,
        /// then usage counts merged, then the new ids copied over.
        /// </summary>
        private void MergeSharedObjs(IProject project, CacheProjectManager cpmDB)
        {
            if (project == null || cpmDB == null) return;
            if (project.EmptyLiveDesign)
                return;

            EntityManager entityMgrCon = cpmDB.ShareConnMgr;
            EntityManager entityMgrInfo = cpmDB.EntityMgr;

            EntityManager mgrMemCon = project.ShareConnMgrFromMemory;
            EntityManager mgrMemInfo = project.ShareEntityMgrFromMemory;

            List<string> swapShareObjs = new List<string>();
            // 메모리에 있는 공유에 대한 공유 횟수 갱신

            foreach (ICircuitEntity e in entityMgrCon.Entities.Values)
            {
                ICircuitEntity memEnt = e;
                // 다른사용자가 공유 체크 박스만 누른 공유 객체(ShareConnMgr)
                // mgrMem(메모리)에 없고 db에는 존재하는 개체 
                // 즉, 다른 사용자가 새로 공유에 체크하여 만든 공유객체 - 공유 객체 풀에서 공유횟수를 업로드 받았을 때 증감이 일어나지만 EntityConn풀에는 업로드 되지 않음
                // 업데이트 된 Cvty는 DiagramRefresher에서 트리구조를 구성하면서 가져옴.
                if (mgrMemCon.Contains(memEnt.Id) == false && entityMgrInfo.Contains(memEnt.Id))
                    swapShareObjs.Add(memEnt.Id);
            }

            // 같은 본질을 공유하는 Cvty+Cvc : 공유횟수만 다른 것 (db 것으로 놓기)
            // 기존은 Cvty+Cvc를 따로 update해 Cvty만 바뀔 때는 그러지 않았지만 Cvc의 공유횟수가 같이 수정됨.
            foreach (ICircuitEntity e in entityMgrInfo.Entities.Values)
            {
                ICircuitEntity memEnt = e;
                if (mgrMemInfo.Contains(memEnt.Id) == true)
                {
                    // Entities this user changed locally keep the in-memory version; others take
                    // the server copy.
                    if (project.ModifiedShareEntity(memEnt.Id) == false)
                        mgrMemInfo.Replace(memEnt);
                }
            }

            // 서로 다른 Entity의 공유횟수를 업로드한 것
            foreach (ICircuitEntity e in mgrMemCon.Entities.Values)
            {
                ICircuitEntity memEnt = e;
                if (entityMgrCon.Contains(memEnt.Id))
                {
                    ShareConn mgrMemCvtyShare = memEnt as ShareConn; // EntityMgr이 ShareConnMgr에서 가져 온 것이라서 ShareConn?이거나 null임
                    if (mgrMemCvtyShare == null)
                        continue;

                    ShareConn dbCvtyShare = entityMgrCon.Find<ShareConn>(memEnt.Id);
                    // Usage counts for this diagram come from the server, while usage items are
                    // rebuilt from both sides.
                    MergeShareConn(project, mgrMemCvtyShare, dbCvtyShare); // Conn은 DB에서 가져옴
                }
            }

            // share 관계에 없으나 변경된 객체들을 memory로 가져오기 위한 처리
            // 1. 변경된 객체들이 share 객체 풀에 있으면 memory로 가져와 share객체로 분류하도록 함
            // 2. 비공유이면서 본질에 대한 변경이 생긴 것들은 Id별로 비교함
            foreach (string id in swapShareObjs)
            {
                ICircuitEntity dbCvc = entityMgrCon.Find<ICircuitEntity>(id);
                // Each pool is checked for null on its own, so an id can end up in only one of the
                // two in-memory managers.
                if (dbCvc != null) mgrMemCon.Add(dbCvc);

                // 공유정보 담은 볼질 가져옴
                ICircuitEntity dbCvty = entityMgrInfo.Find<ICircuitEntity>(id);
                if (dbCvty != null) mgrMemInfo.Add(dbCvty);
            }
        }

        /// <summary>
        /// Rebuilds one shared connection's usage for the loading diagram: the count comes from the
        /// server, the items are memory entries not tied to this diagram plus the server entries
        /// that are.
        /// </summary>
        private void MergeShareConn(IProject project, ShareConn scMem, ShareConn scDB)
        {
            // ShareConn에 포함되지 않음 : 본인이 SHARE 클릭 / 본인이 공유해제 후 다른 사람이 SHARE 클릭 / 본인이 SHARE 해재 후 SHARE클릭(다른사용자는 그대로)
            int usageCountDB = scDB.UsageCount(_loadingDesignId);
            // ShareConn에 포함됨 : 본인이 SHARE 해제 / 본인이 SHARE 해제 후 다른 사용자가 SHARE 클릭 / 본인 SHARE 클릭 후 다른 사용자가 SHARE 해제 / 본인 SHARE 클릭 후 다른사용자가 SHARE해제 후 본인 SHARE 클릭
            scMem.SetUsageCount(_loadingDesignId, usageCountDB);

            List<ConductorConnUsageItem> mergedConnUsageItems = new List<ConductorConnUsageItem>();
            IEnumerable<ConductorConnUsageItem> dbCvtyConnUsage = scDB.ContainsConductorUsages(_loadingDesignId);
            IEnumerable<ConductorConnUsageItem> memCvtyConnUsage = scMem.UnContainsConductorUsages(_loadingDesignId);

            mergedConnUsageItems.AddRange(memCvtyConnUsage); // memory의 공유 리스트는 공유해제 상태인 것들
            mergedConnUsageItems.AddRange(dbCvtyConnUsage); // db에서 가져온 공유 공유리스트 : 공유횟수가 1이상인 것들(궁극적으로 memory의 공유+db의 공유=공유가 유지됨)

            // The list is replaced, not appended, so rerunning the merge does not duplicate items.
            scMem.ConductorConnUsageItems = mergedConnUsageItems; // 구성을 memory의 공유(집합1까지만)+db의 공유(집합2)로 만듦
        }
    }
}
