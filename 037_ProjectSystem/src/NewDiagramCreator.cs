/*
 * Creates a new diagram in a project. It shows a module-specific dialog for the diagram data,
 * builds the in-memory design, sends it to the server in a message and adds it to the project
 * tree. Create runs these steps in order and returns null at the first that fails: a cancelled
 * dialog, a missing project record, a null save message, or a missing or negative handshake reply.
 * For the MFG module the stored tree structure document is read first and passed into the save
 * message. For the Logic module the share tree and request view are also activated.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CommPackage;
using ZenbeNex;
using LocalizationPackage;
using MongoDB.Driver;
using NetDataPkg;
using ProjectSystem.UI;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjectSystem
{
    internal class NewDiagramCreator
    {
        private readonly IApp _app;
        private readonly string _projectId;
        private readonly string _parentId;

        public NewDiagramCreator(IApp app, string projectId, string parentId)
        {
            _app = app;
            _projectId = projectId;
            _parentId = parentId;
        }

        /// <summary>
        /// Returns the new live design, or null when the project id is empty, the project is not in
        /// the tree, or a later step fails. Changes already made to the project before a failure
        /// stay in place.
        /// </summary>
        public ICircuitDesign Create()
        {
            if (string.IsNullOrEmpty(_projectId)) return null;

            var project = _app.ProjectTree.FindProject(_projectId);
            if (project == null) return null;

            var module = AccessConfigService.AccessConfiguration.ActiveModule;
            DesignDB design = null;
            ProjectDB projectDB = null;
            CircuitSheet sheet = null;
            CVTreeStructure cvTreeData = null;

            // The Logic module uses the logic dialog, and every other module uses the MFG dialog.
            if (module == Apps.Logic.ToString())
            {
                //-----【四】2018/3/20將建立新圖面的「表訊資料」格式進行調整
                var ufrmLogic = new FrmLogicDesign(_projectId, project.Setting);
                ufrmLogic.Text = _app.Localizer.GetCaption(MenuStrings.DIAGRAM_NEW);//圖面插入
                ufrmLogic.Creator();
                // Any result other than OK returns null before any design is built.
                if (ufrmLogic.ShowDialog() != DialogResult.OK)
                    return null;

                design = ufrmLogic.GetDesign();
                projectDB = ufrmLogic.GetProjectDB();
                sheet = ufrmLogic.GetSheet();
            }
            else
            {
                // The tree data is null unless the active module is MFG.
                cvTreeData = GetCVTreeStructure();
                //-----【四】2018/3/22新增「表訊資料」格式
                var ufrmDesign = new FrmMfgDesign(_app, _projectId, project.Setting);
                // The MFG dialog also receives the app, unlike the logic dialog.
                ufrmDesign.Text = _app.Localizer.GetCaption(MenuStrings.DIAGRAM_NEW);//圖面插入
                ufrmDesign.Creator();
                if (ufrmDesign.ShowDialog() != DialogResult.OK)
                    return null;

                design = ufrmDesign.GetDesign();
                projectDB = ufrmDesign.GetProjectDB();
                sheet = ufrmDesign.GetSheet();
            }
            // Both dialogs can return no design record, and that also aborts creation.
            if (design == null) return null;

            design.ProjectId = _projectId;//非單機
            // When the dialog supplies no project record, it is read from the project collection
            // of the database named from the domain and the active module.
            if (projectDB == null)
            {
                var projectDBName = AccessConfigService.AccessConfiguration.Domain;//-----【伍】2018/9/20轉移DB使用
                var active_Apps = AccessConfigService.AccessConfiguration.ActiveModule;//-----【伍】2018/9/20轉移DB使用
                var databaseName = DatabaseNames.GetName(projectDBName, active_Apps);//-----【伍】2018/9/20轉移DB使用
                projectDB = NetObjGetter.FindDocument<ProjectDB>(databaseName, CollectionNames.Project, _projectId);//-----【伍】2018/9/20轉移DB使用
            }
            if (projectDB == null) return null;

            // The control is named after the design id before DiagramCreator builds the live
            // design from the design record and sheet.
            var control = new CadControl();
            var dData = new Design(design, sheet);
            var creater = new DiagramCreator(_app, dData, control);
            control.Name = design.Id;
            var idesign = creater.Create(design.Name);
            if (idesign == null)
                return null;

            IOHelper.SetImagesForSymbol(idesign);
            idesign.ReadOnly = false;
            idesign.Project = _app.ProjectTree.FindProject(_projectId);
            var testproject = idesign.Project;
            CacheProjectManager cacheProject = null;
            // When the project has no live designs yet, its shared connection, entity and
            // object-creation managers are taken from the cached project manager, and creation
            // stops if that cache cannot be obtained. Otherwise cacheProject stays null and
            // reaches the tree builders below as null.
            if (testproject != null && testproject.EmptyLiveDesign)
            {
                cacheProject = NetObjGetter.GetCacheProjectManager(testproject);
                if (cacheProject == null)
                {
                    return null;
                }
                testproject.ShareConnMgrFromMemory = cacheProject.ShareConnMgr;
                testproject.ShareEntityMgrFromMemory = cacheProject.EntityMgr;
                testproject.ObjectCreationMgrFromMemory = cacheProject.ObjectCreationMgr;
            }
            if (idesign != null)
            {
                if (idesign.Project != null)
                {
                    // Only for the WD module with a report cache, every cached connector entry has
                    // Used reset to an empty string before the report manager is set.
                    if (_app.Project.CacheReportFactory != null && AccessConfigService.AccessConfiguration.ActiveModule == Apps.WD.ToString())
                    {
                        var listConnector = _app.Project.CacheReportFactory.ConnectorList;
                        foreach (var connectorList in listConnector.Values)//List=>listReport
                        {
                            foreach (var report in connectorList.Datas.Values)//listReport=>connectorData
                            {
                                var datas = (MFGConnectorData)report;
                                datas.Used = "";
                            }
                        }
                    }
                    idesign.SetDiagramReportManager(design.ItemCode, module);
                }


                #region//Options對話盒物件實例化
                CircuitBeforeMoveThinker beforeMoveThinker;
                ConductorLengthConstraint conductorLengthConstraint;
                CircuitAfterMoveThinker afterMoveThinker;
                CircuitAppCancelAction circuitAppCancel;
                //(1)改變圖形移動條件(2)導線長度限制(3)改變圖形移去條件(4)應用程式的Esc鍵指令
                beforeMoveThinker = new CircuitBeforeMoveThinker(_app, idesign.Presentor.SelectionService);
                conductorLengthConstraint = new ConductorLengthConstraint(idesign.Presentor.SelectionService);
                afterMoveThinker = new CircuitAfterMoveThinker(idesign.Presentor.SelectionService);
                circuitAppCancel = new CircuitAppCancelAction(idesign);
                #endregion
            }
            // The save message carries the project record, the parent node id and the MFG tree
            // data, which is null outside MFG.
            var diagramSave = new NMCDiagramCreate(projectDB, idesign, _parentId, true, cvTreeData);
            var msg = diagramSave.Create();
            if (msg == null)
                return null;

            var sender = new MessageSender(msg);
            var receive = sender.Send(true);
            if (receive == null || receive.Handshake < 0)
            {
                return null;
            }

            // The design is registered as live with its project only after the server replies with
            // a non-negative handshake.
            if (idesign.Project != null)
                idesign.Project.AddLiveDesign(idesign.Id);

            var ISys = (_app as AboveApp).Guis;
            idesign.ObjectTree = TreeFactory.CreateDesignTree(idesign, ISys.ObjectTreeImgList, cacheProject);

            // Logic diagrams get the share tree and request activation, using the same
            // cacheProject, which may be null.
            if (module == Apps.Logic.ToString())
            {
                //Logic需要用到Share Tree
                (_app as AboveApp).ActivateShareTree(idesign, cacheProject);
                (_app as AboveApp).ActivateRequest(idesign);
            }

            // The tree node and tab are added only after the save succeeds, so a failed save
            // leaves no node for the diagram.
            _app.ProjectTree.AppendDesignNode(_parentId, design);
            _app.ActivateTab(idesign, DiagramActions.NEW_DIAGRAM);

            //2018/11/18後 會用這個來儲存Connector的值，所以生成圖面時會清空
            var listReports = ReportQueries.FindConnectorList<MFGConnectorData>(idesign) as List<MFGConnectorData>;
            // Connector reports found in the new design are pushed to the memory cache only when
            // there is at least one.
            if (listReports.Count > 0)
                MFGHelper.MemCachedSymConnUpdate(listReports);

            return idesign;
        }

        private bool SetReportManagers(ICircuitDesign design)
        {
            return true;
        }
        /// <summary>
        /// 如果當前的登入模組不為機構設計則狂回空值，而管理TreeStructure實體檔資料的DB不存在於DB的時候就會回傳空值，其他情況回傳正常的物件
        /// </summary>
        /// <returns></returns>
        private CVTreeStructure GetCVTreeStructure()
        {
            // Any module other than MFG gets null without a database read.
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.Mfg.ToString())
                return null;

            var isNotExist = false;
            var cvDBName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Mfg.ToString());
            // The tree is read as one document with id MfgTree from the MFG database for the
            // current domain.
            var cvTreeData = NetObjGetter.FindDocument<CVTreeStructure>(cvDBName, CollectionNames.CVTreeStructure, "MfgTree", out isNotExist);

            // A null result and the not-exist flag both give null, so the caller cannot tell a
            // missing document from a non-MFG module.
            if (cvTreeData == null || isNotExist)
                return null;

            return cvTreeData;
        }
    }
}
